/*
 * Toolbar behaviour for a query page built on UIQueryPerm. Almost every click handler forwards a
 * fixed action key to m_PresentationQuery and sends any exception to
 * Helper.WinFunction.DealWithError. The base class gets the presentation query and the button and
 * result adapters through the overrides near the end, which store them in m_PresentationQuery,
 * m_AdapterButton and m_AdapterResult; the handlers and menu builders read those fields, so those
 * overrides must run first. When the UI reports ready, the help menu, the More dropdown and the
 * print, preview and report-template dropdowns are filled from the button adapter. Each dropdown
 * item carries its target in its Name ("Button_<action>" or "<parent>_<child text>"), which
 * dropItem_Click1 and dropItem_Click parse back into an action or a child-button click.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Data.Contants;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Presentation;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Gathering_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        /// <summary>
        /// The action key is "btnRefund", not this handler's name; the presentation query
        /// dispatches on that string, so renaming the key breaks the action while renaming the
        /// handler does not.
        /// </summary>
        private void tsbtnRefund_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnRefund");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }
        /// <summary>
        /// Forwards "btnOtherReceiveAmountList" to the presentation query; failures are shown
        /// through DealWithError instead of escaping the event.
        /// </summary>
        private void tsbtnOtherReceiveAmountList_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnOtherReceiveAmountList");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }
        /// <summary>
        /// Forwards "btnOtherReceiveAmount" to the presentation query.
        /// </summary>
        private void tsbtnOtherReceiveAmount_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnOtherReceiveAmount");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Runs after the base class reports the UI ready, when m_AdapterButton should already be
        /// set. The three builders run in this order inside one try, so an exception in an earlier
        /// one skips the later ones and goes to DealWithError.
        /// </summary>
        private void OnUIReady(object sender, UIReadyEventArgs e)
        {
            try
            {
                // Fills the help button's dropdown menu.
                InitVideoMenu();
                // Builds the More dropdown and sets whether pnlMore is visible.
                InitDropItem();
                // Builds the print, preview and report-template dropdowns from the adapter's child
                // buttons.
                InitPreviewAndPrintButton();
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Only hides the More panel; it performs no action of its own.
        /// </summary>
        private void btnMoreNew_Click(object sender, EventArgs e)
        {
            try
            {
                pnlMore.Visible = false;
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }
        /// <summary>
        /// 按钮区宽度不足时显示左右翻页按钮并调整按钮位置///
        /// </summary>
        private void btnHelperButton_Click(object sender, EventArgs e)
        {
            // Lays out the TSTurnButton controls inside pnlButtonNew. Only visible controls whose
            // exact type is TSTurnButton are measured, and only TSTurnButton controls are moved.
            // The sum of their widths plus spacing decides whether the turn buttons are shown and
            // how far every TSTurnButton is shifted.
            try
            {
                // Running total of the measured widths, each followed by one
                // buttonPanelLocationWidth gap.
                int iwidth = 0;
                // Acts as a sentinel that the first measured X value replaces, so that afterwards
                // it holds the smallest X. If nothing is measured it stays 9999, and the shifts
                // below become roughly -9999 plus the gap.
                int iResetwidth = 9999;
                foreach (System.Windows.Forms.Control control in pnlButtonNew.Controls)
                {
                    if (control.Visible == false)
                    {
                        continue;
                    }
                    // GetType() compares the exact type, so subclasses of TSTurnButton are skipped
                    // as well.
                    if (control.GetType() != typeof(TSTurnButton))
                    {
                        continue;
                    }
                    iwidth = iwidth + control.Width + buttonPanelLocationWidth;
                    int iLocationX = control.Location.X;
                    if (iResetwidth > iLocationX)
                    {
                        iResetwidth = iLocationX;
                    }
                }
                // Adds one trailing gap. For example, the two 12-pixel turn buttons with gap g
                // total 12+g+12+g+g = 24+3g.
                iwidth = iwidth + buttonPanelLocationWidth;
                // The threshold is the panel's current width, 1197 at designer size, so the
                // outcome can change after the control is resized.
                if (iwidth > this.pnlButtonNew.Width)
                {
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;
                    // Brings the turn buttons above the sibling panels, which sit at overlapping
                    // positions in pnlButtonNew.
                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();
                    // Pins the right turn button to the right edge. At 1197 pixels wide with a
                    // 12-pixel button, X becomes 1185.
                    this.btnTurnRight.Location = new System.Drawing.Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);
                    // The shift that moves the leftmost measured control to just after the left
                    // turn button plus one gap. With a width of 12, gap g and leftmost X 0, every
                    // TSTurnButton moves right by 12+g.
                    int iLocationdValue = btnTurnLeft.Width + buttonPanelLocationWidth - iResetwidth;
                    // This loop has no Visible check, so hidden TSTurnButton controls are shifted
                    // too.
                    foreach (System.Windows.Forms.Control control in pnlButtonNew.Controls)
                    {
                        if (control.GetType() != typeof(TSTurnButton))
                        {
                            continue;
                        }
                        // Adds the shift to the current X, so each call moves the controls
                        // relative to wherever they are now.
                        control.Location = new System.Drawing.Point(control.Location.X + iLocationdValue, control.Location.Y);
                    }
                }
                else
                {
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;
                    // With the turn buttons hidden, the leftmost measured X is moved to the gap
                    // itself. For example, with leftmost X 0 and gap g, every TSTurnButton moves
                    // by g.
                    int iLocationValue = buttonPanelLocationWidth - iResetwidth;
                    foreach (System.Windows.Forms.Control control in pnlButtonNew.Controls)
                    {
                        if (control.GetType() != typeof(TSTurnButton))
                        {
                            continue;
                        }
                        control.Location = new System.Drawing.Point(control.Location.X + iLocationValue, control.Location.Y);
                    }
                }
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Forwards "btnSendSMS"; the key drops the "New" suffix used by the designer control
        /// btnSendSMSNew.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnSendSMS");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }

        }


        /// <summary>
        /// The key is "btnAdvanceReceive", while the designer control is btnAdvanceGathering.
        /// InitDropItem's filter excludes this key, so the action has no entry in the More
        /// dropdown.
        /// </summary>
        private void btnAdvanceReceive_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnAdvanceReceive");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }

        }

     
        /// <summary>
        /// Forwards "btnAllowOutStock", which InitDropItem's filter also keeps out of the More
        /// dropdown.
        /// </summary>
        private void btnAllowOutStock_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnAllowOutStock");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Forwards "btnShowReceive", which is also excluded from the More dropdown.
        /// </summary>
        private void btnShowReceive_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnShowReceive");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Forwards "btnReveiceAmount", spelled exactly as the key in InitDropItem's exclusion
        /// filter; both spellings must match for the exclusion to apply.
        /// </summary>
        private void btnReveiceAmount_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnReveiceAmount");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Forwards "btnFieldShow" to the presentation query.
        /// </summary>
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnFieldShow");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Forwards "btnTaxis" for the designer control btnBillTaxis.
        /// </summary>
        private void btnTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnTaxis");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// 报表模板维护///
        /// </summary>
        private void tsbtnReportTemplateConfig2_Click(object sender, EventArgs e)
        {
            // After the action runs, SetShowReportTitle rebuilds the preview and print dropdowns
            // from the adapter's current child buttons.
            try
            {
                m_PresentationQuery.PerformAction("ReportTemplateConfig2");
                this.SetShowReportTitle();
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// 报表模板维护///
        /// </summary>
        private void tsbtnReportTemplateConfig1_Click(object sender, EventArgs e)
        {
            // Same flow as the second template action: run the action, then rebuild the report
            // menus.
            try
            {
                m_PresentationQuery.PerformAction("ReportTemplateConfig1");
                this.SetShowReportTitle();
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Runs the report-generation action, then rebuilds the report menus so the dropdowns
        /// reflect the adapter's child-button lists at that moment.
        /// </summary>
        private void tsbtnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("GenReportTemp");
                this.SetShowReportTitle();
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// The key is "btnFilter", although the handler name refers to a generic image button.
        /// </summary>
        private void TSImageButtonNew2_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("btnFilter");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Calls PerformQuery directly instead of passing a string action, re-running the page's
        /// query.
        /// </summary>
        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformQuery();
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Forwards "PreviewReport", which InitDropItem's filter excludes from the More dropdown.
        /// </summary>
        private void tsbtnPreviewReport_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("PreviewReport");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Forwards "DirectPrint" to the presentation query.
        /// </summary>
        private void tsbtnDirectPrint_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresentationQuery.PerformAction("DirectPrint");
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        //重新初始化打印及预览按钮///
        private void SetShowReportTitle()
        {
            // Reassigns the Items arrays first; ResetDropDownItem is then called on the preview
            // and print buttons so their dropdowns are rebuilt from the new arrays.
            InitPreviewAndPrintButton();
            btnPreviewNew.ResetDropDownItem();
            btnPrintNew.ResetDropDownItem();
        }




        #region "更多按钮下拉项"
        /// <summary>
        /// Builds the More dropdown from the button adapter's configuration table. Rows must be
        /// visible and must not use one of the excluded actions. Each item's Name carries its
        /// action key for dropItem_Click1, and pnlMore is shown only when at least one row passes
        /// the filter.
        /// </summary>
        private void InitDropItem()
        {
            DataTable dtAllButton;
            DataView dvAllButton;
            System.Windows.Forms.ToolStripButton[] MyDropDownItems;
            int i;
            int Count;
            DataRow MyButton;
            string ButtonText;
            string ButtonAction;
            System.Windows.Forms.ToolStripButton DropItem = null;
            System.Drawing.SizeF MeasureLength;
            // When the adapter is null, nothing is built and pnlMore keeps its current visibility.
            if ((m_AdapterButton != null))
            {
                //为 更多按钮 准备 下拉子按钮///
                dvAllButton = m_AdapterButton.ButtonConfigTable.DefaultView;
                // Setting RowFilter on DefaultView changes the filter of the table's shared
                // default view, not a copy. isnull(Visible,0)<>0 treats a null Visible as hidden.
                // The listed action keys are kept out of the More dropdown.
                dvAllButton.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnAdvanceReceive'  and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'btnReveiceAmount' and MTButtonAction <> 'btnShowReceive' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'btnCancelPlan' and MTButtonAction <> 'btnCancelInStock' and MTButtonAction <> 'btnCancelOutStock' and MTButtonAction <> 'btnAllowOutStock' and MTButtonAction <> 'btnUnAllowOutStock' and MTButtonAction <> 'btnAllowOutStock2' ) ";
                // ToTable copies only the rows that pass the filter, so the loop below indexes
                // filtered rows from 0.
                dtAllButton = dvAllButton.ToTable();
                if ((dtAllButton.Rows.Count > 0))
                {
                    MyDropDownItems = new System.Windows.Forms.ToolStripButton[dtAllButton.Rows.Count];
                    Count = dtAllButton.Rows.Count;
                    for (i = 0; i < Count; i++)
                    {
                        MyButton = dtAllButton.Rows[i];
                        // TrimEnd removes trailing padding, so both the caption and the key stored
                        // in the Name have no trailing spaces.
                        ButtonText = MyButton["MTButtonText"].ToString().TrimEnd();
                        ButtonAction = MyButton["MTButtonAction"].ToString().TrimEnd();
                        DropItem = new System.Windows.Forms.ToolStripButton(ButtonText);
                        // Measures the caption in the item's font on this control's window. The
                        // cast below truncates, so a measured width of 52.7 becomes 52.
                        MeasureLength = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(ButtonText, DropItem.Font);
                        DropItem.Width = (int)MeasureLength.Width;
                        // Prefixes the action key. For example, action "btnExport" gives
                        // "Button_btnExport", and dropItem_Click1 strips the 7-character prefix to
                        // get "btnExport" back.
                        DropItem.Name = "Button_" + ButtonAction;
                        DropItem.Click += new System.EventHandler(this.dropItem_Click1);
                        MyDropDownItems[i] = DropItem;
                    }
                    pnlMore.Visible = true;
                    // Replaces any earlier array, so calling this method again rebuilds the list
                    // instead of appending to it.
                    btnMoreNew.Items = MyDropDownItems;
                }
                else
                {
                    pnlMore.Visible = false;
                }
            }
        }

        /// <summary>
        /// Handles clicks on More items. The action key is recovered from the item's Name, the
        /// click is logged when m_PageOperLog matches the code compared below, and the key is then
        /// passed to PerformAction.
        /// </summary>
        private void dropItem_Click1(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.ToolStripButton btn = sender as System.Windows.Forms.ToolStripButton;
                // Assumes the Name was built with the "Button_" prefix in InitDropItem; a shorter
                // name would make Substring throw, and DealWithError would handle it.
                string sAction = btn.Name.Substring("Button_".Length);
                if (m_PageOperLog == "10008")
                {
                    m_tModelOper = "订单完款";
                    m_tFunctionOper = "操作";
                    m_tItemOper = "订单流程_订单完款_更多";
                    m_tDetailSource = string.Format("对订单流程订单完款界面中选择更多的{0}的选项操作", btn.Text);
                    // Writes a system log entry from the four m_t* fields, which are set just
                    // before the call.
                    ZalveZa.PageCommon.CommonHelper.SysLog(m_tModelOper, m_tFunctionOper, m_tItemOper, m_tDetailSource);
                }
                m_PresentationQuery.PerformAction(sAction);
            }
            catch (Exception error)
            {
                Helper.WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Handles clicks on print, preview and report-generation items whose Name is "&lt;parent
        /// key&gt;_&lt;child text&gt;". It optionally logs the click, then finds the child button
        /// under that parent key in m_DictChildButtons and clicks the one whose Text matches.
        /// </summary>
        void dropItem_Click(object sender, EventArgs e)
        {
            try
            {
                string sSenderText;
                string ID = "";
                System.Windows.Forms.ToolStripButton btn = sender as System.Windows.Forms.ToolStripButton;
                string sButtonName = btn.Name;
                // Split takes the text before the first underscore. For "DirectPrint_A4" the tag
                // is "DirectPrint", which selects the print log entry.
                string sTag = sButtonName.Split(new char[] { '_' })[0];
                string sText = btn.Text.ToString();
                if (m_PageOperLog == "10008")
                {
                    m_tModelOper = "订单完款";
                    m_tFunctionOper = "操作";
                    if (sTag == "DirectPrint")
                    {
                        this.m_tItemOper = "订单流程_订单完款_打印";
                        this.m_tDetailSource = string.Format("对订单流程订单完款界面中选择更多的{0}的选项操作", sText);
                        ZalveZa.PageCommon.CommonHelper.SysLog(m_tModelOper, m_tFunctionOper, m_tItemOper, m_tDetailSource);
                    }
                    else if (sTag == "PreviewReport")
                    {
                        this.m_tItemOper = "订单流程_订单完款_预览";
                        this.m_tDetailSource = string.Format("对订单流程订单完款界面中选择更多的{0}的选项操作", sText);
                        ZalveZa.PageCommon.CommonHelper.SysLog(m_tModelOper, m_tFunctionOper, m_tItemOper, m_tDetailSource);
                    }
                }

                // Splits at the first underscore only, so child text that itself contains
                // underscores stays whole. For example, "PreviewReport_My_Tpl" gives parent
                // "PreviewReport" and ID "My_Tpl".
                int i = sButtonName.IndexOf("_");
                if (i >= 0)
                {
                    sSenderText = sButtonName.Substring(0, i);
                    ID = sButtonName.Substring(i + 1, sButtonName.Length - i - 1);
                    if (m_DictChildButtons.ContainsKey(sSenderText))
                    {
                        List<IERPButton> MyChildButtons;
                        MyChildButtons = m_DictChildButtons[sSenderText];
                        foreach (IERPButton Child in MyChildButtons)
                        {
                            // Compares against the child's Text because the item Name was built
                            // from that Text. If two children share a Text, only the first is
                            // clicked.
                            if (Child.Text == ID)
                            {
                                Child.PerformClick();
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region "界面启动加载方法"
        /// <summary>初始化预览、打印菜单</summary>
        private void InitPreviewAndPrintButton()
        {
            // Builds the print and preview dropdowns, plus the report-generation submenu, from the
            // adapter's parent-to-children map. Each child list is stored in m_DictChildButtons
            // under a string key that dropItem_Click uses later to find the child to click.
            Dictionary<IERPButton, List<IERPButton>> dictChildButtons = new Dictionary<IERPButton, List<IERPButton>>();
            // The adapter's map replaces the new dictionary; child lists are looked up by the
            // IERPButton instance returned from GetButtonInAll.
            dictChildButtons = m_AdapterButton.GetDictChildButtons;
            IERPButton printButton = m_AdapterButton.GetButtonInAll("DirectPrint");
            if (printButton != null)
            {
                if (dictChildButtons.ContainsKey(printButton))
                {
                    List<IERPButton> MyChilds = dictChildButtons[printButton];
                    // Replaces the entry when it already exists. This method runs again from
                    // SetShowReportTitle, and Add on an existing key would throw.
                    if (this.m_DictChildButtons.ContainsKey("DirectPrint"))
                    {
                        this.m_DictChildButtons["DirectPrint"] = MyChilds;
                    }
                    else
                    {
                        this.m_DictChildButtons.Add("DirectPrint", MyChilds);
                    }
                    // The array length equals the child count, so a parent with no children gets
                    // an empty dropdown array.
                    System.Windows.Forms.ToolStripButton[] printItems = new System.Windows.Forms.ToolStripButton[MyChilds.Count];
                    int iPrintCount = MyChilds.Count;
                    for (int i = 0; i < iPrintCount; i++)
                    {
                        string sText = (string)MyChilds[i].Text;
                        // Encodes the parent key and child text. For example, child "A4" gives
                        // "DirectPrint_A4", which dropItem_Click splits back into those two parts.
                        string sName = "DirectPrint_" + sText;
                        System.Windows.Forms.ToolStripButton dropItem = new System.Windows.Forms.ToolStripButton(sText);
                        dropItem.Name = sName;
                        System.Drawing.SizeF measureLength = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(sText, dropItem.Font);
                        dropItem.Width = (int)measureLength.Width;
                        dropItem.Click += new System.EventHandler(dropItem_Click);
                        printItems[i] = dropItem;
                    }
                    btnPrintNew.Items = printItems;
                }
                else
                {
                    // When the print action has no children, its dropdown is turned off and the
                    // button acts as a plain button. If the action is not found at all, the button
                    // is left as configured in the designer.
                    btnPrintNew.DropDown = false;
                }
            }
            IERPButton previewButton = m_AdapterButton.GetButtonInAll("PreviewReport");
            if (previewButton != null)
            {
                if (dictChildButtons.ContainsKey(previewButton))
                {
                    List<IERPButton> MyPreviewReportChilds = dictChildButtons[previewButton];
                    // Same replace-or-add rule as for DirectPrint, keyed "PreviewReport".
                    if (m_DictChildButtons.ContainsKey("PreviewReport"))
                    {
                        m_DictChildButtons["PreviewReport"] = MyPreviewReportChilds;
                    }
                    else
                    {
                        m_DictChildButtons.Add("PreviewReport", MyPreviewReportChilds);
                    }
                    System.Windows.Forms.ToolStripButton[] previewItems = new System.Windows.Forms.ToolStripButton[MyPreviewReportChilds.Count];
                    int iPreviewCount = MyPreviewReportChilds.Count;
                    for (int i = 0; i < iPreviewCount; i++)
                    {
                        string text2 = (string)MyPreviewReportChilds[i].Text;
                        string sName = "PreviewReport_" + text2;
                        System.Windows.Forms.ToolStripButton dropItem = new System.Windows.Forms.ToolStripButton(text2);
                        dropItem.Name = sName;
                        System.Drawing.SizeF measureLength2 = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(text2, dropItem.Font);
                        dropItem.Width = (int)measureLength2.Width;
                        dropItem.Click += new System.EventHandler(dropItem_Click);
                        previewItems[i] = dropItem;
                    }
                    btnPreviewNew.Items = previewItems;
                }
                else
                {
                    btnPreviewNew.DropDown = false;
                }
            }
            //以下是按钮扩充功能///
            IERPButton genReportButton = m_AdapterButton.GetButtonInAll("GenReportTemp");
            // The report-generation menu is rebuilt only when the action exists and has a child
            // list. Otherwise btnReportConfigNew keeps the three designer items.
            if (genReportButton != null && dictChildButtons.ContainsKey(genReportButton))
            {
                List<IERPButton> MyGenChilds = dictChildButtons[genReportButton];
                if (m_DictChildButtons.ContainsKey("GenReportTemp"))
                {
                    m_DictChildButtons["GenReportTemp"] = MyGenChilds;
                }
                else
                {
                    m_DictChildButtons.Add("GenReportTemp", MyGenChilds);
                }
                // An empty child list is still stored above, but it leaves the designer items in
                // place.
                if (MyGenChilds.Count > 0)
                {
                    // Clears the flat Items array; the dropdown content is then supplied through
                    // ItemCollection instead.
                    btnReportConfigNew.Items = null;
                    var btnSubmenu = new ZalveZa.Controls.ERPToolStripDropDownButton();
                    btnSubmenu.Name = "erpTSDDBGenReportTemp";
                    btnSubmenu.Size = new System.Drawing.Size(23, 23);
                    btnSubmenu.Text = "";
                    int i_0 = 0;
                    int iGenCount = MyGenChilds.Count;
                    while (i_0 < iGenCount)
                    {
                        string sText = (string)MyGenChilds[i_0].Text;
                        // Uses the same "<parent>_<child text>" naming, so these items also go
                        // through dropItem_Click with the parent key "GenReportTemp".
                        string sName = "GenReportTemp_" + sText;
                        System.Windows.Forms.ToolStripButton myButton = new System.Windows.Forms.ToolStripButton(sText);
                        myButton.Name = sName;
                        System.Drawing.SizeF measureLength = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(sText, myButton.Font);
                        myButton.Width = (int)measureLength.Width;
                        myButton.Click += new System.EventHandler(dropItem_Click);
                        btnSubmenu.DropDownItems.Add(myButton);
                        i_0 = i_0 + 1;
                    }
                    System.Windows.Forms.ToolStripItem[] myItem;
                    // Three entries: the generated submenu replaces tsbtnGenReportTemp, followed
                    // by the two template configuration buttons from the designer.
                    myItem = new System.Windows.Forms.ToolStripItem[3];
                    myItem[0] = btnSubmenu;
                    myItem[1] = tsbtnReportTemplateConfig1;
                    myItem[2] = tsbtnReportTemplateConfig2;
                    // Wraps the items in a collection owned by a new ToolStrip that is not placed
                    // on the form.
                    btnReportConfigNew.ItemCollection = new System.Windows.Forms.ToolStripItemCollection((new System.Windows.Forms.ToolStrip()), (myItem));
                }
            }
            //以上是按钮扩充功能///
        }
        #endregion

        #region "客户列表初始化"
        /// <summary>
        /// 客户过滤条件
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DataTable GetCustomers(DataTable dt)
        {
            // Narrows the customer table dt to customers that appear on documents returned with
            // IsAllowProduce <> 0. It fetches up to 1000000 rows, joins the non-empty
            // CustomerNCodeID values into an IN list, and filters dt's default view with that
            // list.
            int iCount;
            enDataProxyError DataProxyError = default(enDataProxyError);
            string sMessage;
            string sWhere;
            DataView MyDataView;
            DataTable dtOrder;
            DataView dvCustomer;
            string sCustomerNCodeIDs;
            int iRow;
            int iRowCount;
            DataRow MyRow;
            iCount = 0;
            sMessage = "";
            //仅读取允许生产的单据///
            sWhere = " IsAllowProduce <> 0 ";
            // Fetches one page using this filter; the count, error code and message come back
            // through the ref parameters.
            MyDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1000000, sWhere, ref iCount, ref DataProxyError, ref sMessage);
            // Hands the returned count, error code and message to ParseDBReturn before the view is
            // used.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iCount, DataProxyError, sMessage);
            dtOrder = MyDataView.ToTable();
            // This is the input table's shared default view, so setting RowFilter below also
            // changes the filter callers see on dt.DefaultView.
            dvCustomer = dt.DefaultView;
            sCustomerNCodeIDs = "";
            iRowCount = dtOrder.Rows.Count;
            for (iRow = 0; iRow < iRowCount; iRow++)
            {
                MyRow = dtOrder.Rows[iRow];
                if (MyRow["CustomerNCodeID"] == DBNull.Value)
                {
                    continue;
                }
                // Skips blank IDs so the IN list never contains an empty element. For example,
                // rows "12", null, "" and "15 " give "12,15".
                if (MyRow["CustomerNCodeID"].ToString().TrimEnd() != "")
                {
                    if (sCustomerNCodeIDs != "")
                    {
                        sCustomerNCodeIDs = sCustomerNCodeIDs + ",";
                    }
                    sCustomerNCodeIDs = sCustomerNCodeIDs + MyRow["CustomerNCodeID"].ToString().TrimEnd();
                }
            }
            //只保留单据中出现的客户///
            if (sCustomerNCodeIDs != "")
            {
                // The IDs are inserted into the expression without quotes. For example, "12,15"
                // gives "NCodeItemID in (12,15)".
                dvCustomer.RowFilter = "NCodeItemID in (" + sCustomerNCodeIDs + ")";
            }
            else
            {
                // An always-false expression, so when no document has a customer, an empty table
                // with dt's columns is returned.
                dvCustomer.RowFilter = "1=2";
            }
            dt = dvCustomer.ToTable();
            return dt;
        }

        /// <summary>
        /// 客户列表初始化
        /// </summary>
        private List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> GetCustomerListView(out DataTable OutDataTable)
        {
            // Loads non-forbidden customers into OutDataTable. When customer data permission is
            // on, it also applies the user's customer, salesperson and region restrictions. It
            // returns the two list-view column definitions, region name and customer name.
            string sWhere = "";
            int iCount;
            enDataProxyError DataProxyError = default(enDataProxyError);
            string sMessage;
            DataView MyDataView;
            //过滤客户权限///
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                //客户权限///
                string sPermissionFilter;
                string sCustomerNCodeID = null;
                bool blnPermitAllCustomerData = false;
                //销售人员权限///
                string sEmployeeNCodeID;
                bool blnPermitAllEmployeeData = false;
                //区域权限///
                string sRegionNCodeID;
                bool blnPermitAllRegionData = false;
                sEmployeeNCodeID = "";
                sPermissionFilter = string.Empty;
                sRegionNCodeID = "";
                //获取客户权限设置///
                ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.Customer,
                    out sCustomerNCodeID, out blnPermitAllCustomerData);
                //获取销售人员权限///
                ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out sEmployeeNCodeID, out blnPermitAllEmployeeData);
                //获取区域权限///
                ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(out sRegionNCodeID, out blnPermitAllRegionData);
                // A restriction applies only when the user is not allowed all data and the ID list
                // is non-empty. Each added clause is joined to the earlier ones with "and".
                if (!blnPermitAllCustomerData && sCustomerNCodeID != "")
                {
                    if (sPermissionFilter != "")
                    {
                        // Parentheses are added only when an earlier clause exists; as the first
                        // check, this one starts from an empty string.
                        sPermissionFilter = "(" + sPermissionFilter + ") and ";
                    }
                    sPermissionFilter = sPermissionFilter + "NCodeItemID in (" + sCustomerNCodeID + ")";
                }
                if (!blnPermitAllEmployeeData && sEmployeeNCodeID != "")
                {
                    if (sPermissionFilter != "")
                    {
                        sPermissionFilter = sPermissionFilter + " and ";
                    }
                    sPermissionFilter = sPermissionFilter + " CustomerEmpNCodeID in (" + sEmployeeNCodeID + ")";
                }
                // Uses IsNullOrWhiteSpace for the region list, while the customer and salesperson
                // lists are compared with "" only.
                if (!blnPermitAllRegionData && !string.IsNullOrWhiteSpace(sRegionNCodeID))
                {
                    if (sPermissionFilter != "")
                    {
                        sPermissionFilter = sPermissionFilter + " and ";
                    }
                    sPermissionFilter = sPermissionFilter + " RegionNCodeID in (" + sRegionNCodeID + ")";
                }
                if (!string.IsNullOrWhiteSpace(sPermissionFilter))
                {
                    // For example, customer "1,2" and region "5", with neither allowing all data,
                    // give "NCodeItemID in (1,2) and  RegionNCodeID in (5)".
                    sWhere = sPermissionFilter;
                }
            }

            iCount = 0;
            sMessage = "";
            // Forbidden customers are always excluded; any permission clause is appended with
            // "and".
            string filter = "NCodeForbidden = 0";
            if (sWhere != "")
            {
                if (filter != "")
                {
                    filter = filter + " and ";
                }
                filter = filter + sWhere;
            }
            // Uses the same paging call as GetCustomers, with 31100 as the second argument and the
            // combined filter.
            MyDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100,
                filter, ref iCount, ref DataProxyError, ref sMessage);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iCount, DataProxyError, sMessage);
            // The full result goes back through the out parameter; only column definitions are
            // returned.
            OutDataTable = MyDataView.ToTable();

            List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> lsColumns = new List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns>();
            ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns columns = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            columns.ColumnName = "客户区域";
            // Widths are in pixels, 75 for the region column and 100 for the customer column, both
            // left-aligned.
            columns.Width = 75;
            columns.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            lsColumns.Add(columns);
            columns = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            columns.ColumnName = "客户";
            columns.Width = 100;
            columns.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            lsColumns.Add(columns);
            return lsColumns;
        }
        #endregion

        #region "重写属性或方法"
        /// <summary>
        /// The base class uses this type to know which presentation query this page uses.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceHeader4Gathering_Query); }
        }

        /// <summary>
        /// The button adapter type for this page; OnGetAdapterButton below casts the instance the
        /// base class creates.
        /// </summary>
        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4Gathering_Button); }
        }

        /// <summary>
        /// The result adapter type; OnGetAdapterResult creates an instance of this same type.
        /// </summary>
        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4Gathering_Result); }
        }

        /// <summary>
        /// Binds the result adapter to grdMain with the page parameters and this page, and keeps it
        /// in m_AdapterResult.
        /// </summary>
        protected override IAdapter.IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            m_AdapterResult = new ZalveZa.SM.Adapter.SMInvoiceHeader4Gathering_Result(this.grdMain, m_PageParms, this);
            return m_AdapterResult;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // Stores the query in m_PresentationQuery, which every click handler uses. It receives
            // this page's Controls collection along with the page parameters.
            m_PresentationQuery = new ZalveZa.SM.Presentation.SMInvoiceHeader4Gathering_Query(this.PageParms, this.Controls, this);
            return m_PresentationQuery;
        }

        protected override IAdapter.IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // Uses the base adapter but keeps it as AdapterButtonToolStrip. If the base returns
            // another type, the field becomes null, which InitDropItem checks and
            // InitPreviewAndPrintButton does not.
            m_AdapterButton = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStrip;
            return m_AdapterButton;
        }
        #endregion

        #region "界面启动方法"
        /// <summary>应用系统视图菜单</summary>
        private void InitVideoMenu()
        {
            // Fills the help button's dropdown with menu items from VideoHelper for the id passed
            // below.
            ZalveZa.Controls.ERPToolStripMenuItem[] MyButtonList;

            // The explicit array cast throws InvalidCastException if the helper returns a
            // different array type; OnUIReady then sends the error to DealWithError.
            MyButtonList = (ZalveZa.Controls.ERPToolStripMenuItem[])ZalveZa.PageCommon.HelperCenter.VideoHelper.GetChildToolStripButton(120200);
            this.btnHelperButton.MenuItems = MyButtonList;
            // Assigning MenuItems is followed by ResetDropDownItem so the dropdown is rebuilt from
            // the new items.
            this.btnHelperButton.ResetDropDownItem();
        }

        /// <summary>
        /// Prepares the page and shows it through the SMTab two levels up the parent chain. If the
        /// grandparent is not an SMTab, the as-cast yields null and the call throws.
        /// </summary>
        public void ShowMainPage(ZalveZa.IUI.IPageApp ipage)
        {
            ipage.PreShowPage();
            (this.Parent.Parent as ZalveZa.SM.SMTab).TSShowMainPage(ipage, true);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the panel menu only on an explicit Dispose, not from finalization. The base
            // Dispose then runs in both cases.
            if (disposing && (this._tableButtonPanelMenu != null))
            {
                this._tableButtonPanelMenu.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
