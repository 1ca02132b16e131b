/*
 * Business-layer wrapper for records keyed by a big ID and tied to a BizObjID and a FieldName. The
 * constructor gets the data-access object from the factory, and every method forwards to it.
 * Insert and Update call Validation first, so any exception it raises stops the write. Delete
 * forwards directly with no validation. OnGetSPTypeMethod turns this class's numeric codes into
 * the names of its own public methods.
 */
using System.Windows.Forms;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;
using CYSAREX.RMT.Base;


namespace ZENROVIO.BLLSBBase
{
	public class BLLERPBizResult : BLLObjectBase
	{
        /// <summary>
        /// These three codes are the only values OnGetSPTypeMethod recognises. Each maps to the
        /// public method with the same verb.
        /// </summary>
        private const int SPTypeDelete = 19600;
        private const int SPTypeInsert = 19601;
        private const int SPTypeUpdate = 19602;

		/// <summary>
		/// Set once in the constructor and shared by every method. The cast throws
		/// InvalidCastException if the factory returns an object that does not implement
		/// IDALERPBizResult.
		/// </summary>
		public  IDALERPBizResult mERPBizResult;
		public BLLERPBizResult()
		{
			mERPBizResult =(IDALERPBizResult) ZENROVIO.DALFactorySBBase.DataOpeartion.CreateERPBizResult();
		}
        /// <summary>
        /// Any code other than the three constants yields an empty string rather than an exception.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case SPTypeInsert: return "Insert";
                case SPTypeUpdate: return "Update";
                case SPTypeDelete: return "Delete";
                default: return "";
            }
        }
        #region Insert新增一个对象
        public void Insert(DALExecuteArgs args,
            ref t_BigID BizResultID,
            t_ID BizObjID,
            t_Desc FieldName,
            t_Desc MappingName,
            t_nLongDesc HeaderText,
            t_nLongDesc UpperHeaderText,
            t_ID EditorType,
            t_Bool Visible,
            t_Bool Visibility,
            t_Bool ReadOnly,
            t_Bool ReadOnly_VersionDone,
            t_Bool ReadOnly_Approved,
            t_Bool ReadOnly_Completed,
            t_Bool ReadOnly_Canceled,
            t_Bool TextBoxReadOnly,
            t_Bool Forbidden,
            t_Bool CanBeEmpty,
            t_Bool Linkable,
            t_Desc FormatString,
            t_ID Width,
            t_Status Alignment,
            t_Bool Frozen,
            t_Status HasPromptOverride,
            t_ID PromptBizObjID,
            t_Desc PromptReturnField,
            t_nDesc DefaultValue,
            t_ID ShowSeq,
            t_Bool IsAlternatingColumn,
            t_Bool AlternatingSameHide,
            t_Desc TSInitIDColumn,
            t_Desc TSInitCodeColumn,
            t_Desc TSInitTextColumn,
            t_Bool ColumnNeedSum,
            t_Bool IsTotalTextField,
            t_Bool IsGroupField,
            t_ID GroupFieldSeq,
            t_nDesc AggregateText,
            t_nDesc AggregateTextField,
            t_nDesc AggregateFieldDefaultText,
            t_nDesc AggregateTextDisplayInField,
            t_nLongDesc GroupCarryFields,
            t_BigDesc FieldExpression,
            t_BigDesc ExpRelateFields,
            t_Bool AlwaysSelected)
        {
            // A new record has no ID yet, so Validation gets ID 0, while Update passes the real
            // ID. If Validation throws, the insert below is never reached.
            mERPBizResult.Validation(args, new t_BigID(0L), BizObjID, FieldName);
            // BizResultID is passed by ref, so any value the data layer writes back, such as a
            // newly assigned ID, reaches the caller's variable.
            mERPBizResult.Insert(args, ref BizResultID, BizObjID, FieldName, MappingName, HeaderText, UpperHeaderText, EditorType, Visible, Visibility, ReadOnly, ReadOnly_VersionDone, ReadOnly_Approved, ReadOnly_Completed, ReadOnly_Canceled, TextBoxReadOnly, Forbidden, CanBeEmpty, Linkable, FormatString, Width, Alignment, Frozen, HasPromptOverride, PromptBizObjID, PromptReturnField, DefaultValue, ShowSeq, IsAlternatingColumn, AlternatingSameHide, TSInitIDColumn, TSInitCodeColumn, TSInitTextColumn, ColumnNeedSum, IsTotalTextField, IsGroupField, GroupFieldSeq, AggregateText, AggregateTextField, AggregateFieldDefaultText, AggregateTextDisplayInField, GroupCarryFields, FieldExpression, ExpRelateFields, AlwaysSelected);
        }
        #endregion
        #region Update修改一个对象
        public void Update(DALExecuteArgs args,
            t_BigID BizResultID,
            t_ID BizObjID,
            t_Desc FieldName,
            t_Desc MappingName,
            t_nLongDesc HeaderText,
            t_nLongDesc UpperHeaderText,
            t_ID EditorType,
            t_Bool Visible,
            t_Bool Visibility,
            t_Bool ReadOnly,
            t_Bool ReadOnly_VersionDone,
            t_Bool ReadOnly_Approved,
            t_Bool ReadOnly_Completed,
            t_Bool ReadOnly_Canceled,
            t_Bool TextBoxReadOnly,
            t_Bool Forbidden,
            t_Bool CanBeEmpty,
            t_Bool Linkable,
            t_Desc FormatString,
            t_ID Width,
            t_Status Alignment,
            t_Bool Frozen,
            t_Status HasPromptOverride,
            t_ID PromptBizObjID,
            t_Desc PromptReturnField,
            t_nDesc DefaultValue,
            t_ID ShowSeq,
            t_Bool IsAlternatingColumn,
            t_Bool AlternatingSameHide,
            t_Desc TSInitIDColumn,
            t_Desc TSInitCodeColumn,
            t_Desc TSInitTextColumn,
            t_Bool ColumnNeedSum,
            t_Bool IsTotalTextField,
            t_Bool IsGroupField,
            t_ID GroupFieldSeq,
            t_nDesc AggregateText,
            t_nDesc AggregateTextField,
            t_nDesc AggregateFieldDefaultText,
            t_nDesc AggregateTextDisplayInField,
            t_nLongDesc GroupCarryFields,
            t_BigDesc FieldExpression,
            t_BigDesc ExpRelateFields,
            t_Bool AlwaysSelected)
        {
            // The existing BizResultID is passed here, unlike the 0 used in Insert, so Validation
            // can tell which record is being changed.
            mERPBizResult.Validation(args, BizResultID, BizObjID, FieldName);
            mERPBizResult.Update(args, BizResultID, BizObjID, FieldName, MappingName, HeaderText, UpperHeaderText, EditorType, Visible, Visibility, ReadOnly, ReadOnly_VersionDone, ReadOnly_Approved, ReadOnly_Completed, ReadOnly_Canceled, TextBoxReadOnly, Forbidden, CanBeEmpty, Linkable, FormatString, Width, Alignment, Frozen, HasPromptOverride, PromptBizObjID, PromptReturnField, DefaultValue, ShowSeq, IsAlternatingColumn, AlternatingSameHide, TSInitIDColumn, TSInitCodeColumn, TSInitTextColumn, ColumnNeedSum, IsTotalTextField, IsGroupField, GroupFieldSeq, AggregateText, AggregateTextField, AggregateFieldDefaultText, AggregateTextDisplayInField, GroupCarryFields, FieldExpression, ExpRelateFields, AlwaysSelected);
        }
        #endregion
        #region Delete删除一个对象
        /// <summary>
        /// Deletes by ID alone and skips Validation, unlike Insert and Update.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID BizResultID)
        {
            mERPBizResult.Delete(args, BizResultID);
        }
        #endregion        	
	}
}
