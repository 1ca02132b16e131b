// The out-stock page's fact tab (SMInvoiceHeader4OutStockFact_Query/_Result; page 30100, SMInvoiceHeader4OutStockFact_q,
// in no file): the result's lost fields typed from their use (the customer criteria its filter event keeps, "" falling
// back to the customer list's; the query-history list and filter of its history handler; the one-shot repaint flag;
// adapterResultGrid, the customer list beside the grid, a CustomerListView fed with each page of rows as the sibling
// results feed theirs), the criteria class object 20050 reads (OnlyYetOutStock, the editor ShipmentCreateByPage_Criteria
// reads under that name), and the page, written from its sibling 30039 (SMInvoiceHeader4OutStockRecord_q): the fact query
// over its result.
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStockFact_Result
    {
        private Controls.CustomerListView adapterResultGrid;
        private string _strCustomerListViewCriteria = "";
        private ListView lstViewQueryHistory = new ListView();
        private string strFilter = "";
        private bool IsInitialSetHeader;
    }

    /// <summary>The out-stock search criteria: whether only lines already out of stock are searched.</summary>
    internal class SMInvoiceHeader4OutStock_QueryCriteria : ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Criteria
    {
        public SMInvoiceHeader4OutStock_QueryCriteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        public bool OnlyYetOutStock
        {
            get { return GetEditor("OnlyYetOutStock").Checked; }
        }
    }
}

namespace ZalveZa.SM
{
    /// <summary>The out-stock page's fact tab as a page of its own (30100).</summary>
    public class SMInvoiceHeader4OutStockFact_q : UIQueryPerm
    {
        public SMInvoiceHeader4OutStockFact_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceHeader4OutStockFact_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.SMInvoiceHeader4OutStockFact_Result); }
        }
    }
}
