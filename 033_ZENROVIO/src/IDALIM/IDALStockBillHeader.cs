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
    }
}
