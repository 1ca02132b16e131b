/*
 * Query page for invoice headers that wires a toolbar of buttons to a presentation query object
 * and lays the toolbar out. The base UIQueryPerm calls the OnGet* overrides, and each stores what
 * it returns in a field (presentation, result, adapterButton, adapterCriteria); the click handlers
 * then use those fields, so they assume the overrides have already run. Most handlers forward a
 * fixed action name to presentation.PerformAction or re-run the query with PerformQuery.
 * InitQueryMenu turns the adapter's child buttons into dropdown items named "<parent>_<text>", and
 * MenuItemButtonMouseClick splits that name to find and click the matching child button.
 * pnlMaintain_SizeChanged repositions the toolbar panels and shows scroll arrows when they
 * overflow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.SM.Controls;
using System.Windows.Forms;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
namespace ZalveZa.SM
{
    /// <summary>
    /// SMInvoiceHeader4WorkProcess_q
    /// </summary>
    public partial class SMInvoiceHeader4WorkProcess_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        #region internal property
        /// <summary>
        /// 客户列表的查询条件
        /// </summary>
        internal string CriterialFilterString
        {
            // Nothing is cached here: each read returns whatever filter customerListView holds at
            // that moment.
            get { return customerListView.CriterialFilterString; }
        }
        #endregion

        #region protected & private method

        #region override event
        /// <summary>
        /// 页面载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitPage(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            // Runs with a UIReadyEventArgs. InitQueryMenu reads adapterButton, which
            // OnGetAdapterButton assigns, so this must run after the base class has built its
            // adapters. Any exception goes to DealWithError instead of escaping the handler.
            try
            {
                InitQueryMenu();
                InitFilterParam();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #region 页面调整相关内容
        //页面的大小变化时，重新调整按钮面板与标题的宽度
        private void pnlMaintain_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // width sums each counted control's width plus Margin_Button, then adds one
                // trailing margin. minWidth starts at 9999 and ends as the smallest X among
                // counted controls. Example: with the five designer panels visible (widths 273,
                // 346, 167, 158, 54, sum 998) and a margin of 2, width = 998 + 5*2 + 2 = 1010,
                // which fits in a 1105-wide strip.
                int width = 0;
                int minWidth = 9999;
                foreach (Control ctl in pnlButtonNew.Controls)
                {
                    // Hidden controls add no width unless includeHiddenButtons is set. The
                    // TSTurnButton arrows never count, because they are overlays and not content.
                    // Only direct children of pnlButtonNew are seen: the five panels and the two
                    // arrows.
                    if ((ctl.Visible == false && !includeHiddenButtons) || ctl.GetType() == typeof(TSTurnButton))
                        continue;

                    width += ctl.Width + Margin_Button;
                    if (ctl.Location.X <= minWidth)
                        minWidth = ctl.Location.X;
                }
                width += Margin_Button;

                //调整【左移动、右移动】两个按钮的宽度
                if (width > pnlButtonNew.Width)
                {
                    // Overflow case. BringToFront makes the arrows draw above the panels, and the
                    // right arrow is pinned flush to the strip's right edge.
                    btnTurnLeft.Visible = true;
                    btnTurnRight.Visible = true;
                    btnTurnLeft.BringToFront();
                    btnTurnRight.BringToFront();
                    btnTurnRight.Location = new System.Drawing.Point(pnlButtonNew.Width - btnTurnRight.Width, 0);
                    // Shifts every panel by the same amount so the leftmost lands just right of
                    // the left arrow. Example: minWidth 15, arrow width 12, margin 2 gives
                    // addWidth = 12 + 2 - 15 = -1, so pnlQuery moves from 15 to 14.
                    int addWidth = btnTurnLeft.Width + Margin_Button - minWidth;
                    foreach (Control ctl in pnlButtonNew.Controls)
                    {
                        if (ctl.GetType() == typeof(TSTurnButton))
                            continue;

                        // Hidden controls are shifted too, so every panel keeps its spacing
                        // relative to the others.
                        ctl.Location = new System.Drawing.Point(ctl.Location.X + addWidth, ctl.Location.Y);
                    }

                }
                else
                {
                    btnTurnLeft.Visible = false;
                    btnTurnRight.Visible = false;
                    // Fits case. The leftmost control moves to x = Margin_Button. Example: margin
                    // 2 and minWidth 15 give addWidth -13, so pnlQuery moves from 15 to 2 and the
                    // rest keep their offsets.
                    int addWidth = Margin_Button - minWidth;
                    foreach (Control ctl in pnlButtonNew.Controls)
                    {
                        if (ctl.GetType() == typeof(TSTurnButton))
                            continue;

                        ctl.Location = new System.Drawing.Point(ctl.Location.X + addWidth, ctl.Location.Y);
                    }
                }
            }
            catch
            {

            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重新生成菜单并重置下拉项
        /// </summary>
        private void RefreshQueryMenu()
        {
            // InitQueryMenu replaces the Items arrays, and then each dropdown button is told to
            // reset so it shows the new items. The report-template handlers call this after their
            // action so the menus follow the adapter's current child buttons.
            InitQueryMenu();
            btnPreviewNew.ResetDropDownItem();
            btnFaxNew.ResetDropDownItem();
            btnPrintNew.ResetDropDownItem();
        }
        #endregion

        #region protected event
        private void InitFilterParam()
        {
        }
        #endregion

        /// <summary>
        /// 【参数设置】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnParmSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowDialogPage is used modally here: the re-query below is checked only after
                // the dialog closes.
                frmWorkProcessShowParms frm = new frmWorkProcessShowParms();
                RequestPage.ShowDialogPage(frm);
                // The query re-runs only if the dialog reports a successful save and the
                // presentation exists; cancelling leaves the grid as it was.
                if (presentation != null && frm.SaveSuccess)
                {
                    presentation.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSaveProcess_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction("btnSaveProcess");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 【快速录入】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveQuick_Click(object sender, EventArgs e)
        {
            try
            {
                // Example: with no _ModuleLog the text becomes "生产链_生产跟踪_快速录入"; with _ModuleLog =
                // "X" it becomes "X_快速录入". Only the URL branch below uses it.
                string moduleLog = this.PageParms.ContainsKey("_ModuleLog") ? this.PageParms["_ModuleLog"] : "生产链_生产跟踪";
                moduleLog = moduleLog + "_快速录入";
                long workProcessType = 0;
                // workProcessType starts at 0, and the config value PTSysWorkProcessType picks the
                // entry form. A nonzero value opens frmQuickInput4WorkProcess; zero opens the page
                // given by URL.
                ZalveZa.AppConfig.Settings.GetConfigValue("PTSysWorkProcessType", ref workProcessType);
                if (workProcessType != 0)
                {
                    frmQuickInput4WorkProcess frm = new frmQuickInput4WorkProcess();
                    RequestPage.ShowDialogPage(frm);
                    // In this branch the grid is re-queried only when the form sets mIsRefresh.
                    if (frm.mIsRefresh)
                    {
                        presentation.PerformQuery();
                    }
                }
                else
                {
                    // The URL branch always re-queries after its dialog closes, whatever the user
                    // did in it.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURL("36004?_BizObjID=11035&_ModuleLog=" + moduleLog));
                    presentation.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 【工序统计】按钮对应的事件执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProcessStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                // The default text is used when the page has no _ModuleLog; otherwise "_工序统计" is
                // appended to the supplied value.
                string moduleLog = "生产链_生产跟踪_工序统计";
                if (this.PageParms.ContainsKey("_ModuleLog"))
                {
                    moduleLog = this.PageParms["_ModuleLog"] + "_工序统计";
                }
                // The array carries the same pieces as the URL string in btnSaveQuick_Click: a
                // leading number, then alternating names and values.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "30101", "_BizObjID", "20056", "_ModuleLog", moduleLog }));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region override tsbtnButton_Click
        /// <summary>
        /// 【字段显示】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                // The action names sent do not always match the handler names, for example this
                // one sends "btnFieldShow" and tsbtnTaxis_Click sends "btnTaxis". The presentation
                // matches on the string, so keep these literals unchanged.
                presentation.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 【分号显示顺序】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void tsbtnFaxList_Click(object sender, EventArgs e)
        {
        }

        private void btnFaxLogNew_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler sends "btnFaxList", not a name based on btnFaxLogNew.
                presentation.PerformAction("btnFaxList");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 【删除】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // result is the object OnGetAdapterResult built. When CanModify is false, an error
                // message is shown and the delete action is never sent.
                if (!result.CanModify())
                {
                    WinFunction.ShowErrorMessage("所选订单已审核，无法进行删除！");
                    return;
                }
                presentation.PerformAction("btnDelete");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 【审核】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard as delete: a record that can no longer be modified cannot be
                // submitted again.
                if (!result.CanModify())
                {
                    WinFunction.ShowErrorMessage("所选订单已审核，无法再次审核！");
                    return;
                }
                presentation.PerformAction("btnSubmit");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction("btnAdd");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilterNew_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCustomAction1_Click(object sender, EventArgs e)
        {
            try
            {
                // The action name comes from a field read at click time, so changing
                // customActionName1 later changes what this button does without rewiring.
                presentation.PerformAction(customActionName1);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCustomAction2_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction(customActionName2);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCustomAction3_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction(customActionName3);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFaxNew_Click(object sender, EventArgs e)
        {
            try
            {
                // InitQueryMenu attaches this handler only when DirectFax has no child buttons;
                // otherwise clicks go through the dropdown items.
                presentation.PerformAction("DirectFax");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPreviewNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Attached by InitQueryMenu only when PreviewReport has no child buttons.
                presentation.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Attached by InitQueryMenu only when DirectPrint has no child buttons.
                presentation.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnReportTemplateConfig2_Click(object sender, EventArgs e)
        {
            try
            {
                // The menus are rebuilt after the action so any template changes it made show in
                // the dropdowns.
                presentation.PerformAction("ReportTemplateConfig2");
                RefreshQueryMenu();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnReportTemplateConfig1_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction("ReportTemplateConfig1");
                RefreshQueryMenu();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction("GenReportTemp");
                RefreshQueryMenu();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnInStockAll_Click(object sender, EventArgs e)
        {
            try
            {
                presentation.PerformAction("btnInStockAll");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnInStock_Click(object sender, EventArgs e)
        {
            try
            {
                // btnInStock sends "btnInStockByNo", while btnInStockAll sends "btnInStockAll".
                presentation.PerformAction("btnInStockByNo");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnHelperButton_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 增加【菜单】
        /// </summary>
        private void InitQueryMenu()
        {
            Dictionary<IERPButton, List<IERPButton>> dictChildButtons = new Dictionary<IERPButton, List<IERPButton>>();
            // Maps each parent IERPButton to its list of child buttons. The explicit cast throws
            // InvalidCastException if adapterButton is not an AdapterButtonBase.
            dictChildButtons = ((ZalveZa.Adapter.AdapterButtonBase)adapterButton).GetDictChildButtons;

            #region 直接打印
            // Each of the first three blocks follows the same rule. If the parent button is
            // absent, that toolbar button is left untouched. If the parent has children, they
            // become dropdown items. If it has none, the dropdown is switched off and a plain
            // click runs the action.
            IERPButton erpSubmitPrint = (IERPButton)adapterButton.GetButtonInAll("DirectPrint");
            if (erpSubmitPrint != null)
            {
                if (dictChildButtons.ContainsKey(erpSubmitPrint))
                {
                    List<IERPButton> MenuSubmitPrintList = dictChildButtons[erpSubmitPrint];
                    // The indexer overwrites on a rebuild and Add covers the first build, so
                    // repeated calls through RefreshQueryMenu never fail on a duplicate key.
                    if (mainMenuButtonList.ContainsKey("DirectPrint"))
                        mainMenuButtonList["DirectPrint"] = MenuSubmitPrintList;
                    else
                        mainMenuButtonList.Add("DirectPrint", MenuSubmitPrintList);

                    ToolStripButton[] menuItemSubmitPrintList = new ToolStripButton[MenuSubmitPrintList.Count];
                    for (int i = 0; i < MenuSubmitPrintList.Count; i++)
                    {
                        string btnText = MenuSubmitPrintList[i].Text;
                        // MenuItemButtonMouseClick splits the name at the first underscore.
                        // "DirectPrint" contains none, so child text that has underscores still
                        // round-trips, e.g. "DirectPrint_A_B" gives "DirectPrint" and "A_B".
                        string btnName = "DirectPrint_" + btnText;
                        menuItemSubmitPrintList[i] = new ToolStripButton(btnText);
                        menuItemSubmitPrintList[i].Name = btnName;
                        // The item width is the measured text width truncated to an int, e.g. 47.8
                        // becomes 47.
                        SizeF sizeF = Graphics.FromHwnd(this.Handle).MeasureString(btnText, menuItemSubmitPrintList[i].Font);
                        menuItemSubmitPrintList[i].Width = (int)(sizeF.Width);
                        menuItemSubmitPrintList[i].Click += new EventHandler(MenuItemButtonMouseClick);
                    }
                    btnPrintNew.Items = menuItemSubmitPrintList;
                }
                else
                {
                    btnPrintNew.DropDown = false;
                    // Removing before adding keeps exactly one subscription even when this method
                    // runs many times.
                    btnPrintNew.Click -= new EventHandler(btnPrintNew_Click);
                    btnPrintNew.Click += new EventHandler(btnPrintNew_Click);
                }
            }
            #endregion
            #region 预览
            // Same pattern as the print block, keyed "PreviewReport" and applied to btnPreviewNew.
            IERPButton erpPreview = (IERPButton)adapterButton.GetButtonInAll("PreviewReport");
            if (erpPreview != null)
            {
                if (dictChildButtons.ContainsKey(erpPreview))
                {
                    List<IERPButton> MenuItemBaseList = dictChildButtons[erpPreview];
                    if (mainMenuButtonList.ContainsKey("PreviewReport"))
                        mainMenuButtonList["PreviewReport"] = MenuItemBaseList;
                    else
                        mainMenuButtonList.Add("PreviewReport", MenuItemBaseList);

                    ToolStripButton[] menuItemPreviewList = new ToolStripButton[MenuItemBaseList.Count];
                    for (int i = 0; i < MenuItemBaseList.Count; i++)
                    {
                        string btnText = MenuItemBaseList[i].Text;
                        string btnName = "PreviewReport_" + btnText;
                        menuItemPreviewList[i] = new ToolStripButton(btnText);
                        menuItemPreviewList[i].Name = btnName;
                        SizeF sizeF = Graphics.FromHwnd(this.Handle).MeasureString(btnText, menuItemPreviewList[i].Font);
                        menuItemPreviewList[i].Width = (int)sizeF.Width;
                        menuItemPreviewList[i].Click += new EventHandler(MenuItemButtonMouseClick);
                    }
                    btnPreviewNew.Items = menuItemPreviewList;
                }
                else
                {
                    btnPreviewNew.DropDown = false;
                    btnPreviewNew.Click -= new EventHandler(btnPreviewNew_Click);
                    btnPreviewNew.Click += new EventHandler(btnPreviewNew_Click);
                }
            }
            #endregion
            #region 直接传真
            // Same pattern again, keyed "DirectFax" and applied to btnFaxNew.
            IERPButton erpDirctFax = (IERPButton)adapterButton.GetButtonInAll("DirectFax");
            if (erpDirctFax != null)
            {
                if (dictChildButtons.ContainsKey(erpDirctFax))
                {
                    List<IERPButton> MenuDirectFaxList = dictChildButtons[erpDirctFax];
                    if (mainMenuButtonList.ContainsKey("DirectFax"))
                        mainMenuButtonList["DirectFax"] = MenuDirectFaxList;
                    else
                        mainMenuButtonList.Add("DirectFax", MenuDirectFaxList);

                    ToolStripButton[] menuItemDirctFax = new ToolStripButton[MenuDirectFaxList.Count];
                    for (int i = 0; i < MenuDirectFaxList.Count; i++)
                    {
                        string btnText = MenuDirectFaxList[i].Text;
                        string btnName = "DirectFax_" + btnText;
                        menuItemDirctFax[i] = new ToolStripButton(btnText);
                        menuItemDirctFax[i].Name = btnName;
                        SizeF sizeF = Graphics.FromHwnd(this.Handle).MeasureString(btnText, menuItemDirctFax[i].Font);
                        menuItemDirctFax[i].Width = (int)sizeF.Width;
                        menuItemDirctFax[i].Click += new EventHandler(MenuItemButtonMouseClick);
                    }
                    btnFaxNew.Items = menuItemDirctFax;
                }
                else
                {
                    btnFaxNew.DropDown = false;
                    btnFaxNew.Click -= new EventHandler(btnFaxNew_Click);
                    btnFaxNew.Click += new EventHandler(btnFaxNew_Click);
                }
            }
            #endregion
            #region 套打
            IERPButton erpGenReportTemp = (IERPButton)adapterButton.GetButtonInAll("GenReportTemp");
            // This is the last block, so these returns only skip the report-template setup.
            // Without a GenReportTemp parent or children, btnReportConfigNew keeps its current
            // items.
            if (erpGenReportTemp == null || !dictChildButtons.ContainsKey(erpGenReportTemp))
                return;

            List<IERPButton> GenReportTempList = dictChildButtons[erpGenReportTemp];
            if (mainMenuButtonList.ContainsKey("GenReportTemp"))
                mainMenuButtonList["GenReportTemp"] = GenReportTempList;
            else
                mainMenuButtonList.Add("GenReportTemp", GenReportTempList);

            // With an empty child list the mapping is still recorded, but the menu is not rebuilt.
            if (GenReportTempList.Count <= 0)
                return;

            // The template items are nested in their own dropdown button instead of being placed
            // directly in btnReportConfigNew.
            btnReportConfigNew.Items = null;
            ERPToolStripDropDownButton erpSaveDropDownButton = new ERPToolStripDropDownButton();
            erpSaveDropDownButton.Name = "erpTSDDBGenReportTemp";
            erpSaveDropDownButton.Size = new System.Drawing.Size(23, 23);
            erpSaveDropDownButton.Text = "";
            for (int i = 0; i < GenReportTempList.Count; i++)
            {
                string btnText = GenReportTempList[i].Text;
                string btnName = "GenReportTemp_" + btnText;
                ToolStripButton menuItemGenReportTemp = new ToolStripButton(btnText);
                menuItemGenReportTemp.Name = btnName;
                SizeF sizeF = Graphics.FromHwnd(this.Handle).MeasureString(btnText, menuItemGenReportTemp.Font);
                menuItemGenReportTemp.Width = (int)sizeF.Width;
                menuItemGenReportTemp.Click += new EventHandler(MenuItemButtonMouseClick);
                erpSaveDropDownButton.DropDownItems.Add(menuItemGenReportTemp);
            }

            // The rebuilt menu always has three entries: the nested template dropdown in place of
            // the designer's tsbtnGenReportTemp, then the two template-config buttons.
            ToolStripItem[] reportConfigItems = new ToolStripItem[3];
            reportConfigItems[0] = erpSaveDropDownButton;
            reportConfigItems[1] = tsbtnReportTemplateConfig1;
            reportConfigItems[2] = tsbtnReportTemplateConfig2;
            btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), reportConfigItems);
            #endregion
        }
        #endregion

        #region 菜单按钮的点击事件
        /// <summary>
        /// MenuItem按钮的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemButtonMouseClick(object sender, EventArgs e)
        {
            try
            {
                // The "as" cast yields null for a sender that is not a ToolStripButton, and the
                // catch then reports the resulting exception.
                string perfromAction = (sender as ToolStripButton).Name;

                // Names without an underscore match no parent and do nothing.
                int index = perfromAction.IndexOf("_");
                if (index >= 0)
                {
                    string mainButtonName = perfromAction.Substring(0, index);
                    string menuItemFunctionName = perfromAction.Substring(index + 1);
                    if (mainMenuButtonList.ContainsKey(mainButtonName))
                    {
                        foreach (IERPButton menuItemBase in mainMenuButtonList[mainButtonName])
                        {
                            // Only the first child whose Text equals the suffix is clicked, so two
                            // children with the same text cannot both be reached from the menu.
                            if (menuItemBase.Text == menuItemFunctionName)
                            {
                                menuItemBase.PerformClick();
                                break;
                            }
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

        #region 快速录入表格查询条件

        /// <summary>
        /// 查询快速录入表格数据
        /// </summary>
        /// <returns></returns>
        private List<Controls.CustomerListViewModel.ListViewColumns> GetListViewColumns(out DataTable customerData)
        {
            // Builds a customer filter, loads one page of customer rows into customerData, and
            // returns the two list-view columns for them. Permission clauses are added only when
            // the application-level customer data permission is on.
            string customCriterialFilterString = string.Empty;
            string tempCustCriterialFilterString = string.Empty;
            //一、数据权限
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission == true)
            {
                string customerPermission = string.Empty;
                string employeePermission = string.Empty;
                bool isFullList = false;
                bool isEmployeeFullList = false;
                ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.V_BD4Customer, out customerPermission, out isFullList);
                ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out employeePermission, out isEmployeeFullList);
                // A clause is added only when the user lacks full access and the permission list
                // is non-empty. Example: customers "1,2" give "NCodeItemID in (1,2)".
                if (isFullList == false && customerPermission != "")
                {
                    if (tempCustCriterialFilterString != "")
                        tempCustCriterialFilterString = "(" + tempCustCriterialFilterString + ")" + " and ";
                    tempCustCriterialFilterString = tempCustCriterialFilterString + "NCodeItemID in (" + customerPermission + ")";
                }
                // Continuing the example, employees "5" give "NCodeItemID in (1,2) and
                // CustomerEmpNCodeID in (5)".
                if (isEmployeeFullList == false && employeePermission != "")
                {
                    if (tempCustCriterialFilterString != "")
                        tempCustCriterialFilterString += " and ";
                    tempCustCriterialFilterString = tempCustCriterialFilterString + " CustomerEmpNCodeID in (" + employeePermission + ")";
                }

                if (!string.IsNullOrWhiteSpace(tempCustCriterialFilterString))
                {
                    customCriterialFilterString = tempCustCriterialFilterString;
                }
            }

            int totalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string returnInfo = string.Empty;

            // The base condition is always present, so the permission text is always joined with "
            // and ". Example: "NCodeForbidden = 0 and NCodeItemID in (1,2) and  CustomerEmpNCodeID
            // in (5)"; with no permissions it stays "NCodeForbidden = 0".
            var tempFilter = "NCodeForbidden = 0";
            if (customCriterialFilterString != "")
            {
                if (tempFilter != "")
                    tempFilter += " and ";
                tempFilter += customCriterialFilterString;
            }
            // The row count, error code and return text come back through the ref arguments
            // instead of the return value.
            DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false
                , 31100
                , tempFilter
                , ref totalCount
                , ref enDataProxyError
                , ref returnInfo);
            // The three results go to ParseDBReturn before the view is used.
            WinFunction.ParseDBReturn(totalCount, enDataProxyError, returnInfo);
            // DataView.ToTable copies the view's rows into a new DataTable for the caller.
            customerData = dataView.ToTable();

            List<Controls.CustomerListViewModel.ListViewColumns> columns = new List<Controls.CustomerListViewModel.ListViewColumns>();
            Controls.CustomerListViewModel.ListViewColumns listViewColumns;

            // Two left-aligned columns in display order: the region name field at width 75, then
            // the customer name field at width 100.
            listViewColumns = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            listViewColumns.ColumnName = "客户区域";
            listViewColumns.Width = 75;
            listViewColumns.Alignment = HorizontalAlignment.Left;
            columns.Add(listViewColumns);

            listViewColumns = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            listViewColumns.ColumnName = "客户";
            listViewColumns.Width = 100;
            listViewColumns.Alignment = HorizontalAlignment.Left;
            columns.Add(listViewColumns);

            return columns;
        }

        #endregion

        #region protected property
        protected override Type AdapterResultType
        {
            // Matches the concrete type OnGetAdapterResult constructs.
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4WorkProcess_Result); }
        }
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The result gets the main grid, the customer list view and this page. It is kept in
            // result for the CanModify checks in delete and submit.
            result = new ZalveZa.SM.Adapter.SMInvoiceHeader4WorkProcess_Result(this.grdMain, customerListView, this);
            return result;
        }
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The "as" cast leaves presentation null if the base returns another type;
            // btnParmSetting_Click checks for that case.
            presentation = base.OnGetPresentationQuery() as ZalveZa.SM.Presentation.SMInvoiceHeader4WorkProcess_Query;
            return presentation;
        }
        /// <summary>
        /// 按钮数据适配
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // Stored in adapterButton, which InitQueryMenu reads to build the dropdown menus.
            adapterButton = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStripPerm;
            return adapterButton;
        }
        /// <summary>
        /// 查询条件适配
        /// </summary>
        /// <param name="e">调起查询条件时传入的参数</param>
        /// <returns>IAdapterCriteria</returns>
        protected override IAdapterCriteria OnGetAdapterCriteria(UIOpenFilterEventArgs e)
        {
            // Stored in adapterCriteria, again by an "as" cast.
            adapterCriteria = base.OnGetAdapterCriteria(e) as ZalveZa.SM.Adapter.SMInvoiceHeader4WorkProcess_Criteria;
            return adapterCriteria;
        }
        /// <summary>
        /// 现在的Presentation类型
        /// </summary>
        protected override Type PresentationQueryType
        {
            // The same type OnGetPresentationQuery casts its result to.
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceHeader4WorkProcess_Query); }
        }
        /// <summary>
        /// 当前查询条件的类型
        /// </summary>
        protected override Type AdapterCriteriaType
        {
            // The same type OnGetAdapterCriteria casts its result to.
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4WorkProcess_Criteria); }
        }
        #endregion

        #region IDisposable 成员
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否已释放</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, not from a
            // finalizer path, before the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds the toolbar strip pnlButtonNew, docked top and 89 high. It holds five button
        /// panels from left to right at x 15, 289, 637, 807 and 968, plus the two scroll arrows.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4WorkProcess_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlBillFax = new ZalveZa.Controls.TSButtonPanel();
            this.btnFaxLogNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFaxContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFaxNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnInStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnInStockAll = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSaveQuick = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSaveProcess = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnParmSetting = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnProcessStatistics = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlBillFax.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 129);
            this.pnlTitle.Size = new System.Drawing.Size(1105, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Location = new System.Drawing.Point(0, 89);
            this.pnlButton.Size = new System.Drawing.Size(1105, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlBillFax);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1105, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(968, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 6;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "";
            this.btnHelperButton.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnHelperButton.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHelperButton.DropDown = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ItemCollection = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(-1, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(1179, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlBillFax
            // 
            this.pnlBillFax.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillFax.Controls.Add(this.btnFaxLogNew);
            this.pnlBillFax.Controls.Add(this.btnFaxContinuouslyNew);
            this.pnlBillFax.Controls.Add(this.btnFaxNew);
            this.pnlBillFax.IsMouseEnter = false;
            this.pnlBillFax.Location = new System.Drawing.Point(807, 2);
            this.pnlBillFax.Name = "pnlBillFax";
            this.pnlBillFax.PanelText = "";
            this.pnlBillFax.Size = new System.Drawing.Size(158, 81);
            this.pnlBillFax.TabIndex = 4;
            // 
            // btnFaxLogNew
            // 
            this.btnFaxLogNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFaxLogNew.ButtomText = "";
            this.btnFaxLogNew.ButtonStyle = ZalveZa.Controls.ButtonStyle.SmallButton;
            this.btnFaxLogNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFaxLogNew.DropDown = false;
            this.btnFaxLogNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFaxLogNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFaxLogNew.Image")));
            this.btnFaxLogNew.ItemCollection = null;
            this.btnFaxLogNew.Items = null;
            this.btnFaxLogNew.Location = new System.Drawing.Point(53, 27);
            this.btnFaxLogNew.MenuItems = null;
            this.btnFaxLogNew.Name = "btnFaxLogNew";
            this.btnFaxLogNew.Size = new System.Drawing.Size(85, 22);
            this.btnFaxLogNew.TabIndex = 4;
            this.btnFaxLogNew.UseVisualStyleBackColor = true;
            // 
            // btnFaxContinuouslyNew
            // 
            this.btnFaxContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFaxContinuouslyNew.ButtomText = "";
            this.btnFaxContinuouslyNew.ButtonStyle = ZalveZa.Controls.ButtonStyle.SmallButton;
            this.btnFaxContinuouslyNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFaxContinuouslyNew.DropDown = true;
            this.btnFaxContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFaxContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFaxContinuouslyNew.Image")));
            this.btnFaxContinuouslyNew.ItemCollection = null;
            this.btnFaxContinuouslyNew.Items = null;
            this.btnFaxContinuouslyNew.Location = new System.Drawing.Point(53, 2);
            this.btnFaxContinuouslyNew.MenuItems = null;
            this.btnFaxContinuouslyNew.Name = "btnFaxContinuouslyNew";
            this.btnFaxContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnFaxContinuouslyNew.TabIndex = 1;
            this.btnFaxContinuouslyNew.Text = "tsImageButtonNew1";
            this.btnFaxContinuouslyNew.UseVisualStyleBackColor = true;
            // 
            // btnFaxNew
            // 
            this.btnFaxNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFaxNew.ButtomText = "";
            this.btnFaxNew.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnFaxNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFaxNew.DropDown = true;
            this.btnFaxNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFaxNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFaxNew.Image")));
            this.btnFaxNew.ItemCollection = null;
            this.btnFaxNew.Items = null;
            this.btnFaxNew.Location = new System.Drawing.Point(3, 2);
            this.btnFaxNew.MenuItems = null;
            this.btnFaxNew.Name = "btnFaxNew";
            this.btnFaxNew.Size = new System.Drawing.Size(48, 58);
            this.btnFaxNew.TabIndex = 0;
            this.btnFaxNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(637, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(167, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[] {
        this.tsbtnGenReportTemp,
        this.tsbtnReportTemplateConfig1,
        this.tsbtnReportTemplateConfig2};
            this.btnReportConfigNew.Location = new System.Drawing.Point(101, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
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
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(53, 2);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(48, 58);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnProcessStatistics);
            this.pnlBillOperate.Controls.Add(this.btnInStock);
            this.pnlBillOperate.Controls.Add(this.btnInStockAll);
            this.pnlBillOperate.Controls.Add(this.btnSaveQuick);
            this.pnlBillOperate.Controls.Add(this.btnSaveProcess);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(289, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(346, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // btnInStock
            // 
            this.btnInStock.BackColor = System.Drawing.Color.Transparent;
            this.btnInStock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnInStock.ButtomText = "";
            this.btnInStock.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnInStock.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnInStock.DropDown = false;
            this.btnInStock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnInStock.Image = ((System.Drawing.Image)(resources.GetObject("btnInStock.Image")));
            this.btnInStock.ItemCollection = null;
            this.btnInStock.Items = null;
            this.btnInStock.Location = new System.Drawing.Point(202, 2);
            this.btnInStock.MenuItems = null;
            this.btnInStock.Name = "btnInStock";
            this.btnInStock.Size = new System.Drawing.Size(83, 58);
            this.btnInStock.TabIndex = 10;
            this.btnInStock.Text = "按单入库";
            this.btnInStock.UseVisualStyleBackColor = true;
            // 
            // btnInStockAll
            // 
            this.btnInStockAll.BackColor = System.Drawing.Color.Transparent;
            this.btnInStockAll.ButtomText = "";
            this.btnInStockAll.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnInStockAll.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnInStockAll.DropDown = false;
            this.btnInStockAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnInStockAll.Image = ((System.Drawing.Image)(resources.GetObject("btnInStockAll.Image")));
            this.btnInStockAll.ItemCollection = null;
            this.btnInStockAll.Items = null;
            this.btnInStockAll.Location = new System.Drawing.Point(118, 2);
            this.btnInStockAll.MenuItems = null;
            this.btnInStockAll.Name = "btnInStockAll";
            this.btnInStockAll.Size = new System.Drawing.Size(83, 58);
            this.btnInStockAll.TabIndex = 9;
            this.btnInStockAll.Text = "tsImageButtonNew1";
            this.btnInStockAll.UseVisualStyleBackColor = true;
            // 
            // btnSaveQuick
            // 
            this.btnSaveQuick.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveQuick.ButtomText = "";
            this.btnSaveQuick.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnSaveQuick.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveQuick.DropDown = false;
            this.btnSaveQuick.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveQuick.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveQuick.Image")));
            this.btnSaveQuick.ItemCollection = null;
            this.btnSaveQuick.Items = null;
            this.btnSaveQuick.Location = new System.Drawing.Point(57, 2);
            this.btnSaveQuick.MenuItems = null;
            this.btnSaveQuick.Name = "btnSaveQuick";
            this.btnSaveQuick.Size = new System.Drawing.Size(58, 58);
            this.btnSaveQuick.TabIndex = 1;
            this.btnSaveQuick.UseVisualStyleBackColor = true;
            // 
            // btnSaveProcess
            // 
            this.btnSaveProcess.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveProcess.ButtomText = "";
            this.btnSaveProcess.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnSaveProcess.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveProcess.DropDown = false;
            this.btnSaveProcess.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveProcess.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveProcess.Image")));
            this.btnSaveProcess.ItemCollection = null;
            this.btnSaveProcess.Items = null;
            this.btnSaveProcess.Location = new System.Drawing.Point(6, 2);
            this.btnSaveProcess.MenuItems = null;
            this.btnSaveProcess.Name = "btnSaveProcess";
            this.btnSaveProcess.Size = new System.Drawing.Size(48, 58);
            this.btnSaveProcess.TabIndex = 0;
            this.btnSaveProcess.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnParmSetting);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(273, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnParmSetting
            // 
            this.btnParmSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnParmSetting.ButtomText = "";
            this.btnParmSetting.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnParmSetting.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnParmSetting.DropDown = false;
            this.btnParmSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnParmSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnParmSetting.Image")));
            this.btnParmSetting.ItemCollection = null;
            this.btnParmSetting.Items = null;
            this.btnParmSetting.Location = new System.Drawing.Point(207, 4);
            this.btnParmSetting.MenuItems = null;
            this.btnParmSetting.Name = "btnParmSetting";
            this.btnParmSetting.Size = new System.Drawing.Size(58, 58);
            this.btnParmSetting.TabIndex = 7;
            this.btnParmSetting.UseVisualStyleBackColor = true;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = ZalveZa.Controls.ButtonStyle.SmallButton;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(118, 27);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtomText = "";
            this.btnBillTaxis.ButtonStyle = ZalveZa.Controls.ButtonStyle.SmallButton;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(118, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape1.Location = new System.Drawing.Point(53, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(57, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // btnProcessStatistics
            // 
            this.btnProcessStatistics.BackColor = System.Drawing.Color.Transparent;
            this.btnProcessStatistics.ButtomText = "";
            this.btnProcessStatistics.ButtonStyle = ZalveZa.Controls.ButtonStyle.ButtonOnly;
            this.btnProcessStatistics.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnProcessStatistics.DropDown = false;
            this.btnProcessStatistics.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnProcessStatistics.Image = ((System.Drawing.Image)(resources.GetObject("btnProcessStatistics.Image")));
            this.btnProcessStatistics.ItemCollection = null;
            this.btnProcessStatistics.Items = null;
            this.btnProcessStatistics.Location = new System.Drawing.Point(284, 1);
            this.btnProcessStatistics.MenuItems = null;
            this.btnProcessStatistics.Name = "btnProcessStatistics";
            this.btnProcessStatistics.Size = new System.Drawing.Size(58, 58);
            this.btnProcessStatistics.TabIndex = 11;
            this.btnProcessStatistics.UseVisualStyleBackColor = true;
            this.btnProcessStatistics.Click += new System.EventHandler(this.btnProcessStatistics_Click);
            // 
            // SMInvoiceHeader4WorkProcess_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4WorkProcess_q";
            this.Size = new System.Drawing.Size(1105, 700);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlBillFax.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        // The declarations of the designer controls InitializeComponent creates (the designer piece that held them is lost).
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        /// <summary>
        /// Both arrows are TSTurnButton, the type pnlMaintain_SizeChanged skips when measuring and
        /// shifting.
        /// </summary>
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlBillFax;
        private ZalveZa.Controls.TSImageButtonNew btnFaxLogNew;
        private ZalveZa.Controls.TSImageButtonNew btnFaxContinuouslyNew;
        private ZalveZa.Controls.TSImageButtonNew btnFaxNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        /// <summary>
        /// Its designer items are replaced by InitQueryMenu when GenReportTemp has child buttons.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        /// <summary>
        /// Dropped from the rebuilt report-config menu, where the nested template dropdown takes
        /// its place.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnInStock;
        private ZalveZa.Controls.TSImageButtonNew btnInStockAll;
        private ZalveZa.Controls.TSImageButtonNew btnSaveQuick;
        private ZalveZa.Controls.TSImageButtonNew btnSaveProcess;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnParmSetting;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        /// <summary>
        /// Sits in pnlBillOperate at x 284, to the right of the in-stock buttons.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnProcessStatistics;
    }
}
