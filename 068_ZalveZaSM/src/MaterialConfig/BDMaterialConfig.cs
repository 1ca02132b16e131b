/*
 * Hosts a materials page with a strip of category tabs above a detail area, and sends each toolbar
 * button to the detail page of whichever tab is selected. InitializePage builds the panels and the
 * tab strip and creates the first detail page at once; tabMain_SelectedTabChanged creates the
 * other detail pages the first time their tab is chosen and keeps tspCurrent pointing at the
 * selected tab page. Most button handlers switch on tabMain.SelectedIndex and pass a named action
 * string to that detail page's query object. Several handlers first write an operation log through
 * the shared sMenuDesc, sOperateType, sModule and sNote fields. Other handlers copy a stored
 * template or the selected rows into an Excel file on the desktop, import a workbook, or open
 * dialog pages, and the static CheckStock asks or refuses when selected items still hold stock.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.PageCommon.ImportExcel;

using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.Controls;
using ZalveZa.Data;

using ZalveZa.PageCommon;

using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZENROVIO.Setting;
using CYSAREX.Data.Contants;

namespace ZalveZa.SM.MaterialConfig
{
    /// <summary>
    /// 原材料
    /// </summary>
    public partial class BDMaterialConfig : ZalveZa.UIBase.UIPageBase
    {
        #region 变量定义
        /// <summary>
        /// 大类页签
        /// </summary>
        private MaterialTabControl tabMain;

        /// <summary>
        /// 大类页签显示的文字
        /// </summary>
        private List<string> lsParamConditions;

        /// <summary>
        /// 明细面板
        /// </summary>
        private Panel pnlDetail;
        /// <summary>
        /// 页签面板
        /// </summary>
        private Panel pnlTab;

        /// <summary>
        /// Tab pages for the categories; their insertion index in tabMain (0, 1, 2) is the value
        /// that the SelectedIndex switches in the handlers below compare against.
        /// </summary>
        private MaterialTabPage tspMaterialSeries;//型材
        private MaterialTabPage tspGlassSeries;//玻璃
        private MaterialTabPage tspPartsSeries;//配件
        private MaterialTabPage tspBoardSeries;//板材

        /// <summary>
        ///  当前显示的大类页签
        /// </summary>
        private MaterialTabPage tspCurrent;

        /// <summary>
        /// 页面初始化参数
        /// </summary>
        StringDict dicInitParams;

        /// <summary>
        /// 型材详情
        /// </summary>
        BDMaterialDetail_q q型材Detail;

        /// <summary>
        /// 玻璃详情
        /// </summary>
        BDGlassDetail_q q玻璃Detail;

        /// <summary>
        /// 配件详情
        /// </summary>
        BDPartsDetail_q q配件Detail;

        /// <summary>
        /// 玻璃板材详情
        /// </summary>
        BDBoardDetail_q q板材详情;

        /// <summary>
        /// 操作日志信息
        /// </summary>
        private string sMenuDesc = "";
        /// <summary>
        /// Shared log fields: each logging handler overwrites all four just before
        /// CommonHelper.SysLog, so they only ever hold the values of the most recent log call.
        /// </summary>
        private string sOperateType = "";
        private string sModule = "";
        private string sNote = "";
        #endregion
        public BDMaterialConfig()
        {
            // Must run before InitializePage, which adds its panels to pnlMain and needs that
            // panel to exist.
            InitializeComponent();

            InitializePage();

            // Under the DZMC client flag or the simple-bill permission, the safety-stock,
            // production and help buttons are hidden and the remaining groups are moved left to
            // close the gaps.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.DZMC || ApplicationPermission.App_SimpleBill)
            {
                this.btnSafe.Visible = false;
                // With the designer sizes, btnSafe is 83 wide, so pnlBillOperate shrinks from 355
                // to 355 - (83 - 10) = 282.
                this.pnlBillOperate.Width = this.pnlBillOperate.Width - (this.btnSafe.Width - 10);
                // The import group moves left by the same 73 pixels, from X = 570 to 570 - 83 + 10
                // = 497.
                this.tsButtonPanel1.Location = new System.Drawing.Point(this.tsButtonPanel1.Location.X - this.btnSafe.Width + 10, this.tsButtonPanel1.Location.Y);
                this.btnProduction.Visible = false;
                this.pnlHelper.Visible = false;
                // With the designer sizes this places btnOutputExcel at X = 497 + 221 + 5 = 723.
                // It takes btnImportImg's current Y (30), so this line must come before the next
                // one, which moves btnImportImg up to Y = 2 where the hidden btnProduction was.
                this.btnOutputExcel.Location = new System.Drawing.Point(this.tsButtonPanel1.Location.X + this.tsButtonPanel1.Width + 5, this.btnImportImg.Location.Y);
                this.btnImportImg.Location = new System.Drawing.Point(this.tsButtonPanel1.Location.X + this.tsButtonPanel1.Width + 5, 2);
            }

            // These handlers are attached here rather than in InitializeComponent; the designer
            // attaches the remaining button handlers.
            this.btnRefreshNew.Click += new EventHandler(btnRefresh_Click);
            this.btnFilterNew.Click += new EventHandler(btnSJFilter_Click);
            this.btnBillTaxis.Click += new EventHandler(btnBillTaxis_Click);
            this.btnFieldShow.Click += new EventHandler(btnFieldShow_Click);
            this.btnSaveNew.Click += new EventHandler(btnSave_Click);
            this.btnDeleteNew.Click += new EventHandler(btnDelete_Click);
            this.btnForbidNew.Click += new EventHandler(btnForbid_Click);
            this.btnUnForbidNew.Click += new EventHandler(btnUnForbid_Click);
        }
        /// <summary>
        /// 初始化页面
        /// </summary>
        private void InitializePage()
        {
            #region 面板
            // Builds two panels inside pnlMain: a 31-pixel tab strip docked to the top and a
            // detail area that fills the rest.
            this.pnlDetail = new Panel();
            this.pnlTab = new Panel();
            this.pnlTab.Height = 31;
            this.pnlMain.Controls.Add(this.pnlTab);
            this.pnlTab.Dock = DockStyle.Top;
            this.pnlTab.BringToFront();
            this.pnlMain.Controls.Add(this.pnlDetail);
            this.pnlDetail.Dock = DockStyle.Fill;
            // WinForms lays out docked controls from the back of the z-order to the front, so
            // bringing the Fill panel to the front after the Top panel makes it take only the
            // space left below the tab strip.
            this.pnlDetail.BringToFront();
            #endregion

            #region 大类页签
            this.tabMain = new MaterialTabControl();
            this.pnlTab.Controls.Add(this.tabMain);
            this.tabMain.Dock = DockStyle.Fill;
            this.tabMain.ShowBorder = false;
            this.tabMain.BackColor = System.Drawing.Color.FromArgb(226, 244, 254);

            // Tab captions in the same order as the pages inserted below, so the caption at each
            // position matches the page at the same index.
            this.lsParamConditions = new List<string>();
            this.lsParamConditions.Add(".    型材(铝材)    .");
            this.lsParamConditions.Add(".    玻璃(板材)    .");
            this.lsParamConditions.Add(".   配件及辅助料   .");
            this.tabMain.ItemTexts = this.lsParamConditions;
            this.tabMain.BringToFront();
            #endregion

            #region 型材
            // The profile tab and its detail page are created here rather than in the tab-changed
            // handler, so the first tab shows content as soon as the page opens.
            tspMaterialSeries = new MaterialTabPage(".    型材(铝材)    .");
            tspMaterialSeries.Name = "Material";
            // dicInitParams is a reused field: each detail page created later overwrites it with
            // its own business object ID.
            dicInitParams = GetDictInit("10130");
            q型材Detail = new BDMaterialDetail_q(dicInitParams);
            // PreShowPage is called before the detail is docked and added to pnlDetail; the same
            // sequence is repeated for each lazily created detail in tabMain_SelectedTabChanged.
            q型材Detail.PreShowPage();
            q型材Detail.Dock = DockStyle.Fill;
            pnlDetail.Controls.Add(q型材Detail);
            tspMaterialSeries.AddPageControl(q型材Detail);
            // Index 0 here is the value that case 0 in every SelectedIndex switch refers to.
            tabMain.GetTabPages().Insert(0, tspMaterialSeries);
            tspCurrent = tspMaterialSeries;
            q型材Detail.BringToFront();
            #endregion

            #region 玻璃
            // The glass and parts tabs are inserted without a detail page; their page is built the
            // first time the tab is selected.
            tspGlassSeries = new MaterialTabPage(".    玻璃(板材)    .");
            tspGlassSeries.Name = "Glass";
            tabMain.GetTabPages().Insert(1, tspGlassSeries);
            #endregion

            #region 配件
            tspPartsSeries = new MaterialTabPage(".   配件及辅助料   .");
            tspPartsSeries.Name = "Parts";
            tabMain.GetTabPages().Insert(2, tspPartsSeries);
            #endregion

            // Set before the handler is attached on the next line, so it does not trigger
            // tabMain_SelectedTabChanged; the profile detail already exists from the block above.
            tabMain.SelectedIndex = 0;
            tabMain.SelectedTabChanged += new EventHandler(tabMain_SelectedTabChanged);
        }

        /// <summary>
        /// 切换大类页签，首次切换时创建对应的明细页面
        /// </summary>
        private void tabMain_SelectedTabChanged(object sender, EventArgs e)
        {
            try
            {
                // Each case points tspCurrent at the selected tab page, builds that page's detail
                // only while its field is still null, then brings it to the front. All details are
                // Fill-docked in pnlDetail and stacked, so the front one is the one shown.
                switch (tabMain.SelectedIndex)
                {
                    case 0:
                        tspCurrent = tspMaterialSeries;
                        if (q型材Detail == null)
                        {
                            dicInitParams = GetDictInit("10130");
                            q型材Detail = new BDMaterialDetail_q(dicInitParams);
                            q型材Detail.PreShowPage();
                            q型材Detail.Dock = DockStyle.Fill;
                            pnlDetail.Controls.Add(q型材Detail);
                            tspMaterialSeries.AddPageControl(q型材Detail);
                        }
                        // Runs on every selection, not only on first creation, because an earlier
                        // detail may be covering this one in pnlDetail.
                        q型材Detail.BringToFront();
                        break;
                    case 1:
                        tspCurrent = tspGlassSeries;
                        if (q玻璃Detail == null)
                        {
                            dicInitParams = GetDictInit("10131");
                            q玻璃Detail = new BDGlassDetail_q(dicInitParams);
                            q玻璃Detail.PreShowPage();
                            q玻璃Detail.Dock = DockStyle.Fill;
                            pnlDetail.Controls.Add(q玻璃Detail);
                            tspGlassSeries.AddPageControl(q玻璃Detail);
                        }
                        q玻璃Detail.BringToFront();
                        break;
                    case 2:
                        tspCurrent = tspPartsSeries;
                        if (q配件Detail == null)
                        {
                            dicInitParams = GetDictInit("10132");
                            q配件Detail = new BDPartsDetail_q(dicInitParams);
                            q配件Detail.PreShowPage();
                            q配件Detail.Dock = DockStyle.Fill;
                            pnlDetail.Controls.Add(q配件Detail);
                            tspPartsSeries.AddPageControl(q配件Detail);
                        }
                        q配件Detail.BringToFront();
                        break;
                    case 3:
                        tspCurrent = tspBoardSeries;
                        if (q板材详情 == null)
                        {
                            dicInitParams = GetDictInit("10134");
                            q板材详情 = new BDBoardDetail_q(dicInitParams);
                            q板材详情.PreShowPage();
                            q板材详情.Dock = DockStyle.Fill;
                            pnlDetail.Controls.Add(q板材详情);
                            tspBoardSeries.AddPageControl(q板材详情);
                        }
                        q板材详情.BringToFront();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from building a detail page are passed to WinFunction.DealWithError
                // instead of leaving the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 生成页面初始化参数
        /// </summary>
        private StringDict GetDictInit(string sBizObjID)
        {
            // Each call returns a new dictionary holding two entries: the given business object ID
            // under "_BizObjID" and "_Add" under "_PageStatus". Because the dictionary is new, the
            // two Add calls cannot hit duplicate keys.
            StringDict dic = new StringDict();
            ((Dictionary<string, string>)dic).Add("_BizObjID", sBizObjID);
            ((Dictionary<string, string>)dic).Add("_PageStatus", "_Add");
            return dic;
        }

        private void pnlHelper_Paint(object sender, PaintEventArgs e)
        {
        }

        #region 表格设置
        /// <summary>
        /// Sends the "btnFieldShow" action to the query object of the detail on the selected tab;
        /// an index outside 0 to 2 does nothing. The handlers below follow the same pattern with
        /// their own action names.
        /// </summary>
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.tabMain.SelectedIndex)
                {
                    case 0:
                        this.q型材Detail.mBDMaterialDetail_Query.PerformAction("btnFieldShow");
                        break;
                    case 1:
                        this.q玻璃Detail.mBDGlassDetail_Query.PerformAction("btnFieldShow");
                        break;
                    case 2:
                        this.q配件Detail.mBDPartsDetail_Query.PerformAction("btnFieldShow");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 单据排序
        /// <summary>
        /// Sorting is passed on as the action name "btnTaxis", not the button's own name.
        /// </summary>
        private void btnBillTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.tabMain.SelectedIndex)
                {
                    case 0:
                        this.q型材Detail.mBDMaterialDetail_Query.PerformAction("btnTaxis");
                        break;
                    case 1:
                        this.q玻璃Detail.mBDGlassDetail_Query.PerformAction("btnTaxis");
                        break;
                    case 2:
                        this.q配件Detail.mBDPartsDetail_Query.PerformAction("btnTaxis");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// Forwards "btnDelete" to the selected category's query object; whatever confirmation or
        /// checks follow are handled by that query object's action.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.tabMain.SelectedIndex)
                {
                    case 0:
                        this.q型材Detail.mBDMaterialDetail_Query.PerformAction("btnDelete");
                        break;
                    case 1:
                        this.q玻璃Detail.mBDGlassDetail_Query.PerformAction("btnDelete");
                        break;
                    case 2:
                        this.q配件Detail.mBDPartsDetail_Query.PerformAction("btnDelete");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);

            }
        }
        #endregion

        #region 禁用
        /// <summary>
        /// Forwards "btnForbid"; CheckStock below is the shared stock check that a forbid path can
        /// call with the selected rows.
        /// </summary>
        private void btnForbid_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.tabMain.SelectedIndex)
                {
                    case 0:
                        this.q型材Detail.mBDMaterialDetail_Query.PerformAction("btnForbid");

                        break;
                    case 1:
                        this.q玻璃Detail.mBDGlassDetail_Query.PerformAction("btnForbid");

                        break;
                    case 2:
                        this.q配件Detail.mBDPartsDetail_Query.PerformAction("btnForbid");

                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);

            }
        }
        #endregion
        #region 取消禁用
        /// <summary>
        /// Forwards "btnUnForbid" to the selected category's query object.
        /// </summary>
        private void btnUnForbid_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.tabMain.SelectedIndex)
                {
                    case 0:
                        this.q型材Detail.mBDMaterialDetail_Query.PerformAction("btnUnForbid");

                        break;
                    case 1:
                        this.q玻璃Detail.mBDGlassDetail_Query.PerformAction("btnUnForbid");

                        break;
                    case 2:
                        this.q配件Detail.mBDPartsDetail_Query.PerformAction("btnUnForbid");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);

            }
        }
        #endregion
        #region 刷新
        /// <summary>
        /// Refresh calls PerformQuery directly instead of going through PerformAction with an
        /// action name.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.tabMain.SelectedIndex)
                {
                    case 0:
                        this.q型材Detail.mBDMaterialDetail_Query.PerformQuery();
                        break;
                    case 1:
                        this.q玻璃Detail.mBDGlassDetail_Query.PerformQuery();
                        break;
                    case 2:
                        this.q配件Detail.mBDPartsDetail_Query.PerformQuery();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);

            }
        }
        #endregion
        #region 保存
        /// <summary>
        /// Only the profile case validates before saving. It reads the check message from the
        /// adapter result's item settings, and if that message is not empty it is shown and the
        /// "btnSave" action is not performed.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string sMessage = string.Empty;

            try
            {
                switch (this.tabMain.SelectedIndex)
                {
                    case 0:
                        sMessage = (this.q型材Detail.mBDMaterialDetail_Query.AdapterResult as BDMaterialDetail_Result).ItemSetting.SettingResult.GetCheckMessage();
                        if (string.IsNullOrEmpty(sMessage))
                            this.q型材Detail.mBDMaterialDetail_Query.PerformAction("btnSave");
                        else
                            WinFunction.ShowNormalMessage(sMessage);
                        // The log entry is written after the validation branch, whether the save
                        // ran or the check message was shown.
                        sMenuDesc = "原材料";
                        sOperateType = "操作";
                        sModule = "系统管理_基础资料_原材料_保存（型材）";
                        sNote = "对产品信息原材料型材保存信息";
                        CommonHelper.SysLog(sMenuDesc, sOperateType, sModule, sNote);
                        break;
                    case 1:
                        // The glass and parts cases save without the check-message step and then
                        // log with their own module text.
                        this.q玻璃Detail.mBDGlassDetail_Query.PerformAction("btnSave");
                        sMenuDesc = "原材料";
                        sOperateType = "操作";
                        sModule = "系统管理_基础资料_原材料_保存（玻璃）";
                        sNote = "对产品信息原材料玻璃保存信息";
                        CommonHelper.SysLog(sMenuDesc, sOperateType, sModule, sNote);
                        break;
                    case 2:
                        this.q配件Detail.mBDPartsDetail_Query.PerformAction("btnSave");
                        sMenuDesc = "原材料";
                        sOperateType = "操作";
                        sModule = "系统管理_基础资料_原材料_保存（配件）";
                        sNote = "对产品信息原材料配件保存信息";
                        CommonHelper.SysLog(sMenuDesc, sOperateType, sModule, sNote);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);

            }
        }
        #endregion
        #region 高级过滤
        /// <summary>
        /// Advanced filter is forwarded as "btnFilter" to the query object of the selected
        /// category.
        /// </summary>
        private void btnSJFilter_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.tabMain.SelectedIndex)
                {
                    case 0:
                        this.q型材Detail.mBDMaterialDetail_Query.PerformAction("btnFilter");

                        break;
                    case 1:
                        this.q玻璃Detail.mBDGlassDetail_Query.PerformAction("btnFilter");

                        break;
                    case 2:
                        this.q配件Detail.mBDPartsDetail_Query.PerformAction("btnFilter");

                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);

            }
        }
        #endregion
        #region 移动
        /// <summary>
        /// Chooses the detail by comparing SelectedTab with the page objects instead of by index; a
        /// tab that matches none of the three does nothing.
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tabMain.SelectedTab == this.tspMaterialSeries)
                {
                    this.q型材Detail.TransferItemSeries();
                }
                else if (this.tabMain.SelectedTab == this.tspGlassSeries)
                {
                    this.q玻璃Detail.TransferItemSeries();
                }
                else if (this.tabMain.SelectedTab == this.tspPartsSeries)
                {
                    this.q配件Detail.TransferItemSeries();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region 动态安全库存
        /// <summary>
        /// 物料安全库存打开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSafe_Click(object sender, EventArgs e)
        {
            // The open is logged before the dialog is shown, so the log entry exists even if
            // building the dialog page then throws.
            try
            {
                sMenuDesc = "原材料";
                sOperateType = "操作";
                sModule = "系统管理_基础资料_原材料_动态安全库存";
                sNote = "对产品信息原材料打开动态安全库存界面";
                CommonHelper.SysLog(sMenuDesc, sOperateType, sModule, sNote);
                //弹出动态安全库存界面
                RequestPage.ShowDialogPage(new IMSafeStockQtyGen_q(GetDictInit("11070")));

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 库存检查
        /// <summary>
        /// 检查选中物料是否还有库存结余，返回true表示不再继续
        /// </summary>
        public static bool CheckStock(List<DataRow> lsSelected)
        {
            // Returns true to mean stop and false to mean continue; a null list is treated as
            // nothing to check and returns false.
            if (lsSelected == null)
            {
                return false;
            }
            // The ID list starts with "0" so the SQL IN clause is never empty; selected rows with
            // item IDs 12 and 15 give "0,12,15".
            StringBuilder sbIDs = new StringBuilder();
            sbIDs.Append("0");
            Dictionary<string, string> dicItems = new Dictionary<string, string>(0);
            foreach (DataRow row in lsSelected)
            {
                long lItemID;
                // Rows whose NCodeItemID is DBNull or does not parse as a long are skipped; they
                // add nothing to the ID list or to dicItems.
                if (row["NCodeItemID"] != DBNull.Value && long.TryParse(row["NCodeItemID"].ToString(), out lItemID))
                {
                    sbIDs.AppendFormat(",{0}", lItemID);
                    // dicItems maps each ID string to a "Name[Code]" label with trailing spaces
                    // trimmed; a row with a repeated ID adds a second copy to the ID list but
                    // keeps the first label.
                    if (!dicItems.ContainsKey(row["NCodeItemID"].ToString()))
                    {
                        dicItems.Add(row["NCodeItemID"].ToString(), string.Format("{0}[{1}]", row["NCodeName"].ToString().TrimEnd(), row["NCode"].ToString().TrimEnd()));
                    }
                }
            }
            long lAllowForbid = 0;
            // The database is only queried when at least one row had a usable ID; otherwise the
            // method returns false.
            if (dicItems.Count > 0)
            {
                DataView dv = QueryStockBalance(sbIDs.ToString());
                if (dv.Count > 0)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    // The AllowForbidWhenInStock setting chooses the outcome: 1 asks the user and
                    // stops only if the answer is not Yes; any other value shows an error and
                    // always stops.
                    ZalveZa.AppConfig.Settings.GetConfigValue("AllowForbidWhenInStock", ref lAllowForbid);
                    if (lAllowForbid == 1L)
                    {
                        sbMessage.Append("以下物料的库存结余数不为0,是否继续禁用?\n\n");
                    }
                    else
                    {
                        sbMessage.Append("以下物料的库存结余数不为0,不允许禁用!\n\n");
                    }
                    foreach (DataRowView drv in dv)
                    {
                        // Only balance rows whose ID appears in dicItems are listed, each on its
                        // own line under the header text.
                        if (dicItems.ContainsKey(drv["ItemNCodeID"].ToString()))
                        {
                            sbMessage.AppendFormat("{0}\n", dicItems[drv["ItemNCodeID"].ToString()]);
                        }
                    }
                    if (lAllowForbid == 1L)
                    {
                        if (WinFunction.ShowConfirmMessage(sbMessage.ToString()) != DialogResult.Yes)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage(sbMessage.ToString());
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 查询有库存结余的物料
        /// </summary>
        private static DataView QueryStockBalance(string sIDs)
        {
            // Returns each item ID that still has a non-zero balance in either quantity column of
            // IMBalWarehouse; the IN list comes from CheckStock and holds only "0" and parsed long
            // values.
            string sSql = string.Format("\r\nselect  distinct(ItemNCodeID)\r\nfrom    dbo.IMBalWarehouse\r\nwhere   (PureQtyBal <> 0 or SndPureQtyBal <> 0) and ItemNCodeID in ({0})", sIDs);
            int iReturn = 0;
            enDataProxyError eError = default(enDataProxyError);
            string sError = "";
            int iCount = 0;
            DataView dv = WSSynCaller.DirectQuery(sSql, "", ref iReturn, ref eError, ref sError, ref iCount);
            // The return code, error kind and message from the query are handed to
            // WinFunction.ParseDBReturn before the view is returned to CheckStock.
            WinFunction.ParseDBReturn(iReturn, eError, sError);
            return dv;
        }
        #endregion

        #region 可生产数量表
        private void btnProduction_Click(object sender, EventArgs e)
        {
            try
            {
                // Logs the open first, then shows the dialog page obtained from the URL string.
                sMenuDesc = "原材料";
                sOperateType = "操作";
                sModule = "系统管理_基础资料_原材料_可生成数量表";
                sNote = "对产品信息原材料打开可生成数量表界面";
                CommonHelper.SysLog(sMenuDesc, sOperateType, sModule, sNote);


                //弹出可生产数量界面
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31036?_BizObjID=11122&IsReadOnly=0"));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region 批量导入图片
        /// <summary>
        /// 批量导入图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportImg_Click(object sender, EventArgs e)
        {
            // The selected tab index is passed to the image import dialog, so the dialog receives
            // the category that is currently showing.
            try
            {
                //弹出编辑图片界面
                RequestPage.ShowDialogPage(new frmImportMaterialImg(this.tabMain.SelectedIndex));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 生成导入模板

        /// <summary>
        /// Picks the stored template by its Description: the DZMC flag is tested first and wins if
        /// the simple-bill permission is also set, then simple-bill, then the general template.
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                DataView dv = new DataView();
                string strTemplateName = string.Empty;
                //查询存储的Excel导入模板文件
                if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.DZMC)
                {
                    dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103400, "Description='杜特门窗大师傅原材料Excel导入模板'");
                    strTemplateName = "示例门窗大师傅原材料Excel导入模板";
                }
                else if (ApplicationPermission.App_SimpleBill)
                {
                    dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103400, "Description='杜特门窗管家原材料Excel导入模板'");
                    strTemplateName = "示例门窗管家原材料Excel导入模板";
                }
                else
                {
                    dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103400, "Description='原材料导入Excel模板'");
                    strTemplateName = "示例原材料Excel导入模板";
                }

                // The template's bytes are stored as Base64 text in the BDExportData column of the
                // first matching row; a missing row or an empty value gives the same message and
                // no file.
                if (dv.Count > 0)
                {
                    string strFileName = strTemplateName + ".xls";
                    string strDocument = dv[0]["BDExportData"].ToString();
                    if (strDocument != "")
                    {
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        // Finds a free desktop name by adding a counter: if "X.xls" exists it
                        // tries "X1.xls", then "X2.xls", and so on, so no existing file is
                        // overwritten.
                        int k = 1;
                        while (File.Exists(path + "\\" + strFileName))
                        {
                            strFileName = strTemplateName + k + ".xls";
                            k++;
                        }

                        // FileMode.Create would replace an existing file, but the loop above has
                        // already chosen a name that did not exist.
                        using (FileStream fs = new FileStream(path + "\\" + strFileName, FileMode.Create))
                        using (BinaryWriter bw = new BinaryWriter(fs))
                        {
                            bw.Write(Convert.FromBase64String(strDocument));
                        }

                        if (WinFunction.ShowConfirmMessage("成功生成Excel模板文件！文件路径：\n" + path + "\\" + strFileName + "\n是否现在打开该文件？") == DialogResult.Yes)
                        {
                            // Process.Start on a file path opens it with the program registered
                            // for .xls files.
                            Process.Start(path + "\\" + strFileName);
                        }
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("无法导出Excel模板，请与软件提供商联系！");
                    }
                }
                else
                {
                    WinFunction.ShowNormalMessage("无法导出Excel模板，请与软件提供商联系！");
                }

                // This log entry is written after the success path and after both failure
                // messages; only an exception skips it.
                sMenuDesc = "原材料";
                sOperateType = "操作";
                sModule = "系统管理_基础资料_原材料_生成导入模板";
                sNote = "对产品信息原材料将型材、玻璃、配件生成导入模板至Excel表";
                CommonHelper.SysLog(sMenuDesc, sOperateType, sModule, sNote);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 内容导出excel

        /// <summary>
        /// Collects the selected rows from each detail page that has been created; a category that
        /// was never opened contributes an empty list and is skipped.
        /// </summary>
        private void btnOutputExcel_Click(object sender, EventArgs e)
        {
            try
            {
                System.Data.DataRow rowData;
                Dictionary<string, string> dicColumnMapping;

                List<System.Data.DataRow> lsMaterial = new List<System.Data.DataRow>();
                List<System.Data.DataRow> lsGlass = new List<System.Data.DataRow>();
                List<System.Data.DataRow> lsParts = new List<System.Data.DataRow>();
                if (this.q型材Detail != null)
                    lsMaterial = ((IAdapterResult)this.q型材Detail.QueryPresentation.AdapterResult).ReadSelectedLine();
                if (this.q玻璃Detail != null)
                    lsGlass = ((IAdapterResult)this.q玻璃Detail.QueryPresentation.AdapterResult).ReadSelectedLine();
                if (this.q配件Detail != null)
                    lsParts = ((IAdapterResult)this.q配件Detail.QueryPresentation.AdapterResult).ReadSelectedLine();

                string strFilePath = string.Empty;
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                DataView dv = new DataView();
                // This export always uses the general template and its name, whatever the client
                // flag or permission.
                string strFileName = "示例原材料Excel导入模板.xls";
                //查询存储的Excel导入模板文件
                dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103400, "Description='原材料导入Excel模板'");

                if (dv.Count > 0)
                {
                    string strDocument = dv[0]["BDExportData"].ToString();
                    if (strDocument != "")
                    {
                        int k = 1;
                        // Uses the same free-name loop as the template export, so an earlier
                        // export on the desktop is not overwritten.
                        while (File.Exists(path + "\\" + strFileName))
                        {
                            strFileName = "示例原材料Excel导入模板" + k + ".xls";
                            k++;
                        }

                        strFilePath = path + "\\" + strFileName;
                        using (FileStream fs = new FileStream(strFilePath, FileMode.Create))
                        using (BinaryWriter bw = new BinaryWriter(fs))
                        {
                            bw.Write(Convert.FromBase64String(strDocument));
                        }
                    }
                    else
                    {
                        // Both failure paths return before any data is written, so no file is
                        // created.
                        WinFunction.ShowNormalMessage("获取不到Excel模板，请与客服人员联系！");
                        return;
                    }
                }
                else
                {
                    WinFunction.ShowNormalMessage("获取不到Excel模板，请与客服人员联系！");
                    return;
                }

                // Each entry pairs an Excel column header with a source column name; an empty
                // value gives that header no source column. The same dictionary is cleared and
                // refilled for each category.
                dicColumnMapping = new Dictionary<string, string>();
                if (lsMaterial.Count != 0)
                {
                    dicColumnMapping.Clear();
                    dicColumnMapping.Add("所属型材系列", "MeterialSeriesNCodeName");
                    dicColumnMapping.Add("铝材名称", "ItemNCodeName");
                    dicColumnMapping.Add("铝材编码", "ItemNCode");
                    dicColumnMapping.Add("米重(KG/米)", "ItemSndUOMRate");
                    dicColumnMapping.Add("壁厚", "WallThickness");
                    dicColumnMapping.Add("长度","ItemAttrib1");
                    dicColumnMapping.Add("颜色", "ItemAttrib4");
                    dicColumnMapping.Add("最低库存(支)", "SndLowStorage");
                    dicColumnMapping.Add("安全库存(支)", "SndSaftyStorage");
                    dicColumnMapping.Add("最高库存(支)", "SndHightStorage");
                    dicColumnMapping.Add("初始库存(支)", "");
                    dicColumnMapping.Add("采购单价", "PurchasePrice");
                    dicColumnMapping.Add("采购金额", "");

                    // Builds a comma-separated list of the selected profile item IDs and skips
                    // values that do not parse; with none left the query uses "0".
                    string strIDS = "";
                    foreach (System.Data.DataRow drs in lsMaterial)
                    {
                        long lItemID;
                        if (!long.TryParse(drs["NCodeItemID"].ToString(), out lItemID))
                            continue;
                        if (strIDS != "")
                        {
                            strIDS = strIDS + ",";
                        }
                        strIDS = strIDS + lItemID.ToString();
                    }
                    // Profile rows are fetched again by ID from query view 40501 instead of being
                    // copied from the grid, so the export gets that view's columns.
                    dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, "ItemNCodeID in ( " + (strIDS == "" ? "0" : strIDS) + " )");

                    // Passes the category label, the data view, the header mapping and the file
                    // just written; the glass and parts calls below write into the same file.
                    IMImportExcelBD.StockCheckDataToExcel("型材", dv, dicColumnMapping, strFilePath);
                }



                if (lsGlass.Count != 0)
                {
                    dicColumnMapping.Clear();
                    dicColumnMapping.Add("所属玻璃分类", "MeterialSeriesNCodeName");
                    dicColumnMapping.Add("玻璃名称", "NCodeName");
                    dicColumnMapping.Add("玻璃编码", "NCode");
                    dicColumnMapping.Add("长度", "");
                    dicColumnMapping.Add("宽度", "");
                    dicColumnMapping.Add("厚度", "");
                    dicColumnMapping.Add("玻璃材质", "");
                    dicColumnMapping.Add("最低库存(块)", "LowStorage");
                    dicColumnMapping.Add("安全库存(块)", "SaftyStorage");
                    dicColumnMapping.Add("最高库存(块)", "HightStorage");
                    dicColumnMapping.Add("初始库存(块)", "");
                    dicColumnMapping.Add("采购单价", "PurchasePrice");
                    dicColumnMapping.Add("采购金额", "");

                    // Clones the schema of the glass grid's table and copies each selected row by
                    // ItemArray, which relies on the selected rows having the same column order as
                    // that table.
                    DataTable dt = ((DataView)q玻璃Detail.TSGridMain.DataSource).Table.Clone();
                    foreach (System.Data.DataRow drs in lsGlass)
                    {
                        rowData = dt.NewRow();
                        rowData.ItemArray = drs.ItemArray;
                        dt.Rows.Add(rowData);
                    }

                    // Marks the copied rows as unchanged before the view is handed to the export.
                    dt.AcceptChanges();

                    IMImportExcelBD.StockCheckDataToExcel("玻璃", dt.DefaultView, dicColumnMapping, strFilePath);
                }


                if (lsParts.Count != 0)
                {
                    dicColumnMapping.Clear();
                    dicColumnMapping.Add("所属配件分类", "MeterialSeriesNCodeName");
                    dicColumnMapping.Add("配件名称", "NCodeName");
                    dicColumnMapping.Add("配件编码", "NCode");
                    dicColumnMapping.Add("型号规格", "ItemModel");
                    dicColumnMapping.Add("计量单位", "UOMGroupID");
                    dicColumnMapping.Add("最低库存", "LowStorage");
                    dicColumnMapping.Add("安全库存", "SaftyStorage");
                    dicColumnMapping.Add("最高库存", "HightStorage");
                    dicColumnMapping.Add("初始库存", "");
                    dicColumnMapping.Add("单价", "ItemEvaluatePrice");
                    dicColumnMapping.Add("金额", "");

                    // Same copy into a schema clone as for glass, using the parts grid's table.
                    DataTable dt = ((DataView)q配件Detail.TSGridMain.DataSource).Table.Clone();
                    foreach (System.Data.DataRow drs in lsParts)
                    {
                        rowData = dt.NewRow();
                        rowData.ItemArray = drs.ItemArray;
                        dt.Rows.Add(rowData);
                    }

                    dt.AcceptChanges();
                    IMImportExcelBD.StockCheckDataToExcel("配件", dt.DefaultView, dicColumnMapping, strFilePath);
                }

                // The prompt is shown even when no rows were selected, in which case the file
                // holds only the copied template.
                if (WinFunction.ShowConfirmMessage("成功生成Excel模板文件！文件路径：\n" + path + "\\" + strFileName + "\n" + "是否现在打开该文件？") == DialogResult.Yes)
                {
                    Process.Start(path + "\\" + strFileName);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 抗风压参数设置
        private void tsImagebtnWidnPressure_Click(object sender, EventArgs e)
        {
            // iPermission stays 0 when the value cannot be parsed, which counts as no permission.
            int iPermission = 0;
            long lItemID = 0;
            try
            {
                DataRow rowDisplay = (DataRow)ZalveZa.AppConfig.Settings.GetModuleDisplay();
                string sColumn = "@Display" + ModuleNames.ModelWind;
                // The permission check only applies when the module display row has the column;
                // without it the check is skipped.
                if (rowDisplay.Table.Columns.Contains(sColumn))
                {
                    int.TryParse(rowDisplay[sColumn].ToString(), out iPermission);
                    if (iPermission == 0)
                    {
                        // Thrown inside the try block, so the catch below shows the message
                        // through DealWithError instead of opening the page.
                        throw new Exception("没有风压核校的权限，请与软件供应商联系！");
                    }
                }

                // The profile detail is asked for its selected ID first; the page opens with
                // StuffStyle "Stile" only when the profile tab is current and the ID is non-zero.
                lItemID = q型材Detail.SelectNCodeItemID();
                if (lItemID.ToString() != "" && tspCurrent == tspMaterialSeries && Convert.ToInt32(lItemID) != 0)
                {
                    // The array holds the page ID, then name and value pairs: _BizObjID,
                    // NCodeItemID and StuffStyle.
                    RequestPage.GetPageByURLParams(new string[] { "47052", "_BizObjID", "47052", "NCodeItemID", lItemID.ToString(), "StuffStyle", "Stile" });
                }
                else if (q玻璃Detail != null)
                {
                    // When the profile branch does not apply and the glass detail exists, the
                    // glass tab must be current with a non-zero ID to open the page with
                    // StuffStyle "Glass"; otherwise the user is told to save the material first.
                    // If the glass detail was never created, nothing happens.
                    lItemID = q玻璃Detail.SelectNCodeItemID();
                    if (lItemID.ToString() != "" && tspCurrent == tspGlassSeries && Convert.ToInt32(lItemID) != 0)
                    {
                        RequestPage.GetPageByURLParams(new string[] { "47052", "_BizObjID", "47052", "NCodeItemID", lItemID.ToString(), "StuffStyle", "Glass" });
                    }
                    else
                    {
                        MessageBox.Show("请先保存物料信息");
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 导入原材料
        private void btnImport_Click(object sender, EventArgs e)
        {
            string strFileName = string.Empty;
            System.Data.DataSet ds = null;

            try
            {
                // The dialog's filter, set by the designer, limits the choice to .xls and .xlsx
                // files.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    strFileName = openFileDialog1.FileName;

                    BDImportExcel.StartImportExcelDB(strFileName, out ds);


                    // Logging and the data-source dialog only happen when the import produced a
                    // DataSet with at least one table; otherwise the handler ends with no message.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        sMenuDesc = "原材料";
                        sOperateType = "操作";
                        sModule = "系统管理_基础资料_原材料_从Excel中导入原材料";
                        sNote = string.Format("对产品信息原材料界面中选中文件名为{0}进行导入原材料", strFileName);
                        CommonHelper.SysLog(sMenuDesc, sOperateType, sModule, sNote);

                        RequestPage.ShowDialogPage(new frmExcelDataSource(ds, strFileName));
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        public override void PreShowPage()
        {
            // Runs the base preparation first, then raises the page-ready event with new
            // UIReadyEventArgs.
            base.PreShowPage();
            UIReadyEventArgs ezd = new UIReadyEventArgs();
            this.OnPageReady(ezd);
        }
    }
}
