/*
 * Builds the system-management menu page and handles the actions launched from it. The constructor
 * copies the permitted rows from CommonHelper.DVPermissionMenu into a local table, in a fixed
 * order and only where ApplicationPermission flags and settings allow. ApplicationPermissionWorker
 * turns those rows into clickable ERPFlowIcon tiles inside titled UIMenuGroup panels and stacks
 * them in pnlButton. A click on a tile's picture or label goes to ShowMenuPage, which either opens
 * a page by URL or handles two menu IDs specially. The formula helpers copy formula and BOM tables
 * between event-argument objects, prompt dialogs and stored procedures, using control Tag
 * properties to pass state from a dialog back to its caller. The IPageApp and ITSPromptForm
 * members mostly return fixed values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ZalveZa.UIBase_Perm.MenuTab;
using ZalveZa.TF;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.IArgs;
using ZalveZa.PageCommon.MTOptimize;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.TF.IAargs;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.Styles;
using ZalveZa.TF.IArgs;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD
{
    
    public partial class BDMenu :  UserControl,IPageApp,ITSPromptForm
    {

        /// <summary>
        /// Page most recently opened by ShowMenuPage; menu_PageReady reads it, so it must be
        /// assigned before PreShowPage is called.
        /// </summary>
        private IPageApp menuPage;
        /// <summary>
        /// Created on the first connect click and kept for later clicks.
        /// </summary>
        private RAPIHelper rapiHelper;
        /// <summary>
        /// True after a successful connect; used so the success message appears only on the first
        /// success, and reset when a connect attempt throws.
        /// </summary>
        private bool isConnected;

        public BDMenu(Size size)
        {
            // Size is assigned before ApplicationPermissionWorker runs, because the layout reads
            // this.Width to size each group.
            InitializeComponent();
            Size = size;
            // This view is shared, so the two columns added below change the schema of the shared
            // table itself; the checks keep a second construction from adding them twice.
            DataView dvMenu = CommonHelper.DVPermissionMenu;
            if (!dvMenu.Table.Columns.Contains("MenuGroupType"))
                dvMenu.Table.Columns.Add("MenuGroupType", typeof(string));
            if (!dvMenu.Table.Columns.Contains("MenuImage"))
                dvMenu.Table.Columns.Add("MenuImage", typeof(string));

            // list maps each MenuID to its first row in the view; parentIDList keeps every MenuID
            // seen, duplicates included, and is what AddMenuRow tests for permission.
            Dictionary<Int32, DataRow> list;
            List<Int32> parentIDList = new List<int>();
            list = new Dictionary<int, DataRow>();
            foreach (DataRowView drv in dvMenu)
            {
                Int32 id = Convert.ToInt32(drv["MenuID"]);
                parentIDList.Add(id);
                if (!list.ContainsKey(id))
                    list.Add(id, drv.Row);
            }

            // Clone copies the schema, including the two added columns, but no rows, so tbl starts
            // empty and receives rows only in the order AddMenuRow is called.
            DataTable tbl = dvMenu.Table.Clone();

            #region 基础资料
            // Call order decides the order of tiles within each group; an ID absent from the
            // permission view is skipped without error.
            AddMenuRow(tbl, list, parentIDList, 14, "MenuIcon349", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 142, "MenuIcon349", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 138, "MenuIcon356", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 10, "MenuIcon359", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 13, "MenuIcon357", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 15, "MenuIcon366", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 11, "MenuIcon326", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 12, "MenuIcon223", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 41, "MenuIcon207", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 42, "MenuIcon356", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 203, "MenuIcon375", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 127, "MenuIcon359", "BaseInfo");

            // Price-adjustment entries appear when either the application permission or the
            // display flag is set.
            if (ApplicationPermission.App_AdjustPriceItem || CommonHelper.App_DisplayWPPrice)
            {
                AddMenuRow(tbl, list, parentIDList, 143, "MenuIcon366", "BaseInfo");
                bool wpAdjustPriceType = false;
                // wpAdjustPriceType keeps its false default when the setting is absent, so exactly
                // one of menus 148 and 161 is added: 148 when false, 161 when true.
                Settings.GetConfigValue("WPAdjustPriceType", ref wpAdjustPriceType);
                if (!wpAdjustPriceType)
                    AddMenuRow(tbl, list, parentIDList, 148, "MenuIcon366", "BaseInfo");
                if (wpAdjustPriceType)
                    AddMenuRow(tbl, list, parentIDList, 161, "MenuIcon366", "BaseInfo");
            }

            if (CommonHelper.App_DisplayWPBase)
            {
                AddMenuRow(tbl, list, parentIDList, 149, "MenuIcon337", "BaseInfo");
                AddMenuRow(tbl, list, parentIDList, 150, "MenuIcon337", "BaseInfo");
                AddMenuRow(tbl, list, parentIDList, 151, "MenuIcon349", "BaseInfo");
                AddMenuRow(tbl, list, parentIDList, 170, "MenuIcon349", "BaseInfo");
                AddMenuRow(tbl, list, parentIDList, 188, "MenuIcon337", "BaseInfo");
            }

            AddMenuRow(tbl, list, parentIDList, 194, "MenuIcon349", "BaseInfo");
            AddMenuRow(tbl, list, parentIDList, 195, "MenuIcon366", "BaseInfo");
            #endregion

            #region 系统设置
            AddMenuRow(tbl, list, parentIDList, 16, "MenuIcon306", "SystemSetting");
            AddMenuRow(tbl, list, parentIDList, 17, "MenuIcon337", "SystemSetting");
            AddMenuRow(tbl, list, parentIDList, 26, "MenuIcon300", "SystemSetting");
            AddMenuRow(tbl, list, parentIDList, 18, "MenuIcon332", "SystemSetting");
            AddMenuRow(tbl, list, parentIDList, 137, "MenuIcon393", "SystemSetting");
            AddMenuRow(tbl, list, parentIDList, 145, "MenuIcon340", "SystemSetting");
            #endregion

            #region 其他应用
            AddMenuRow(tbl, list, parentIDList, 27, "MenuIcon341", "OtherApplication");
            AddMenuRow(tbl, list, parentIDList, 28, "MenuIcon333", "OtherApplication");
            AddMenuRow(tbl, list, parentIDList, 29, "MenuIcon331", "OtherApplication");
            AddMenuRow(tbl, list, parentIDList, 72, "MenuIcon332", "OtherApplication");
            AddMenuRow(tbl, list, parentIDList, 147, "MenuIcon326", "OtherApplication");
            #endregion

            #region 通信管理
            AddMenuRow(tbl, list, parentIDList, 19, "MenuIcon340", "CommuniSetting");
            AddMenuRow(tbl, list, parentIDList, 40, "MenuIcon313", "CommuniSetting");
            AddMenuRow(tbl, list, parentIDList, 20, "MenuIcon334", "CommuniSetting");
            AddMenuRow(tbl, list, parentIDList, 21, "MenuIcon364", "CommuniSetting");
            AddMenuRow(tbl, list, parentIDList, 25, "MenuIcon365", "CommuniSetting");
            AddMenuRow(tbl, list, parentIDList, 36, "MenuIcon365", "CommuniSetting");
            #endregion

            // The login comparison is upper-cased, so "admin" and "Admin" also match; the
            // developer-config flag alone is enough too.
            if (Settings.LoginName.ToUpper() == "ADMIN" || Settings.AllowDevConfig)
                AddMenuRow(tbl, list, parentIDList, 173, "MenuIcon337", "BaseInfo");

            #region 应用商品
            if (ApplicationPermission.App_MeterialOptimize)
                AddMenuRow(tbl, list, parentIDList, 134, "MenuIcon332", "ApplicationShop");
            AddMenuRow(tbl, list, parentIDList, 140, "MenuIcon340", "ApplicationShop");
            if (ApplicationPermission.APP_PermissionDataSetting)
                AddMenuRow(tbl, list, parentIDList, 122, "MenuIcon337", "ApplicationShop");
            if (ApplicationPermission.App_DrawShapeFormula)
                AddMenuRow(tbl, list, parentIDList, 135, "MenuIcon337", "ApplicationShop");
            #endregion

            #region 条码应用
            if (ApplicationPermission.App_SNManager)
            {
                AddMenuRow(tbl, list, parentIDList, 128, "MenuIcon337", "SNApp");
                AddMenuRow(tbl, list, parentIDList, 133, "MenuIcon393", "SNApp");
                AddMenuRow(tbl, list, parentIDList, 144, "MenuIcon393", "SNApp");
                AddMenuRow(tbl, list, parentIDList, 146, "MenuIcon393", "SNApp");
                AddMenuRow(tbl, list, parentIDList, 141, "MenuIcon352", "SNApp");
                AddMenuRow(tbl, list, parentIDList, 171, "MenuIcon337", "SNApp");
            }
            #endregion

            #region 计件工资
            if (ApplicationPermission.App_LaborageByJob)
                AddMenuRow(tbl, list, parentIDList, 131, "MenuIcon356", "PaymentSetting");
            #endregion

            #region 门窗大使对接
            AddMenuRow(tbl, list, parentIDList, 152, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 153, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 154, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 155, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 156, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 157, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 158, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 159, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 162, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 160, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 163, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 164, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 165, "MenuIcon340", "AppSync");
            AddMenuRow(tbl, list, parentIDList, 166, "MenuIcon340", "AppSync");
            #endregion

            #region 网上订单
            if (ApplicationPermission.App_WebOrder)
            {
                AddMenuRow(tbl, list, parentIDList, 168, "MenuIcon306", "WebOrder");
                AddMenuRow(tbl, list, parentIDList, 187, "MenuIcon306", "WebOrder");
            }
            #endregion

            // Builds the visible tiles from the filtered rows; it needs tbl to already carry the
            // MenuImage and MenuGroupType values set by AddMenuRow.
            ApplicationPermissionWorker(tbl);
        }

        /// <summary>
        /// Appends one row for menuID when that ID is in the permission view. Copying ItemArray
        /// works because tbl is a clone of the same table, so column positions match. The
        /// dictionary lookup cannot fail here, since list and parentIDList were filled in the same
        /// loop. The image and group values overwrite the copied columns.
        /// </summary>
        private void AddMenuRow(DataTable tbl, Dictionary<Int32, DataRow> list, List<Int32> parentIDList, Int32 menuID, string menuImage, string menuGroupType)
        {
            if (parentIDList.Contains(menuID))
            {
                DataRow drMenu = tbl.NewRow();
                drMenu.ItemArray = list[menuID].ItemArray;
                drMenu["MenuImage"] = menuImage;
                drMenu["MenuGroupType"] = menuGroupType;
                tbl.Rows.Add(drMenu);
            }
        }

        /// <summary>
        /// Turns each row of tbl into an ERPFlowIcon, sorts it into a group by its MenuGroupType
        /// string, adds only groups that received tiles to pnlButton, then stacks those groups top
        /// to bottom.
        /// </summary>
        private void ApplicationPermissionWorker(DataTable tbl)
        {
            this.Padding = new Padding(20, 20, 20, 20);

            #region 初始化资料
            UIMenuGroup menuGrpBaseInfo = new UIMenuGroup("基础资料");
            UIMenuGroup menuGrpSystem = new UIMenuGroup("系统设置");
            UIMenuGroup menuGrpCommunicate = new UIMenuGroup("通信管理");
            UIMenuGroup menuGrpOtherApp = new UIMenuGroup("其他应用");
            UIMenuGroup menuGrpApp = new UIMenuGroup("应用商品");
            UIMenuGroup menuGrpNS = new UIMenuGroup("计件工资");
            UIMenuGroup menuGrpSNApp = new UIMenuGroup("条码应用");
            UIMenuGroup menuGrpDoor = new UIMenuGroup("门窗大使对接");
            UIMenuGroup menuGrpWebOrder = new UIMenuGroup("网上订单");
            #endregion

            #region 读取菜单
            // A group type matching none of the branches below leaves its tile in no group, so it
            // is never shown.
            foreach (DataRow tbl_Menu in tbl.Rows)
            {
                string menu_group_type = tbl_Menu["MenuGroupType"].ToString();
                string menuImage = tbl_Menu["MenuImage"].ToString().TrimEnd();
                string menuText = tbl_Menu["MenuName"].ToString().TrimEnd();
                // Convert.ToInt16 throws OverflowException for a MenuID above 32767 or below
                // -32768, which ends the whole build.
                Int32 menuID = Convert.ToInt16(tbl_Menu["MenuID"]);
                string module = "";
                string pageURL = tbl_Menu["PageURL"].ToString().TrimEnd();
                // Module stays empty when the table has no Description column; it later becomes
                // part of the log parameter in ShowMenuPage.
                if (tbl.Columns.Contains("Description"))
                    module = tbl_Menu["Description"].ToString().Trim();

                ERPFlowIcon erpBI = new ERPFlowIcon();
                erpBI.Module = module;
                erpBI.PageURL = pageURL;
                erpBI.Image = Sheet.GetMenuImage(menuImage);
                erpBI.MenuText = menuText;
                erpBI.MenuID = menuID;
                erpBI.Height = 72;
                // A DBNull ShowInDialog becomes 0 and so false; any other value goes through
                // Convert.ToBoolean.
                erpBI.ShowInDialog = Convert.ToBoolean(tbl_Menu["ShowInDialog"] == DBNull.Value ? 0 : tbl_Menu["ShowInDialog"]);
                // The picture and the label each get a handler, and both resolve the tile through
                // the control's Parent, so either one opens the same menu.
                erpBI.PicBox.Click += new EventHandler(erpBI_PicBox_Click);
                erpBI.LabelText.Click += new EventHandler(erpBI_LabelText_Click);
                erpBI.BringToFront();

                if (menu_group_type.Equals("BaseInfo"))
                    menuGrpBaseInfo.Add(erpBI);
                else if (menu_group_type.Equals("SystemSetting"))
                    menuGrpSystem.Add(erpBI);
                else if (menu_group_type.Equals("OtherApplication"))
                    menuGrpOtherApp.Add(erpBI);
                else if (menu_group_type.Equals("CommuniSetting"))
                    menuGrpCommunicate.Add(erpBI);
                else if (menu_group_type.Equals("ApplicationShop"))
                    menuGrpApp.Add(erpBI);
                else if (menu_group_type.Equals("PaymentSetting"))
                    menuGrpNS.Add(erpBI);
                else if (menu_group_type.Equals("SNApp"))
                    menuGrpSNApp.Add(erpBI);
                else if (menu_group_type.Equals("AppSync"))
                    menuGrpDoor.Add(erpBI);
                else if (menu_group_type.Equals("WebOrder"))
                    menuGrpWebOrder.Add(erpBI);
            }
            #endregion

            // Array order sets the vertical order of the groups on the page, which is why
            // OtherApplication comes before CommuniSetting here.
            UIMenuGroup[] menuGroups = new UIMenuGroup[] { menuGrpBaseInfo, menuGrpSystem, menuGrpOtherApp, menuGrpCommunicate, menuGrpApp, menuGrpNS, menuGrpSNApp, menuGrpDoor, menuGrpWebOrder };

            foreach (UIMenuGroup menuGrp in menuGroups)
            {
                // Empty groups are left out, so a user without a permission sees no empty heading.
                if (menuGrp.Controls.Count > 0)
                    pnlButton.Controls.Add(menuGrp);
            }

            #region 布局
            // intTop accumulates group heights, so each added group starts right below the
            // previous one; groups not in pnlButton do not move it.
            int intWidth = this.Width;
            int intTop = 0;

            foreach (UIMenuGroup menuGrp in menuGroups)
            {
                if (pnlButton.Controls.Contains(menuGrp))
                {
                    menuGrp.Location = new Point(0, intTop);
                    intTop = intTop + menuGrp.Height;
                    // A group is at least as wide as this control; for example, with Width 555 and
                    // TotalWidth 700 the group gets 700, and pnlButton's AutoScroll then allows
                    // horizontal scrolling.
                    menuGrp.Width = menuGrp.TotalWidth > intWidth ? menuGrp.TotalWidth : intWidth;
                }
            }

            foreach (UIMenuGroup menuGrp in menuGroups)
            {
                menuGrp.BringToFront();
            }
            #endregion
        }

        /// <summary>
        /// Opens the page for a tile. Menu IDs 100 and 141 are handled before the URL is checked;
        /// all others need a PageURL. The page is shown as a dialog, as a main page under the tab
        /// style, or through PreShowPage and the PageReady callback.
        /// </summary>
        private void ShowMenuPage(ERPFlowIcon erpBI)
        {
            string menuText = erpBI.MenuText;
            int menuID = erpBI.MenuID;
            // Adds a log tag to the URL query. For example, module "Mod" and text "Users" on
            // "31013?x=1" give "31013?x=1&_ModuleLog=Mod_Users", while a plain "31013" gets "?"
            // instead of "&".
            string strLogModuleName = "_ModuleLog=" + erpBI.Module + "_" + menuText;
            string pageURL = erpBI.PageURL.Trim();
            if (pageURL != "")
            {
                pageURL = pageURL + (pageURL.Contains("?") ? "&" : "?") + strLogModuleName;
            }

            // Menu 100 opens its optimisation form modally and ignores any PageURL.
            if (menuID == 100)
            {
                new frmSDOptimize().ShowDialog();
                return;
            }

            // Menu 141 hands the database and login to an external process over WM_COPYDATA. If
            // FindWindow returns 0, the executable is started from this assembly's folder first.
            if (menuID == 141)
            {
                int hWnd = FindWindow(null, "");
                if (hWnd == 0)
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    string assemblyPath = assembly.CodeBase.Substring(8, assembly.CodeBase.Length - 8);
                    if (File.Exists(assemblyPath))
                    {
                        Process.Start(new FileInfo(assemblyPath).DirectoryName + "\\ZalveZa.SNDevice.exe");
                    }
                }
                // The pause lets a process that was just started create its window before the
                // second lookup.
                Thread.Sleep(500);
                hWnd = FindWindow(null, "");
                CopyDataStruct copyData = new CopyDataStruct();
                copyData.dwData = (IntPtr)1;
                copyData.lpData = Settings.DataBaseName + "&" + Settings.LoginName;
                // cbData counts the bytes of lpData in the default ANSI encoding plus one, because
                // the field is marshalled as a null-terminated LPStr.
                copyData.cbData = Encoding.Default.GetBytes(copyData.lpData).Length + 1;
                // One message is sent to the same hWnd for each running process with this name, so
                // nothing is sent when none is running.
                Process[] processes = Process.GetProcessesByName("ZalveZa.SNDevice");
                for (int i = 0; i < processes.Length; i++)
                {
                    // 74 is the WM_COPYDATA message number; the struct travels by reference as
                    // lParam.
                    SendMessage(hWnd, 74u, 0, ref copyData);
                }
                return;
            }

            if (pageURL == "")
            {
                throw new Exception(menuText + "");
            }

            // Stored in the field before PreShowPage so menu_PageReady can pass this exact page on
            // to the tab host.
            menuPage = RequestPage.GetPageByURL(pageURL);
            if (erpBI.ShowInDialog)
            {
                RequestPage.ShowDialogPage(menuPage);
                return;
            }
            // Under the tab app style the page is shown directly, with no PageReady handshake.
            if (SettingHelper.TSUseTabAppStyle)
            {
                RequestPage.ShowMainPage(menuPage);
                return;
            }
            // The handler is attached only while PreShowPage runs, so only a PageReady raised
            // during that call reaches menu_PageReady, and a later click does not leave a second
            // handler attached.
            menuPage.PageReady += new UIReadyEventHandler(menu_PageReady);
            menuPage.PreShowPage();
            menuPage.PageReady -= new UIReadyEventHandler(menu_PageReady);
        }

        /// <summary>
        /// Shows a category tree prompt and writes the chosen item's name and ID back into e.
        /// CategoryPrompt_PromptReturn stores the selected row in the dialog's Tag, and that Tag is
        /// read after ShowDialogPage returns; if nothing was chosen Tag stays null and e is left
        /// unchanged.
        /// </summary>
        private void SelectItemProperty(TSSelectItemPropertyArgs e)
        {
            try
            {
                StringDict StrDictPara = new StringDict();
                StrDictPara.Add("_BizObjID", "10020");
                StrDictPara.Add("_PromptMode", "1");
                StrDictPara.Add("_MultiPromptMode", "01");
                StrDictPara.Add("NCodeClassID", "1009");
                StrDictPara.Add("TreeType", "0");

                BDNCodeTreeReturn queryfrmt = new BDNCodeTreeReturn(StrDictPara);
                queryfrmt.PromptReturn += new PromptReturnEventHandler(this.CategoryPrompt_PromptReturn);
                RequestPage.ShowDialogPage(queryfrmt);
                // A non-DataRow Tag also becomes null through "as", so e is updated only for a
                // real row.
                DataRow drSelected = queryfrmt.Tag as DataRow;
                if (drSelected != null)
                {
                    e.ItemPropertyName = drSelected["fTVItemName"].ToString();
                    // Convert.ToInt64 throws on DBNull; the catch below then reports the error and
                    // leaves ItemPropertyNCodeID01 unset.
                    e.ItemPropertyNCodeID01 = Convert.ToInt64(drSelected["fTVItemID"]);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Packs every formula table from e into one row whose columns hold whole DataTables, then
        /// sends that single-row table to the server through one stored-procedure call.
        /// </summary>
        private void ExportFormulaData(object sender, ZalveZa.TF.IArgs.TSExportFormulaDataArgs e)
        {
            try
            {
                DataTable DTFormula = new DataTable();
                #region 定义表结构合并
                DTFormula.Columns.Add("ItemPropertyNCodeID01",typeof(System.Int64));
                DTFormula.Columns.Add("SeriesName", typeof(string));
                DTFormula.Columns.Add("DTHeader", typeof(DataTable));
                DTFormula.Columns.Add("DTDetail", typeof(DataTable));
                DTFormula.Columns.Add("DTUnitFormula", typeof(DataTable));
                DTFormula.Columns.Add("DTSNDetail", typeof(DataTable));
                DTFormula.Columns.Add("DTBOMParm", typeof(DataTable));
                DTFormula.Columns.Add("DTHeaderParm", typeof(DataTable));
                DTFormula.Columns.Add("DTItemStruct", typeof(DataTable));
                DTFormula.Columns.Add("DTStructHeader", typeof(DataTable));
                DTFormula.Columns.Add("DTStructCell", typeof(DataTable));
                DTFormula.Columns.Add("DTStructStick", typeof(DataTable));
                DTFormula.Columns.Add("DTStructNote", typeof(DataTable));

                DataRow Row = DTFormula.NewRow();
                // Several target column names differ from the argument names, for example
                // DTBOMParm takes DTDoorParm and DTHeaderParm takes DTParmGroupDetail.
                Row["ItemPropertyNCodeID01"] = e.ItemPropertyNCodeID01;
                Row["DTHeader"] = e.DTBOMHeader;
                Row["SeriesName"] = e.SeriesName;
                Row["DTDetail"] = e.DTBOMDetail;
                Row["DTUnitFormula"] = e.DTUnitFormula;
                Row["DTSNDetail"] = e.DTSNFormula;
                Row["DTBOMParm"] = e.DTDoorParm;
                Row["DTHeaderParm"] = e.DTParmGroupDetail;
                Row["DTItemStruct"] = e.DTItemStruct;
                Row["DTStructHeader"] = e.DTParmDoorStructHeader;
                Row["DTStructCell"] = e.DTParmDoorStructCell;
                Row["DTStructStick"] = e.DTParmDoorStructStick;
                Row["DTStructNote"] = e.DTParmDoorStructNote;
                DTFormula.Rows.Add(Row);
                // AcceptChanges marks the row Unchanged before it is passed to ExecuteSP.
                DTFormula.AcceptChanges();
                #endregion
                //写入公式到服务端
                DataView dataView = null;
                DataSet dataSet = null;
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001808, DTFormula, ref dataView, ref dataSet);
            }
            catch (Exception ex)
            {
                // Only the failure path writes to e; the exception message goes back to the
                // caller, not to an error dialog.
                e.ReturnResult = ex.Message;
                e.IsSuccess = false;
            }
        }

        /// <summary>
        /// Saves the prompt's selected row on the prompt form itself so SelectItemProperty can read
        /// it after the dialog closes.
        /// </summary>
        private void CategoryPrompt_PromptReturn(object sender, PromptReturnArgs args)
        {
            try
            {
                BDNCodeTreeReturn frm = sender as BDNCodeTreeReturn;
                frm.Tag = args.SelectedDataRow;
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the category query page as a dialog. The argument object e is stored in the page's
        /// Tag so that FormulaDataSource_PromptReturn can find the target tables when the user
        /// confirms.
        /// </summary>
        private void GetFormulaDataSource(TFFormulaDataSourceArgs e)
        {
            try
            {
                //直接输入类别属性
                object uIQueryNCodeInputParam = RequestPage.GetPageByURL("31013?_BizObjID=10016&NCodeClassID=3&TreeType=3&fTVNCodeClassID=1009&ItemType=0&frmType=0&_MultiPromptMode=0&_PromptMode=1");
                ((UIQueryPerm)uIQueryNCodeInputParam).Tag = e;
                ((ITSPromptForm)uIQueryNCodeInputParam).PromptReturn += new PromptReturnEventHandler(FormulaDataSource_PromptReturn);
                // The casts assume the page built from this URL is a UIQueryPerm that also
                // implements ITSPromptForm and IPageApp; a different page type throws
                // InvalidCastException, which is reported by DealWithError.
                RequestPage.ShowDialogPage((IPageApp)uIQueryNCodeInputParam);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Copies the selected BOM door programs into the tables held by the original
        /// TFFormulaDataSourceArgs. Each selection adds one header row, its detail rows, at most
        /// one size-formula row, every global parameter row, and the category chain of its program
        /// classify ID.
        /// </summary>
        private void FormulaDataSource_PromptReturn(object sender, PromptReturnArgs args)
        {
            DataView dv = null;
            DataSet ds = null;
            try
            {
                TFFormulaDataSourceArgs agsInfo = (sender as UIQueryPerm).Tag as TFFormulaDataSourceArgs;
                DataTable DtItemFor = agsInfo.DTItemLevel;
                DataTable tblMasterDoorPara = agsInfo.DTBOMHeader;
                DataTable tblDetailDoorPara = agsInfo.DTBOMDetail;
                DataTable tblTargetCustomUnitFormula = agsInfo.DTUnitFormula;
                DataTable tblTargetSNFormula = agsInfo.DTSNFormula;
                // A single-select prompt returns only SelectedDataRow, so it is put into a one-row
                // clone of its table and both modes share the loop below.
                DataTable DtSelect = args.DTMultiSelect;
                if (DtSelect == null)
                {
                    DtSelect = ((DataRow)args.SelectedDataRow).Table.Clone();
                    DtSelect.ImportRow((DataRow)args.SelectedDataRow);
                }
                DataTable DOORProgramClassifyDT = new DataTable();
                DOORProgramClassifyDT.Columns.Add("ID");
                DOORProgramClassifyDT.Rows.Add(DOORProgramClassifyDT.NewRow());
                // The one-row ID table is the procedure's input; the result placed in dv is the
                // set of global parameters that is copied for every selected BOM further down.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(255003, DOORProgramClassifyDT, ref dv, ref ds);
                if (DtSelect == null)
                    return;
                if ( DtSelect.Rows.Count > 0)
                {
                    string DoorHeaderID ="";
                    foreach (DataRow row in DtSelect.Rows)
                    {
                        if (DoorHeaderID != "")
                        {
                            DoorHeaderID += "";
                        }
                        // Collects the header IDs into the string used in the IN filters of the
                        // two queries below, so each query runs once for the whole selection.
                        DoorHeaderID += row["BOMDoorHeaderID"].ToString();
                    }
                    //取参数
                    DataView dtViewForDetail = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49900, "BOMDoorHeaderID in (" + DoorHeaderID + ")");
                    DataView dtViewForSNFormula = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011600, "BOMDoorHeaderID in (" + DoorHeaderID + ")");
                    // Loads the category item tree once; AddItemStructByParm walks it to find
                    // parents.
                    DataView dtViewForItem = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002000, "NCodeClassID=1009 and fTVParentItemID>0");

                    // Remembers the classify IDs already walked, so each category chain is added
                    // once per prompt. A DBNull ID is treated as 0.
                    List<Int64> exitsTable = new List<long>();
                    foreach (DataRow BOMToTransfer in DtSelect.Rows)
                    {
                        Int64 program_classify_id = BOMToTransfer["ItemPropertyNCodeID01"] == DBNull.Value ? 0 : Convert.ToInt64(BOMToTransfer["ItemPropertyNCodeID01"]);
                        if (!exitsTable.Contains(program_classify_id))
                        {
                            exitsTable.Add(program_classify_id);
                            AddItemStructByParm(program_classify_id, dtViewForItem, ref DtItemFor);
                        }

                        #region 第一行写入
                        DataRow mRow = tblMasterDoorPara.NewRow();
                        mRow["BOMHeaderID"] = BOMToTransfer["BOMDoorHeaderID"];
                        mRow["BOMHeaderName"] = BOMToTransfer["ItemNCodeName"];
                        mRow["DoorComputePriceMethod"] = BOMToTransfer["DoorComputePriceMethod"];
                        mRow["DoorPriceQtyFormula"] = BOMToTransfer["DoorPriceQtyFormula"];
                        mRow["DoorComputePriceMinArea"] = BOMToTransfer["DoorComputePriceMinArea"];
                        mRow["Description"] = BOMToTransfer["Description"];
                        mRow["ProgramClassifyID"] = BOMToTransfer["ItemPropertyNCodeID01"];
                        tblMasterDoorPara.Rows.Add(mRow);
                        #endregion

                        #region 明细行写入
                        // Narrows the one preloaded detail view to the current BOM instead of
                        // querying again; the filter is replaced on each pass.
                        dtViewForDetail.RowFilter = "BOMDoorHeaderID=" + BOMToTransfer["BOMDoorHeaderID"].ToString();

                        foreach (DataRowView sRow in dtViewForDetail)
                        {
                            DataRow tsRow = tblDetailDoorPara.NewRow();
                            tsRow["BOMHeaderID"] = sRow["BOMDoorHeaderID"];
                            tsRow["ItemStructName"] = sRow["BOMDoorStructNCodeName"];
                            tsRow["FormulaType"] = sRow["BOMDoorFormulaType"];
                            tsRow["ItemAttrib1Formula"] = sRow["ItemAttrib1Formula"];
                            tsRow["ItemAttrib2Formula"] = sRow["ItemAttrib2Formula"];
                            tsRow["ItemAttrib3Formula"] = sRow["ItemAttrib3Formula"];
                            tsRow["ItemAttrib4Formula"] = sRow["ItemAttrib4Formula"];
                            tsRow["ItemAttrib5Formula"] = sRow["ItemAttrib5Formula"];
                            tsRow["ItemAttrib6Formula"] = sRow["ItemAttrib6Formula"];
                            // Source and target names differ: ItemAttrib7Formula goes to
                            // ChildItemQtyFormula and DoorIncisionQty goes to CuttingFormula.
                            tsRow["ChildItemQtyFormula"] = sRow["ItemAttrib7Formula"];
                            tsRow["CuttingFormula"] = sRow["DoorIncisionQty"];
                            tsRow["DetailIndex"] = sRow["DetailIndex"];
                            tsRow["Description"] = sRow["Description"];
                            tblDetailDoorPara.Rows.Add(tsRow);
                        }
                        #endregion

                        #region 门窗尺寸
                        dtViewForSNFormula.RowFilter = "BOMDoorHeaderID=" + BOMToTransfer["BOMDoorHeaderID"].ToString();
                        // Only the first matching size-formula row is copied, so a BOM gets at
                        // most one row in the SN formula table.
                        if (dtViewForSNFormula.Count > 0)
                        {
                            DataRowView sRow = (DataRowView)dtViewForSNFormula[0];
                            DataRow tthRow = tblTargetSNFormula.NewRow();
                            tthRow["BOMHeaderID"] = sRow["BOMDoorHeaderID"];
                            // The source column is spelled FramSNFormula and the target
                            // FrameSNFormula.
                            tthRow["FrameSNFormula"] = sRow["FramSNFormula"];
                            tthRow["FanSNFormula"] = sRow["FanSNFormula"];
                            tthRow["GlassSNFormula"] = sRow["GlassSNFormula"];
                            tthRow["WaistSNFormula"] = sRow["WaistSNFormula"];
                            tthRow["BoardSNFormula"] = sRow["BoardSNFormula"];
                            tthRow["FittingSNFormula"] = sRow["FittingSNFormula"];
                            tthRow["OtherSNFormula"] = sRow["OtherSNFormula"];
                            tblTargetSNFormula.Rows.Add(tthRow);
                        }
                        #endregion

                        #region 全局参数
                        // Every global parameter row is copied once per BOM with that BOM's header
                        // ID; for example, 2 selected BOMs and 3 rows in dv give 6 unit-formula
                        // rows.
                        foreach (DataRowView r in dv)
                        {
                            DataRow tRow = tblTargetCustomUnitFormula.NewRow();
                            tRow["BOMHeaderID"] = BOMToTransfer["BOMDoorHeaderID"];
                            tRow["UnitFormulaCode"] = r["FormulaCode"];
                            tRow["UnitFormulaName"] = r["FormulaName"];
                            tRow["UnitFormula"] = r["ParmFormula"];
                            tRow["DoorParmDBType"] = r["DoorParmDBType"];
                            tblTargetCustomUnitFormula.Rows.Add(tRow);
                        }
                        #endregion
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 根据传入的ID取得Item，并逐级添加其上级节点
        /// </summary>
        /// <param name="uid">节点ID</param>
        /// <param name="dataView_2">数据视图</param>
        /// <param name="setDataTable">返回信息</param>
        private void AddItemStructByParm(Int64 uid, DataView dataView_2, ref DataTable setDataTable)
        {
            // Recursion stops when the ID is not in the view or the parent ID is 0 or DBNull, so
            // the data's parent chain must end at one of those. For example, item 30 with parent
            // 12, whose parent is 0, adds rows 30 and 12.
            DataRow dr;
            Int64 pid;
            // This changes the RowFilter of the caller's shared view, so the view is left filtered
            // to the last ID visited.
            dataView_2.RowFilter = "fTVItemID=" + uid;
            if (dataView_2.Count > 0)
            {
                dr = ((DataRowView)dataView_2[0]).Row;
                pid = dr["fTVParentItemID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["fTVParentItemID"]);
            }
            else
                return;
            // An item already in setDataTable is not added again, but its parents are still
            // visited.
            if (setDataTable.Select("NCodeItemID=" + dr["fTVItemID"].ToString()).Length == 0)
            {
                DataRow drItemStr = setDataTable.NewRow();
                drItemStr["NCodeItemID"] = dr["fTVItemID"];
                drItemStr["ParentNCodeItemID"] = dr["fTVParentItemID"];
                drItemStr["NCodeName"] = dr["fTVItemName"];
                drItemStr["NCodeIsLeaf"] = dr["fTVNCodeIsLeaf"];
                setDataTable.Rows.Add(drItemStr);
            }
            // 存在上级节点时继续添加
            if (pid > 0)
            {
                AddItemStructByParm(pid, dataView_2, ref setDataTable);
            }
        }

        /// <summary>
        /// The label sits inside an ERPFlowIcon, so its Parent is the tile holding the menu data;
        /// any exception from opening the page is reported here, not thrown to the UI loop.
        /// </summary>
        private void erpBI_LabelText_Click(object sender, EventArgs e)
        {
            try
            {
                ERPFlowIcon erpBI = (sender as Label).Parent as ERPFlowIcon;
                ShowMenuPage(erpBI);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same path as the label click, started from the tile's picture box.
        /// </summary>
        private void erpBI_PicBox_Click(object sender, EventArgs e)
        {
            try
            {
                ERPFlowIcon erpBI = (sender as PictureBox).Parent as ERPFlowIcon;
                ShowMenuPage(erpBI);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Connect is called on every click, but the success message appears only when the previous
        /// state was not connected. An exception is swallowed and only clears isConnected, so the
        /// next success shows the message again.
        /// </summary>
        private void RAPIConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (rapiHelper == null)
                {
                    rapiHelper = new RAPIHelper();
                }
                rapiHelper.Connect();
                if (!isConnected)
                {
                    WinFunction.ShowNormalMessage("连接成功！");
                    isConnected = true;
                }
            }
            catch
            {
                isConnected = false;
            }
        }

        /// <summary>
        /// Hands the page prepared in ShowMenuPage to the tab host unless the page cancelled. The
        /// host is taken as this control's grandparent, so a BDMenu not placed two levels under a
        /// UIMenuTab gets a null and throws.
        /// </summary>
        private void menu_PageReady(object sender, UIReadyEventArgs e)
        {
            if (!e.UICancel)
                (this.Parent.Parent as UIMenuTab).TSShowMainPage(menuPage, true);
        }

        /// <summary>
        /// Always false; the setter ignores the value.
        /// </summary>
        public bool IsCurrentAppTab
        {
            get
            {
                return false;
            }
            set { }
        }
        public void Close()
        {
        }
        /// <summary>
        /// 指示当前对话框的大小是否自动调整。
        /// </summary>
        public bool DialogSizeAuto { get { return false; } set { } }
        /// <summary>
        /// 管理数据的UI对象，是否编辑了数据
        /// </summary>
        public bool IsDataDirty
        {
            // The menu edits no data, so it never reports unsaved changes.
            get { return false; }
        }
        public bool IsPageReady
        {
            get { return true; }
        }
        /// <summary>
        /// The event accessors below store handlers without a lock. Each one reads the current
        /// delegate, builds the combined or reduced delegate, and uses Interlocked.CompareExchange
        /// to store it only if the field is still unchanged, retrying otherwise, so concurrent add
        /// and remove calls do not lose handlers.
        /// </summary>
        private EventHandler _PageDataDirty;
        public event EventHandler PageDataDirty
        {
            add
            {
                EventHandler handler2;
                EventHandler handler = _PageDataDirty;
                    do
                    {
                        handler2 = handler;
                        EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                        handler = Interlocked.CompareExchange<EventHandler>(ref _PageDataDirty, handler3, handler2);
                    }
                    while (handler != handler2);

            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = _PageDataDirty;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref _PageDataDirty, handler3, handler2);
                }
                while (handler != handler2);

            }
        }
        /// <summary>
        /// Backing delegate for PageReady, kept with the same compare-and-retry accessors as
        /// _PageDataDirty.
        /// </summary>
        UIReadyEventHandler _PageReady;
        public event UIReadyEventHandler PageReady
        {
            add
            {
                UIReadyEventHandler handler2;
                UIReadyEventHandler handler = _PageReady;
                    do
                    {
                        handler2 = handler;
                        UIReadyEventHandler handler3 = (UIReadyEventHandler)Delegate.Combine(handler2, value);
                        handler = Interlocked.CompareExchange<UIReadyEventHandler>(ref _PageReady, handler3, handler2);
                    }
                    while (handler != handler2);
                
            }
            remove
            {
                UIReadyEventHandler handler2;
                UIReadyEventHandler handler = _PageReady;
                do
                {
                    handler2 = handler;
                    UIReadyEventHandler handler3 = (UIReadyEventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<UIReadyEventHandler>(ref _PageReady, handler3, handler2);
                }
                while (handler != handler2);
            }
        }
        /// <summary>
        /// Backing delegate for PageTitleChanged; the title below is fixed, so its setter keeps
        /// nothing.
        /// </summary>
        private EventHandler _PageTitleChanged;
        public bool PageReadyBindByShow
        {
            get { return true; }
            set { }
        }
        public string PageTitle
        {
            // Fixed title meaning system management menu; assignments are ignored.
            get { return "系统管理菜单"; }
            set { }
        }
        public event EventHandler PageTitleChanged
        {
            add
            {
                EventHandler handler2;
                EventHandler handler = _PageTitleChanged;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref _PageTitleChanged, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = _PageTitleChanged;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref _PageTitleChanged, handler3, handler2);
                }
                while (handler != handler2);
            }
        }
        public IPlugin Plugin
        {
            // This page provides no plugin.
            get { return null; }
        }
        public void PreShowPage()
        {
        }
        /// <summary>
        /// Backing delegate for SWClosePage, handled with the same compare-and-retry accessors.
        /// </summary>
        private EventHandler _SWClosePage;
        public event EventHandler SWClosePage
        {
            add
            {
                EventHandler handler2;
                EventHandler handler = _SWClosePage;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref _SWClosePage, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = _SWClosePage;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref _SWClosePage, handler3, handler2);
                }
                while (handler != handler2);
            }
        }
        public void ShortcutProcess(KeyEventArgs e)
        {
        }
        public void TSStyleChanged()
        {
        }
        /// <summary>
        /// 获取设置ITSPromptForm的点击坐标
        /// </summary>
        public Point PromptCellAddress
        {
            // Always Point.Empty; the setter ignores the value.
            get { return Point.Empty; }
            set { }
        }
        /// <summary>
        /// Backing delegate for PromptReturn, handled with the same compare-and-retry accessors.
        /// </summary>
        private PromptReturnEventHandler _PromptReturn;
        public event PromptReturnEventHandler PromptReturn
        {
            add
            {
                PromptReturnEventHandler handler2;
                PromptReturnEventHandler handler = _PromptReturn;
                do
                {
                    handler2 = handler;
                    PromptReturnEventHandler handler3 = (PromptReturnEventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<PromptReturnEventHandler>(ref _PromptReturn, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                PromptReturnEventHandler handler2;
                PromptReturnEventHandler handler = _PromptReturn;
                do
                {
                    handler2 = handler;
                    PromptReturnEventHandler handler3 = (PromptReturnEventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<PromptReturnEventHandler>(ref _PromptReturn, handler3, handler2);
                }
                while (handler != handler2);
            }
        }
        /// <summary>
        /// Used with WM_COPYDATA from ShowMenuPage; lParam is passed by reference so the struct is
        /// marshalled for the call.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd, uint Msg, int wParam, ref CopyDataStruct lParam);
        /// <summary>
        /// Returns 0 when no window matches, which ShowMenuPage treats as the process not running.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Field order matches the native COPYDATASTRUCT layout: a pointer-sized tag, a byte count,
        /// then the data pointer.
        /// </summary>
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// LPStr marshals the string as a null-terminated ANSI buffer, which is why cbData adds
            /// one to the byte length.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// 立即释放自身资源
        /// </summary>
        /// <remarks>业务方法中严禁使用</remarks>
        protected override void Dispose(bool disposing)
        {

            // Designer components are disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

        }

        #region Windows Form Designer generated code

        
        /// <summary>
        /// pnlButton fills the control and scrolls automatically, so stacked groups taller or wider
        /// than the control can still be reached.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.AutoScroll = true;
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(555, 358);
            this.pnlButton.TabIndex = 0;
            // 
            // BDMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlButton);
            this.Name = "BDMenu";
            this.Size = new System.Drawing.Size(555, 358);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Host panel for the menu groups; ApplicationPermissionWorker adds only non-empty groups
        /// to it.
        /// </summary>
        public System.Windows.Forms.Panel pnlButton;



        #endregion
    }
}
