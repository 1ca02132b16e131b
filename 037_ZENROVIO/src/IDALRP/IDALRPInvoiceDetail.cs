/*
 * Defines data access for the lines of an invoice: add a line under a bill and invoice, change or
 * delete it by its own ID, read it back, and write totals onto a stock bill header.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALRP
{
    public interface IDALRPInvoiceDetail
    {
        /// <summary>
        /// The new InvoiceDetailID comes back through the out parameter. The line is tied to both
        /// BDBillNo and InvoiceNo when it is created.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID InvoiceDetailID, t_BigID BDBillNo, t_BigID InvoiceNo, t_BigID ChargeNCodeID, t_Amount TotalAmount, t_Amount OriginalTotalAmount, t_Float DiscountRate, t_Amount DiscountAmount, t_Amount OriginalDiscountAmount, t_nDesc Description, t_Price BillPrice, t_Price OriginalBillPrice, t_Qty ChargeQty, t_nDesc ChargeName);
        /// <summary>
        /// Update has no BDBillNo or InvoiceNo parameter, so only the charge, price, quantity,
        /// amount and text fields are passed.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ChargeNCodeID, t_Amount TotalAmount, t_Amount OriginalTotalAmount, t_Float DiscountRate, t_Amount DiscountAmount, t_Amount OriginalDiscountAmount, t_nDesc Description, t_Price BillPrice, t_Price OriginalBillPrice, t_Qty ChargeQty, t_nDesc ChargeName);
        /// <summary>
        /// This is keyed by StockBillNo rather than a detail ID, and it takes two totals:
        /// TotalAmount and TotalAmount4Org.
        /// </summary>
        void UpdateStockBillHeaderCharge(DALExecuteArgs args, t_BigID StockBillNo, t_Amount TotalAmount, t_Amount TotalAmount4Org);
        void Delete(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GeDetail(DALExecuteArgs args, t_BigID InvoiceDetailID);
    }
}
