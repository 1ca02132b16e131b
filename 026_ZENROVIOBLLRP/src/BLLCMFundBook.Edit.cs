// BLLCMFundBook's insert, update and delete of one fund book entry, the methods its own code map names (as the fund
// book entry page 41012 saves them), each passing its values to 048's DALCMFundBook (IDALCMFundBook) of that step.
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLRP
{
    public partial class BLLCMFundBook
    {
        public void BLLCMFundBook_Insert(DALExecuteArgs args, out t_BigID FundBookID, t_BigID AccountNCodeID, t_ID FiscalPeriodID, t_ID CurrencyID, t_DTSmall BookDate, t_ID DateSeq, t_ID PeriodDCSeq, t_Amount DebitAmount, t_Amount CreditAmount, t_Amount BalanceAmount, t_Amount BaseDebitAmount, t_Amount BaseCreditAmount, t_Amount BaseBalanceAmount, t_BigID SettlementNCodeID, t_Desc SettleNumber, t_DTSmall SettleDate, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc DigestContent, t_nDesc Description, t_Bool BookCheckStatus, t_DTSmall BookCheckDate, t_Bool IsInitalLine, t_Bool QueryOnly, t_BigID AcceptAccountNCodeID, t_BigID BelongFundBookID, t_Float ExchangeRate, t_Status FundBookType)
        {
            objCMFundBook.DALCMFundBook_Insert(args, out FundBookID, AccountNCodeID, FiscalPeriodID, CurrencyID, BookDate, DateSeq, PeriodDCSeq, DebitAmount, CreditAmount, BalanceAmount, BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount, SettlementNCodeID, SettleNumber, SettleDate, SupplierNCodeID, CustomerNCodeID, DigestContent, Description, BookCheckStatus, BookCheckDate, IsInitalLine, QueryOnly, AcceptAccountNCodeID, BelongFundBookID, ExchangeRate, FundBookType);
        }

        public void BLLCMFundBook_Update(DALExecuteArgs args, t_BigID FundBookID, t_BigID AccountNCodeID, t_ID FiscalPeriodID, t_ID CurrencyID, t_DTSmall BookDate, t_ID DateSeq, t_ID PeriodDCSeq, t_Amount DebitAmount, t_Amount CreditAmount, t_Amount BalanceAmount, t_Amount BaseDebitAmount, t_Amount BaseCreditAmount, t_Amount BaseBalanceAmount, t_BigID SettlementNCodeID, t_Desc SettleNumber, t_DTSmall SettleDate, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc DigestContent, t_nDesc Description, t_Bool BookCheckStatus, t_DTSmall BookCheckDate, t_Bool IsInitalLine, t_Bool QueryOnly, t_BigID AcceptAccountNCodeID, t_BigID BelongFundBookID, t_Float ExchangeRate, t_Status FundBookType)
        {
            // the entry's flags are written as given: a flag the page leaves empty is not set
            BookCheckStatus.IsNullToZero();
            IsInitalLine.IsNullToZero();
            QueryOnly.IsNullToZero();
            objCMFundBook.DALCMFundBook_Update(args, FundBookID, AccountNCodeID, FiscalPeriodID, CurrencyID, BookDate, DateSeq, PeriodDCSeq, DebitAmount, CreditAmount, BalanceAmount, BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount, SettlementNCodeID, SettleNumber, SettleDate, SupplierNCodeID, CustomerNCodeID, DigestContent, Description, BookCheckStatus, BookCheckDate, IsInitalLine, QueryOnly, AcceptAccountNCodeID, BelongFundBookID, ExchangeRate, FundBookType);
        }

        public void BLLCMFundBook_Delete(DALExecuteArgs args, t_BigID FundBookID)
        {
            objCMFundBook.DALCMFundBook_Delete(args, FundBookID);
        }
    }
}
