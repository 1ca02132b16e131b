/*
 * Builds a settings menu page out of clickable icons. The constructor fills a DataTable with one
 * row per entry, holding a group key, a caption, a numeric ID and an image key. Some rows are
 * added only when ApplicationPermission flags, SeriesUpdateHelper.CustomerType or login settings
 * allow it. BuildTab turns each row into a MenuFlowIcon, files it into a UIMenuGroup by group key,
 * adds the non-empty groups to pnlButton and positions them. A click on an icon's picture or label
 * reaches Click_Process, which switches on the icon's MenuID to open a dialog page through
 * RequestPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.BD;
using ZalveZa.CM.Controls;
using ZalveZa.CM.SeriesUpdate;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.MenuTab;
using StartServer = ZalveZa.PageCommon.StartServer;

namespace ZalveZa.CM
{
    /// <summary>
    /// Hosted as a page through IPageApp, whose members here mostly return fixed values; the
    /// working part is the menu built at construction and the click dispatch.
    /// </summary>
    public class CMSystemSetting : UserControl, IUI.IPageApp, UIControl.ITSPromptForm
    {
        #region Field
        /// <summary>
        /// Holds the page most recently opened by Click_Process; each click overwrites it, and case
        /// 1001 opens its page without assigning it.
        /// </summary>
        private IUI.IPageApp _IPageApp;
        private IContainer components = null;
        /// <summary>
        /// Docked to fill the control; BuildTab adds every menu group that received at least one
        /// icon to this panel.
        /// </summary>
        private Panel pnlButton;
        #endregion Field

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first so pnlButton exists and the control has its designer
        /// width before BuildTab adds groups to the panel and reads this.Width.
        /// </summary>
        public CMSystemSetting()
        {
            InitializeComponent();

            {
                DataTable dt;
                DataRow dr;
                // The table only carries menu data into BuildTab and is not kept; BuildTab reads
                // these four columns by name, so renaming one here means renaming it there too.
                dt = new DataTable();

                if (!dt.Columns.Contains("MenuImage"))
                {
                    dt.Columns.Add("MenuImage", typeof(string));
                }
                if (!dt.Columns.Contains("MenuName"))
                {
                    dt.Columns.Add("MenuName", typeof(string));
                }
                if (!dt.Columns.Contains("MenuGroupType"))
                {
                    dt.Columns.Add("MenuGroupType", typeof(string));
                }
                if (!dt.Columns.Contains("MenuID"))
                {
                    dt.Columns.Add("MenuID", typeof(int));
                }

                // Row order decides icon order inside a group, because BuildTab adds icons in
                // table order; this entry comes first, so it precedes 1001 and 1002 in the
                // SystemSetting group.
                dr = dt.NewRow();
                dr["MenuGroupType"] = "SystemSetting";
                dr["MenuName"] = "修改密码";
                // MenuID is the key Click_Process switches on, so each ID added here needs a
                // matching case there or clicking its icon does nothing.
                dr["MenuID"] = 17;
                dr["MenuImage"] = "btnPassword";
                dt.Rows.Add(dr);

                #region 基础资料
                dr = dt.NewRow();
                dr["MenuGroupType"] = "BaseInfo";
                dr["MenuName"] = "客户资料";
                dr["MenuID"] = 11;
                dr["MenuImage"] = "btnCustom";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["MenuGroupType"] = "BaseInfo";
                dr["MenuName"] = "原材料";
                dr["MenuID"] = 41;
                dr["MenuImage"] = "btnMaterial";
                dt.Rows.Add(dr);
                // The entry is added only while the permission flag is true at construction;
                // without the flag no icon exists for ID 14.
                if (ApplicationPermission.App_CMDoor)
                {
                    dr = dt.NewRow();
                    dr["MenuGroupType"] = "BaseInfo";
                    dr["MenuName"] = "门公式";
                    dr["MenuID"] = 14;
                    dr["MenuImage"] = "btnDoorFormula";
                    dt.Rows.Add(dr);
                }
                if (ApplicationPermission.App_CMGlass)
                {
                    dr = dt.NewRow();
                    dr["MenuGroupType"] = "BaseInfo";
                    dr["MenuName"] = "窗公式";
                    dr["MenuID"] = 149;
                    dr["MenuImage"] = "btnWindowFormula";
                    dt.Rows.Add(dr);
                    dr = dt.NewRow();
                    dr["MenuGroupType"] = "BaseInfo";
                    dr["MenuName"] = "窗型图库";
                    dr["MenuID"] = 150;
                    dr["MenuImage"] = "btnPictures";
                    dt.Rows.Add(dr);
                }
                dr = dt.NewRow();
                dr["MenuGroupType"] = "BaseInfo";
                dr["MenuName"] = "编码项目";
                dr["MenuID"] = 10;
                dr["MenuImage"] = "btnNCode";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["MenuGroupType"] = "BaseInfo";
                dr["MenuName"] = "下单参数";
                dr["MenuID"] = 15;
                dr["MenuImage"] = "btnParameter";
                dt.Rows.Add(dr);
                // The flag is read here only to decide whether the icon appears; Click_Process
                // checks the same flag again after its purchase prompt.
                if (ApplicationPermission.App_AdjustPriceItem)
                {
                    dr = dt.NewRow();
                    dr["MenuGroupType"] = "BaseInfo";
                    dr["MenuName"] = "计价方案";
                    dr["MenuID"] = 148;
                    dr["MenuImage"] = "btnParameter";
                    dt.Rows.Add(dr);
                }
                // Both update entries need CustomerType other than 9999 and no App_MaterialFactory
                // permission; with CustomerType 9999 neither icon appears.
                if (SeriesUpdateHelper.CustomerType != 9999 && !ApplicationPermission.App_MaterialFactory)
                {
                    dr = dt.NewRow();
                    dr["MenuGroupType"] = "BaseInfo";
                    dr["MenuName"] = "更新产品";
                    dr["MenuID"] = 90;
                    dr["MenuImage"] = "btnUpdate";
                    dt.Rows.Add(dr);
                    dr = dt.NewRow();
                    dr["MenuGroupType"] = "BaseInfo";
                    dr["MenuName"] = "下载报表";
                    dr["MenuID"] = 92;
                    dr["MenuImage"] = "btnUpdate";
                    dt.Rows.Add(dr);
                }
                // Example: login "admin" (uppercased to "ADMIN") with App_CustomType 4095 adds the
                // row; the same login with App_CustomType 5 adds it only if AllowDevConfig is
                // true.
                if ((ZalveZa.AppConfig.Settings.LoginName.ToUpper() == "ADMIN"
                    && (ApplicationPermission.App_CustomType == 0
                        || ApplicationPermission.App_CustomType == 4093
                        || ApplicationPermission.App_CustomType == 4095))
                    || ZalveZa.AppConfig.Settings.AllowDevConfig)
                {
                    dr = dt.NewRow();
                    dr["MenuGroupType"] = "BaseInfo";
                    dr["MenuName"] = "公式备份";
                    dr["MenuID"] = 173;
                    dr["MenuImage"] = "btnUpdate";
                    dt.Rows.Add(dr);
                }
                // Added unconditionally, but Click_Process opens its page only when CustomerType
                // is 9999 and shows a message otherwise.
                dr = dt.NewRow();
                dr["MenuGroupType"] = "BaseInfo";
                dr["MenuName"] = "公式库";
                dr["MenuID"] = 191;
                dr["MenuImage"] = "btnUpdate";
                dt.Rows.Add(dr);
                #endregion 基础资料

                #region 系统设置
                // IDs 1001 and 1002 are handled by their own cases in Click_Process; 1001 builds a
                // CompanyLogo page directly instead of resolving one by URL.
                dr = dt.NewRow();
                dr["MenuGroupType"] = "SystemSetting";
                dr["MenuName"] = "公司logo";
                dr["MenuID"] = 1001;
                dr["MenuImage"] = "btnPictures";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["MenuGroupType"] = "SystemSetting";
                dr["MenuName"] = "公司名称";
                dr["MenuID"] = 1002;
                dr["MenuImage"] = "btnParameter";
                dt.Rows.Add(dr);
                #endregion 系统设置

                #region 参数
                // The group key "Config" sends these three rows to the oA group, which BuildTab
                // places after the other groups.
                dr = dt.NewRow();
                dr["MenuGroupType"] = "Config";
                dr["MenuName"] = "对接设置";
                dr["MenuID"] = 200;
                dr["MenuImage"] = "btnParameter";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["MenuGroupType"] = "Config";
                dr["MenuName"] = "优化结果";
                dr["MenuID"] = 201;
                dr["MenuImage"] = "btnParameter";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["MenuGroupType"] = "Config";
                dr["MenuName"] = "采购清单";
                dr["MenuID"] = 202;
                dr["MenuImage"] = "btnParameter";
                dt.Rows.Add(dr);
                #endregion 参数

                BuildTab(dt);
            }
        }
        #endregion Constructor

        #region Method

        /// <summary>
        /// Creates eight groups but fills only those whose key appears in the table; empty groups
        /// are never added to pnlButton, though they still get positions below.
        /// </summary>
        private void BuildTab(DataTable dt)
        {
            UIMenuGroup bI, sS, tOA, otherApp, aS, duochay, pA, oA;
            int MaxWidth;
            int mHeight;

            // The panel is docked Fill, so this 20-pixel padding is the margin between the
            // control's edge and the menu panel.
            this.Padding = new Padding(20, 20, 20, 20);

            bI = new UIMenuGroup("基础资料");
            sS = new UIMenuGroup("系统设置");
            tOA = new UIMenuGroup("通信管理");
            otherApp = new UIMenuGroup("其他应用");
            aS = new UIMenuGroup("应用商品");
            duochay = new UIMenuGroup("计件工资");
            pA = new UIMenuGroup("条码应用");
            oA = new UIMenuGroup("型材贸易数据对接");
            // Icon height, reused below as part of the vertical gap above the oA group.
            mHeight = 80;

            #region 装载选项卡
            // Each row yields one icon, so the number of icons equals the number of rows the
            // constructor added.
            foreach (DataRow dr in dt.Rows)
            {
                string groupType = dr["MenuGroupType"].ToString();
                string image = dr["MenuImage"].ToString().TrimEnd();
                string Text = dr["MenuName"].ToString().TrimEnd();
                // Convert.ToInt16 throws OverflowException for IDs above 32767; the largest ID
                // added now is 1002.
                int menuID = Convert.ToInt16(dr["MenuID"]);
                MenuFlowIcon mf = new MenuFlowIcon();
                // Each icon takes two images from the style sheet: the key itself for the normal
                // state and the key plus "_Select" for the selected one, for example "btnCustom"
                // and "btnCustom_Select".
                mf.unSelectImg = ZalveZa.Styles.Sheet.GetMenuImage(image);
                mf.SelectImg = ZalveZa.Styles.Sheet.GetMenuImage(image + "_Select");
                mf.MenuText = Text;
                mf.MenuID = menuID;
                mf.Height = mHeight;
                // Picture and label get separate handlers because each casts the sender to its own
                // control type before reaching the same Click_Process.
                mf.PicBox.Click += new EventHandler(mf_Click);
                mf.LabelText.Click += new EventHandler(mf_Click1);
                mf.BringToFront();

                // A group key matching none of these strings leaves the icon unattached, so it
                // never shows.
                if (groupType.Equals("BaseInfo"))
                {
                    bI.Add(mf);
                }
                else if (groupType.Equals("SystemSetting"))
                {
                    sS.Add(mf);
                }
                else if (groupType.Equals("OtherApplication"))
                {
                    otherApp.Add(mf);
                }
                else if (groupType.Equals("CommuniSetting"))
                {
                    tOA.Add(mf);
                }
                else if (groupType.Equals("ApplicationShop"))
                {
                    aS.Add(mf);
                }
                else if (groupType.Equals("PaymentSetting"))
                {
                    duochay.Add(mf);
                }
                else if (groupType.Equals("SNApp"))
                {
                    pA.Add(mf);
                }
                else if (groupType == "Config")
                {
                    oA.Add(mf);
                }
            }

            // Groups join pnlButton in this order, and the BringToFront calls below set their
            // final z-order.
            if (bI.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(bI);
            }
            if (sS.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(sS);
            }
            if (otherApp.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(otherApp);
            }
            if (tOA.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(tOA);
            }
            if (aS.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(aS);
            }
            if (duochay.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(duochay);
            }
            if (pA.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(pA);
            }
            if (oA.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(oA);
            }
            #endregion 装载选项卡

            // Read at call time; when called from the constructor this is the width set in
            // InitializeComponent.
            MaxWidth = this.Width;
            bI.Location = new Point(0, 110);
            // A group is never narrower than the control; it grows past it only when its icons
            // need more, e.g. TotalWidth 900 against width 742 gives 900.
            bI.Width = bI.TotalWidth > MaxWidth ? bI.TotalWidth : MaxWidth;
            // bI and sS use fixed offsets of 110 and 330, while the next groups stack by summing
            // the heights of the groups above them.
            sS.Location = new Point(0, 330);
            sS.Width = sS.TotalWidth > MaxWidth ? sS.TotalWidth : MaxWidth;
            otherApp.Location = new Point(0, bI.Height + sS.Height);
            otherApp.Width = otherApp.TotalWidth > MaxWidth ? otherApp.TotalWidth : MaxWidth;
            tOA.Location = new Point(0, bI.Height + sS.Height + otherApp.Height);
            tOA.Width = tOA.TotalWidth > MaxWidth ? tOA.TotalWidth : MaxWidth;
            aS.Location = new Point(0, bI.Height + sS.Height + otherApp.Height + tOA.Height);
            aS.Width = aS.TotalWidth > MaxWidth ? aS.TotalWidth : MaxWidth;
            duochay.Location = new Point(0, bI.Height + sS.Height + otherApp.Height + tOA.Height + aS.Height);
            duochay.Width = duochay.TotalWidth > MaxWidth ? duochay.TotalWidth : MaxWidth;
            pA.Location = new Point(0, bI.Height + sS.Height + otherApp.Height + tOA.Height + aS.Height + duochay.Height);
            pA.Width = pA.TotalWidth > MaxWidth ? pA.TotalWidth : MaxWidth;

            // Each BringToFront call moves that group to the top of the z-order, so later calls
            // stack over earlier ones and oA, raised last, ends on top.
            bI.BringToFront();
            sS.BringToFront();
            otherApp.BringToFront();
            tOA.BringToFront();
            aS.BringToFront();
            duochay.BringToFront();
            pA.BringToFront();

            // oA sits below bI with a gap of the icon height plus 50; for example, bI at 110 with
            // height 200 puts oA at 110 + 200 + 80 + 50 = 440.
            oA.Location = new Point(0, bI.Location.Y + bI.Height + mHeight + 50);
            oA.Width = oA.TotalWidth > MaxWidth ? oA.TotalWidth : MaxWidth;
            oA.BringToFront();
        }

        private void InitializeComponent()
        {
            this.pnlButton = new Panel();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = Color.White;
            this.pnlButton.Dock = DockStyle.Fill;
            this.pnlButton.Location = new Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size(742, 503);
            this.pnlButton.TabIndex = 0;
            // 
            // CMSystemSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlButton);
            this.Name = "CMSystemSetting";
            this.Size = new Size(742, 503);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer components container when one exists and disposing is true, then
        /// lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Method

        #region IPageApp
        /// <summary>
        /// These events exist so the control fits the interfaces it implements; nothing in this
        /// class raises them.
        /// </summary>
        public event UIReadyEventHandler PageReady;

        public event PromptReturnEventHandler PromptReturn;

        public event EventHandler PageDataDirty;

        public event EventHandler PageTitleChanged;

        public event EventHandler SWClosePage;

        /// <summary>
        /// The getters return fixed values and the empty setters drop any assignment, so a host
        /// cannot change this page's state through these properties.
        /// </summary>
        public Point PromptCellAddress
        {
            get { return Point.Empty; }
            set { }
        }

        public IPlugin Plugin
        {
            get { return null; }
        }

        public bool IsCurrentAppTab
        {
            get { return false; }
            set { }
        }

        public bool IsDataDirty
        {
            get { return false; }
        }

        public bool DialogSizeAuto
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Both return true, so a host waiting on readiness treats this page as ready at once.
        /// </summary>
        public bool PageReadyBindByShow
        {
            get { return true; }
            set { }
        }

        public bool IsPageReady
        {
            get { return true; }
        }

        public string PageTitle
        {
            get { return "系统管理菜单"; }
            set { }
        }

        /// <summary>
        /// Style changes, shortcut keys, pre-show and close requests are accepted and ignored.
        /// </summary>
        public void TSStyleChanged()
        {
        }

        public void ShortcutProcess(KeyEventArgs e)
        {
        }

        public void PreShowPage()
        {
        }

        public void Close()
        {
        }
        #endregion IPageApp

        #region Event
        /// <summary>
        /// Picture clicks land here; the picture's Parent must be a MenuFlowIcon, otherwise mf is
        /// null and the NullReferenceException from Click_Process goes to DealWithError like any
        /// other error.
        /// </summary>
        private void mf_Click(object sender, EventArgs e)
        {
            try
            {
                MenuFlowIcon mf = (sender as PictureBox).Parent as MenuFlowIcon;
                Click_Process(mf);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same as mf_Click for the label; any exception from the opened page also reaches
        /// DealWithError instead of propagating to the click.
        /// </summary>
        private void mf_Click1(object sender, EventArgs e)
        {
            try
            {
                MenuFlowIcon mf = (sender as Label).Parent as MenuFlowIcon;
                Click_Process(mf);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Maps the icon's MenuID to a page and shows it as a modal dialog; an ID with no case does
        /// nothing. Some cases handle IDs the constructor does not currently add.
        /// </summary>
        private void Click_Process(MenuFlowIcon mf)
        {
            int id = mf.MenuID;
            switch (id)
            {
                case 10:
                    // GetPageByURLParams takes the page number first, then alternating parameter
                    // names and values.
                    _IPageApp = RequestPage.GetPageByURLParams(
                        new string[]{
                            46005.ToString(),
                            "_BizObjID","11055",
                            "TreeType","1"});
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 11:
                    // The string form packs the page number and query-style parameters into one
                    // URL passed to GetPageByURL.
                    _IPageApp = RequestPage.GetPageByURL("46005?_BizObjID=11056&NCodeClassID=6&TreeType=0");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 14:
                    _IPageApp = RequestPage.GetPageByURLParams(
                        new string[]{
                            46005.ToString(),
                            "_BizObjID","10016",
                            "NCodeClassID","3",
                            "TreeType","3",
                            "fTVNCodeClassID","1009",
                            "ItemType","0",
                            "frmType","0"});
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 15:
                    _IPageApp = RequestPage.GetPageByURL("30011?_BizObjID=10031&_PageTitle=参数");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 16:
                    _IPageApp = RequestPage.GetPageByURL("210?_BizObjID=10036");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 17:
                    _IPageApp = RequestPage.GetPageByURL("232?_BizObjID=10038");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 18:
                    _IPageApp = RequestPage.GetPageByURL("31015?_BizObjID=10098");
                    // Only this case calls PreShowPage on the resolved page before showing it.
                    _IPageApp.PreShowPage();
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 19:
                    _IPageApp = RequestPage.GetPageByURL("28002?_BizObjID=3200");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 20:
                    _IPageApp = RequestPage.GetPageByURL("14007?_BizObjID=386");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 21:
                    _IPageApp = RequestPage.GetPageByURL("14006");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 40:
                    _IPageApp = RequestPage.GetPageByURL("28003?_BizObjID=3202");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 41:
                    _IPageApp = RequestPage.GetPageByURL("30029");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 90:
                    // The page is built directly; the string argument is the only difference
                    // between cases 90 and 91.
                    _IPageApp = new CMUpdateProduct("0");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 91:
                    _IPageApp = new CMUpdateProduct("1");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 92:
                    // CustomerType 4093 gets CMReportTemplateManager_b; any other value gets
                    // CMReportTemplateDownload_q.
                    if (SeriesUpdateHelper.CustomerType == 4093)
                    {
                        _IPageApp = new CMReportTemplateManager_b();
                    }
                    else
                    {
                        _IPageApp = new CMReportTemplateDownload_q();
                    }
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 148:
                    // The weekday list is passed to frmBuyPrompt together with the App16 key, the
                    // permission flag, the software type and -30.
                    List<DayOfWeek?> lst = new List<DayOfWeek?>();
                    lst.Add(DayOfWeek.Monday);
                    lst.Add(DayOfWeek.Thursday);
                    frmBuyPrompt frm = new frmBuyPrompt("App16", lst, ApplicationPermission.App_AdjustPriceItem, StartServer.eSoftWareType.SoftTypeGlass, -30, "");
                    // The prompt is shown only when mbExpire is set; afterwards the permission
                    // flag is read again, and if it is still false the page is not opened.
                    if (frm.mbExpire)
                    {
                        frm.ShowDialog();
                        if (!ApplicationPermission.App_AdjustPriceItem)
                        {
                            return;
                        }
                    }
                    _IPageApp = RequestPage.GetPageByURL("46010?_BizObjID=1261");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 149:
                    _IPageApp = RequestPage.GetPageByURLParams(
                        new string[]{
                            47036.ToString()});
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 150:
                    _IPageApp = RequestPage.GetPageByURL("47008?_BizObjID=12306");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 151:
                    _IPageApp = RequestPage.GetPageByURLParams(
                        new string[]{
                            47011.ToString()});
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 173:
                    _IPageApp = RequestPage.GetPageByURL("31044");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 191:
                    // This entry opens its page only for CustomerType 9999; any other value shows
                    // a message and returns without touching _IPageApp.
                    if (SeriesUpdateHelper.CustomerType != 9999)
                    {
                        WinFunction.ShowNormalMessage("该版本不支持下载其他型材厂公式，请与供应商联系。");
                        return;
                    }
                    _IPageApp = RequestPage.GetPageByURL("46014?_BizObjID=20067");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 200:
                    _IPageApp = RequestPage.GetPageByURL("31054");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 201:
                    _IPageApp = RequestPage.GetPageByURLParams(
                        new string[]{
                            36017.ToString(),
                            "_BizObjID","20077"});
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 202:
                    _IPageApp = RequestPage.GetPageByURLParams(
                        new string[]{
                            39008.ToString(),
                            "_BizObjID","20087"});
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
                case 1001:
                    // CompanyLogo receives the current logo image from CommonHelper and is shown
                    // without being stored in _IPageApp.
                    RequestPage.ShowDialogPage(new CompanyLogo(CommonHelper.GetImageByCompanyLogo()));
                    break;
                case 1002:
                    _IPageApp = RequestPage.GetPageByURL("46015");
                    RequestPage.ShowDialogPage(_IPageApp);
                    break;
            }
        }
        #endregion Event
    }
}
