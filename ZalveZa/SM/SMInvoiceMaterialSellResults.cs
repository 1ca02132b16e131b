// The material-sale order result of SMInvoiceMaterialHeader_q: its lost filter fields and the (grid, filter)
// constructor its page calls, as its sibling SMInvoiceMaterialInStock_Result holds them
// (ZalveZa/SM/SMInvoiceMaterialInStockPage.cs): the filter's query event re-runs the query with its condition
// (ucl_CirterialEvent), its fixed filter is the condition before any query.
using ZalveZa.PageCommon.Controls;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterialHeader_Result
    {
        private MaterialSellFilter ucl;
        private string fixedFilter;

        public SMInvoiceMaterialHeader_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, MaterialSellFilter filter)
            : base(dataGrid)
        {
            ucl = filter;
            ucl.QueryFilterEvent += new MaterialSellFilter.QueryFilterEventHandle(ucl_CirterialEvent);
        }
    }
}
