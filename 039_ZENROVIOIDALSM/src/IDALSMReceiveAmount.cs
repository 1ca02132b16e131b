/*
 * Declares data access for receive-amount bills: a header keyed by ReceiveNo, which InsertHeader
 * returns through an out parameter, with calls to submit, approve, reverse and delete it. Further
 * calls read customers and other-receive headers, handle customer advance amounts, generate or
 * delete fund book entries and list unreceived bills. HeaderSubmit, HeaderApprove and
 * HeaderUnApprove take SessionID and LoginName, while the SMReceiveAmount_ state calls take only
 * ReceiveNo.
 */
using System;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMReceiveAmount
    {
        /// <summary>
        /// UnReceiveAmount is a plain Decimal out value, and the invoices come as one String
        /// strInvoiceNo rather than a typed key.
        /// </summary>
        void GetUnRecieveAmount(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, String strInvoiceNo, out Decimal UnReceiveAmount);
        /// <summary>
        /// ReceiveDailySeq is taken here but not by UpdateHeader, so through this interface it can
        /// only be given when the header is created; the other fields match UpdateHeader in order.
        /// </summary>
        void InsertHeader(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID ReceiveNo, t_nDesc ReceiveName, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_Amount OriginalReceiveAmount, t_Amount OriginalDiscountAmount, t_Float DiscountRate, t_BigID AccountNCodeID, t_nDesc Description, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_BigID SettlementNCodeID, t_nDesc CustomDescription, t_Status ReceiveType, t_Amount OriginalShouldReceiveAmount, t_Amount OriginalRefundAmount, t_ID ReceiveDailySeq, t_Amount CurrentAdvanceAmount, t_Amount CurrentShouldReceiveAmount, t_Amount BeforeReceiveAmount, t_Amount AfterReceiveAmount);
        void UpdateHeader(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo, t_nDesc ReceiveName, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_Amount OriginalReceiveAmount, t_Amount OriginalDiscountAmount, t_Float DiscountRate, t_BigID AccountNCodeID, t_nDesc Description, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_BigID SettlementNCodeID, t_nDesc CustomDescription, t_Status ReceiveType, t_Amount OriginalShouldReceiveAmount, t_Amount OriginalRefundAmount, t_Amount CurrentAdvanceAmount, t_Amount CurrentShouldReceiveAmount, t_Amount BeforeReceiveAmount, t_Amount AfterReceiveAmount);
        void HeaderSubmit(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo);
        void HeaderApprove(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo);
        void HeaderUnApprove(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo);
        void HeaderDelete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo);
        DataTable GetHeader(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo);
        DataTable GetHeaderFew(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo);
        DataTable GetDetail(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo);
        DataTable GetCustomer(DALExecuteArgs args, t_BigID CustomerNCodeID);
        DataTable GetCustomerFew(DALExecuteArgs args, t_BigID CustomerNCodeID);
        void DeductCustomerAdvanceAmount(DALExecuteArgs args, t_BigID CustomerNCodeID, t_Amount CurrentAdvanceAmount);
        /// <summary>
        /// Hands back a CustomerAdvanceReceived that UpateCustomerAdvance takes with the same name
        /// and type, so a customer's sum can be read and then written back in two calls.
        /// </summary>
        void GetSUMAdvanceAmount(DALExecuteArgs args, t_BigID CustomerNCodeID, out t_Amount CustomerAdvanceReceived);
        void UpateCustomerAdvance(DALExecuteArgs args, t_BigID CustomerNCodeID, t_Amount CustomerAdvanceReceived);
        void DetailAdvanceApportion(DALExecuteArgs args, t_BigID ReceiveDetailID, t_Amount AdvancedPaymentAmount);
        DataTable GetRPOtherReceiveHeaderByOtherReceiveNo(DALExecuteArgs args, t_BigID OtherReceiveNo);
        DataTable GetRPOtherReceiveHeaderByOtherReceiveNoFew(DALExecuteArgs args, t_BigID OtherReceiveNo);
        void SMReceiveAmount_Approve(DALExecuteArgs args, t_BigID ReceiveNo);
        void SMReceiveAmount_UnApprove(DALExecuteArgs args, t_BigID ReceiveNo);
        void SMReceiveAmount_Submit(DALExecuteArgs args, t_BigID ReceiveNo);
        void SMReceiveAmount_UnSubmit(DALExecuteArgs args, t_BigID ReceiveNo);
        /// <summary>
        /// The only Boolean result in this interface; it takes just the ReceiveNo.
        /// </summary>
        Boolean DALSMReceiveAmount_VerifyIFMaterialHeader(DALExecuteArgs args, t_BigID ReceiveNo);
        /// <summary>
        /// GenFundBook and DeleteFundBook both take only ReceiveNo, so they pair up as a create and
        /// a remove for one receive bill.
        /// </summary>
        void DALSMReceiveAmount_GenFundBook(DALExecuteArgs args, t_BigID ReceiveNo);
        void DALSMReceiveAmount_DeleteFundBook(DALExecuteArgs args, t_BigID ReceiveNo);
        DataTable GetUnRecieveBill(DALExecuteArgs args, t_BigID CustomerNCodeID);
        /// <summary>
        /// Rows are looked up by InvoiceNoStr, a t_nDesc text, while GetUnRecieveBill above uses a
        /// customer key.
        /// </summary>
        DataTable GetUnRecieveBill4Detail(DALExecuteArgs args, t_nDesc InvoiceNoStr);
        void DALSMReceiveAmount_UnAutoReceiveBill(DALExecuteArgs args, t_BigID ReceiveNo);
    }
}
