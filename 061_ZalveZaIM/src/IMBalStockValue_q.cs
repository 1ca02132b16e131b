/*
 * Shows stock value in three tabs, one grid per item category, driven by three separate
 * IMBalStockValue_Query objects that differ only in business object ID, ItemType (1, 2, 3), target
 * grid and the labels they fill. On load each query gets its filter and result handlers and is
 * then opened. The handlers bind a criteria adapter and a result adapter for that category to the
 * event arguments. Toolbar buttons act on one query at a time: the filter button picks the query
 * by the selected tab index, and each recalculate button is tied to its own query, with only the
 * current tab's one visible. CalculateMethod and the loading timer share the finished flag: the
 * method sets it when it ends, and the timer keeps the page disabled behind an animated panel
 * until it sees it.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ZalveZa.PageCommon;
using ZalveZa.IM.Adapter;
using ZalveZa.IM.Presentation;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.IUI;

namespace ZalveZa.IM
{
    public partial class IMBalStockValue_q : UIPageBase
    {
        #region Field
        /// <summary>
        /// Delegate taking a button action name; it has no use in the code here.
        /// </summary>
        private delegate void ButtonActionDelegate(string strButtonAction);

        /// <summary>
        /// Material tab state: the query, the result adapter bound to grdMeterial, and the criteria
        /// adapter and page, which are created once on the first filter request.
        /// </summary>
        private IMBalStockValue_Query meterialQuery;
        private IMBalStockValue_Result meterialResult;
        private IMBalStockValue_Criteria meterialCriteria;
        private IPageCriteria meterialCriteriaPage;

        private IMBalStockValue_Query glassQuery;
        private IMBalStockValue_Result glassResult;
        private IMBalStockValue_Criteria glassCriteria;
        private IPageCriteria glassCriteriaPage;

        private IMBalStockValue_Query fittingQuery;
        private IMBalStockValue_Result fittingResult;
        private IMBalStockValue_Criteria fittingCriteria;
        private IPageCriteria fittingCriteriaPage;

        /// <summary>
        /// Animation step for the loading text, kept in 0..8 by tmrLoadingUpdate_Tick.
        /// </summary>
        private int loadingIndex = 0;
        private Thread calculateThread;
        /// <summary>
        /// Set to true in the finally block of CalculateMethod and polled by tmrLoadingUpdate_Tick
        /// to end the loading display.
        /// </summary>
        private bool finished;

        #endregion

        #region Construct
        public IMBalStockValue_q()
        {
            InitializeComponent();
            // A static setting that turns off, for every control, the WinForms check that throws
            // when a control is touched from a thread other than its creator.
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        #endregion

        #region Override Method

        /// <summary>
        /// Runs the base pre-show step, then raises page ready with fresh, empty UIReadyEventArgs.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            base.OnPageReady(e);
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Subscribed after base.OnLoad; the recalculate button visibility below matches tab 0,
            // which the designer selects first.
            tbStockValue.SelectedIndexChanged += new EventHandler(tbStockValue_SelectedIndexChanged);

            btnCalculateMeterial.Visible = true;
            btnCalculateGlass.Visible = false;
            btnCalculateFitting.Visible = false;

            // The three queries are built and opened in turn, material, glass, then fitting; if
            // one throws, DealWithError reports it and the others still load.
            InitMeterialQuery_Load();  //初始化型材
            InitGlassQuery_Load();    //初始化玻璃档案
            InitFittingQuery_Load();   //初始化五金配件
        }


        /// <summary>
        /// Keeps exactly one recalculate button visible, the one for the selected tab; if no tab
        /// matches, the visibility stays as it was.
        /// </summary>
        void tbStockValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbStockValue.SelectedTab == tpMeterial)
                {
                    btnCalculateMeterial.Visible = true;
                    btnCalculateGlass.Visible = false;
                    btnCalculateFitting.Visible = false;
                }
                else if (tbStockValue.SelectedTab == tpGlass)
                {
                    btnCalculateMeterial.Visible = false;
                    btnCalculateGlass.Visible = true;
                    btnCalculateFitting.Visible = false;
                }
                else if (tbStockValue.SelectedTab == tpFitting)
                {
                    btnCalculateMeterial.Visible = false;
                    btnCalculateGlass.Visible = false;
                    btnCalculateFitting.Visible = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region InitMeterialQuery_Load
        /// <summary>
        /// Builds the material query from a settings dictionary and this page's Controls, with
        /// ItemType 1. Both handlers are attached before OpenByConfig so they are in place when the
        /// query is opened.
        /// </summary>
        public void InitMeterialQuery_Load()
        {
            try
            {
                StringDict stringDict = new StringDict();
                stringDict.Add("_BizObjID", "10257");
                stringDict.Add("_PageStatus", "_Add");

                this.meterialQuery = new IMBalStockValue_Query(stringDict, this.Controls);
                this.meterialQuery.ItemType = 1;

                this.meterialQuery.UIOpenResult += new UIOpenResultEventHandler(InitMeterialQuery_UIOpenResult);
                this.meterialQuery.UIOpenFilter += new UIOpenFilterEventHandler(InitMeterialQuery_UIOpenFilter);


                if (AppConfig.Settings.AllowDevConfig)
                {
                    // The developer configuration menu is attached to the grid only when the
                    // application settings allow it.
                    this.meterialQuery.CreateDevConfigMenu(grdMeterial);

                }

                this.meterialQuery.OpenByConfig();  //查询数据

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }




        /// <summary>
        /// Only the first filter request creates the criteria page and the adapter (ItemType 1) and
        /// puts them on the event arguments. Later requests leave e untouched, and the stored
        /// meterialCriteriaPage is never assigned to them again.
        /// </summary>
        private void InitMeterialQuery_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                if (this.meterialCriteriaPage == null)
                {
                    this.meterialCriteriaPage = new UICriteria();

                    // CreateAdapter returns the adapter as a general type, so it is cast to
                    // IMBalStockValue_Criteria to set ItemType.
                    meterialCriteria = (IMBalStockValue_Criteria)meterialCriteriaPage.CreateAdapter(typeof(IMBalStockValue_Criteria));

                    meterialCriteria.ItemType = 1;
                    e.CriteriaAdapter = meterialCriteria;
                    e.CriteriaPage = this.meterialCriteriaPage;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }

        /// <summary>
        /// Creates a new result adapter every time it is raised. This one is bound to grdMeterial
        /// and given all three header labels (total, market, difference), while the glass and
        /// fitting adapters get only a total label.
        /// </summary>
        private void InitMeterialQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                meterialResult = new IMBalStockValue_Result(grdMeterial);

                meterialResult.ItemType = 1;

                meterialResult.lblTotalAmount = this.lblTotalAmount;
                meterialResult.lblMarketAmount = this.lblMarketAmount;
                meterialResult.lblDiffAmount = this.lblDiffAmount;
                e.ResultAdapter = meterialResult;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region InitGlassQuery_Load
        /// <summary>
        /// Same setup as the material query, but for the glass grid with ItemType 2 and its own
        /// business object ID.
        /// </summary>
        public void InitGlassQuery_Load()
        {
            try
            {
                StringDict stringDict = new StringDict();
                stringDict.Add("_BizObjID", "10260");
                stringDict.Add("_PageStatus", "_Add");

                this.glassQuery = new IMBalStockValue_Query(stringDict, this.Controls);
                this.glassQuery.ItemType = 2;

                this.glassQuery.UIOpenResult += new UIOpenResultEventHandler(InitGlassQuery_UIOpenResult);
                this.glassQuery.UIOpenFilter += new UIOpenFilterEventHandler(InitGlassQuery_UIOpenFilter);


                if (AppConfig.Settings.AllowDevConfig)
                {
                    this.glassQuery.CreateDevConfigMenu(grdGlass);

                }

                this.glassQuery.OpenByConfig();  //查询数据

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }




        /// <summary>
        /// Same lazy, first-call-only creation as the material filter handler, with ItemType 2.
        /// </summary>
        private void InitGlassQuery_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                if (this.glassCriteriaPage == null)
                {
                    this.glassCriteriaPage = new UICriteria();

                    glassCriteria = (IMBalStockValue_Criteria)glassCriteriaPage.CreateAdapter(typeof(IMBalStockValue_Criteria));

                    glassCriteria.ItemType = 2;
                    e.CriteriaAdapter = glassCriteria;
                    e.CriteriaPage = this.glassCriteriaPage;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }

        /// <summary>
        /// Binds a new adapter to grdGlass and gives it only lblTotalGlassAmount; it has no market
        /// or difference labels.
        /// </summary>
        private void InitGlassQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {

                glassResult = new IMBalStockValue_Result(grdGlass);
                glassResult.ItemType = 2;

                glassResult.lblTotalAmount = this.lblTotalGlassAmount;
                e.ResultAdapter = glassResult;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region InitFittingQuery_Load
        /// <summary>
        /// Same setup as the material query, but for the fitting grid with ItemType 3 and its own
        /// business object ID.
        /// </summary>
        public void InitFittingQuery_Load()
        {
            try
            {
                StringDict stringDict = new StringDict();
                stringDict.Add("_BizObjID", "10261");
                stringDict.Add("_PageStatus", "_Add");

                this.fittingQuery = new IMBalStockValue_Query(stringDict, this.Controls);
                this.fittingQuery.ItemType = 3;

                this.fittingQuery.UIOpenResult += new UIOpenResultEventHandler(InitFittingQuery_UIOpenResult);
                this.fittingQuery.UIOpenFilter += new UIOpenFilterEventHandler(InitFittingQuery_UIOpenFilter);


                if (AppConfig.Settings.AllowDevConfig)
                {
                    this.fittingQuery.CreateDevConfigMenu(grdFitting);

                }

                this.fittingQuery.OpenByConfig();  //查询数据

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }




        /// <summary>
        /// Same lazy, first-call-only creation as the material filter handler, with ItemType 3.
        /// </summary>
        private void InitFittingQuery_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                if (this.fittingCriteriaPage == null)
                {
                    this.fittingCriteriaPage = new UICriteria();

                    fittingCriteria = (IMBalStockValue_Criteria)fittingCriteriaPage.CreateAdapter(typeof(IMBalStockValue_Criteria));

                    fittingCriteria.ItemType = 3;
                    e.CriteriaAdapter = fittingCriteria;
                    e.CriteriaPage = this.fittingCriteriaPage;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Binds a new adapter to grdFitting and gives it only lblTotalFittingAmount.
        /// </summary>
        private void InitFittingQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                fittingResult = new IMBalStockValue_Result(grdFitting);
                fittingResult.ItemType = 3;

                fittingResult.lblTotalAmount = this.lblTotalFittingAmount;
                e.ResultAdapter = fittingResult;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion




        #endregion

        #region 按钮

        /// <summary>
        /// Runs the recalculate action on the material query only, whichever tab is selected; in
        /// practice it is reached from the tab that shows this button.
        /// </summary>
        private void btn_ReCalculateMeterail_Click(object sender, EventArgs e)
        {
            try
            {
                this.meterialQuery.PerformAction("btnReCalculate");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        private void btn_ReCalculateGlass_Click(object sender, EventArgs e)
        {
            try
            {
                this.glassQuery.PerformAction("btnReCalculate");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        private void btn_ReCalculateFitting_Click(object sender, EventArgs e)
        {
            try
            {
                this.fittingQuery.PerformAction("btnReCalculate");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion

        #region 自定义线程

        /// <summary>
        /// Picks the category by tab index 0, 1 or 2, not by ItemType 1, 2 or 3, so 1 means glass.
        /// Any other value only sets finished.
        /// </summary>
        public void CalculateMethod(object objCalType)
        {
            // The cast runs before the try block. A null or non-int argument therefore throws out
            // of the method and finished is never set.
            int calType = (int)objCalType;
            try
            {
                switch (calType)
                {
                    case 0:
                        // The action runs only when InvokeRequired is true, meaning the caller is
                        // not on the thread that owns the grid. If this is called on the UI thread
                        // it does nothing except set finished.
                        if (this.grdMeterial.InvokeRequired)
                        {
                            this.meterialQuery.PerformAction("btnReCalculate");
                        }
                        break;
                    case 1:
                        if (this.grdGlass.InvokeRequired)
                        {
                            this.glassQuery.PerformAction("btnReCalculate");
                        }
                        break;
                    case 2:
                        if (this.grdFitting.InvokeRequired)
                        {
                            this.fittingQuery.PerformAction("btnReCalculate");
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // Set whether the action succeeded, failed, or was skipped, so the loading timer
                // can always stop.
                this.finished = true;
            }

        }



        #endregion

        #region 【事件】按钮按下事件

        /// <summary>
        /// 按钮按下响应的方法
        /// </summary>
        private void tsb_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the page whatever sender raised the click; btnClose is the button wired
                // to it.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion

        private void btnNotPriceStockBill_Click(object sender, EventArgs e)
        {
            try
            {
                // Module, operation type, function key and description written to the operation
                // log before the page opens.
                string strATName = "仓库管理";
                string strATOperType = "操作";
                string strATFunction = "供应链_仓库管理_库存价值查询_查看无单价的入库单";
                string strATFunctionDesc = "供应链仓库管理中库存价值查询界面中的查看无单价的入库单操作";

                //记录操作日志
                CommonHelper.SysLog(strATName, strATOperType, strATFunction, strATFunctionDesc);

                // Request for the page to open: a page identifier first, then settings that
                // include a fixed start date of 1990-01-01 and LessThanDate set to today's local
                // date formatted as yyyy-MM-dd.
                string[] strRequest = new string[] { "38015", "_BizObjID", "10256", "STPeriodClose", "true", "DateFrom", "1990-01-01", "LessThanDate", DateTime.Now.ToString("yyyy-MM-dd") };

                // The page built from the request is cast to IPageApp and shown as a tab in the
                // application.
                SettingHelper.ShowPage4TabApp((IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(strRequest));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The filter toolbar button is wired to this handler. It opens the filter dialog for the
        /// query of the selected tab; an index outside 0..2, such as -1 with no tab selected, does
        /// nothing.
        /// </summary>
        private void btnReCalculate_Click(object sender, EventArgs e)
        {
            try
            {

                switch (this.tbStockValue.SelectedIndex)
                {
                    case 0:
                        this.meterialQuery.OpenFilter();
                        break;
                    case 1:
                        this.glassQuery.OpenFilter();
                        break;
                    case 2:
                        this.fittingQuery.OpenFilter();
                        break;
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 滚动条

        /// <summary>
        /// Each tick shows the loading panel and disables the whole page, so input stays blocked
        /// until finished is seen. It then stops the timer, hides the panel and enables the page
        /// again.
        /// </summary>
        private void tmrLoadingUpdate_Tick(object sender, EventArgs e)
        {
            try
            {
                this.pnlLoading.Visible = true;

                this.Enabled = false;
                // Steps 1, 2, ..., 8, then wraps to 0. For example, at 3 the text has three dots,
                // the mark, then five dots, so there are always eight dots around the moving mark.
                this.loadingIndex = this.loadingIndex + 1;
                if (this.loadingIndex > 8)
                {
                    this.loadingIndex = 0;
                }

                this.lblLoadText.Text = "正在计算  " + "".PadLeft(this.loadingIndex, '.') + "。" + "".PadLeft(8 - this.loadingIndex, '.');

                if (this.finished == true)
                {
                    this.pnlLoading.Visible = false;
                    tmrLoadingUpdate.Enabled = false;
                    this.Enabled = true;
                }
                
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

       
    }
}
