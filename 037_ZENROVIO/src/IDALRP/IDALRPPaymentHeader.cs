using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALRP
{
    /// <summary>The data access of RPPaymentHeader, as the BLL calls it (written from DALRPPaymentHeader and its callers).</summary>
    public interface IDALRPPaymentHeader
    {
        /// <summary>The header row of one payment bill.</summary>
        DataTable GetRPPaymentHeader(DALExecuteArgs args, t_BigID PaymentNo);

        // The members below are declared from BLLRPPaymentHeader's calls (no DALRPPaymentHeader is in the files).
        DataTable SelectForRowVersionByPaymentNo(DALExecuteArgs args, t_BigID PaymentNo);
        DataTable Query_RPPaymentHeader(DALExecuteArgs args, t_BigID PaymentNo);
        DataTable GetPaymentDetail(DALExecuteArgs args, t_BigID PaymentNo);
        DataTable GetStockBillByPaymentNo(DALExecuteArgs args, t_BigID PaymentNo);
        DataTable GetStockBillBySupplierNCodeId(DALExecuteArgs args, t_BigID SupplierNCodeID);
        DataTable GetStockBillSupplier(DALExecuteArgs args, t_Desc SelectTarget, t_BigDesc Criteria);
        DataTable GetStockBillSupplier(DALExecuteArgs args);
        DataTable GetDT_EXT(DALExecuteArgs args, t_BigDesc SQLString);
        DataTable GetStockRefPurchase(DALExecuteArgs args, t_nDesc StockBillNoStr);
        DataTable GetStockRefPayment(DALExecuteArgs args, t_nDesc StockBillNoStr);
        DataTable GetSupplierById(DALExecuteArgs args, t_BigID SupplierNCodeID);
        DataTable GetDefaultCurrency(DALExecuteArgs args);
        void GetSUMAdvanceAmount(DALExecuteArgs args, t_BigID SupplierNCodeID, ref t_Amount SumAdvanceAmount);
        void UpdateRPPaymentHeader_AddSupplierAdvancePayment(DALExecuteArgs args, t_BigID SupplierNCodeID, t_Amount SumAdvanceAmount);
        void UpdateRPPaymentHeader(DALExecuteArgs args, t_BigID SupplierNCodeID, t_Amount PaymentAgainstRefund);
        void DeductSupplierAdvanceAmount(DALExecuteArgs args, t_BigID PaymentNo, t_Amount PaymentedAmount);
        void Insert(DALExecuteArgs args, ref t_BigID PaymentNo, t_Status PaymentType, t_BigID SourceID, t_BigID InvoiceNo,
            t_BigID SupplierNCodeID, t_Amount DiscountAmount, t_Amount TotalAmount, t_Amount TaxAmount, t_Amount ChargeAmount,
            t_Amount RoundingAmount, t_Float ExchangeRate, t_ID CurrencyID, t_nDesc Remark, t_nUser LoginName,
            t_BigID BankAccountID, t_DTSmall PaymentDate, t_BigID ChequeID, t_BigID CardID, t_BigID ProjectID, t_nDesc Memo,
            t_ID BranchID, t_Float InterestRate, t_Amount PaidAmount, t_Amount BalanceAmount, t_Status ApproveStatus,
            t_ID CashierID, t_nDesc BillCoding, t_BigID StockBillNo);
        void Update(DALExecuteArgs args, t_BigID PaymentNo, t_Status PaymentType, t_BigID SourceID, t_BigID InvoiceNo,
            t_BigID StockBillNo, t_Amount CashAmount, t_Amount CardAmount, t_Amount ChequeAmount, t_Amount TransferAmount,
            t_Amount OtherAmount, t_Float ExchangeRate, t_ID CurrencyID, t_nDesc Remark, t_nUser LoginName,
            t_BigID BankAccountID, t_DTSmall PaymentDate, t_BigID ChequeID, t_nDesc Memo, t_Amount AdvanceAmount,
            t_Amount RefundAmount, t_ID BranchID, t_BigID CardID);
        void Delete(DALExecuteArgs args, t_BigID PaymentNo);
        void DALRPPaymentHeader_UpdateStockBillAdvancePaymentNo(DALExecuteArgs args, t_BigID PaymentNo, t_BigID StockBillNo);
        void RPPaymentHeader_Submit(DALExecuteArgs args, t_BigID PaymentNo);
        void RPPaymentHeader_UnSubmit(DALExecuteArgs args, t_BigID PaymentNo);
        void RPPaymentHeader_Approve(DALExecuteArgs args, t_BigID PaymentNo);
        void RPPaymentHeader_UnApprove(DALExecuteArgs args, t_BigID PaymentNo);
        void RPPaymentHeader_Cancel(DALExecuteArgs args, t_BigID PaymentNo);
        void RPPaymentHeader_UnCancel(DALExecuteArgs args, t_BigID PaymentNo);
        void Approve(DALExecuteArgs args, t_BigID PaymentNo);
        void UnApprove(DALExecuteArgs args, t_BigID PaymentNo);
        void PaymentHeader_SC_Com_001(DALExecuteArgs args, t_BigID PaymentNo);
        void UnCompletePaymentHeader(DALExecuteArgs args, t_BigID PaymentNo);
        void DALRPPaymentHeader_GenFundBook(DALExecuteArgs args, t_BigID PaymentNo);
        void DALRPPaymentHeader_DeleteFundBook(DALExecuteArgs args, t_BigID PaymentNo);
    }
}
