// Returned orders (page 30003, SMInvoiceHeader4Retrun_q): the page's (StringDict) constructor, which hooks its
// page-ready handler (help, "more" and report child buttons) and its resize handler (the toolbar's layout), and its
// lost fields, typed from their use as its siblings hold them (SMInvoiceHeader4InStockPage.cs): the customer list view
// it hands its result, its query, toolbar adapter and result, the report buttons by group, the continuous
// print/preview/fax actions found on the tool strip, and the toolbar spacing (no value in the files: 0).
// The result's CanConfirmSelected, which the confirm and unsubmit handlers read as "no selected order is confirmed
// yet": the return confirmation is the order's approval (its action logs function 1000004, approve), so an order
// with an ApproveStatus other than empty or 0 counts as confirmed, as the all-orders result reads that column.
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Retrun_q
    {
        /// <summary>The page's customer list view, handed to its result.</summary>
        private Controls.CustomerListView uclCustomer = new Controls.CustomerListView();

        private Presentation.SMInvoiceHeader4Retrun_Query query;
        private Adapter.SMInvoiceHeader4Retrun_Button adapter;
        private Adapter.SMInvoiceHeader4Retrun_Result adapterResult;

        /// <summary>The report buttons under each print/preview/fax/template button, by that button's action name.</summary>
        private Dictionary<string, List<IERPButton>> dictButtonGroups = new Dictionary<string, List<IERPButton>>();

        private string printContinuouslyAction = "";
        private string previewContinuouslyAction = "";
        private string faxContinuouslyAction = "";

        /// <summary>The gap between the toolbar's buttons.</summary>
        private int pnlToolbarItemDistance;

        public SMInvoiceHeader4Retrun_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.PageReady += SMDeliveryHeader_q_PageReady;
            this.SizeChanged += SMDeliveryHeader_q_SizeChanged;
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Retrun_Result
    {
        /// <summary>True when no selected order (ticked, else the current ones) is confirmed (approved).</summary>
        internal bool CanConfirmSelected()
        {
            List<DataRow> rows = ReadSelectedCheckBox();
            if (rows.Count <= 0)
                rows = ReadSelectedLine();
            foreach (DataRow dr in rows)
            {
                string status = dr["ApproveStatus"].ToString().Trim();
                if (status != "" && status != "0")
                    return false;
            }
            return true;
        }
    }
}
