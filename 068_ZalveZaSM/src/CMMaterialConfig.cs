/*
 * Hosts a material settings page whose tab strip switches between separate detail-query controls
 * for profiles, glass and parts. The controls are stacked in one fill panel, and the control for
 * the chosen tab is brought to front. InitUI builds the panels and tabs after InitializeComponent
 * has created pnlMain, and it creates the first tab's control at once; the other controls are
 * created the first time their tab is selected, in tabControl1_SelectedIndexChanged. The toolbar
 * buttons send Save, Delete, Forbid, UnForbid and Transfer to whichever control matches the
 * selected tab. The page also writes an Excel import template to the desktop, opens Excel files
 * for import, and offers a static check that reports items whose stock balance is not zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Drawing.Imaging;

using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.SM.Adapter;

using CYSAREX.Data.Contants;

namespace ZalveZa.SM
{
    /// <summary>
    /// 材料设置页面主UI类 
    /// </summary>
    public partial class CMMaterialConfig : UIPageBase
    {
        /// <summary>
        /// The values equal the positions at which InitUI inserts the tab pages, so the switch
        /// statements can compare tabControl1.SelectedIndex against them directly.
        /// </summary>
        private enum enMaterialType
        {
            Material = 0,
            Glass = 1,
            Parts = 2,
            Board = 3
        }
        /// <summary>
        /// The tab strip is created in InitUI rather than in the designer, so it is null until
        /// InitUI has run.
        /// </summary>
        private TabStripControl tabControl1;
        /// <summary>
        /// The titles are in the same order as the TabStripPage objects inserted at indexes 0, 1
        /// and 2, so each title lines up with its page.
        /// </summary>
        private List<string> lsTabPages;

        #region 控件定义
        private Panel pnlPageTitle;
        private Panel pnlQueryTitle;
        TabStripPage mTabMaterial;
        TabStripPage mTabGlass;
        TabStripPage mTabParts;
        TabStripPage mTabBoard;
        /// <summary>
        /// Set to the tab whose detail control was last brought to front.
        /// </summary>
        TabStripPage mTabSelected;
        /// <summary>
        /// Overwritten each time a detail control is built, so it holds only the parameters of the
        /// most recently created control.
        /// </summary>
        StringDict mParameters;
        /// <summary>
        /// The material control is created in InitUI. The glass, parts and board fields stay null
        /// until their tab is first selected, and that null value is what tells the selection
        /// handler to build them.
        /// </summary>
        private ZalveZa.SM.MaterialConfig.BDMaterialDetail_q mBDMaterialDetail_Query;
        private ZalveZa.SM.MaterialConfig.BDGlassDetail_q mBDGlassDetail_Query;
        private ZalveZa.SM.MaterialConfig.BDPartsDetail_q mBDPartsDetail_Query;
        private ZalveZa.SM.MaterialConfig.BDBoardDetail_q mBDBoardDetail_Query;
        private ZalveZa.UIControl.TSMovePanel tsMovePanel1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlCustomerTitle;
        private System.Windows.Forms.Label lblSelectItem;
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSImageButtonNew btnImport;
        private ZalveZa.Controls.TSImageButtonNew btnExportExcel;
        private ZalveZa.Controls.TSImageButtonNew btnTransferNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnForbidNew;
        private ZalveZa.Controls.TSImageButtonNew btnForbidNew;
        private ZalveZa.Controls.TSImageButtonNew btnSaveNew;
        private ZalveZa.Controls.TSImageButtonNew btnDeleteNew;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ZalveZa.Controls.TSImageButtonNew btnImportImg;
        #endregion

        /// <summary>
        /// The order matters here: InitializeComponent creates pnlMain and the buttons, and both
        /// InitUI and the handler wiring below use them. Running InitUI first would hit a null
        /// pnlMain.
        /// </summary>
        public CMMaterialConfig()
        {
            PreparePage(this);
            InitializeComponent();
            btnTurnLeft.Visible = false;
            btnTurnRight.Visible = false;
            InitUI();
            lblTitle.Text = "原材料";
            this.PageTitle = "";
            // These toolbar handlers are attached in code; btnImportImg is the only button whose
            // Click is attached inside InitializeComponent.
            btnSaveNew.Click += new System.EventHandler(btnSaveNew_Click);
            btnDeleteNew.Click += new System.EventHandler(btnDeleteNew_Click);
            btnForbidNew.Click += new System.EventHandler(btnForbidNew_Click);
            btnUnForbidNew.Click += new System.EventHandler(btnUnForbidNew_Click);
            btnExportExcel.Click += new System.EventHandler(btnExportExcel_Click);
            btnImport.Click += new System.EventHandler(btnImport_Click);
            btnTransferNew.Click += new System.EventHandler(btnTransferNew_Click);
        }

        /// <summary>
        /// Dispatches Save to the detail control of the selected tab, using the enMaterialType
        /// values as tab indexes.
        /// </summary>
        private void btnSaveNew_Click(object sender, EventArgs e)
        {
            try
            {
                string sMessage = string.Empty;
                switch (tabControl1.SelectedIndex)
                {
                    case (int)enMaterialType.Material:
                        // Only the material tab validates before saving. A non-empty check message
                        // is shown, and the save is skipped. If AdapterResult is not a
                        // BDMaterialDetail_Result, the "as" cast yields null, and the resulting
                        // exception is passed to DealWithError.
                        sMessage = (mBDMaterialDetail_Query.AdapterResult as BDMaterialDetail_Result).DetailResult.ItemSetting.GetCheckMessage();
                        if (!string.IsNullOrEmpty(sMessage))
                        {
                            WinFunction.ShowNormalMessage(sMessage);
                        }
                        else
                        {
                            mBDMaterialDetail_Query.PerformAction("btnSave");
                        }
                        break;
                    case (int)enMaterialType.Glass:
                        mBDGlassDetail_Query.PerformAction("btnSave");
                        break;
                    case (int)enMaterialType.Parts:
                        mBDPartsDetail_Query.PerformAction("btnSave");
                        break;
                    // The board index and any other index do nothing, so the click is silently
                    // ignored on those tabs.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same dispatch pattern as Save, but with no validation step; the command string
        /// "btnDelete" is handed to the selected control's PerformAction.
        /// </summary>
        private void btnDeleteNew_Click(object sender, EventArgs e)
        {
            try
            {
                switch (tabControl1.SelectedIndex)
                {
                    case (int)enMaterialType.Material:
                        mBDMaterialDetail_Query.PerformAction("btnDelete");
                        break;
                    case (int)enMaterialType.Glass:
                        mBDGlassDetail_Query.PerformAction("btnDelete");
                        break;
                    case (int)enMaterialType.Parts:
                        mBDPartsDetail_Query.PerformAction("btnDelete");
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

        /// <summary>
        /// Sends "btnForbid" to the detail control of the selected tab; indexes outside the three
        /// handled cases are ignored.
        /// </summary>
        private void btnForbidNew_Click(object sender, EventArgs e)
        {
            try
            {
                switch (tabControl1.SelectedIndex)
                {
                    case (int)enMaterialType.Material:
                        mBDMaterialDetail_Query.PerformAction("btnForbid");
                        break;
                    case (int)enMaterialType.Glass:
                        mBDGlassDetail_Query.PerformAction("btnForbid");
                        break;
                    case (int)enMaterialType.Parts:
                        mBDPartsDetail_Query.PerformAction("btnForbid");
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

        /// <summary>
        /// Sends "btnUnForbid" to the detail control of the selected tab; indexes outside the three
        /// handled cases are ignored.
        /// </summary>
        private void btnUnForbidNew_Click(object sender, EventArgs e)
        {
            try
            {
                switch (tabControl1.SelectedIndex)
                {
                    case (int)enMaterialType.Material:
                        mBDMaterialDetail_Query.PerformAction("btnUnForbid");
                        break;
                    case (int)enMaterialType.Glass:
                        mBDGlassDetail_Query.PerformAction("btnUnForbid");
                        break;
                    case (int)enMaterialType.Parts:
                        mBDPartsDetail_Query.PerformAction("btnUnForbid");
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

        /// <summary>
        /// 导出Excel导入模板到桌面
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The template is stored on the server as Base64 text and fetched through a view
                // query. If the view is empty, or its BDExportData column is empty, the method
                // shows a message and writes no file.
                DataView dvTemplate = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103400, "");
                if (dvTemplate.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("无法导出Excel模板，请与软件提供商联系！");
                    return;
                }
                // Only the first row of the view is read; any further rows are ignored.
                string sData = dvTemplate[0]["BDExportData"].ToString();
                if (sData == "")
                {
                    WinFunction.ShowNormalMessage("无法导出Excel模板，请与软件提供商联系！");
                    return;
                }
                string sPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                string sFileName = "杜特门窗大师傅原材料Excel导入模板.xls";
                // Picks the first free name on the desktop. For example, if the base name and the
                // base name with 1 both exist, the loop tries 1, then 2, and stops on the base
                // name followed by 2 with the .xls extension.
                int index = 1;
                while (File.Exists(sPath + "\\" + sFileName))
                {
                    sFileName = "杜特门窗大师傅原材料Excel导入模板" + index + ".xls";
                    index++;
                }
                using (FileStream fs = new FileStream(sPath + "\\" + sFileName, FileMode.Create))
                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    // The Base64 text is decoded into raw bytes and written as is. Text that is
                    // not valid Base64 throws a FormatException, which reaches DealWithError.
                    bw.Write(Convert.FromBase64String(sData));
                }
                if (WinFunction.ShowConfirmMessage("成功生成Excel模板文件！文件路径：\n" + sPath + "\\" + sFileName + "\n是否现在打开该文件？") == DialogResult.Yes)
                {
                    // Process.Start on a file path opens the file with the program associated with
                    // .xls.
                    System.Diagnostics.Process.Start(sPath + "\\" + sFileName);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 从Excel导入数据
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string sFileName = openFileDialog1.FileName;
                    DataSet dsExcel;
                    // The import helper fills dsExcel through an out parameter. A null result ends
                    // the click with no message, and a DataSet with zero tables also shows
                    // nothing.
                    ZalveZa.SM.MaterialConfig.BDImportExcel.StartImportExcelDB(sFileName, out dsExcel);
                    if (dsExcel == null)
                        return;
                    if (dsExcel.Tables.Count > 0)
                    {
                        // The preview dialog receives both the parsed data and the source path.
                        RequestPage.ShowDialogPage(new ZalveZa.SM.MaterialConfig.frmExcelDataSource(dsExcel, sFileName));
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Unlike the other action buttons, this one selects the control by comparing SelectedTab
        /// with the stored tab objects. There is no board branch, so Transfer does nothing on any
        /// other tab.
        /// </summary>
        private void btnTransferNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == mTabMaterial)
                {
                    mBDMaterialDetail_Query.TransferItemSeries();
                }
                else if (tabControl1.SelectedTab == mTabGlass)
                {
                    mBDGlassDetail_Query.TransferItemSeries();
                }
                else if (tabControl1.SelectedTab == mTabParts)
                {
                    mBDPartsDetail_Query.TransferItemSeries();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Creates each detail control the first time its tab is selected and then only brings it
        /// to front. Because every control is added to the same pnlPageTitle, controls built
        /// earlier stay in the panel behind the current one, keeping their state.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (tabControl1.SelectedIndex)
                {
                    case (int)enMaterialType.Material:
                        mTabSelected = mTabMaterial;
                        if (mBDMaterialDetail_Query == null)
                        {
                            // The NotaryOfficeApp client flag selects a different business object
                            // id for the same control type. The same choice is made in InitUI, so
                            // the material control is built with matching parameters on either
                            // path.
                            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.NotaryOfficeApp)
                            {
                                mParameters = InitUIParameters("10284");
                            }
                            else
                            {
                                mParameters = InitUIParameters("10130");
                            }
                            mBDMaterialDetail_Query = new ZalveZa.SM.MaterialConfig.BDMaterialDetail_q(mParameters);
                            mBDMaterialDetail_Query.PreShowPage();
                            mBDMaterialDetail_Query.Dock = DockStyle.Fill;
                            // The control is docked to fill the shared panel, so whichever control
                            // is front-most covers the others completely.
                            pnlPageTitle.Controls.Add(mBDMaterialDetail_Query);
                            mTabMaterial.BindControl(mBDMaterialDetail_Query);
                        }
                        mBDMaterialDetail_Query.BringToFront();
                        break;
                    case (int)enMaterialType.Glass:
                        mTabSelected = mTabGlass;
                        if (mBDGlassDetail_Query == null)
                        {
                            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.NotaryOfficeApp)
                            {
                                mParameters = InitUIParameters("10285");
                            }
                            else
                            {
                                mParameters = InitUIParameters("10131");
                            }
                            mBDGlassDetail_Query = new ZalveZa.SM.MaterialConfig.BDGlassDetail_q(mParameters);
                            mBDGlassDetail_Query.PreShowPage();
                            mBDGlassDetail_Query.Dock = DockStyle.Fill;
                            pnlPageTitle.Controls.Add(mBDGlassDetail_Query);
                            mTabGlass.BindControl(mBDGlassDetail_Query);
                        }
                        mBDGlassDetail_Query.BringToFront();
                        break;
                    case (int)enMaterialType.Parts:
                        mTabSelected = mTabParts;
                        if (mBDPartsDetail_Query == null)
                        {
                            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.NotaryOfficeApp)
                            {
                                mParameters = InitUIParameters("10286");
                            }
                            else
                            {
                                mParameters = InitUIParameters("10132");
                            }
                            mBDPartsDetail_Query = new ZalveZa.SM.MaterialConfig.BDPartsDetail_q(mParameters);
                            mBDPartsDetail_Query.PreShowPage();
                            mBDPartsDetail_Query.Dock = DockStyle.Fill;
                            pnlPageTitle.Controls.Add(mBDPartsDetail_Query);
                            mTabParts.BindControl(mBDPartsDetail_Query);
                        }
                        mBDPartsDetail_Query.BringToFront();
                        break;
                    // Follows the same create-once pattern as the other tabs, but uses one
                    // business object id regardless of the client flag.
                    case (int)enMaterialType.Board:
                        mTabSelected = mTabBoard;
                        if (mBDBoardDetail_Query == null)
                        {
                            mParameters = InitUIParameters("10134");
                            mBDBoardDetail_Query = new ZalveZa.SM.MaterialConfig.BDBoardDetail_q(mParameters);
                            mBDBoardDetail_Query.PreShowPage();
                            mBDBoardDetail_Query.Dock = DockStyle.Fill;
                            pnlPageTitle.Controls.Add(mBDBoardDetail_Query);
                            mTabBoard.BindControl(mBDBoardDetail_Query);
                        }
                        mBDBoardDetail_Query.BringToFront();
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

        /// <summary>
        /// Runs the base preparation, then raises the page-ready notification with fresh, empty
        /// event arguments, so listeners are told only after the base work is done.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            OnPageReady(args);
        }

        /// <summary>
        /// Builds a 31-pixel tab header docked to the top of pnlMain and a fill panel below it that
        /// hosts the detail controls.
        /// </summary>
        private void InitUI()
        {
            pnlPageTitle = new Panel();
            pnlQueryTitle = new Panel();
            pnlQueryTitle.Height = 31;
            pnlMain.Controls.Add(pnlQueryTitle);
            pnlQueryTitle.Dock = DockStyle.Top;
            pnlQueryTitle.BringToFront();
            pnlMain.Controls.Add(pnlPageTitle);
            pnlPageTitle.Dock = DockStyle.Fill;
            // WinForms docks controls from the back of the z-order to the front. Bringing the fill
            // panel to front after the top panel makes it take only the space left below the
            // header.
            pnlPageTitle.BringToFront();

            tabControl1 = new TabStripControl();
            pnlQueryTitle.Controls.Add(tabControl1);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.ShowCloseButton = false;
            tabControl1.BackColor = Color.FromArgb(226, 244, 254);
            lsTabPages = new List<string>();
            lsTabPages.Add(".    型材(铝材)    .");
            lsTabPages.Add(".    玻璃(板材)    .");
            lsTabPages.Add(".   配件及辅助料   .");
            // The tab strip gets its titles from this list, which must be assigned before the
            // pages are inserted below.
            tabControl1.TabTitles = lsTabPages;
            tabControl1.BringToFront();

            #region 初始数据

            mTabMaterial = new TabStripPage(".    型材(铝材)    .");
            mTabMaterial.Name = "Material";

            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.NotaryOfficeApp)
            {
                mParameters = InitUIParameters("10284");
            }
            else
            {
                mParameters = InitUIParameters("10130");
            }

            // The material control is built immediately, because the first tab is shown on load
            // and its selection event is never handled; see the subscription below.
            mBDMaterialDetail_Query = new ZalveZa.SM.MaterialConfig.BDMaterialDetail_q(mParameters);
            mBDMaterialDetail_Query.PreShowPage();
            mBDMaterialDetail_Query.Dock = DockStyle.Fill;
            pnlPageTitle.Controls.Add(mBDMaterialDetail_Query);
            mTabMaterial.BindControl(mBDMaterialDetail_Query);
            // The insert positions 0, 1 and 2 must match the Material, Glass and Parts values of
            // enMaterialType, or the switch statements would act on the wrong control.
            tabControl1.TabPages.Insert(0, mTabMaterial);
            mTabSelected = mTabMaterial;
            mBDMaterialDetail_Query.BringToFront();

            mTabGlass = new TabStripPage(".    玻璃(板材)    .");
            mTabGlass.Name = "Glass";
            tabControl1.TabPages.Insert(1, mTabGlass);

            mTabParts = new TabStripPage(".   配件及辅助料   .");
            mTabParts.Name = "Parts";
            tabControl1.TabPages.Insert(2, mTabParts);

            // The index is set before the handler is attached, so this assignment cannot run
            // tabControl1_SelectedIndexChanged. The material control above is already built and in
            // front.
            tabControl1.SelectedIndex = 0;
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);

            #endregion
        }

        /// <summary>
        /// 初始化UI和Parameter
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private StringDict InitUIParameters(string sParam)
        {
            // Each call returns a new dictionary holding the business object id and the add page
            // status, so controls never share one parameter object.
            StringDict dict = new StringDict();
            dict.Add("_BizObjID", sParam);
            dict.Add("_PageStatus", "_Add");
            return dict;
        }

        /// <summary>
        /// 检查库存
        /// </summary>
        /// <param name="lsSelected"></param>
        /// <returns></returns>
        public static bool CheckStock(List<DataRow> lsSelected)
        {
            // Returns true when the caller should stop: either stock blocks the action, or the
            // user declined the confirmation. Returns false when the action may go ahead, which
            // includes a null list, a list with no parseable ids, no matching balances, or the
            // user answering Yes.
            if (lsSelected == null)
                return false;
            StringBuilder sbItems = new StringBuilder();
            // The id list always starts with 0, so each real id is appended with a leading comma.
            // For example, ids 12 and 34 give "0,12,34".
            sbItems.Append("0");
            Dictionary<string, string> dicItemNCode = new Dictionary<string, string>(0);
            foreach (DataRow dr in lsSelected)
            {
                long itemId;
                // Rows whose NCodeItemID is DBNull or does not parse as a long are skipped
                // entirely, so only numeric values reach the SQL text.
                if (dr["NCodeItemID"] != DBNull.Value && long.TryParse(dr["NCodeItemID"].ToString(), out itemId))
                {
                    sbItems.AppendFormat(",{0}", itemId);
                    // A duplicate id is still appended to the SQL list, but only its first row
                    // supplies the display text "name[code]", with trailing spaces trimmed from
                    // both parts.
                    if (!dicItemNCode.ContainsKey(dr["NCodeItemID"].ToString()))
                    {
                        dicItemNCode.Add(dr["NCodeItemID"].ToString(), string.Format("{0}[{1}]", dr["NCodeName"].ToString().TrimEnd(), dr["NCode"].ToString().TrimEnd()));
                    }
                }
            }
            //要禁用、删除、设为优选项目的ID列表存在非零结余库存，则不允许
            long allow = 0;
            // When no row yielded an id, the database is not queried and the method returns false.
            if (dicItemNCode.Count > 0)
            {
                DataView dv = QueryStockBal(sbItems.ToString());

                if (dv.Count > 0)
                {
                    StringBuilder sbError = new StringBuilder();
                    // The AllowForbidWhenInStock setting is read into allow, which starts at 0.
                    // Only the value 1 turns the check into a confirmation; any other value blocks
                    // the action.
                    ZalveZa.AppConfig.Settings.GetConfigValue("AllowForbidWhenInStock", ref allow);
                    if (allow == 1)
                    {
                        sbError.Append("以下物料的库存结余数不为0,是否继续禁用?\n\n");
                    }
                    else
                    {
                        sbError.Append("以下物料的库存结余数不为0,不允许禁用!\n\n");
                    }
                    // Lists only the returned ids that were also collected from the selected rows,
                    // one "name[code]" per line under the heading.
                    foreach (DataRowView drv in dv)
                    {
                        if (dicItemNCode.ContainsKey(drv["ItemNCodeID"].ToString()))
                        {
                            sbError.AppendFormat("{0}\n", dicItemNCode[drv["ItemNCodeID"].ToString()]);
                        }
                    }
                    if (allow == 1)
                    {
                        // Answering Yes falls through to return false, so the action goes ahead
                        // despite the non-zero balance.
                        if (WinFunction.ShowConfirmMessage(sbError.ToString()) != DialogResult.Yes)
                        {
                            return true;
                        }
                    }
                    else  //如果不允许进行操作,则给出提示
                    {
                        // When the setting does not allow the action, the listed items are shown
                        // as an error and true is returned, with no chance to continue.
                        WinFunction.ShowErrorMessage(sbError.ToString());
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        private static DataView QueryStockBal(string sItemID)
        {
            // Returns each distinct ItemNCodeID in the given comma-separated list that has a
            // non-zero PureQtyBal or SndPureQtyBal in IMBalWarehouse. An id appears once, even if
            // it has several warehouse rows.
            string strSQL = string.Format(@"
select  distinct(ItemNCodeID)
from    dbo.IMBalWarehouse
where   (PureQtyBal <> 0 or SndPureQtyBal <> 0) and ItemNCodeID in ({0})",
                                sItemID);
            int error = 0;
            enDataProxyError errorclass = 0;
            string message = "";
            int count = 0;
            // DirectQuery reports its outcome through the ref error, error class, message and
            // count variables; all of them are set to neutral values before the call.
            System.Data.DataView tables = ZalveZa.Data.WSSynCaller.DirectQuery(strSQL, "", ref error, ref errorclass, ref message, ref count);
            // The error values from the call are handed to ParseDBReturn before the view is
            // returned to the caller.
            WinFunction.ParseDBReturn(error, errorclass, message);
            return tables;
        }

        private void btnImportImg_Click(object sender, EventArgs e)
        {
            try
            {
                ZalveZa.SM.MaterialConfig.frmImportMaterialImg frmImg;
                // The image import form receives the raw selected tab index, so it depends on the
                // same index order as enMaterialType.
                frmImg = new ZalveZa.SM.MaterialConfig.frmImportMaterialImg(tabControl1.SelectedIndex);

                RequestPage.ShowDialogPage(frmImg);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 释放和清理UI资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer component container when it exists, and always calls the base
            // class so the control's own resources are released as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Designer layout: a 74-pixel title strip with the fixed buttons is docked to the top,
        /// above pnlMain. The Excel file dialog filter limits import to .xls and .xlsx files.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMMaterialConfig));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlCustomerTitle = new System.Windows.Forms.Panel();
            this.lblSelectItem = new System.Windows.Forms.Label();
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnImport = new ZalveZa.Controls.TSImageButtonNew();
            this.btnExportExcel = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTransferNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnForbidNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnForbidNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSaveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDeleteNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnImportImg = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlCustomerTitle.SuspendLayout();
            this.pnlButtonNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 74);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1075, 514);
            this.pnlMain.TabIndex = 11;
            // 
            // pnlCustomerTitle
            // 
            this.pnlCustomerTitle.BackColor = System.Drawing.Color.FromArgb(238, 243, 249);
            this.pnlCustomerTitle.Controls.Add(this.lblSelectItem);
            this.pnlCustomerTitle.Controls.Add(this.pnlButtonNew);
            this.pnlCustomerTitle.Controls.Add(this.lblTitle);
            this.pnlCustomerTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCustomerTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlCustomerTitle.Name = "pnlCustomerTitle";
            this.pnlCustomerTitle.Size = new System.Drawing.Size(1075, 74);
            this.pnlCustomerTitle.TabIndex = 10;
            // 
            // lblSelectItem
            // 
            this.lblSelectItem.AutoSize = true;
            this.lblSelectItem.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectItem.Location = new System.Drawing.Point(114, 17);
            this.lblSelectItem.Name = "lblSelectItem";
            this.lblSelectItem.Size = new System.Drawing.Size(0, 14);
            this.lblSelectItem.TabIndex = 1;
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.FromArgb(238, 243, 249);
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.btnImport);
            this.pnlButtonNew.Controls.Add(this.btnImportImg);
            this.pnlButtonNew.Controls.Add(this.btnExportExcel);
            this.pnlButtonNew.Controls.Add(this.btnTransferNew);
            this.pnlButtonNew.Controls.Add(this.btnUnForbidNew);
            this.pnlButtonNew.Controls.Add(this.btnForbidNew);
            this.pnlButtonNew.Controls.Add(this.btnSaveNew);
            this.pnlButtonNew.Controls.Add(this.btnDeleteNew);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtonNew.Location = new System.Drawing.Point(108, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(967, 74);
            this.pnlButtonNew.TabIndex = 15;
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.ButtomText = "";
            this.btnImport.ButtonStyle = 0;
            this.btnImport.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnImport.DropDown = false;
            this.btnImport.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.ItemCollection = null;
            this.btnImport.Items = null;
            this.btnImport.Location = new System.Drawing.Point(390, 10);
            this.btnImport.MenuItems = null;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(126, 58);
            this.btnImport.TabIndex = 39;
            this.btnImport.UseVisualStyleBackColor = false;
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.BackColor = System.Drawing.Color.Transparent;
            this.btnExportExcel.ButtomText = "";
            this.btnExportExcel.ButtonStyle = 0;
            this.btnExportExcel.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnExportExcel.DropDown = false;
            this.btnExportExcel.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.ItemCollection = null;
            this.btnExportExcel.Items = null;
            this.btnExportExcel.Location = new System.Drawing.Point(299, 10);
            this.btnExportExcel.MenuItems = null;
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(83, 58);
            this.btnExportExcel.TabIndex = 38;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            // 
            // btnTransferNew
            // 
            this.btnTransferNew.BackColor = System.Drawing.Color.Transparent;
            this.btnTransferNew.ButtomText = "";
            this.btnTransferNew.ButtonStyle = 0;
            this.btnTransferNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnTransferNew.DropDown = false;
            this.btnTransferNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnTransferNew.Image = ((System.Drawing.Image)(resources.GetObject("btnTransferNew.Image")));
            this.btnTransferNew.ItemCollection = null;
            this.btnTransferNew.Items = null;
            this.btnTransferNew.Location = new System.Drawing.Point(244, 10);
            this.btnTransferNew.MenuItems = null;
            this.btnTransferNew.Name = "btnTransferNew";
            this.btnTransferNew.Size = new System.Drawing.Size(48, 58);
            this.btnTransferNew.TabIndex = 37;
            this.btnTransferNew.Text = "tsImageButtonNew1";
            this.btnTransferNew.UseVisualStyleBackColor = true;
            // 
            // btnUnForbidNew
            // 
            this.btnUnForbidNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnForbidNew.ButtomText = "";
            this.btnUnForbidNew.ButtonStyle = 0;
            this.btnUnForbidNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnUnForbidNew.DropDown = false;
            this.btnUnForbidNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnUnForbidNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnForbidNew.Image")));
            this.btnUnForbidNew.ItemCollection = null;
            this.btnUnForbidNew.Items = null;
            this.btnUnForbidNew.Location = new System.Drawing.Point(180, 10);
            this.btnUnForbidNew.MenuItems = null;
            this.btnUnForbidNew.Name = "btnUnForbidNew";
            this.btnUnForbidNew.Size = new System.Drawing.Size(58, 58);
            this.btnUnForbidNew.TabIndex = 36;
            this.btnUnForbidNew.Text = "tsImageButtonNew1";
            this.btnUnForbidNew.UseVisualStyleBackColor = true;
            // 
            // btnForbidNew
            // 
            this.btnForbidNew.BackColor = System.Drawing.Color.Transparent;
            this.btnForbidNew.ButtomText = "";
            this.btnForbidNew.ButtonStyle = 0;
            this.btnForbidNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnForbidNew.DropDown = false;
            this.btnForbidNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnForbidNew.Image = ((System.Drawing.Image)(resources.GetObject("btnForbidNew.Image")));
            this.btnForbidNew.ItemCollection = null;
            this.btnForbidNew.Items = null;
            this.btnForbidNew.Location = new System.Drawing.Point(126, 10);
            this.btnForbidNew.MenuItems = null;
            this.btnForbidNew.Name = "btnForbidNew";
            this.btnForbidNew.Size = new System.Drawing.Size(48, 58);
            this.btnForbidNew.TabIndex = 35;
            this.btnForbidNew.Text = "tsImageButtonNew1";
            this.btnForbidNew.UseVisualStyleBackColor = true;
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveNew.ButtomText = "";
            this.btnSaveNew.ButtonStyle = 0;
            this.btnSaveNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnSaveNew.DropDown = false;
            this.btnSaveNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnSaveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveNew.Image")));
            this.btnSaveNew.ItemCollection = null;
            this.btnSaveNew.Items = null;
            this.btnSaveNew.Location = new System.Drawing.Point(18, 10);
            this.btnSaveNew.MenuItems = null;
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(48, 58);
            this.btnSaveNew.TabIndex = 28;
            this.btnSaveNew.Text = "tsImageButtonNew1";
            this.btnSaveNew.UseVisualStyleBackColor = true;
            // 
            // btnDeleteNew
            // 
            this.btnDeleteNew.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteNew.ButtomText = "";
            this.btnDeleteNew.ButtonStyle = 0;
            this.btnDeleteNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnDeleteNew.DropDown = false;
            this.btnDeleteNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnDeleteNew.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNew.Image")));
            this.btnDeleteNew.ItemCollection = null;
            this.btnDeleteNew.Items = null;
            this.btnDeleteNew.Location = new System.Drawing.Point(72, 10);
            this.btnDeleteNew.MenuItems = null;
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
            this.btnDeleteNew.TabIndex = 32;
            this.btnDeleteNew.Text = "tsImageButtonNew1";
            this.btnDeleteNew.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(624, -4);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 13;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, -4);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 12;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(65, 125, 208);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(108, 74);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "标题";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Excel(*.xls,*.xlsx)|*.xls;*.xlsx";
            // 
            // btnImportImg
            // 
            this.btnImportImg.BackColor = System.Drawing.Color.Transparent;
            this.btnImportImg.ButtomText = "";
            this.btnImportImg.ButtonStyle = 0;
            this.btnImportImg.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnImportImg.DropDown = false;
            this.btnImportImg.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnImportImg.Image = ((System.Drawing.Image)(resources.GetObject("btnImportImg.Image")));
            this.btnImportImg.ItemCollection = null;
            this.btnImportImg.Items = null;
            this.btnImportImg.Location = new System.Drawing.Point(522, 10);
            this.btnImportImg.MenuItems = null;
            this.btnImportImg.Name = "btnImportImg";
            this.btnImportImg.Size = new System.Drawing.Size(83, 58);
            this.btnImportImg.TabIndex = 38;
            this.btnImportImg.UseVisualStyleBackColor = true;
            this.btnImportImg.Click += new System.EventHandler(this.btnImportImg_Click);
            // 
            // CMMaterialConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlCustomerTitle);
            this.Name = "CMMaterialConfig";
            this.Size = new System.Drawing.Size(1075, 588);
            this.pnlCustomerTitle.ResumeLayout(false);
            this.pnlCustomerTitle.PerformLayout();
            this.pnlButtonNew.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
