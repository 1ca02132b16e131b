// The out-stock page's (30008) order list result: the flag its query raises once a query has real criteria (the
// query, SMInvoiceHeader4OutStock_Query, sets it; the result builds its customer list from that query's rows).
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStock_Result
    {
        internal bool bFirstRuning;
    }
}
