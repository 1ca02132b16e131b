/*
 * Declares how price-adjustment lines tied to an invoice detail are written and removed; both
 * members key on InvoiceDetailID, so the detail line must already have its ID before adjustments
 * are inserted.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALSMInvoiceAdjustPriceItem
    {
        /// <summary>
        /// 插入表数据
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        void Insert(
            DALExecuteArgs args,
            t_BigID InvoiceDetailID,
            t_nDesc AdjustProjectName,
            t_Amount InvoiceAdjusPrice,
            t_Qty InvoiceAdjusNum,
            t_Float DiscountRate,
            t_Amount DiscountAmount,
            t_nText Despriction,
            t_BigID AdjustNCodeItemID);

        void DeleteByInvoiceDetailID(
            DALExecuteArgs args,
            t_BigID InvoiceDetailID);
    }
}
