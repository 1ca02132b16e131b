namespace ZalveZa.SM.Adapter
{
	partial class SMInvoiceHeader4OutStockFact_Result
	{
	}
}
