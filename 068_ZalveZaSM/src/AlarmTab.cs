/*
 * Shows alarm reminders as a strip of tabs, with one tab for each alarm category found in the rows
 * passed in that the user's menu permissions allow; each tab hosts a page fetched by URL and
 * filtered to that alarm's key values. The constructor indexes the alarm rows by AlarmID and
 * collects the permitted MenuIDs. The Load handler creates every tab but loads the page of only
 * one of them. The selection handler creates the other pages on first visit by matching the tab's
 * Name, then reuses them by bringing their control to the front. tpdCurrent must be set by Load
 * before tab switching does anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Helper;
using ZalveZa.PageCommon;

namespace ZalveZa.SM
{
    public class AlarmTab : UIPageBase
    {
        /// <summary>
        /// 当前选中的页签
        /// </summary>
        TSTabPage tpdCurrent;
        /// <summary>
        /// 整体预警
        /// </summary>
        TSTabPage tpdBillProcess;
        /// <summary>
        /// 订单接单
        /// </summary>
        TSTabPage tpdOrderRecv;
        /// <summary>
        /// 订单收订
        /// </summary>
        TSTabPage tpdOrderReceipt;
        /// <summary>
        /// 订单确认
        /// </summary>
        TSTabPage tpdOrderCfm;
        /// <summary>
        /// 算料派单
        /// </summary>
        TSTabPage tpdCPLSpecial;
        /// <summary>
        /// 生产入库
        /// </summary>
        TSTabPage tpdStorageIn;
        /// <summary>
        /// 订单发货
        /// </summary>
        TSTabPage tpdOrderWH;
        /// <summary>
        /// 订单完款
        /// </summary>
        TSTabPage tpdOrderRecvPaid;
        /// <summary>
        /// 订单回传
        /// </summary>
        TSTabPage tpdOrderFeedback;

        /// <summary>
        /// 当前提醒功能数据表
        /// </summary>
        List<DataRow> dtAlarmFunction;
        /// <summary>
        /// AlarmID strings in row order, used for membership tests before the dictionary is
        /// indexed.
        /// </summary>
        List<string> dtAlarmFunctionIDList;
        /// <summary>
        /// Same rows keyed by AlarmID, holding the same keys as dtAlarmFunctionIDList, so a
        /// Contains check on the list guarantees the indexer will not throw.
        /// </summary>
        Dictionary<string, DataRow> dtAlarmFunctionDictionary;
        /// <summary>
        /// 当前菜单List
        /// </summary>
        List<int> dutyListMenuId;

        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        /// <summary>
        /// Tab strip only; the pages themselves live in panelContent, and showing a tab means
        /// bringing its page control to the front there.
        /// </summary>
        private TSUCTabContainer tsucTabContainer1;
        /// <summary>
        /// Shared host for every loaded page; pages are stacked in it and never removed when
        /// switching.
        /// </summary>
        private Panel panelContent;

        public AlarmTab(List<DataRow> lstAlarm)
        {
            this.InitializeComponent();

            DataView dataView = CommonHelper.DVPermissionMenu;

            //当前菜单list
            dutyListMenuId = new List<int>();
            foreach(DataRowView rowView in dataView)
            {
                // Convert.ToInt32 throws on DBNull or non-numeric values, so a bad MenuID row
                // makes construction fail.
                dutyListMenuId.Add(Convert.ToInt32(rowView["MenuID"]));
            }

            // The caller's list is kept as given, and the list and dictionary below are built from
            // it once, so later changes to the rows' AlarmID are not reflected.
            dtAlarmFunction = lstAlarm;
            dtAlarmFunctionDictionary = new Dictionary<string, DataRow>();
            dtAlarmFunctionIDList = new List<string>();
            foreach(DataRow dr in dtAlarmFunction)
            {
                dtAlarmFunctionIDList.Add(dr["AlarmID"].ToString());
                // Dictionary.Add throws ArgumentException when two rows share an AlarmID, so the
                // input must hold at most one row per AlarmID.
                dtAlarmFunctionDictionary.Add(dr["AlarmID"].ToString(), dr);
            }

            base.DialogSizeAuto = true;
            this.tsucTabContainer1.IsDrawTitle = false;
            // Tabs are built on Load rather than here, so the permission and alarm indexes above
            // must already be filled when the control is first shown.
            this.Load += new EventHandler(AlarmTab_Load);
            this.tsucTabContainer1.SelectedIndexChanged += new EventHandler(tsucTabContainer1_SelectedIndexChanged);
        }

	    void  tsucTabContainer1_SelectedIndexChanged(object sender, EventArgs e)
	    {
	        try
            {
                // Before Load has set tpdCurrent, selection changes are ignored, including any
                // raised while Load itself selects the first tab.
                if (tpdCurrent == null)
                    return;

                Control ctrl = tpdCurrent.ContentPage as Control;
                // The previously shown page is pushed behind the others rather than hidden,
                // because all pages stay in panelContent.
                if (ctrl != null)
                    ctrl.SendToBack();

                string PKey = "";
                string PKeyName = "";
                tpdCurrent = (TSTabPage)this.tsucTabContainer1.SelectedTab;
                // When SelectedTab is null, ctrl still holds the previous page, so that page is
                // brought forward again and the method returns.
                if (tpdCurrent != null)
                    ctrl = tpdCurrent.ContentPage as Control;
                // A tab whose ContentPage is already set was loaded earlier, either by Load, by
                // this switch or by TSShowMainPage, and is simply reshown.
                if (ctrl != null)
                {
                    //已加载的页签直接显示
                    ctrl.BringToFront();
                    return;
                }

                IPageApp ipage;
                // Each case maps a tab Name set in Load to its AlarmID: tpdOrderRecv 1,
                // tpdOrderFeedback 8, tpdOrderCfm 10, tpdOrderReceipt 13, tpdCPLSpecial 15,
                // tpdStorageIn 19, tpdOrderRecvPaid 22, tpdOrderWH 27, tpdBillProcess 29. A tab
                // with no ContentPage and any other Name matches no case and shows nothing.
                switch (tpdCurrent.Name)
                {
                    case "tpdOrderRecv":
                        //订单接单
                        if (this.dtAlarmFunctionIDList.Contains("1"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["1"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        // The URL is identical to the one Load builds for this tab, so a lazily
                        // loaded page gets the same business object, AlarmID and key filter as one
                        // loaded first.
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10054&AlarmID=1&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        // Storing the page makes the next visit to this tab take the early return
                        // above instead of creating a second page.
                        tpdOrderRecv.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        // Here PreShowPage runs after the control is docked and in front, whereas
                        // Load calls it before adding the control.
                        ipage.PreShowPage();
                        break;
                    case "tpdOrderFeedback":
                        //订单回传
                        if (this.dtAlarmFunctionIDList.Contains("8"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["8"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10054&AlarmID=8&ReturnType=0&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        tpdOrderFeedback.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        ipage.PreShowPage();
                        break;
                    case "tpdOrderCfm":
                        //订单确认
                        if (this.dtAlarmFunctionIDList.Contains("10"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["10"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10055&AlarmID=10&ReturnType=1&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        tpdOrderCfm.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        ipage.PreShowPage();
                        break;
                    case "tpdOrderReceipt":
                        //订单收订
                        if (this.dtAlarmFunctionIDList.Contains("13"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["13"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10056&AlarmID=13&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        tpdOrderReceipt.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        ipage.PreShowPage();
                        break;
                    case "tpdCPLSpecial":
                        //算料派单
                        if (this.dtAlarmFunctionIDList.Contains("15"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["15"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10057&AlarmID=15&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        tpdCPLSpecial.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        ipage.PreShowPage();
                        break;
                    case "tpdStorageIn":
                        //生产入库
                        if (this.dtAlarmFunctionIDList.Contains("19"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["19"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10058&AlarmID=19&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        tpdStorageIn.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        ipage.PreShowPage();
                        break;
                    case "tpdOrderRecvPaid":
                        //订单完款
                        if (this.dtAlarmFunctionIDList.Contains("22"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["22"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10059&AlarmID=22&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        tpdOrderRecvPaid.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        ipage.PreShowPage();
                        break;
                    case "tpdOrderWH":
                        //订单发货
                        if (this.dtAlarmFunctionIDList.Contains("27"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["27"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10060&AlarmID=27&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        tpdOrderWH.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        ipage.PreShowPage();
                        break;
                    case "tpdBillProcess":
                        //整体预警
                        if (this.dtAlarmFunctionIDList.Contains("29"))
                        {
                            DataRow dr = this.dtAlarmFunctionDictionary["29"];
                            PKey = dr["PKeyValue"].ToString();
                            PKeyName = dr["AlarmPKeyName"].ToString();
                        }
                        ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10061&AlarmID=29&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                        tpdBillProcess.ContentPage = ipage;
                        ctrl = ipage as Control;
                        this.panelContent.Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.BringToFront();
                        ipage.PreShowPage();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from page creation or casting are handed to WinFunction.DealWithError,
                // leaving the tab selected but possibly without a page.
                WinFunction.DealWithError(ex);
            }
	    }

	    /// <summary>
	    /// 在新页签中显示页面
	    /// </summary>
	    public void TSShowMainPage(IPageApp ipage, bool bOpenNew)
	    {
	        Control ctrl = ipage as Control;
	        if (ctrl == null)
	            return;

	        TSTabPage tabPage = null;
	        TSTabPage selectedTab = (TSTabPage)this.tsucTabContainer1.SelectedTab;
	        // TabCount as the insert index places the tab last; GetTabPage clamps it if it exceeds
	        // the page count.
	        tabPage = this.GetTabPage(this.tsucTabContainer1.TabCount, ipage.PageTitle);
	        tabPage.PrevTabPage = selectedTab;
	        // ContentPage is set before the tab is selected so that, if the selection handler
	        // runs, it treats the tab as already loaded and does not enter its name switch.
	        tabPage.ContentPage = ipage;
	        // The handler is attached once per shown page, so title changes of that page are
	        // mirrored onto its tab.
	        ipage.PageTitleChanged += new EventHandler(ipage_PageTitleChanged);
	        this.tsucTabContainer1.SelectedTab = tabPage;
	        ctrl.Dock = DockStyle.Fill;
	        this.panelContent.Controls.Add(ctrl);
	        ctrl.BringToFront();
	        // Set last so that the next tab switch sends this page back.
	        tpdCurrent = tabPage;
	    }
	
	    /// <summary>
	    /// Creates a tab with the given text and inserts it at iInsertIndex, clamped to the current
	    /// count; with 3 tabs, an index of 5 becomes 3 and the tab is appended. Only the upper
	    /// bound is clamped.
	    /// </summary>
	    TSTabPage GetTabPage(int iInsertIndex,string text)
	    {
	        TSTabPage page = new TSTabPage(text);
	        if (iInsertIndex > this.tsucTabContainer1.TabPages.Count)
	            iInsertIndex = this.tsucTabContainer1.TabPages.Count;
	        this.tsucTabContainer1.TabPages.Insert(iInsertIndex, page);
	        return page;
	    }

	    /// <summary>
	    /// 页面标题变化时同步页签标题
	    /// </summary>
	    void ipage_PageTitleChanged(object sender, EventArgs e)
	    {
	        try
	        {
	            foreach (TSTabPage tabPage in this.tsucTabContainer1.TabPages)
	            {
	                // Matches by reference against the sender, and the break stops at the first
	                // tab holding that page.
	                if ((object)tabPage.ContentPage == sender)
	                {
	                    tabPage.Text = tabPage.ContentPage.PageTitle;
	                    break;
	                }
	            }
	        }
	        catch (Exception ex)
	        {
	            WinFunction.DealWithError(ex);
	        }
	    }

	    /// <summary>
	    /// Runs the base preparation and then raises the page-ready notification with empty
	    /// arguments, so listeners learn the alarm tab can be shown.
	    /// </summary>
	    public override void PreShowPage()
	    {
	        base.PreShowPage();
	        UIReadyEventArgs e = new UIReadyEventArgs();
	        this.OnPageReady(e);
	    }
	
	    protected override void Dispose(bool disposing)
	    {
	        if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
	    }

	    #region 从业务对象获取提醒数据
	    /// <summary>
	    /// Builds the alarm tabs and shows the first one. Each block inserts its tab at index 0,
	    /// and the blocks run from AlarmID 29 down to 1, so the strip ends up ordered 1, 8, 10, 13,
	    /// 15, 19, 22, 27, 29 from left to right.
	    /// </summary>
	    private void AlarmTab_Load(object sender, EventArgs e)
        {
            TSTabPage curTabPage = null;
            IPageApp ipage = null;
            string PKey = "";
            string PKeyName = "";
            int AlarmCount;
            try
            {
                // The tabs carry the titles, so the page's own title is cleared.
                this.PageTitle = "";

                #region 整体预警
                // AlarmID 29 needs no menu permission, unlike every other block.
                if (this.dtAlarmFunctionIDList.Contains("29"))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["29"];
                    // AlarmCount goes into the tab text; a count of 5 gives "整体预警-(5条)". A DBNull
                    // count throws and aborts the whole load through the catch.
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdBillProcess = this.GetTabPage(0, "整体预警-(" + AlarmCount + "条)");
                    tpdBillProcess.Name = "tpdBillProcess";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10061&AlarmID=29&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    // ipage and curTabPage are overwritten by every block that matches, so the
                    // pair kept at the end belongs to the lowest AlarmID present, which is also
                    // the leftmost tab.
                    curTabPage = tpdBillProcess;
                }
                #endregion

                #region 订单发货
                // Permission rules per alarm: 27 needs MenuID 7, 22 needs 6, 19 needs 5, 15 needs
                // 4, 13 needs 3, both 10 and 8 need 2, and 1 needs 1.
                if (this.dtAlarmFunctionIDList.Contains("27") && this.dutyListMenuId.Contains(7))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["27"];
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdOrderWH = this.GetTabPage(0, "订单发货-(" + AlarmCount + "条)");
                    tpdOrderWH.Name = "tpdOrderWH";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10060&AlarmID=27&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    curTabPage = tpdOrderWH;
                }
                #endregion

                #region 订单完款
                if (this.dtAlarmFunctionIDList.Contains("22") && this.dutyListMenuId.Contains(6))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["22"];
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdOrderRecvPaid = this.GetTabPage(0, "订单完款-(" + AlarmCount + "条)");
                    tpdOrderRecvPaid.Name = "tpdOrderRecvPaid";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10059&AlarmID=22&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    curTabPage = tpdOrderRecvPaid;
                }
                #endregion

                #region 生产入库
                if (this.dtAlarmFunctionIDList.Contains("19") && this.dutyListMenuId.Contains(5))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["19"];
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdStorageIn = this.GetTabPage(0, "生产入库-(" + AlarmCount + "条)");
                    tpdStorageIn.Name = "tpdStorageIn";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10058&AlarmID=19&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    curTabPage = tpdStorageIn;
                }
                #endregion

                #region 算料派单
                if (this.dtAlarmFunctionIDList.Contains("15") && this.dutyListMenuId.Contains(4))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["15"];
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdCPLSpecial = this.GetTabPage(0, "算料派单-(" + AlarmCount + "条)");
                    tpdCPLSpecial.Name = "tpdCPLSpecial";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10057&AlarmID=15&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    curTabPage = tpdCPLSpecial;
                }
                #endregion

                #region 订单收订
                if (this.dtAlarmFunctionIDList.Contains("13") && this.dutyListMenuId.Contains(3))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["13"];
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdOrderReceipt = this.GetTabPage(0, "订单收订-(" + AlarmCount + "条)");
                    tpdOrderReceipt.Name = "tpdOrderReceipt";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10056&AlarmID=13&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    curTabPage = tpdOrderReceipt;
                }
                #endregion

                #region 订单确认
                if (this.dtAlarmFunctionIDList.Contains("10") && this.dutyListMenuId.Contains(2))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["10"];
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdOrderCfm = this.GetTabPage(0, "订单确认-(" + AlarmCount + "条)");
                    tpdOrderCfm.Name = "tpdOrderCfm";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10055&AlarmID=10&ReturnType=1&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    curTabPage = tpdOrderCfm;
                }
                #endregion

                #region 订单回传
                if (this.dtAlarmFunctionIDList.Contains("8") && this.dutyListMenuId.Contains(2))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["8"];
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdOrderFeedback = this.GetTabPage(0, "订单回传-(" + AlarmCount + "条)");
                    tpdOrderFeedback.Name = "tpdOrderFeedback";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10054&AlarmID=8&ReturnType=0&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    curTabPage = tpdOrderFeedback;
                }
                #endregion

                #region 订单接单
                if (this.dtAlarmFunctionIDList.Contains("1") && this.dutyListMenuId.Contains(1))
                {
                    DataRow dr = this.dtAlarmFunctionDictionary["1"];
                    AlarmCount = Convert.ToInt32(dr["AlarmCount"]);
                    PKey = dr["PKeyValue"].ToString();
                    PKeyName = dr["AlarmPKeyName"].ToString();
                    tpdOrderRecv = this.GetTabPage(0, "订单接单-(" + AlarmCount + "条)");
                    tpdOrderRecv.Name = "tpdOrderRecv";
                    ipage = (IPageApp)RequestPage.GetPageByURL("30020?_BizObjID=10054&AlarmID=1&PKeyName=" + PKeyName + "&PKeyValueFilter=" + PKey);
                    curTabPage = tpdOrderRecv;
                }
                #endregion

                #region 添加报警提醒数量
                // The titles are listed left to right in final tab order, using the same
                // conditions as the creation blocks. Those conditions must stay identical, or a
                // tab field that was never created is read here and throws.
                List<string> lstTitles = new List<string>();
                if (this.dtAlarmFunctionIDList.Contains("1") && this.dutyListMenuId.Contains(1))
                    lstTitles.Add(tpdOrderRecv.Text);
                if (this.dtAlarmFunctionIDList.Contains("8") && this.dutyListMenuId.Contains(2))
                    lstTitles.Add(tpdOrderFeedback.Text);
                if (this.dtAlarmFunctionIDList.Contains("10") && this.dutyListMenuId.Contains(2))
                    lstTitles.Add(tpdOrderCfm.Text);
                if (this.dtAlarmFunctionIDList.Contains("13") && this.dutyListMenuId.Contains(3))
                    lstTitles.Add(tpdOrderReceipt.Text);
                if (this.dtAlarmFunctionIDList.Contains("15") && this.dutyListMenuId.Contains(4))
                    lstTitles.Add(tpdCPLSpecial.Text);
                if (this.dtAlarmFunctionIDList.Contains("19") && this.dutyListMenuId.Contains(5))
                    lstTitles.Add(tpdStorageIn.Text);
                if (this.dtAlarmFunctionIDList.Contains("22") && this.dutyListMenuId.Contains(6))
                    lstTitles.Add(tpdOrderRecvPaid.Text);
                if (this.dtAlarmFunctionIDList.Contains("27") && this.dutyListMenuId.Contains(7))
                    lstTitles.Add(tpdOrderWH.Text);
                if (this.dtAlarmFunctionIDList.Contains("29"))
                    lstTitles.Add(tpdBillProcess.Text);
                this.tsucTabContainer1.TitleList = lstTitles;
                #endregion

                //显示第一个页签的内容
                ipage.PreShowPage();
                // Storing the page marks this tab as loaded, so the selection handler will only
                // bring it forward later.
                curTabPage.ContentPage = ipage;
                Control ctrl = ipage as Control;
                this.panelContent.Controls.Add(ctrl);
                ctrl.Dock = DockStyle.Fill;
                ctrl.BringToFront();
                // The tab is selected before tpdCurrent is set, so a selection event raised here
                // is ignored by the handler's null check and does not build a second page.
                this.tsucTabContainer1.SelectedTab = curTabPage;
                tpdCurrent = curTabPage;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
	    #endregion

        /// <summary>
        /// Lays out a fixed-height tab strip docked at the top and a white content panel filling
        /// the rest. panelContent is added before panelTop so the top panel docks first and the
        /// fill panel takes the remaining area below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.tsucTabContainer1 = new TSUCTabContainer();
            this.panelContent = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            this.panelTop.Controls.Add(this.tsucTabContainer1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(996, 31);
            this.panelTop.TabIndex = 0;
            this.tsucTabContainer1.BackColor = System.Drawing.Color.FromArgb(238, 243, 249);
            this.tsucTabContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsucTabContainer1.Location = new System.Drawing.Point(0, 0);
            this.tsucTabContainer1.Name = "tsucTabContainer1";
            this.tsucTabContainer1.Size = new System.Drawing.Size(996, 31);
            this.tsucTabContainer1.TabIndex = 1;
            this.panelContent.BackColor = System.Drawing.Color.White;
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 31);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(996, 577);
            this.panelContent.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelTop);
            this.Name = "AlarmTab";
            this.Size = new System.Drawing.Size(996, 608);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
