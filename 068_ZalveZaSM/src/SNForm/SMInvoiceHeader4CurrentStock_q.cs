/*
 * Shows stock data on three tabs, each driven by its own query object built from a StringDict
 * holding a business object ID and a page status. Each query raises open events that this page
 * answers with a result adapter bound to that tab's grid, a toolbar button adapter and, when the
 * query has none, a default grid criteria adapter. The first tab's query is built in the
 * constructor, while the other two are built on the first selection of their tab and guarded by
 * flags so each is opened once. The toolbar's config button forwards a "btnFilter" action to the
 * query of whichever tab is selected. The two filter-button handlers build a like-based criteria
 * string from editor values, assign it to the query and then run PerformQuery.
 */
namespace ZalveZa.SM.SNForm
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Presentation;
    using ZalveZa.SM;
    using ZalveZa.SM.Adapter;
    using ZalveZa.SM.Presentation;
    using ZalveZa.Styles;
    using ZalveZa.UIBase;

    public partial class SMInvoiceHeader4CurrentStock_q : UIPageBase
    {
        /// <summary>
        /// Set to true only after the location query has opened, so later selections of its tab
        /// skip building and subscribing again.
        /// </summary>
        private bool bQueryLocationLoaded = false;
        /// <summary>
        /// Same one-time guard as bQueryLocationLoaded, for the stock status tab's query.
        /// </summary>
        private bool bQueryStatusLoaded = false;
        private IContainer components;
        private ERPToolStrip toolStrip1;
        private ERPToolButtonPerm btnClose;
        private TabControl tabControl1;
        private TabPage tpStock;
        private TabPage tpLocation;
        private TabPage tpInvoiceCurrentStockStatus;
        private TSDataGridViewExt grdStock;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        public ZalveZa.Controls.TSEditor txtDetailCoding;
        public ZalveZa.Controls.TSEditor txtInvoiceName;
        private Button btnFilter;
        private Panel panel1;
        private ToolTip toolTipStock;
        private GroupBox groupBox3;
        private GroupBox groupBox5;
        private TSDataGridViewExt grdStockLocation;
        private TSDataGridViewExt grdInvoiceCurrentStock;
        private GroupBox groupBox4;
        public ZalveZa.Controls.TSEditor txtLocationName;
        private Panel panel2;
        private Button btnFilter2;
        public ZalveZa.Controls.TSEditor txtCustomBrand2;
        public ZalveZa.Controls.TSEditor txtInvoiceName2;
        public ZalveZa.Controls.TSEditor txtInStockTime;
        public ZalveZa.Controls.TSEditor txtInStockTimeTo;
        public ZalveZa.Controls.TSEditor txtCustomerNCodeName;
        private ERPToolButtonPerm btnConfig;
        /// <summary>
        /// The query and result objects below stay null until their tab is opened; grdStocks and
        /// cStock are created during construction.
        /// </summary>
        private SMInvoiceHeader4CurrentStock_Query grdStocks;
        private SMInvoiceHeader4CurrentStock_Result cStock;
        private SMInvoiceHeader4LocationStock_Query queryStockLocation;
        private SMInvoiceHeader4LocationStock_Result grdStockLocationStatus;
        private SMInvoiceHeader4CurrentStockStatus_Query queryInvoiceCurrentStock;
        private SMInvoiceHeader4CurrentStockStatus_Result resultInvoiceCurrentStock;

        /// <summary>
        /// InitializeComponent must run before btnConfig is used and before OpenStock, because
        /// OpenStock hands grdStock to the query and result adapter, and that field is null until
        /// the designer code creates it.
        /// </summary>
        public SMInvoiceHeader4CurrentStock_q()
        {
            InitPageCommon();
            this.InitializeComponent();
            this.btnConfig.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnConfig");
            // The config button gets its image and Click handler here, because the designer code
            // gives it neither.
            this.btnConfig.Click += new EventHandler(this.buttonFilter_Click);
            // Both quick-filter group boxes start hidden, so at first filtering goes through the
            // config button and the query's own criteria rather than btnFilter and btnFilter2.
            this.groupBox1.Visible = false;
            this.groupBox4.Visible = false;
            this.OpenStock();
        }

        /// <summary>
        /// Only one tab can be selected, so at most one query acts. The location and status queries
        /// are not null here, because selecting their tab has already run their Open method through
        /// tabControl1_SelectedIndexChanged.
        /// </summary>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tabControl1.SelectedTab == this.tpStock)
                    this.grdStocks.PerformAction("btnFilter");

                if (this.tabControl1.SelectedTab == this.tpLocation)
                    this.queryStockLocation.PerformAction("btnFilter");

                if (this.tabControl1.SelectedTab == this.tpInvoiceCurrentStockStatus)
                    this.queryInvoiceCurrentStock.PerformAction("btnFilter");

            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #region UI Event Handles



        /// <summary>
        /// The ready event args are created first, then the base page runs its own pre-show work,
        /// and only after that is OnPageReady raised.
        /// </summary>
        public override void PreShowPage()
        {
            UIReadyEventArgs e = new UIReadyEventArgs();

            base.PreShowPage();

            this.OnPageReady(e);
        }

        /// <summary>
        /// The first tab has no branch because its query is already open from the constructor. The
        /// other two open once, on their first selection.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tabControl1.SelectedTab == this.tpLocation)
                    this.OpenSotckLocation();
                else if (this.tabControl1.SelectedTab == this.tpInvoiceCurrentStockStatus)
                    this.OpenInvoiceCurrentStock();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }


        #region 当前库存状态
        
        /// <summary>
        /// If OpenByConfig throws, the flag stays false. The next selection of the tab then builds
        /// and subscribes a new query object.
        /// </summary>
        private void OpenInvoiceCurrentStock()
        {
            if (this.bQueryStatusLoaded)
                return;

            StringDict dict = new StringDict();
            // The business object ID and page status are handed to the query through the
            // dictionary; this tab uses a different ID from the other two.
            dict.Add("_BizObjID", "20089");
            dict.Add("_PageStatus", "_Edit");

            this.queryInvoiceCurrentStock = new SMInvoiceHeader4CurrentStockStatus_Query(dict, this.Controls);

            // Handlers are attached before OpenByConfig so that any adapter request raised while
            // the query opens reaches this page.
            this.queryInvoiceCurrentStock.UIOpenResult += new UIOpenResultEventHandler(grdInvoiceCurrentStock_UIOpenResult);
            this.queryInvoiceCurrentStock.UIOpenButton += new UIOpenButtonEventHandler(grdInvoiceCurrentStock_UIOpenButton);
            this.queryInvoiceCurrentStock.UIOpenFilter += new UIOpenFilterEventHandler(grdInvoiceCurrentStock_UIOpenFilter);

            // The developer configuration menu is attached to the grid only when the application
            // settings allow it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig == true)
            {
                this.queryInvoiceCurrentStock.CreateDevConfigMenu(new Control[] { this.grdInvoiceCurrentStock });
            }

            this.queryInvoiceCurrentStock.OpenByConfig();
            this.bQueryStatusLoaded = true;
        }

        /// <summary>
        /// Each time the event is raised, a new result adapter is bound to the status grid, and the
        /// field keeps the latest one.
        /// </summary>
        private void grdInvoiceCurrentStock_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            this.resultInvoiceCurrentStock = new SMInvoiceHeader4CurrentStockStatus_Result(this.grdInvoiceCurrentStock);
            e.ResultAdapter = this.resultInvoiceCurrentStock;
        }

        /// <summary>
        /// Supplies a fresh criteria page with a grid criteria adapter only when the query has none
        /// yet; otherwise e is left unchanged.
        /// </summary>
        private void grdInvoiceCurrentStock_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            if ((sender as SMInvoiceHeader4CurrentStockStatus_Query).AdapterCriteria == null)
            {
                e.CriteriaPage = new UICriteria();
                e.CriteriaAdapter = e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
            }
        }

        /// <summary>
        /// When the query has no button adapter, a new toolbar adapter is supplied and its close
        /// button is hidden, so closing stays on this page's own btnClose.
        /// </summary>
        private void grdInvoiceCurrentStock_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            if (sender is SMInvoiceHeader4CurrentStockStatus_Query
                && (sender as SMInvoiceHeader4CurrentStockStatus_Query).AdapterButton == null)
            {
                e.ButtonAdapter = this.OnGetAdapterButton();
                e.ShowCloseButton = false;
            }
        }
        #endregion

        #region 当前库存
        /// <summary>
        /// Follows the same lazy, flag-guarded pattern as OpenInvoiceCurrentStock, with its own
        /// business object ID and the location grid.
        /// </summary>
        private void OpenSotckLocation()
        {
            if (this.bQueryLocationLoaded)
                return;

            StringDict dict = new StringDict();
            dict.Add("_BizObjID", "10232");
            dict.Add("_PageStatus", "_Edit");

            this.queryStockLocation = new SMInvoiceHeader4LocationStock_Query(dict, this.Controls);

            this.queryStockLocation.UIOpenResult += new UIOpenResultEventHandler(grdLocationStatus_UIOpenResult);
            this.queryStockLocation.UIOpenButton += new UIOpenButtonEventHandler(grdLocationStatus_UIOpenButton);
            this.queryStockLocation.UIOpenFilter += new UIOpenFilterEventHandler(grdLocationStatus_UIOpenFilter);

            if (ZalveZa.AppConfig.Settings.AllowDevConfig == true)
            {
                this.queryStockLocation.CreateDevConfigMenu(new Control[] { this.grdStockLocation });
            }

            this.queryStockLocation.OpenByConfig();
            this.bQueryLocationLoaded = true;
        }

        private void grdLocationStatus_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            if (sender is SMInvoiceHeader4LocationStock_Query
                && (sender as SMInvoiceHeader4LocationStock_Query).AdapterButton == null)
            {
                e.ButtonAdapter = this.OnGetAdapterButton();
                e.ShowCloseButton = false;
            }
        }

        private void grdLocationStatus_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            this.grdStockLocationStatus = new SMInvoiceHeader4LocationStock_Result(this.grdStockLocation);
            e.ResultAdapter = this.grdStockLocationStatus;
        }

        private void grdLocationStatus_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            if ((sender as SMInvoiceHeader4LocationStock_Query).AdapterCriteria == null)
            {
                e.CriteriaPage = new UICriteria();
                e.CriteriaAdapter = e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
            }
        }
        #endregion

        #region 库存
        /// <summary>
        /// Has no loaded flag because it is called only from the constructor. It must run before
        /// buttonFilter_Click or btnFilter_Click use grdStocks.
        /// </summary>
        private void OpenStock()
        {
            StringDict dict = new StringDict();
            dict.Add("_BizObjID", "10231");
            dict.Add("_PageStatus", "_Edit");

            this.grdStocks = new SMInvoiceHeader4CurrentStock_Query(dict, this.Controls);

            this.grdStocks.UIOpenResult += new UIOpenResultEventHandler(grdStocks_UIOpenResult);
            this.grdStocks.UIOpenButton += new UIOpenButtonEventHandler(grdStocks_UIOpenButton);
            this.grdStocks.UIOpenFilter += new UIOpenFilterEventHandler(grdStocks_UIOpenFilter);

            if (ZalveZa.AppConfig.Settings.AllowDevConfig == true)
            {
                this.grdStocks.CreateDevConfigMenu(new Control[] { this.grdStock });
            }

            this.grdStocks.OpenByConfig();
        }

        /// <summary>
        /// The page's ToolTip is handed to the result adapter through mToolTipStock. If building
        /// the adapter throws, the error is reported and e.ResultAdapter stays unset.
        /// </summary>
        private void grdStocks_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                this.cStock = new SMInvoiceHeader4CurrentStock_Result(this.grdStock);
                this.cStock.mToolTipStock = this.toolTipStock;
                e.ResultAdapter = this.cStock;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Unlike the two handlers for the other tabs, this one also checks the sender's type
        /// before reading AdapterCriteria.
        /// </summary>
        private void grdStocks_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            if (sender is SMInvoiceHeader4CurrentStock_Query
                && (sender as SMInvoiceHeader4CurrentStock_Query).AdapterCriteria == null)
            {
                e.CriteriaPage = new UICriteria();
                e.CriteriaAdapter = e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
            }
        }

        private void grdStocks_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            if (sender is SMInvoiceHeader4CurrentStock_Query
                && (sender as SMInvoiceHeader4CurrentStock_Query).AdapterButton == null)
            {
                e.ButtonAdapter = this.OnGetAdapterButton();
                e.ShowCloseButton = false;
            }
        }
        #endregion

        /// <summary>
        /// Every call builds a new ERPToolStrip and passes it as the only constructor argument of
        /// AdapterButtonToolStrip. Being virtual, a derived page can return a different adapter for
        /// all three queries.
        /// </summary>
        protected virtual AdapterButtonToolStrip OnGetAdapterButton()
        {
            ERPToolStrip toolStrip = new ERPToolStrip();
            return Activator.CreateInstance(typeof(AdapterButtonToolStrip), new object[] { toolStrip }) as AdapterButtonToolStrip;
        }

        #endregion

        #region 私有函数
        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted like literal; for
        /// example, O'Neil becomes O''Neil. The characters % and _ pass through unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Each non-empty editor adds one clause, and clauses are joined with " and ". For example,
        /// "A1" in txtDetailCoding and "Tee" in txtInvoiceName give "CustomBrand like '%A1%' and
        /// InvoiceName like '%Tee%'". When all three editors are empty, an empty string is
        /// assigned.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                string filter = "";

                // txtDetailCoding filters the CustomBrand column, not a column named after the
                // editor.
                if (this.txtDetailCoding.Value4DB.ToString() != "")
                {
                    filter = "CustomBrand like '%" + EscapeFilterValue(this.txtDetailCoding.Value4DB.ToString()) + "%'";
                }

                if (this.txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (filter != "")
                    {
                        filter += " and ";
                    }
                    filter += "InvoiceName like '%" + EscapeFilterValue(this.txtInvoiceName.Value4DB.ToString()) + "%'";
                }
                // An empty char array makes TrimEnd strip trailing white space. This makes a value
                // made only of spaces count as empty, and only this editor is trimmed.
                if (txtCustomerNCodeName.Value4DB.ToString().TrimEnd(new char[0]) != "")
                {
                    if (filter != "")
                    {
                        filter += " and ";
                    }
                    filter += "CustomerNCodeName like '%" + EscapeFilterValue(this.txtCustomerNCodeName.Value4DB.ToString().TrimEnd(new char[0])) + "%'";
                }

                // The criteria string must be assigned before PerformQuery, which runs the query
                // with it.
                this.grdStocks.CriteriaFilter = filter;

                this.grdStocks.PerformQuery();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Builds the location tab's criteria the same way as btnFilter_Click, adding an in-stock
        /// date range. The start date is inclusive, and the end date is turned into an exclusive
        /// bound on the following day.
        /// </summary>
        private void btnFilter2_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime tempInstockTo;
                string filter = "";

                if (this.txtCustomBrand2.Value4DB.ToString() != "")
                {
                    filter = "CustomBrand like '%" + EscapeFilterValue(this.txtCustomBrand2.Value4DB.ToString()) + "%'";
                }

                if (this.txtInvoiceName2.Value4DB.ToString() != "")
                {
                    if (filter != "")
                    {
                        filter += " and ";
                    }
                    filter += "InvoiceName like '%" + EscapeFilterValue(this.txtInvoiceName2.Value4DB.ToString()) + "%'";
                }

                if (this.txtLocationName.Value4DB.ToString() != "")
                {
                    if (filter != "")
                    {
                        filter += " and ";
                    }
                    filter += "ItemLocationNCodeName like '%" + EscapeFilterValue(this.txtLocationName.Value4DB.ToString()) + "%'";
                }

                if (this.txtInStockTime.Value4DB.ToString() != "")
                {
                    if (filter != "")
                    {
                        filter += " and ";
                    }
                    // Convert.ToDateTime throws on text it cannot parse. The catch then reports
                    // the error and the query is not run.
                    DateTime tempInstockFrom = System.Convert.ToDateTime(this.txtInStockTime.Value4DB);
                    // Only the date part is kept, so the lower bound starts at midnight of the
                    // chosen day.
                    filter += "InStockTime >= '" + tempInstockFrom.ToString("yyyy-MM-dd") + "'";
                }

                if (this.txtInStockTimeTo.Value4DB.ToString() != "")
                {
                    if (filter != "")
                    {
                        filter += " and ";
                    }
                    tempInstockTo = System.Convert.ToDateTime(this.txtInStockTimeTo.Value4DB);
                    // Adding one day and using < keeps the whole end day. An end value of day D
                    // becomes "InStockTime < 'D+1'" in yyyy-MM-dd form, so rows stamped late on
                    // day D still match.
                    filter += "InStockTime < '" + tempInstockTo.AddDays(1).ToString("yyyy-MM-dd") + "'";
                }

                // queryStockLocation exists only after the location tab has been opened once.
                this.queryStockLocation.CriteriaFilter = filter;

                this.queryStockLocation.PerformQuery();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        private void btnClose_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Any error raised while closing is reported through DealWithError rather than
                // propagated to the caller.
                this.Close();
            }
            catch (Exception ex)
            {ZalveZa.Helper.WinFunction.DealWithError(ex);}
        }

        #region  IDispose
        /// <summary>
        /// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
        /// </summary> 
        /// <param name="disposing">
        ///   <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {           
            // The designer's component container, which owns the tool tip, is disposed only on an
            // explicit dispose. The base class is always called.
            if (components!= null)
            {
                if (disposing)
                {
                    components.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }
        #endregion
    }
}
