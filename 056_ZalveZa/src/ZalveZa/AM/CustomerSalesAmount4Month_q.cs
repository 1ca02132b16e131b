/*
 * Runs a query page whose results are shown through a chart-and-grid result object. It gives the
 * base query page its criteria, result and presentation types, and keeps the presentation object
 * in _quer and the tool-strip adapter in _apter for later use. On load it fills the More drop-down
 * from the adapter's button configuration and turns the direct-print and preview buttons into
 * drop-downs of the adapter's child buttons. It then hides the sort or field-selection buttons as
 * the business-object row requests and slides the later panels left. Click handlers forward action
 * names to _quer.PerformAction, and the query panel's size handler lays out the button groups,
 * with scroll buttons when they overflow.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.ConfigData;

namespace ZalveZa.AM
{
    /// <summary>
    /// 客户月度销售额统计表
    /// </summary>
    public partial class CustomerSalesAmount4Month_q : UIQueryPerm
    {
        #region Adapter & Presentation & imp

        /// <summary>
        /// 返回适配Criteria的类型
        /// </summary>
        protected override Type AdapterCriteriaType
        {
            get
            {
                return typeof(ZalveZa.AM.Adapter.CustomerSalesAmount4Month_Criteria);
            }
        }

        /// <summary>
        /// 返回适配Result的类型
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                return typeof(SalesCharting.ChartResultGrid);
            }
        }

        /// <summary>
        /// 返回页面参数类型
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.AM.Presentation.CustomerSalesAmount4Month_Query);
            }
        }

        /// <summary>
        /// 获得适配器Result对象
        /// </summary>
        /// <param name="e">页面打开结果参数，可以通过参数获得打开结果。大部分页面都需要使用此参数。</param>
        /// <returns></returns>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The result object draws into grdMain and reports through _stateObj, so both must
            // exist before the base page asks for the result.
            return new SalesCharting.ChartResultGrid(this.grdMain, _stateObj);
        }

        /// <summary>
        /// 获得页面Presentation对象
        /// </summary>
        /// <returns></returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // Keeps the presentation object in _quer; every click handler below calls through it,
            // so a click before this has run would find _quer unset.
            _quer = new ZalveZa.AM.Presentation.CustomerSalesAmount4Month_Query(this.PageParms, this.Controls);
            
            return _quer;
        }
        /// <summary>
        /// 获得适配器Button对象
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The as-cast leaves _apter null when the base returns another button adapter type;
            // LoadMoreButtons checks for that and returns early.
            _apter = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStrip;

            return _apter;
        }
        #endregion

        #region 方法

        #region 翻页按钮的显示

        /// <summary>
        /// Lays out the children of pnlQuery after a resize: it sums the widths of the visible
        /// non-scroll controls plus one ConstCount gap after each and one more at the end. It also
        /// finds the leftmost X among them, then shifts every non-scroll control so that the
        /// leftmost one lands just after the left scroll button or at ConstCount.
        /// </summary>
        private void pnlQuery_SizeChanged(object e, EventArgs o)
        {
            try
            {
                // c collects the needed width; maxx starts at 9999 and stays there when no visible
                // non-scroll control exists.
                int c = 0;
                //计算得到Maxx
                int maxx = 9999;
                foreach ( Control item in pnlQuery.Controls )
                {
                    if ( item.GetType() == typeof(ZalveZa.Controls.TSTurnButton) )
                    {
                        continue;
                    }
                    if ( ! item.Visible )
                    {
                        continue;
                    }
                    // With the designer layout the three groups sit at X 15, 338 and 505, so maxx
                    // becomes 15.
                    if ( item.Location.X < maxx )
                    {
                        maxx = item.Location.X;
                    }
                    // With widths 320, 164 and 54 and a ConstCount of 3, c grows to 547 here and
                    // to 550 after the trailing gap below, which fits a 780-wide panel.
                    c += item.Width + ConstCount;
                }
                c += ConstCount;
                //计算是否需要显示翻页按钮
                int pnlQueryWidth = pnlQuery.Width;
                if ( c > pnlQueryWidth )
                {
                    //如果超过，显示翻页按钮
                    btnLeft.Visible = true;
                    btnRight.Visible = true;
                    //突出改按钮
                    btnLeft.BringToFront();
                    btnRight.BringToFront();

                    //设置右翻页按钮
                    this.btnRight.Location = new Point( this.pnlQuery.Width - this.btnRight.Width, 0 );

                    //让按钮从左翻页按钮之后开始排列
                    int width = this.btnLeft.Width + ConstCount - maxx;
                    // Invisible controls are moved by the same amount, although they did not count
                    // toward c or maxx.
                    foreach ( Control item in pnlQuery.Controls )
                    {
                        if ( item.GetType() == typeof(ZalveZa.Controls.TSTurnButton) )
                        {
                            continue;
                        }
                        item.Location = new Point( item.Location.X + width, item.Location.Y );
                    }
                }
                else
                {
                    //如果没有超过，关闭翻页按钮
                    btnLeft.Visible = false;
                    btnRight.Visible = false;
                    //让按钮从最左边开始排列
                    int maxorr = ConstCount - maxx;
                    foreach ( Control item in pnlQuery.Controls )
                    {
                        if ( item.GetType() == typeof(ZalveZa.Controls.TSTurnButton) )
                        {
                            continue;
                        }
                        item.Location = new Point( item.Location.X + maxorr, item.Location.Y );
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 页面加载

        /// <summary>
        /// Order matters: the More buttons and report drop-downs are built first, and then
        /// ApplyCriteriaSettings moves pnlBillPrint and pnlMore. An exception in any step goes to
        /// WinFunction.DealWithError and skips the steps after it.
        /// </summary>
        private void Page_Load(object e, EventArgs o)
        {
            try
            {
                //加载按钮
                this.LoadMoreButtons();

                this.LoadReportButtons();

                this.ApplyCriteriaSettings();
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region tsIBtnShowField_Click

        private void tsIBtnShowField_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction("btnFieldShow");
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region tsIBtnTax_Click

        private void tsIBtnTax_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction("btnTaxis");
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region tsIBtnMSChart_Click

        private void tsIBtnMSChart_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction( "SetMSChart" );
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }
        #endregion

        #region page_closed
        /// <summary>
        /// Closes without a try/catch, unlike the other button handlers.
        /// </summary>
        private void tsIBtnClose_Click(object e, EventArgs o)
        {
            this.Close();
        }
        #endregion

        #region tsIBtnReportConfig_Click

        private void tsIBtnReportConfig_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction("ReportTemplateConfig2");
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region tsbtnReportTemplateConfig1_Click

        private void tsbtnReportTemplateConfig1_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction("ReportTemplateConfig1");
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region tsIBtnGenReportTemp_Click

        private void tsIBtnGenReportTemp_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction("GenReportTemp");
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region tsIBtnFilter_Click

        private void tsIBtnFilter_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction("btnFilter");
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region tsIBtnRefresh_Click

        /// <summary>
        /// Writes a system log entry only when _bizObjID is one of the two IDs checked, each with
        /// its own texts, then reruns the query. This handler has no try/catch, so a failure in
        /// logging or querying is not routed to WinFunction.DealWithError.
        /// </summary>
        private void tsIBtnRefresh_Click(object e, EventArgs o)
        {
            string bizObjID = _bizObjID;
            if ( bizObjID == "10044" )
            {
                LinkLabelText = "查询分析";
                OperationText = "操作";
                LogText = "查询分析_客户月度销售额统计表_刷新";
                LogNoteText = "查询分析客户月度销售额统计表中界面进行刷新操作";
                CommonHelper.SysLog(LinkLabelText, OperationText, LogText, LogNoteText);
            }
            else if ( bizObjID == "10052" )
            {
                LinkLabelText = "查询分析";
                OperationText = "操作";
                LogText = "查询分析_区域月度销售额统计表_刷新";
                LogNoteText = "查询分析区域月度销售额统计表中界面进行刷新操作";
                CommonHelper.SysLog(LinkLabelText, OperationText, LogText, LogNoteText);
            }

            _quer.PerformQuery();
        }

        #endregion

        #region tsIBtnPrintPage_Click

        private void tsIBtnPrintPage_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction("PreviewReport");
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region tsIBtnDirectPrint_Click

        private void tsIBtnDirectPrint_Click(object e, EventArgs o)
        {
            try
            {
                _quer.PerformAction("DirectPrint");
            }
            catch ( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        #endregion

        #region 查询条件页面的设置

        /// <summary>
        /// Reads the page parameter _BizObjID and fetches its business-object row to decide whether
        /// to hide the sort button, the field-selection button or both. When both are hidden, it
        /// moves the buttons and panels that follow to the left. A missing, blank or zero ID, or an
        /// empty row set, leaves the layout as designed.
        /// </summary>
        private void ApplyCriteriaSettings()
        {
            string bizObjID = "";
            if ( this.PageParms.ContainsKey( "_BizObjID" ) )
            {
                // TrimEnd with an empty character array trims trailing white space.
                bizObjID = this.PageParms["_BizObjID"].ToString().TrimEnd( new char[] { } );
            }
            // A non-numeric ID makes Convert.ToInt32 throw, and the exception reaches Page_Load's
            // handler.
            int bizObjNo = Convert.ToInt32( bizObjID == "" ? "0" : bizObjID );
            if ( bizObjNo == 0 )
            {
                return;
            }

            DataTable dtbBizObj = (DataTable)RequestBizObjData.Request( bizObjNo, "_BizObj" );
            if ( dtbBizObj.Rows.Count <= 0 )
            {
                return;
            }

            int hideSort = Convert.ToInt32( dtbBizObj.Rows[0]["CriteriaPageHideSort"] );
            int hideResult = Convert.ToInt32( dtbBizObj.Rows[0]["CriteriaPageHideResult"] );
            int offset = 0;
            // Any non-zero flag value counts as hidden.
            if ( hideSort != 0 && hideResult != 0 )
            {
                //排序和字段选择都隐藏，后面的按钮左移
                this.tSIBtnTax.Visible = false;
                this.tSIBtnFieldShow.Visible = false;
                // Only this case frees a column: with the designer width of 85 the offset is 85 +
                // ButtonSpacing. In every other case the offset stays 0 and the four moves at the
                // end change nothing.
                offset = this.tSIBtnTax.Width + ButtonSpacing;
            }
            else if ( hideSort != 0 )
            {
                //只隐藏排序，字段选择上移
                this.tSIBtnTax.Visible = false;
                // The field-selection button takes the sort button's slot above it: from the
                // designer Y of 27 it moves up by 22 + LineSpacing, so it ends at 5 - LineSpacing.
                this.tSIBtnFieldShow.Location = new Point( this.tSIBtnFieldShow.Location.X, this.tSIBtnFieldShow.Location.Y - this.tSIBtnTax.Height - LineSpacing );
            }
            else if ( hideResult != 0 )
            {
                this.tSIBtnFieldShow.Visible = false;
            }

            // The chart button sits right of the removed column inside pnlQueryButtons, so it
            // shifts left and the panel shrinks by the same offset. The two later panels in
            // pnlQuery follow it.
            this.tSIBtnMSChart.Location = new Point( this.tSIBtnMSChart.Location.X - offset, this.tSIBtnMSChart.Location.Y );
            this.pnlQueryButtons.Width = this.pnlQueryButtons.Width - offset;
            this.pnlBillPrint.Location = new Point( this.pnlBillPrint.Location.X - offset, this.pnlBillPrint.Location.Y );
            this.pnlMore.Location = new Point( this.pnlMore.Location.X - offset, this.pnlMore.Location.Y );
        }

        #endregion

        #region pads_reportButtons
        /// <summary>
        /// Builds the More drop-down from the adapter's button configuration. It keeps only visible
        /// rows whose action is not already served by a fixed button on this page, and hides
        /// pnlMore when none remain.
        /// </summary>
        private void LoadMoreButtons()
        {
            if (_apter == null)
            {
                return;
            }

            DataView dvButtons = _apter.ButtonConfigTable.DefaultView;
            // The filter is set on the table's DefaultView, which is shared, so it stays in force
            // for anything else that reads that view.
            dvButtons.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'SetMSChart' ) ";
            DataTable dtbReportTemplates = dvButtons.ToTable();

            if (dtbReportTemplates.Rows.Count <= 0)
            {
                this.pnlMore.Visible = false;
                return;
            }

            ToolStripButton[] _btns = new ToolStripButton[dtbReportTemplates.Rows.Count];
            int count = dtbReportTemplates.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow drv = dtbReportTemplates.Rows[i];
                string bizTypeName = drv["MTButtonText"].ToString().TrimEnd(new char[] { });
                string strCbtn_Action = drv["MTButtonAction"].ToString().TrimEnd(new char[] { });
                ToolStripButton bu_tsBtn = null;

                bu_tsBtn = new ToolStripButton(bizTypeName);
                // Each button is sized to its measured text width, which needs the window handle
                // of this page.
                SizeF tsLabelSz = Graphics.FromHwnd(this.Handle).MeasureString(bizTypeName, bu_tsBtn.Font);
                bu_tsBtn.Width = (int)tsLabelSz.Width;
                // The action is carried in the button name behind a fixed "Button_" prefix;
                // button_click strips it to get the action back.
                bu_tsBtn.Name = "Button_" + strCbtn_Action;
                bu_tsBtn.Click += new EventHandler(button_click);
                _btns[i] = bu_tsBtn;
            }

            this.pnlMore.Visible = true;
            this.tsIBtnMore.Items = _btns;
        }


        private void button_click(object sender, EventArgs e)
        {
            try
            {
                // "Button_" has 7 characters, so a name of "Button_Export" yields "Export". Any
                // exception, including one from PerformAction, is swallowed here without a
                // message.
                string actionstr = (sender as ToolStripButton).Name.Substring(7);
                _quer.PerformAction(actionstr);
            }
            catch { }
        }

        #endregion

        #region pads_ReportButtons

        /// <summary>
        /// For DirectPrint and then PreviewReport, it looks up the adapter button and its child
        /// buttons. When children exist, it records them in _reportBtns under the action name and
        /// fills the drop-down with one entry per child, named action + "_" + child text. Otherwise
        /// the button becomes a plain button wired to its own click handler. The constructor wires
        /// neither of these two buttons, so an adapter button missing here leaves that page button
        /// unwired.
        /// </summary>
        private void LoadReportButtons()
        {
            // _apter is used here without a null check, so a null adapter throws, and Page_Load's
            // handler then skips ApplyCriteriaSettings.
            Dictionary<IERPButton, List<IERPButton>> _btns = _apter.GetDictChildButtons;

            #region 打印

            IERPButton btnPrint = (IERPButton)_apter.GetButtonInAll("DirectPrint");
            if (btnPrint != null)
            {
                if (_btns.ContainsKey(btnPrint))
                {
                    List<IERPButton> prinntBTN = _btns[btnPrint];
                    // Replacing an existing entry instead of adding keeps a second call from
                    // throwing on a duplicate key.
                    if (_reportBtns.ContainsKey("DirectPrint"))
                    {
                        _reportBtns["DirectPrint"] = prinntBTN;
                    }
                    else
                    {
                        _reportBtns.Add("DirectPrint", prinntBTN);
                    }

                    ToolStripButton[] titems = new ToolStripButton[prinntBTN.Count];
                    int count = prinntBTN.Count;
                    for (int j = 0; j < count; j++)
                    {
                        string buttontext = prinntBTN[j].Text;
                        string buttonname = "DirectPrint_" + buttontext;
                        ToolStripButton tsbtn = new ToolStripButton(buttontext);
                        tsbtn.Name = buttonname;
                        SizeF tsLabelSz = Graphics.FromHwnd(this.Handle).MeasureString(buttontext, tsbtn.Font);
                        tsbtn.Width = (int)tsLabelSz.Width;
                        tsbtn.Click += new EventHandler(reportButton_click);
                        titems[j] = tsbtn;
                    }

                    this.tSIBtnDirectPrint.Items = titems;
                }
                else
                {
                    this.tSIBtnDirectPrint.DropDown = false;
                    this.tSIBtnDirectPrint.Click += new EventHandler(tsIBtnDirectPrint_Click);
                }
            }

            #endregion 

            #region 子菜单按钮

            IERPButton btn = (IERPButton)_apter.GetButtonInAll("PreviewReport");
            if (btn == null)
            {
                // Returning here is the same as skipping the preview section, since it is the last
                // part of the method.
                return;
            }

            if (_btns.ContainsKey(btn))
            {
                List<IERPButton> previewBTN = _btns[btn];
                if (_reportBtns.ContainsKey("PreviewReport"))
                {
                    _reportBtns["PreviewReport"] = previewBTN;
                }
                else
                {
                    _reportBtns.Add("PreviewReport", previewBTN);
                }

                ToolStripButton[] titems = new ToolStripButton[previewBTN.Count];
                int count = previewBTN.Count;
                for ( int j = 0 ; j < count ; j++ )
                {
                    string buttontext = previewBTN[j].Text;
                    string buttonname = "PreviewReport_" + buttontext;
                    ToolStripButton tsbtn = new ToolStripButton(buttontext);
                    tsbtn.Name = buttonname;
                    SizeF tsLabelSz = Graphics.FromHwnd(this.Handle).MeasureString(buttontext, tsbtn.Font);
                    tsbtn.Width = (int)tsLabelSz.Width;
                    tsbtn.Click += new EventHandler(reportButton_click);
                    titems[j] = tsbtn;
                }

                this.tSIBtnPrintPage.Items = titems;
            }
            else
            {
                this.tSIBtnPrintPage.DropDown = false;
                this.tSIBtnPrintPage.Click += new EventHandler(tsIBtnPrintPage_Click);
            }

            #endregion
        }

        /// <summary>
        /// Splits the clicked item's name at its first underscore into the action key and the child
        /// text. It then clicks the first child button under that key whose text matches. For
        /// "PreviewReport_A4_Wide" the key is "PreviewReport" and the text is "A4_Wide", so child
        /// texts with underscores still match. When two children share a text, only the first is
        /// clicked.
        /// </summary>
        private void reportButton_click(object sender, EventArgs e)
        {
            try
            {
                string name = (sender as ToolStripButton).Name;
                int index = name.IndexOf("_");
                if (index >= 0)
                {
                    string strPre = name.Substring(0, index);
                    string strSuf = name.Substring(index + 1);
                    if (_reportBtns.ContainsKey(strPre))
                    {
                        foreach (IERPButton mntItem in _reportBtns[strPre])
                        {
                            if (mntItem.Text == strSuf)
                            {
                                mntItem.PerformClick();
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Sizes the state panel to 40 percent of the page width; a 780-wide page gives 312.
        /// </summary>
        private void ResizeStatePanel(object e, EventArgs o)
        {
            this._stateObj.Width = Convert.ToInt32(this.Width * 0.4f);
        }

        #endregion

        /// <summary>
        /// Wires the fixed buttons' click handlers after the designer controls exist.
        /// tsIBtnReportConfig and tsbtnReportTemplateConfig2 share one handler, so both perform
        /// "ReportTemplateConfig2". The print and preview buttons are wired later, in
        /// LoadReportButtons.
        /// </summary>
        public CustomerSalesAmount4Month_q()
        {
            this.InitializeComponent();

            base.Load += new EventHandler(Page_Load);

            this.tSIBtnFieldShow.Click += new EventHandler(this.tsIBtnShowField_Click);
            this.tSIBtnTax.Click += new EventHandler(this.tsIBtnTax_Click);
            this.pnlQuery.SizeChanged += new EventHandler(this.pnlQuery_SizeChanged);

            tSIBtnMSChart.Click += new EventHandler(tsIBtnMSChart_Click);
            tsIBtnClose.Click += new EventHandler(tsIBtnClose_Click);

            tsIBtnReportConfig.Click += new EventHandler(tsIBtnReportConfig_Click);

            this.tsbtnReportTemplateConfig2.Click += new EventHandler(tsIBtnReportConfig_Click);

            this.tsbtnReportTemplateConfig1.Click += new EventHandler(tsbtnReportTemplateConfig1_Click);
            this.tsbtnGenReportTemp.Click += new EventHandler(tsIBtnGenReportTemp_Click);
            this.tSIBtnFilter.Click += new EventHandler(tsIBtnFilter_Click);
            this.tsIBtnRefresh.Click += new EventHandler(tsIBtnRefresh_Click);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Creates and places the designer controls. The field pnlQuery has the control Name
        /// "pnlButtonNew" and the field pnlQueryButtons has the Name "pnlQuery". Resource images
        /// are looked up by these Name strings, so renaming a Name breaks its image lookup. The
        /// closing SetChildIndex calls bring pnlButton, pnlTitle and then pnlQuery to the front of
        /// the page's z-order, in that order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerSalesAmount4Month_q));
            this.pnlQuery = new System.Windows.Forms.Panel();
            this.btnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.tsIBtnMore = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.tsIBtnReportConfig = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.tSIBtnPrintPage = new ZalveZa.Controls.TSImageButtonNew();
            this.tSIBtnDirectPrint = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQueryButtons = new ZalveZa.Controls.TSButtonPanel();
            this.tSIBtnMSChart = new ZalveZa.Controls.TSImageButtonNew();
            this.tsIBtnClose = new ZalveZa.Controls.TSImageButtonNew();
            this.tSIBtnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.tSIBtnTax = new ZalveZa.Controls.TSImageButtonNew();
            this.tslineShape = new ZalveZa.Controls.TSDoubleLineShape();
            this.tSIBtnFilter = new ZalveZa.Controls.TSImageButtonNew();
            this.tsIBtnRefresh = new ZalveZa.Controls.TSImageButtonNew();
            this.tslineShape2 = new ZalveZa.Controls.TSDoubleLineShape();
            this.pnlQuery.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlQueryButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(780, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(780, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlQuery.Controls.Add(this.btnRight);
            this.pnlQuery.Controls.Add(this.btnLeft);
            this.pnlQuery.Controls.Add(this.pnlMore);
            this.pnlQuery.Controls.Add(this.pnlBillPrint);
            this.pnlQuery.Controls.Add(this.pnlQueryButtons);
            this.pnlQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQuery.Location = new System.Drawing.Point(0, 84);
            this.pnlQuery.Name = "pnlButtonNew";
            this.pnlQuery.Size = new System.Drawing.Size(780, 89);
            this.pnlQuery.TabIndex = 12;
            // 
            // btnTurnRight
            // 
            this.btnRight.Location = new System.Drawing.Point(579, 0);
            this.btnRight.Name = "btnTurnRight";
            this.btnRight.Size = new System.Drawing.Size(12, 87);
            this.btnRight.TabIndex = 7;
            this.btnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnLeft.Name = "btnTurnLeft";
            this.btnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnLeft.TabIndex = 6;
            this.btnLeft.Text = "tsTurnButton1";
            this.btnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.tsIBtnMore);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(505, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnMoreNew
            // 
            this.tsIBtnMore.BackColor = System.Drawing.Color.Transparent;
            this.tsIBtnMore.ButtomText = "";
            this.tsIBtnMore.ButtonStyle = 0;
            this.tsIBtnMore.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tsIBtnMore.DropDown = true;
            this.tsIBtnMore.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tsIBtnMore.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.tsIBtnMore.Items = null;
            this.tsIBtnMore.Location = new System.Drawing.Point(3, 2);
            this.tsIBtnMore.Name = "btnMoreNew";
            this.tsIBtnMore.Size = new System.Drawing.Size(48, 58);
            this.tsIBtnMore.TabIndex = 0;
            this.tsIBtnMore.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.tsIBtnReportConfig);
            this.pnlBillPrint.Controls.Add(this.tSIBtnPrintPage);
            this.pnlBillPrint.Controls.Add(this.tSIBtnDirectPrint);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(338, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnReportConfigNew
            // 
            this.tsIBtnReportConfig.BackColor = System.Drawing.Color.Transparent;
            this.tsIBtnReportConfig.ButtomText = "";
            this.tsIBtnReportConfig.ButtonStyle = 0;
            this.tsIBtnReportConfig.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tsIBtnReportConfig.DropDown = true;
            this.tsIBtnReportConfig.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tsIBtnReportConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.tsIBtnReportConfig.Items = new System.Windows.Forms.ToolStripButton[] {
                this.tsbtnGenReportTemp,
                this.tsbtnReportTemplateConfig1,
                this.tsbtnReportTemplateConfig2};
            this.tsIBtnReportConfig.Location = new System.Drawing.Point(103, 2);
            this.tsIBtnReportConfig.Name = "btnReportConfigNew";
            this.tsIBtnReportConfig.Size = new System.Drawing.Size(58, 58);
            this.tsIBtnReportConfig.TabIndex = 4;
            this.tsIBtnReportConfig.UseVisualStyleBackColor = true;
            // 
            // tsbtnGenReportTemp
            // 
            this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
            this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
            this.tsbtnGenReportTemp.Text = "";
            // 
            // tsbtnReportTemplateConfig1
            // 
            this.tsbtnReportTemplateConfig1.Name = "tsbtnReportTemplateConfig1";
            this.tsbtnReportTemplateConfig1.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig1.Text = "";
            // 
            // tsbtnReportTemplateConfig2
            // 
            this.tsbtnReportTemplateConfig2.Name = "tsbtnReportTemplateConfig2";
            this.tsbtnReportTemplateConfig2.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig2.Text = "";
            // 
            // btnPreviewNew
            // 
            this.tSIBtnPrintPage.BackColor = System.Drawing.Color.Transparent;
            this.tSIBtnPrintPage.ButtomText = "";
            this.tSIBtnPrintPage.ButtonStyle = 0;
            this.tSIBtnPrintPage.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tSIBtnPrintPage.DropDown = true;
            this.tSIBtnPrintPage.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tSIBtnPrintPage.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.tSIBtnPrintPage.Items = null;
            this.tSIBtnPrintPage.Location = new System.Drawing.Point(53, 2);
            this.tSIBtnPrintPage.Name = "btnPreviewNew";
            this.tSIBtnPrintPage.Size = new System.Drawing.Size(48, 58);
            this.tSIBtnPrintPage.TabIndex = 1;
            this.tSIBtnPrintPage.Text = "tsImageButtonNew1";
            this.tSIBtnPrintPage.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.tSIBtnDirectPrint.BackColor = System.Drawing.Color.Transparent;
            this.tSIBtnDirectPrint.ButtomText = "";
            this.tSIBtnDirectPrint.ButtonStyle = 0;
            this.tSIBtnDirectPrint.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tSIBtnDirectPrint.DropDown = true;
            this.tSIBtnDirectPrint.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tSIBtnDirectPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.tSIBtnDirectPrint.Items = null;
            this.tSIBtnDirectPrint.Location = new System.Drawing.Point(3, 2);
            this.tSIBtnDirectPrint.Name = "btnPrintNew";
            this.tSIBtnDirectPrint.Size = new System.Drawing.Size(48, 58);
            this.tSIBtnDirectPrint.TabIndex = 0;
            this.tSIBtnDirectPrint.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQueryButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlQueryButtons.Controls.Add(this.tslineShape2);
            this.pnlQueryButtons.Controls.Add(this.tSIBtnMSChart);
            this.pnlQueryButtons.Controls.Add(this.tsIBtnClose);
            this.pnlQueryButtons.Controls.Add(this.tSIBtnFieldShow);
            this.pnlQueryButtons.Controls.Add(this.tSIBtnTax);
            this.pnlQueryButtons.Controls.Add(this.tslineShape);
            this.pnlQueryButtons.Controls.Add(this.tSIBtnFilter);
            this.pnlQueryButtons.Controls.Add(this.tsIBtnRefresh);
            this.pnlQueryButtons.IsMouseEnter = false;
            this.pnlQueryButtons.Location = new System.Drawing.Point(15, 2);
            this.pnlQueryButtons.Name = "pnlQuery";
            this.pnlQueryButtons.PanelText = "";
            this.pnlQueryButtons.Size = new System.Drawing.Size(320, 81);
            this.pnlQueryButtons.TabIndex = 0;
            // 
            // btnSetMSChartNew
            // 
            this.tSIBtnMSChart.BackColor = System.Drawing.Color.Transparent;
            this.tSIBtnMSChart.ButtomText = "";
            this.tSIBtnMSChart.ButtonStyle = 0;
            this.tSIBtnMSChart.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tSIBtnMSChart.DropDown = false;
            this.tSIBtnMSChart.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tSIBtnMSChart.Image = ((System.Drawing.Image)(resources.GetObject("btnSetMSChartNew.Image")));
            this.tSIBtnMSChart.Items = null;
            this.tSIBtnMSChart.Location = new System.Drawing.Point(259, 2);
            this.tSIBtnMSChart.Name = "btnSetMSChartNew";
            this.tSIBtnMSChart.Size = new System.Drawing.Size(58, 58);
            this.tSIBtnMSChart.TabIndex = 8;
            this.tSIBtnMSChart.Text = "tsImageButtonNew1";
            this.tSIBtnMSChart.UseVisualStyleBackColor = true;
            // 
            // btnCloseNew
            // 
            this.tsIBtnClose.BackColor = System.Drawing.Color.Transparent;
            this.tsIBtnClose.ButtomText = "";
            this.tsIBtnClose.ButtonStyle = 0;
            this.tsIBtnClose.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tsIBtnClose.DropDown = false;
            this.tsIBtnClose.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tsIBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseNew.Image")));
            this.tsIBtnClose.Items = null;
            this.tsIBtnClose.Location = new System.Drawing.Point(3, 2);
            this.tsIBtnClose.Name = "btnCloseNew";
            this.tsIBtnClose.Size = new System.Drawing.Size(48, 58);
            this.tsIBtnClose.TabIndex = 7;
            this.tsIBtnClose.Text = "tsImageButtonNew1";
            this.tsIBtnClose.UseVisualStyleBackColor = true;
            // 
            // btnFieldShow
            // 
            this.tSIBtnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.tSIBtnFieldShow.ButtomText = "";
            this.tSIBtnFieldShow.ButtonStyle = 1;
            this.tSIBtnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tSIBtnFieldShow.DropDown = false;
            this.tSIBtnFieldShow.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tSIBtnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.tSIBtnFieldShow.Items = null;
            this.tSIBtnFieldShow.Location = new System.Drawing.Point(168, 27);
            this.tSIBtnFieldShow.Name = "btnFieldShow";
            this.tSIBtnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.tSIBtnFieldShow.TabIndex = 6;
            this.tSIBtnFieldShow.Text = "tsImageButtonNew2";
            this.tSIBtnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.tSIBtnTax.BackColor = System.Drawing.Color.Transparent;
            this.tSIBtnTax.ButtomText = "";
            this.tSIBtnTax.ButtonStyle = 1;
            this.tSIBtnTax.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tSIBtnTax.DropDown = false;
            this.tSIBtnTax.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tSIBtnTax.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.tSIBtnTax.Items = null;
            this.tSIBtnTax.Location = new System.Drawing.Point(168, 2);
            this.tSIBtnTax.Name = "btnBillTaxis";
            this.tSIBtnTax.Size = new System.Drawing.Size(85, 22);
            this.tSIBtnTax.TabIndex = 5;
            this.tSIBtnTax.Text = "tsImageButtonNew1";
            this.tSIBtnTax.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.tslineShape.Line1Color = System.Drawing.Color.White;
            this.tslineShape.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.tslineShape.Location = new System.Drawing.Point(103, 5);
            this.tslineShape.Name = "lineShape1";
            this.tslineShape.Size = new System.Drawing.Size(2, 52);
            this.tslineShape.TabIndex = 4;
            this.tslineShape.Text = "tsDoubleLineShape1";
            // 
            // btnFilterNew
            // 
            this.tSIBtnFilter.BackColor = System.Drawing.Color.Transparent;
            this.tSIBtnFilter.ButtomText = "";
            this.tSIBtnFilter.ButtonStyle = 0;
            this.tSIBtnFilter.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tSIBtnFilter.DropDown = false;
            this.tSIBtnFilter.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tSIBtnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.tSIBtnFilter.Items = null;
            this.tSIBtnFilter.Location = new System.Drawing.Point(107, 2);
            this.tSIBtnFilter.Name = "btnFilterNew";
            this.tSIBtnFilter.Size = new System.Drawing.Size(58, 58);
            this.tSIBtnFilter.TabIndex = 1;
            this.tSIBtnFilter.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.tsIBtnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.tsIBtnRefresh.ButtomText = "";
            this.tsIBtnRefresh.ButtonStyle = 0;
            this.tsIBtnRefresh.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.tsIBtnRefresh.DropDown = false;
            this.tsIBtnRefresh.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.tsIBtnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.tsIBtnRefresh.Items = null;
            this.tsIBtnRefresh.Location = new System.Drawing.Point(53, 2);
            this.tsIBtnRefresh.Name = "btnRefreshNew";
            this.tsIBtnRefresh.Size = new System.Drawing.Size(48, 58);
            this.tsIBtnRefresh.TabIndex = 0;
            this.tsIBtnRefresh.UseVisualStyleBackColor = true;
            // 
            // lineShape2
            // 
            this.tslineShape2.Line1Color = System.Drawing.Color.White;
            this.tslineShape2.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.tslineShape2.Location = new System.Drawing.Point(255, 5);
            this.tslineShape2.Name = "lineShape2";
            this.tslineShape2.Size = new System.Drawing.Size(2, 52);
            this.tslineShape2.TabIndex = 9;
            this.tslineShape2.Text = "tsDoubleLineShape1";
            // 
            // CustomerSalesAmount4Month_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlQuery);
            this.Name = "CustomerSalesAmount4Month_q";
            this.Size = new System.Drawing.Size(780, 577);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlQuery, 0);
            this.pnlQuery.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlQueryButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Holds designer components; Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The outer strip that pnlQuery_SizeChanged lays out and that holds the scroll buttons and
        /// the three button groups.
        /// </summary>
        private System.Windows.Forms.Panel pnlQuery;
        private ZalveZa.Controls.TSTurnButton btnRight;
        private ZalveZa.Controls.TSTurnButton btnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew tsIBtnMore;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        private ZalveZa.Controls.TSImageButtonNew tsIBtnReportConfig;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private ZalveZa.Controls.TSImageButtonNew tSIBtnPrintPage;
        private ZalveZa.Controls.TSImageButtonNew tSIBtnDirectPrint;
        /// <summary>
        /// The query button group; ApplyCriteriaSettings narrows it when the sort and
        /// field-selection column is removed.
        /// </summary>
        private ZalveZa.Controls.TSButtonPanel pnlQueryButtons;
        private ZalveZa.Controls.TSImageButtonNew tSIBtnMSChart;
        private ZalveZa.Controls.TSImageButtonNew tsIBtnClose;
        private ZalveZa.Controls.TSImageButtonNew tSIBtnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew tSIBtnTax;
        private ZalveZa.Controls.TSDoubleLineShape tslineShape;
        private ZalveZa.Controls.TSImageButtonNew tSIBtnFilter;
        private ZalveZa.Controls.TSImageButtonNew tsIBtnRefresh;
        private ZalveZa.Controls.TSDoubleLineShape tslineShape2;
    }
}
