// BLLCMFundBook's opening balance of a fiscal period, as the fund book (41011's FundBook_Result) asks for it by
// 120044 and reads it back (@PrePeriodAmount, @BasePrePeriodAmount): from 048's DALCMFundBook_GetPrePeriodAmount.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLRP
{
    public partial class BLLCMFundBook
    {
        public void BLLCMFundBook_GetPrePeriodAmount(DALExecuteArgs args, out t_Amount PrePeriodAmount, out t_Amount BasePrePeriodAmount, t_ID FiscalYear, t_ID FiscalPeriod, t_BigID AccountNCodeID)
        {
            DataTable amounts = objCMFundBook.DALCMFundBook_GetPrePeriodAmount(args, FiscalYear, FiscalPeriod, AccountNCodeID);
            PrePeriodAmount = new t_Amount(amounts.Rows[0]["PrePeriodAmount"]);
            BasePrePeriodAmount = new t_Amount(amounts.Rows[0]["BasePrePeriodAmount"]);
        }
    }
}
