// Web orders (page 30065, SMInvoiceHeader4WebOrder_q): the page's (StringDict) constructor and the lost fields of the
// page and its result, typed from their use. The result's customer list view is held as its sibling
// SMInvoiceHeader4InStock_Result holds it (a CustomerListView of its own, whose filter the query reads; its search
// area set up by the result).
using System;
using ZalveZa.BaseType;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4WebOrder_q
    {
        /// <summary>The page's query, kept by OnGetPresentationQuery for the button handlers.</summary>
        private Presentation.SMInvoiceHeader4WebOrder_Query mPresentationQuery;

        /// <summary>The page's query under the name the result's creation passes it by.</summary>
        private Presentation.SMInvoiceHeader4WebOrder_Query mQueryPresentation
        {
            get { return mPresentationQuery; }
        }

        /// <summary>The gap between the buttons of the button row (as the framework page's own spacing, unset).</summary>
        private int mButtonSpace;

        /// <summary>The find/filter form the page disposes with itself; nothing in the files opens one.</summary>
        private IDisposable mFindFormFilter;

        public SMInvoiceHeader4WebOrder_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4WebOrder_Result
    {
        private CustomerListView customerListView = new CustomerListView();

        /// <summary>A customer filter set from the list view's filter event; "" falls back to the list view's filter.</summary>
        private string _strCustomerListViewCriteria = "";

        public SMInvoiceHeader4WebOrder_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Presentation.SMInvoiceHeader4WebOrder_Query query)
            : base(dataGrid)
        {
            // The page's designer piece that set up its customer list is lost: the list gets the web-order search area
            // (WebOrder), which its filter string is read from.
            customerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.WebOrder);
        }
    }
}
