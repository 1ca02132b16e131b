/*
 * Runs the query page's toolbar: when the page is ready it fills the help, More and report
 * dropdowns, and button clicks then become action names for queryPresentation. More items are
 * named "Button_"+action. Report and batch items are named "Key_"+text, and each key's child
 * buttons go into childButtonDict. The two dropdown click handlers undo these names: one strips
 * the prefix, the other splits at the first underscore and clicks the matching child button.
 * SizeChange keeps the panels packed from the left and shows turn buttons when they overflow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Subscription_q : UIQueryPerm
    {
        #region 页面加载
        /// <summary>
        /// 页面就绪时初始化帮助按钮、更多按钮和报表按钮
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Page_PageReady(object sender, UIReadyEventArgs e)
        {
            try
            {
                // All three read state the adapter overrides stored. If any step throws,
                // DealWithError reports it and the later steps are skipped, so a help failure also
                // leaves the More and report dropdowns unbuilt.
                InitializeToolStrip();
                InitializeToolStripButton();
                InitializePanelButton();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 页面尺寸变化事件

        /// <summary>
        /// 页面尺寸变化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SizeChange(object sender, EventArgs e)
        {
            try
            {
                // pnlReveiceWidth sums the widths of the visible panels plus one gap each;
                // dockspace starts at 9999 so the first visible control sets the smallest x.
                int pnlReveiceWidth = 0;
                int dockspace = 9999;
                foreach (Control control in this.pnlButtonNew.Controls)
                {
                    if (!control.Visible) continue;
                    // Turn buttons are left out of both the width total and the smallest x.
                    if (control.GetType() == typeof(TSTurnButton)) continue;

                    pnlReveiceWidth += control.Width + panelLeftSpace;
                    //取按钮的最小横坐标
                    if (dockspace > control.Location.X)
                        dockspace = control.Location.X;
                }

                //按钮总宽度 > pnlButtonNew 时显示翻页按钮
                pnlReveiceWidth = pnlReveiceWidth + panelLeftSpace;
                // Overflow case: both turn buttons are shown on top, and the panels start just
                // past the left turn button.
                if (pnlReveiceWidth > this.pnlButtonNew.Width)
                {
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;
                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();

                    // The right turn button is 12 wide, so it sits at x = pnlButtonNew.Width - 12,
                    // flush with the right edge.
                    this.btnTurnRight.Location = new Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);
                    // The shift moves the leftmost visible panel to x = turn width +
                    // panelLeftSpace. With pnlQuery at x 15 and a 12-wide button, the shift is 12
                    // + panelLeftSpace - 15.
                    int changeWith = this.btnTurnLeft.Width + panelLeftSpace - dockspace;
                    foreach (Control control in this.pnlButtonNew.Controls)
                    {
                        // Every non-turn child moves, hidden ones included, so the spacing between
                        // panels is kept.
                        if (control.GetType() == typeof(TSTurnButton)) continue;
                        control.Location = new Point(control.Location.X + changeWith, control.Location.Y);
                    }
                }
                else
                {
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;

                    // Without overflow the leftmost panel lands at x = panelLeftSpace. A second
                    // call shifts by 0 because dockspace is measured again from the current
                    // positions.
                    int changeWith = panelLeftSpace - dockspace;
                    foreach (Control control in this.pnlButtonNew.Controls)
                    {
                        if (control.GetType() == typeof(TSTurnButton)) continue;
                        control.Location = new Point(control.Location.X + changeWith, control.Location.Y);
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 隐藏更多面板
        /// <summary>
        /// 隐藏更多面板
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pnlButton_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Hides the More panel whenever the pointer leaves the button panel.
                this.pnlMore.Visible = false;
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 按钮事件

        /// <summary>
        /// Each handler below sends one fixed action name to PerformAction. Most of these names
        /// also appear in the exclusion filter of InitializeToolStripButton, so they do not show up
        /// again in the More dropdown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOtherReceiveAmountList_Click(object sender, EventArgs e)
        {
            try
            {
                this.queryPresentation.PerformAction("btnOtherReceiveAmountList");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOtherReceiveAmount_Click(object sender, EventArgs e)
        {
            try
            {
                this.queryPresentation.PerformAction("btnOtherReceiveAmount");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnShowReceive_Click(object sender, EventArgs e)
        {
            try
            {
                // Like its neighbours, any exception from the action is shown through
                // DealWithError instead of escaping the click event.
                this.queryPresentation.PerformAction("btnShowReceive");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnReveiceAmount_Click(object sender, EventArgs e)
        {
            try
            {
                this.queryPresentation.PerformAction("btnReveiceAmount");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnAdvanceReceive_Click(object sender, EventArgs e)
        {
            try
            {
                this.queryPresentation.PerformAction("btnAdvanceReceive");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                // When IsNotAllowProduce returns false, the handler shows its message and returns
                // without dispatching; the other bill operations below are gated the same way.
                if (!this.subscriptionResult.IsNotAllowProduce())
                {
                    WinFunction.ShowErrorMessage("所选订单已允许生产，无法进行发送短信！");
                    return;
                }

                this.queryPresentation.PerformAction("btnSendSMS");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCanCelApprove_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.subscriptionResult.IsNotAllowProduce())
                {
                    WinFunction.ShowErrorMessage("所选订单已允许生产，无法进行取消回传确认！");
                    return;
                }

                // Only the action name and the message differ from btnSendSMS_Click.
                this.queryPresentation.PerformAction("btnCanCelApprove");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AllowProduce_Click(object sender, EventArgs e)
        {
            try
            {
                // This check keeps a second allow-produce request from reaching the query page.
                if (!this.subscriptionResult.IsNotAllowProduce())
                {
                    WinFunction.ShowErrorMessage("所选订单已允许生产，无法再次允许生产！");
                    return;
                }
                this.queryPresentation.PerformAction("AllowProduce");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSaveReceiveDesc_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving the note is blocked under the same condition as the other bill
                // operations.
                if (!this.subscriptionResult.IsNotAllowProduce())
                {
                    WinFunction.ShowErrorMessage("所选订单已允许生产，无法进行保存订单备注！");
                    return;
                }

                this.queryPresentation.PerformAction("btnSaveReceiveDesc");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                this.queryPresentation.PerformAction("btnFieldShow");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                this.queryPresentation.PerformAction("btnTaxis");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #region 公共报表模板配置按钮事件
        /// <summary>
        /// 公共报表模板配置按钮 模板2
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportTemplateConfig2_Click(object sender, EventArgs e)
        {
            try
            {
                // After the template action, RefreshReportButtons rebuilds the report dropdowns
                // from the adapter's current child buttons.
                this.queryPresentation.PerformAction("ReportTemplateConfig2");
                this.RefreshReportButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 公共报表模板配置按钮 模板1
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportTemplateConfig1_Click(object sender, EventArgs e)
        {
            try
            {
                this.queryPresentation.PerformAction("ReportTemplateConfig1");
                this.RefreshReportButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 生成报表模板按钮
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                // Generating a template is followed by the same rebuild as the two config actions,
                // so newly generated items appear in the dropdowns.
                this.queryPresentation.PerformAction("GenReportTemp");

                this.RefreshReportButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.queryPresentation.PerformAction("btnFilter");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The four log fields are set and logged before the query runs; if SysLog throws,
                // DealWithError reports it and no query is made.
                this.logAppName = "订单收购";
                this.logOperateType = "操作";
                this.logPageName = "订单流程_订单收购_刷新";
                this.logContent = "订单流程订单收购的刷新界面";
                CommonHelper.SysLog(this.logAppName, this.logOperateType, this.logPageName, this.logContent);
                // Refresh is the only handler that calls PerformQuery instead of PerformAction.
                this.queryPresentation.PerformQuery();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                this.logAppName = "订单收购";
                this.logOperateType = "操作";
                this.logPageName = "订单流程_订单收购_预览";
                this.logContent = "订单流程订单收购的预览界面";
                CommonHelper.SysLog(this.logAppName, this.logOperateType, this.logPageName, this.logContent);
                // PreviewReport is also the key InitializePanelButton uses for the preview
                // dropdown; this handler runs the top-level action.
                this.queryPresentation.PerformAction("PreviewReport");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                this.logAppName = "订单收购";
                this.logOperateType = "操作";
                this.logPageName = "订单流程_订单收购_打印";
                this.logContent = "订单流程订单收购的打印界面";
                CommonHelper.SysLog(this.logAppName, this.logOperateType, this.logPageName, this.logContent);
                // DirectPrint is the print dropdown's key; the log is written before the action
                // runs.
                this.queryPresentation.PerformAction("DirectPrint");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 重新生成报表按钮并刷新预览、打印的下拉项
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshReportButtons()
        {
            // Rebuilds all report dropdowns first. ResetDropDownItem on preview and print then
            // applies their newly assigned Items.
            InitializePanelButton();
            this.btnPreviewNew.ResetDropDownItem();
            this.btnPrintNew.ResetDropDownItem();
        }
        #endregion

        #region 初始化工具栏
        /// <summary>
        ///  初始化 帮助中心按钮
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeToolStrip()
        {
            // Help items come from VideoHelper for a fixed number; the result is cast to
            // ERPToolStripMenuItem[] before it is assigned.
            ERPToolStripMenuItem[] helpItems = (ERPToolStripMenuItem[])VideoHelper.GetChildToolStripButton(110300);
            this.btnHelperButton.MenuItems = helpItems;
            // ResetDropDownItem is needed after MenuItems is replaced for the dropdown to show the
            // new items.
            this.btnHelperButton.ResetDropDownItem();
        }

        /// <summary>
        ///  初始化 更多 按钮的下拉项
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeToolStripButton()
        {
            // Without a button adapter there is no configuration table, so pnlMore keeps its
            // designer visibility.
            if (this.buttonAdapter == null) return;

            //获取数据库的配置表里可见且不在面板上显示的按钮
            DataView dv = this.buttonAdapter.ButtonConfigTable.DefaultView;
            // Keeps rows whose Visible is non-zero (null counts as hidden) and whose action is not
            // in the list of actions with their own panel buttons. The filter stays on
            // ButtonConfigTable's DefaultView after this method.
            dv.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnAdvanceReceive' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'btnSaveReceiveDesc' and MTButtonAction <> 'AllowProduce' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'btnReveiceAmount' and MTButtonAction <> 'btnShowReceive' and MTButtonAction <> 'btnSendSMS' and MTButtonAction <> 'btnCanCelApprove' and MTButtonAction <> 'AllowProduce2' ) ";
            DataTable tableButtons = dv.ToTable();

            // With nothing left to show, the More panel is hidden and its Items stay unset.
            if (tableButtons.Rows.Count <= 0)
            {
                this.pnlMore.Visible = false;
                return;
            }

            ToolStripButton[] tsb = new ToolStripButton[tableButtons.Rows.Count];

            #region 循环增加按钮
            int count = tableButtons.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow row = tableButtons.Rows[i];
                var sText = row["MTButtonText"].ToString().TrimEnd();
                string Acontent = row["MTButtonAction"].ToString().TrimEnd();
                var tsbTag = new ToolStripButton(sText);

                // Each item is sized to its measured text width, cut to a whole number by the int
                // cast.
                SizeF sizebtn = Graphics.FromHwnd(this.Handle).MeasureString(sText, tsbTag.Font);
                tsbTag.Width = (int)sizebtn.Width;
                // The "Button_" prefix is exactly seven characters, which OnMoreToolStripItemClick
                // removes with Substring(7) to get the action back.
                tsbTag.Name = "Button_" + Acontent;
                tsbTag.Click += new EventHandler(OnMoreToolStripItemClick);
                tsb[i] = tsbTag;
            }
            #endregion

            this.pnlMore.Visible = true;
            // Items is replaced as a whole array, one entry per filtered row in table order.
            this.btnMoreNew.Items = tsb;
        }
        #endregion

        #region 报表按钮 根据用户权限初始化
        /// <summary>
        ///  初始化打印、预览、报表模板及批量预览、批量打印按钮的下拉项
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializePanelButton()
        {
            // Maps each top-level adapter button to its child buttons; every section below looks
            // up one key action in this map.
            Dictionary<IERPButton, List<IERPButton>> tsbPCButton = ((AdapterButtonBase)this.buttonAdapter).GetDictChildButtons;

            #region 打印的按钮
            // If the adapter has no DirectPrint button, the print button keeps its designer
            // settings. If it has one without children, its dropdown is turned off.
            IERPButton directPrintButton = (IERPButton)this.buttonAdapter.GetButtonInAll("DirectPrint");
            if (directPrintButton != null)
            {
                if (tsbPCButton.ContainsKey(directPrintButton))
                {
                    List<IERPButton> tsbPC = tsbPCButton[directPrintButton];

                    #region 存放打印的功能集合
                    // Replacing an existing entry keeps childButtonDict current when
                    // RefreshReportButtons runs this method again; a plain Add would throw
                    // ArgumentException on the second run.
                    if (childButtonDict.ContainsKey("DirectPrint"))
                    {
                        childButtonDict["DirectPrint"] = tsbPC;
                    }
                    else
                    {
                        childButtonDict.Add("DirectPrint", tsbPC);
                    }
                    #endregion

                    #region 动态增加按钮
                    // One dropdown item per child, named "DirectPrint_"+text;
                    // OnContinuouslyItemClick later splits that name to find the child to click.
                    ToolStripButton[] tsbpcBtn = new ToolStripButton[tsbPC.Count];
                    for (int intPC = 0; intPC < tsbPC.Count; intPC++)
                    {
                        var ctlText = tsbPC[intPC].Text;
                        var tsbPCTag = new ToolStripButton(ctlText);
                        tsbPCTag.Name = "DirectPrint_" + ctlText;
                        SizeF sizebtn = Graphics.FromHwnd(this.Handle).MeasureString(ctlText, tsbPCTag.Font);
                        tsbPCTag.Width = (int)sizebtn.Width;
                        tsbPCTag.Click += new EventHandler(OnContinuouslyItemClick);
                        tsbpcBtn[intPC] = tsbPCTag;
                    }
                    #endregion

                    this.btnPrintNew.Items = tsbpcBtn;
                }
                else
                {
                    this.btnPrintNew.DropDown = false;
                }
            }
            #endregion

            #region 预览的按钮
            // Preview follows the same steps as print, under the key PreviewReport and its own
            // button.
            IERPButton previewReportButton = (IERPButton)this.buttonAdapter.GetButtonInAll("PreviewReport");
            if (previewReportButton != null)
            {
                if (tsbPCButton.ContainsKey(previewReportButton))
                {
                    List<IERPButton> tsbPC = tsbPCButton[previewReportButton];

                    #region 存放预览的功能集合
                    if (childButtonDict.ContainsKey("PreviewReport"))
                    {
                        childButtonDict["PreviewReport"] = tsbPC;
                    }
                    else
                    {
                        childButtonDict.Add("PreviewReport", tsbPC);
                    }
                    #endregion

                    #region 动态增加按钮
                    ToolStripButton[] tsbpcBtn = new ToolStripButton[tsbPC.Count];
                    for (int intPC = 0; intPC < tsbPC.Count; intPC++)
                    {
                        var ctlText = tsbPC[intPC].Text;
                        var tsbPCTag = new ToolStripButton(ctlText);
                        tsbPCTag.Name = "PreviewReport_" + ctlText;
                        SizeF sizebtn = Graphics.FromHwnd(this.Handle).MeasureString(ctlText, tsbPCTag.Font);
                        tsbPCTag.Width = (int)sizebtn.Width;
                        tsbPCTag.Click += new EventHandler(OnContinuouslyItemClick);
                        tsbpcBtn[intPC] = tsbPCTag;
                    }
                    #endregion

                    this.btnPreviewNew.Items = tsbpcBtn;
                }
                else
                {
                    this.btnPreviewNew.DropDown = false;
                }
            }
            #endregion

            #region 生成报表模板的按钮
            IERPButton genReportButton = (IERPButton)this.buttonAdapter.GetButtonInAll("GenReportTemp");
            // Here both a missing button and a button without children leave the report-config
            // button untouched.
            if (genReportButton != null && tsbPCButton.ContainsKey(genReportButton))
            {
                List<IERPButton> tsbPC = tsbPCButton[genReportButton];

                #region 存放生成报表模板的功能集合
                if (childButtonDict.ContainsKey("GenReportTemp"))
                {
                    childButtonDict["GenReportTemp"] = tsbPC;
                }
                else
                {
                    childButtonDict.Add("GenReportTemp", tsbPC);
                }
                #endregion

                // Only when there are children is the config dropdown rebuilt: Items is cleared
                // and ItemCollection gets a nested dropdown of generated-template items followed
                // by the two fixed config buttons. With no children the designer's three Items
                // stay.
                if (tsbPC.Count > 0)
                {
                    this.btnReportConfigNew.Items = null;

                    ERPToolStripDropDownButton erpTSDDBGenReportTemp = new ERPToolStripDropDownButton();
                    erpTSDDBGenReportTemp.Name = "erpTSDDBGenReportTemp";
                    erpTSDDBGenReportTemp.Size = new Size(23, 23);
                    erpTSDDBGenReportTemp.Text = "";

                    #region 动态增加按钮
                    for (int intPC = 0; intPC < tsbPC.Count; intPC++)
                    {
                        var ctlText = tsbPC[intPC].Text;
                        var tsbPCTag = new ToolStripButton(ctlText);
                        tsbPCTag.Name = "GenReportTemp_" + ctlText;
                        SizeF sizebtn = Graphics.FromHwnd(this.Handle).MeasureString(ctlText, tsbPCTag.Font);
                        tsbPCTag.Width = (int)sizebtn.Width;
                        tsbPCTag.Click += new EventHandler(OnContinuouslyItemClick);
                        erpTSDDBGenReportTemp.DropDownItems.Add(tsbPCTag);
                    }
                    #endregion

                    // Exactly three entries: the generated-template dropdown at index 0, then
                    // config buttons 1 and 2.
                    ToolStripItem[] reportItems = new ToolStripItem[3];
                    reportItems[0] = erpTSDDBGenReportTemp;
                    reportItems[1] = this.tsbtnReportTemplateConfig1;
                    reportItems[2] = this.tsbtnReportTemplateConfig2;
                    this.btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), reportItems);
                }
            }
            #endregion

            #region 批量预览的按钮
            IERPButton previewContinuouslyButton = (IERPButton)this.buttonAdapter.GetButtonInAll("PreviewContinuously");
            // Fallback when the adapter has no button by that exact name: the first tsCommand item
            // whose name contains PreviewContinuously is used, if it is an IERPButton.
            if (previewContinuouslyButton == null)
            {
                foreach (ToolStripItem item in this.buttonAdapter.tsCommand.Items)
                {
                    if (!item.Name.Contains("PreviewContinuously")) continue;
                    previewContinuouslyButton = item as IERPButton;
                    // Only this fallback sets previewContinuouslyAction, the name
                    // btnPreviewContinuously_Click sends to PerformAction.
                    this.previewContinuouslyAction = item.Name;
                    break;
                }
            }

            if (previewContinuouslyButton != null)
            {
                // With children the button gets a dropdown of "PreviewContinuously_"+text items.
                // Without children it acts as a single button wired to
                // btnPreviewContinuously_Click.
                if (tsbPCButton.ContainsKey(previewContinuouslyButton))
                {
                    List<IERPButton> tsbPC = tsbPCButton[previewContinuouslyButton];

                    #region 存放批量预览的功能集合
                    if (childButtonDict.ContainsKey("PreviewContinuously"))
                    {
                        childButtonDict["PreviewContinuously"] = tsbPC;
                    }
                    else
                    {
                        childButtonDict.Add("PreviewContinuously", tsbPC);
                    }
                    #endregion

                    #region 动态增加按钮
                    ToolStripButton[] tsbpcBtn = new ToolStripButton[tsbPC.Count];
                    for (int intPC = 0; intPC < tsbPC.Count; intPC++)
                    {
                        var ctlText = tsbPC[intPC].Text;
                        var tsbPCTag = new ToolStripButton(ctlText);
                        tsbPCTag.Name = "PreviewContinuously_" + ctlText;
                        SizeF sizebtn = Graphics.FromHwnd(this.Handle).MeasureString(ctlText, tsbPCTag.Font);
                        tsbPCTag.Width = (int)sizebtn.Width;
                        tsbPCTag.Click += new EventHandler(OnContinuouslyItemClick);
                        tsbpcBtn[intPC] = tsbPCTag;
                    }
                    #endregion

                    this.btnPreviewContinuouslyNew.Items = tsbpcBtn;
                }
                else
                {
                    this.btnPreviewContinuouslyNew.DropDown = false;
                    this.btnPreviewContinuouslyNew.Click += new EventHandler(btnPreviewContinuously_Click);
                }
            }
            #endregion

            #region 批量打印的按钮
            IERPButton printContinuouslyButton = (IERPButton)this.buttonAdapter.GetButtonInAll("PrintContinuously");
            // Same fallback scan as batch preview, recording printContinuouslyAction for
            // btnPrintContinuously_Click.
            if (printContinuouslyButton == null)
            {
                foreach (ToolStripItem item in this.buttonAdapter.tsCommand.Items)
                {
                    if (!item.Name.Contains("PrintContinuously")) continue;
                    printContinuouslyButton = item as IERPButton;
                    this.printContinuouslyAction = item.Name;
                    break;
                }
            }

            // Batch print is the last section, so returning here skips nothing else.
            if (printContinuouslyButton == null) return;

            if (tsbPCButton.ContainsKey(printContinuouslyButton))
            {
                List<IERPButton> tsbPC = tsbPCButton[printContinuouslyButton];

                #region 存放批量打印的功能集合
                if (childButtonDict.ContainsKey("PrintContinuously"))
                {
                    childButtonDict["PrintContinuously"] = tsbPC;
                }
                else
                {
                    childButtonDict.Add("PrintContinuously", tsbPC);
                }
                #endregion

                #region 动态增加按钮
                ToolStripButton[] tsbpcBtn = new ToolStripButton[tsbPC.Count];
                for (int intPC = 0; intPC < tsbPC.Count; intPC++)
                {
                    var ctlText = tsbPC[intPC].Text;
                    var tsbPCTag = new ToolStripButton(ctlText);
                    tsbPCTag.Name = "PrintContinuously_" + ctlText;
                    SizeF sizebtn = Graphics.FromHwnd(this.Handle).MeasureString(ctlText, tsbPCTag.Font);
                    tsbPCTag.Width = (int)sizebtn.Width;
                    tsbPCTag.Click += new EventHandler(OnContinuouslyItemClick);
                    tsbpcBtn[intPC] = tsbPCTag;
                }
                #endregion

                this.btnPrintContinuouslyNew.Items = tsbpcBtn;
            }
            else
            {
                this.btnPrintContinuouslyNew.DropDown = false;
                this.btnPrintContinuouslyNew.Click += new EventHandler(btnPrintContinuously_Click);
            }
            #endregion
        }
        #endregion

        #region 更多选项及下拉项的事件

        /// <summary>
        ///  更多 按钮下拉项的事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMoreToolStripItemClick(object sender, EventArgs e)
        {
            try
            {
                // Substring(7) removes "Button_", so "Button_btnX" becomes the action "btnX".
                ToolStripButton item = sender as ToolStripButton;
                //去掉名称前缀 "Button_"
                string action = item.Name.Substring(7);

                // Logging happens only when buttonTag equals "10005"; with any other tag the
                // action runs without a log entry.
                if (this.buttonTag == "10005")
                {
                    this.logAppName = "订单收购";
                    this.logOperateType = "操作";
                    this.logPageName = "订单流程_订单收购_更多";
                    this.logContent = string.Format("订单流程订单收购选择更多中{0}的选项操作", item.Text);
                    CommonHelper.SysLog(this.logAppName, this.logOperateType, this.logPageName, this.logContent);
                }

                this.queryPresentation.PerformAction(action);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        ///  打印、预览、报表模板及批量操作下拉项的事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnContinuouslyItemClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripButton item = sender as ToolStripButton;
                string str = item.Name;
                // The part before the first underscore picks the log wording; it matches funKey
                // below whenever the name holds an underscore.
                string Funname = str.Split(new char[] { '_' }, StringSplitOptions.None)[0];
                string title = item.Text.ToString();
                string tag = this.buttonTag;
                if (tag == "10005")
                {
                    if (Funname == "PrintContinuously")
                    {
                        this.logAppName = "订单收购";
                        this.logOperateType = "操作";
                        this.logPageName = "订单流程_订单收购_批量打印";
                        this.logContent = string.Format("", title);
                    }
                    else if (Funname == "PreviewContinuously")
                    {
                        this.logAppName = "订单收购";
                        this.logOperateType = "操作";
                        this.logPageName = "订单流程_订单收购_批量预览";
                        this.logContent = string.Format("", title);
                    }
                    else if (Funname == "FaxContinuously")
                    {
                        this.logAppName = "订单收购";
                        this.logOperateType = "操作";
                        this.logPageName = "订单流程_订单收购_批量传真";
                        this.logContent = string.Format("", title);
                    }
                    CommonHelper.SysLog(this.logAppName, this.logOperateType, this.logPageName, this.logContent);
                }

                // Splits at the first underscore: "PrintContinuously_Style_A" gives funKey
                // "PrintContinuously" and subname "Style_A", so underscores inside child text
                // survive.
                int index = str.IndexOf("_");
                if (index >= 0)
                {
                    string funKey = str.Substring(0, index);
                    string subname = str.Substring(index + 1);

                    if (childButtonDict.ContainsKey(funKey))
                    {
                        foreach (IERPButton mrbtn in childButtonDict[funKey])
                        {
                            // The first child whose Text equals subname is clicked; with no match,
                            // or no entry for funKey, the click does nothing.
                            if (mrbtn.Text != subname) continue;

                            mrbtn.PerformClick();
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
    }
}
