/*
 * Defines the data-access contract for fund-book entries: add an entry and get its new ID back,
 * change or remove one by that ID, and read a period's opening balance. Every method takes a
 * DALExecuteArgs first, which the implementation receives for each call.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALRP {
    public interface IDALCMFundBook {
        
        /// <summary>
        /// The new FundBookID comes back through the out parameter. Each debit, credit and balance
        /// amount is paired with a Base-prefixed amount of the same kind.
        /// </summary>
        void DALCMFundBook_Insert(DALExecuteArgs args, out t_BigID FundBookID, t_BigID AccountNCodeID, t_ID FiscalPeriodID, t_ID CurrencyID, t_DTSmall BookDate, t_ID DateSeq, t_ID PeriodDCSeq, t_Amount DebitAmount, t_Amount CreditAmount, t_Amount BalanceAmount, t_Amount BaseDebitAmount, t_Amount BaseCreditAmount, t_Amount BaseBalanceAmount, t_BigID SettlementNCodeID, t_Desc SettleNumber, t_DTSmall SettleDate, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc DigestContent, t_nDesc Description, t_Bool BookCheckStatus, t_DTSmall BookCheckDate, t_Bool IsInitalLine, t_Bool QueryOnly, t_BigID AcceptAccountNCodeID, t_BigID BelongFundBookID, t_Float ExchangeRate, t_Status FundBookType);

        
        /// <summary>
        /// This takes the same fields in the same order as the insert, except that FundBookID is
        /// passed in. A new column therefore has to be added to both signatures.
        /// </summary>
        void DALCMFundBook_Update(DALExecuteArgs args, t_BigID FundBookID, t_BigID AccountNCodeID, t_ID FiscalPeriodID, t_ID CurrencyID, t_DTSmall BookDate, t_ID DateSeq, t_ID PeriodDCSeq, t_Amount DebitAmount, t_Amount CreditAmount, t_Amount BalanceAmount, t_Amount BaseDebitAmount, t_Amount BaseCreditAmount, t_Amount BaseBalanceAmount, t_BigID SettlementNCodeID, t_Desc SettleNumber, t_DTSmall SettleDate, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc DigestContent, t_nDesc Description, t_Bool BookCheckStatus, t_DTSmall BookCheckDate, t_Bool IsInitalLine, t_Bool QueryOnly, t_BigID AcceptAccountNCodeID, t_BigID BelongFundBookID, t_Float ExchangeRate, t_Status FundBookType);
 
        
        /// <summary>
        /// Only the key is needed to remove an entry.
        /// </summary>
        void DALCMFundBook_Delete(DALExecuteArgs args, t_BigID FundBookID);

        /// <summary>
        /// The opening balance of a fiscal period (PrePeriodAmount, BasePrePeriodAmount), one row.
        /// </summary>
        System.Data.DataTable DALCMFundBook_GetPrePeriodAmount(DALExecuteArgs args, t_ID FiscalYear, t_ID FiscalPeriod, t_BigID AccountNCodeID);
  
    }
}
