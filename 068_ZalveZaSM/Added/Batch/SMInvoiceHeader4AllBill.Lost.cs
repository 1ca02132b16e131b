// All orders (page 30017, SMInvoiceHeader4AllBill_q, pending with its query on SMBatchCalculate): the page's (StringDict)
// constructor hooking the load and page-ready handlers its code holds, and the lost fields its code uses, typed from
// their use as its siblings hold them (SMInvoiceHeader4InStockPage.cs, SMInvoiceHeader4GatheringPage.cs): the customer
// list view handed to the result (all-bill list type), the page's business object the more-button logs test
// ("10035"), and the button spacing (the files show no value; it starts at 0). The result's constructor taking that
// list view and hooking the grid handlers the result holds (nothing else hooks them), the fields the result and
// query read, and ReadReceiveRows (the receipt actions' selected orders), read
// as its sibling SMInvoiceHeader4Simple_Result reads them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4AllBill_q
    {
        /// <summary>The page's customer list view, handed to its result.</summary>
        private Controls.CustomerListView customerListView = new Controls.CustomerListView();

        /// <summary>The page's business object (_BizObjID).</summary>
        private string appCode = "";

        /// <summary>The gap between the toolbar's buttons.</summary>
        private int spieceButton;

        public SMInvoiceHeader4AllBill_q(StringDict pageParms)
            : base(pageParms)
        {
            if (pageParms != null && pageParms.ContainsKey("_BizObjID"))
                appCode = pageParms["_BizObjID"];
            InitializeComponent();
            this.Load += SMInvoiceHeader4AllBill_q_Load;
            this.PageReady += SMInvoiceHeader4AllBill_q_PageReady;
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4AllBill_Result
    {
        private Controls.CustomerListView _ListView;
        private string _CustomerListViewCriteria = "";
        private bool _isCustomerListLoaded;
        private string preferenceBillID = "";
        private ListView lvCustomer;

        public SMInvoiceHeader4AllBill_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Controls.CustomerListView customerListView)
            : base(dataGrid)
        {
            _ListView = customerListView;
            _ListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.AllBill);
            _ListView.QueryFilterEvent += _ListView_QueryFilterEvent;
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            this.grdMain.CurrentCellChanged += new System.EventHandler(grdMain_CurrentCellChanged);
            this.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
        }

        /// <summary>
        /// The selected orders (one row an order) with their amounts still to be received: positive balances
        /// to shouldReceiveAmount, negative ones to refundAmount; all must be one customer's.
        /// </summary>
        internal List<DataRow> ReadReceiveRows(out decimal shouldReceiveAmount, out decimal refundAmount, out long customerNCodeID)
        {
            shouldReceiveAmount = decimal.Zero;
            refundAmount = decimal.Zero;
            customerNCodeID = 0;
            long firstCustomerNCodeID = 0;
            long lastInvoiceNo = 0;
            DataTable dtSelected = base.ReadMultiSelect();
            List<DataRow> lstRows = new List<DataRow>();
            if (dtSelected == null)
                return lstRows;

            foreach (DataRow dr in dtSelected.Rows)
            {
                if (dr["InvoiceNo"] == DBNull.Value || dr["InvoiceNo"].ToString() == "")
                    continue;

                long invoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                customerNCodeID = Convert.ToInt64(dr["CustomerNCodeID"]);
                if (firstCustomerNCodeID != 0 && firstCustomerNCodeID != customerNCodeID)
                    throw new Exception("所选的订单的客户必须一致！");
                if (firstCustomerNCodeID == 0)
                    firstCustomerNCodeID = customerNCodeID;

                if (lastInvoiceNo != invoiceNo)
                {
                    lastInvoiceNo = invoiceNo;
                    decimal amount = dr["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(dr["UnOriginalGenReceivedAmount"]) : decimal.Zero;
                    lstRows.Add(dr);
                    if (amount >= decimal.Zero)
                        shouldReceiveAmount = shouldReceiveAmount + amount;
                    else
                        refundAmount = refundAmount + Math.Abs(amount);
                }
            }
            return lstRows;
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4AllBill_Query
    {
        private string _CustomerCriterial;
        private ZalveZa.SM.Adapter.SMInvoiceHeader4AllBill_Result _SMInvoiceHeader4AllBill_Result;
        private AdapterCriteriaGrid _SMInvoiceHeader4AllBill_Criteria;
        private string _ModuleLog = "";
        private DataTable _DrtoInvoice;

        public SMInvoiceHeader4AllBill_Query(StringDict pageParms, Control.ControlCollection controls, SMInvoiceHeader4AllBill_q page)
            : this(pageParms, controls)
        {
        }
    }
}
