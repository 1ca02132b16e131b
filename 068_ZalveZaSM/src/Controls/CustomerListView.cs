/*
 * Provides a customer picker control with a search area on top, a customer list, and a customer
 * detail panel below the list. BeginInitEditor picks a filter page for the list type and docks it.
 * The page's Select and Show All buttons raise QueryFilterEvent with the page's filter string for
 * subscribers to act on. BuildListView starts a worker thread that marshals BindListView onto the
 * list's UI thread; BindListView removes rows with a repeated InvoiceNo, runs the table through
 * CustomerListViewInfo.GetCustomer, and fills items tagged with the key field. Clicking or
 * arrowing to an item queries that customer by ID and fills the detail labels. Double-clicking
 * adds a CustomerNCodeID clause to the filter and sets a flag so the next build leaves the list as
 * it is.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.Data;
using ZalveZa.SM.Controls.CustomerListViewModel;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using System.Threading;

using ZalveZa.PageCommon;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 客户选择界面
    /// </summary>
    public class CustomerListView : UserControl
    {
        #region 自定义事件
        /// <summary>
        /// Raised through OnTSCustomerListViewCheckChanged, with this control as the sender.
        /// </summary>
        public event CustomerListViewModel.CustomerListViewArgs.CustomerListViewCheckChanged TSCustomerListViewCheckChanged;
        /// <summary>
        /// Raised in three cases: the search area's Select button, its Show All button, or a
        /// double-click on a customer. The CirterialArgs carries the filter string that subscribers
        /// should apply.
        /// </summary>
        public event CustomerListViewModel.QueryFilterEventHandle QueryFilterEvent;
        #endregion

        #region 私有变量

        /// <summary>
        /// 订单数标签中显示的单据类型名称
        /// </summary>
        private string billNumCaption = "";

        /// <summary>
        /// Public alias for the designer-created lvList; the constructor assigns it right after
        /// InitializeComponent, so both fields refer to one ListView instance.
        /// </summary>
        public ListView _lvList;

        /// <summary>
        /// 客户列表数据
        /// </summary>
        private DataTable dtCustomerInfo;
        /// <summary>
        /// These tables are only stored and returned through the internal properties below; list
        /// binding reads dtCustomerInfo alone.
        /// </summary>
        private DataTable dtCustomerOutStock;
        private DataTable dtCustomerSalesOrder;
        private DataTable dtCustomerShipment;
        private DataTable dtCustomerInvoice = new DataTable();

        /// <summary>
        /// 列表列字段集合
        /// </summary>
        private List<ListViewColumns> lstListColumns;
        /// <summary>
        /// 列表项Tag取值的字段名
        /// </summary>
        private string keyFieldName;
        /// <summary>
        /// 是否按所有订单统计
        /// </summary>
        private bool isAllBill;
        /// <summary>
        /// 每页记录数
        /// </summary>
        private int recordsPerPage = 10;
        /// <summary>
        /// Set by BeginInitEditor. It chooses the filter page there, the GetCustomer mode in
        /// BindListView, and whether OrderByCustomerList removes repeated invoices.
        /// </summary>
        private CustomerListViewModel.CustomerListViewType eCurrentCustomerListViewType;

        /// <summary>
        /// 搜索区域
        /// </summary>
        public QueryFilterField criterialPage;

        #region 异步处理
        /// <summary>
        /// 数据加载线程类
        /// </summary>
        private Thread objThreadBubble;

        /// <summary>
        /// 为真时下一次加载跳过列表重建
        /// </summary>
        private bool BolSkipReload;
        #endregion

        #endregion

        #region 自定义属性
        internal string BillNumCaption
        {
            get { return billNumCaption; }
            set { billNumCaption = value; }
        }

        /// <summary>
        /// Must be set before BuildListView. BindListView reads dtCustomerInfo and then replaces it
        /// with the deduplicated, GetCustomer-processed table, so a later read returns that result
        /// and not the table that was assigned.
        /// </summary>
        internal DataTable CustomerInfo
        {
            get
            {
                return dtCustomerInfo;
            }
            set
            {
                dtCustomerInfo = value;
            }
        }

        internal DataTable CustomerOutStock
        {
            get
            {
                return dtCustomerOutStock;
            }
            set
            {
                dtCustomerOutStock = value;
            }
        }

        internal DataTable CustomerSalesOrder
        {
            get
            {
                return dtCustomerSalesOrder;
            }
            set
            {
                dtCustomerSalesOrder = value;
            }
        }

        internal DataTable CustomerShipment
        {
            get
            {
                return dtCustomerShipment;
            }
            set
            {
                dtCustomerShipment = value;
            }
        }

        public List<ListViewColumns> LstListColumns
        {
            get { return lstListColumns; }
            set { lstListColumns = value; }
        }

        /// <summary>
        /// 列表项Tag取值的字段名
        /// </summary>
        internal string KeyFieldName
        {
            get { return keyFieldName; }
            set { keyFieldName = value; }
        }

        /// <summary>
        /// 是否按所有订单统计
        /// </summary>
        internal bool IsAllBill
        {
            // Read-only from outside. It is recomputed each time Select or Show All is pressed,
            // and is true only when at least one of the four status check boxes is ticked together
            // with the all check box.
            get { return isAllBill; }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        internal int RecordsPerPage
        {
            get { return recordsPerPage; }
            set { recordsPerPage = value; }
        }

        /// <summary>
        /// 客户信息区域是否显示
        /// </summary>
        internal bool CustomerPanelVisible
        {
            // Toggles only the detail panel; HideCustomerPanel and ShowCustomerPanel also toggle
            // splitter1 with it.
            get { return pnlCustomer.Visible; }
            set { pnlCustomer.Visible = value; }
        }
        #endregion

        #region 构造
        /// <summary>
        /// CustomerListView
        /// </summary>
        public CustomerListView()
        {
            // InitializeComponent must run first, because the handlers below attach to lvList and
            // it creates that control.
            InitializeComponent();

            _lvList = lvList;
            // Keeps the selected row highlighted when the list loses focus, for example while the
            // user types in the search area.
            lvList.HideSelection = false;
            lvList.KeyUp += new KeyEventHandler(this.Grids_KeyUp);
            lvList.Click += new EventHandler(this.Grids_Click);
            // SelectedIndexChanged is routed to Grids_Load. That handler only resets the detail
            // labels when the new selection carries an empty tag.
            lvList.SelectedIndexChanged += new EventHandler(this.Grids_Load);
            lvList.DoubleClick += new EventHandler(this.Grids_DoubleClick);
            // Hooked so that a loading thread still running when the control is disposed can be
            // stopped.
            this.Disposed += new EventHandler(this.CustomerListView_Disposed);
        }

        public string CriterialFilterString
        {
            // Reading this before BeginInitEditor has created criterialPage throws
            // NullReferenceException.
            get { return criterialPage.CriterialFilterString; }
        }
        #endregion

        #region 用户事件
        /// <summary>
        /// 选中项变化时，若选中项无客户则清空客户信息
        /// </summary>
        private void Grids_Load(object sender, EventArgs e)
        {
            try
            {
                // An empty tag marks a row with no customer key. The labels return to their bare
                // captions, the same reset PerformFilterClick does for ID 0.
                if (lvList.SelectedItems.Count > 0)
                {
                    if (lvList.SelectedItems[0].Tag.ToString().TrimEnd(new char[] { }) == "")
                    {
                        lblName.Text = "名    称：";
                        lblRegion.Text = "客户区域：";
                        lblContactMan.Text = "联 系 人：";
                        lblPhoneNumber.Text = "电    话：";
                        lblFaxNumber.Text = "传    真：";
                        lblBillNum.Text = "订 单 数：";
                        lblCreditApproveAmount.Text = "应收余额：";
                        lblCustomerOrderQty.Text = "套    数：";
                        lblCustomerSquareQty.Text = "平 方 数：";
                        lblCustomerOrderTotalAmount.Text = "订单金额：";

                        // The advance amount label is filled only when the advance gathering
                        // permission is on. Otherwise it is hidden, and nothing in this control
                        // makes it visible again.
                        if (ZalveZa.AppShop.ApplicationPermission.App_AdvanceGathering)
                            lblLeaveAdvanceAmount.Text = "预收金额：";
                        else
                            lblLeaveAdvanceAmount.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void HideCustomerPanel(object sender, EventArgs e)
        {
            try
            {
                // Hides the splitter together with the panel so no bare splitter bar stays docked
                // under the list.
                this.pnlCustomer.Visible = false;
                this.splitter1.Visible = false;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void ShowCustomerPanel(object sender, EventArgs e)
        {
            try
            {
                this.pnlCustomer.Visible = true;
                this.splitter1.Visible = true;
                // The order of BringToFront calls sets the docking order. Controls at the front
                // dock last, so lvList, brought forward last, fills whatever space the
                // bottom-docked panel and splitter leave.
                this.pnlCustomer.BringToFront();
                this.splitter1.BringToFront();
                this.lvList.BringToFront();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 快捷方式
        /// </summary>
        private void Grids_KeyUp(object sender, KeyEventArgs e)
        {
            string sCustomerNCodeID;
            long CustomerNCodeID;
            try
            {
                // Only the up and down arrows reload details, because they move the selection.
                // KeyUp arrives after the ListView has already updated SelectedItems.
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    if (lvList.SelectedItems.Count == 0)
                        return;

                    sCustomerNCodeID = "";
                    // Tag holds the key field value that BindListView wrote. TrimEnd with an empty
                    // char array removes trailing white space.
                    sCustomerNCodeID = lvList.SelectedItems[0].Tag.ToString().TrimEnd(new char[] { });

                    // An empty tag maps to ID 0, which PerformFilterClick treats as no customer
                    // and answers by clearing the labels. A tag of "1024" becomes 1024; a
                    // non-numeric tag makes Convert.ToInt64 throw, and the catch passes that to
                    // DealWithError.
                    CustomerNCodeID = 0;
                    if (sCustomerNCodeID != "")
                        CustomerNCodeID = Convert.ToInt64(sCustomerNCodeID);

                    PerformFilterClick(CustomerNCodeID);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void Grids_Click(object sender, EventArgs e)
        {
            long CustomerNCodeID;
            try
            {
                // Same tag-to-ID conversion as Grids_KeyUp, so a click and an arrow key fill the
                // detail panel the same way.
                string sCustomerNCodeID = "";
                sCustomerNCodeID = lvList.SelectedItems[0].Tag.ToString().TrimEnd(new char[] { });

                CustomerNCodeID = 0;
                if (sCustomerNCodeID != "")
                    CustomerNCodeID = Convert.ToInt64(sCustomerNCodeID);

                PerformFilterClick(CustomerNCodeID);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 双击客户后按该客户过滤
        /// </summary>
        private void Grids_DoubleClick(object sender, EventArgs e)
        {
            string sCustomerNCodeID;
            string sFilter;
            CirterialArgs args;
            try
            {
                if (lvList.SelectedItems.Count > 0)
                {
                    // Builds the narrowed filter from the page's current filter string plus the
                    // selected customer.
                    sCustomerNCodeID = lvList.SelectedItems[0].Tag.ToString().TrimEnd(new char[] { });
                    sFilter = criterialPage.CriterialFilterString;

                    // Example: page filter "A = 1" and tag "42" give "A = 1 and CustomerNCodeID =
                    // 42". With an empty page filter the clause stands alone, and an empty tag
                    // leaves the page filter unchanged.
                    if (sCustomerNCodeID != "")
                    {
                        if (sFilter != "")
                            sFilter = sFilter + " and ";
                        sFilter = sFilter + "CustomerNCodeID = " + sCustomerNCodeID;
                    }

                    // Set before raising the event. The next BuildListViewThread run then skips
                    // BindListView once and clears the flag, so the customer list stays as shown
                    // while the filter narrows to this customer.
                    BolSkipReload = true;

                    args = new CirterialArgs();
                    args.CirterialFilterString = sFilter;
                    OnQueryFilterEvent(args);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 搜索区域按钮事件
        /// </summary>
        private void criterialPage_TSButtonClick(object sender, TSEventArgs e)
        {
            bool bolValid;
            CirterialArgs args;
            try
            {
                // CustomAction carries the name of the pressed button; any name other than the two
                // below is ignored.
                string sAction = e.CustomAction;

                if (sAction == "btnSelect")
                {
                    // A failed validation returns here without raising QueryFilterEvent and
                    // without touching isAllBill.
                    criterialPage.ValidateField(out bolValid);
                    if (!bolValid)
                        return;

                    // Example: TSCheckBox2 and TSCheckBoxAll ticked give true. The all box alone,
                    // or status boxes without it, give false.
                    isAllBill = (criterialPage.TSCheckBox1 || criterialPage.TSCheckBox2 || criterialPage.TSCheckBox3 || criterialPage.TSCheckBox4) && criterialPage.TSCheckBoxAll;
                    args = new CirterialArgs();
                    args.CirterialFilterString = criterialPage.CriterialFilterString;
                    OnQueryFilterEvent(args);
                }
                else if (sAction == "btnShowAll")
                {
                    // Show All skips validation and clears the fields first. The filter string
                    // raised is therefore whatever the page produces for cleared fields, and
                    // isAllBill is computed from the cleared check boxes.
                    criterialPage.ClearFieldValue();

                    isAllBill = (criterialPage.TSCheckBox1 || criterialPage.TSCheckBox2 || criterialPage.TSCheckBox3 || criterialPage.TSCheckBox4) && criterialPage.TSCheckBoxAll;
                    args = new CirterialArgs();
                    args.CirterialFilterString = criterialPage.CriterialFilterString;
                    OnQueryFilterEvent(args);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 自定义方法
        protected virtual void OnTSCustomerListViewCheckChanged(CustomerListViewArgs e)
        {
            // Raises only when at least one handler is attached. It is virtual so a subclass can
            // act before or instead of the handlers.
            if ((this.TSCustomerListViewCheckChanged != null))
            {
                this.TSCustomerListViewCheckChanged(this, e);
            }
        }

        /// <summary>
        /// OnQueryFilterEvent
        /// </summary>
        protected virtual void OnQueryFilterEvent(CirterialArgs e)
        {
            // Raises only when a handler is attached. A subclass can override this to inspect or
            // alter the CirterialArgs first.
            if (this.QueryFilterEvent != null)
            {
                this.QueryFilterEvent(this, e);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public void PerformFilterClick()
        {
        }

        /// <summary>
        /// 按列表类型初始化搜索区域
        /// </summary>
        public void BeginInitEditor(CustomerListViewModel.CustomerListViewType eCustomerListViewType)
        {
            // Stored first, because the branches below compare it, and BindListView and
            // OrderByCustomerList read it later.
            eCurrentCustomerListViewType = eCustomerListViewType;

            // Each non-out-stock type assigns a new page of its own class and hooks its button
            // event to criterialPage_TSButtonClick; the out-stock branch further down is the only
            // one that looks at an existing page.
            if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.WebOrder)
            {
                criterialPage = new QueryFilterField4WebOrder();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.AddBill)
            {
                criterialPage = new QueryFilterField4AddBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.Bill4ManagerApprove)
            {
                criterialPage = new QueryFilterField4ManApproveBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.Bill4PriceApprove)
            {
                criterialPage = new QueryFilterField4PriceApproveBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.Return)
            {
                criterialPage = new QueryFilterField4ApproveBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.Subscription)
            {
                criterialPage = new QueryFilterField4SubscriptionBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.Print)
            {
                criterialPage = new QueryFilterField4ArrangeBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.Gathering)
            {
                criterialPage = new QueryFilterField4GatheringBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.InStock)
            {
                criterialPage = new QueryFilterField4InStockBill();
                // The InStock list also hides the customer detail panel; its splitter is left as
                // it is.
                CustomerPanelVisible = false;
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);

                bool bolUseNewFilter = false;
                // With the IsInStockUseNewFilter setting on, the InStock page is made 56 pixels
                // taller.
                ZalveZa.AppConfig.Settings.GetConfigValue("IsInStockUseNewFilter", ref bolUseNewFilter);
                if (bolUseNewFilter)
                    criterialPage.Height += 56;
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.ProductProcess)
            {
                criterialPage = new QueryFilterField4ProcessBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.PMCBill)
            {
                criterialPage = new QueryFilterField4PMC();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStock ||
                eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockPlan ||
                eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFact ||
                eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFinish ||
                eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockList ||
                eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFactNew ||
                eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFinishNew)
            {
                // OutStockList, OutStockFactNew and OutStockFinishNew use
                // QueryFilterField4OutStockBillNew. OutStock, OutStockPlan, OutStockFact and
                // OutStockFinish use QueryFilterField4OutStockBill.
                bool bolNewOutStock = eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockList ||
                    eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFactNew ||
                    eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFinishNew;

                // On the first call the page is created. On later calls an existing page is reused
                // where its class fits and only a status check box is switched, so the user's
                // other field entries survive a change of out-stock mode.
                if (criterialPage == null)
                {
                    if (bolNewOutStock)
                    {
                        criterialPage = new QueryFilterField4OutStockBillNew();
                        // FactNew ticks box 2; OutStockList and FinishNew tick box 1.
                        if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFactNew)
                            criterialPage.TSCheckBox2 = true;
                        else
                            criterialPage.TSCheckBox1 = true;
                        criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
                        criterialPage.Height += 20;
                    }
                    else
                    {
                        criterialPage = new QueryFilterField4OutStockBill();
                        criterialPage.TSCheckBox1 = true;
                        criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
                        criterialPage.Height += 20;
                    }
                }
                else
                {
                    // On a reused page, Plan, Fact and Finish tick boxes 2, 3 and 4. OutStock
                    // replaces the page with a fresh QueryFilterField4OutStockBill ticked on box
                    // 1.
                    if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockPlan)
                        criterialPage.TSCheckBox2 = true;
                    else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFact)
                        criterialPage.TSCheckBox3 = true;
                    else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFinish)
                        criterialPage.TSCheckBox4 = true;
                    else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStock)
                    {
                        // RemoveCriterialPage unhooks, detaches and disposes the old page before
                        // the field is overwritten.
                        RemoveCriterialPage();
                        criterialPage = new QueryFilterField4OutStockBill();
                        criterialPage.Height += 20;
                        criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
                        criterialPage.TSCheckBox1 = true;
                    }

                    // A new-style type keeps the current page only if it already is
                    // QueryFilterField4OutStockBillNew. Otherwise the page is swapped for a fresh
                    // one with the same box rule and 20 extra pixels.
                    if (bolNewOutStock)
                    {
                        if (criterialPage is QueryFilterField4OutStockBillNew)
                        {
                            if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFactNew)
                                criterialPage.TSCheckBox2 = true;
                            else
                                criterialPage.TSCheckBox1 = true;
                        }
                        else
                        {
                            RemoveCriterialPage();
                            criterialPage = new QueryFilterField4OutStockBillNew();
                            if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFactNew)
                                criterialPage.TSCheckBox2 = true;
                            else
                                criterialPage.TSCheckBox1 = true;
                            criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
                            criterialPage.Height += 20;
                        }
                    }
                }
            }
            else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.AllBill)
            {
                criterialPage = new QueryFilterField4AllBill();
                criterialPage.TSButtonClick += new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            }

            // Whichever branch ran, the page is docked at the top of pnlCriterial and the panel is
            // sized to the page plus 5 pixels. Example: a 150-pixel page plus the out-stock 20
            // gives 170, so pnlCriterial becomes 175.
            pnlCriterial.Controls.Add(criterialPage);
            criterialPage.Dock = DockStyle.Top;
            pnlCriterial.Height = criterialPage.Height + 5;
        }

        private void RemoveCriterialPage()
        {
            // Does nothing when no page exists yet.
            if (criterialPage == null)
                return;
            // The handler is removed before disposal so the old page can no longer call back into
            // this control. criterialPage still refers to the disposed page afterwards, which is
            // why every caller assigns a new page right after.
            criterialPage.TSButtonClick -= new CustomerListViewModel.TSEventHandler(this.criterialPage_TSButtonClick);
            pnlCriterial.Controls.Remove(criterialPage);
            criterialPage.Dispose();
        }

        /// <summary>
        /// 按客户统计单据数，写入BillNum列
        /// </summary>
        private DataTable TransferDataTable(DataTable dt)
        {
            int RecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError eDataProxyErrorRespCode = 0;
            string sDataProxyErrorRespMsg = "";
            string sSql = "";
            DataView dataView;
            DataTable invoiceTable;
            int billNum;

            // Fetches one page from query 80300 with an empty where string, so no filter clause is
            // passed. ParseDBReturn then checks the returned count, error code and message.
            dataView = WSSynCaller.GetOnePage(false, 80300, sSql, ref RecordCount, ref eDataProxyErrorRespCode, ref sDataProxyErrorRespMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(RecordCount, eDataProxyErrorRespCode, sDataProxyErrorRespMsg);

            int rowCount = dt.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = dt.Rows[i];
                // Every input row needs NCodeItemID and a writable BillNum column.
                string sCustomerNCodeID = dr["NCodeItemID"].ToString().TrimEnd(new char[] { });

                // The row filter and sort are reset on the one shared view for each customer, so
                // invoiceTable holds only that customer's rows, ordered by invoice number.
                dataView.RowFilter = "CustomerNCodeID = " + sCustomerNCodeID;
                //按单据号排序
                dataView.Sort = "InvoiceNo";
                invoiceTable = dataView.ToTable();

                billNum = 0;
                int invoiceCount = invoiceTable.Rows.Count;
                // Counts distinct invoice numbers by counting changes between neighbours in the
                // sorted rows. Example: A, A, B, C, C gives 1 at j = 0, then one more at B and one
                // at C, so BillNum is 3. No rows gives 0.
                for (int j = 0; j < invoiceCount; j++)
                {
                    if (j == 0)
                    {
                        billNum = 1;
                    }
                    else if (invoiceTable.Rows[j]["InvoiceNo"].ToString().TrimEnd(new char[] { }) != invoiceTable.Rows[j - 1]["InvoiceNo"].ToString().TrimEnd(new char[] { }))
                    {
                        billNum++;
                    }
                }
                dr["BillNum"] = billNum;
            }

            // The table passed in is changed in place and returned.
            return dt;
        }
        #endregion

        #region 系统方法

        private List<ListViewColumns> LoadListColumn(out DataTable dt)
        {
            string SQLWhere = "";

            #region 客户数据权限
            // With customer data permission on, the where clause is limited to the customer IDs
            // and employee IDs returned by the permission helpers, except where the user may visit
            // all of them.
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                string ECustomerNCodeID = null;
                string EEmployeeNCodeID = "";
                bool bolVisitAllCustomer = false;
                bool bolVisitAllEmployee = false;
                string sqlWhere = string.Empty;

                CustomerDataPermission.CDP4CustomerData_Get(UIBase_Perm.DataPermissionType.User,
                    out ECustomerNCodeID, out bolVisitAllCustomer);

                EmployeeDataPermission.CDP4EmployeeData_Get(out EEmployeeNCodeID, out bolVisitAllEmployee);

                // Example: customer IDs "1,2" and employee IDs "7" give "NCodeItemID in (1,2) and
                // CustomerEmpNCodeID in (7)". Either part is dropped when its visit-all flag is
                // set or its ID string is empty.
                if (!bolVisitAllCustomer && ECustomerNCodeID != "")
                {
                    if (sqlWhere != "")
                    {
                        sqlWhere = "(" + sqlWhere + ") and ";
                    }
                    sqlWhere = sqlWhere + "NCodeItemID in (" + ECustomerNCodeID + ")";
                }

                if (!bolVisitAllEmployee && EEmployeeNCodeID != "")
                {
                    if (sqlWhere != "")
                    {
                        sqlWhere = sqlWhere + " and ";
                    }
                    sqlWhere = sqlWhere + " CustomerEmpNCodeID in (" + EEmployeeNCodeID + ")";
                }

                if (!string.IsNullOrWhiteSpace(sqlWhere))
                {
                    SQLWhere = sqlWhere;
                }
            }
            #endregion

            int RecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError eDataProxyErrorRespCode = 0;
            string sDataProxyErrorRespMsg = "";
            #region 初始化客户列表列集合
            //WHERE条件
            string strWhere = "NCodeForbidden = 0";

            #region sqlWhere
            // Customers with NCodeForbidden = 0 are the only ones queried, and the permission
            // clause is appended with "and", e.g. "NCodeForbidden = 0 and NCodeItemID in (1,2)".
            if (SQLWhere != "")
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " and ";
                }
                strWhere = strWhere + SQLWhere;
            }
            #endregion

            DataView dataView = WSSynCaller.GetOnePage(false, 31100,
                strWhere, ref RecordCount, ref eDataProxyErrorRespCode, ref sDataProxyErrorRespMsg);

            ZalveZa.Helper.WinFunction.ParseDBReturn(RecordCount, eDataProxyErrorRespCode, sDataProxyErrorRespMsg);
            // The customer rows go out through dt, while the returned column list is fixed and
            // does not depend on the query.
            dt = dataView.ToTable();

            List<ListViewColumns> list = new List<ListViewColumns>();
            ListViewColumns objListViewColumns;

            // Two left-aligned columns: region at 75 pixels, then customer name at 100. Their
            // field names match RegionNCodeName and NCodeName, the fields BindListView reads.
            objListViewColumns = new ListViewColumns("RegionNCodeName");
            objListViewColumns.ColumnName = "客户区域";
            objListViewColumns.Width = 75;
            objListViewColumns.Alignment = HorizontalAlignment.Left;
            list.Add(objListViewColumns);

            objListViewColumns = new ListViewColumns("NCodeName");
            objListViewColumns.ColumnName = "客户";
            objListViewColumns.Width = 100;
            objListViewColumns.Alignment = HorizontalAlignment.Left;
            list.Add(objListViewColumns);

            return list;
            #endregion
        }

        /// <summary>
        /// 构建列表
        /// </summary>
        public void BuildListView()
        {
            // Each call starts a new thread and overwrites objThreadBubble, so the Disposed
            // handler only tracks the most recent one.
            objThreadBubble = new Thread(new ThreadStart(BuildListViewThread));
            objThreadBubble.Start();
        }

        #region 异步处理
        private void CustomerListView_Disposed(object sender, EventArgs e)
        {
            // Only a thread that is alive and in the Running state is aborted. A thread in any
            // other state, for example one blocked in Invoke waiting for the UI thread, is left
            // alone.
            if (this.IsDisposed && objThreadBubble != null && objThreadBubble.IsAlive)
            {
                if (objThreadBubble.ThreadState == System.Threading.ThreadState.Running)
                {
                    objThreadBubble.Abort();
                }
            }
        }

        /// <summary>
        /// 异步加载列表
        /// </summary>
        public void BuildListViewThread()
        {
            MethodInvoker objMI;

            // A double-click's flag consumes exactly one build. That run skips binding and resets
            // the flag, so the following build binds again.
            if (!BolSkipReload)
            {
                objMI = new MethodInvoker(this.BindListView);
                // BindListView touches controls, so it is marshalled with Invoke onto the thread
                // that owns lvList. Invoke blocks this worker until binding ends; if the method is
                // already on the UI thread, it runs inline.
                if (lvList.InvokeRequired)
                    lvList.Invoke(objMI);
                else
                    objMI();
            }
            else
            {
                BolSkipReload = false;
            }
        }
        #endregion

        /// <summary>
        /// 填充客户列表
        /// </summary>
        private void BindListView()
        {
            try
            {
                // Every branch first removes repeated invoices. ProductProcess, OutStock,
                // OutStockPlan and OutStockFact each pass their own mode name to GetCustomer, and
                // every other type passes an empty string.
                if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.ProductProcess)
                {
                    OrderByCustomerList(ref dtCustomerInfo);
                    dtCustomerInfo = CustomerListViewInfo.GetCustomer(dtCustomerInfo, "ProductProcess", false);
                }
                else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStock)
                {
                    OrderByCustomerList(ref dtCustomerInfo);
                    dtCustomerInfo = CustomerListViewInfo.GetCustomer(dtCustomerInfo, "OutStock", false);
                }
                else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockPlan)
                {
                    OrderByCustomerList(ref dtCustomerInfo);
                    dtCustomerInfo = CustomerListViewInfo.GetCustomer(dtCustomerInfo, "OutStockPlan", false);
                }
                else if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.OutStockFact)
                {
                    OrderByCustomerList(ref dtCustomerInfo);
                    dtCustomerInfo = CustomerListViewInfo.GetCustomer(dtCustomerInfo, "OutStockFact", false);
                }
                else
                {
                    OrderByCustomerList(ref dtCustomerInfo);
                    dtCustomerInfo = CustomerListViewInfo.GetCustomer(dtCustomerInfo, "", false);
                }

                // When GetCustomer returns no table, the current list is left unchanged.
                if (dtCustomerInfo == null)
                    return;

                lvList.View = View.Details;
                // Columns are added only on the first build, so later builds keep them and any
                // reordering the user made. The second column takes the list width minus 60, e.g.
                // 259 - 60 = 199 at the designer width.
                if (lvList.Columns.Count == 0)
                {
                    lvList.Columns.Add("区域", 40, HorizontalAlignment.Left);
                    lvList.Columns.Add("(单据数)客户", lvList.Width - 60, HorizontalAlignment.Left);
                }
                lvList.GridLines = true;
                lvList.FullRowSelect = true;
                lvList.AllowColumnReorder = true;
                lvList.Height = 10;
                // Items are cleared before refilling so each build shows only the current table.
                lvList.Items.Clear();

                int rowCount = dtCustomerInfo.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow dr = dtCustomerInfo.Rows[i];
                    ListViewItem item = new ListViewItem();

                    // Subitem 0 gets the region. Every later column adds one "(count)name" subitem
                    // built from CurrentBillNum and NCodeName, e.g. 3 and "X" give "(3)X", and a
                    // null CurrentBillNum shows as "(0)".
                    int columnCount = lvList.Columns.Count;
                    for (int j = 0; j < columnCount; j++)
                    {
                        if (j == 0)
                        {
                            item.SubItems[0].Text = dr["RegionNCodeName"].ToString().TrimEnd(new char[] { });
                        }
                        else
                        {
                            int currentBillNum = 0;
                            if (dr["CurrentBillNum"] != System.DBNull.Value)
                                currentBillNum = Convert.ToInt32(dr["CurrentBillNum"]);
                            item.SubItems.Add("(" + currentBillNum.ToString() + ")" + dr["NCodeName"].ToString().TrimEnd(new char[] { }));
                        }
                    }

                    // The tag holds the key field, which the click, key and double-click handlers
                    // read back as the customer ID. keyFieldName must be set before building; any
                    // exception here reaches the empty catch below and ends binding with the rows
                    // added so far.
                    item.Tag = dr[keyFieldName].ToString().TrimEnd(new char[] { });
                    lvList.Items.Add(item);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 去除单据号重复的记录
        /// </summary>
        private void OrderByCustomerList(ref DataTable dt)
        {
            // Clone copies only the schema, so ImportRow fills an empty table with the same
            // columns. The ref parameter then points at that new table.
            DataTable resultTable = dt.Clone();
            List<string> lstInvoiceNo = new List<string>();

            // Tables without an InvoiceNo column are returned untouched, as are all list types
            // other than AddBill, Return and AllBill.
            if (!dt.Columns.Contains("InvoiceNo"))
                return;

            if (eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.AddBill ||
                eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.Return ||
                eCurrentCustomerListViewType == CustomerListViewModel.CustomerListViewType.AllBill)
            {
                // Keeps the first row for each InvoiceNo in table order. Example: invoices A, B, A
                // keep rows 1 and 2 and drop row 3.
                foreach (DataRow dr in dt.Rows)
                {
                    if (lstInvoiceNo.Contains(dr["InvoiceNo"].ToString()))
                        continue;

                    resultTable.ImportRow(dr);
                    lstInvoiceNo.Add(dr["InvoiceNo"].ToString());
                }
                dt = resultTable;
            }
        }

        /// <summary>
        /// 根据客户ID填充客户信息控件
        /// </summary>
        /// <param name="SelectedFieldValue"></param>
        private void PerformFilterClick(long SelectedFieldValue)
        {
            DataTable dt;
            string sql;
            decimal decValue;
            string CustomerOrderQty;
            string CustomerSquareQty;
            string CustomerOrderTotalAmount;

            // ID 0 means no customer. The labels go back to their bare captions and no query runs.
            if (SelectedFieldValue == 0)
            {
                lblName.Text = "名    称：";
                lblRegion.Text = "客户区域：";
                lblContactMan.Text = "联 系 人：";
                lblPhoneNumber.Text = "电    话：";
                lblFaxNumber.Text = "传    真：";
                lblBillNum.Text = "订 单 数：";
                lblCreditApproveAmount.Text = "应收余额：";
                lblCustomerOrderQty.Text = "套    数：";
                lblCustomerSquareQty.Text = "平 方 数：";
                lblCustomerOrderTotalAmount.Text = "订单金额：";

                if (ZalveZa.AppShop.ApplicationPermission.App_AdvanceGathering)
                    lblLeaveAdvanceAmount.Text = "预收金额：";
                else
                    lblLeaveAdvanceAmount.Visible = false;
                return;
            }

            dt = new DataTable();
            sql = "";

            #region 客户数据权限
            // Builds the same permission clause as LoadListColumn, so the detail lookup cannot
            // show a customer that the list query would have excluded.
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                string ECustomerNCodeID = null;
                string EEmployeeNCodeID = "";
                bool bolVisitAllCustomer = false;
                bool bolVisitAllEmployee = false;
                string sqlWhere = string.Empty;

                CustomerDataPermission.CDP4CustomerData_Get(UIBase_Perm.DataPermissionType.User,
                    out ECustomerNCodeID, out bolVisitAllCustomer);
                EmployeeDataPermission.CDP4EmployeeData_Get(out EEmployeeNCodeID, out bolVisitAllEmployee);

                if (!bolVisitAllCustomer && ECustomerNCodeID != "")
                {
                    if (sqlWhere != "")
                    {
                        sqlWhere = "(" + sqlWhere + ") and ";
                    }
                    sqlWhere = sqlWhere + "NCodeItemID in (" + ECustomerNCodeID + ")";
                }

                if (!bolVisitAllEmployee && EEmployeeNCodeID != "")
                {
                    if (sqlWhere != "")
                    {
                        sqlWhere = sqlWhere + " and ";
                    }
                    sqlWhere = sqlWhere + " CustomerEmpNCodeID in (" + EEmployeeNCodeID + ")";
                }

                if (!string.IsNullOrWhiteSpace(sqlWhere))
                {
                    sql = sqlWhere;
                }
            }
            #endregion

            if (sql != "")
                sql = sql + " and ";
            // Example: "NCodeItemID in (1,2) and NCodeItemID = 42", or just "NCodeItemID = 42"
            // without a permission clause. A customer outside the permission returns no rows, and
            // the labels then keep their previous text.
            sql = sql + "NCodeItemID = " + SelectedFieldValue;

            // The result of ExecuteViewQuery is cast to DataView, so query 31100 must come back as
            // a view here.
            dt = ((DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(31100, sql)).ToTable();

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                #region 赋值
                // The returned row must contain every column read below, BillNum and the customer
                // quantity and amount fields included; a missing column throws to the calling
                // handler's catch.
                lblName.Text = "名    称：" + dr["NCodeName"].ToString().TrimEnd(new char[] { });
                lblRegion.Text = "客户区域：" + dr["RegionNCodeName"].ToString().TrimEnd(new char[] { });
                lblContactMan.Text = "联 系 人：" + dr["ContactMan"].ToString().TrimEnd(new char[] { });
                lblPhoneNumber.Text = "电    话：" + dr["PhoneNumber"].ToString().TrimEnd(new char[] { });
                lblFaxNumber.Text = "传    真：" + dr["FaxNumber"].ToString().TrimEnd(new char[] { });
                lblBillNum.Text = "订 单 数：" + dr["BillNum"].ToString().TrimEnd(new char[] { });
                lblCreditApproveAmount.Text = "应收余额：" + dr["CreditApproveAmount"].ToString().TrimEnd(new char[] { });

                //套数
                if (dr["CustomerOrderQty"] != System.DBNull.Value || dr["CustomerOrderQty"].ToString().TrimEnd(new char[] { }) != "")
                {
                    // Quantities and amounts are shown with two decimals, e.g. 12.5 becomes
                    // "12.50".
                    decValue = Convert.ToDecimal(dr["CustomerOrderQty"]);
                    CustomerOrderQty = decValue.ToString("0.00");
                }
                else CustomerOrderQty = "";

                //平方数
                if (dr["CustomerSquareQty"] != System.DBNull.Value || dr["CustomerSquareQty"].ToString().TrimEnd(new char[] { }) != "")
                {
                    decValue = Convert.ToDecimal(dr["CustomerSquareQty"]);
                    CustomerSquareQty = decValue.ToString("0.00");
                }
                else CustomerSquareQty = "";

                //订单金额
                if (dr["CustomerOrderTotalAmount"] != System.DBNull.Value || dr["CustomerOrderTotalAmount"].ToString().TrimEnd(new char[] { }) != "")
                {
                    decValue = Convert.ToDecimal(dr["CustomerOrderTotalAmount"]);
                    CustomerOrderTotalAmount = decValue.ToString("0.00");
                }
                else CustomerOrderTotalAmount = "";

                lblCustomerOrderQty.Text = "套    数：" + CustomerOrderQty;
                lblCustomerSquareQty.Text = "平 方 数：" + CustomerSquareQty;
                lblCustomerOrderTotalAmount.Text = "订单金额：" + CustomerOrderTotalAmount;

                //订单预收金额
                if (ZalveZa.AppShop.ApplicationPermission.App_AdvanceGathering)
                {
                    System.Windows.Forms.Label m = lblLeaveAdvanceAmount;
                    // The advance amount is formatted the same way, but only with the advance
                    // gathering permission; otherwise the label is hidden.
                    m.Text = "预收金额：" + (dr["CustomerLeaveAdvanceAmount"] != System.DBNull.Value || dr["CustomerLeaveAdvanceAmount"].ToString().TrimEnd(new char[] { }) != "" ? Convert.ToDecimal(dr["CustomerLeaveAdvanceAmount"]).ToString("0.00") : "");
                }
                else lblLeaveAdvanceAmount.Visible = false;
                #endregion
            }
        }

        public void SetQueryFilterValue(QuertFilerValueObject objQueryFilerValue)
        {
            // Requires BeginInitEditor to have created criterialPage; the page itself copies the
            // values into its fields.
            criterialPage.SetFieldValue(objQueryFilerValue);
        }

        public QuertFilerValueObject GetQueryFilterValue()
        {
            // Returns the page's current field values, so it also depends on criterialPage
            // existing.
            return criterialPage.GetFieldValue();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases designer components when disposing. criterialPage is a child control of
            // pnlCriterial, so base.Dispose disposes it along with the other child controls.
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlList = new System.Windows.Forms.Panel();
            this.lvList = new System.Windows.Forms.ListView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlCustomer = new System.Windows.Forms.Panel();
            this.CustomerBox = new System.Windows.Forms.GroupBox();
            this.fpnlCustomer = new System.Windows.Forms.FlowLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblRegion = new System.Windows.Forms.Label();
            this.lblContactMan = new System.Windows.Forms.Label();
            this.lblPhoneNumber = new System.Windows.Forms.Label();
            this.lblBillNum = new System.Windows.Forms.Label();
            this.lblFaxNumber = new System.Windows.Forms.Label();
            this.lblCreditApproveAmount = new System.Windows.Forms.Label();
            this.lblCustomerOrderQty = new System.Windows.Forms.Label();
            this.lblCustomerSquareQty = new System.Windows.Forms.Label();
            this.lblCustomerOrderTotalAmount = new System.Windows.Forms.Label();
            this.lblLeaveAdvanceAmount = new System.Windows.Forms.Label();
            this.pnlCriterial = new System.Windows.Forms.Panel();
            this.pnlList.SuspendLayout();
            this.pnlCustomer.SuspendLayout();
            this.CustomerBox.SuspendLayout();
            this.fpnlCustomer.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlList
            //
            this.pnlList.Controls.Add(this.lvList);
            this.pnlList.Controls.Add(this.splitter1);
            this.pnlList.Controls.Add(this.pnlCustomer);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 186);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(259, 311);
            this.pnlList.TabIndex = 2;
            //
            // lvList
            //
            this.lvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvList.Location = new System.Drawing.Point(0, 0);
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(259, 148);
            this.lvList.TabIndex = 0;
            this.lvList.UseCompatibleStateImageBehavior = false;
            //
            // splitter1
            //
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 148);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(259, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            //
            // pnlCustomer
            //
            this.pnlCustomer.Controls.Add(this.CustomerBox);
            this.pnlCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCustomer.Location = new System.Drawing.Point(0, 151);
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlCustomer.Size = new System.Drawing.Size(259, 160);
            this.pnlCustomer.TabIndex = 1;
            //
            // CustomerBox
            //
            this.CustomerBox.Controls.Add(this.fpnlCustomer);
            this.CustomerBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomerBox.Location = new System.Drawing.Point(0, 0);
            this.CustomerBox.Name = "CustomerBox";
            this.CustomerBox.Size = new System.Drawing.Size(259, 160);
            this.CustomerBox.TabIndex = 0;
            this.CustomerBox.TabStop = false;
            this.CustomerBox.Text = "客户信息";
            //
            // fpnlCustomer
            //
            this.fpnlCustomer.Controls.Add(this.lblName);
            this.fpnlCustomer.Controls.Add(this.lblRegion);
            this.fpnlCustomer.Controls.Add(this.lblContactMan);
            this.fpnlCustomer.Controls.Add(this.lblPhoneNumber);
            this.fpnlCustomer.Controls.Add(this.lblBillNum);
            this.fpnlCustomer.Controls.Add(this.lblFaxNumber);
            this.fpnlCustomer.Controls.Add(this.lblCreditApproveAmount);
            this.fpnlCustomer.Controls.Add(this.lblCustomerOrderQty);
            this.fpnlCustomer.Controls.Add(this.lblCustomerSquareQty);
            this.fpnlCustomer.Controls.Add(this.lblCustomerOrderTotalAmount);
            this.fpnlCustomer.Controls.Add(this.lblLeaveAdvanceAmount);
            this.fpnlCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpnlCustomer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.fpnlCustomer.Location = new System.Drawing.Point(3, 17);
            this.fpnlCustomer.Name = "fpnlCustomer";
            this.fpnlCustomer.Size = new System.Drawing.Size(253, 140);
            this.fpnlCustomer.TabIndex = 0;
            //
            // lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblName.Location = new System.Drawing.Point(3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(65, 12);
            this.lblName.TabIndex = 7;
            this.lblName.Text = "名    称：";
            //
            // lblRegion
            //
            this.lblRegion.AutoSize = true;
            this.lblRegion.Location = new System.Drawing.Point(3, 12);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.Size = new System.Drawing.Size(65, 12);
            this.lblRegion.TabIndex = 8;
            this.lblRegion.Text = "客户区域：";
            //
            // lblContactMan
            //
            this.lblContactMan.AutoSize = true;
            this.lblContactMan.Location = new System.Drawing.Point(3, 24);
            this.lblContactMan.Name = "lblContactMan";
            this.lblContactMan.Size = new System.Drawing.Size(65, 12);
            this.lblContactMan.TabIndex = 9;
            this.lblContactMan.Text = "联 系 人：";
            //
            // lblPhoneNumber
            //
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.Location = new System.Drawing.Point(3, 36);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(65, 12);
            this.lblPhoneNumber.TabIndex = 10;
            this.lblPhoneNumber.Text = "电    话：";
            //
            // lblBillNum
            //
            this.lblBillNum.AutoSize = true;
            this.lblBillNum.Location = new System.Drawing.Point(3, 48);
            this.lblBillNum.Name = "lblBillNum";
            this.lblBillNum.Size = new System.Drawing.Size(65, 12);
            this.lblBillNum.TabIndex = 11;
            this.lblBillNum.Text = "订 单 数：";
            //
            // lblFaxNumber
            //
            this.lblFaxNumber.AutoSize = true;
            this.lblFaxNumber.Location = new System.Drawing.Point(3, 60);
            this.lblFaxNumber.Name = "lblFaxNumber";
            this.lblFaxNumber.Size = new System.Drawing.Size(65, 12);
            this.lblFaxNumber.TabIndex = 12;
            this.lblFaxNumber.Text = "传    真：";
            //
            // lblCreditApproveAmount
            //
            this.lblCreditApproveAmount.AutoSize = true;
            this.lblCreditApproveAmount.Location = new System.Drawing.Point(3, 72);
            this.lblCreditApproveAmount.Name = "lblCreditApproveAmount";
            this.lblCreditApproveAmount.Size = new System.Drawing.Size(65, 12);
            this.lblCreditApproveAmount.TabIndex = 13;
            this.lblCreditApproveAmount.Text = "应收余额：";
            //
            // lblCustomerOrderQty
            //
            this.lblCustomerOrderQty.AutoSize = true;
            this.lblCustomerOrderQty.Location = new System.Drawing.Point(3, 84);
            this.lblCustomerOrderQty.Name = "lblCustomerOrderQty";
            this.lblCustomerOrderQty.Size = new System.Drawing.Size(65, 12);
            this.lblCustomerOrderQty.TabIndex = 14;
            this.lblCustomerOrderQty.Text = "套    数：";
            //
            // lblCustomerSquareQty
            //
            this.lblCustomerSquareQty.AutoSize = true;
            this.lblCustomerSquareQty.Location = new System.Drawing.Point(3, 96);
            this.lblCustomerSquareQty.Name = "lblCustomerSquareQty";
            this.lblCustomerSquareQty.Size = new System.Drawing.Size(65, 12);
            this.lblCustomerSquareQty.TabIndex = 15;
            this.lblCustomerSquareQty.Text = "平 方 数：";
            //
            // lblCustomerOrderTotalAmount
            //
            this.lblCustomerOrderTotalAmount.AutoSize = true;
            this.lblCustomerOrderTotalAmount.Location = new System.Drawing.Point(3, 108);
            this.lblCustomerOrderTotalAmount.Name = "lblCustomerOrderTotalAmount";
            this.lblCustomerOrderTotalAmount.Size = new System.Drawing.Size(65, 12);
            this.lblCustomerOrderTotalAmount.TabIndex = 16;
            this.lblCustomerOrderTotalAmount.Text = "订单金额：";
            //
            // lblLeaveAdvanceAmount
            //
            this.lblLeaveAdvanceAmount.AutoSize = true;
            this.lblLeaveAdvanceAmount.Location = new System.Drawing.Point(3, 120);
            this.lblLeaveAdvanceAmount.Name = "lblLeaveAdvanceAmount";
            this.lblLeaveAdvanceAmount.Size = new System.Drawing.Size(65, 12);
            this.lblLeaveAdvanceAmount.TabIndex = 17;
            this.lblLeaveAdvanceAmount.Text = "预收金额：";
            //
            // pnlCriterial
            //
            this.pnlCriterial.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCriterial.Location = new System.Drawing.Point(0, 0);
            this.pnlCriterial.Name = "pnlCriterial";
            this.pnlCriterial.Size = new System.Drawing.Size(259, 186);
            this.pnlCriterial.TabIndex = 4;
            //
            // CustomerListView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlCriterial);
            this.Name = "CustomerListView";
            this.Size = new System.Drawing.Size(259, 497);
            this.pnlList.ResumeLayout(false);
            this.pnlCustomer.ResumeLayout(false);
            this.CustomerBox.ResumeLayout(false);
            this.fpnlCustomer.ResumeLayout(false);
            this.fpnlCustomer.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlList;
        /// <summary>
        /// The ListView that InitializeComponent creates; _lvList gives outside code access to the
        /// same instance.
        /// </summary>
        private System.Windows.Forms.ListView lvList;
        private System.Windows.Forms.Panel pnlCustomer;
        private System.Windows.Forms.GroupBox CustomerBox;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.FlowLayoutPanel fpnlCustomer;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblRegion;
        private System.Windows.Forms.Label lblContactMan;
        private System.Windows.Forms.Label lblPhoneNumber;
        private System.Windows.Forms.Label lblBillNum;
        private System.Windows.Forms.Label lblFaxNumber;
        private System.Windows.Forms.Label lblCreditApproveAmount;
        private System.Windows.Forms.Label lblCustomerOrderQty;
        private System.Windows.Forms.Label lblCustomerSquareQty;
        private System.Windows.Forms.Label lblCustomerOrderTotalAmount;
        private System.Windows.Forms.Label lblLeaveAdvanceAmount;
        /// <summary>
        /// Starts empty. BeginInitEditor adds the filter page to it and resizes it to fit the page.
        /// </summary>
        private System.Windows.Forms.Panel pnlCriterial;
        #endregion
    }
}
