// Order stock-in (page 30006, SMInvoiceHeader4InStock_q, its page in one file): the page's (StringDict) constructor
// and the lost fields its code uses, typed from their use as its siblings hold them (SMInvoiceReceiveAmountPage.cs);
// the result's constructor the page calls, which takes the page's customer list view as the result's own list (the
// result reads the filter and all-bills flag from it) and sets up its stock-in search area, and awzo, which both
// callers read as "a selected order line is not yet fully in stock" (InStockStatus 2 is fully in stock, as the
// result's refresh after a stock-in reads it). The files show no value for the button spacing; it starts at 0.
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4InStock_q
    {
        private System.ComponentModel.IContainer components;

        /// <summary>The page's customer list view, handed to its result.</summary>
        private Controls.CustomerListView CustomerEmp = new Controls.CustomerListView();

        /// <summary>The page's query, kept by OnGetPresentationQuery for the button handlers.</summary>
        private Presentation.SMInvoiceHeader4InStock_Query presentationQuery;

        /// <summary>The page's toolbar adapter, kept by OnGetAdapterButton.</summary>
        private ZalveZa.Adapter.AdapterButtonToolStrip adapterToolStrip1;

        /// <summary>The report buttons under each print/preview/template button, by that button's action name.</summary>
        private Dictionary<string, List<IERPButton>> dctChildButtons = new Dictionary<string, List<IERPButton>>();

        private string strMsg = "";

        /// <summary>The gap between the toolbar's buttons.</summary>
        private int Button_Interval;

        public SMInvoiceHeader4InStock_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4InStock_Result
    {
        public SMInvoiceHeader4InStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Controls.CustomerListView customerListView, SMInvoiceHeader4InStock_q page)
            : this(dataGrid)
        {
            this.customerListView = customerListView;
            this.customerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.InStock);
        }

        /// <summary>True when a selected order line (ticked, else the current ones) is not fully in stock.</summary>
        internal bool awzo()
        {
            List<DataRow> rows = ReadSelectedCheckBox();
            if (rows.Count <= 0)
                rows = ReadSelectedLine();
            foreach (DataRow dr in rows)
            {
                if (dr["InStockStatus"].ToString().TrimEnd() != "2")
                    return true;
            }
            return false;
        }
    }
}
