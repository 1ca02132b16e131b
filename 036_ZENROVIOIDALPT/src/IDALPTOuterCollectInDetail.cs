/*
 * Declares the data-access contract for detail rows of an outer collect-in bill. Each row is
 * identified by OuterCollectInDetailID and grouped under an OuterCollectInHeaderNo. Write methods
 * return nothing except Insert, which hands back the new ID through an out parameter. Every query
 * returns a DataTable. All members take DALExecuteArgs and SessionID first.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterCollectInDetail
    {
        /// <summary>
        /// The new row's ID is passed back through OuterCollectInDetailID, so callers must declare
        /// a t_BigID variable to receive it. Update takes the same fields, but the ID is an input
        /// that selects the row.
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OuterCollectInDetailID, t_BigID OuterCollectInHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty SndPureQty, t_Bool IsLockRate, t_nDesc Description, t_Amount MachiningAmount, t_Price MachiningPrice, t_ID DetailIndex);

        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInDetailID, t_BigID OuterCollectInHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty SndPureQty, t_Bool IsLockRate, t_nDesc Description, t_Amount MachiningAmount, t_Price MachiningPrice, t_ID DetailIndex);

        /// <summary>
        /// Takes only the header number, so it targets every detail row under that header rather
        /// than a single row.
        /// </summary>
        void DeletebyHeader(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInDetailID);

        DataTable GetPTOuterCollectInDetailInfo(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        DataTable GetPTOuterCollectIn(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo, t_BigID SupplierNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        DataTable GetSupplierNCodeID(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        DataTable GetDetail_Insert(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        /// <summary>
        /// Matches GetDetail_Insert's parameters plus OuterCollectInDetailID, so the Update form
        /// can tell apart the row being edited.
        /// </summary>
        DataTable GetDetail_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo, t_BigID OuterCollectInDetailID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);
    }
}
