/*
 * Handles the stock bill page's toolbar and navigation actions. The Excel template action reads a
 * Base64 template from the data channel and writes it to a new file on the desktop. When inventory
 * check rows are showing, it fills that file with them and then offers to open it. Page readiness
 * wires the stock main page's Excel-load and cell-formatting handlers and starts on the material
 * item type, while the left-bar switch passes the current item type to each right-side page. The
 * check, print, refresh and daily-report buttons run a lookup or print on the stock main page
 * where they have one, then record a user action log whose IDs depend on the item type and, for
 * checks, the simple-bill permission.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZalveZa.IM;
using ZalveZa.IM.Enums;
using ZalveZa.IM.PageContrib;
using ZalveZa.IM.UISupplyMgr;
using ZalveZa.Libraries;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.BaseType.Enums;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;
using ZalveZa.IM.UISupplyMgr.IMBaseInfo;
using ZalveZa.AppShop;
using ZalveZa.RegTem;
using ZalveZa.IM.UISupplyMgr.IMPrivateDataMgr;
using ZalveZa.DataBase;

using ZalveZa.IM.UISupplyMgr.IMSupplyCustomer;
using ZalveZa.IM.PageLib;

using ZalveZa.IM.ExcelImportStock;

#pragma warning disable 618

namespace ZalveZa.IM
{
    public partial class IMStockBillManager_q : UIPageBase
    {
        #region private methods
        #region Excel导出

        /// <summary>
        /// Excel导入模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveExcelModBut_Click(object sender, EventArgs e)
        {
            // Any exception from fetching the template, writing the file, filling the Excel sheet
            // or launching the viewer is shown through ShowExceptionFormat and does not leave the
            // click handler.
            try
            {
                string excelFilePath = string.Empty;
                // The template file is always written to the current user's desktop folder.
                string strAllFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                DataView dv = new DataView();

                string excelFileName = "示例库存盘点表Excel导入模板.xls";

                #region 获取要导入的模板
                // Fetches the stored template for id 1103400 with an empty second argument; the
                // result is cast to DataView and only the first row's BDExportData column is read.
                dv = (DataView)IMExcelDataManagerChannelHelper.ExportTemplateData(1103400, "");
                if (dv.Count > 0)//从数据库中取数据
                {
                    string templateData = dv[0]["BDExportData"].ToString();
                    // The column holds the template as Base64 text; an empty value is handled like
                    // a missing row, showing the error and returning before any file is created.
                    if (templateData != "")
                    {
                        #region 生成文件
                        // Picks a name that is not yet taken: if the base name and the name with
                        // suffix 1 both exist on the desktop, the loop tries 1, then 2, and stops
                        // at the suffix 2 name, so no existing file is overwritten.
                        int index = 1;
                        while (File.Exists(strAllFilePath + "\\" + excelFileName))
                        {
                            excelFileName = "示例库存盘点表Excel导入模板" + index + ".xls";
                            index++;
                        }
                        excelFilePath = strAllFilePath + "\\" + excelFileName;

                        // FileMode.Create would truncate an existing file, but the loop above
                        // guarantees a new path; the using blocks close the stream before the
                        // Excel writer below opens the same path.
                        using (FileStream fs = new FileStream(excelFilePath, FileMode.Create))
                        using (BinaryWriter bw = new BinaryWriter(fs))
                        {
                            bw.Write(Convert.FromBase64String(templateData));
                        }
                        #endregion
                    }
                    else
                    {
                        UIMessageBoxExport.Error("获取不到Excel模板，请与客服人员联系！");
                        return;
                    }
                }
                else
                {
                    UIMessageBoxExport.Error("获取不到Excel模板，请与客服人员联系！");
                    return;
                }
                #endregion

                #region 保存生成的文件
                // The saved template is filled with the current inventory check rows only when the
                // grid exists, its DataView has rows and the stock page is not in two-dimension
                // mode; otherwise the file stays the plain template.
                if (this.m_TsInventryCheckData != null
                    && ((DataView)this.m_TsInventryCheckData.DataSource).Count != 0
                    && m_frmStockMain.DemensType != DimenType.TwainDimenType)
                {
                    // An item type other than the three cases leaves this empty, and the empty
                    // string is still passed to the Excel writer.
                    string CurrentItemType = string.Empty;  //当前窗体添加的多项目类型
                    switch (m_frmStockMain.ItemButtonType)
                    {
                        case ItemButtonType.MeterialItem:
                            CurrentItemType = "型材";
                            break;
                        case ItemButtonType.GlassItem:
                            CurrentItemType = "玻璃";
                            break;
                        case ItemButtonType.FittingsItem:
                            CurrentItemType = "配件";
                            break;
                    }
                    IMImportExcelBD.StockCheckDataToExcel(CurrentItemType, (DataView)this.m_TsInventryCheckData.DataSource, excelFilePath);
                }
                #endregion

                //预览Excel
                if (UIMessageBoxExport.Question("成功生成Excel模板文件！文件路径：\n" + strAllFilePath + "\\" + excelFileName + "\n是否现在打开该文件？") == DialogResult.Yes)
                {
                    // Opens the file with the shell's default program for .xls; the path is
                    // rebuilt from the same folder and final name, so it equals excelFilePath.
                    System.Diagnostics.Process.Start(strAllFilePath + "\\" + excelFileName);
                }
            }
            catch (Exception ex)
            {
                ShowExceptionFormat(ex);
            }
        }
        #endregion
        #endregion

        #region 界面调用
        public override void PreShowPage()
        {
            // Base preparation runs first, and only then is the page-ready notification raised
            // with fresh event args.
            base.PreShowPage();

            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        #endregion

        #region 办公文件

        #region 私有

        private void PageReadyHandler(object sender, EventArgs e)
        {
            // The current page instance is set up before any handler is attached to
            // m_frmStockMain.
            this.CurrentPageInstance();

            m_frmStockMain.LoadExcelBtnHandler(new EventHandler(m_frmStockMain_LoadExcelBtnHandler));
            m_frmStockMain.InventryCheckCellFormatingHandler(new DataGridViewCellFormattingEventHandler(this.IMStockBillManager_q_CellFormatting));

            // The LoadExcelBut click handler is attached only when the simple-bill permission is
            // on.
            if (AppShop.ApplicationPermission.App_SimpleBill)
            {
                this.LoadExcelBut.Click += new EventHandler(LoadExcelBut_LoadBtnHander);
            }
            // The first-load flag is set before the left page loads the material type, so that
            // load already sees it as true.
            m_frmStockMain.mbMeretialFristLoad = true;
            m_leftPage.LoadItemButtonType(ItemButtonType.MeterialItem);
        }

        #region 左侧切换
        private void LeftBar_Click(object sender, EventArgs e)
        {
            try
            {
                // The three right-side pages receive the item type first, then the stock main page
                // copies the left page's class flag before loading the same type, refreshing and
                // showing.
                m_frmRightOutStockMange.LoadItemButtonType(m_frmStockMain.ItemButtonType);
                m_framiscinManager.LoadItemButtonType(m_frmStockMain.ItemButtonType);
                m_frmRightIntransitMange.LoadItemButtonType(m_frmStockMain.ItemButtonType);
                m_frmStockMain.CurrentItemClassflag = m_leftPage.CurrentItemClassflag;
                m_frmStockMain.LoadItemButtonType(m_frmStockMain.ItemButtonType);
                m_frmStockMain.RefreshData();
                m_frmStockMain.Show();
            }
            catch (Exception ex)
            {
                ShowExceptionFormat(ex);
            }
        }
        #endregion

        #region 检查库存
        /// <summary>
        /// 检查库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // These defaults apply when the item type matches no case: the menu name stays
                // unresolved, the BizObjID is 10159 and itemType is "1".
                string extraBillMenu = "供应链_仓库管理";
                string CurrentBizObjID = "10159";
                string itemType = "1";

                switch (m_frmStockMain.ItemButtonType)
                {
                    case ItemButtonType.MeterialItem:
                        {
                            extraBillMenu = (string)LibHelper.GetMemberAccess(extraBillMenu, "");
                            // Each case resolves the menu name through GetMemberAccess; with
                            // simple-bill permission, material, glass and fittings use 12423,
                            // 12425 and 12427, and without it 10159, 11066 and 11067.
                            CurrentBizObjID = AppShop.ApplicationPermission.App_SimpleBill ? "12423" : "10159";
                            itemType = "1";
                            break;
                        }
                    case ItemButtonType.GlassItem:
                        {
                            extraBillMenu = (string)LibHelper.GetMemberAccess(extraBillMenu, "");
                            CurrentBizObjID = AppShop.ApplicationPermission.App_SimpleBill ? "12425" : "11066";
                            itemType = "2";
                            break;
                        }
                    case ItemButtonType.FittingsItem:
                        {
                            extraBillMenu = (string)LibHelper.GetMemberAccess(extraBillMenu, "");
                            CurrentBizObjID = AppShop.ApplicationPermission.App_SimpleBill ? "12427" : "11067";
                            itemType = "3";
                            break;
                        }
                }

                // The lookup runs before logging, so if it throws, the catch shows the error and
                // no log entry is written.
                this.m_frmStockMain.LookUpCheck("A7300_ViewOutStockList");

                // The log arguments are alternating key/value pairs; StockInOutMode is always "2"
                // here.
                AccessP.RecordUserActionLog(38004.ToString(),
                    new string[] { "_BizObjID", CurrentBizObjID, "_ModuleLog", extraBillMenu, 
                    "ItemType", itemType, "StockInOutMode", "2" });
            }
            catch (Exception ex)
            {
                ShowExceptionFormat(ex);
            }
        }

        #endregion

        #region 单据打印
        private void PrintSheetBut_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing runs before logging, so a failed print skips the log entry.
                this.m_frmStockMain.PrintTotalInventoryCheck(this.m_frmStockMain.ItemButtonType);

                string extraBillMenu = "供应链_仓库管理";
                extraBillMenu = (string)LibHelper.GetMemberAccess(extraBillMenu, "");
                // The BizObjID is the value of ClientHelpers.GetConst(424) cast to string, and
                // ButtonType is the enum's name, for example "GlassItem".
                AccessP.RecordUserActionLog(38012.ToString(),
                                    new string[] { "_BizObjID", (string)ZalveZa.PageCommon.ClientHelpers.GetConst(424), "_ModuleLog",
                                    extraBillMenu, "ButtonType", m_frmStockMain.ItemButtonType.ToString() });

            }
            catch (Exception ex)
            {
                ShowExceptionFormat(ex);
            }
        }
        #endregion 

        #region 局部刷新

        /// <summary>
        /// 局部刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchBtn_Click(object sender, EventArgs e)
        {
            try
            {

                // The handler only writes a log entry; 38011 and "426" are used in every case
                // except glass items in multiple-dimension mode, which log 38023 with "11133".
                int type = 38011;
                string CurrentBizObjID = "426";

                if (m_frmStockMain.DemensType == DimenType.MultipleDimenType)
                {
                    switch (m_frmStockMain.ItemButtonType)
                    {
                        case ItemButtonType.GlassItem:
                            type = 38023;
                            CurrentBizObjID = "11133";
                            break;
                    }
                }
                string extraBillMenu = "供应链_仓库管理";
                // Here the menu name is resolved for every item type, with no dependence on a
                // switch case.
                extraBillMenu = (string)LibHelper.GetMemberAccess(extraBillMenu, "");
                AccessP.RecordUserActionLog(type.ToString(),
                                    new string[] { "_BizObjID", CurrentBizObjID, "_ModuleLog",
                                    extraBillMenu, "ButtonType", m_frmStockMain.ItemButtonType.ToString() });
            }
            catch (Exception ex)
            {
                ShowExceptionFormat(ex);
            }
        }
        #endregion 

        #region 出入库日报

        private void Excel_Click(object sender, EventArgs e)
        {
            try
            {
                // The daily-report lookup runs before logging; if it throws, no log entry is
                // recorded.
                this.m_frmStockMain.LookUpCheck("A7300_ItemInOutDailyReport");

                string extraBillMenu = "供应链_仓库管理";
                string CurrentBizObjID = "";
                string itemType = "";

                switch (this.m_frmStockMain.ItemButtonType)
                {
                    case ItemButtonType.MeterialItem:
                        {
                            extraBillMenu = (string)LibHelper.GetMemberAccess(extraBillMenu, "");
                            itemType = "1";
                            CurrentBizObjID = "2061";
                            break;
                        }
                    case ItemButtonType.GlassItem:
                        {
                            extraBillMenu = (string)LibHelper.GetMemberAccess(extraBillMenu, "");
                            itemType = "2";
                            CurrentBizObjID = "2068";
                            break;
                        }
                    case ItemButtonType.FittingsItem:
                        {
                            extraBillMenu = (string)LibHelper.GetMemberAccess(extraBillMenu, "");
                            itemType = "3";
                            CurrentBizObjID = "2067";
                            break;
                        }
                    // For any other item type, the menu name stays unresolved and both IDs are
                    // logged as empty strings.
                    default:
                        {
                            CurrentBizObjID = "";
                            itemType = "";
                            break;
                        }
                }

                // The _BizObjID is always "423" here; the per-type code chosen above is logged
                // under the NCodeClassID key, next to ItemType.
                AccessP.RecordUserActionLog(38017.ToString(),
                                    new string[] { "_BizObjID", "423", "_ModuleLog", 
                                    extraBillMenu, "NCodeClassID", CurrentBizObjID, "ItemType", itemType });


            }
            catch (Exception ex)
            {
                ShowExceptionFormat(ex);
            }
        }
        #endregion 

        #endregion
        #endregion
    }
}
