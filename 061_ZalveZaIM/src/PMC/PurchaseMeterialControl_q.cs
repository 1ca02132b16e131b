/*
 * Runs a material-control page with three coordinate collections (stock, invoice and purchase)
 * above two grids that share one docked area. A Windows Forms timer starts a worker thread every
 * 30 seconds, and each collection's refresh event also triggers a load. Each load calls
 * ClientIMPMCRefresh.DealPMCData and caches the PMCData sets it returns in fields, handing each
 * set to its collection. When the user picks a status and item type in a collection, the cached
 * rows are copied into a fresh table, bound to the stock or purchase grid, and the other two
 * collections are reset. Toolbar buttons pack the visible grid's selected rows into a
 * tab-separated string and open a dialog page for a new document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.IM.Enums;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.IM.PMC
{
    /// <summary>
    /// PuchaseMeterialControl_q
    /// </summary>
    public class PurchaseMeterialControl_q : UIPageBase
    {
        /// <summary>
        /// Worker thread that runs InvokeRefresh. A new one replaces it on every timer tick, and it
        /// is kept in a field so a later tick can abort it once the control is disposed.
        /// </summary>
        private System.Threading.Thread thdRefresh;
        /// <summary>
        /// Both grids are created in OnLoad and docked to fill the same space. The selection
        /// handlers flip their Visible flags so only one shows, and every toolbar handler reads its
        /// selected rows from whichever grid is visible at click time.
        /// </summary>
        private PMCDataGridViewMain4Stock dgvMain4Stock;//数据列表1（库存状态查看列表）
        private PMCDataGridViewMain4Purchase dgvMain4Purchase;//数据列表2（引入外部订单计划采购查看列表）
        /// <summary>
        /// Cached PMCData sets from the last RefreshData, numbered by how the handlers use them. 1
        /// to 4 serve the stock collection's OverFlow, Enough, Safe and Less states; 5 to 7 serve
        /// the purchase collection's OverFlow, Enough and Safe; 9, 10 and 11 serve the invoice
        /// collection's OverFlow, Enough and Safe; 8 serves the invoice Less state. Each stays null
        /// until a refresh returns a set for it.
        /// </summary>
        private PMCData pmcData1;
        private PMCData pmcData2;
        private PMCData pmcData3;
        private PMCData pmcData4;
        private PMCData pmcData5;
        private PMCData pmcData6;
        private PMCData pmcData7;
        private PMCData pmcData8;
        private PMCData pmcData9;
        private PMCData pmcData10;
        private PMCData pmcData11;
        /// <summary>
        /// Item type of the most recent selection in any of the three collections. The toolbar
        /// handlers read it to pick the target page ID, business object ID and log suffix. It
        /// starts as Meterial, so a button clicked before any selection uses the first branch.
        /// </summary>
        private CoorItemType coorItemType = CoorItemType.Meterial;
        /// <summary>
        /// Drives the periodic refresh. It is created in the constructor rather than added to
        /// components, so Dispose has to release it by hand.
        /// </summary>
        private System.Windows.Forms.Timer tmr;

        private IContainer components = null;
        private System.Windows.Forms.Panel pnlButtonNew;
        private TSButtonPanel pnlPurchaseBillOperate;
        private TSImageButtonNew btnPurchaseBill;
        private TSButtonPanel pnlInStockBillOperate;
        private TSImageButtonNew btnPurchaseInStock;
        private TSImageButtonNew btnOtherInStock;
        private System.Windows.Forms.Panel panel1;
        private CoordinateCollection coorCollection4Stock;
        private CoordinateCollection coorCollection4Invoice;
        private CoordinateCollection coorCollection4Purchase;
        private TSImageButtonNew btnSafe;

        /// <summary>
        /// Builds the designer layout, resets the shared refresh counters, turns on double
        /// buffering, wires every button and collection event to its handler, and starts the
        /// refresh timer last so no tick can fire before the handlers are attached.
        /// </summary>
        public PurchaseMeterialControl_q()
        {
            InitializeComponent();
            this.PageTitle = "";
            // ClientIMPMCRefresh holds these version counters as static members. They are set back
            // to 0 every time a page instance is constructed, before the first refresh runs.
            ClientIMPMCRefresh.ClientPMCPurchaseVersion = 0L;
            ClientIMPMCRefresh.ClientPMCSMBillVersion = 0L;
            ClientIMPMCRefresh.ClientPMCStockVersion = 0L;
            // Control.DoubleBuffered is protected, so it is set through reflection with the
            // NonPublic flag. Painting into a back buffer reduces flicker when the grids and
            // collections redraw.
            this.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, true, null);

            tmr = new System.Windows.Forms.Timer();

            // btnSafe's handler keeps its designer-generated name, tsImageButtonNew1_Click.
            this.btnSafe.Click += new EventHandler(tsImageButtonNew1_Click);
            this.btnOtherInStock.Click += new EventHandler(btnOtherInStock_Click);
            this.btnPurchaseBill.Click += new EventHandler(btnPurchaseBill_Click);
            this.btnPurchaseInStock.Click += new EventHandler(btnPurchaseInStock_Click);
            //库存状态。
            this.coorCollection4Stock.SelectedCoordinateItemEvent += new SelectedCoordinateItemHandler(coorCollection4Stock_SelectedCoordinateItemEvent);
            this.coorCollection4Stock.TSRefleshEvent += new EventHandler(coorCollection4Stock_TSRefleshEvent);

            this.coorCollection4Purchase.SelectedCoordinateItemEvent += new SelectedCoordinateItemHandler(coorCollection4Purchase_SelectedCoordinateItemEvent);
            this.coorCollection4Purchase.TSRefleshEvent += new EventHandler(coorCollection4Purchase_TSRefleshEvent);

            // The invoice collection's selection goes to coorCollection_SelectItem, which also
            // passes the invoice detail table kept in the collection's Tag.
            this.coorCollection4Invoice.SelectedCoordinateItemEvent += new SelectedCoordinateItemHandler(coorCollection_SelectItem);
            this.coorCollection4Invoice.TSRefleshEvent += new EventHandler(coorCollection4Invoice_TSRefleshEvent);

            // The first interval is short, so the initial load runs about 100 ms after
            // construction. The first tick then raises the interval to 30000 ms, so every later
            // load comes 30 seconds after the previous tick.
            this.tmr.Interval = 100;
            this.tmr.Tick += new EventHandler(tmr_Tick);
            this.tmr.Enabled = true;
        }

        /// <summary>
        /// 物控-引入采购计划-采购入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         void btnPurchaseInStock_Click(object sender, EventArgs e)
        {
            // Opens the purchase in-stock page in add mode, pre-filled from the selected rows. It
            // holds the ItemType of the row currently being read inside the loop, with null read
            // as 0.
            int machiningTempType = 0;
            try
            {
                // Called first inside the try. Any exception it raises goes to DealWithError, and
                // no rows are read and no page opens.
                PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddPurchaseInStock");
                List<DataRow> rows;
                // The rows come from whichever grid the last selection event made visible. The
                // purchase grid supplies them through GetSelectedPrice and the stock grid through
                // GetSelectedDataRow.
                if (dgvMain4Purchase.Visible)
                {
                    rows = this.dgvMain4Purchase.GetSelectedPrice();
                }
                else
                {
                    rows = this.dgvMain4Stock.GetSelectedDataRow();
                }
                // Every selected row adds its ItemNCodeID followed by ItemAttrib1 to ItemAttrib6,
                // with a tab between each pair of fields. The target page receives this string as
                // its ImportItemInfo parameter.
                string itemNCodeIDs = "";
                // Holds the first non-zero item type seen. Every later non-zero or zero type is
                // compared against it.
                int rawMaterialType = 0;
                // Stays true unless two rows disagree on item type. Only then is the page skipped.
                bool isAllSame = true;
                // Worked example. For item types 2, 2 and 3, the base becomes 2 at the first row,
                // the second row matches, and the third row sets isAllSame to false and shows the
                // message, so nothing opens. For types null and then 3, the base is still 0 after
                // the first row, so the second row simply sets it to 3 and the page opens.
                foreach (DataRow row in rows)
                {
                    if (itemNCodeIDs != "")
                    {
                        itemNCodeIDs += "";
                    }
                    itemNCodeIDs += row["ItemNCodeID"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib1"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib2"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib3"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib4"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib5"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib6"].ToString();

                    // A DBNull ItemType is read as 0. A non-numeric value makes Convert.ToInt32
                    // throw, and that goes to DealWithError.
                    if (row["ItemType"] != System.DBNull.Value)
                    {
                        machiningTempType = Convert.ToInt32(row["ItemType"]);
                    }
                    else
                    {
                        machiningTempType = 0;
                    }
                    // A zero base means no typed row has been seen yet, so the current row's type
                    // becomes the base rather than being compared.
                    if (rawMaterialType == 0)
                    {
                        rawMaterialType = machiningTempType;
                    }
                    else if (rawMaterialType != machiningTempType)
                    {
                        // The message is shown once for every row that differs from the base,
                        // because the loop keeps running after the first mismatch.
                        isAllSame = false;
                        WinFunction.ShowNormalMessage("所选择的原料类型不一致！");
                    }
                }
                // With no selected rows the loop never runs and isAllSame stays true, so the page
                // still opens with an empty ImportItemInfo.
                if (isAllSame)
                {
                    // The defaults apply when coorItemType matches none of the three branches, and
                    // in that case the module log has no item-type suffix. Each branch replaces
                    // both IDs and appends a suffix to the log path.
                    string moduleLog = "供应链_物控管理";
                    string bizObjectID = "10143";
                    string pageID = "38002";
                    if (this.coorItemType == CoorItemType.Meterial)
                    {
                        moduleLog += ">>铝型材";
                        bizObjectID = "10143";
                        pageID = "38002";
                    }
                    else if (this.coorItemType == CoorItemType.Glass)
                    {
                        moduleLog += ">>玻璃";
                        bizObjectID = "10150";
                        pageID = "38003";
                    }
                    else if (this.coorItemType == CoorItemType.Fitting)
                    {
                        moduleLog += ">>配件";
                        bizObjectID = "10164";
                        pageID = "38005";
                    }
                    // GetPageByURLParams gets the page ID first, then key and value pairs: page
                    // status _Add, the business object ID, the module log path and the packed item
                    // string.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { pageID, "_PageStatus", "_Add", "_BizObjID", bizObjectID, "_ModuleLog", moduleLog, "ImportItemInfo", itemNCodeIDs }));
                }
            }
            catch (Exception error)
            {
                // Permission, conversion and page-opening failures all end here, so the click
                // never propagates an exception.
                WinFunction.DealWithError(error);
            }
        }
        /// <summary>
        /// 物控-引入采购计划-采购订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         void btnPurchaseBill_Click(object sender, EventArgs e)
        {
            // Opens a new purchase bill page pre-filled from the selected rows. The flow matches
            // the purchase in-stock handler, with a different permission code and page IDs, and it
            // appends a quantity when one is available.
            int machiningTempType = 0;
            try
            {
                // As in the other toolbar handlers, a thrown exception skips straight to
                // DealWithError before any row is read.
                PerformVerifyPermission.VerifyPermissionByOptCode("A7400_AddPurchaseBill");
                List<DataRow> rows;
                // The row source follows whichever grid is visible, just as in the in-stock
                // handler.
                if (dgvMain4Purchase.Visible)
                {
                    rows = this.dgvMain4Purchase.GetSelectedPrice();
                }
                else
                {
                    rows = this.dgvMain4Stock.GetSelectedDataRow();
                }
                // Each row adds its ItemNCodeID and six attributes, each followed by a tab, then
                // ProposePurchaseSndQty when the row's table has that column. Without the column
                // the row's part ends in a trailing tab.
                string idAttribsQtys = "";
                int rawMaterialType = 0;
                bool isAllSame = true;
                foreach (DataRow row in rows)
                {
                    if (idAttribsQtys != "")
                    {
                        idAttribsQtys += "";
                    }
                    idAttribsQtys += row["ItemNCodeID"].ToString() + "\t";
                    idAttribsQtys += row["ItemAttrib1"].ToString() + "\t";
                    idAttribsQtys += row["ItemAttrib2"].ToString() + "\t";
                    idAttribsQtys += row["ItemAttrib3"].ToString() + "\t";
                    idAttribsQtys += row["ItemAttrib4"].ToString() + "\t";
                    idAttribsQtys += row["ItemAttrib5"].ToString() + "\t";
                    idAttribsQtys += row["ItemAttrib6"].ToString() + "\t";
                    // The stock grid's rows may come from a table without this column, so its
                    // presence is checked per row through row.Table rather than assumed.
                    if (row.Table.Columns.Contains("ProposePurchaseSndQty"))
                    {
                        idAttribsQtys += row["ProposePurchaseSndQty"].ToString();
                    }

                    // The same item-type consistency rule as the in-stock handler. A DBNull type
                    // counts as 0, and the first non-zero type becomes the base.
                    if (row["ItemType"] != System.DBNull.Value)
                    {
                        machiningTempType = Convert.ToInt32(row["ItemType"]);
                    }
                    else
                    {
                        machiningTempType = 0;
                    }
                    if (rawMaterialType == 0)
                    {
                        rawMaterialType = machiningTempType;
                    }
                    else if (rawMaterialType != machiningTempType)
                    {
                        // Any row whose type differs from the base blocks the page and shows the
                        // message, once per differing row.
                        isAllSame = false;
                        WinFunction.ShowNormalMessage("所选择的原料类型不一致！");
                    }
                }
                // An empty selection still opens the page, with an empty ImportItemInfo string.
                if (isAllSame)
                {
                    // Unlike the in-stock handlers, the fallback page ID 38002 differs from all
                    // three branch page IDs. A type outside the three branches therefore opens
                    // 38002 with business object 10168 and no log suffix.
                    string moduleLog = "供应链_物控管理";
                    string bizObjectID = "10168";
                    string pageID = "38002";
                    if (this.coorItemType == CoorItemType.Meterial)
                    {
                        moduleLog += ">>铝型材";
                        bizObjectID = "10168";
                        pageID = "39003";
                    }
                    else if (this.coorItemType == CoorItemType.Glass)
                    {
                        moduleLog += ">>玻璃";
                        bizObjectID = "10171";
                        pageID = "39004";
                    }
                    else if (this.coorItemType == CoorItemType.Fitting)
                    {
                        moduleLog += ">>配件";
                        bizObjectID = "10173";
                        pageID = "39005";
                    }
                    // The parameter layout matches the other toolbar handlers: page ID first, then
                    // key and value pairs for status, business object, module log and item info.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { pageID, "_PageStatus", "_Add", "_BizObjID", bizObjectID, "_ModuleLog", moduleLog, "ImportItemInfo", idAttribsQtys }));
                }
            }
            catch (Exception error)
            {
                // Permission, conversion and page errors are reported here instead of escaping the
                // click handler.
                WinFunction.DealWithError(error);
            }
        }
        /// <summary>
        /// 物控-库存管理-其他入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         void btnOtherInStock_Click(object sender, EventArgs e)
        {
            // Opens a new other-in-stock document pre-filled from the selected rows. It uses the
            // same page IDs as the purchase in-stock handler but its own permission code and
            // business object IDs.
            int machiningTempType = 0;
            try
            {
                // Any exception thrown by the permission check stops the handler before rows are
                // read.
                PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddOtherInStock");
                List<DataRow> rows;
                // Rows come from whichever grid is visible, as in the other toolbar handlers.
                if (dgvMain4Purchase.Visible)
                {
                    rows = this.dgvMain4Purchase.GetSelectedPrice();
                }
                else
                {
                    rows = this.dgvMain4Stock.GetSelectedDataRow();
                }
                // The string format is the same as the purchase in-stock handler's: ItemNCodeID
                // and six attributes separated by tabs, with no quantity.
                string itemNCodeIDs = "";
                int rawMaterialType = 0;
                bool isAllSame = true;
                foreach (DataRow row in rows)
                {
                    if (itemNCodeIDs != "")
                    {
                        itemNCodeIDs += "";
                    }
                    itemNCodeIDs += row["ItemNCodeID"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib1"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib2"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib3"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib4"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib5"].ToString() + "\t";
                    itemNCodeIDs += row["ItemAttrib6"].ToString();

                    // A DBNull ItemType reads as 0. A mismatch against the first non-zero type
                    // blocks the page below.
                    if (row["ItemType"] != System.DBNull.Value)
                    {
                        machiningTempType = Convert.ToInt32(row["ItemType"]);
                    }
                    else
                    {
                        machiningTempType = 0;
                    }
                    if (rawMaterialType == 0)
                    {
                        rawMaterialType = machiningTempType;
                    }
                    else if (rawMaterialType != machiningTempType)
                    {
                        isAllSame = false;
                        WinFunction.ShowNormalMessage("所选择的原料类型不一致！");
                    }
                }
                // The page opens only when every typed row agrees, including the case of no
                // selected rows at all.
                if (isAllSame)
                {
                    // The defaults match the Meterial branch, so an unmatched item type behaves
                    // like Meterial apart from the missing log suffix.
                    string moduleLog = "供应链_物控管理";
                    string bizObjectID = "10177";
                    string pageID = "38002";
                    if (this.coorItemType == CoorItemType.Meterial)
                    {
                        moduleLog += ">>铝型材";
                        bizObjectID = "10177";
                        pageID = "38002";
                    }
                    else if (this.coorItemType == CoorItemType.Glass)
                    {
                        moduleLog += ">>玻璃";
                        bizObjectID = "10179";
                        pageID = "38003";
                    }
                    else if (this.coorItemType == CoorItemType.Fitting)
                    {
                        moduleLog += ">>配件";
                        bizObjectID = "10181";
                        pageID = "38005";
                    }
                    // Page ID first, then key and value pairs, the same layout as the other
                    // toolbar handlers.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { pageID, "_PageStatus", "_Add", "_BizObjID", bizObjectID, "_ModuleLog", moduleLog, "ImportItemInfo", itemNCodeIDs }));
                }
            }
            catch (Exception error)
            {
                // Failures anywhere in the handler are reported here.
                WinFunction.DealWithError(error);
            }
        }

         /// <summary>
         /// Handler for btnSafe. It opens page 30056 in add mode with business object 11070 and
         /// passes no row data.
         /// </summary>
         void tsImageButtonNew1_Click(object sender, EventArgs e)
        {
            // This handler has no permission check and does not depend on the current selection or
            // on coorItemType.
            try
            {
                // Only the page ID, business object and page status are passed. There is no module
                // log or item info.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "30056", "_BizObjID", "11070", "_PageStatus", "_Add" }));
            }
            catch (Exception error)
            {
                // Page-lookup or dialog errors are reported instead of escaping the click.
                WinFunction.DealWithError(error);
            }
        }
      
         /// <summary>
        /// Refresh Combovies automatic.
        /// </summary>
         void coorCollection4Invoice_TSRefleshEvent(object sender, EventArgs e)
         {
             // Raised by the invoice collection. It runs the load synchronously on the event's
             // thread with isManual set to true, unlike the timer path, which passes false.
             try
             {
                 // Besides replacing the cached data sets, this reloads the invoice detail table
                 // stored in the invoice collection's Tag.
                 this.RefreshData(true);
             }
             catch (Exception error)
             {
                 WinFunction.DealWithError(error);
             }
         }

         /// <summary>
         /// Refresh Combovies automatic.
         /// </summary>
         void coorCollection4Stock_TSRefleshEvent(object sender, EventArgs e)
         {
             // Raised by the stock collection. It reloads every cached data set, not just the
             // stock ones, because RefreshData always refreshes all three collections together.
             try
             {
                 // isManual true distinguishes this user-triggered load from the timer's automatic
                 // one when calling DealPMCData.
                 this.RefreshData(true);
             }
             catch (Exception error)
             {
                 WinFunction.DealWithError(error);
             }
         }

         /// <summary>
         /// Binds the stock grid to the cached stock set for the chosen status: OverFlow uses
         /// pmcData1, Enough pmcData2, Safe pmcData3, Less pmcData4. Within a set, LstData,
         /// LstDataGlass and LstDataAcc hold the Meterial, Glass and Fitting rows.
         /// </summary>
         void coorCollection4Stock_SelectedCoordinateItemEvent(object sender, CoordinateItemArgs e)
         {
             try
             {
                 // Recorded before anything else, so the toolbar buttons use this item type even
                 // if binding fails later in the handler.
                 this.coorItemType = e.ECoorItemType;
                 //显示库存列表。
                 this.dgvMain4Stock.Visible = true;
                 // The purchase grid is hidden, so the toolbar buttons will now read selections
                 // from the stock grid.
                 this.dgvMain4Purchase.Visible = false;
                 if (e.ECoorStockStatus == CoorStockStatus.OverFlow)
                 {
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         // A null set means no refresh has produced it yet. In that case the grid
                         // keeps whatever it showed before, although it has been made visible.
                         if (this.pmcData1 != null)
                         {
                             List<DataRow> lstRow = this.pmcData1.LstData;
                             if (lstRow.Count > 0)
                             {
                                 // Clone copies only the schema of the first row's table, and
                                 // ImportRow copies each row into it. The grid therefore binds to
                                 // its own table, and the next refresh's PMCData rows are not tied
                                 // to what is on screen.
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 // SetResultData gets a view of the copied table plus the item
                                 // type, which lets the grid vary by Meterial, Glass or Fitting.
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 // An empty list is passed as null rather than as an empty view.
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         // Glass rows come from LstDataGlass of the same OverFlow set.
                         if (this.pmcData1 != null)
                         {
                             List<DataRow> lstRow = this.pmcData1.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         // Fitting rows come from LstDataAcc of the same set.
                         if (this.pmcData1 != null)
                         {
                             List<DataRow> lstRow = this.pmcData1.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 else if (e.ECoorStockStatus == CoorStockStatus.Enough)
                 {
                     // The Enough state reads the second cached stock set, with the same null and
                     // empty handling as OverFlow.
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         if (this.pmcData2 != null)
                         {
                             List<DataRow> lstRow = this.pmcData2.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData2 != null)
                         {
                             List<DataRow> lstRow = this.pmcData2.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData2 != null)
                         {
                             List<DataRow> lstRow = this.pmcData2.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 else if (e.ECoorStockStatus == CoorStockStatus.Safe)
                 {
                     // The Safe state reads the third cached stock set.
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         if (this.pmcData3 != null)
                         {
                             List<DataRow> lstRow = this.pmcData3.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData3 != null)
                         {
                             List<DataRow> lstRow = this.pmcData3.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData3 != null)
                         {
                             List<DataRow> lstRow = this.pmcData3.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 else if (e.ECoorStockStatus == CoorStockStatus.Less)
                 {
                     // The Less state reads the fourth cached stock set. These branches have no
                     // else for an empty list.
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         if (this.pmcData4 != null)
                         {
                             List<DataRow> lstRow = this.pmcData4.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData4 != null)
                         {
                             List<DataRow> lstRow = this.pmcData4.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData4 != null)
                         {
                             List<DataRow> lstRow = this.pmcData4.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 // The other two collections are reset with TSSelectItemTypeNone. The collection
                 // that raised this event is left as it is.
                 this.coorCollection4Purchase.TSSelectItemTypeNone();
                 this.coorCollection4Invoice.TSSelectItemTypeNone();
             }
             catch (Exception error)
             {
                 // Errors from binding or from the resets are reported here.
                 WinFunction.DealWithError(error);
             }
         }

         /// <summary>
         /// Binds the purchase grid to the cached purchase set for the chosen status: OverFlow uses
         /// pmcData5, Enough pmcData6, Safe pmcData7. No branch handles Less, because the purchase
         /// collection is given only three sets.
         /// </summary>
         void coorCollection4Purchase_SelectedCoordinateItemEvent(object sender, CoordinateItemArgs e)
         {
             try
             {
                 // Stored first, so later toolbar clicks use this item type.
                 this.coorItemType = e.ECoorItemType;
                 //显示引入列表。
                 this.dgvMain4Stock.Visible = false;
                 // Showing the purchase grid makes the toolbar buttons read selections through
                 // GetSelectedPrice.
                 this.dgvMain4Purchase.Visible = true;
                 if (e.ECoorStockStatus == CoorStockStatus.OverFlow)
                 {
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         // A set that no refresh has filled yet is null. The grid is then shown
                         // without being rebound.
                         if (this.pmcData5 != null)
                         {
                             List<DataRow> lstRow = this.pmcData5.LstData;
                             if (lstRow.Count > 0)
                             {
                                 // The rows are copied into a schema clone, so the grid does not
                                 // bind directly to the cached PMCData table.
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 // The purchase grid binds through BindDataGridView, not
                                 // SetResultData, and also receives the item type.
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 // An empty list binds null.
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData5 != null)
                         {
                             List<DataRow> lstRow = this.pmcData5.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData5 != null)
                         {
                             List<DataRow> lstRow = this.pmcData5.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 else if (e.ECoorStockStatus == CoorStockStatus.Enough)
                 {
                     // The Enough state reads pmcData6, using the same copy-and-bind steps.
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         if (this.pmcData6 != null)
                         {
                             List<DataRow> lstRow = this.pmcData6.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData6 != null)
                         {
                             List<DataRow> lstRow = this.pmcData6.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData6 != null)
                         {
                             List<DataRow> lstRow = this.pmcData6.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 else if (e.ECoorStockStatus == CoorStockStatus.Safe)
                 {
                     // The Safe state reads pmcData7. A Less selection falls through all branches
                     // and binds nothing.
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         if (this.pmcData7 != null)
                         {
                             List<DataRow> lstRow = this.pmcData7.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData7 != null)
                         {
                             List<DataRow> lstRow = this.pmcData7.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData7 != null)
                         {
                             List<DataRow> lstRow = this.pmcData7.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Purchase.BindDataGridView(dtSource.DefaultView, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Purchase.BindDataGridView(null, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 // The stock and invoice collections are reset. The purchase collection keeps its
                 // own selection.
                 this.coorCollection4Stock.TSSelectItemTypeNone();
                 this.coorCollection4Invoice.TSSelectItemTypeNone();
             }
             catch (Exception error)
             {
                 // Binding or reset errors are reported here.
                 WinFunction.DealWithError(error);
             }
         }
      
         /// <summary>
         /// 发票未付款列表
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
         void coorCollection_SelectItem(object sender, CoordinateItemArgs e)
         {
             // Binds the stock grid to the cached invoice set for the chosen status: OverFlow uses
             // pmcData9, Enough pmcData10, Safe pmcData11, Less pmcData8. Each call also passes
             // the invoice detail view and the set's per-type status value.
             try
             {
                 // Stored first, so the toolbar buttons follow this selection.
                 this.coorItemType = e.ECoorItemType;
                 //显示库存列表。
                 this.dgvMain4Stock.Visible = true;
                 // Invoice data is shown in the stock grid, so toolbar buttons read from
                 // GetSelectedDataRow after this handler runs.
                 this.dgvMain4Purchase.Visible = false;
                 // Stays null until RefreshData has stored an invoice detail table in the
                 // collection's Tag.
                 DataView fitProposalDetail = null;
                 if (this.coorCollection4Invoice.Tag != null)
                 {
                     // The Tag is cast straight to DataTable, which matches the only value
                     // RefreshData stores there.
                     fitProposalDetail = ((DataTable)this.coorCollection4Invoice.Tag).DefaultView;
                 }
                 if (e.ECoorStockStatus == CoorStockStatus.OverFlow)
                 {
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         if (this.pmcData9 != null)
                         {
                             // The rows are copied into a schema clone, as in the stock handler.
                             List<DataRow> lstRow = this.pmcData9.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 // This overload also takes the detail view and the set's
                                 // StockStatus. The Glass and Fitting branches pass
                                 // StockStatusGlass and StockStatusAcc instead, so the status
                                 // always matches the list being shown.
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData9.StockStatus, e.ECoorItemType);
                             }
                             else
                             {
                                 // An empty list still passes the detail view and status, and only
                                 // the row view is null.
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData9.StockStatus, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData9 != null)
                         {
                             List<DataRow> lstRow = this.pmcData9.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData9.StockStatusGlass, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData9.StockStatusGlass, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData9 != null)
                         {
                             List<DataRow> lstRow = this.pmcData9.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData9.StockStatusAcc, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData9.StockStatusAcc, e.ECoorItemType);
                             }
                         }

                     }
                 }
                 else if (e.ECoorStockStatus == CoorStockStatus.Enough)
                 {
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         // The Enough state reads pmcData10 with the same copy-and-bind steps.
                         if (this.pmcData10 != null)
                         {
                             List<DataRow> lstRow = this.pmcData10.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData10.StockStatus, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData10.StockStatus, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData10 != null)
                         {
                             List<DataRow> lstRow = this.pmcData10.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData10.StockStatusGlass, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData10.StockStatusGlass, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData10 != null)
                         {
                             List<DataRow> lstRow = this.pmcData10.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData10.StockStatusAcc, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData10.StockStatusAcc, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 else if (e.ECoorStockStatus == CoorStockStatus.Safe)
                 {
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         // The Safe state reads pmcData11.
                         if (this.pmcData11 != null)
                         {
                             List<DataRow> lstRow = this.pmcData11.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData11.StockStatus, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData11.StockStatus, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData11 != null)
                         {
                             List<DataRow> lstRow = this.pmcData11.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData11.StockStatusGlass, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData11.StockStatusGlass, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData11 != null)
                         {
                             List<DataRow> lstRow = this.pmcData11.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData11.StockStatusAcc, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData11.StockStatusAcc, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 else if (e.ECoorStockStatus == CoorStockStatus.Less)
                 {
                     if (e.ECoorItemType == CoorItemType.Meterial)
                     {
                         // The Less state reads pmcData8, which RefreshData fills from the invoice
                         // Less result.
                         if (this.pmcData8 != null)
                         {
                             List<DataRow> lstRow = this.pmcData8.LstData;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData8.StockStatus, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData8.StockStatus, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Glass)
                     {
                         if (this.pmcData8 != null)
                         {
                             List<DataRow> lstRow = this.pmcData8.LstDataGlass;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData8.StockStatusGlass, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData8.StockStatusGlass, e.ECoorItemType);
                             }
                         }
                     }
                     else if (e.ECoorItemType == CoorItemType.Fitting)
                     {
                         if (this.pmcData8 != null)
                         {
                             List<DataRow> lstRow = this.pmcData8.LstDataAcc;
                             if (lstRow.Count > 0)
                             {
                                 DataTable dtSource = (DataTable)lstRow[0].Table.Clone();
                                 foreach (DataRow row in lstRow)
                                 {
                                     dtSource.ImportRow(row);
                                 }
                                 dgvMain4Stock.SetResultData(dtSource.DefaultView, fitProposalDetail, this.pmcData8.StockStatusAcc, e.ECoorItemType);
                             }
                             else
                             {
                                 dgvMain4Stock.SetResultData(null, fitProposalDetail, this.pmcData8.StockStatusAcc, e.ECoorItemType);
                             }
                         }
                     }
                 }
                 // The stock and purchase collections are reset, and the invoice collection keeps
                 // its selection.
                 this.coorCollection4Stock.TSSelectItemTypeNone();
                 this.coorCollection4Purchase.TSSelectItemTypeNone();

             }
             catch (Exception error)
             {
                 // Binding or reset errors are reported here.
                 WinFunction.DealWithError(error);
             }

         }

         /// <summary>
         /// Refresh Combovies automatic.
         /// </summary>
         void coorCollection4Purchase_TSRefleshEvent(object sender, EventArgs e)
         {
             // Raised by the purchase collection. Like the other refresh events, it reloads all
             // three collections with isManual set to true.
             try
             {
                 // Runs synchronously on the event's thread.
                 this.RefreshData(true);
             }
             catch (Exception error)
             {
                 WinFunction.DealWithError(error);
             }
         }

         #region Initialize the page

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }


        /// <summary>
        /// Initailze this page.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first. Then both grids are created here rather than in
            // InitializeComponent, so they exist only after the control has loaded.
            base.OnLoad(e);

            // The stock grid starts visible, so before any selection the toolbar buttons read from
            // it.
            dgvMain4Stock = new PMCDataGridViewMain4Stock();
            this.Controls.Add(dgvMain4Stock);
            dgvMain4Stock.Dock = DockStyle.Fill;     //用DataGridView类的Dock属性，将其停靠到组件的父容器中
            // Docking is laid out from the back of the z-order to the front. Bringing the grid to
            // the front makes it dock last, so Fill takes only the space left below the two
            // top-docked panels.
            dgvMain4Stock.BringToFront();

            dgvMain4Purchase = new PMCDataGridViewMain4Purchase();
            // The purchase grid starts hidden and is stacked over the stock grid. Only the
            // selection handlers switch between them.
            dgvMain4Purchase.Visible = false;
            this.Controls.Add(dgvMain4Purchase);
            dgvMain4Purchase.Dock = DockStyle.Fill;     //用DataGridView类的Dock属性，将其停靠到组件的父容器中
            dgvMain4Purchase.BringToFront();

            // These override the designer's ActiveCaptionText backgrounds once the page loads.
            this.panel1.BackColor = Color.White;
            this.coorCollection4Invoice.BackColor = Color.White;
            this.coorCollection4Purchase.BackColor = Color.White;
            this.coorCollection4Stock.BackColor = Color.White;
        }


        /// <summary>
        /// 相关线程处理。
        /// </summary>
        private void InvokeRefresh()
        {
            // The timer's worker thread runs this. It passes false so DealPMCData can tell an
            // automatic refresh from the manual one raised by collection events.
            this.RefreshData(false);
        }

        /// <summary>
        /// Loads the coordinate data and hands it to the three collections.
        /// </summary>
        /// <param name="isManual"></param>
        private void RefreshData(bool isManual)
        {
            // Fetches all data sets in one DealPMCData call, then stores each non-null set both in
            // its cached field and in the matching collection property. A null result keeps the
            // previous data, so the selection handlers always find the last good set.
            PMCData stockAll;
            PMCData stockEnough;
            PMCData stockSafe;
            PMCData stockLess;
            PMCData invoiceAll;
            PMCData invoiceEnough;
            PMCData invoiceSafe;
            PMCData invoiceLess;
            PMCData purchaseAll;
            PMCData purchaseEnough;
            PMCData purchaseSafe;
            DataTable invoiceDetail;
            // One call returns eleven PMCData sets (four stock, four invoice, three purchase) and
            // the invoice detail table through out parameters.
            ClientIMPMCRefresh.DealPMCData(isManual, out stockAll, out stockEnough, out stockSafe, out stockLess,
                out invoiceAll, out invoiceEnough, out invoiceSafe, out invoiceLess,
                out purchaseAll, out purchaseEnough, out purchaseSafe, out invoiceDetail);

            // The stock sets fill TSPMCData1 to TSPMCData4 of the stock collection and pmcData1 to
            // pmcData4 in the order All, Enough, Safe, Less. The selection handler reads the All
            // set for the OverFlow state.
            if (stockAll != null)
            {
                this.coorCollection4Stock.TSPMCData1 = stockAll;
                this.pmcData1 = stockAll;
            }
            if (stockEnough != null)
            {
                this.coorCollection4Stock.TSPMCData2 = stockEnough;
                this.pmcData2 = stockEnough;
            }
            if (stockSafe != null)
            {
                this.coorCollection4Stock.TSPMCData3 = stockSafe;
                this.pmcData3 = stockSafe;
            }
            if (stockLess != null)
            {
                this.coorCollection4Stock.TSPMCData4 = stockLess;
                this.pmcData4 = stockLess;
            }
            // The detail table is kept in the invoice collection's Tag, where
            // coorCollection_SelectItem reads it back as a DataView.
            if (invoiceDetail != null)
            {
                this.coorCollection4Invoice.Tag = invoiceDetail;
            }
            // The invoice All set goes to pmcData9 and serves the OverFlow state of the invoice
            // collection.
            if (invoiceAll != null)
            {
                this.coorCollection4Invoice.TSPMCData1 = invoiceAll;
                this.pmcData9 = invoiceAll;
            }
            if (stockEnough != null)
            {
                this.coorCollection4Invoice.TSPMCData2 = invoiceEnough;
                this.pmcData10 = invoiceEnough;
            }
            if (stockSafe != null)
            {
                this.coorCollection4Invoice.TSPMCData3 = invoiceSafe;
                this.pmcData11 = invoiceSafe;
            }
            if (stockLess != null)
            {
                this.coorCollection4Invoice.TSPMCData4 = invoiceLess;
                this.pmcData8 = invoiceLess;
            }
            // The purchase collection gets only three sets, in TSPMCData1 to TSPMCData3. Its
            // fourth slot keeps the null set in InitializeComponent.
            if (purchaseAll != null)
            {
                this.coorCollection4Purchase.TSPMCData1 = purchaseAll;
                this.pmcData5 = purchaseAll;
            }
            if (purchaseEnough != null)
            {
                this.coorCollection4Purchase.TSPMCData2 = purchaseEnough;
                this.pmcData6 = purchaseEnough;
            }
            if (purchaseSafe != null)
            {
                this.coorCollection4Purchase.TSPMCData3 = purchaseSafe;
                this.pmcData7 = purchaseSafe;
            }
        }

        /// <summary>
        /// 03-重写执行显示动作
        /// </summary>
        public override void PreShowPage()
        {
            // After the base preparation, the page raises its ready notification with a fresh
            // UIReadyEventArgs.
            base.PreShowPage();
            UIReadyEventArgs uiReady = new UIReadyEventArgs();
            this.OnPageReady(uiReady);
        }

        /// <summary>
        /// Refresh Combovies automatic.
        /// </summary>
        void tmr_Tick(object sender, EventArgs e)
        {
            try
            {
                // Raised on every tick, so only the first tick uses the 100 ms start-up interval
                // and later refreshes come every 30 seconds.
                this.tmr.Interval = 30000;
                // After disposal, a refresh thread that is still alive or running is stopped with
                // Thread.Abort.
                if (this.IsDisposed)
                {
                    if (thdRefresh.IsAlive || thdRefresh.ThreadState == System.Threading.ThreadState.Running)
                    {
                        thdRefresh.Abort();
                    }
                }
                // A fresh thread is created on every tick, because a Thread object cannot be
                // started twice.
                thdRefresh = new Thread(new ThreadStart(this.InvokeRefresh));
                thdRefresh.Start();
                // Join makes the tick handler wait until the refresh finishes. The Windows Forms
                // timer will not raise another tick while this handler is running, so refreshes
                // from the timer never overlap.
                thdRefresh.Join();
            }
            catch (Exception error)
            {
                // Errors from thread start, join or abort are reported instead of leaving the
                // timer handler.
                WinFunction.DealWithError(error);
            }
        }
        #endregion Initialize the page.


        /// <summary>
        /// Release the resources used by Control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The timer was never added to components, so it is disposed here on its own.
            // Otherwise it could keep raising ticks against a disposed control.
            if (disposing)
                tmr.Dispose();
            if (disposing && this.components != null)
            {
                components.Dispose();

            }
            // The base releases the child controls, including both grids added in OnLoad.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the toolbar panel with its four buttons and the panel holding the three
        /// collections, then lays them out with layout suspended. The page adds panel1 before
        /// pnlButtonNew, so the button strip docks first at the top (89 pixels high) and panel1
        /// sits directly beneath it at y 89. The collections start with null data sets and empty
        /// status texts until RefreshData fills them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PurchaseMeterialControl_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlPurchaseBillOperate = new TSButtonPanel();
            this.btnPurchaseBill = new TSImageButtonNew();
            this.pnlInStockBillOperate = new TSButtonPanel();
            this.btnPurchaseInStock = new TSImageButtonNew();
            this.btnOtherInStock = new TSImageButtonNew();
            this.panel1 = new System.Windows.Forms.Panel();
            this.coorCollection4Purchase = new CoordinateCollection();
            this.coorCollection4Invoice = new CoordinateCollection();
            this.coorCollection4Stock = new CoordinateCollection();
            this.btnSafe = new TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlPurchaseBillOperate.SuspendLayout();
            this.pnlInStockBillOperate.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = Color.Transparent;
            this.pnlButtonNew.BackgroundImage = (Image)resources.GetObject("pnlButtonNew.BackgroundImage");
            this.pnlButtonNew.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlPurchaseBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlInStockBillOperate);
            this.pnlButtonNew.Dock = DockStyle.Top;
            this.pnlButtonNew.Location = new Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new Size(988, 89);
            this.pnlButtonNew.TabIndex = 5;
            // 
            // pnlPurchaseBillOperate
            // 
            this.pnlPurchaseBillOperate.BackColor = Color.Transparent;
            this.pnlPurchaseBillOperate.Controls.Add(this.btnPurchaseBill);
            this.pnlPurchaseBillOperate.IsMouseEnter = false;
            this.pnlPurchaseBillOperate.Location = new Point(3, 2);
            this.pnlPurchaseBillOperate.Name = "pnlPurchaseBillOperate";
            this.pnlPurchaseBillOperate.PanelText = "";
            this.pnlPurchaseBillOperate.Size = new Size(100, 81);
            this.pnlPurchaseBillOperate.TabIndex = 8;
            // 
            // btnPurchaseBill
            // 
            this.btnPurchaseBill.BackColor = Color.Transparent;
            this.btnPurchaseBill.ButtomText = "";
            this.btnPurchaseBill.ButtonStyle = 0;
            this.btnPurchaseBill.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnPurchaseBill.DropDown = false;
            this.btnPurchaseBill.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnPurchaseBill.Image = (Image)resources.GetObject("btnPurchaseBill.Image");
            this.btnPurchaseBill.ItemCollection = null;
            this.btnPurchaseBill.Items = null;
            this.btnPurchaseBill.Location = new Point(21, 2);
            this.btnPurchaseBill.MenuItems = null;
            this.btnPurchaseBill.Name = "btnPurchaseBill";
            this.btnPurchaseBill.Size = new Size(58, 58);
            this.btnPurchaseBill.TabIndex = 0;
            this.btnPurchaseBill.UseVisualStyleBackColor = true;
            // 
            // pnlInStockBillOperate
            // 
            this.pnlInStockBillOperate.BackColor = Color.Transparent;
            this.pnlInStockBillOperate.Controls.Add(this.btnSafe);
            this.pnlInStockBillOperate.Controls.Add(this.btnPurchaseInStock);
            this.pnlInStockBillOperate.Controls.Add(this.btnOtherInStock);
            this.pnlInStockBillOperate.IsMouseEnter = false;
            this.pnlInStockBillOperate.Location = new Point(106, 2);
            this.pnlInStockBillOperate.Name = "pnlInStockBillOperate";
            this.pnlInStockBillOperate.PanelText = "";
            this.pnlInStockBillOperate.Size = new Size(221, 81);
            this.pnlInStockBillOperate.TabIndex = 2;
            // 
            // btnPurchaseInStock
            // 
            this.btnPurchaseInStock.BackColor = Color.Transparent;
            this.btnPurchaseInStock.ButtomText = "";
            this.btnPurchaseInStock.ButtonStyle = 0;
            this.btnPurchaseInStock.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnPurchaseInStock.DropDown = false;
            this.btnPurchaseInStock.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnPurchaseInStock.Image = (Image)resources.GetObject("btnPurchaseInStock.Image");
            this.btnPurchaseInStock.ItemCollection = null;
            this.btnPurchaseInStock.Items = null;
            this.btnPurchaseInStock.Location = new Point(3, 2);
            this.btnPurchaseInStock.MenuItems = null;
            this.btnPurchaseInStock.Name = "btnPurchaseInStock";
            this.btnPurchaseInStock.Size = new Size(58, 58);
            this.btnPurchaseInStock.TabIndex = 0;
            this.btnPurchaseInStock.UseVisualStyleBackColor = true;
            // 
            // btnOtherInStock
            // 
            this.btnOtherInStock.BackColor = Color.Transparent;
            this.btnOtherInStock.ButtomText = "";
            this.btnOtherInStock.ButtonStyle = 0;
            this.btnOtherInStock.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnOtherInStock.DropDown = false;
            this.btnOtherInStock.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnOtherInStock.Image = (Image)resources.GetObject("btnOtherInStock.Image");
            this.btnOtherInStock.ItemCollection = null;
            this.btnOtherInStock.Items = null;
            this.btnOtherInStock.Location = new Point(70, 2);
            this.btnOtherInStock.MenuItems = null;
            this.btnOtherInStock.Name = "btnOtherInStock";
            this.btnOtherInStock.Size = new Size(58, 58);
            this.btnOtherInStock.TabIndex = 0;
            this.btnOtherInStock.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ActiveCaptionText;
            this.panel1.Controls.Add(this.coorCollection4Purchase);
            this.panel1.Controls.Add(this.coorCollection4Invoice);
            this.panel1.Controls.Add(this.coorCollection4Stock);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 89);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(988, 113);
            this.panel1.TabIndex = 6;
            // 
            // coorCollection4Purchase
            // 
            this.coorCollection4Purchase.BackColor = SystemColors.ActiveCaptionText;
            this.coorCollection4Purchase.BorderStyle = BorderStyle.FixedSingle;
            this.coorCollection4Purchase.Location = new Point(670, 1);
            this.coorCollection4Purchase.Name = "coorCollection4Purchase";
            this.coorCollection4Purchase.Size = new Size(250, 110);
            this.coorCollection4Purchase.TabIndex = 2;
            this.coorCollection4Purchase.TSPMCData1 = null;
            this.coorCollection4Purchase.TSPMCData2 = null;
            this.coorCollection4Purchase.TSPMCData3 = null;
            this.coorCollection4Purchase.TSPMCData4 = null;
            this.coorCollection4Purchase.TSStockStatus1 = "";
            this.coorCollection4Purchase.TSStockStatus2 = "";
            this.coorCollection4Purchase.TSStockStatus3 = "";
            this.coorCollection4Purchase.TSStockStatus4 = "";
            this.coorCollection4Purchase.TSTitle = "";
            // 
            // coorCollection4Invoice
            // 
            this.coorCollection4Invoice.BackColor = SystemColors.ActiveCaptionText;
            this.coorCollection4Invoice.BorderStyle = BorderStyle.FixedSingle;
            this.coorCollection4Invoice.Location = new Point(337, 1);
            this.coorCollection4Invoice.Name = "coorCollection4Invoice";
            this.coorCollection4Invoice.Size = new Size(330, 110);
            this.coorCollection4Invoice.TabIndex = 1;
            this.coorCollection4Invoice.TSPMCData1 = null;
            this.coorCollection4Invoice.TSPMCData2 = null;
            this.coorCollection4Invoice.TSPMCData3 = null;
            this.coorCollection4Invoice.TSPMCData4 = null;
            this.coorCollection4Invoice.TSStockStatus1 = "";
            this.coorCollection4Invoice.TSStockStatus2 = "";
            this.coorCollection4Invoice.TSStockStatus3 = "";
            this.coorCollection4Invoice.TSStockStatus4 = "";
            this.coorCollection4Invoice.TSTitle = "";
            // 
            // coorCollection4Stock
            // 
            this.coorCollection4Stock.BackColor = SystemColors.ActiveCaptionText;
            this.coorCollection4Stock.BorderStyle = BorderStyle.FixedSingle;
            this.coorCollection4Stock.Location = new Point(3, 1);
            this.coorCollection4Stock.Name = "coorCollection4Stock";
            this.coorCollection4Stock.Size = new Size(331, 110);
            this.coorCollection4Stock.TabIndex = 0;
            this.coorCollection4Stock.TSPMCData1 = null;
            this.coorCollection4Stock.TSPMCData2 = null;
            this.coorCollection4Stock.TSPMCData3 = null;
            this.coorCollection4Stock.TSPMCData4 = null;
            this.coorCollection4Stock.TSStockStatus1 = "";
            this.coorCollection4Stock.TSStockStatus2 = "";
            this.coorCollection4Stock.TSStockStatus3 = "";
            this.coorCollection4Stock.TSStockStatus4 = "";
            this.coorCollection4Stock.TSTitle = "";
            // 
            // btnSafe
            // 
            this.btnSafe.BackColor = Color.Transparent;
            this.btnSafe.ButtomText = "";
            this.btnSafe.ButtonStyle = 0;
            this.btnSafe.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnSafe.DropDown = false;
            this.btnSafe.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnSafe.Image = (Image)resources.GetObject("btnSafe.Image");
            this.btnSafe.ItemCollection = null;
            this.btnSafe.Items = null;
            this.btnSafe.Location = new Point(134, 2);
            this.btnSafe.MenuItems = null;
            this.btnSafe.Name = "btnSafe";
            this.btnSafe.Size = new Size(83, 58);
            this.btnSafe.TabIndex = 10;
            this.btnSafe.Text = "tsImageButtonNew1";
            this.btnSafe.UseVisualStyleBackColor = true;
            // 
            // PurchaseMeterialControl_q
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "PurchaseMeterialControl_q";
            this.Size = new Size(988, 584);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlPurchaseBillOperate.ResumeLayout(false);
            this.pnlInStockBillOperate.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
