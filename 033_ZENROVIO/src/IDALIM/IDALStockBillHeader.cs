using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALIM
{
    /// <summary>The data access of StockBillHeader, as the BLL calls it (written from DALStockBillHeader and its callers).</summary>
    public interface IDALStockBillHeader
    {
        /// <summary>The header row of one stock bill.</summary>
        DataTable GetStockBillHeader(DALExecuteArgs args, t_BigID StockBillNo);

        /// <summary>The warehouses marked as default for a stock status (the caller reads the rows).</summary>
        DataTable GetDefaultWarehouse(DALExecuteArgs args, t_Status StockStatus);

        void IMStockBillHeader_Insert(DALExecuteArgs args, ref t_BigID StockBillNo, t_BigID IMWarehouseNCodeID, t_ID BDBillClassID,
            t_BigID DeptNCodeID, t_BigID SupplierNCodeID, t_BigID BusinessNCodeID, t_nDesc Description, t_BigID HandlerNCodeID,
            t_nUser Handler, t_BigID MakerNCodeID, t_nUser Maker, t_BigID ApproverNCodeID, t_nUser Approver, t_BigID CurrencyNCodeID,
            t_Status StockApproveStatus, t_Status ExchangeStatus, t_nDesc SpareTextA, t_BigID TicketHeaderID, t_nDesc SpareTextB,
            t_nDesc SpareTextC, t_Status StockStatus, t_nDesc ShareAuditID, t_BigID BDExcRateRefHeaderNo, t_Status SndStockStatus,
            t_DTSmall IMBillDate, t_nDesc AccountBillNo, t_Qty SumQty, t_Status OffersType);

        // The members below are declared from BLLStockBillHeader's calls (no DALStockBillHeader is in the files).
        DataTable CheckBillCoding(DALExecuteArgs args, t_ID BDBillClassID, t_BigID StockBillNo, t_nDesc StockBillName);
        void Update(DALExecuteArgs args, t_BigID StockBillNo, t_nDesc StockBillName, t_ID BDBillClassID, t_BigID WarehouseNCodeID,
            t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_nDesc Description, t_DTSmall BillDate,
            int BillVersionDone, t_BigID EmployeeNCodeID, t_nUser StockOutMan, t_BigID StockOutManNCodeID, t_nUser StockInMan,
            t_BigID StockInManNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_Status PurchaseMode, t_Status SalesMode,
            t_nDesc ContractNumber, t_BigID PurchaseTypeNCodeID, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress,
            t_Status StockBillType, t_nDesc DeliveryNo, t_BigID SupplyTypeID, t_Qty ShareQty, t_Status OffersType);
        void Delete(DALExecuteArgs args, t_BigID StockBillNo);
        void GetSUMHeaderAmount(DALExecuteArgs args, t_BigID StockBillNo, ref t_Amount SumAmount);
        void UpdateHeaderAmount(DALExecuteArgs args, t_BigID StockBillNo, t_Amount TotalAmount);
        DataTable GetFDFiscalPeriod(DALExecuteArgs args, t_DTSmall PeriodMonth);
        DataTable GetHeaderForUpdate(DALExecuteArgs args, t_BigID StockBillNo);
        DataSet GetHeaderDetailByCriterial(DALExecuteArgs args, t_nDesc Criterial);
        DataTable GetStockBillDetailQtyZero(DALExecuteArgs args, t_BigID StockBillNo);
        DataTable GetDetailBy4Purcharse(DALExecuteArgs args, t_BigID StockBillNo);
        DataTable GetSmInvoiceHeaderInfo(DALExecuteArgs args, t_BigID StockBillNo);
        DataTable GetRpOtherReceiveHeaderByStockBillNo(DALExecuteArgs args, t_BigID StockBillNo);
        DataTable GetPTOuterOrderHeader_OrderInStockStatus(DALExecuteArgs args, t_BigID StockBillNo);
        void UpdatePurchaseInQty(DALExecuteArgs args, t_BigID PurchaseOrderDetailID, t_Qty PureQty, t_Qty SndPureQty);
        void IMStockBillHeader_Approve(DALExecuteArgs args, t_BigID StockBillNo);
        void IMStockBillHeader_UnApprove(DALExecuteArgs args, t_BigID StockBillNo);
        void ApprovePrice(DALExecuteArgs args, t_BigID StockBillNo);
        void UnApprovePrice(DALExecuteArgs args, t_BigID StockBillNo);
        void Complete(DALExecuteArgs args, t_BigID StockBillNo);
        void UnComplete(DALExecuteArgs args, t_BigID StockBillNo);
        void Cancel(DALExecuteArgs args, t_BigID StockBillNo);
        void UnCancel(DALExecuteArgs args, t_BigID StockBillNo);
        void TakeEffect(DALExecuteArgs args, t_BigID StockBillNo, t_ID Mode, t_Bool IgnoreMinusBal);
        void ClearStockZero(DALExecuteArgs args, t_Status ItemType);
        void GetLastPeriodStatusIM(DALExecuteArgs args, ref t_DTSmall LastPeriod, out t_BigID StockBookNCodeID);
        DataTable GetOutStockBillDetail(DALExecuteArgs args, t_DTSmall LastPeriod, t_Status ItemType);
        DataTable GetInStockBillDetail(DALExecuteArgs args, t_DTSmall LastPeriod, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);
        void GetIMStockBookAmount(DALExecuteArgs args, t_BigID StockBookNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, out t_Qty RestQty, out t_Qty SndRestQty,
            out t_Price RestPrice, out t_Amount RestAmount);
        void UpdateOutStockBillPrice(DALExecuteArgs args, t_BigID StockBillDetailID, t_Price CostPrice);
    }
}
