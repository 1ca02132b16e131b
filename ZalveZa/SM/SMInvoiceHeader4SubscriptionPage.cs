// Reservation orders (page 30004, SMInvoiceHeader4Subscription_q): the page's (StringDict) constructor and the lost
// fields its pieces use, typed from their use as its siblings hold them (SMInvoiceHeader4InStockPage.cs): the customer
// list view it hands its result, the menu code its "more" and report menus log under (10005; nothing in the files sets
// it, so it starts empty), the toolbar spacing (no value in the files: 0). The result's constructor the page calls takes
// that list as its own with the reservation search area, and IsNotAllowProduce, which every caller reads as "no
// selected order is allowed to produce yet" (IsAllowProduce 1, as the door order's bill reads it).
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Subscription_q
    {
        /// <summary>The page's customer list view, handed to its result.</summary>
        private Controls.CustomerListView objects = new Controls.CustomerListView();

        /// <summary>The menu code the page was opened under; the "more" and report menus log their actions when it is 10005.</summary>
        private string buttonTag = "";

        /// <summary>The gap between the toolbar's buttons.</summary>
        private int panelLeftSpace;

        public SMInvoiceHeader4Subscription_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Subscription_Result
    {
        public SMInvoiceHeader4Subscription_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Controls.CustomerListView customerListView, SMInvoiceHeader4Subscription_q page)
            : this(dataGrid)
        {
            this.customerListView = customerListView;
            this.customerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.Subscription);
        }

        /// <summary>True when no selected order (ticked, else the current ones) is allowed to produce yet.</summary>
        internal bool IsNotAllowProduce()
        {
            List<DataRow> rows = ReadSelectedCheckBox();
            if (rows.Count <= 0)
                rows = ReadSelectedLine();
            foreach (DataRow dr in rows)
            {
                if (dr["IsAllowProduce"] != DBNull.Value && Convert.ToInt32(dr["IsAllowProduce"]) == 1)
                    return false;
            }
            return true;
        }
    }
}
