/*
 * Declares the data-access contract for outer flow detail rows. Unlike the collect-in contracts,
 * no member takes a SessionID. Insert gives no new ID back to the caller. Update and Delete pick a
 * row by OuterFlowDetailID, and DeleteHeaderByDetail works from a header number.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterFlowDetail
    {
        void PTOuterFlowDetail_Insert(DALExecuteArgs args, t_BigID OuterFlowHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Bool IsLockRate, t_nDesc Description, t_ID DetailIndex, t_Qty PurchaseQty, t_Qty SndPurchaseQty, t_Qty SplitColorQty, t_Qty SndSplitColorQty);

        /// <summary>
        /// Takes the same fields as PTOuterFlowDetail_Insert, with OuterFlowDetailID added first to
        /// select the row.
        /// </summary>
        void PTOuterFlowDetail_Update(DALExecuteArgs args, t_BigID OuterFlowDetailID, t_BigID OuterFlowHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Bool IsLockRate, t_nDesc Description, t_ID DetailIndex, t_Qty PurchaseQty, t_Qty SndPurchaseQty, t_Qty SplitColorQty, t_Qty SndSplitColorQty);

        void PTOuterFlowDetail_Delete(DALExecuteArgs args, t_BigID OuterFlowDetailID);

        void DeleteHeaderByDetail(DALExecuteArgs args, t_BigID OuterFlowHeaderNo);
    }
}
