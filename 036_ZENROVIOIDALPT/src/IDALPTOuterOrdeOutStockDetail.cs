/*
 * Declares the data-access contract for out-stock detail lines of an outer order. It covers
 * create, update, delete and close of lines, and reads by line or by header. It also has
 * verification calls that report problems as text, and a few header and unit-of-measure lookups
 * used while editing lines. Create, update and delete carry a SessionID. Update and delete also
 * carry a LockerID.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterOrdeOutStockDetail
    {
        /// <summary>
        /// Insert returns the new line ID through an out parameter. It alone accepts
        /// StockBillDetailID, StockBillNo, OuterOrdeInStockDetailID and DisconnectType, so those
        /// links can be set only when the line is created.
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OuterOrdeOutStockDetailID, t_BigID OuterOrderHeaderNo, t_BigID ItemNCodeID, t_ID UOMID,
            t_Qty OrderQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndOrderQty, t_Qty ItemAttrib1,
            t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_DTSmall CustomerRequireDate, t_nDesc Description, t_Bool IsLockRate, t_Qty CommonQty, t_BigID StockBillUOMID,
            t_BigID StockBillDetailID, t_BigID StockBillNo, t_BigID OuterOrdeInStockDetailID, t_Desc DisconnectType,
            t_ID InputIndex, t_Status InputMode, t_nLongDesc BundleQtyDesc, t_nLongDesc QualityRequireDesc,
            t_BigID PurchaseOrderDetailID, t_BigID PurchaseOrderNo, t_Price MachiningPrice, t_Amount MachiningAmount,
            t_nDesc SupplierColor);
        
        /// <summary>
        /// Unlike Insert, Update requires a LockerID next to the SessionID. The line is identified
        /// by OuterOrdeOutStockDetailID, and the header number is passed again alongside it.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_BigID OuterOrdeOutStockDetailID,
            t_BigID OuterOrderHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty OrderQty, t_ID SndUOMID,
            t_Float SndUOMRate, t_Qty SndOrderQty, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_DTSmall CustomerRequireDate, t_nDesc Description, t_Bool IsLockRate, t_Qty CommonQty,
            t_BigID StockBillUOMID, t_ID InputIndex, t_Status InputMode, t_nLongDesc BundleQtyDesc,
            t_nLongDesc QualityRequireDesc, t_BigID PurchaseOrderDetailID, t_BigID PurchaseOrderNo,
            t_Price MachiningPrice, t_Amount MachiningAmount, t_nDesc SupplierColor);
        /// <summary>
        /// Delete takes the same SessionID and LockerID pair as Update.
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_BigID OuterOrdeOutStockDetailID);
        
        /// <summary>
        /// Closing a line records a reason text. UnClose takes only the line ID, so it has nothing
        /// to record.
        /// </summary>
        void Close(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID, t_nDesc LineClosedReason);
        void UnClose(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID);
        
        DataTable GetOuterOrdeOutStockDetail(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID);
        
        DataTable GetOuterOrdeOutStockDetailByHeaderNo(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        /// <summary>
        /// Answers a yes-or-no question about the header as a plain bool, not a DataTable.
        /// </summary>
        bool IsOuterOrderHeaderApprove(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        /// <summary>
        /// The four ref parameters carry the caller's values in and can be overwritten with
        /// results. Callers must pass initialised variables and read them again after the call.
        /// </summary>
        void GetOutStockDetailWithView(DALExecuteArgs args, t_BigID SessionID, t_BigID ItemNCodeID, t_BigID StockBillUOMID,
            t_ID SndUOMID, ref t_ID UOMGroupID, ref t_Float StockBillUOMRate, ref t_Status STConvertRateDirect, 
            ref t_Status ConvertRateDirect);
        
        /// <summary>
        /// The result comes back as text in ErrorMsg, with no bool or exception in the signature.
        /// </summary>
        void PTOuterOrdeOutStockDetail_DeleteVerify(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID, out t_nDesc ErrorMsg);
        
        /// <summary>
        /// Takes the item, attributes and secondary unit that an update would change. Any problem
        /// is reported as text through ErrorMsg.
        /// </summary>
        void UpdateVerify(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID, t_BigID OuterOrderHeaderNo,
            t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, 
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_ID SndUOMID, out t_nDesc ErrorMsg);

        DataTable GetPTOuterOrderHeader(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        DataTable GetPTOuterOrderHeaderByDetailID(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID);
        
        /// <summary>
        /// Writes two generated quantities, one secondary and one primary, onto a single line
        /// identified by its ID.
        /// </summary>
        void UpdateQty(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID, t_Qty GenedSndDispatchQty, t_Qty GenedDispatchQty);
    }
}
