/*
 * Declares data access for invoice material detail rows. Insert and update share one long run of
 * item, quantity, unit, price and amount fields; lookups return a DataTable, and results that are
 * not tables come back through out parameters.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceMaterialDetail
    {
        /// <summary>
        /// The new row's key comes back in the out InvoiceDetailID, the same name and type that the
        /// out-stock detail, modify bill and print status calls take as input.
        /// </summary>
        void DALSMInvoiceMaterialDetail_Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID InvoiceDetailID, t_BigID InvoiceNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_nDesc ItemAttrib4, t_Qty InvoiceQty, t_ID UOMID, t_Qty SndInvoiceQty, t_ID SndUOMID, t_Float SndUOMRate, t_Bool IsLockRate, t_Price OriginalBillPrice, t_Amount OriginalTotalAmount, t_Float DiscountRate, t_BigDesc Description, t_ID DetailIndex, t_Qty AllCube, t_Price MateriaPrice, t_Amount MateriaAmount, t_Price MachiningPrice, t_Amount MachiningAmount, t_ID ClassifyNum);
        /// <summary>
        /// Takes Insert's field list in the same order, except that InvoiceDetailID is an input
        /// naming the row and InvoiceNo is absent, so a row's InvoiceNo cannot be changed through
        /// this call.
        /// </summary>
        void DALSMInvoiceMaterialDetail_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_nDesc ItemAttrib4, t_Qty InvoiceQty, t_ID UOMID, t_Qty SndInvoiceQty, t_ID SndUOMID, t_Float SndUOMRate, t_Bool IsLockRate, t_Price OriginalBillPrice, t_Amount OriginalTotalAmount, t_Float DiscountRate, t_BigDesc Description, t_ID DetailIndex, t_Qty AllCube, t_Price MateriaPrice, t_Amount MateriaAmount, t_Price MachiningPrice, t_Amount MachiningAmount, t_ID ClassifyNum);
        DataTable DALSMInvoiceMaterialDetail_GetItemInfoByItemNCode(DALExecuteArgs args, t_NumCode ItemNCode);
        void UpdateFittingItemIn(DALExecuteArgs args, t_BigID InvoiceNo);
        /// <summary>
        /// The only result is the out stockPrice; the other parameters are named after their types
        /// (t_Qty1 to t_Qty3, t_nDesc1 to t_nDesc3), so callers must match them by position.
        /// </summary>
        void GetBalItemPrice(DALExecuteArgs args, out t_Price stockPrice, t_BigID t_BigID, t_Qty t_Qty1, t_Qty t_Qty2, t_Qty t_Qty3, t_nDesc t_nDesc1, t_nDesc t_nDesc2, t_nDesc t_nDesc3);
    }
}
