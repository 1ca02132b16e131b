/*
 * Declares the data-access contract for in-stock detail lines under an outer order header. Insert
 * and Update take the same line fields in the same order. Insert returns the new detail ID, which
 * Update and Delete then use as their key.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterOrdeInStockDetail
    {
        /// <summary>
        /// The new line's ID comes back through the out parameter. OuterOrderHeaderNo ties the line
        /// to its header. When adding a column, extend this list and the Update list together so
        /// the two stay in step.
        /// </summary>
        void DALPTOuterOrdeInStockDetail_Insert(DALExecuteArgs args,
            out t_BigID OuterOrdeInStockDetailID, t_BigID OuterOrderHeaderNo, t_BigID ItemNCodeID, t_ID UOMID,
            t_Qty OrderQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndOrderQty, t_Qty ItemAttrib1,
            t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_DTSmall CustomerRequireDate, t_nDesc Description, t_Bool IsLockRate, t_Qty CommonQty, t_BigID StockBillUOMID,
            t_Price MachiningPrice, t_Amount MachiningAmount, t_ID InputIndex, t_Status InputMode, t_nDesc ChildAItemColor, t_nDesc ChildBItemColor);
        
        void DALPTOuterOrdeInStockDetail_Update(DALExecuteArgs args, t_BigID OuterOrdeInStockDetailID,
            t_BigID OuterOrderHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty OrderQty, t_ID SndUOMID,
            t_Float SndUOMRate, t_Qty SndOrderQty, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_DTSmall CustomerRequireDate, t_nDesc Description, t_Bool IsLockRate, t_Qty CommonQty,
            t_BigID StockBillUOMID, t_Price MachiningPrice, t_Amount MachiningAmount, t_ID InputIndex, t_Status InputMode,t_nDesc ChildAItemColor, t_nDesc ChildBItemColor);
        
        void DALPTOuterOrdeInStockDetail_Delete(DALExecuteArgs args, t_BigID OuterOrdeInStockDetailID);
        
        /// <summary>
        /// The lookup key is an out-stock detail ID, not an in-stock detail ID or a header number.
        /// It links in-stock rows back to the out-stock line they relate to.
        /// </summary>
        DataTable GetOuterOrdeInStockDetailByOut(DALExecuteArgs args, t_BigID ReOuterOrdeOutStockDetailID);
    }
}
