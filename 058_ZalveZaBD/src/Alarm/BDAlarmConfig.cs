/*
 * Builds a settings screen where each kind of order alarm has its own page inside one panel, with
 * one tab per page. The constructor reads the user's menu permissions, loads the stored alarm and
 * receiver settings into the pages through PageInit, and then adds a tab and docks a page only for
 * the permitted groups; the "其他预警" page is always added. Switching tabs swaps which page is in
 * front by matching the tab caption. Save gathers one row from each of the nine pages into a
 * DataTable, whether or not its tab is shown, and passes it to one stored-procedure call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.Alarm
{
    /// <summary>
    /// Holds the nine alarm pages, their tab objects and the page that is currently in front; the
    /// tab control only switches which child of pnlApp is visible and never creates or removes
    /// pages.
    /// </summary>
    public class BDAlarmConfig : UIPageBase
    {
        /// <summary>
        /// Each page is created once in the constructor and lives for the whole screen, so Save can
        /// read all nine even when the user lacks permission to see some of them.
        /// </summary>
        private AlarmPage4InceptBill page4InceptBill;
        private AlarmPage4ReturnBill page4ReturnBill;
        private AlarmPage4EnsureBill page4EnsureBill;
        private AlarmPage4ReceiveBill page4ReceiveBill;
        private AlarmPage4ArrangeBill page4ArrangeBill;
        private AlarmPage4InStockBill page4InStockBill;
        private AlarmPage4ReceiveAllBill page4ReceiveAllBill;
        private AlarmPage4OutStockBill page4OutStockBill;
        private AlarmPage4CommonBill page4CommonBill;

        /// <summary>
        /// Captions, names and Tags are set on these objects, but the tab control is filled through
        /// TabPages.Insert with the caption strings alone, so the selection handler matches
        /// captions and not these objects.
        /// </summary>
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab订单接单;
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab订单回传;
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab订单确认;
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab订单收订;
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab算料派单;
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab生产入库;
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab订单完款;
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab订单发货;
        private ZalveZa.UIBase_Perm.MenuTab.MainTabPage tab其他预警;

        /// <summary>
        /// Rows from CommonHelper.DVPermissionMenu; only the MenuID column is read, to fill
        /// permissionMenus.
        /// </summary>
        private DataView InterSetting;
        private List<int> permissionMenus = new List<int>();//拥有的权限
        /// <summary>
        /// The page control that is in front in pnlApp; the selection handler sends it back before
        /// raising the new one, so it must be non-null before the first tab change.
        /// </summary>
        private Control currentPage;

        /// <summary>
        /// The order matters: permissions first, then the pages, then PageInit (which needs both),
        /// then tabs, then z-order; the SelectedIndexChanged handler is attached only after the
        /// initial selection is set.
        /// </summary>
        public BDAlarmConfig()
        {
            InitializeComponent();

            // The cast assumes the permission source is a DataView; any other type throws here and
            // the screen is not built.
            InterSetting = (DataView)CommonHelper.DVPermissionMenu;
            foreach (DataRowView rowView in InterSetting)
            {
                // MenuID values become ints so the later Contains(1) to Contains(7) checks and
                // PageInit's checks compare numbers; a null MenuID would make Convert.ToInt32
                // throw.
                permissionMenus.Add(Convert.ToInt32(rowView["MenuID"]));
            }
            // Together with ListNoCloseTab below, keeps the user from closing the alarm tabs.
            this.appTabControl.CanClose = false;
            // appTabControl is raised here and pnlApp after it below, so pnlApp ends at the top of
            // the z-order and its Fill dock takes the space left between the top tab strip and the
            // bottom button panel.
            this.appTabControl.BringToFront();
            this.DialogSizeAuto = true;

            // All nine pages are created regardless of permissions; the permission checks below
            // only decide which ones get a tab and a place in pnlApp.
            page4InceptBill = new AlarmPage4InceptBill();
            page4ReturnBill = new AlarmPage4ReturnBill();
            page4EnsureBill = new AlarmPage4EnsureBill();
            page4ReceiveBill = new AlarmPage4ReceiveBill();
            page4ArrangeBill = new AlarmPage4ArrangeBill();
            page4InStockBill = new AlarmPage4InStockBill();
            page4ReceiveAllBill = new AlarmPage4ReceiveAllBill();
            page4OutStockBill = new AlarmPage4OutStockBill();
            page4CommonBill = new AlarmPage4CommonBill();

            // A chained assignment gives the form and every page the same application background
            // colour.
            this.BackColor = page4InceptBill.BackColor = page4ReturnBill.BackColor = page4EnsureBill.BackColor
                = page4ReceiveBill.BackColor = page4ArrangeBill.BackColor = page4InStockBill.BackColor
                = page4ReceiveAllBill.BackColor = page4OutStockBill.BackColor = page4CommonBill.BackColor
                = ZalveZa.Styles.CustomStyle.ColorAppBack;

            // Collects each caption that is added, in tab order, to hand to ListNoCloseTab.
            List<string> lst = new List<string>();
            // Runs before any tab exists, so pages are filled with stored settings even when they
            // will not be shown.
            PageInit();
            this.pnlApp.BringToFront();

            // Menu permission 1 adds the "订单接单" tab at index 0; it is always the first tab when
            // present.
            if (permissionMenus.Contains(1))
            {
                tab订单接单 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("订单接单");
                tab订单接单.Text = "";
                lst.Add("订单接单");
                tab订单接单.Name = "InceptBill";
                tab订单接单.Tag = page4InceptBill;
                this.appTabControl.TabPages.Insert(0, "订单接单");
                // Only the first permitted group sets currentPage, so it ends up as the page of
                // the leftmost tab, matching SelectedIndex = 0 below.
                if (currentPage == null)
                    currentPage = page4InceptBill;
                this.pnlApp.Controls.Add(page4InceptBill);
            }
            // Permission 2 adds two tabs, "订单回传" and "订单确认"; only the first of them can become
            // currentPage, because it comes first.
            if (permissionMenus.Contains(2))
            {
                tab订单回传 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("订单回传");
                tab订单回传.Text = "";
                lst.Add("订单回传");
                tab订单回传.Name = "ReturnBill";
                tab订单回传.Tag = page4ReturnBill;
                // Inserting at TabCount appends the caption after the tabs already added, keeping
                // the fixed order of the permission checks.
                this.appTabControl.TabPages.Insert(this.appTabControl.TabCount, "订单回传");
                if (currentPage == null)
                    currentPage = page4ReturnBill;
                this.pnlApp.Controls.Add(page4ReturnBill);

                tab订单确认 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("订单确认");
                tab订单确认.Text = "";
                lst.Add("订单确认");
                tab订单确认.Name = "EnsureBill";
                tab订单确认.Tag = page4EnsureBill;
                this.appTabControl.TabPages.Insert(this.appTabControl.TabCount, "订单确认");
                this.pnlApp.Controls.Add(page4EnsureBill);
            }
            // Permissions 3 to 7 each follow the same pattern: one caption, one page added to
            // pnlApp, and currentPage set if still null.
            if (permissionMenus.Contains(3))
            {
                tab订单收订 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("订单收订");
                tab订单收订.Text = "";
                lst.Add("订单收订");
                tab订单收订.Name = "ReceiveBill";
                tab订单收订.Tag = page4ReceiveBill;
                this.appTabControl.TabPages.Insert(this.appTabControl.TabCount, "订单收订");
                if (currentPage == null)
                    currentPage = page4ReceiveBill;
                this.pnlApp.Controls.Add(page4ReceiveBill);
            }
            if (permissionMenus.Contains(4))
            {
                tab算料派单 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("算料派单");
                tab算料派单.Text = "";
                lst.Add("算料派单");
                tab算料派单.Name = "ArrangeBill";
                tab算料派单.Tag = page4ArrangeBill;
                this.appTabControl.TabPages.Insert(this.appTabControl.TabCount, "算料派单");
                if (currentPage == null)
                    currentPage = page4ArrangeBill;
                this.pnlApp.Controls.Add(page4ArrangeBill);
            }
            if (permissionMenus.Contains(5))
            {
                tab生产入库 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("生产入库");
                tab生产入库.Text = "";
                lst.Add("生产入库");
                tab生产入库.Name = "InStockBill";
                tab生产入库.Tag = page4InStockBill;
                this.appTabControl.TabPages.Insert(this.appTabControl.TabCount, "生产入库");
                if (currentPage == null)
                    currentPage = page4InStockBill;
                this.pnlApp.Controls.Add(page4InStockBill);
            }
            if (permissionMenus.Contains(6))
            {
                tab订单完款 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("订单完款");
                tab订单完款.Text = "";
                lst.Add("订单完款");
                tab订单完款.Name = "ReceiveAllBill";
                tab订单完款.Tag = page4ReceiveAllBill;
                this.appTabControl.TabPages.Insert(this.appTabControl.TabCount, "订单完款");
                if (currentPage == null)
                    currentPage = page4ReceiveAllBill;
                this.pnlApp.Controls.Add(page4ReceiveAllBill);
            }
            if (permissionMenus.Contains(7))
            {
                tab订单发货 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("订单发货");
                tab订单发货.Text = "";
                lst.Add("订单发货");
                tab订单发货.Name = "OutStockBill";
                tab订单发货.Tag = page4OutStockBill;
                this.appTabControl.TabPages.Insert(this.appTabControl.TabCount, "订单发货");
                if (currentPage == null)
                    currentPage = page4OutStockBill;
                this.pnlApp.Controls.Add(page4OutStockBill);
            }

            // The "其他预警" tab has no permission check, so every user gets at least this tab and
            // currentPage is never null after this block; with no other permissions it becomes the
            // only tab and currentPage.
            tab其他预警 = new ZalveZa.UIBase_Perm.MenuTab.MainTabPage("其他预警");
            tab其他预警.Text = "";
            lst.Add("其他预警");
            tab其他预警.Name = "CommonAlarm";
            tab其他预警.Tag = page4CommonBill;
            this.appTabControl.TabPages.Insert(this.appTabControl.TabCount, "其他预警");
            if (currentPage == null)
                currentPage = page4CommonBill;
            this.pnlApp.Controls.Add(page4CommonBill);

            // Receives every caption added above, including the always-present "其他预警".
            this.appTabControl.ListNoCloseTab = lst;
            // Set before the handler is attached on the next line, so choosing the first tab does
            // not trigger a page swap; currentPage already points at that tab's page.
            this.appTabControl.SelectedIndex = 0;
            this.appTabControl.SelectedIndexChanged += new EventHandler(appTabControl_SelectedIndexChanged);

            // Fill docking makes each page cover the whole of pnlApp, so only the page at the
            // front of pnlApp's z-order is visible.
            if (page4InceptBill != null)
                page4InceptBill.Dock = DockStyle.Fill;
            if (page4ReturnBill != null)
                page4ReturnBill.Dock = DockStyle.Fill;
            if (page4EnsureBill != null)
                page4EnsureBill.Dock = DockStyle.Fill;
            if (page4ReceiveBill != null)
                page4ReceiveBill.Dock = DockStyle.Fill;
            if (page4ArrangeBill != null)
                page4ArrangeBill.Dock = DockStyle.Fill;
            if (page4InStockBill != null)
                page4InStockBill.Dock = DockStyle.Fill;
            if (page4ReceiveAllBill != null)
                page4ReceiveAllBill.Dock = DockStyle.Fill;
            if (page4OutStockBill != null)
                page4OutStockBill.Dock = DockStyle.Fill;
            if (page4CommonBill != null)
                page4CommonBill.Dock = DockStyle.Fill;

            // page4InceptBill is raised and the rest are sent back one after another; each
            // SendToBack puts its page behind all the others, so the last one called ends up
            // rearmost.
            if (page4InceptBill != null)
                page4InceptBill.BringToFront();
            if (page4ReturnBill != null)
                page4ReturnBill.SendToBack();
            if (page4EnsureBill != null)
                page4EnsureBill.SendToBack();
            if (page4ReceiveBill != null)
                page4ReceiveBill.SendToBack();
            if (page4ArrangeBill != null)
                page4ArrangeBill.SendToBack();
            if (page4InStockBill != null)
                page4InStockBill.SendToBack();
            if (page4ReceiveAllBill != null)
                page4ReceiveAllBill.SendToBack();
            if (page4OutStockBill != null)
                page4OutStockBill.SendToBack();
            if (page4CommonBill != null)
                page4CommonBill.SendToBack();
        }
        #region 界面事件       

        /// <summary>
        /// Runs on each tab change after construction: it finds the page for the selected caption
        /// and makes it the only visible one.
        /// </summary>
        private void appTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Control page = null;
                TabPage tab = (TabPage)(this.appTabControl.SelectedTab);
                // Matches the exact captions inserted in the constructor; a caption outside this
                // list leaves page null.
                if (tab.Text == "订单接单")
                    page = page4InceptBill;
                else if (tab.Text == "订单回传")
                    page = page4ReturnBill;
                else if (tab.Text == "订单确认")
                    page = page4EnsureBill;
                else if (tab.Text == "订单收订")
                    page = page4ReceiveBill;
                else if (tab.Text == "算料派单")
                    page = page4ArrangeBill;
                else if (tab.Text == "生产入库")
                    page = page4InStockBill;
                else if (tab.Text == "订单完款")
                    page = page4ReceiveAllBill;
                else if (tab.Text == "订单发货")
                    page = page4OutStockBill;
                else if (tab.Text == "其他预警")
                    page = page4CommonBill;
                //移动界面
                if (page != currentPage)
                {
                    // currentPage is sent back before the new page is raised, and currentPage is
                    // updated only after both calls succeed.
                    currentPage.SendToBack();
                    page.BringToFront();
                    this.currentPage = page;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the swap, including a null selected tab or page, is passed
                // to DealWithError instead of escaping the event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs the base preparation first and then raises the page-ready notification with new,
        /// empty event arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            base.OnPageReady(args);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Every step is inside one try block: if any step throws, from the permission check
            // through the stored-procedure call, the success form is not shown and DealWithError
            // gets the exception.
            try
            {
                // Runs before any page is read, so if this call throws for operation code
                // "Alarm_Save", nothing is collected or sent.
                PerformVerifyPermission.VerifyPermissionByOptCode("Alarm_Save");
                // The column set defines what the stored procedure receives; each page fills the
                // same eight columns, so a new column here must be set in every row below.
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("AlarmID", typeof(int));
                dtResult.Columns.Add("AlarmRateByDayType", typeof(int));
                dtResult.Columns.Add("AlarmDayRate", typeof(string));
                dtResult.Columns.Add("AlarmTimePeriod", typeof(string));
                dtResult.Columns.Add("AlarmDayStartTime", typeof(string));
                dtResult.Columns.Add("AlarmDayEndTime", typeof(string));
                // Two columns hold whole DataTables, so each row carries that page's alarm
                // settings table and its receiver table nested inside it.
                dtResult.Columns.Add("DTAlarmConfig", typeof(DataTable));
                dtResult.Columns.Add("DTReceiverConfig", typeof(DataTable));
                //赋值of page4InceptBill
                DataRow drPage4InceptBill = dtResult.NewRow();
                drPage4InceptBill["AlarmDayRate"] = page4InceptBill.AlarmDayRate;
                drPage4InceptBill["DTAlarmConfig"] = page4InceptBill.GetAlarmConfigValue();
                drPage4InceptBill["AlarmTimePeriod"] = page4InceptBill.AlarmTimePeriod;
                drPage4InceptBill["DTReceiverConfig"] = page4InceptBill.GetReceiverConfig();
                drPage4InceptBill["AlarmDayEndTime"] = page4InceptBill.AlarmDayEndTime;
                drPage4InceptBill["AlarmDayStartTime"] = page4InceptBill.AlarmDayStartTime;
                drPage4InceptBill["AlarmRateByDayType"] = page4InceptBill.AlarmRateByDayType;
                drPage4InceptBill["AlarmID"] = page4InceptBill.AlarmID;
                dtResult.Rows.Add(drPage4InceptBill);
                //赋值of page4ReturnBill
                DataRow drPage4ReturnBill = dtResult.NewRow();
                drPage4ReturnBill["AlarmDayRate"] = page4ReturnBill.AlarmDayRate;
                drPage4ReturnBill["DTAlarmConfig"] = page4ReturnBill.GetAlarmConfigValue();
                drPage4ReturnBill["AlarmTimePeriod"] = page4ReturnBill.AlarmTimePeriod;
                drPage4ReturnBill["DTReceiverConfig"] = page4ReturnBill.GetReceiverConfig();
                drPage4ReturnBill["AlarmDayEndTime"] = page4ReturnBill.AlarmDayEndTime;
                drPage4ReturnBill["AlarmDayStartTime"] = page4ReturnBill.AlarmDayStartTime;
                drPage4ReturnBill["AlarmRateByDayType"] = page4ReturnBill.AlarmRateByDayType;
                drPage4ReturnBill["AlarmID"] = page4ReturnBill.AlarmID;
                dtResult.Rows.Add(drPage4ReturnBill);
                // Marks the first two rows as Unchanged; the rows added after this stay Added
                // until the second AcceptChanges below.
                dtResult.AcceptChanges();
                //赋值of page4EnsureBill
                DataRow drPage4EnsureBill = dtResult.NewRow();
                drPage4EnsureBill["AlarmDayRate"] = page4EnsureBill.AlarmDayRate;
                drPage4EnsureBill["DTAlarmConfig"] = page4EnsureBill.GetAlarmConfigValue();
                drPage4EnsureBill["AlarmTimePeriod"] = page4EnsureBill.AlarmTimePeriod;
                drPage4EnsureBill["DTReceiverConfig"] = page4EnsureBill.GetReceiverConfig();
                drPage4EnsureBill["AlarmDayEndTime"] = page4EnsureBill.AlarmDayEndTime;
                drPage4EnsureBill["AlarmDayStartTime"] = page4EnsureBill.AlarmDayStartTime;
                drPage4EnsureBill["AlarmRateByDayType"] = page4EnsureBill.AlarmRateByDayType;
                drPage4EnsureBill["AlarmID"] = page4EnsureBill.AlarmID;
                dtResult.Rows.Add(drPage4EnsureBill);
                //赋值of page4ReceiveBill
                DataRow drPage4ReceiveBill = dtResult.NewRow();
                drPage4ReceiveBill["AlarmDayRate"] = page4ReceiveBill.AlarmDayRate;
                drPage4ReceiveBill["DTAlarmConfig"] = page4ReceiveBill.GetAlarmConfigValue();
                drPage4ReceiveBill["AlarmTimePeriod"] = page4ReceiveBill.AlarmTimePeriod;
                drPage4ReceiveBill["DTReceiverConfig"] = page4ReceiveBill.GetReceiverConfig();
                drPage4ReceiveBill["AlarmDayEndTime"] = page4ReceiveBill.AlarmDayEndTime;
                drPage4ReceiveBill["AlarmDayStartTime"] = page4ReceiveBill.AlarmDayStartTime;
                drPage4ReceiveBill["AlarmRateByDayType"] = page4ReceiveBill.AlarmRateByDayType;
                drPage4ReceiveBill["AlarmID"] = page4ReceiveBill.AlarmID;
                dtResult.Rows.Add(drPage4ReceiveBill);
                //赋值of page4ArrangeBill
                DataRow drPage4ArrangeBill = dtResult.NewRow();
                drPage4ArrangeBill["AlarmDayRate"] = page4ArrangeBill.AlarmDayRate;
                drPage4ArrangeBill["DTAlarmConfig"] = page4ArrangeBill.GetAlarmConfigValue();
                drPage4ArrangeBill["AlarmTimePeriod"] = page4ArrangeBill.AlarmTimePeriod;
                drPage4ArrangeBill["DTReceiverConfig"] = page4ArrangeBill.GetReceiverConfig();
                drPage4ArrangeBill["AlarmDayEndTime"] = page4ArrangeBill.AlarmDayEndTime;
                drPage4ArrangeBill["AlarmDayStartTime"] = page4ArrangeBill.AlarmDayStartTime;
                drPage4ArrangeBill["AlarmRateByDayType"] = page4ArrangeBill.AlarmRateByDayType;
                drPage4ArrangeBill["AlarmID"] = page4ArrangeBill.AlarmID;
                dtResult.Rows.Add(drPage4ArrangeBill);
                //赋值of page4InStockBill
                DataRow drPage4InStockBill = dtResult.NewRow();
                drPage4InStockBill["AlarmDayRate"] = page4InStockBill.AlarmDayRate;
                drPage4InStockBill["DTAlarmConfig"] = page4InStockBill.GetAlarmConfigValue();
                drPage4InStockBill["AlarmTimePeriod"] = page4InStockBill.AlarmTimePeriod;
                drPage4InStockBill["DTReceiverConfig"] = page4InStockBill.GetReceiverConfig();
                drPage4InStockBill["AlarmDayEndTime"] = page4InStockBill.AlarmDayEndTime;
                drPage4InStockBill["AlarmDayStartTime"] = page4InStockBill.AlarmDayStartTime;
                drPage4InStockBill["AlarmRateByDayType"] = page4InStockBill.AlarmRateByDayType;
                drPage4InStockBill["AlarmID"] = page4InStockBill.AlarmID;
                dtResult.Rows.Add(drPage4InStockBill);
                //赋值of page4ReceiveAllBill
                DataRow drPage4ReceiveAllBill = dtResult.NewRow();
                drPage4ReceiveAllBill["AlarmDayRate"] = page4ReceiveAllBill.AlarmDayRate;
                drPage4ReceiveAllBill["DTAlarmConfig"] = page4ReceiveAllBill.GetAlarmConfigValue();
                drPage4ReceiveAllBill["AlarmTimePeriod"] = page4ReceiveAllBill.AlarmTimePeriod;
                drPage4ReceiveAllBill["DTReceiverConfig"] = page4ReceiveAllBill.GetReceiverConfig();
                drPage4ReceiveAllBill["AlarmDayEndTime"] = page4ReceiveAllBill.AlarmDayEndTime;
                drPage4ReceiveAllBill["AlarmDayStartTime"] = page4ReceiveAllBill.AlarmDayStartTime;
                drPage4ReceiveAllBill["AlarmRateByDayType"] = page4ReceiveAllBill.AlarmRateByDayType;
                drPage4ReceiveAllBill["AlarmID"] = page4ReceiveAllBill.AlarmID;
                dtResult.Rows.Add(drPage4ReceiveAllBill);
                //赋值of page4OutStockBill
                DataRow drPage4OutStockBill = dtResult.NewRow();
                drPage4OutStockBill["AlarmDayRate"] = page4OutStockBill.AlarmDayRate;
                drPage4OutStockBill["DTAlarmConfig"] = page4OutStockBill.GetAlarmConfigValue();
                drPage4OutStockBill["AlarmTimePeriod"] = page4OutStockBill.AlarmTimePeriod;
                drPage4OutStockBill["DTReceiverConfig"] = page4OutStockBill.GetReceiverConfig();
                drPage4OutStockBill["AlarmDayEndTime"] = page4OutStockBill.AlarmDayEndTime;
                drPage4OutStockBill["AlarmDayStartTime"] = page4OutStockBill.AlarmDayStartTime;
                drPage4OutStockBill["AlarmRateByDayType"] = page4OutStockBill.AlarmRateByDayType;
                drPage4OutStockBill["AlarmID"] = page4OutStockBill.AlarmID;
                dtResult.Rows.Add(drPage4OutStockBill);
                //赋值of page4CommonBill
                DataRow drPage4CommonBill = dtResult.NewRow();
                drPage4CommonBill["AlarmDayRate"] = page4CommonBill.AlarmDayRate;
                drPage4CommonBill["DTAlarmConfig"] = page4CommonBill.GetAlarmConfigValue();
                drPage4CommonBill["AlarmTimePeriod"] = page4CommonBill.AlarmTimePeriod;
                drPage4CommonBill["DTReceiverConfig"] = page4CommonBill.GetReceiverConfig();
                drPage4CommonBill["AlarmDayEndTime"] = page4CommonBill.AlarmDayEndTime;
                drPage4CommonBill["AlarmDayStartTime"] = page4CommonBill.AlarmDayStartTime;
                drPage4CommonBill["AlarmRateByDayType"] = page4CommonBill.AlarmRateByDayType;
                drPage4CommonBill["AlarmID"] = page4CommonBill.AlarmID;
                dtResult.Rows.Add(drPage4CommonBill);
                // After this every one of the nine rows has state Unchanged when the table is
                // handed to ExecuteSP.
                dtResult.AcceptChanges();
                DataView dvResult = null;
                DataSet dsResult = null;
                // The whole table goes to the server in one ExecuteSP call numbered 1010001; the
                // result view and dataset are passed by ref and not read afterwards.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1010001, dtResult, ref dvResult, ref dsResult);
                // Reached only when ExecuteSP returns without throwing; the form is owned by this
                // page and shown modeless.
                frmSuccess f = new frmSuccess(this);
                f.Show();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without saving; edits made on the pages are dropped.
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region 私有函数
        /// <summary>
        /// 获取预警配置信息
        /// </summary>
        private void PageInit()
        {
            // Loads the stored settings and sends each alarm row to its page with its receivers,
            // all the department data and only staff whose login is not forbidden.
            DataView DVAlarmConfig;//预警配置信息
            DataView DVReceiverConfig;//目标收集者
            DataView allDepartment;//所有部门人员信息
            DataView onJob;//未禁止登录的人员
            // All four views are fetched before the loop, so each page reuses the same department
            // and staff views.
            QueryAlarmConfig(out DVAlarmConfig, out DVReceiverConfig, out allDepartment, out onJob);
            foreach (DataRowView rowView in DVAlarmConfig)
            {
                // IDs are compared as strings, so "8" matches but a value such as "08" matches no
                // page.
                string alarmID = rowView["AlarmID"].ToString();
                if (alarmID == "1" && permissionMenus.Contains(1))
                {
                    // Narrowing the shared receiver view and copying it with ToTable gives each
                    // page its own table of only that alarm's receivers; the filter is reset at
                    // each match.
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4InceptBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
                // Alarm IDs 8 and 10 both depend on menu permission 2, matching the constructor,
                // where permission 2 shows both the "订单回传" and "订单确认" tabs.
                if (alarmID == "8" && permissionMenus.Contains(2))
                {
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4ReturnBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
                if (alarmID == "10" && permissionMenus.Contains(2))
                {
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4EnsureBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
                if (alarmID == "13" && permissionMenus.Contains(3))
                {
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4ReceiveBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
                if (alarmID == "15" && permissionMenus.Contains(4))
                {
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4ArrangeBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
                if (alarmID == "19" && permissionMenus.Contains(5))
                {
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4InStockBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
                if (alarmID == "22" && permissionMenus.Contains(6))
                {
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4ReceiveAllBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
                if (alarmID == "27" && permissionMenus.Contains(7))
                {
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4OutStockBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
                // Alarm 29 has no permission check, like its tab, so the common page is always
                // filled when that row exists.
                if (alarmID == "29")
                {
                    DVReceiverConfig.RowFilter = "AlarmID=" + alarmID;
                    page4CommonBill.SetAlarmConfigValue(rowView.Row, DVReceiverConfig.ToTable(), allDepartment, onJob);
                }
            }
        }

        /// <summary>
        /// 查询预警配置、接收者、部门及人员
        /// </summary>
        private void QueryAlarmConfig(out DataView DVAlarmConfig, out DataView DVReceiverConfig, out DataView allDepartment, out DataView onJob)
        {
            // Each query returns an object cast to DataView; the first two use an empty filter, so
            // all alarm and receiver rows come back.
            DVAlarmConfig = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1010000, "");
            DVReceiverConfig = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1010001, "");
            allDepartment = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(32800, "");
            // Only staff with IsForbidLogin=0 are returned, so staff who cannot log in are left
            // out of the staff view passed to the pages.
            onJob = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000, "IsForbidLogin=0");
        }
        #endregion

        /// <summary>
        /// Frees the designer components container when disposing and then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The tab control on the top edge; its tabs only pick which page in pnlApp is in front.
        /// </summary>
        private ZalveZa.UIBase_Perm.MenuTab.AppTabControl appTabControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlApp;

        /// <summary>
        /// Lays out a bottom panel holding the Save and Cancel buttons, a tab strip docked to the
        /// top and pnlApp filling the space between; both button captions and the page title are
        /// left empty here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlApp = new System.Windows.Forms.Panel();
            this.appTabControl = new ZalveZa.UIBase_Perm.MenuTab.AppTabControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 234);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(819, 36);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(702, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(606, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlApp
            // 
            this.pnlApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlApp.Location = new System.Drawing.Point(0, 33);
            this.pnlApp.Name = "pnlApp";
            this.pnlApp.Size = new System.Drawing.Size(819, 201);
            this.pnlApp.TabIndex = 2;
            // 
            // appTabControl
            // 
            this.appTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.appTabControl.Location = new System.Drawing.Point(0, 0);
            this.appTabControl.Name = "appTabControl";
            this.appTabControl.Size = new System.Drawing.Size(819, 33);
            this.appTabControl.TabIndex = 0;
            // 
            // BDAlarmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlApp);
            this.Controls.Add(this.appTabControl);
            this.Controls.Add(this.panel1);
            this.Name = "BDAlarmConfig";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(819, 270);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
