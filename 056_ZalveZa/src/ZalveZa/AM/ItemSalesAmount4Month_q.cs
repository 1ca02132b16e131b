/*
 * Runs the monthly item-sales query page by building its toolbar at load time and sending button
 * clicks to the presentation query object. The base class calls OnGetPresentationQuery and
 * OnGetAdapterButton, which store presentationQuery and adapterButton; the load-time setup and
 * every click handler read those fields. On load, InitToolStrip fills the "more" dropdown from
 * button configuration rows, InitPageButton builds the print and preview menus from child buttons,
 * and InitPageLayout hides the sort and field buttons based on business-object settings. Dynamic
 * buttons carry an action or group name in their Name, and the click handlers parse it back out.
 * When the toolbar panel is resized, its buttons are shifted and the turn buttons are shown if
 * they no longer fit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AM;
using ZalveZa.AM.Adapter;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.ConfigData;
using ZalveZa.AM.Presentation;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using SalesGridPages;

namespace ZalveZa.AM
{
	/// <summary>
	/// 物料月度销售情况统计查询页面
	/// </summary>
	public partial class ItemSalesAmount4Month_q : UIQueryPerm
	{

        #region 初始化页面
        /* 初始化页面工具栏 */
        private void ItemSalesAmount4Month_q_Load(object sender, EventArgs e)
        {
            // The three setup steps run in order inside one try, so an exception in one step skips
            // the steps after it and goes to WinFunction.DealWithError.
            try
            {
                InitToolStrip();
                InitPageButton();
                InitPageLayout();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 工具栏尺寸变化
        /* 工具栏宽度不足时显示左右翻页按钮并重新排列按钮 */
        private void pnl公共工具栏_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // totalWidth adds each counted control's width plus one buttonSpacing, then one
                // more spacing at the end. With buttonSpacing 3 and visible widths 256 and 164,
                // that is 256+3+164+3+3 = 429. minLeft records the leftmost X among those
                // controls.
                int totalWidth = 0;
                // Starts high so that the first counted control's X replaces it.
                int minLeft = 9999;
                foreach (Control control in this.pnl公共工具栏.Controls)
                {
                    if (!control.Visible)
                        continue;
                    // Turn buttons are left out of the width total and are never shifted, so they
                    // keep their own positions.
                    if (control.GetType() == typeof(TSTurnButton))
                        continue;
                    totalWidth += control.Width + buttonSpacing;
                    int left = control.Location.X;
                    if (minLeft > left)
                        minLeft = left;
                }
                totalWidth += buttonSpacing;

                // In the overflow case the offset moves the leftmost visible control to just right
                // of the left turn button. If that button is 12 wide, spacing is 3 and minLeft is
                // 15, the offset is 12+3-15 = 0. The shift loop has no Visible check, so hidden
                // controls move by the same amount and keep their relative positions.
                if (totalWidth > this.pnl公共工具栏.Width)
                {
                    this.ucTurnButton1.Visible = true;
                    this.ucTurnButton2.Visible = true;
                    this.ucTurnButton1.BringToFront();
                    this.ucTurnButton2.BringToFront();
                    // Pins the right turn button to the panel's right edge at the current width.
                    this.ucTurnButton2.Location = new Point(this.pnl公共工具栏.Width - this.ucTurnButton2.Width, 0);
                    int offset = this.ucTurnButton1.Width + buttonSpacing - minLeft;
                    foreach (Control control in this.pnl公共工具栏.Controls)
                    {
                        if (control.GetType() == typeof(TSTurnButton))
                            continue;
                        control.Location = new Point(control.Location.X + offset, control.Location.Y);
                    }
                }
                else
                {
                    this.ucTurnButton1.Visible = false;
                    this.ucTurnButton2.Visible = false;
                    // When everything fits, the leftmost visible control moves to X =
                    // buttonSpacing and all non-turn controls shift by the same amount.
                    int offset = buttonSpacing - minLeft;
                    foreach (Control control in this.pnl公共工具栏.Controls)
                    {
                        if (control.GetType() == typeof(TSTurnButton))
                            continue;
                        control.Location = new Point(control.Location.X + offset, control.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region InitToolStrip (初始化ToolStrip)
        /* 初始化ToolStrip*/
        private void InitToolStrip()
        {
            // With no adapter, pnlMore keeps the visibility set in the designer.
            if (adapterButton == null)
                return;
            DataView buttonView = adapterButton.ButtonConfigTable.DefaultView;
            // Keeps rows whose Visible is non-null and nonzero, and drops actions that already
            // have a fixed button on this page. The filter is set on the table's shared
            // DefaultView, so it stays in effect for any other reader of that view.
            buttonView.RowFilter =
                "isnull(Visible,0)<>0 and MTButtonText not like '\\' and " +
                "( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and " +
                "MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' " +
                "and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' " +
                "and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' " +
                "and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' " +
                "and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' ) ";
            // ToTable copies only the filtered rows, so the loop index matches the array index.
            DataTable otherButtonDataTable = buttonView.ToTable();
            if (otherButtonDataTable.Rows.Count > 0)
            {
                ToolStripButton[] otherButtons = new ToolStripButton[otherButtonDataTable.Rows.Count];
                int count = otherButtonDataTable.Rows.Count;
                for (int index = 0; index < count; index++)//循环使用的下标
                {
                    DataRow row = otherButtonDataTable.Rows[index];
                    string MenuButtonText = row["MTButtonText"].ToString().TrimEnd();
                    string menuButtonAction = row["MTButtonAction"].ToString().TrimEnd();
                    ToolStripButton tsb = new ToolStripButton(MenuButtonText);
                    // Sizes each item to its measured text width. Reading Handle needs the form's
                    // window handle, which is created if it does not exist yet.
                    SizeF size = Graphics.FromHwnd(this.Handle).MeasureString(MenuButtonText, tsb.Font);
                    tsb.Width = (int)size.Width;
                    // The 7-character prefix "Button_" is later removed by tsb_Roller_Click with
                    // Substring(7). For example, "Button_Export" is sent as the action "Export".
                    tsb.Name = "Button_" + menuButtonAction;
                    tsb.Click += new EventHandler(tsb_Roller_Click);
                    otherButtons[index] = tsb;
                }
                // The "more" panel appears only when at least one extra button survived the
                // filter.
                this.pnlMore.Visible = true;
                this.tsbtnMore.Items = otherButtons;
            }
            else
            {
                this.pnlMore.Visible = false;
            }
        }
        #endregion

        #region InitPageButton 初始化页面功能按钮
        private void InitPageButton()
        {
            // Maps each parent button to its child buttons; a parent with children becomes a
            // dropdown below.
            Dictionary<IERPButton, List<IERPButton>> buttons = adapterButton.GetDictChildButtons;
            IERPButton DirectPrint = (IERPButton)adapterButton.GetButtonInAll("DirectPrint");

            //直接打印按钮
            if (DirectPrint != null)
            {
                // Each child becomes a menu item named "DirectPrint_" plus its text. The child
                // list is stored under "DirectPrint" in printButtonGroups so TsbReport_Click can
                // find the matching button. Assigning the entry when the key exists keeps one list
                // per group.
                if (buttons.ContainsKey(DirectPrint))
                {
                    List<IERPButton> printMenuHeader = buttons[DirectPrint];
                    if (printButtonGroups.ContainsKey("DirectPrint"))
                    {
                        printButtonGroups["DirectPrint"] = printMenuHeader;
                    }
                    else
                    {
                        printButtonGroups.Add("DirectPrint", printMenuHeader);
                    }
                    ToolStripButton[] printButtons = new ToolStripButton[printMenuHeader.Count];
                    int printLength = printMenuHeader.Count;
                    for (int index = 0; index < printLength; index++)
                    {
                        string printButtonText = (string)printMenuHeader[index].Text;
                        string printButtonName = "DirectPrint_" + printButtonText;
                        ToolStripButton tsb1 = new ToolStripButton(printButtonText);
                        tsb1.Name = printButtonName;
                        SizeF size = Graphics.FromHwnd(this.Handle).MeasureString(printButtonText, tsb1.Font);
                        tsb1.Width = (int)size.Width;
                        tsb1.Click += TsbReport_Click;
                        printButtons[index] = tsb1;
                    }
                    tsbtnPrint.Items = printButtons;
                }
                else
                {
                    // With no child buttons the print button is a plain button that sends the
                    // DirectPrint action directly.
                    tsbtnPrint.DropDown = false;
                    tsbtnPrint.Click += new EventHandler(btnDirectPrint_Click);
                }
            }

            //打印预览按钮
            IERPButton PreviewReport = (IERPButton)adapterButton.GetButtonInAll("PreviewReport");
            // Returning here skips only the preview setup, because the print button has already
            // been set up.
            if (PreviewReport == null)
                return;
            if (buttons.ContainsKey(PreviewReport))
            {
                List<IERPButton> reportMenuHeader = buttons[PreviewReport];
                if (printButtonGroups.ContainsKey("PreviewReport"))
                {
                    printButtonGroups["PreviewReport"] = reportMenuHeader;
                }
                else
                {
                    printButtonGroups.Add("PreviewReport", reportMenuHeader);
                }
                ToolStripButton[] reportButtons = new ToolStripButton[reportMenuHeader.Count];
                int ReportLength = reportMenuHeader.Count;
                for (int index = 0; index < ReportLength; index++)
                {
                    string reportButtonText = (string)reportMenuHeader[index].Text;
                    string reportButtonName = "PreviewReport_" + reportButtonText;
                    ToolStripButton tsb1 = new ToolStripButton(reportButtonText);
                    tsb1.Name = reportButtonName;
                    SizeF size = Graphics.FromHwnd(this.Handle).MeasureString(reportButtonText, tsb1.Font);
                    tsb1.Width = (int)size.Width;
                    tsb1.Click += TsbReport_Click;
                    reportButtons[index] = tsb1;
                }
                tsbtnPreview.Items = reportButtons;
            }
            else
            {
                tsbtnPreview.DropDown = false;
                tsbtnPreview.Click += new EventHandler(btnPreviewReport_Click);
            }
        }

        /// <summary>
        /// Splits the item Name at the first underscore, so "DirectPrint_Monthly_A" gives group
        /// "DirectPrint" and text "Monthly_A". It then clicks the first stored child with that
        /// text. If no text matches, nothing happens, and duplicate texts resolve to the first one.
        /// </summary>
        private void TsbReport_Click(object sender, EventArgs e)
        {
            try
            {
                string buttonName = (sender as ToolStripButton).Name;
                int separatorIndex = buttonName.IndexOf("_");
                if (separatorIndex >= 0)
                {
                    string groupName = buttonName.Substring(0, separatorIndex);
                    string reportText = buttonName.Substring(separatorIndex + 1);
                    if (printButtonGroups.ContainsKey(groupName))
                    {
                        foreach (IERPButton button in printButtonGroups[groupName])
                        {
                            if ((string)button.Text != reportText)
                                continue;
                            button.PerformClick();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region InitPageLayout 根据业务对象配置隐藏排序及字段显示按钮
        private void InitPageLayout()
        {
            // A missing or blank "_BizObjID" becomes 0, and 0 leaves the layout unchanged.
            // Non-numeric text makes Convert.ToInt32 throw, which the load handler catches.
            string bizObjID = "";
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                bizObjID = this.PageParms["_BizObjID"].ToString().TrimEnd();
            }
            string result;
            if (bizObjID == "")
            {
                result = "0";
            }
            else
            {
                result = bizObjID;
            }
            int bizObjIDValue = Convert.ToInt32(result);
            if (bizObjIDValue == 0)
                return;

            // Only the first row of the returned table is read.
            DataTable bizObjDataTable = (DataTable)RequestBizObjData.Request(bizObjIDValue, "_BizObj");
            if (bizObjDataTable.Rows.Count <= 0)
                return;

            int hideSort = 0;
            int hideResult = 0;
            hideSort = Convert.ToInt32(bizObjDataTable.Rows[0]["CriteriaPageHideSort"]);
            hideResult = Convert.ToInt32(bizObjDataTable.Rows[0]["CriteriaPageHideResult"]);
            int offset = 0;
            // Only when both flags are set does offset become nonzero: tsbtnTaxis width plus
            // buttonGapX, for example 85+buttonGapX with the designer width. The three statements
            // at the end then shrink pnlQuery and slide the print and "more" panels left by that
            // amount. When only sort is hidden, the field button moves up into the sort button's
            // slot, from Y 27 up by the height 22 plus buttonGapY, and the width stays the same.
            if (hideSort != 0 && hideResult != 0)
            {
                this.tsbtnTaxis.Visible = false;
                this.tsbtnFieldShow.Visible = false;
                offset = this.tsbtnTaxis.Width + buttonGapX;
            }
            else if (hideSort != 0)
            {
                this.tsbtnTaxis.Visible = false;
                this.tsbtnFieldShow.Location = new Point(this.tsbtnFieldShow.Location.X,
                    this.tsbtnFieldShow.Location.Y - this.tsbtnTaxis.Height - buttonGapY);
            }
            else if (hideResult != 0)
            {
                this.tsbtnFieldShow.Visible = false;
            }
            this.pnlQuery.Width = this.pnlQuery.Width - offset;
            this.pnlBillPrint.Location = new Point(this.pnlBillPrint.Location.X - offset, this.pnlBillPrint.Location.Y);
            this.pnlMore.Location = new Point(this.pnlMore.Location.X - offset, this.pnlMore.Location.Y);
        }
        #endregion

        #region		工具栏按钮点击事件【打开、新增、返回等等】
        /// <summary>
        /// 工具栏按钮点击事件【打开、新增、返回等等】
        /// </summary>
        /// <param name="sender">产生该事件的控件引用</param>
        /// <param name="e">参数</param>
        private void tsb_Roller_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes the "Button_" prefix added in InitToolStrip. A Name shorter than 7
                // characters throws, and DealWithError handles it.
                string ribbonButtonActionList = (sender as ToolStripButton).Name.Substring(7);
                presentationQuery.PerformAction(ribbonButtonActionList);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region 安全控制相关
        /* FormID 设置为物料月度销售情况统计查询界面的的FormID */
        protected override Type AdapterCriteriaType
        {
            // These three overrides give the base class the criteria adapter type, the result grid
            // page type and the presentation query type that this page uses.
            get { return typeof(ItemSalesAmount4Month_Criteria); }
        }
        protected override Type AdapterResultType
        {
            get { return typeof(SalesAmountGridPage); }
        }
        protected override Type PresentationQueryType
        {
            get { return typeof(ItemSalesAmount4Month_Query); }
        }
        #endregion

        #region 必须覆盖的虚拟函数
        /// <summary>
        /// Keeps the created query in presentationQuery, which every click handler calls into.
        /// </summary>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            presentationQuery = new ItemSalesAmount4Month_Query(this.PageParms, this.Controls);//将参数传到表示层
            return presentationQuery;
        }
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The as-cast leaves adapterButton null when the base returns some other adapter type;
            // InitToolStrip returns early in that case.
            adapterButton = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return adapterButton;
        }
        #endregion

        #region 析构函数释放资源
        protected override void Dispose(bool disposing)
        {
            // bizObject is disposed only on explicit disposal, before the base releases the form's
            // controls.
            if(disposing == true)
            {
                if(bizObject != null)
                {
                    bizObject.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }
        #endregion

        #region 控件事件及方法

        /// <summary>
        /// This handler and the ones below each send a fixed action name to
        /// presentationQuery.PerformAction and report any exception through DealWithError.
        /// </summary>
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //页面关闭方法
        private void CloseForm(object sender, EventArgs e)
        {
            // Closes the page; the method matches the EventHandler signature, so it can be
            // attached to a button's click event.
            this.Close();
        }

        private void btnReportTemplateConfig2_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("ReportTemplateConfig2");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnReportTemplateConfig1_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("ReportTemplateConfig1");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("GenReportTemp");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshForm(object sender, EventArgs e)
        {
            //刷新界面
            ZalveZa.PageCommon.CommonHelper.SysLog("查询分析","操作", "查询分析_物料月度销售情况统计表_刷新","查询分析物料月度销售情况统计表中界面进行刷新操作");
            // Writes the log entry first, then reruns the query. Unlike the other handlers, this
            // one does not catch exceptions itself.
            presentationQuery.PerformQuery();
        }

        /// <summary>
        /// InitPageButton attaches this handler when the preview button has no child buttons.
        /// </summary>
        private void btnPreviewReport_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// InitPageButton attaches this handler when the print button has no child buttons.
        /// </summary>
        private void btnDirectPrint_Click(object sender, EventArgs e)
        {
            try
            {
                presentationQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion


        #region 主UI部分(等待系统自动生成)

		#region Windows 窗体设计器生成的代码
		#region InitializeComponent
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemSalesAmount4Month_q));
            this.pnl公共工具栏 = new System.Windows.Forms.Panel();
            this.ucTurnButton2 = new ZalveZa.Controls.TSTurnButton();
            this.ucTurnButton1 = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.tsbtnMore = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.tsbtnReportConfig = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPreview = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnPrint = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.tsbtnClose = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.tsDoubleLineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.tsbtnFilter = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnRefresh = new ZalveZa.Controls.TSImageButtonNew();
            this.pnl公共工具栏.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonNew
            // 
            this.pnl公共工具栏.BackColor = System.Drawing.Color.Transparent;
            this.pnl公共工具栏.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnl公共工具栏.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnl公共工具栏.Controls.Add(this.ucTurnButton2);
            this.pnl公共工具栏.Controls.Add(this.ucTurnButton1);
            this.pnl公共工具栏.Controls.Add(this.pnlMore);
            this.pnl公共工具栏.Controls.Add(this.pnlBillPrint);
            this.pnl公共工具栏.Controls.Add(this.pnlQuery);
            this.pnl公共工具栏.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl公共工具栏.Location = new System.Drawing.Point(0, 84);
            this.pnl公共工具栏.Name = "pnlButtonNew";
            this.pnl公共工具栏.Size = new System.Drawing.Size(793, 89);
            this.pnl公共工具栏.TabIndex = 14;
            // 
            // ucTurnButton2
            // 
            this.ucTurnButton2.Location = new System.Drawing.Point(579, 0);
            this.ucTurnButton2.Name = "btnTurnRight";
            this.ucTurnButton2.Size = new System.Drawing.Size(12, 87);
            this.ucTurnButton2.TabIndex = 7;
            this.ucTurnButton2.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.ucTurnButton2.UseVisualStyleBackColor = true;
            // 
            // ucTurnButton1
            // 
            this.ucTurnButton1.Location = new System.Drawing.Point(0, 0);
            this.ucTurnButton1.Name = "btnTurnLeft";
            this.ucTurnButton1.Size = new System.Drawing.Size(12, 87);
            this.ucTurnButton1.TabIndex = 6;
            this.ucTurnButton1.Text = "tsTurnButton1";
            this.ucTurnButton1.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.ucTurnButton1.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.tsbtnMore);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(441, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // tsbtnMore
            // 
            this.tsbtnMore.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnMore.ButtomText = "";
            this.tsbtnMore.ButtonStyle = 0;
            this.tsbtnMore.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnMore.DropDown = true;
            this.tsbtnMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnMore.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.tsbtnMore.Items = null;
            this.tsbtnMore.Location = new System.Drawing.Point(3, 2);
            this.tsbtnMore.Name = "btnMoreNew";
            this.tsbtnMore.Size = new System.Drawing.Size(48, 58);
            this.tsbtnMore.TabIndex = 0;
            this.tsbtnMore.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.tsbtnReportConfig);
            this.pnlBillPrint.Controls.Add(this.tsbtnPreview);
            this.pnlBillPrint.Controls.Add(this.tsbtnPrint);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(274, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // tsbtnReportConfig
            // 
            this.tsbtnReportConfig.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnReportConfig.ButtomText = "";
            this.tsbtnReportConfig.ButtonStyle = 0;
            this.tsbtnReportConfig.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnReportConfig.DropDown = true;
            this.tsbtnReportConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnReportConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.tsbtnReportConfig.Items = new System.Windows.Forms.ToolStripButton[] {
                this.tsbtnGenReportTemp,
                this.tsbtnReportTemplateConfig1,
                this.tsbtnReportTemplateConfig2};
            this.tsbtnReportConfig.Location = new System.Drawing.Point(103, 2);
            this.tsbtnReportConfig.Name = "btnReportConfigNew";
            this.tsbtnReportConfig.Size = new System.Drawing.Size(58, 58);
            this.tsbtnReportConfig.TabIndex = 4;
            this.tsbtnReportConfig.UseVisualStyleBackColor = true;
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
            // tsbtnPreview
            // 
            this.tsbtnPreview.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnPreview.ButtomText = "";
            this.tsbtnPreview.ButtonStyle = 0;
            this.tsbtnPreview.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnPreview.DropDown = true;
            this.tsbtnPreview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.tsbtnPreview.Items = null;
            this.tsbtnPreview.Location = new System.Drawing.Point(53, 2);
            this.tsbtnPreview.Name = "btnPreviewNew";
            this.tsbtnPreview.Size = new System.Drawing.Size(48, 58);
            this.tsbtnPreview.TabIndex = 1;
            this.tsbtnPreview.Text = "tsImageButtonNew1";
            this.tsbtnPreview.UseVisualStyleBackColor = true;
            // 
            // tsbtnPrint
            // 
            this.tsbtnPrint.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnPrint.ButtomText = "";
            this.tsbtnPrint.ButtonStyle = 0;
            this.tsbtnPrint.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnPrint.DropDown = true;
            this.tsbtnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.tsbtnPrint.Items = null;
            this.tsbtnPrint.Location = new System.Drawing.Point(3, 2);
            this.tsbtnPrint.Name = "btnPrintNew";
            this.tsbtnPrint.Size = new System.Drawing.Size(48, 58);
            this.tsbtnPrint.TabIndex = 0;
            this.tsbtnPrint.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.tsbtnClose);
            this.pnlQuery.Controls.Add(this.tsbtnFieldShow);
            this.pnlQuery.Controls.Add(this.tsbtnTaxis);
            this.pnlQuery.Controls.Add(this.tsDoubleLineShape1);
            this.pnlQuery.Controls.Add(this.tsbtnFilter);
            this.pnlQuery.Controls.Add(this.tsbtnRefresh);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(256, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // tsbtnClose
            // 
            this.tsbtnClose.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnClose.ButtomText = "";
            this.tsbtnClose.ButtonStyle = 0;
            this.tsbtnClose.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnClose.DropDown = false;
            this.tsbtnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseNew.Image")));
            this.tsbtnClose.Items = null;
            this.tsbtnClose.Location = new System.Drawing.Point(3, 2);
            this.tsbtnClose.Name = "btnCloseNew";
            this.tsbtnClose.Size = new System.Drawing.Size(48, 58);
            this.tsbtnClose.TabIndex = 7;
            this.tsbtnClose.Text = "tsImageButtonNew1";
            this.tsbtnClose.UseVisualStyleBackColor = true;
            // 
            // tsbtnFieldShow
            // 
            this.tsbtnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnFieldShow.ButtomText = "";
            this.tsbtnFieldShow.ButtonStyle = 1;
            this.tsbtnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnFieldShow.DropDown = false;
            this.tsbtnFieldShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.tsbtnFieldShow.Items = null;
            this.tsbtnFieldShow.Location = new System.Drawing.Point(168, 27);
            this.tsbtnFieldShow.Name = "btnFieldShow";
            this.tsbtnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.tsbtnFieldShow.TabIndex = 6;
            this.tsbtnFieldShow.Text = "tsImageButtonNew2";
            this.tsbtnFieldShow.UseVisualStyleBackColor = true;
            // 
            // tsbtnTaxis
            // 
            this.tsbtnTaxis.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnTaxis.ButtomText = "";
            this.tsbtnTaxis.ButtonStyle = 1;
            this.tsbtnTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnTaxis.DropDown = false;
            this.tsbtnTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.tsbtnTaxis.Items = null;
            this.tsbtnTaxis.Location = new System.Drawing.Point(168, 2);
            this.tsbtnTaxis.Name = "btnBillTaxis";
            this.tsbtnTaxis.Size = new System.Drawing.Size(85, 22);
            this.tsbtnTaxis.TabIndex = 5;
            this.tsbtnTaxis.Text = "tsImageButtonNew1";
            this.tsbtnTaxis.UseVisualStyleBackColor = true;
            // 
            // tsDoubleLineShape1
            // 
            this.tsDoubleLineShape1.Line1Color = System.Drawing.Color.White;
            this.tsDoubleLineShape1.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.tsDoubleLineShape1.Location = new System.Drawing.Point(103, 5);
            this.tsDoubleLineShape1.Name = "lineShape1";
            this.tsDoubleLineShape1.Size = new System.Drawing.Size(2, 52);
            this.tsDoubleLineShape1.TabIndex = 4;
            this.tsDoubleLineShape1.Text = "tsDoubleLineShape1";
            // 
            // tsbtnFilter
            // 
            this.tsbtnFilter.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnFilter.ButtomText = "";
            this.tsbtnFilter.ButtonStyle = 0;
            this.tsbtnFilter.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnFilter.DropDown = false;
            this.tsbtnFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.tsbtnFilter.Items = null;
            this.tsbtnFilter.Location = new System.Drawing.Point(107, 2);
            this.tsbtnFilter.Name = "btnFilterNew";
            this.tsbtnFilter.Size = new System.Drawing.Size(58, 58);
            this.tsbtnFilter.TabIndex = 1;
            this.tsbtnFilter.UseVisualStyleBackColor = true;
            // 
            // tsbtnRefresh
            // 
            this.tsbtnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.tsbtnRefresh.ButtomText = "";
            this.tsbtnRefresh.ButtonStyle = 0;
            this.tsbtnRefresh.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsbtnRefresh.DropDown = false;
            this.tsbtnRefresh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsbtnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.tsbtnRefresh.Items = null;
            this.tsbtnRefresh.Location = new System.Drawing.Point(53, 2);
            this.tsbtnRefresh.Name = "btnRefreshNew";
            this.tsbtnRefresh.Size = new System.Drawing.Size(48, 58);
            this.tsbtnRefresh.TabIndex = 0;
            this.tsbtnRefresh.UseVisualStyleBackColor = true;
            // 
            // ItemSalesAmount4Month_q
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl公共工具栏);
			this.Name = "ItemSalesAmount4Month_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnl公共工具栏, 0);
            this.pnl公共工具栏.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	
		#endregion
        #endregion
		#endregion
	}
}
