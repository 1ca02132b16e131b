/*
 * A query page for a material list, built on UIQueryPerm: it hands the base class its query,
 * result and button types, keeps the query object in theQuery and the toolbar adapter in
 * theButton, and forwards most button clicks to theQuery.PerformAction with an action name.
 * btnTurn_Click rebuilds the toolbar in a fixed order: the helper menu, the "more" menu built from
 * the button config table, the print, preview and template drop-downs, the horizontal layout, and
 * last the hiding of query buttons from business object settings. dictReportButtons and
 * lstPreviewButtons are filled by ResetReportButtons and read by ReportButton_Click, which parses
 * each drop-down item's "Action_Text" name to find the button to click.
 */
namespace ZalveZa.SM
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using ZalveZa.UIBase;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.SM.Presentation;
    using ZalveZa.Presentation;
    using ZalveZa.Adapter;
    using ZalveZa.IAdapter;
    using ZalveZa.BaseType;
    using ZalveZa.ConfigData;
    using ZalveZa.Controls;
    using ZalveZa.SM.Adapter;
    using ZalveZa.PageCommon;
    using ZalveZa.AppShop;
    using ZalveZa.StyleResource;
    using ZalveZa.Helper;
    using System.Resources;
    using System.Data;
    using ZalveZa.PageCommon.HelperCenter;

    public partial class SMInvoiceMeterialList_q : UIQueryPerm
    {
        /// <summary>
        /// Each click handler sends an action name to theQuery, so it needs OnGetPresentationQuery
        /// to have run first. Exceptions go to WinFunction.DealWithError rather than up to
        /// WinForms.
        /// </summary>
        private void btnPurchaseBill_Click(object sender, EventArgs e)
        {
            try
            {
                this.theQuery.PerformAction("btnPurchaseBill");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnOutStockBill_Click(object sender, EventArgs e)
        {
            try
            {
                this.theQuery.PerformAction("btnOutStockBill");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Re-lays out the toolbar row whenever the page is resized, so the turn buttons appear or
        /// vanish as the width changes.
        /// </summary>
        private void SMInvoiceMeterialList_q_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                this.ResetButtonCol();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Tells the UIQueryPerm base which query class this page uses; OnGetPresentationQuery
        /// below creates an instance of the same type.
        /// </summary>
        protected override System.Type PresentationQueryType
        {
            get
            {
                return typeof(SMInvoiceMeterialList_Query); 
            }
        }

        /// <summary>
        /// The result adapter type; OnGetAdapterResult returns an instance of this type.
        /// </summary>
        protected override
            System.Type AdapterResultType
        {
            get
            {
                return typeof(SMInvoiceMeterialList_Result);
            }
        }

        /// <summary>
        /// The toolbar adapter type; OnGetAdapterButton casts the base result to
        /// AdapterButtonToolStrip.
        /// </summary>
        protected override System.Type AdapterButtonType
        {
            get
            {
                return typeof(AdapterButtonToolStripPerm);
            }
        }

        /// <summary>
        /// The result adapter gets both the checkbox tree and the main grid, so results can be
        /// shown in both.
        /// </summary>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
 
            return new SMInvoiceMeterialList_Result(this.tvNCode,this.grdMain);
        }

        /// <summary>
        /// Stores the query in theQuery before returning it; every click handler calls through this
        /// field.
        /// </summary>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            this.theQuery = new SMInvoiceMeterialList_Query(this.PageParms, this.Controls);
            return this.theQuery;
        }

        private void btnTurn_Click(object sender, EventArgs e)
        {
            try
            {
                // The order matters: ResetNormalButtonCol may hide pnlMore, and ResetButtonCol
                // only counts visible controls, so menus are rebuilt before the row is measured.
                this.ResetMoreButton();
                this.ResetNormalButtonCol();
                this.ResetReportButtons();
                this.ResetButtonCol();
                // Runs after ResetButtonCol, so its narrowing of pnlQuery and its left shift of
                // pnlHelper and pnlMore act on positions the layout pass has just set.
                this.ResetCriteriaPage();
           }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Hides query buttons according to flags on the business object row, then narrows pnlQuery
        /// and pulls the panels to its right left by the freed width.
        /// </summary>
        private void ResetCriteriaPage()
        {
            string strBizObjID = "";
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                strBizObjID = this.PageParms["_BizObjID"].ToString().TrimEnd();
            }
            // An empty or missing _BizObjID becomes "0" and returns at once. A non-numeric value
            // makes Convert.ToInt32 throw, which the caller's catch hands to DealWithError.
            int intBizObjID = Convert.ToInt32(strBizObjID == "" ? "0" : strBizObjID);
            if (intBizObjID == 0)
            {
                return;
            }
            // Only the first row is read; an empty table leaves the toolbar untouched.
            DataTable dtBizObj = (DataTable)RequestBizObjData.Request(intBizObjID, "_BizObj");
            if (dtBizObj.Rows.Count <= 0)
            {
                return;
            }
            DataRow row = dtBizObj.Rows[0];
            // Any nonzero value counts as true for each of the four flags.
            int intHideSort = Convert.ToInt32(row["CriteriaPageHideSort"]);
            int intHideResult = Convert.ToInt32(row["CriteriaPageHideResult"]);
            int intHideQueryButton = Convert.ToInt32(row["HideQueryButton"]);
            int intHideCriteriaPage = Convert.ToInt32(row["HideCriteriaPage"]);

            // Sum of the widths removed from pnlQuery, each followed by its gap. With the designer
            // widths, hiding refresh frees 48 + 2 + 2 × queryButtonSpace.
            int intMovedWidth = 0;
            if (intHideQueryButton != 0)
            {
                this.btnRefreshNew.Visible = false;
                this.lineShape1.Visible = false;
                intMovedWidth += this.btnRefreshNew.Width + this.queryButtonSpace + this.lineShape1.Width + this.queryButtonSpace;
            }

            // Hiding the whole criteria page wins over the sort and result flags; the filter
            // button and the stacked column of sort and field buttons go together. With designer
            // widths this frees 58 + 85 + 2 × queryButtonSpace.
            if (intHideCriteriaPage != 0)
            {
                this.btnFilterNew.Visible = false;
                this.btnBillTaxis.Visible = false;
                this.btnFieldShow.Visible = false;
                intMovedWidth += this.btnFilterNew.Width + this.queryButtonSpace + Math.Max(this.btnBillTaxis.Width, this.btnFieldShow.Width) + this.queryButtonSpace;
            }
            else if (intHideSort != 0 && intHideResult != 0)
            {
                // The sort and field buttons are stacked in one column, so the column's width is
                // freed only when both are hidden.
                this.btnBillTaxis.Visible = false;
                this.btnFieldShow.Visible = false;
                intMovedWidth += Math.Max(this.btnBillTaxis.Width, this.btnFieldShow.Width) + this.queryButtonSpace;
            }
            else if (intHideSort != 0)
            {
                this.btnBillTaxis.Visible = false;
                // With only sort hidden, the field button moves up into the sort button's row:
                // from y 27 to 27 − 22 − queryRowSpace. No width is freed because the column is
                // still used.
                this.btnFieldShow.Location = new Point(this.btnFieldShow.Location.X, this.btnFieldShow.Location.Y - this.btnBillTaxis.Height - this.queryRowSpace);
            }
            else if (intHideResult != 0)
            {
                this.btnFieldShow.Visible = false;
            }

            // For example, hiding both the refresh button and the criteria page on a 256-wide
            // panel leaves 256 − 193 − 4 × queryButtonSpace.
            this.pnlQuery.Width = this.pnlQuery.Width - intMovedWidth;
            // At 70 or less the panel's caption is cleared, since the panel is too narrow to show
            // it.
            if (this.pnlQuery.Width <= 70)
            {
                this.pnlQuery.PanelText = "";
            }
            // pnlBill is not moved here, only the helper and "more" panels.
            this.pnlHelper.Location = new Point(this.pnlHelper.Location.X - intMovedWidth, this.pnlHelper.Location.Y);
            this.pnlMore.Location = new Point(this.pnlMore.Location.X - intMovedWidth, this.pnlMore.Location.Y);
        }

        /// <summary>
        /// Lays out pnlButtonNew's children in a row. If their total width overflows the panel, it
        /// shows the two turn buttons and starts the row after the left one; otherwise it hides
        /// them and starts the row at buttonSpace.
        /// </summary>
        private void ResetButtonCol()
        {
            try
            {
                // Each visible control adds its width plus one gap, and one more gap closes the
                // row. With the designer panels this is 256 + 177 + 56 + 273 + 5 × buttonSpace,
                // against a panel width of 814.
                int intButtonWidth = 0;
                int intMinLeft = 9999;
                foreach (Control ctl in this.pnlButtonNew.Controls)
                {
                    // The exact-type check skips only TSTurnButton itself. Hidden controls are
                    // left out of the width but are still shifted below.
                    if (!ctl.Visible || ctl.GetType() == typeof(TSTurnButton))
                    {
                        continue;
                    }
                    intButtonWidth += ctl.Width + this.buttonSpace;
                    if (intMinLeft > ctl.Location.X)
                    {
                        intMinLeft = ctl.Location.X;
                    }
                }
                intButtonWidth += this.buttonSpace;

                // When the row overflows, the turn buttons are brought to the front so they draw
                // over the shifted panels at both edges.
                if (intButtonWidth > this.pnlButtonNew.Width)
                {
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;
                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();
                    // With the designer's 12-wide turn button on an 814-wide panel, it lands at x
                    // 802.
                    this.btnTurnRight.Location = new Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);
                    // The shift puts the leftmost control just past the left turn button. For
                    // example, a minimum left of 14 with a 12-wide turn button gives an offset of
                    // 12 + buttonSpace − 14.
                    int intOffset = this.btnTurnLeft.Width + this.buttonSpace - intMinLeft;
                    foreach (Control ctl in this.pnlButtonNew.Controls)
                    {
                        if (ctl.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        ctl.Location = new Point(ctl.Location.X + intOffset, ctl.Location.Y);
                    }
                }
                else
                {
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;
                    // This moves the leftmost control to buttonSpace and keeps the gaps between
                    // controls as they are.
                    int intOffset = this.buttonSpace - intMinLeft;
                    foreach (Control ctl in this.pnlButtonNew.Controls)
                    {
                        if (ctl.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        ctl.Location = new Point(ctl.Location.X + intOffset, ctl.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Handles the drop-down items built in ResetReportButtons: it finds the matching report
        /// button and clicks it.
        /// </summary>
        private void ReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The handler is attached only to ToolStripButton items in this file, whose names
                // are "Action_ReportText".
                string strName = (sender as ToolStripButton).Name;
                // The split is at the first underscore, so "DirectPrint_Sales_A" gives action
                // "DirectPrint" and report "Sales_A". Report text may contain underscores, but
                // action names may not. Names with no underscore do nothing.
                int intIndex = strName.IndexOf("_");
                if (intIndex >= 0)
                {
                    string strAction = strName.Substring(0, intIndex);
                    string strReport = strName.Substring(intIndex + 1);
                    if (strAction == "DirectPrint")
                    {
                        PageCommon.CommonHelper.SysLog("PMC管理", "操作", "订单流程_PMC管理_材料清单_打印", string.Format("", strReport));
                    }
                    else if (strAction == "PreviewReport")
                    {
                        PageCommon.CommonHelper.SysLog("PMC管理", "操作", "订单流程_PMC管理_材料清单_预览", string.Format("", strReport));
                    }

                    // The first button whose text matches wins, so duplicate report names always
                    // hit the earliest one.
                    bool blnFound = false;
                    if (this.dictReportButtons.ContainsKey(strAction))
                    {
                        foreach (IERPButton button in this.dictReportButtons[strAction])
                        {
                            if (button.Text == strReport)
                            {
                                button.PerformClick();
                                blnFound = true;
                                break;
                            }
                        }
                    }
                    // The fallback covers preview reports nested one level down in sub-menus,
                    // which are kept only in lstPreviewButtons.
                    if (!blnFound)
                    {
                        foreach (IERPButton button in this.lstPreviewButtons)
                        {
                            if (button.Text == strReport)
                            {
                                button.PerformClick();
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

        /// <summary>
        /// Mirrors the adapter's print, preview and template child buttons into the image buttons'
        /// drop-downs. It also records each child list under its action name in dictReportButtons
        /// for ReportButton_Click.
        /// </summary>
        private void ResetReportButtons()
        {
            // Maps each parent toolbar button to its child buttons; a parent with no entry has no
            // sub-reports.
            Dictionary<IERPButton, List<IERPButton>> dictChildButtons = this.theButton.GetDictChildButtons;

            IERPButton printButton = this.theButton.GetButtonInAll("DirectPrint");
            // If the adapter has no DirectPrint button, btnPrintNew keeps its designer settings.
            if (printButton != null)
            {
                if (dictChildButtons.ContainsKey(printButton))
                {
                    List<IERPButton> lstPrintButtons = dictChildButtons[printButton];
                    if (this.dictReportButtons.ContainsKey("DirectPrint"))
                    {
                        this.dictReportButtons["DirectPrint"] = lstPrintButtons;
                    }
                    else
                    {
                        this.dictReportButtons.Add("DirectPrint", lstPrintButtons);
                    }
                    // Each child becomes an item named "DirectPrint_" plus its text, sized to the
                    // measured text width, in the same order as the child list.
                    ToolStripButton[] printItems = new ToolStripButton[lstPrintButtons.Count];
                    for (int i = 0; i < lstPrintButtons.Count; i++)
                    {
                        string text = lstPrintButtons[i].Text;
                        ToolStripButton item = new ToolStripButton(text);
                        item.Name = "DirectPrint_" + text;
                        SizeF size = Graphics.FromHwnd(this.Handle).MeasureString(text, item.Font);
                        item.Width = (int)size.Width;
                        item.Click += new EventHandler(this.ReportButton_Click);
                        printItems[i] = item;
                    }
                    this.btnPrintNew.Items = printItems;
                }
                else
                {
                    // A print button without children gets no drop-down, so a click only runs the
                    // plain DirectPrint action.
                    this.btnPrintNew.DropDown = false;
                }
            }

            // Preview items come from the adapter button's own DropDownItems, so this button must
            // be an ERPToolStripDropDownButton or the casts below throw.
            IERPButton previewButton = this.theButton.GetButtonInAll("PreviewReport");
            if (previewButton != null)
            {
                if (dictChildButtons.ContainsKey(previewButton))
                {
                    List<IERPButton> lstPreviewChildren = dictChildButtons[previewButton];
                    if (this.dictReportButtons.ContainsKey("PreviewReport"))
                    {
                        this.dictReportButtons["PreviewReport"] = lstPreviewChildren;
                    }
                    else
                    {
                        this.dictReportButtons.Add("PreviewReport", lstPreviewChildren);
                    }
                    List<ToolStripButton> lstItems = new List<ToolStripButton>();
                    List<ERPToolStripMenuItem> lstMenuItems = new List<ERPToolStripMenuItem>();
                    // Cleared on every rebuild, so repeated turn clicks do not pile up duplicate
                    // fallback entries.
                    this.lstPreviewButtons.Clear();
                    int count = ((ERPToolStripDropDownButton)previewButton).DropDownItems.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IERPButton childButton = (IERPButton)((ERPToolStripDropDownButton)previewButton).DropDownItems[i];
                        // A nested drop-down becomes a menu item whose sub-items carry the click
                        // handler; the menu item itself has none.
                        if (childButton is ERPToolStripDropDownButton)
                        {
                            string text = childButton.Text;
                            ERPToolStripMenuItem menuItem = new ERPToolStripMenuItem();
                            menuItem.Name = "PreviewReport_" + text;
                            menuItem.Text = text;
                            SizeF size = Graphics.FromHwnd(this.Handle).MeasureString(text, menuItem.Font);
                            menuItem.Width = (int)size.Width;
                            lstMenuItems.Add(menuItem);
                            foreach (ToolStripItem subItem in (childButton as ERPToolStripDropDownButton).DropDownItems)
                            {
                                string subText = subItem.Text;
                                ToolStripButton subButton = new ToolStripButton(subText);
                                subButton.Name = "PreviewReport_" + subText;
                                SizeF subSize = Graphics.FromHwnd(this.Handle).MeasureString(subText, subButton.Font);
                                subButton.Width = (int)subSize.Width;
                                subButton.Click += new EventHandler(this.ReportButton_Click);
                                menuItem.DropDownItems.Add(subButton);
                                // The stored entry is the adapter's own sub-item, so
                                // ReportButton_Click can fall back to clicking it by text.
                                this.lstPreviewButtons.Add((IERPButton)subItem);
                            }
                        }
                        else
                        {
                            // Plain children become top-level items and are also kept in the
                            // fallback list.
                            string text = childButton.Text;
                            ToolStripButton item = new ToolStripButton(text);
                            item.Name = "PreviewReport_" + text;
                            SizeF size = Graphics.FromHwnd(this.Handle).MeasureString(text, item.Font);
                            item.Width = (int)size.Width;
                            item.Click += new EventHandler(this.ReportButton_Click);
                            lstItems.Add(item);
                            this.lstPreviewButtons.Add(childButton);
                        }
                    }
                    // Plain reports go to Items and nested groups go to MenuItems; both keep the
                    // adapter's order.
                    this.btnPreviewNew.Items = lstItems.ToArray();
                    this.btnPreviewNew.MenuItems = lstMenuItems.ToArray();
                }
                else
                {
                    this.btnPreviewNew.DropDown = false;
                }
            }

            // Without a template button that has children, the method ends here; the print and
            // preview parts above have already run.
            IERPButton templateButton = this.theButton.GetButtonInAll("GenReportTemp");
            if (templateButton == null || !dictChildButtons.ContainsKey(templateButton))
            {
                return;
            }
            List<IERPButton> lstTemplates = dictChildButtons[templateButton];
            if (this.dictReportButtons.ContainsKey("GenReportTemp"))
            {
                this.dictReportButtons["GenReportTemp"] = lstTemplates;
            }
            else
            {
                this.dictReportButtons.Add("GenReportTemp", lstTemplates);
            }
            // An empty template list is still recorded in dictReportButtons, but no items are
            // built for it.
            if (lstTemplates.Count <= 0)
            {
                return;
            }
            // Clears btnReportConfigNew's item list before the template items are built.
            this.btnReportConfigNew.Items = null;
            // Template items follow the same "GenReportTemp_" naming, so ReportButton_Click finds
            // them under that action.
            ERPToolStripDropDownButton templateDropDown = new ERPToolStripDropDownButton();
            templateDropDown.Name = "erpTSDDBGenReportTemp";
            templateDropDown.Size = new Size(23, 23);
            templateDropDown.Text = "";
            for (int i = 0; i < lstTemplates.Count; i++)
            {
                string text = lstTemplates[i].Text;
                ToolStripButton item = new ToolStripButton(text);
                item.Name = "GenReportTemp_" + text;
                SizeF size = Graphics.FromHwnd(this.Handle).MeasureString(text, item.Font);
                item.Width = (int)size.Width;
                item.Click += new EventHandler(this.ReportButton_Click);
                templateDropDown.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Fills the "more" drop-down from rows of the button config table that have no dedicated
        /// button on this page. It hides pnlMore when no row is left.
        /// </summary>
        private void ResetNormalButtonCol()
        {
            if (this.theButton == null)
            {
                return;
            }
            var dictChildButtons = this.theButton.ButtonConfigTable.DefaultView;
            // The filter is set on the table's shared DefaultView, so other readers of that view
            // see it too. Only rows with nonzero Visible pass, and the listed actions are dropped
            // because the toolbar has its own buttons for them. With App_SimpleBill, "or
            // MTButtonAction = 'btnTurn'" is added as an OR inside the parenthesis.
            dictChildButtons.RowFilter = string.Format("isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' {0} ) ", (ApplicationPermission.App_SimpleBill ? " or MTButtonAction = 'btnTurn' " : ""));
            // ToTable copies the filtered rows, so the loop below works on a snapshot in view
            // order.
            DataTable dt = dictChildButtons.ToTable();
            if (dt.Rows.Count > 0)
            {
                ToolStripButton[] toolStripButtonArray = new ToolStripButton[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; ++i)
                {
                    DataRow row = dt.Rows[i];
                    string methodName = row["MTButtonAction"].ToString().TrimEnd();
                    string text = row["MTButtonText"].ToString().TrimEnd();
                    ToolStripButton item = new ToolStripButton(text);
                    int wdth2 = (int)Graphics.FromHwnd(this.Handle).MeasureString(text, item.Font).Width;
                    // The 7-character "Button_" prefix is what ConfigButton_Click strips to get
                    // the action back.
                    item.Name = "Button_" + methodName;
                    item.Width = wdth2;
                    item.Click += new EventHandler(this.ConfigButton_Click);
                    toolStripButtonArray[i] = item;
                }
                // Hiding pnlMore here takes it out of the width that ResetButtonCol adds up next.
                this.pnlMore.Visible = true;
                this.btnMoreNew.Items = toolStripButtonArray;
            }
            else
            {
                this.pnlMore.Visible = false;
            }
        }

        private void ConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripButton button = sender as ToolStripButton;
                // Removes the 7-character "Button_" prefix, so "Button_xyz" runs action "xyz".
                string methodName = button.Name.Substring(7);
                // Only the page with code "10039" writes this log entry; every page still runs the
                // action.
                if (this.pageCode == "10039")
                {
                    PageCommon.CommonHelper.SysLog("算料入库/PMC管理", "操作", "订单流程_算料入库/PMC管理_材料清单_更多", string.Format("订单流程算料入库/PMC管理中选择更多中{0}的选项操作", button.Text));
                }
                this.theQuery.PerformAction(methodName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Replaces the helper button's menu with the items VideoHelper returns, then rebuilds its
        /// drop-down so the new items show.
        /// </summary>
        private void ResetMoreButton()
        {
            ERPToolStripMenuItem[] helperItems = VideoHelper.GetChildToolStripButton(110000);
            this.btnHelperButton.MenuItems = helperItems;
            this.btnHelperButton.ResetDropDownItem();
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                //记日志 
                PageCommon.CommonHelper.SysLog("PMC管理", "操作", "订单流程_PMC管理_材料清单_高级过滤", "订单流程PMC管理中材料清单的高级过滤界面");

                this.theQuery.PerformAction("btnFilter");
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
                this.theQuery.PerformAction("btnFieldShow");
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
                this.theQuery.PerformAction("btnTaxis");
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
                //记日志 
                PageCommon.CommonHelper.SysLog("PMC管理", "操作", "订单流程_PMC管理_材料清单_刷新", "订单流程PMC管理中材料清单的刷新界面");
            
                // Unlike the other buttons, refresh calls PerformQuery directly instead of going
                // through PerformAction.
                this.theQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                //记日志 
                PageCommon.CommonHelper.SysLog("PMC管理", "操作", "订单流程_PMC管理_材料清单_关闭", "订单流程PMC管理中材料清单的关闭界面");

                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The result is kept in theButton for ResetReportButtons and ResetNormalButtonCol. If the
        /// base returns another type, the cast gives null and ResetNormalButtonCol returns early.
        /// </summary>
        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            theButton = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return theButton;
        }

        /// <summary>
        /// Attached in the designer to btnPreviewNew; clicking the button face runs the parent
        /// PreviewReport action, while its drop-down items go through ReportButton_Click.
        /// </summary>
        private void btnShortcutKeys1_Click(object sender, EventArgs e)
        {
            try
            {
                this.theQuery.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Attached in the designer to btnPrintNew; clicking the button face runs the parent
        /// DirectPrint action.
        /// </summary>
        private void btnShortcutKeys2_Click(object sender, EventArgs e)
        {
            try
            {
                this.theQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Attached in the designer to btnReportConfigNew. With no try/catch here, any exception
        /// goes up to the WinForms event loop.
        /// </summary>
        private void btnShortcutKeys3_Click(object sender, EventArgs e)
        {
            this.theQuery.PerformAction("ReportTemplateConfig1");
        }

        /// <summary>
        /// Attached in the designer to tsImageButtonNew1 and runs the GenReportTemp action.
        /// </summary>
        private void btnMoreInReport_Click(object sender, EventArgs e)
        {
            this.theQuery.PerformAction("GenReportTemp");
        }

        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, then lets the
        /// base release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
