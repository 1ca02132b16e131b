/*
 * Declares insert, update, delete and validation for one column-definition record keyed by a
 * t_BigID. Insert and Update take the same 44 values in the same order, so any change to that
 * column set must be made in both signatures and in every implementation.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALERPBizResult
    {
        /// <summary>
        /// BizResultID is passed by ref so the implementation can write the new key back; the
        /// caller reads it after the call. Many neighbouring parameters share a type, such as
        /// Visible and Visibility, both t_Bool. Swapping two of them still compiles, so named
        /// arguments are the only guard on the order.
        /// </summary>
        void Insert(
            DALExecuteArgs args,
            ref t_BigID BizResultID, t_ID BizObjID, t_Desc FieldName, t_Desc MappingName, t_nLongDesc HeaderText, t_nLongDesc UpperHeaderText, t_ID EditorType, t_Bool Visible, t_Bool Visibility, t_Bool ReadOnly, t_Bool ReadOnly_VersionDone, t_Bool ReadOnly_Approved, t_Bool ReadOnly_Completed, t_Bool ReadOnly_Canceled, t_Bool TextBoxReadOnly, t_Bool Forbidden, t_Bool CanBeEmpty, t_Bool Linkable, t_Desc FormatString, t_ID Width, t_Status Alignment, t_Bool Frozen, t_Status HasPromptOverride, t_ID PromptBizObjID, t_Desc PromptReturnField, t_nDesc DefaultValue, t_ID ShowSeq, t_Bool IsAlternatingColumn, t_Bool AlternatingSameHide, t_Desc TSInitIDColumn, t_Desc TSInitCodeColumn, t_Desc TSInitTextColumn, t_Bool ColumnNeedSum, t_Bool IsTotalTextField, t_Bool IsGroupField, t_ID GroupFieldSeq, t_nDesc AggregateText, t_nDesc AggregateTextField, t_nDesc AggregateFieldDefaultText, t_nDesc AggregateTextDisplayInField, t_nLongDesc GroupCarryFields, t_BigDesc FieldExpression, t_BigDesc ExpRelateFields, t_Bool AlwaysSelected);
        /// <summary>
        /// Has the same list as Insert, except that BizResultID is passed by value and picks the
        /// row to change.
        /// </summary>
        void Update(
            DALExecuteArgs args,
            t_BigID BizResultID, t_ID BizObjID, t_Desc FieldName, t_Desc MappingName, t_nLongDesc HeaderText, t_nLongDesc UpperHeaderText, t_ID EditorType, t_Bool Visible, t_Bool Visibility, t_Bool ReadOnly, t_Bool ReadOnly_VersionDone, t_Bool ReadOnly_Approved, t_Bool ReadOnly_Completed, t_Bool ReadOnly_Canceled, t_Bool TextBoxReadOnly, t_Bool Forbidden, t_Bool CanBeEmpty, t_Bool Linkable, t_Desc FormatString, t_ID Width, t_Status Alignment, t_Bool Frozen, t_Status HasPromptOverride, t_ID PromptBizObjID, t_Desc PromptReturnField, t_nDesc DefaultValue, t_ID ShowSeq, t_Bool IsAlternatingColumn, t_Bool AlternatingSameHide, t_Desc TSInitIDColumn, t_Desc TSInitCodeColumn, t_Desc TSInitTextColumn, t_Bool ColumnNeedSum, t_Bool IsTotalTextField, t_Bool IsGroupField, t_ID GroupFieldSeq, t_nDesc AggregateText, t_nDesc AggregateTextField, t_nDesc AggregateFieldDefaultText, t_nDesc AggregateTextDisplayInField, t_nLongDesc GroupCarryFields, t_BigDesc FieldExpression, t_BigDesc ExpRelateFields, t_Bool AlwaysSelected);
        /// <summary>
        /// Needs only the key; no other column is passed.
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID BizResultID);
        /// <summary>
        /// Takes the key together with BizObjID and FieldName, the first three values that Insert
        /// and Update also take.
        /// </summary>
        void Validation(
            DALExecuteArgs args,
            t_BigID BizResultID, t_ID BizObjID, t_Desc FieldName);
    }
}
