/*
 * Defines data access for invoice headers, covering every step a header goes through. The steps
 * are creation, which fixes the currency, exchange rate and linked bill numbers; later edits of
 * party and text fields; separate writing of amount totals; approval and its reversal under a
 * session and lock; bill-code lookup; and cancel and uncancel. Each method takes DALExecuteArgs
 * first, and most are keyed by InvoiceNo.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALRP
{
    public interface IDALRPInvoiceHeader
    {

        DataTable GetDefaultCurrency(DALExecuteArgs args); 

        /// <summary>
        /// CurrencyID, ExchangeRate, BDBillNo, ReceiveNo, StockBillNo and BDBillClassID are set
        /// only here, because Update takes none of them.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID InvoiceNo, t_BigID BDBillNo, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_ID CurrencyID, t_Float ExchangeRate, t_DTSmall PaymentDeadline, t_DTSmall ReceiveDeadline, t_BigID SMInvoiceNo, t_nDesc Description, t_nUser MarkUser, t_BigID MarkUserNCodeID,t_nUser MakeOutMan, t_BigID MakeOutManNCodeID, t_BigID ReceiveNo, t_BigID StockBillNo, t_ID BDBillClassID);
 
        void Update(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_DTSmall PaymentDeadline, t_DTSmall ReceiveDeadline, t_BigID SMInvoiceNo, t_nDesc Description, t_nUser MarkUser, t_BigID MarkUserNCodeID,t_nUser MakeOutMan, t_BigID MakeOutManNCodeID);
  
        /// <summary>
        /// Totals are written apart from Update, as current and Org amounts, each with an Original
        /// counterpart.
        /// </summary>
        void UpdateInvoiceHeaderAmount(DALExecuteArgs args, t_BigID InvoiceNo, t_Amount TotalAmount4Current, t_Amount TotalAmount4Org, t_Amount OriginalTotalAmount4Org, t_Amount OriginalTotalAmount4Current);
 
        void Delete(DALExecuteArgs args, t_BigID InvoiceNo);
 
        DataTable GetHeader(DALExecuteArgs args, t_BigID InvoiceNo);
  
        DataTable GetRPInvoiceSupplier(DALExecuteArgs args); 

        /// <summary>
        /// This overload narrows the supplier query with a SelectTarget string and a Criteria text.
        /// The other overload takes only the args.
        /// </summary>
        DataTable GetRPInvoiceSupplier(DALExecuteArgs args, t_Desc SelectTarget, t_BigDesc Criteria); 

        /// <summary>
        /// Approval is passed a SessionID and LockerID, the amounts, the linked StockBillNo and
        /// SMInvoiceNo, and an IsRedBill flag.
        /// </summary>
        void Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_BigID InvoiceNo, t_BigID SMInvoiceNo, t_ID BDBillClassID, t_Amount InvoiceAmount, t_BigID StockBillNo, t_Bool IsRedBill, t_Amount OriginalInvoiceAmount);
 
        /// <summary>
        /// The reversal takes the same SessionID and LockerID pair and an IsAllow flag, but no
        /// amounts.
        /// </summary>
        void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_BigID InvoiceNo, t_Bool IsAllow);

        void RPInvoiceHeaderUpdateBillCoding(DALExecuteArgs args, t_BigID InvoiceNo, t_nDesc BillCoding);
 
        /// <summary>
        /// The lookup takes an InvoiceNo as well as the BillCoding.
        /// </summary>
        DataTable GetHeaderByBillCoding(DALExecuteArgs args, t_BigID InvoiceNo, t_nDesc BillCoding);

        void Cancel(DALExecuteArgs args, t_BigID InvoiceNo);

        void UnCancel(DALExecuteArgs args, t_BigID InvoiceNo);
    }
}
