/*
 * Wires a query page for invoice receive amounts to its adapter, presentation and result types,
 * then builds and lays out its toolbar. On load, InitHelperButton fills the helper menu,
 * LoadMoreButtons turns leftover configured actions into a "more" dropdown, LoadButtonsConfig
 * builds the print, preview and report-template dropdowns, LoadCriteriaPageHide hides sort or
 * field buttons, and ResizeLayout runs last because it measures only the controls still visible.
 * Every button handler forwards an action name or a query to presentationQuery and sends any
 * exception to WinFunction.DealWithError. Configured sub-buttons are kept in dicPlvRptConfig so
 * that btn_Click can map a clicked dropdown item back to its IERPButton.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM {

    public partial class SMInvoiceReceiveAmount_q : ZalveZa.UIBase_Perm.UIQueryPerm {

        /// <summary>
        /// Tells the inherited query page which criteria type to use; the next three properties do
        /// the same for the presentation, result and button types.
        /// </summary>
        protected override Type AdapterCriteriaType {
            get {
                return typeof(SMInvoiceReceiveAmount_Criteria);
            }
        }

        protected override Type PresentationQueryType {
            get {
                return typeof(SMInvoiceReceiveAmount_Query);
            }
        }

        protected override Type AdapterResultType {
            get {
                return typeof(SMInvoiceReceiveAmountQuery_Result);
            }
        }

        protected override Type AdapterButtonType {
            get {
                return typeof(SMInvoiceReceiveAmountQuery_Button);
            }
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e) {
            // Keeps the adapter in adapterButton for LoadMoreButtons and LoadButtonsConfig; the
            // "as" cast leaves it null if the base returns another type, which LoadMoreButtons
            // checks for but LoadButtonsConfig does not.
            this.adapterButton = base.OnGetAdapterButton(e) as SMInvoiceReceiveAmountQuery_Button;
            return this.adapterButton;
        }

        protected override PresentationQuery OnGetPresentationQuery() {
            // Every click handler below goes through this instance, so it must exist before any
            // button is clicked.
            this.presentationQuery = new SMInvoiceReceiveAmount_Query((StringDict)this.PageParms, this.Controls);
            return this.presentationQuery;
        }

        private void SMInvoiceReceiveAmount_q_Load(object sender, EventArgs e) {
            try {
                // The order matters: visibility and widths are settled by the first four calls,
                // and ResizeLayout then sums only visible panels, so running it earlier would
                // count panels that are later hidden.
                InitHelperButton();
                LoadMoreButtons();
                LoadButtonsConfig();
                LoadCriteriaPageHide();
                ResizeLayout();
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void SMInvoiceReceiveAmount_q_SizeChanged(object sender, EventArgs e) {
            try {                
                // Re-runs the layout so the turn buttons appear or disappear as the page width
                // changes.
                ResizeLayout();
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnAdvanceGathering_Click(object sender, EventArgs e) {
            try {
                // Each action name sent here and in the handlers below also appears in the
                // exclusion list of LoadMoreButtons, so the same action never shows twice as a
                // dedicated button and as a "more" item.
                this.presentationQuery.PerformAction("btnAdvanceGathering");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnUnApprove_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("btnUnApprove");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnApprove_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("btnApprove");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("btnDelete");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFieldShow_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("btnFieldShow");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnTaxis_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("btnTaxis");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            try {
                // Unlike the other handlers, this one closes the page itself instead of sending an
                // action.
                this.Close();
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnReportTemplateConfig2_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("ReportTemplateConfig2");
                // Template actions can change the configured sub-buttons, so the dropdowns are
                // rebuilt right after the action runs.
                RefreshButtonConfig();
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }
        private void tsbtnReportTemplateConfig1_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("ReportTemplateConfig1");
                RefreshButtonConfig();
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnGenReportTemp_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("GenReportTemp");
                RefreshButtonConfig();
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("btnFilter");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e) {
            try {
                // Refresh re-runs the query rather than calling PerformAction; "btnRefresh" is
                // excluded from the "more" list for the same reason.
                this.presentationQuery.PerformQuery();
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// No designer wiring uses this handler; LoadButtonsConfig attaches it to btnPreviewNew
        /// only when the preview button has no configured children.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("PreviewReport");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Attached by LoadButtonsConfig to btnPrintNew only when the print button has no
        /// configured children, in which case the button acts directly instead of dropping down.
        /// </summary>
        private void btnDirectPrint_Click(object sender, EventArgs e) {
            try {
                this.presentationQuery.PerformAction("DirectPrint");
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void RefreshButtonConfig() {
            // Rebuilds Items and dicPlvRptConfig first, then calls ResetDropDownItem on the
            // preview and print buttons, just as InitHelperButton does after assigning MenuItems.
            LoadButtonsConfig();
            this.btnPreviewNew.ResetDropDownItem();
            this.btnPrintNew.ResetDropDownItem();
        }

        private void InitHelperButton() {
            // Fetches the helper menu entries for the fixed id shown; the array cast throws if the
            // helper returns a different item type, and Load's catch then reports it.
            ZalveZa.Controls.ERPToolStripMenuItem[] helperItems = (ZalveZa.Controls.ERPToolStripMenuItem[])ZalveZa.PageCommon.HelperCenter.VideoHelper.GetChildToolStripButton(120202);
            this.btnHelperButton.MenuItems = helperItems;
            this.btnHelperButton.ResetDropDownItem();
        }

        private void ResizeLayout() {
            try {
                // iwidth collects each visible panel's width plus one splitGap per panel, and
                // iMinLeft finds the leftmost visible X so the whole strip can be shifted by one
                // offset.
                int iwidth = 0;
                int iMinLeft = 9999;
                foreach(Control ctl in this.pnlButtonNew.Controls) {
                    // Turn buttons are skipped here and in the loops below so they never affect
                    // the measured width and are never shifted.
                    if(ctl.Visible && ctl.GetType() != typeof(ZalveZa.Controls.TSTurnButton)) {
                        iwidth += ctl.Width + splitGap;
                        if(ctl.Location.X < iMinLeft) {
                            iMinLeft = ctl.Location.X;
                        }
                    }
                }
                // The extra gap closes the right edge; for example, with the six panels at
                // 256+164+164+56+54+54 = 748 and a splitGap of 2, the total is 748 + 6*2 + 2 =
                // 762, under the 853 width, so no turn buttons are shown.
                iwidth += splitGap;
                if(iwidth > this.pnlButtonNew.Width) {
                    btnTurnLeft.Visible = true;
                    btnTurnRight.Visible = true;
                    btnTurnLeft.BringToFront();
                    btnTurnRight.BringToFront();
                    // Pins the right turn button to the panel's right edge, since its designer
                    // location is fixed at X 812.
                    this.btnTurnRight.Location = new Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);
                    // Shifts everything so the leftmost visible control starts one gap to the
                    // right of the left turn button; with a 12-wide turn button, splitGap 2 and
                    // iMinLeft 12, the shift is 2 and the leftmost control lands at 14.
                    int iMoveWidth = this.btnTurnLeft.Width + splitGap - iMinLeft;
                    foreach(Control ctl in this.pnlButtonNew.Controls) {
                        if(ctl.GetType() != typeof(ZalveZa.Controls.TSTurnButton)) {
                            ctl.Location = new Point(ctl.Location.X + iMoveWidth, ctl.Location.Y);
                        }
                    }
                } else {
                    btnTurnLeft.Visible = false;
                    btnTurnRight.Visible = false;
                    //恢复为最初状态
                    int iMoveWidth = splitGap - iMinLeft;
                    foreach(Control ctl in this.pnlButtonNew.Controls) {
                        if(ctl.GetType() != typeof(ZalveZa.Controls.TSTurnButton)) {
                            ctl.Location = new Point(ctl.Location.X + iMoveWidth, ctl.Location.Y);
                        }
                    }
                }
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        private void LoadCriteriaPageHide() {
            // An empty or missing _BizObjID becomes "0" and returns early; a non-numeric value
            // throws in Convert.ToInt32, and Load's catch then reports it.
            Dictionary<string, string> parms = (Dictionary<string, string>)this.PageParms;
            string sBizObjID = "";
            if(parms.ContainsKey("_BizObjID")) {
                sBizObjID = parms["_BizObjID"].ToString().TrimEnd();
            }
            int iBizObjID = Convert.ToInt32(sBizObjID == "" ? "0" : sBizObjID);
            if(iBizObjID == 0) {
                return;
            }
            // The first row's two flags decide which criteria buttons to hide; a nonzero value in
            // either flag means hide.
            DataTable dt = (DataTable)RequestBizObjData.Request(iBizObjID, "_BizObj");
            if(dt.Rows.Count <= 0) {
                return;
            }
            int iHideSort = Convert.ToInt32(dt.Rows[0]["CriteriaPageHideSort"]);
            int iHideResult = Convert.ToInt32(dt.Rows[0]["CriteriaPageHideResult"]);
            int iReduceWidth = 0;
            // Only when both stacked buttons are hidden does their column become empty, so the
            // query panel shrinks by one button width plus buttonSpace, which is 85 + buttonSpace.
            if(iHideSort != 0 && iHideResult != 0) {
                this.btnBillTaxis.Visible = false;
                this.btnFieldShow.Visible = false;
                iReduceWidth = this.btnBillTaxis.Width + buttonSpace;
            }
            else if(iHideSort != 0) {
                this.btnBillTaxis.Visible = false;
                // With only the sort button hidden, the field button moves up by one row: from Y
                // 27 by 22 + buttonRowSpace, so it lands on Y 2, where the sort button was, when
                // buttonRowSpace is 3.
                this.btnFieldShow.Location = new Point(this.btnFieldShow.Location.X, this.btnFieldShow.Location.Y - this.btnBillTaxis.Height - buttonRowSpace);
            }
            else if(iHideResult != 0) {
                this.btnFieldShow.Visible = false;
            }
            // iReduceWidth is zero unless both buttons were hidden, so these three lines change
            // nothing in the single-hide cases.
            this.pnlQuery.Width = this.pnlQuery.Width - iReduceWidth;
            this.pnlBillPrint.Location = new Point(this.pnlBillPrint.Location.X - iReduceWidth, this.pnlBillPrint.Location.Y);
            this.pnlMore.Location = new Point(this.pnlMore.Location.X - iReduceWidth, this.pnlMore.Location.Y);
        }

        /**
        *加载“更多”按钮，可通过配表设置
        */
        private void LoadMoreButtons() {
            // Without an adapter there is no button table, and the "more" panel keeps its designer
            // visibility.
            if(this.adapterButton == null) {
                return;
            }
            DataView dv = ((AdapterButtonBase)this.adapterButton).ButtonConfigTable.DefaultView;
            // Keeps visible rows and drops every action that already has its own toolbar button or
            // handler; any new dedicated button's action must be added here too, or it will also
            // appear under "more".
            dv.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction<>'btnAdvanceGathering' and MTButtonAction <> 'OpenEdit' and MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'btnDelete' and MTButtonAction <> 'btnApprove' and MTButtonAction <> 'btnUnApprove' ) ";
            // ToTable copies the filtered rows, so the loop below works on a snapshot of the
            // filtered view.
            DataTable dt = dv.ToTable();
            if(dt.Rows.Count > 0) {
                ToolStripButton[] mnuButtons = new ToolStripButton[dt.Rows.Count];
                int iCount = dt.Rows.Count;
                for(int i = 0; i < iCount; i++) {
                    DataRow dr = dt.Rows[i];
                    string mbtnText = dr["MTButtonText"].ToString().TrimEnd();
                    string mbtnAction = dr["MTButtonAction"].ToString().TrimEnd();
                    ToolStripButton mbtn = new ToolStripButton(mbtnText);
                    // Each item is sized to its measured text width so the dropdown fits the
                    // longest label.
                    Graphics g = Graphics.FromHwnd(this.Handle);
                    SizeF size = g.MeasureString(mbtnText, mbtn.Font);
                    mbtn.Width = (int)size.Width;
                    // The "Button_" prefix is what btnMoreItem_Click strips to recover the action
                    // name.
                    mbtn.Name = "Button_" + mbtnAction;
                    mbtn.Click += new EventHandler(btnMoreItem_Click);
                    mnuButtons[i] = mbtn;
                }
                // The panel shows only when at least one row passes the filter; otherwise it is
                // hidden, and ResizeLayout leaves it out of the width sum.
                this.pnlMore.Visible = true;
                this.btnMoreNew.Items = mnuButtons;
            } else {
                this.pnlMore.Visible = false;
            }
        }

        private void btnMoreItem_Click(object sender, EventArgs e) {
            try {
                // Recovers the action by removing the prefix set in LoadMoreButtons, so
                // "Button_Export" becomes "Export"; a sender that is not a ToolStripButton makes
                // the "as" cast null, and the catch reports the resulting error.
                string sAction = (sender as ToolStripButton).Name.Substring("Button_".Length);
                this.presentationQuery.PerformAction(sAction);
            }
            catch (System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }

        /**
        *加载预览、打印、模板设置按钮的下拉项，可通过配表设置
        */
        private void LoadButtonsConfig() {
            Dictionary<string, string> parms = (Dictionary<string, string>)this.PageParms;
            // Pages whose _ModuleLog starts with this module prefix keep the designer's dropdowns
            // unchanged.
            if(parms.ContainsKey("_ModuleLog") && parms["_ModuleLog"].StartsWith("型材贸易")) {
                return;
            }
            AdapterButtonBase adapter = (AdapterButtonBase)this.adapterButton;
            Dictionary<IERPButton, List<IERPButton>> dictButtons = adapter.GetDictChildButtons;

            #region 打印按钮处理
            // GetButtonInAll returns null when the action is not configured; the print button is
            // then left exactly as the designer set it.
            IERPButton printButton = (IERPButton)adapter.GetButtonInAll("DirectPrint");
            if(printButton != null) {
                if(dictButtons.ContainsKey(printButton)) {
                    List<IERPButton> lstPrint = dictButtons[printButton];
                    // The list is stored under the action name so that btn_Click can later find
                    // the sub-button whose Text matches the clicked item.
                    if(this.dicPlvRptConfig.ContainsKey("DirectPrint")) {
                        this.dicPlvRptConfig["DirectPrint"] = lstPrint;
                    } else {
                        this.dicPlvRptConfig.Add("DirectPrint", lstPrint);
                    }
                    ToolStripButton[] printButtons = new ToolStripButton[lstPrint.Count];
                    for(int i = 0; i < lstPrint.Count; i++) {
                        string text = (string)lstPrint[i].Text;
                        ToolStripButton button = new ToolStripButton(text);
                        // The action name before the underscore plus the sub-button text lets
                        // btn_Click split the name back into a dictionary key and a report text.
                        button.Name = "DirectPrint_" + text;
                        Graphics g = Graphics.FromHwnd(this.Handle);
                        SizeF size = g.MeasureString(text, button.Font);
                        button.Width = (int)size.Width;
                        button.Click += new EventHandler(btn_Click);
                        printButtons[i] = button;
                    }
                    this.btnPrintNew.Items = printButtons;
                } else {
                    this.btnPrintNew.DropDown = false;
                    // Removing before adding keeps exactly one subscription, since
                    // RefreshButtonConfig can run this method again after a template action.
                    this.btnPrintNew.Click -= new EventHandler(btnDirectPrint_Click);
                    this.btnPrintNew.Click += new EventHandler(btnDirectPrint_Click);
                }
            }
            #endregion

            #region 预览按钮处理
            IERPButton previewButton = (IERPButton)adapter.GetButtonInAll("PreviewReport");
            if(previewButton != null) {
                if(dictButtons.ContainsKey(previewButton)) {
                    List<IERPButton> lstPreview = dictButtons[previewButton];
                    if(this.dicPlvRptConfig.ContainsKey("PreviewReport")) {
                        this.dicPlvRptConfig["PreviewReport"] = lstPreview;
                    } else {
                        this.dicPlvRptConfig.Add("PreviewReport", lstPreview);
                    }
                    ToolStripButton[] previewButtons = new ToolStripButton[lstPreview.Count];
                    for(int i = 0; i < lstPreview.Count; i++) {
                        string text = (string)lstPreview[i].Text;
                        ToolStripButton button = new ToolStripButton(text);
                        button.Name = "PreviewReport_" + text;
                        Graphics g = Graphics.FromHwnd(this.Handle);
                        SizeF size = g.MeasureString(text, button.Font);
                        button.Width = (int)size.Width;
                        button.Click += new EventHandler(btn_Click);
                        previewButtons[i] = button;
                    }
                    this.btnPreviewNew.Items = previewButtons;
                } else {
                    // Same pattern as print: a configured preview with no children becomes a plain
                    // button wired to btnPreview_Click.
                    this.btnPreviewNew.DropDown = false;
                    this.btnPreviewNew.Click -= new EventHandler(btnPreview_Click);
                    this.btnPreviewNew.Click += new EventHandler(btnPreview_Click);
                }
            }
            #endregion

            #region 报表模板处理
            IERPButton genButton = (IERPButton)adapter.GetButtonInAll("GenReportTemp");
            // The template dropdown is rebuilt only when the action exists and has at least one
            // child; otherwise the designer's three items stay in place.
            if(genButton != null && dictButtons.ContainsKey(genButton)) {
                List<IERPButton> lstGenReportTemp = dictButtons[genButton];
                if(this.dicPlvRptConfig.ContainsKey("GenReportTemp")) {
                    this.dicPlvRptConfig["GenReportTemp"] = lstGenReportTemp;
                } else {
                    this.dicPlvRptConfig.Add("GenReportTemp", lstGenReportTemp);
                }
                if(lstGenReportTemp.Count > 0) {
                    // Items is cleared and ItemCollection is set instead, replacing the designer's
                    // generate-template button with a nested dropdown of the configured templates
                    // followed by the two config buttons.
                    this.btnReportConfigNew.Items = null;
                    ZalveZa.Controls.ERPToolStripDropDownButton ERPbutton = new ZalveZa.Controls.ERPToolStripDropDownButton();
                    ERPbutton.Name = "erpTSDDBGenReportTemp";
                    ERPbutton.Size = new Size(23, 23);
                    ERPbutton.Text = "";
                    for(int i = 0; i < lstGenReportTemp.Count; i++) {
                        string text = (string)lstGenReportTemp[i].Text;
                        ToolStripButton button = new ToolStripButton(text);
                        button.Name = "GenReportTemp_" + text;
                        Graphics g = Graphics.FromHwnd(this.Handle);
                        SizeF size = g.MeasureString(text, button.Font);
                        button.Width = (int)size.Width;
                        button.Click += new EventHandler(btn_Click);
                        ERPbutton.DropDownItems.Add(button);
                    }
                    ToolStripItem[] configItems = new ToolStripItem[3];
                    configItems[0] = ERPbutton;
                    configItems[1] = this.tsbtnReportTemplateConfig1;
                    configItems[2] = this.tsbtnReportTemplateConfig2;
                    this.btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), configItems);
                }
            }
            #endregion
        }

        private void btn_Click(object sender, EventArgs e) {
            try {
                // Splits at the first underscore, so "DirectPrint_A_B" gives key "DirectPrint" and
                // report "A_B"; none of the three keys contains an underscore, so template texts
                // with underscores still match.
                string btnObject = ((ToolStripButton)sender).Name;
                int btnindex = btnObject.IndexOf("_");
                if(btnindex >= 0) {
                    string btnName = btnObject.Substring(0, btnindex);

                    string report = btnObject.Substring(btnindex + 1);
                    if(dicPlvRptConfig.ContainsKey(btnName)) {
                        // Only the first sub-button whose Text equals the report text is clicked;
                        // an unknown key or text does nothing.
                        foreach(ZalveZa.BaseType.IERPButton button in this.dicPlvRptConfig[btnName]) {
                            if(((string)button.Text) == report) {
                                button.PerformClick();
                                break;
                            }
                        }
                    }
                }
            } catch(System.Exception ex) {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
