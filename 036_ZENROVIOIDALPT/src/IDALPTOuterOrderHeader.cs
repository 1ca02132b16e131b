/*
 * Declares the data-access contract for outer order headers. It covers create, update and delete,
 * plus state transitions as paired calls: confirm out-stock and in-stock, submit, approve,
 * submit-approve and complete, each with an undo. It also has lookups for generated details, stock
 * bills and supplier colours. Most members are keyed by OuterOrderHeaderNo.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterOrderHeader
    {
        /// <summary>
        /// Two values come back through out parameters: the new header number and a
        /// PTOuterOrderName. OuterOrderMaterialType appears only here, not in Update.
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OuterOrderHeaderNo, out t_Desc PTOuterOrderName,
            t_BigID BDBillClassID, t_BigID SupplierNCodeID, t_nDesc Description, t_DTSmall BillDate,
            t_Status OuterOrderMaterialType, t_nDesc DispatchAddress, t_BigID WarehouseNCodeID);
        
        void ConfirmOutStock(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void UnConfirmOutStock(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void ConfirmInStock(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void UnConfirmInStock(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void Submit(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterOrderHeaderNo);
        
        void UnSubmit(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterOrderHeaderNo);
        
        DataTable GetOuterOrderHeader(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        /// <summary>
        /// Update takes PTOuterOrderName as input, while Insert returns it. It has no
        /// OuterOrderMaterialType, so that value cannot be changed through this call.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterOrderHeaderNo, t_Desc PTOuterOrderName,
            t_BigID BDBillClassID, t_BigID SupplierNCodeID, t_nDesc Description, t_DTSmall BillDate,
            t_nDesc DispatchAddress, t_BigID WarehouseNCodeID);

        /// <summary>
        /// ExLineClosed is a plain bool filter flag passed with the header number.
        /// </summary>
        DataTable PTOuterOrderHeader_GetGenDetail(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, bool ExLineClosed);
        
        /// <summary>
        /// HadAllOut is a ref value: pass an initialised t_Bool and read it back after the call.
        /// </summary>
        void PTOuterOrderHeader_CheckHadAllOut(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, ref t_Bool HadAllOut);
        
        DataTable PTOuterOrderHeader_GetStockBill(DALExecuteArgs args, t_BigID StockBillNo);
        
        /// <summary>
        /// Keyed by InvoiceNo and PutMeterialHeaderNo rather than an outer order header number.
        /// </summary>
        void PTOuterOrderHeader_UpdatePutMeterialHeadGenedOuterOrder(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID PutMeterialHeaderNo);
        
        DataTable PTOuterOrderHeader_Get(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterOrderHeaderNo);
        /// <summary>
        /// Reports its result as text through ErrorMsg, with no return value.
        /// </summary>
        void DeleteVerify(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, out t_nDesc ErrorMsg);
        
        void PTOuterOrderHeader_Approve(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void PTOuterOrderHeader_SubmitApprove(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void PTOuterOrderHeader_UnApprove(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void PTOuterOrderHeader_UnSubmitApprove(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        DataTable GetPTOuterOrderHeaderInfo(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        void PTOuterOrderHeader_Complete(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void PTOuterOrderHeader_UnComplete(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        void PTOuterOrderHeader_UpdateStatus(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, t_Status OrderInStockStatus);

        /// <summary>
        /// Narrows supplier colours by an ItemAttrib4 value. GetSupplierALLColor takes only the
        /// supplier.
        /// </summary>
        DataTable GetSupplierColor(DALExecuteArgs args, t_BigID SupplierNCodeID, t_nDesc ItemAttrib4);
        
        DataTable GetSupplierALLColor(DALExecuteArgs args, t_BigID SupplierNCodeID);
       
        void PTOuterOrderHeader_UpdateColor(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, t_BigID SupplierNCodeID);

        /// <summary>
        /// Compares the given supplier against the header and returns the answer as a bool.
        /// </summary>
        bool IsChangeSupplierID(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, t_BigID SupplierNCodeID);
    }
    
}
