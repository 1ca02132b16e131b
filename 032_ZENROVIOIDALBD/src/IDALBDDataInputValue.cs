/*
 * Declares data-access writes for field values under an input header: insert and update by value
 * ID, and a value-only update by header ID and field name.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDDataInputValue
    {
        void Insert(DALExecuteArgs args, ref t_BigID BDDataInputValueID, t_BigID BDDataInputHeaderID, t_Desc FieldName, t_nDesc FieldValue, t_Bool FieldVisible, t_Bool ResultVisible, t_Status ColumnWidth, t_Status ShowSeq);
        void Update(DALExecuteArgs args, t_BigID BDDataInputValueID, t_Desc FieldName, t_nDesc FieldValue, t_Bool FieldVisible, t_Bool ResultVisible, t_Status ColumnWidth, t_Status ShowSeq);
        /// <summary>
        /// Unlike Update, this finds its row by header ID plus field name, not by value ID.
        /// </summary>
        void UpdateFieldValue(DALExecuteArgs args, t_BigID BDDataInputHeaderID, t_Desc FieldName, t_nDesc FieldValue);
    }
}
