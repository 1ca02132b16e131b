// Door sales orders (page 30001, SMInvoiceHeaderDoor_q): its criteria's constructor, the constructors its
// OnGetAdapterResult / OnGetPresentationQuery call (each also given the page, and the result the page's customer list
// view, which the files never read; the result sets up its own list's search area) and the lost members of its result, typed from their use. The result's customer
// list view is held as its sibling SMInvoiceHeader4InStock_Result holds it.
using System;
using System.Data;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeaderDoor_Criteria
    {
        public SMInvoiceHeaderDoor_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class SMInvoiceHeaderDoor_Result
    {
        private Controls.CustomerListView CustomerListView = new Controls.CustomerListView();

        /// <summary>The customer the result is limited to (read through CustomerNCodeID); nothing in the files sets it.</summary>
        private string _CustomerNCodeID = "";

        private bool _IsCustomerClosed;

        /// <summary>A customer filter set from the list view's filter event; "" falls back to the list view's filter.</summary>
        private string _CustomerListViewCriteria = "";

        public SMInvoiceHeaderDoor_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
        }

        public SMInvoiceHeaderDoor_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Controls.CustomerListView customerListView, SMInvoiceHeaderDoor_q page)
            : this(dataGrid)
        {
            // The page's designer piece that set up its customer list is lost: the result's list gets the search
            // area of the new-bill list (AddBill), which its filter string is read from.
            CustomerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.AddBill);
        }

        /// <summary>
        /// False when any selected order is approved (BillVersionDone 1, the state the order's own bill shows as
        /// approved); the page then refuses to delete or approve it again.
        /// </summary>
        internal bool IsSelectedNotApproved()
        {
            DataTable dt = base.ReadMultiSelect();
            if (dt == null || !dt.Columns.Contains("BillVersionDone"))
                return true;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["BillVersionDone"] != DBNull.Value && Convert.ToInt32(dr["BillVersionDone"]) == 1)
                    return false;
            }
            return true;
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeaderDoor_Query
    {
        public SMInvoiceHeaderDoor_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls, SMInvoiceHeaderDoor_q page)
            : this(pageParms, controls)
        {
        }
    }
}
