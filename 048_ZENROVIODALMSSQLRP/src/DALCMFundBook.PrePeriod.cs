// DALCMFundBook's opening balance of a fiscal period (the fund book's 120044, which no file held): what the account's
// (all accounts' when none is chosen) fund book rows before the period's first day leave, in its currency and in the
// base currency, as the fund book's running balance (DALCMFundBook_Insert) sums them.
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLRP
{
	public partial class DALCMFundBook
	{
		public DataTable DALCMFundBook_GetPrePeriodAmount(DALExecuteArgs args, t_ID FiscalYear, t_ID FiscalPeriod, t_BigID AccountNCodeID)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("FiscalYear", FiscalYear));
			parameterCollection.Add(new TSDbParameter("FiscalPeriod", FiscalPeriod));
			parameterCollection.Add(new TSDbParameter("AccountNCodeID", AccountNCodeID));

			string sqlString = @"
select	isnull( sum( b.DebitAmount ), 0 ) - isnull( sum( b.CreditAmount ), 0 ) as PrePeriodAmount,
	isnull( sum( b.BaseDebitAmount ), 0 ) - isnull( sum( b.BaseCreditAmount ), 0 ) as BasePrePeriodAmount
from	dbo.FDFiscalPeriod p
	inner join dbo.FDFiscalYear y on y.FiscalYearID = p.FiscalYearID
	inner join dbo.CMFundBook b on b.BookDate < p.DateFrom
where	y.FiscalYear = @FiscalYear	and
	p.FiscalPeriod = @FiscalPeriod	and
	b.IsInitalLine = 0		and
	( isnull( @AccountNCodeID, 0 ) = 0 or b.AccountNCodeID = @AccountNCodeID )
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parameterCollection);
		}
	}
}
