/*
 * A WinForms query page for invoice headers with its own panel of grouped buttons. Most click
 * handlers pass a fixed action name, or a name stored at setup, to
 * oPresentationQuery.PerformAction, and errors go to WinFunction.DealWithError. When the page is
 * ready, it fills the helper menu, the report drop-downs and the "more" panel from the button
 * adapter's configuration. The drop-down setup also records each parent action's child buttons in
 * dictRelationChildButtons, which btnChildRelation_Click later searches. The override hooks near
 * the end create the query, result and button adapters that every handler uses. On resize, the
 * button groups slide sideways and the scroll arrows appear only when the groups are wider than
 * the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM.Controls;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.SM
{
    /// <summary>
    /// Query window view for SMInvoiceHeaderDoor
    /// </summary>
    public partial class SMInvoiceHeaderDoor_q : UIQueryPerm
    {
        /// <summary>
        /// Runs once the base page signals it is ready, when oAdapterButton is available. The
        /// helper menu comes first. The report drop-downs are built before the "more" panel, and
        /// that panel may then be hidden if no extra buttons qualify.
        /// </summary>
        private void OnThis_PageReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            try
            {
                SetOperateButtonMenu();
                CreateRelationDropDownButton();
                CreateRelationButton();
            }
            catch (Exception ex)
            {
                // Any failure during setup is reported through WinFunction.DealWithError and does
                // not escape the event. The click handlers below follow the same pattern.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Lays out the groups in pnlButtonNew in two passes. The first pass measures the total
        /// width of the visible groups, counting intButtonSpace after each one, and finds the
        /// leftmost X among them. The second pass shifts every non-arrow child by one offset so the
        /// leftmost group starts just after the left arrow when the groups overflow, or at
        /// intButtonSpace when they fit. Exceptions are ignored, so a failure leaves the controls
        /// wherever the loop had moved them.
        /// </summary>
        private void OnContainerSizeChanged(object sender, EventArgs e)
        {
            try
            {
                int totalbuttonwidth = 0;
                // This is the starting value for the minimum search over the visible children's X
                // positions. If nothing is visible it stays 9999, and the offsets below become
                // large negative numbers.
                int defaultmaxspace = 9999;
                foreach (Control ctlbtn in pnlButtonNew.Controls)
                {
                    if (!ctlbtn.Visible)
                    {
                        continue;
                    }
                    // The two TSTurnButton arrows are left out of both the measurement and the
                    // shifting. They are placed separately.
                    if (ctlbtn.GetType() == typeof(TSTurnButton))
                    {
                        continue;
                    }

                    // With the designer sizes, the six groups that are visible by default are 54 +
                    // 54 + 151 + 252 + 338 + 174 = 1023 pixels wide. If intButtonSpace were 3, the
                    // sum would be 1023 + 6·3 plus the trailing 3 below, giving 1044.
                    totalbuttonwidth += ctlbtn.Width + intButtonSpace;
                    int intspace = ctlbtn.Location.X;
                    if (defaultmaxspace > intspace)
                    {
                        defaultmaxspace = intspace;
                    }
                }

                // This adds one more gap so the last group keeps a margin from the right edge.
                totalbuttonwidth += intButtonSpace;

                // In the example above, 1044 is less than the designer width of 1194, so the else
                // branch runs. Shrinking the page below 1044 pixels would show the arrows.
                if (totalbuttonwidth > pnlButtonNew.Width)
                {
                    btnTurnLeft.Visible = true;
                    btnTurnRight.Visible = true;
                    btnTurnLeft.BringToFront();
                    btnTurnRight.BringToFront();

                    // The right arrow is pinned to the panel's current right edge on every resize,
                    // because its designer X of 1179 only fits a width of 1191.
                    btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);

                    // The offset moves the leftmost group to btnTurnLeft.Width + intButtonSpace.
                    // With a 12-pixel arrow, a space of 3 and pnlQuery at X = 15, the offset is 12
                    // + 3 − 15 = 0. After one pass the minimum equals that target, so repeated
                    // resizes do not keep drifting.
                    int offset = btnTurnLeft.Width + intButtonSpace - defaultmaxspace;

                    foreach (Control ctlbtn in pnlButtonNew.Controls)
                    {
                        if (ctlbtn.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        // Hidden children are shifted too, even though they were left out of the
                        // measurement. Groups that become visible later keep their position
                        // relative to the others.
                        ctlbtn.Location = new Point(ctlbtn.Location.X + offset, ctlbtn.Location.Y);
                    }
                }
                else
                {
                    btnTurnLeft.Visible = false;
                    btnTurnRight.Visible = false;

                    // With the groups fitting, the leftmost group moves to X = intButtonSpace. For
                    // pnlQuery at 15 and a space of 3, the offset is −12. A second call finds the
                    // minimum already at 3 and shifts by 0.
                    int offset = intButtonSpace - defaultmaxspace;
                    foreach (Control ctlbtn in pnlButtonNew.Controls)
                    {
                        if (ctlbtn.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        ctlbtn.Location = new Point(ctlbtn.Location.X + offset, ctlbtn.Location.Y);
                    }
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Hides the "more" panel. Nothing else on the page changes.
        /// </summary>
        private void ButtonLeft_Click(object sender, EventArgs e)
        {
            try
            {
                this.pnlMore.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 重新生成报表下拉按钮
        /// </summary>
        private void RefreshReportDropDown()
        {
            // The child button lists are rebuilt first. Then each of the three report buttons
            // resets its drop-down so it shows the items just assigned to it.
            CreateRelationDropDownButton();
            btnPreviewNew.ResetDropDownItem();
            btnFaxNew.ResetDropDownItem();
            btnPrintNew.ResetDropDownItem();
        }

        private void btnUnCancelNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the other simple handlers, this only forwards an action name to the
                // presentation query, which carries out the work. The string must match an action
                // that the query object recognises.
                oPresentationQuery.PerformAction("btnUnCancel");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCancelNew_Click(object sender, EventArgs e)
        {
            try
            {
                oPresentationQuery.PerformAction("btnCancel");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                oPresentationQuery.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnBillTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                oPresentationQuery.PerformAction("btnTaxis");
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
                oPresentationQuery.PerformAction("ReportTemplateConfig2");
                // After any report template action, the drop-downs are rebuilt. That way their
                // items come from the button adapter's child lists as they stand after the action.
                RefreshReportDropDown();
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
                oPresentationQuery.PerformAction("ReportTemplateConfig1");
                RefreshReportDropDown();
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
                oPresentationQuery.PerformAction("GenReportTemp");
                RefreshReportDropDown();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnReportConfigNew_Click(object sender, EventArgs e)
        {
        }

        private void btnFaxLogNew_Click(object sender, EventArgs e)
        {
            try
            {
                oPresentationQuery.PerformAction("btnFaxList");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnDeleteNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion goes ahead only when the result adapter reports the selection as not
                // approved. Otherwise the page shows an error message and the delete action is
                // never sent.
                if (!oAdapterResult.IsSelectedNotApproved())
                {
                    WinFunction.ShowErrorMessage("所选订单已审核，无法进行删除！");
                    return;
                }
                oPresentationQuery.PerformAction("btnDelete");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnApproveNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (!oAdapterResult.IsSelectedNotApproved())
                {
                    WinFunction.ShowErrorMessage("所选订单已审核，无法再次审核！");
                    return;
                }

                // The option defaults to 0. If the config key is missing or leaves the value
                // untouched, approval falls through to the plain submit action.
                long lngApproveOption = 0;
                ZalveZa.AppConfig.Settings.GetConfigValue("TSApproveOption", ref lngApproveOption);

                // With multi-approve permission, a TSApproveOption of 2 sends btnAppApprove2, and
                // any other non-zero value, such as 1 or 5, sends btnAppApprove1. Without the
                // permission, or with the option at 0, btnSubmit is sent.
                if (ApplicationPermission.App_MultiApprove && lngApproveOption != 0)
                {
                    if (lngApproveOption == 2)
                    {
                        oPresentationQuery.PerformAction("btnAppApprove2");
                    }
                    else
                    {
                        oPresentationQuery.PerformAction("btnAppApprove1");
                    }
                }
                else
                {
                    oPresentationQuery.PerformAction("btnSubmit");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnOpenAddNew_Click(object sender, EventArgs e)
        {
            try
            {
                oPresentationQuery.PerformAction("btnAdd");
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
                oPresentationQuery.PerformAction("btnFilter");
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
                // Refresh re-runs the query directly instead of going through PerformAction.
                oPresentationQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFaxContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The action name here is the toolbar item name found by the fallback search in
                // CreateRelationDropDownButton. This handler is attached only when that action has
                // no child buttons.
                oPresentationQuery.PerformAction(strFaxContinuouslyName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPrintContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                oPresentationQuery.PerformAction(strPrintContinuouslyName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPreviewContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                oPresentationQuery.PerformAction(strPreviewContinuouslyName);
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
                oPresentationQuery.PerformAction("DirectFax");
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
                oPresentationQuery.PerformAction("PreviewReport");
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
                oPresentationQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnRepairBill_Click(object sender, EventArgs e)
        {
            try
            {
                oPresentationQuery.PerformAction("btnRepairBill");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnModifyBill_Click(object sender, EventArgs e)
        {
            try
            {
                // Without the modify-bill application permission, the page shows an informational
                // message and returns before the action runs.
                if (!ApplicationPermission.App_ModifyBill)
                {
                    WinFunction.ShowNormalMessage("贵公司没有改单应用权限，如果需要请与软件提供商联系！");
                    return;
                }
                oPresentationQuery.PerformAction("btnModifyBill");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        
        /// <summary>
        /// 获取查单页面
        /// </summary>
        private void btnSearchBill_Click(object sender, EventArgs e)
        {
            try
            {
                // The page requested for "32005" is stored in oPageJump. This handler does not
                // show it.
                oPageJump = (IPageApp)RequestPage.GetPageByURL("32005");
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }

        /// <summary>
        /// 创建按钮栏界面的联动按钮
        /// </summary>
        private void CreateRelationButton()
        {
            // Builds the items of the "more" drop-down from the button configuration rows. Each
            // row becomes a ToolStripButton that routes back to PerformAction through
            // btnRelation_Click.
            DataTable dtbl = null;
            string strTxt = "";
            string strBtnAction = "";

            // When no button adapter was created, the method stops here and pnlMore keeps its
            // designer visibility.
            if (oAdapterButton == null)
            {
                return;
            }

            DataView dvButtonConfig = oAdapterButton.ButtonConfigTable.DefaultView;
            // Only rows with a non-null, non-zero Visible are kept, and a text of a single
            // backslash is excluded. Every action that already has a dedicated button on this page
            // is left out, so no action appears both on the panel and under "more".
            string strRowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( " +
                "MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnAdd' and " +
                "MTButtonAction <> 'btnDelete' and MTButtonAction <> 'btnSubmit' and MTButtonAction <> 'btnFaxList' and MTButtonAction <> 'PageConfig' and " +
                "MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and " +
                "MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'DirectFax' and MTButtonAction <> 'PreviewContinuously' and " +
                "MTButtonAction <> 'PrintContinuously' and MTButtonAction <> 'FaxContinuously' and " +
                "MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'btnCancel' and MTButtonAction <> 'btnUnCancel' and MTButtonAction<>'btnModifyBill' ) ";

            // Without multi-approve permission, the four app approve and unapprove actions are
            // removed as well. The new condition is joined with " and ".
            if (!ApplicationPermission.App_MultiApprove)
            {
                if (strRowFilter != "")
                {
                    strRowFilter = strRowFilter + " and ";
                }
                strRowFilter = strRowFilter + "MTButtonAction not in ('btnAppApprove1','btnAppApprove2','btnAppUnApprove1','btnAppUnApprove2')";
            }

            if (!ApplicationPermission.App_ModifyBill)
            {
                if (strRowFilter != "")
                {
                    strRowFilter = strRowFilter + " and ";
                }
                strRowFilter = strRowFilter + "MTButtonAction not in ('btnModifyBill')";
            }

            // Setting RowFilter changes the adapter's shared ButtonConfigTable.DefaultView, so
            // other users of that default view see this filter too. ToTable copies out only the
            // rows that pass it.
            dvButtonConfig.RowFilter = strRowFilter;
            dtbl = dvButtonConfig.ToTable();

            // When no extra buttons remain, the "more" panel is hidden and its items are left as
            // they were.
            if (dtbl.Rows.Count <= 0)
            {
                pnlMore.Visible = false;
                return;
            }

            ToolStripButton[] aryToolStripButton = new ToolStripButton[dtbl.Rows.Count];
            int int_btnCount = dtbl.Rows.Count;
            for (int int_cur = 0; int_cur < int_btnCount; int_cur++)
            {
                DataRow drItem = dtbl.Rows[int_cur];

                strTxt = drItem["MTButtonText"].ToString().TrimEnd();
                strBtnAction = drItem["MTButtonAction"].ToString().TrimEnd();

                ToolStripButton objBtn = new ToolStripButton(strTxt);
                // Each item is as wide as its trimmed text measured in the item's font on this
                // control's window.
                SizeF size = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strTxt, objBtn.Font);
                objBtn.Width = (int)size.Width;
                // The "Button_" prefix is 7 characters long. btnRelation_Click relies on that
                // length when it cuts the prefix off to recover the action name.
                objBtn.Name = "Button_" + strBtnAction;

                objBtn.Click += new EventHandler(btnRelation_Click);
                aryToolStripButton[int_cur] = objBtn;
            }

            pnlMore.Visible = true;
            // The panel is shown and the items are assigned only after every row has been
            // converted.
            btnMoreNew.Items = aryToolStripButton;
        }

        /// <summary>
        /// 创建按钮栏界面的联动下拉按钮
        /// </summary>
        private void CreateRelationDropDownButton()
        {
            // Wires each report-related parent button to a drop-down of its children. The child
            // lists are taken from the button adapter's parent-to-children dictionary. Each list
            // is recorded in dictRelationChildButtons under the parent's action name, and each
            // child becomes a menu item named "<action>_<text>". A parent without children loses
            // its drop-down instead. The method can run again through RefreshReportDropDown, so
            // entries are overwritten, not added twice.
            ZalveZa.Adapter.AdapterButtonBase tmpBase = (ZalveZa.Adapter.AdapterButtonBase)oAdapterButton;

            // Parents are looked up by the IERPButton instance returned from GetButtonInAll. The
            // dictionary must hold those same objects for ContainsKey to match.
            Dictionary<IERPButton, List<IERPButton>> child = tmpBase.GetDictChildButtons;

            IERPButton btnDDBPrintReport = (IERPButton)oAdapterButton.GetButtonInAll("DirectPrint");
            if (btnDDBPrintReport != null)
            {
                if (child.ContainsKey(btnDDBPrintReport))
                {
                    List<IERPButton> arayChildButton = child[btnDDBPrintReport];
                    // This replaces an existing entry for the key, so repeated builds leave
                    // exactly one list per action.
                    if (dictRelationChildButtons.ContainsKey("DirectPrint"))
                    {
                        dictRelationChildButtons["DirectPrint"] = arayChildButton;
                    }
                    else
                    {
                        dictRelationChildButtons.Add("DirectPrint", arayChildButton);
                    }

                    ToolStripButton[] aryToolStripButton = new ToolStripButton[arayChildButton.Count];
                    int display_btnCount = arayChildButton.Count;
                    for (int int_cur = 0; int_cur < display_btnCount; int_cur++)
                    {
                        string strText = arayChildButton[int_cur].Text;

                        ToolStripButton tlrMenu = new ToolStripButton(strText);
                        // The name joins the action key and the child's text with an underscore.
                        // btnChildRelation_Click splits it at the first underscore to find the
                        // child again.
                        tlrMenu.Name = "DirectPrint_" + strText;

                        SizeF size = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strText, tlrMenu.Font);
                        tlrMenu.Width = (int)size.Width;
                        tlrMenu.Click += new EventHandler(btnChildRelation_Click);
                        aryToolStripButton[int_cur] = tlrMenu;
                    }
                    // The whole array replaces the button's previous items.
                    btnPrintNew.Items = aryToolStripButton;
                }
                else
                {
                    // With no children, the print button behaves as a plain button. Its click is
                    // then handled only by what the designer or base page wired, since no handler
                    // is added here.
                    btnPrintNew.DropDown = false;
                }
            }

            IERPButton btnDDBPreviewReport = (IERPButton)oAdapterButton.GetButtonInAll("PreviewReport");
            if (btnDDBPreviewReport != null)
            {
                if (child.ContainsKey(btnDDBPreviewReport))
                {
                    List<IERPButton> arayChildButton = child[btnDDBPreviewReport];
                    if (dictRelationChildButtons.ContainsKey("PreviewReport"))
                    {
                        dictRelationChildButtons["PreviewReport"] = arayChildButton;
                    }
                    else
                    {
                        dictRelationChildButtons.Add("PreviewReport", arayChildButton);
                    }

                    ToolStripButton[] aryToolStripButton = new ToolStripButton[arayChildButton.Count];
                    int display_btnCount = arayChildButton.Count;
                    for (int int_cur = 0; int_cur < display_btnCount; int_cur++)
                    {
                        string strText = arayChildButton[int_cur].Text;

                        ToolStripButton tlrMenu = new ToolStripButton(strText);
                        tlrMenu.Name = "PreviewReport_" + strText;

                        SizeF size = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strText, tlrMenu.Font);
                        tlrMenu.Width = (int)size.Width;
                        tlrMenu.Click += new EventHandler(btnChildRelation_Click);
                        aryToolStripButton[int_cur] = tlrMenu;
                    }
                    btnPreviewNew.Items = aryToolStripButton;
                }
                else
                {
                    btnPreviewNew.DropDown = false;
                }
            }

            IERPButton btnDDBFaxReport = (IERPButton)oAdapterButton.GetButtonInAll("DirectFax");
            if (btnDDBFaxReport != null)
            {
                if (child.ContainsKey(btnDDBFaxReport))
                {
                    List<IERPButton> arayChildButton = child[btnDDBFaxReport];
                    if (dictRelationChildButtons.ContainsKey("DirectFax"))
                    {
                        dictRelationChildButtons["DirectFax"] = arayChildButton;
                    }
                    else
                    {
                        dictRelationChildButtons.Add("DirectFax", arayChildButton);
                    }

                    ToolStripButton[] aryToolStripButton = new ToolStripButton[arayChildButton.Count];
                    int display_btnCount = arayChildButton.Count;
                    for (int int_cur = 0; int_cur < display_btnCount; int_cur++)
                    {
                        string strText = arayChildButton[int_cur].Text;

                        ToolStripButton tlrMenu = new ToolStripButton(strText);
                        tlrMenu.Name = "DirectFax_" + strText;

                        SizeF size = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strText, tlrMenu.Font);
                        tlrMenu.Width = (int)size.Width;
                        tlrMenu.Click += new EventHandler(btnChildRelation_Click);
                        aryToolStripButton[int_cur] = tlrMenu;
                    }
                    btnFaxNew.Items = aryToolStripButton;
                }
                else
                {
                    btnFaxNew.DropDown = false;
                    // A fax button without children gets btnFaxNew_Click, which sends DirectFax
                    // directly.
                    btnFaxNew.Click += new EventHandler(btnFaxNew_Click);
                }
            }

            // When GetButtonInAll finds no PreviewContinuously button, the first tsCommand item
            // whose name contains that text is used. Its full name is stored for
            // btnPreviewContinuouslyNew_Click. The cast requires oAdapterButton to be an
            // AdapterButtonToolStrip.
            IERPButton btnDDBPreviewContinuouslyContinuously = (IERPButton)oAdapterButton.GetButtonInAll("PreviewContinuously");
            if (btnDDBPreviewContinuouslyContinuously == null)
            {
                foreach (System.Windows.Forms.ToolStripItem item in ((ZalveZa.Adapter.AdapterButtonToolStrip)oAdapterButton).tsCommand.Items)
                {
                    if (item.Name.Contains("PreviewContinuously"))
                    {
                        btnDDBPreviewContinuouslyContinuously = item as IERPButton;
                        // The stored name is the exact item name, which may carry text around
                        // "PreviewContinuously". PerformAction later receives it unchanged.
                        strPreviewContinuouslyName = item.Name;
                        break;
                    }
                }
            }

            if (btnDDBPreviewContinuouslyContinuously != null)
            {
                if (child.ContainsKey(btnDDBPreviewContinuouslyContinuously))
                {
                    List<IERPButton> arayChildButton = child[btnDDBPreviewContinuouslyContinuously];
                    if (dictRelationChildButtons.ContainsKey("PreviewContinuously"))
                    {
                        dictRelationChildButtons["PreviewContinuously"] = arayChildButton;
                    }
                    else
                    {
                        dictRelationChildButtons.Add("PreviewContinuously", arayChildButton);
                    }

                    ToolStripButton[] aryToolStripButton = new ToolStripButton[arayChildButton.Count];
                    int display_btnCount = arayChildButton.Count;
                    for (int int_cur = 0; int_cur < display_btnCount; int_cur++)
                    {
                        string strText = arayChildButton[int_cur].Text;

                        ToolStripButton tlrMenu = new ToolStripButton(strText);
                        tlrMenu.Name = "PreviewContinuously_" + strText;

                        SizeF size = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strText, tlrMenu.Font);
                        tlrMenu.Width = (int)size.Width;
                        tlrMenu.Click += new EventHandler(btnChildRelation_Click);
                        aryToolStripButton[int_cur] = tlrMenu;
                    }
                    btnPreviewContinuouslyNew.Items = aryToolStripButton;
                }
                else
                {
                    btnPreviewContinuouslyNew.DropDown = false;
                    btnPreviewContinuouslyNew.Click += new EventHandler(btnPreviewContinuouslyNew_Click);
                }
            }

            IERPButton btnDDBPrintContinuouslyContinuously = (IERPButton)oAdapterButton.GetButtonInAll("PrintContinuously");
            if (btnDDBPrintContinuouslyContinuously == null)
            {
                foreach (System.Windows.Forms.ToolStripItem item in ((ZalveZa.Adapter.AdapterButtonToolStrip)oAdapterButton).tsCommand.Items)
                {
                    if (item.Name.Contains("PrintContinuously"))
                    {
                        btnDDBPrintContinuouslyContinuously = item as IERPButton;
                        // As with preview, the fallback item's name becomes the action that
                        // btnPrintContinuouslyNew_Click sends.
                        strPrintContinuouslyName = item.Name;
                        break;
                    }
                }
            }

            if (btnDDBPrintContinuouslyContinuously != null)
            {
                if (child.ContainsKey(btnDDBPrintContinuouslyContinuously))
                {
                    List<IERPButton> arayChildButton = child[btnDDBPrintContinuouslyContinuously];
                    if (dictRelationChildButtons.ContainsKey("PrintContinuously"))
                    {
                        dictRelationChildButtons["PrintContinuously"] = arayChildButton;
                    }
                    else
                    {
                        dictRelationChildButtons.Add("PrintContinuously", arayChildButton);
                    }

                    ToolStripButton[] aryToolStripButton = new ToolStripButton[arayChildButton.Count];
                    int display_btnCount = arayChildButton.Count;
                    for (int int_cur = 0; int_cur < display_btnCount; int_cur++)
                    {
                        string strText = arayChildButton[int_cur].Text;

                        ToolStripButton tlrMenu = new ToolStripButton(strText);
                        tlrMenu.Name = "PrintContinuously_" + strText;

                        SizeF size = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strText, tlrMenu.Font);
                        tlrMenu.Width = (int)size.Width;
                        tlrMenu.Click += new EventHandler(btnChildRelation_Click);
                        aryToolStripButton[int_cur] = tlrMenu;
                    }
                    btnPrintContinuouslyNew.Items = aryToolStripButton;
                }
                else
                {
                    btnPrintContinuouslyNew.DropDown = false;
                    btnPrintContinuouslyNew.Click += new EventHandler(btnPrintContinuouslyNew_Click);
                }
            }

            IERPButton btnDDBFaxContinuouslyContinuously = (IERPButton)oAdapterButton.GetButtonInAll("FaxContinuously");
            if (btnDDBFaxContinuouslyContinuously == null)
            {
                foreach (System.Windows.Forms.ToolStripItem item in ((ZalveZa.Adapter.AdapterButtonToolStrip)oAdapterButton).tsCommand.Items)
                {
                    if (item.Name.Contains("FaxContinuously"))
                    {
                        btnDDBFaxContinuouslyContinuously = item as IERPButton;
                        // The fax fallback stores the matched item's name for
                        // btnFaxContinuouslyNew_Click in the same way.
                        strFaxContinuouslyName = item.Name;
                        break;
                    }
                }
            }

            if (btnDDBFaxContinuouslyContinuously != null)
            {
                if (child.ContainsKey(btnDDBFaxContinuouslyContinuously))
                {
                    List<IERPButton> arayChildButton = child[btnDDBFaxContinuouslyContinuously];
                    if (dictRelationChildButtons.ContainsKey("FaxContinuously"))
                    {
                        dictRelationChildButtons["FaxContinuously"] = arayChildButton;
                    }
                    else
                    {
                        dictRelationChildButtons.Add("FaxContinuously", arayChildButton);
                    }

                    ToolStripButton[] aryToolStripButton = new ToolStripButton[arayChildButton.Count];
                    int display_btnCount = arayChildButton.Count;
                    for (int int_cur = 0; int_cur < display_btnCount; int_cur++)
                    {
                        string strText = arayChildButton[int_cur].Text;

                        ToolStripButton tlrMenu = new ToolStripButton(strText);
                        tlrMenu.Name = "FaxContinuously_" + strText;

                        SizeF size = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strText, tlrMenu.Font);
                        tlrMenu.Width = (int)size.Width;
                        tlrMenu.Click += new EventHandler(btnChildRelation_Click);
                        aryToolStripButton[int_cur] = tlrMenu;
                    }
                    btnFaxContinuouslyNew.Items = aryToolStripButton;
                }
                else
                {
                    btnFaxContinuouslyNew.DropDown = false;
                    btnFaxContinuouslyNew.Click += new EventHandler(btnFaxContinuouslyNew_Click);
                }
            }

            IERPButton btnDDBGenReportTemp = (IERPButton)oAdapterButton.GetButtonInAll("GenReportTemp");
            // The template generation entry is rebuilt only when that parent exists and has a
            // child list. Otherwise btnReportConfigNew keeps its current items.
            if (btnDDBGenReportTemp != null && child.ContainsKey(btnDDBGenReportTemp))
            {
                List<IERPButton> arayChildButton = child[btnDDBGenReportTemp];
                if (dictRelationChildButtons.ContainsKey("GenReportTemp"))
                {
                    dictRelationChildButtons["GenReportTemp"] = arayChildButton;
                }
                else
                {
                    dictRelationChildButtons.Add("GenReportTemp", arayChildButton);
                }

                // An empty child list is still recorded in the dictionary, but it leaves the
                // report config menu unchanged.
                if (arayChildButton.Count > 0)
                {
                    // Items is cleared before ItemCollection is set, so the configured menu comes
                    // only from the collection built below.
                    btnReportConfigNew.Items = null;

                    // A nested drop-down holds the template children and takes the place of the
                    // plain tsbtnGenReportTemp entry.
                    ERPToolStripDropDownButton btnGenReportTemp = new ERPToolStripDropDownButton();
                    btnGenReportTemp.Name = "erpTSDDBGenReportTemp";
                    btnGenReportTemp.Size = new System.Drawing.Size(23, 23);
                    btnGenReportTemp.Text = "";

                    int display_btnCount = arayChildButton.Count;
                    for (int int_cur = 0; int_cur < display_btnCount; int_cur++)
                    {
                        string strText = arayChildButton[int_cur].Text;

                        ToolStripButton tlrMenu = new ToolStripButton(strText);
                        tlrMenu.Name = "GenReportTemp_" + strText;

                        SizeF size = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strText, tlrMenu.Font);
                        tlrMenu.Width = (int)size.Width;
                        tlrMenu.Click += new EventHandler(btnChildRelation_Click);
                        btnGenReportTemp.DropDownItems.Add(tlrMenu);
                    }

                    // The menu becomes exactly three entries, in this order: the nested generator
                    // drop-down, then the two template config buttons from the designer.
                    ToolStripItem[] aryToolStripItem = new ToolStripItem[3];
                    aryToolStripItem[0] = btnGenReportTemp;
                    aryToolStripItem[1] = tsbtnReportTemplateConfig1;
                    aryToolStripItem[2] = tsbtnReportTemplateConfig2;
                    // Passing the items to a new ToolStripItemCollection with a throwaway
                    // ToolStrip as owner adds each item to that collection.
                    btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), aryToolStripItem);
                }
            }
        }

        private void btnRelation_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender must be a ToolStripButton named by CreateRelationButton. If it is
                // not, the as-cast yields null and the resulting exception goes to DealWithError.
                string strBtnAction = (sender as ToolStripButton).Name;
                // Substring(7) drops the "Button_" prefix. For example, "Button_btnRepair" becomes
                // the action "btnRepair".
                oPresentationQuery.PerformAction(strBtnAction.Substring(7)); 
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }

        /// <summary>
        /// 联动下拉按钮的子按钮点击
        /// </summary>
        private void btnChildRelation_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first underscore separates key from text, so child texts may contain
                // underscores. "PrintContinuously_A_B" gives the key "PrintContinuously" and the
                // text "A_B".
                string strName = (sender as ToolStripButton).Name;
                int intIndex = strName.IndexOf("_");
                // A name with no underscore is ignored, as is a key missing from
                // dictRelationChildButtons.
                if (intIndex >= 0)
                {
                    string strKey = strName.Substring(0, intIndex);
                    string strText = strName.Substring(intIndex + 1);
                    if (dictRelationChildButtons.ContainsKey(strKey))
                    {
                        foreach (IERPButton btn in dictRelationChildButtons[strKey])
                        {
                            // The first child whose Text equals the suffix is clicked, and the
                            // loop stops. If two children share a text, the later one can never be
                            // reached from the menu.
                            if (btn.Text == strText)
                            {
                                btn.PerformClick();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }

        /// <summary>
        /// Prepares the page, then hands it to the SMTab that hosts this page two levels up. If the
        /// grandparent is not an SMTab, the as-cast yields null and the call throws.
        /// </summary>
        public void ShowMainPage(IPageApp ipage)
        {
            ipage.PreShowPage();
            (this.Parent.Parent as SMTab).TSShowMainPage(ipage, true);
        }

        /// <summary>
        /// set toolstrip params 
        /// </summary>
        private void SetOperateButtonMenu()
        {
            // The helper items come from VideoHelper for the key 110000. The explicit array cast
            // throws if the returned object is not an ERPToolStripMenuItem array.
            ERPToolStripMenuItem[] toolstripItems = (ERPToolStripMenuItem[])ZalveZa.PageCommon.HelperCenter.VideoHelper.GetChildToolStripButton(110000);
            this.btnHelperButton.MenuItems = toolstripItems;
            // Resetting after the assignment rebuilds the drop-down from the new items.
            this.btnHelperButton.ResetDropDownItem();
        }

        /// <summary>
        /// Disposes the designer component container when one exists, then lets the base page
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeaderDoor_q));
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnCancelNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnCancelNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillFax = new ZalveZa.Controls.TSButtonPanel();
            this.btnFaxLogNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFaxContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFaxNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPreviewContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnSearchBill = new ZalveZa.Controls.TSImageButtonNew();
            this.btnModifyBill = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRepairBill = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDeleteNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnApproveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOpenAddNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillFax.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 129);
            this.pnlTitle.Size = new System.Drawing.Size(1194, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Location = new System.Drawing.Point(0, 89);
            this.pnlButton.Size = new System.Drawing.Size(1194, 40);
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
            // tsbtnGenReportTemp
            // 
            this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
            this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
            this.tsbtnGenReportTemp.Text = "";
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnCancelNew);
            this.pnlButtonNew.Controls.Add(this.btnUnCancelNew);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillFax);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1194, 89);
            this.pnlButtonNew.TabIndex = 3;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(943, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 6;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "";
            this.btnHelperButton.ButtonStyle = 0;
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
            // btnCancelNew
            // 
            this.btnCancelNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelNew.ButtomText = "";
            this.btnCancelNew.ButtonStyle = 1;
            this.btnCancelNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCancelNew.DropDown = false;
            this.btnCancelNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCancelNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelNew.Image")));
            this.btnCancelNew.ItemCollection = null;
            this.btnCancelNew.Items = null;
            this.btnCancelNew.Location = new System.Drawing.Point(1057, 33);
            this.btnCancelNew.MenuItems = null;
            this.btnCancelNew.Name = "btnCancelNew";
            this.btnCancelNew.Size = new System.Drawing.Size(85, 22);
            this.btnCancelNew.TabIndex = 3;
            this.btnCancelNew.Text = "tsImageButtonNew1";
            this.btnCancelNew.UseVisualStyleBackColor = true;
            this.btnCancelNew.Visible = false;
            // 
            // btnUnCancelNew
            // 
            this.btnUnCancelNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnCancelNew.ButtomText = "";
            this.btnUnCancelNew.ButtonStyle = 1;
            this.btnUnCancelNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnCancelNew.DropDown = false;
            this.btnUnCancelNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnCancelNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnCancelNew.Image")));
            this.btnUnCancelNew.ItemCollection = null;
            this.btnUnCancelNew.Items = null;
            this.btnUnCancelNew.Location = new System.Drawing.Point(1057, 61);
            this.btnUnCancelNew.MenuItems = null;
            this.btnUnCancelNew.Name = "btnUnCancelNew";
            this.btnUnCancelNew.Size = new System.Drawing.Size(85, 22);
            this.btnUnCancelNew.TabIndex = 4;
            this.btnUnCancelNew.Text = "tsImageButtonNew1";
            this.btnUnCancelNew.UseVisualStyleBackColor = true;
            this.btnUnCancelNew.Visible = false;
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
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(1000, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillFax
            // 
            this.pnlBillFax.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillFax.Controls.Add(this.btnFaxLogNew);
            this.pnlBillFax.Controls.Add(this.btnFaxContinuouslyNew);
            this.pnlBillFax.Controls.Add(this.btnFaxNew);
            this.pnlBillFax.IsMouseEnter = false;
            this.pnlBillFax.Location = new System.Drawing.Point(788, 2);
            this.pnlBillFax.Name = "pnlBillFax";
            this.pnlBillFax.PanelText = "";
            this.pnlBillFax.Size = new System.Drawing.Size(151, 81);
            this.pnlBillFax.TabIndex = 4;
            // 
            // btnFaxLogNew
            // 
            this.btnFaxLogNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFaxLogNew.ButtomText = "";
            this.btnFaxLogNew.ButtonStyle = 1;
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
            this.btnFaxContinuouslyNew.ButtonStyle = 1;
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
            this.btnFaxNew.ButtonStyle = 0;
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
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewContinuouslyNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintContinuouslyNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(533, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(252, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnPreviewNew
            // 
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 1;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(67, 30);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(85, 22);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 1;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(67, 5);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(85, 22);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[] {
        this.tsbtnGenReportTemp,
        this.tsbtnReportTemplateConfig1,
        this.tsbtnReportTemplateConfig2};
            this.btnReportConfigNew.Location = new System.Drawing.Point(4, 3);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            // 
            // btnPreviewContinuouslyNew
            // 
            this.btnPreviewContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewContinuouslyNew.ButtomText = "";
            this.btnPreviewContinuouslyNew.ButtonStyle = 1;
            this.btnPreviewContinuouslyNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewContinuouslyNew.DropDown = true;
            this.btnPreviewContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewContinuouslyNew.Image")));
            this.btnPreviewContinuouslyNew.ItemCollection = null;
            this.btnPreviewContinuouslyNew.Items = null;
            this.btnPreviewContinuouslyNew.Location = new System.Drawing.Point(157, 30);
            this.btnPreviewContinuouslyNew.MenuItems = null;
            this.btnPreviewContinuouslyNew.Name = "btnPreviewContinuouslyNew";
            this.btnPreviewContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnPreviewContinuouslyNew.TabIndex = 3;
            this.btnPreviewContinuouslyNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintContinuouslyNew
            // 
            this.btnPrintContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintContinuouslyNew.ButtomText = "";
            this.btnPrintContinuouslyNew.ButtonStyle = 1;
            this.btnPrintContinuouslyNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintContinuouslyNew.DropDown = true;
            this.btnPrintContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintContinuouslyNew.Image")));
            this.btnPrintContinuouslyNew.ItemCollection = null;
            this.btnPrintContinuouslyNew.Items = null;
            this.btnPrintContinuouslyNew.Location = new System.Drawing.Point(157, 5);
            this.btnPrintContinuouslyNew.MenuItems = null;
            this.btnPrintContinuouslyNew.Name = "btnPrintContinuouslyNew";
            this.btnPrintContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnPrintContinuouslyNew.TabIndex = 2;
            this.btnPrintContinuouslyNew.Text = "tsImageButtonNew1";
            this.btnPrintContinuouslyNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnSearchBill);
            this.pnlBillOperate.Controls.Add(this.btnModifyBill);
            this.pnlBillOperate.Controls.Add(this.btnRepairBill);
            this.pnlBillOperate.Controls.Add(this.btnDeleteNew);
            this.pnlBillOperate.Controls.Add(this.btnApproveNew);
            this.pnlBillOperate.Controls.Add(this.btnOpenAddNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(192, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(338, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // btnSearchBill
            // 
            this.btnSearchBill.BackColor = System.Drawing.Color.Transparent;
            this.btnSearchBill.ButtomText = "";
            this.btnSearchBill.ButtonStyle = 0;
            this.btnSearchBill.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSearchBill.DropDown = false;
            this.btnSearchBill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSearchBill.Image = ((System.Drawing.Image)(resources.GetObject("btnSearchBill.Image")));
            this.btnSearchBill.ItemCollection = null;
            this.btnSearchBill.Items = null;
            this.btnSearchBill.Location = new System.Drawing.Point(180, 3);
            this.btnSearchBill.MenuItems = null;
            this.btnSearchBill.Name = "btnSearchBill";
            this.btnSearchBill.Size = new System.Drawing.Size(58, 58);
            this.btnSearchBill.TabIndex = 7;
            this.btnSearchBill.UseVisualStyleBackColor = true;
            // 
            // btnModifyBill
            // 
            this.btnModifyBill.BackColor = System.Drawing.Color.Transparent;
            this.btnModifyBill.ButtomText = "";
            this.btnModifyBill.ButtonStyle = 1;
            this.btnModifyBill.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnModifyBill.DropDown = false;
            this.btnModifyBill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnModifyBill.Image = ((System.Drawing.Image)(resources.GetObject("btnModifyBill.Image")));
            this.btnModifyBill.ItemCollection = null;
            this.btnModifyBill.Items = null;
            this.btnModifyBill.Location = new System.Drawing.Point(238, 5);
            this.btnModifyBill.MenuItems = null;
            this.btnModifyBill.Name = "btnModifyBill";
            this.btnModifyBill.Size = new System.Drawing.Size(89, 22);
            this.btnModifyBill.TabIndex = 6;
            this.btnModifyBill.UseVisualStyleBackColor = true;
            // 
            // btnRepairBill
            // 
            this.btnRepairBill.BackColor = System.Drawing.Color.Transparent;
            this.btnRepairBill.ButtomText = "";
            this.btnRepairBill.ButtonStyle = 1;
            this.btnRepairBill.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRepairBill.DropDown = false;
            this.btnRepairBill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRepairBill.Image = ((System.Drawing.Image)(resources.GetObject("btnRepairBill.Image")));
            this.btnRepairBill.ItemCollection = null;
            this.btnRepairBill.Items = null;
            this.btnRepairBill.Location = new System.Drawing.Point(238, 30);
            this.btnRepairBill.MenuItems = null;
            this.btnRepairBill.Name = "btnRepairBill";
            this.btnRepairBill.Size = new System.Drawing.Size(97, 22);
            this.btnRepairBill.TabIndex = 5;
            this.btnRepairBill.UseVisualStyleBackColor = true;
            // 
            // btnDeleteNew
            // 
            this.btnDeleteNew.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteNew.ButtomText = "";
            this.btnDeleteNew.ButtonStyle = 0;
            this.btnDeleteNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnDeleteNew.DropDown = false;
            this.btnDeleteNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnDeleteNew.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNew.Image")));
            this.btnDeleteNew.ItemCollection = null;
            this.btnDeleteNew.Items = null;
            this.btnDeleteNew.Location = new System.Drawing.Point(128, 3);
            this.btnDeleteNew.MenuItems = null;
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
            this.btnDeleteNew.TabIndex = 2;
            this.btnDeleteNew.UseVisualStyleBackColor = true;
            // 
            // btnApproveNew
            // 
            this.btnApproveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnApproveNew.ButtomText = "";
            this.btnApproveNew.ButtonStyle = 0;
            this.btnApproveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnApproveNew.DropDown = false;
            this.btnApproveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnApproveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnApproveNew.Image")));
            this.btnApproveNew.ItemCollection = null;
            this.btnApproveNew.Items = null;
            this.btnApproveNew.Location = new System.Drawing.Point(65, 2);
            this.btnApproveNew.MenuItems = null;
            this.btnApproveNew.Name = "btnApproveNew";
            this.btnApproveNew.Size = new System.Drawing.Size(58, 58);
            this.btnApproveNew.TabIndex = 1;
            this.btnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnOpenAddNew
            // 
            this.btnOpenAddNew.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenAddNew.ButtomText = "";
            this.btnOpenAddNew.ButtonStyle = 0;
            this.btnOpenAddNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOpenAddNew.DropDown = false;
            this.btnOpenAddNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOpenAddNew.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenAddNew.Image")));
            this.btnOpenAddNew.ItemCollection = null;
            this.btnOpenAddNew.Items = null;
            this.btnOpenAddNew.Location = new System.Drawing.Point(3, 2);
            this.btnOpenAddNew.MenuItems = null;
            this.btnOpenAddNew.Name = "btnOpenAddNew";
            this.btnOpenAddNew.Size = new System.Drawing.Size(58, 58);
            this.btnOpenAddNew.TabIndex = 0;
            this.btnOpenAddNew.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(174, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(86, 27);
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
            this.btnBillTaxis.ButtonStyle = 1;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(86, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 1;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(3, 3);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(85, 22);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 1;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 30);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(85, 22);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceHeaderDoor_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeaderDoor_q";
            this.Size = new System.Drawing.Size(1194, 612);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillFax.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region 方法、其它

        /// <summary>
        /// Exposes the criteria adapter's current filter string to other classes in the assembly.
        /// </summary>
        internal string CriterialFilterString
        {
            get { return ((CustomerListView)oAdapterCriteria).CriterialFilterString; }
        }

        /// <summary>
        /// 查询客户数据，并返回客户列表显示的列
        /// </summary>
        /// <param name="dtbl">查询到的客户数据</param>
        /// <returns>客户列表的列</returns>
        private List<Controls.CustomerListViewModel.ListViewColumns> GetCustomerListViewColumns(out DataTable dtbl)
        {
            // Builds a customer query restricted by up to three data permissions, loads one page
            // of customers, and returns the two list columns to display. The loaded rows are
            // returned through the out parameter.
            string strCriteria = "";
            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string cdpNeCodeItemID = null;
                bool cdpIsValid = false;
                string cdpEmpCode = "";
                bool cdpIsValidEmp = false;
                String strDataFilter = string.Empty;
                string cdpRegionCode = "";
                bool cdpIsValidReg = false;
                // Each permission call reports a code list and a flag. A clause is added only when
                // the flag is false and the list is non-empty.
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Source_DBPermit, out cdpNeCodeItemID, out cdpIsValid);
                EmployeeDataPermission.CDP4EmployeeData_Get(out cdpEmpCode, out cdpIsValidEmp);
                RegionDataPermission.CDP4RegionData_Get(out cdpRegionCode, out cdpIsValidReg);

                // The code list is inserted verbatim into an SQL-style "in (...)" clause, so it
                // must already be a comma-separated list of values.
                if (!cdpIsValid && cdpNeCodeItemID != "")
                {
                    if (strDataFilter != "")
                    {
                        strDataFilter = "(" + strDataFilter + ") and ";
                    }
                    strDataFilter = strDataFilter + "NCodeItemID in (" + cdpNeCodeItemID + ")";
                }
                if (!cdpIsValidEmp && cdpEmpCode != "")
                {
                    if (strDataFilter != "")
                    {
                        strDataFilter += " and ";
                    }
                    // Each later clause is joined with " and ". For example, an unrestricted
                    // customer source with employee codes "7,8" gives " CustomerEmpNCodeID in
                    // (7,8)", keeping the leading space.
                    strDataFilter = strDataFilter + " CustomerEmpNCodeID in (" + cdpEmpCode + ")";
                }
                if (!cdpIsValidReg && !string.IsNullOrWhiteSpace(cdpRegionCode))
                {
                    if (strDataFilter != "")
                    {
                        strDataFilter += " and ";
                    }
                    // The region check uses IsNullOrWhiteSpace, so a region list that is null or
                    // only whitespace adds nothing.
                    strDataFilter = strDataFilter + " RegionNCodeID in (" + cdpRegionCode + ")";
                }

                if (!string.IsNullOrWhiteSpace(strDataFilter))
                {
                    strCriteria = strDataFilter;
                }
            }

            int nFind = 0;
            CYSAREX.Data.Contants.enDataProxyError enErr = 0;
            string strException = "";

            // Only rows with NCodeForbidden = 0 are ever queried. Permission clauses are appended
            // after it, as in "NCodeForbidden = 0 and NCodeItemID in (1,2)".
            string strWhere = "NCodeForbidden = 0";

            if (strCriteria != "")
            {
                if (strWhere != "")
                {
                    strWhere += " and ";
                }
                strWhere += strCriteria;
            }

            // This fetches one page for the permit code 31100 with the built condition. The found
            // count, error code and exception text come back through the ref arguments.
            System.Data.DataView findResult1 = ZalveZa.Data.WSSynCaller.GetOnePage(false,
                                     /*int iDBPermit*/ 31100,
                                     /*string strCondition*/ strWhere,
                                     /*nFind*/ ref nFind,
                                     /*enDataProxyError enErr*/ ref enErr,
                                     /*string strException*/ ref strException);
            // The count, error code and message are passed to WinFunction.ParseDBReturn before the
            // result is converted.
            WinFunction.ParseDBReturn(nFind, enErr, strException);

            // The out table is assigned only here, so if the query or the check above throws, the
            // caller receives an exception instead of a table.
            dtbl = findResult1.ToTable();


            // The columns are fixed and do not depend on the loaded data: the region name at 75
            // pixels, then the customer name at 100 pixels, both left-aligned.
            List<Controls.CustomerListViewModel.ListViewColumns> result = new List<Controls.CustomerListViewModel.ListViewColumns>();

            // 初始化客户列表的基本信息
            Controls.CustomerListViewModel.ListViewColumns customerCols = null;

            customerCols = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            customerCols.ColumnName = "客户区域";
            customerCols.Width = 75;
            customerCols.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            result.Add(customerCols);

            customerCols = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            customerCols.ColumnName = "客户";
            customerCols.Width = 100;
            customerCols.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            result.Add(customerCols);

            return result;
        }

        #endregion

        #region IUISys 成员

        /// <summary>
        /// The base page reads these type properties to know which query, result, criteria and
        /// button classes belong to this page.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceHeaderDoor_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.SMInvoiceHeaderDoor_Result); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(Adapter.SMInvoiceHeaderDoor_Criteria); }
        }

        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // The result adapter is bound to the main grid, the criteria adapter and this page.
            // The delete and approve handlers query it for the selection's approval state.
            oAdapterResult = new ZalveZa.SM.Adapter.SMInvoiceHeaderDoor_Result(this.grdMain, this.oAdapterCriteria, this);
            return oAdapterResult;
        }

        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // The query object receives the page parameters and the page's control collection.
            // Every PerformAction and PerformQuery call on this page goes through the instance
            // stored here.
            oPresentationQuery = new ZalveZa.SM.Presentation.SMInvoiceHeaderDoor_Query(this.PageParms, this.Controls, this);

            return oPresentationQuery;
        }

        protected override Type AdapterButtonType
        {

           get { return typeof(Adapter.SMInvoiceHeaderDoor_Button); }

        }

        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            // The base hook creates the adapter. If it is not an SMInvoiceHeaderDoor_Button, the
            // as-cast stores null, and CreateRelationButton then returns early.
            oAdapterButton = base.OnGetAdapterButton(e) as Adapter.SMInvoiceHeaderDoor_Button;
            return oAdapterButton;
        }

        #endregion

        // The declarations of the designer controls InitializeComponent creates (the designer piece that held them is lost).
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSImageButtonNew btnCancelNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnCancelNew;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillFax;
        private ZalveZa.Controls.TSImageButtonNew btnFaxLogNew;
        private ZalveZa.Controls.TSImageButtonNew btnFaxContinuouslyNew;
        private ZalveZa.Controls.TSImageButtonNew btnFaxNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewContinuouslyNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintContinuouslyNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnSearchBill;
        private ZalveZa.Controls.TSImageButtonNew btnModifyBill;
        private ZalveZa.Controls.TSImageButtonNew btnRepairBill;
        private ZalveZa.Controls.TSImageButtonNew btnDeleteNew;
        private ZalveZa.Controls.TSImageButtonNew btnApproveNew;
        private ZalveZa.Controls.TSImageButtonNew btnOpenAddNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private System.Windows.Forms.Panel pnlButtonNew;

        // The page's own fields that its methods use, typed from their use.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by OnGetPresentationQuery. Each click handler calls it, so it must exist before any
        /// button is clicked.
        /// </summary>
        private ZalveZa.SM.Presentation.SMInvoiceHeaderDoor_Query oPresentationQuery;
        /// <summary>
        /// Set by OnGetAdapterResult and used only for the approval checks before delete and
        /// approve.
        /// </summary>
        private ZalveZa.SM.Adapter.SMInvoiceHeaderDoor_Result oAdapterResult;
        /// <summary>
        /// Set by OnGetAdapterButton. It supplies the button configuration table and the
        /// parent-to-children dictionary used to build the menus.
        /// </summary>
        private ZalveZa.SM.Adapter.SMInvoiceHeaderDoor_Button oAdapterButton;
        private CustomerListView oAdapterCriteria;
        /// <summary>
        /// Holds the page returned by btnSearchBill_Click.
        /// </summary>
        private IPageApp oPageJump;
        /// <summary>
        /// Maps a parent action key such as "DirectPrint" to its child buttons. It is filled by
        /// CreateRelationDropDownButton and read by btnChildRelation_Click, and each rebuild
        /// replaces the entry for every key that is present.
        /// </summary>
        private Dictionary<string, List<IERPButton>> dictRelationChildButtons = new Dictionary<string, List<IERPButton>>();
        /// <summary>
        /// The gap in pixels that OnContainerSizeChanged adds after each group and uses as the left
        /// margin. It is not assigned in this class, so it stays 0 unless the base page sets it.
        /// </summary>
        private int intButtonSpace;
        /// <summary>
        /// Set only when the print-continuously button is found through the toolbar fallback
        /// search, and passed as the action name by its click handler.
        /// </summary>
        private string strPrintContinuouslyName;
        /// <summary>
        /// Set only by the preview-continuously fallback search, and sent by
        /// btnPreviewContinuouslyNew_Click.
        /// </summary>
        private string strPreviewContinuouslyName;
        /// <summary>
        /// Set only by the fax-continuously fallback search, and sent by
        /// btnFaxContinuouslyNew_Click.
        /// </summary>
        private string strFaxContinuouslyName;
    }
}
