// Page 30075 (invoice material stock-in, SMInvoiceMaterialInStock_q): its (StringDict) constructor, which creates the
// material-sale filter over the page's grid (p_GetByFactory) as the factory builds it, and its result's lost filter
// fields and (grid, filter) constructor, as IM's material-bill pages hold them: the filter's query event re-runs
// the query with its condition (ucl_CirterialEvent), its fixed filter is the condition before any query.
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Controls;

namespace ZalveZa.SM
{
    public partial class SMInvoiceMaterialInStock_q
    {
        public SMInvoiceMaterialInStock_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            p_GetByFactory();
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterialInStock_Result
    {
        private MaterialSellFilter ucl;
        private string fixedFilter;

        public SMInvoiceMaterialInStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, MaterialSellFilter filter)
            : base(dataGrid)
        {
            ucl = filter;
            ucl.QueryFilterEvent += new MaterialSellFilter.QueryFilterEventHandle(ucl_CirterialEvent);
        }
    }
}
