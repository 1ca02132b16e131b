// Material sale invoices with their lines (SMInvoiceMaterial4AllBill_q, MaterialSell): its result's lost filter
// fields and (grid, filter) constructor, as its sibling SMInvoiceMaterialInStock_Result holds them: the page's
// material-sale filter, whose query event re-runs the query with its condition and whose fixed filter is the
// condition before any query.
using ZalveZa.PageCommon.Controls;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterial4AllBill_Result
    {
        private MaterialSellFilter _CustomerListView;
        private string _CustomerListViewCriteria;

        public SMInvoiceMaterial4AllBill_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, MaterialSellFilter filter)
            : base(dataGrid)
        {
            _CustomerListView = filter;
            _CustomerListView.QueryFilterEvent += new MaterialSellFilter.QueryFilterEventHandle(_customerFilter_QueryFilterEvent);
        }
    }
}
