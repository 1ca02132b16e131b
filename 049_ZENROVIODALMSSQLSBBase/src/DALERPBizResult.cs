/*
 * Stores and checks rows of the ERP_BizResult table through parameterised SQL text run by
 * DBHelper. Insert and Update copy every argument into a same-named @parameter, after a set of
 * normalisation calls on selected arguments, and Delete removes one row by BizResultID. Validation
 * is a separate read that throws when another row of the same BizObjID already uses the given
 * FieldName. Nothing in this class calls Validation before Insert or Update, so the duplicate
 * check only applies when a caller runs it first with the same DALExecuteArgs. Insert hands the
 * new identity back through its ref argument.
 */
namespace ZENROVIO.DALMSSQLSBBase
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSBBase;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// Implements IDALERPBizResult with no fields, so each call builds its own command text and
    /// parameter collection and no state is shared between calls.
    /// </summary>
    public class DALERPBizResult : IDALERPBizResult
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, ref t_BigID BizResultID, t_ID BizObjID, t_Desc FieldName, t_Desc MappingName, t_nLongDesc HeaderText, t_nLongDesc UpperHeaderText, t_ID EditorType, t_Bool Visible, t_Bool Visibility, t_Bool ReadOnly, t_Bool ReadOnly_VersionDone, t_Bool ReadOnly_Approved, t_Bool ReadOnly_Completed, t_Bool ReadOnly_Canceled, t_Bool TextBoxReadOnly, t_Bool Forbidden, t_Bool CanBeEmpty, t_Bool Linkable, t_Desc FormatString, t_ID Width, t_Status Alignment, t_Bool Frozen, t_Status HasPromptOverride, t_ID PromptBizObjID, t_Desc PromptReturnField, t_nDesc DefaultValue, t_ID ShowSeq, t_Bool IsAlternatingColumn, t_Bool AlternatingSameHide, t_Desc TSInitIDColumn, t_Desc TSInitCodeColumn, t_Desc TSInitTextColumn, t_Bool ColumnNeedSum, t_Bool IsTotalTextField, t_Bool IsGroupField, t_ID GroupFieldSeq, t_nDesc AggregateText, t_nDesc AggregateTextField, t_nDesc AggregateFieldDefaultText, t_nDesc AggregateTextDisplayInField, t_nLongDesc GroupCarryFields, t_BigDesc FieldExpression, t_BigDesc ExpRelateFields, t_Bool AlwaysSelected)
        {
            TSDbParameterCollection o = null;
            // The INSERT lists every column except BizResultID, and the trailing SET statement
            // copies scope_identity() into @BizResultID in the same batch. This keeps the returned
            // key tied to this insert rather than to rows added by other scopes. Each @name here
            // must match a parameter name added below, or the statement fails.
            string commandText = "\r\ninsert\tdbo.ERP_BizResult\r\n(\tBizObjID, FieldName, MappingName, HeaderText, UpperHeaderText, EditorType, Visible, Visibility, \r\n\tReadOnly, ReadOnly_VersionDone, ReadOnly_Approved, ReadOnly_Completed, ReadOnly_Canceled, TextBoxReadOnly,\r\n\tForbidden, CanBeEmpty, Linkable, FormatString, Width, Alignment, Frozen, \r\n\tHasPromptOverride, PromptBizObjID, PromptReturnField, DefaultValue, \r\n\tShowSeq, IsAlternatingColumn, AlternatingSameHide,\r\n\tTSInitIDColumn, TSInitCodeColumn, TSInitTextColumn, \r\n\tColumnNeedSum, IsTotalTextField, IsGroupField, GroupFieldSeq, \r\n\tAggregateText, AggregateTextField, AggregateFieldDefaultText, AggregateTextDisplayInField, GroupCarryFields,\r\n\tFieldExpression, ExpRelateFields, AlwaysSelected )\r\nvalues(\t@BizObjID, @FieldName, @MappingName, @HeaderText, @UpperHeaderText, @EditorType, @Visible, @Visibility, \r\n\t@ReadOnly, @ReadOnly_VersionDone, @ReadOnly_Approved, @ReadOnly_Completed, @ReadOnly_Canceled, @TextBoxReadOnly,\r\n\t@Forbidden, @CanBeEmpty, @Linkable, @FormatString, @Width, @Alignment, @Frozen, \r\n\t@HasPromptOverride, @PromptBizObjID, @PromptReturnField, @DefaultValue, \r\n\t@ShowSeq, @IsAlternatingColumn, @AlternatingSameHide,\r\n\t@TSInitIDColumn, @TSInitCodeColumn, @TSInitTextColumn, \r\n\t@ColumnNeedSum, @IsTotalTextField, @IsGroupField, @GroupFieldSeq, \r\n\t@AggregateText, @AggregateTextField, @AggregateFieldDefaultText, @AggregateTextDisplayInField, @GroupCarryFields,\r\n\t@FieldExpression, @ExpRelateFields, @AlwaysSelected )\r\n\r\nset\t@BizResultID = scope_identity()";

            // Resetting the ref argument first means that if ExecuteNonQuery throws, the caller is
            // left holding the default value instead of whatever it passed in.
            BizResultID = default(t_BigID);

            // These adjustment calls run before the parameters are created from the same
            // arguments, so the bound values are the adjusted ones. Moving them below the o.Add
            // calls would change what reaches the table.
            MappingName.NullIfEmpty();
            HeaderText.NullIfEmpty();
            UpperHeaderText.NullIfEmpty();
            FormatString.NullIfEmpty();
            DefaultValue.NullIfEmpty();
            // Text arguments in this group use IsNullToEmpty while the five above use NullIfEmpty.
            // Keep the same pairing in Update so the two statements store these values alike.
            TSInitIDColumn.IsNullToEmpty();
            TSInitCodeColumn.IsNullToEmpty();
            TSInitTextColumn.IsNullToEmpty();
            AggregateTextDisplayInField.IsNullToEmpty();
            AggregateText.IsNullToEmpty();
            AggregateTextField.IsNullToEmpty();
            AggregateFieldDefaultText.IsNullToEmpty();
            AggregateTextDisplayInField.IsNullToEmpty();
            GroupCarryFields.IsNullToEmpty();
            FieldExpression.IsNullToEmpty();
            ExpRelateFields.IsNullToEmpty();
            // HasPromptOverride and AlwaysSelected are the two arguments adjusted with
            // IsNullToZero.
            HasPromptOverride.IsNullToZero();
            PromptReturnField.IsNullToEmpty();
            AlwaysSelected.IsNullToZero();

            // BizResultID is added first and the rest follow the column order of the INSERT.
            // Binding is by name, so the order does not affect which value lands in which column.
            o = new TSDbParameterCollection();
            // Created with a null value and the flag true, this parameter carries no input. After
            // execution its Value holds the identity set by the batch's last statement.
            o.Add(new TSDbParameter("BizResultID", new t_BigID((long?)null), true));
            o.Add(new TSDbParameter("BizObjID", BizObjID));
            o.Add(new TSDbParameter("FieldName", FieldName));
            o.Add(new TSDbParameter("MappingName", MappingName));
            o.Add(new TSDbParameter("HeaderText", HeaderText));
            o.Add(new TSDbParameter("UpperHeaderText", UpperHeaderText));
            o.Add(new TSDbParameter("EditorType", EditorType));
            o.Add(new TSDbParameter("Visible", Visible));
            o.Add(new TSDbParameter("Visibility", Visibility));
            o.Add(new TSDbParameter("ReadOnly", ReadOnly));
            o.Add(new TSDbParameter("ReadOnly_VersionDone", ReadOnly_VersionDone));
            o.Add(new TSDbParameter("ReadOnly_Approved", ReadOnly_Approved));
            o.Add(new TSDbParameter("ReadOnly_Completed", ReadOnly_Completed));
            o.Add(new TSDbParameter("ReadOnly_Canceled", ReadOnly_Canceled));
            o.Add(new TSDbParameter("TextBoxReadOnly", TextBoxReadOnly));
            o.Add(new TSDbParameter("Forbidden", Forbidden));
            o.Add(new TSDbParameter("CanBeEmpty", CanBeEmpty));
            o.Add(new TSDbParameter("Linkable", Linkable));
            o.Add(new TSDbParameter("FormatString", FormatString));
            o.Add(new TSDbParameter("Width", Width));
            o.Add(new TSDbParameter("Alignment", Alignment));
            o.Add(new TSDbParameter("Frozen", Frozen));
            o.Add(new TSDbParameter("HasPromptOverride", HasPromptOverride));
            o.Add(new TSDbParameter("PromptBizObjID", PromptBizObjID));
            o.Add(new TSDbParameter("PromptReturnField", PromptReturnField));
            o.Add(new TSDbParameter("DefaultValue", DefaultValue));
            o.Add(new TSDbParameter("ShowSeq", ShowSeq));
            o.Add(new TSDbParameter("IsAlternatingColumn", IsAlternatingColumn));
            o.Add(new TSDbParameter("AlternatingSameHide", AlternatingSameHide));
            o.Add(new TSDbParameter("TSInitIDColumn", TSInitIDColumn));
            o.Add(new TSDbParameter("TSInitCodeColumn", TSInitCodeColumn));
            o.Add(new TSDbParameter("TSInitTextColumn", TSInitTextColumn));
            o.Add(new TSDbParameter("ColumnNeedSum", ColumnNeedSum));
            o.Add(new TSDbParameter("IsTotalTextField", IsTotalTextField));
            o.Add(new TSDbParameter("IsGroupField", IsGroupField));
            o.Add(new TSDbParameter("GroupFieldSeq", GroupFieldSeq));
            o.Add(new TSDbParameter("AggregateText", AggregateText));
            o.Add(new TSDbParameter("AggregateTextField", AggregateTextField));
            o.Add(new TSDbParameter("AggregateFieldDefaultText", AggregateFieldDefaultText));
            o.Add(new TSDbParameter("AggregateTextDisplayInField", AggregateTextDisplayInField));
            o.Add(new TSDbParameter("GroupCarryFields", GroupCarryFields));
            o.Add(new TSDbParameter("FieldExpression", FieldExpression));
            o.Add(new TSDbParameter("ExpRelateFields", ExpRelateFields));
            o.Add(new TSDbParameter("AlwaysSelected", AlwaysSelected));

            // Runs the INSERT and the identity assignment as one text command under the caller's
            // DALExecuteArgs.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, o, false);
            // Reads the key back by indexing the collection with "BizResultID" and hands the raw
            // object to SetValueWithObject on the ref argument. For example, if the table's next
            // identity is 1207, the caller's BizResultID ends up holding 1207.
            BizResultID.SetValueWithObject(((TSDbParameter)o["BizResultID"]).Value);
        }

        /// <summary>
        /// Overwrites every stored column of the row whose BizResultID matches, using the same
        /// argument list as Insert with BizResultID passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID BizResultID, t_ID BizObjID, t_Desc FieldName, t_Desc MappingName, t_nLongDesc HeaderText, t_nLongDesc UpperHeaderText, t_ID EditorType, 
            t_Bool Visible, t_Bool Visibility, t_Bool ReadOnly, t_Bool ReadOnly_VersionDone, t_Bool ReadOnly_Approved, t_Bool ReadOnly_Completed, t_Bool ReadOnly_Canceled, 
            t_Bool TextBoxReadOnly, t_Bool Forbidden, t_Bool CanBeEmpty, t_Bool Linkable, t_Desc FormatString, t_ID Width, t_Status Alignment, t_Bool Frozen, 
            t_Status HasPromptOverride, t_ID PromptBizObjID, t_Desc PromptReturnField, t_nDesc DefaultValue, t_ID ShowSeq, t_Bool IsAlternatingColumn, 
            t_Bool AlternatingSameHide, t_Desc TSInitIDColumn, t_Desc TSInitCodeColumn, t_Desc TSInitTextColumn, t_Bool ColumnNeedSum, t_Bool IsTotalTextField, 
            t_Bool IsGroupField, t_ID GroupFieldSeq, t_nDesc AggregateText, t_nDesc AggregateTextField, t_nDesc AggregateFieldDefaultText, t_nDesc AggregateTextDisplayInField, 
            t_nLongDesc GroupCarryFields, t_BigDesc FieldExpression, t_BigDesc ExpRelateFields, t_Bool AlwaysSelected)
        {
            TSDbParameterCollection o = null;
            // The SET clause assigns all columns, so a caller that wants to keep a column
            // unchanged must pass its current value back in. The WHERE clause only matches on
            // BizResultID.
            string commandText = "\r\nupdate\tdbo.ERP_BizResult\r\nset\tBizObjID = @BizObjID,\r\n\tFieldName = @FieldName,\r\n\tMappingName = @MappingName,\r\n\tHeaderText = @HeaderText,\r\n\tUpperHeaderText = @UpperHeaderText,\r\n\tEditorType = @EditorType,\r\n\tVisible = @Visible,\r\n\tVisibility = @Visibility,\r\n\tReadOnly = @ReadOnly,\r\n\tReadOnly_VersionDone = @ReadOnly_VersionDone,\r\n\tReadOnly_Approved = @ReadOnly_Approved,\r\n\tReadOnly_Completed = @ReadOnly_Completed,\r\n\tReadOnly_Canceled = @ReadOnly_Canceled,\r\n\tTextBoxReadOnly = @TextBoxReadOnly,\r\n\tForbidden = @Forbidden,\r\n\tCanBeEmpty = @CanBeEmpty,\r\n\tLinkable = @Linkable,\r\n\tFormatString = @FormatString,\r\n\tWidth = @Width,\r\n\tAlignment = @Alignment,\r\n\tFrozen = @Frozen,\r\n\tHasPromptOverride = @HasPromptOverride,\r\n\tPromptBizObjID = @PromptBizObjID,\r\n\tPromptReturnField = @PromptReturnField,\r\n\tDefaultValue = @DefaultValue,\r\n\tShowSeq = @ShowSeq,\r\n\tIsAlternatingColumn = @IsAlternatingColumn,\r\n\tAlternatingSameHide = @AlternatingSameHide,\r\n\tTSInitIDColumn = @TSInitIDColumn,\r\n\tTSInitCodeColumn = @TSInitCodeColumn,\r\n\tTSInitTextColumn = @TSInitTextColumn,\r\n\tColumnNeedSum = @ColumnNeedSum,\t\r\n\tIsTotalTextField = @IsTotalTextField,\r\n\tIsGroupField = @IsGroupField,\r\n\tGroupFieldSeq = @GroupFieldSeq,\r\n\tAggregateText = @AggregateText,\r\n\tAggregateTextField = @AggregateTextField,\r\n\tAggregateFieldDefaultText = @AggregateFieldDefaultText,\r\n\tAggregateTextDisplayInField = @AggregateTextDisplayInField,\r\n\tGroupCarryFields = @GroupCarryFields,\r\n\tFieldExpression = @FieldExpression,\r\n\tExpRelateFields = @ExpRelateFields,\r\n\tAlwaysSelected = @AlwaysSelected\r\nwhere\tBizResultID = @BizResultID";

            // Repeats Insert's adjustments on the same arguments, with the same helpers. A change
            // to one list should be mirrored in the other, or inserted and updated rows will store
            // empty values differently.
            MappingName.NullIfEmpty();
            HeaderText.NullIfEmpty();
            UpperHeaderText.NullIfEmpty();
            FormatString.NullIfEmpty();
            DefaultValue.NullIfEmpty();
            TSInitIDColumn.IsNullToEmpty();
            TSInitCodeColumn.IsNullToEmpty();
            TSInitTextColumn.IsNullToEmpty();
            AggregateTextDisplayInField.IsNullToEmpty();
            AggregateText.IsNullToEmpty();
            AggregateTextField.IsNullToEmpty();
            AggregateFieldDefaultText.IsNullToEmpty();
            AggregateTextDisplayInField.IsNullToEmpty();
            GroupCarryFields.IsNullToEmpty();
            FieldExpression.IsNullToEmpty();
            ExpRelateFields.IsNullToEmpty();
            HasPromptOverride.IsNullToZero();
            PromptReturnField.IsNullToEmpty();
            AlwaysSelected.IsNullToZero();

            // Unlike Insert, every parameter here, BizResultID included, is a plain input.
            o = new TSDbParameterCollection();
            // This value selects the row to change. If no row has this BizResultID, the UPDATE
            // matches nothing.
            o.Add(new TSDbParameter("BizResultID", BizResultID));
            o.Add(new TSDbParameter("BizObjID", BizObjID));
            o.Add(new TSDbParameter("FieldName", FieldName));
            o.Add(new TSDbParameter("MappingName", MappingName));
            o.Add(new TSDbParameter("HeaderText", HeaderText));
            o.Add(new TSDbParameter("UpperHeaderText", UpperHeaderText));
            o.Add(new TSDbParameter("EditorType", EditorType));
            o.Add(new TSDbParameter("Visible", Visible));
            o.Add(new TSDbParameter("Visibility", Visibility));
            o.Add(new TSDbParameter("ReadOnly", ReadOnly));
            o.Add(new TSDbParameter("ReadOnly_VersionDone", ReadOnly_VersionDone));
            o.Add(new TSDbParameter("ReadOnly_Approved", ReadOnly_Approved));
            o.Add(new TSDbParameter("ReadOnly_Completed", ReadOnly_Completed));
            o.Add(new TSDbParameter("ReadOnly_Canceled", ReadOnly_Canceled));
            o.Add(new TSDbParameter("TextBoxReadOnly", TextBoxReadOnly));
            o.Add(new TSDbParameter("Forbidden", Forbidden));
            o.Add(new TSDbParameter("CanBeEmpty", CanBeEmpty));
            o.Add(new TSDbParameter("Linkable", Linkable));
            o.Add(new TSDbParameter("FormatString", FormatString));
            o.Add(new TSDbParameter("Width", Width));
            o.Add(new TSDbParameter("Alignment", Alignment));
            o.Add(new TSDbParameter("Frozen", Frozen));
            o.Add(new TSDbParameter("HasPromptOverride", HasPromptOverride));
            o.Add(new TSDbParameter("PromptBizObjID", PromptBizObjID));
            o.Add(new TSDbParameter("PromptReturnField", PromptReturnField));
            o.Add(new TSDbParameter("DefaultValue", DefaultValue));
            o.Add(new TSDbParameter("ShowSeq", ShowSeq));
            o.Add(new TSDbParameter("IsAlternatingColumn", IsAlternatingColumn));
            o.Add(new TSDbParameter("AlternatingSameHide", AlternatingSameHide));
            o.Add(new TSDbParameter("TSInitIDColumn", TSInitIDColumn));
            o.Add(new TSDbParameter("TSInitCodeColumn", TSInitCodeColumn));
            o.Add(new TSDbParameter("TSInitTextColumn", TSInitTextColumn));
            o.Add(new TSDbParameter("ColumnNeedSum", ColumnNeedSum));
            o.Add(new TSDbParameter("IsTotalTextField", IsTotalTextField));
            o.Add(new TSDbParameter("IsGroupField", IsGroupField));
            o.Add(new TSDbParameter("GroupFieldSeq", GroupFieldSeq));
            o.Add(new TSDbParameter("AggregateText", AggregateText));
            o.Add(new TSDbParameter("AggregateTextField", AggregateTextField));
            o.Add(new TSDbParameter("AggregateFieldDefaultText", AggregateFieldDefaultText));
            o.Add(new TSDbParameter("AggregateTextDisplayInField", AggregateTextDisplayInField));
            o.Add(new TSDbParameter("GroupCarryFields", GroupCarryFields));
            o.Add(new TSDbParameter("FieldExpression", FieldExpression));
            o.Add(new TSDbParameter("ExpRelateFields", ExpRelateFields));
            o.Add(new TSDbParameter("AlwaysSelected", AlwaysSelected));

            // The result of ExecuteNonQuery is not read, so this method does no row-count check of
            // its own.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, o, false);
        }

        /// <summary>
        /// Rejects a FieldName that is already used by another row with the same BizObjID. The
        /// check is a separate read, so it does not by itself stop a concurrent insert of the same
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Validation(DALExecuteArgs args, t_BigID BizResultID, t_ID BizObjID, t_Desc FieldName)
        {
            TSDbParameterCollection o = null;
            // The row being checked is excluded through BizResultID <> @BizResultID, so an update
            // that keeps a row's own name passes. For example, with a stored row (BizResultID 5,
            // BizObjID 3, FieldName "Qty"), a call with (5, 3, "Qty") finds nothing and returns. A
            // call with (7, 3, "Qty") finds row 5 and throws. FieldName matching follows the
            // column's collation.
            string commandText = "\r\nselect\t1\r\nfrom\tERP_BizResult\r\nwhere\tBizObjID = @BizObjID\tand\r\n\tFieldName = @FieldName\tand\r\n\tBizResultID <> @BizResultID";
            DataTable by = null;

            o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("BizResultID", BizResultID));
            o.Add(new TSDbParameter("BizObjID", BizObjID));
            o.Add(new TSDbParameter("FieldName", FieldName));

            by = (DataTable) DBHelper.ExecuteQueryUnCommitted(args, commandText, o);
            // The result of ExecuteQueryUnCommitted is cast to DataTable. If that call throws, the
            // try block is never entered and there is nothing to dispose.
            try
            {
                // Only the presence of a row matters; the selected constant 1 is never read.
                if (by.Rows.Count > 0)
                {
                    // Error code 60004 is thrown from inside the try, so the finally block still
                    // disposes the DataTable before the exception leaves the method.
                    throw new TSDbException(60004, "字段已存在。");
                }
            }
            finally
            {
                // Disposes the table whether the check passed or threw.
                if (by != null)
                {
                    by.Dispose();
                }
            }
        }

        /// <summary>
        /// Removes the ERP_BizResult row with the given key. No check is made here for whether the
        /// row existed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID BizResultID)
        {
            TSDbParameterCollection o = null;
            // The WHERE clause matches on BizResultID alone, so the call removes at most the one
            // row with that key.
            string commandText = "\r\ndelete\tdbo.ERP_BizResult\r\nwhere\tBizResultID = @BizResultID";

            o = new TSDbParameterCollection();
            o.Add(new TSDbParameter("BizResultID", BizResultID));

            // Runs under the caller's DALExecuteArgs, like Insert and Update.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, o, false);
        }
    }
}
