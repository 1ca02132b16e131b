/*
 * Shows stock balances in a main multi-select grid and, when asked, a second grid above it for one
 * item's stock rows. The constructor builds both grids and sets up two configured queries; each
 * query's result event gives it an adapter bound to one grid. Callers then pass DataViews through
 * the SetResultData overloads. The one-view overload hides the upper panel. The two-view overload
 * shows it, filters the second view and binds a copy of the result. Column headers and visibility
 * are chosen per CoorItemType, and GetSelectedDataRow returns the rows whose Z_Select cell is
 * true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IM.Enums;
using ZalveZa.Presentation;

namespace ZalveZa.IM.PMC
{
    /// <summary>
    /// 多选带出库存
    /// </summary>
    public partial class PMCDataGridViewMain4Stock : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds the adapter made by the latest pqItemBalMain result event; each event replaces it.
        /// </summary>
        ZalveZa.Adapter.AdapterResultGrid adpResultGrid4ItemBalMain;
        /// <summary>
        /// Main grid, placed in gbItemBal, the Fill-docked lower box, so it is always on screen;
        /// its Z_Select column drives GetSelectedDataRow.
        /// </summary>
        ZalveZa.Controls.TSDataGridViewExt dgvSMResult;
        /// <summary>
        /// Placed in gbSMBill, the top-docked box, so this grid is seen only while the two-view
        /// SetResultData overload keeps that box visible.
        /// </summary>
        ZalveZa.Controls.TSDataGridViewExt dgvItemBal;
        /// <summary>
        /// Both init methods set this flag but only InitControls checks it, so a second
        /// InitControls call returns early instead of building another main query and handler.
        /// </summary>
        bool valSetConfig = false;
        public PMCDataGridViewMain4Stock()
        {
            #region 产品自定义代码
            // Must run first, since it creates gbSMBill, gbItemBal and splitter1, which the next
            // lines use.
            InitializeComponent();
            gbSMBill.Visible = false;
            dgvSMResult = new ZalveZa.Controls.TSDataGridViewExt();
            gbItemBal.Controls.Add(dgvSMResult);
            dgvSMResult.Dock = DockStyle.Fill;
            dgvItemBal = new ZalveZa.Controls.TSDataGridViewExt();
            gbSMBill.Controls.Add(dgvItemBal);
            dgvItemBal.Dock = DockStyle.Fill;
            // Order matters: InitItemBalControls also sets valSetConfig, so running it first would
            // make InitControls return at once and leave the main query unbuilt.
            InitControls();
            InitItemBalControls();
            #endregion
        }

        /// <summary>
        /// 设置结果绑定DataView
        /// </summary>
        /// <param name="pvwSMResult"></param>
        /// <param name="prm_ItemType"></param>
        internal void SetResultData(DataView pvwSMResult, CoorItemType prm_ItemType)
        {
            // Hiding the upper box and the splitter leaves gbItemBal to fill the whole control.
            gbSMBill.Visible = false;
            splitter1.Visible = false;
            // Headers and visibility are applied to the columns dgvSMResult holds at this moment,
            // before any new DataSource is assigned below.
            GetDGVItemBalView_Bal(prm_ItemType);
            // A null view empties the grid by clearing the rows of the table behind the current
            // binding. This needs DataSource to already be a DataView, because reading Table
            // through a null cast throws. Any other view of that same table loses those rows too.
            if (pvwSMResult == null)
            {
                ((DataView)dgvSMResult.DataSource).Table.Rows.Clear();
                return;
            }
            dgvSMResult.DataSource = pvwSMResult;
        }

        /// <summary>
        /// 产品项库存
        /// </summary>
        /// <param name="pvwSMResult"></param>
        /// <param name="pvwItemResult"></param>
        internal void SetResultData(DataView pvwSMResult, DataView pvwItemResult, string prm_ItemNCode, CoorItemType prm_ItemType)
        {
            // Two-view mode: the upper box with dgvItemBal and the splitter between the panels
            // become visible.
            gbSMBill.Visible = true;
            splitter1.Visible = true;
            GetDGVItemBalView_Bal(prm_ItemType);
            if (pvwSMResult == null)
                ((DataView)dgvSMResult.DataSource).Table.Rows.Clear();
            else
                dgvSMResult.DataSource = pvwSMResult;
            // Renames and shows or hides dgvItemBal columns by name before the item view is bound
            // below.
            GetColumn_Setting(prm_ItemType);
            if (pvwItemResult == null)
            {
                ((DataView)dgvItemBal.DataSource).Table.Rows.Clear();
            }
            else
            {
                // The argument becomes the entire RowFilter expression, so it must be valid
                // DataView filter syntax. An empty string turns into "1<>1", which no row meets,
                // so the grid shows nothing. Setting RowFilter changes the caller's view, and it
                // stays filtered after this returns.
                pvwItemResult.RowFilter = (prm_ItemNCode == "") ? "1<>1" : prm_ItemNCode;
                // ToTable copies only the rows that pass the filter into a new table. The grid is
                // bound to that copy, so a later null call clears the copy and not the caller's
                // table.
                dgvItemBal.DataSource = pvwItemResult.ToTable().DefaultView;
            }
        }
        /// <summary>
        /// 动态设置列
        /// </summary>
        /// <param name="prm_ItemType"></param>
        private void GetDGVItemBalView_Bal(CoorItemType prm_ItemType)
        {
            Dictionary<string, string> Item_SMBill = GetItemSMBillDicColumnHeader(prm_ItemType);
            {
                // Columns are matched by DataPropertyName, not by Name. For Meterial, a column
                // bound to ItemAttrib4 is shown with header 颜色 and one bound to ItemAttrib2 is
                // hidden. For a type outside the three cases the map is empty, so every column is
                // hidden.
                foreach (System.Windows.Forms.DataGridViewColumn dgvc in dgvSMResult.Columns)
                {
                    string columnName = dgvc.DataPropertyName;
                    if (Item_SMBill.ContainsKey(columnName))
                    {
                        dgvc.Visible = true;
                        dgvc.HeaderText = Item_SMBill[columnName];
                    }
                    else dgvc.Visible = false;
                }
            }
        }

        /// <summary>
        /// 型材需要显示的已经对应的库存表字段与名称
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetItemSMBillDicColumnHeader(CoorItemType prm_ItemType)
        {
            // Keys are data property names and values are header texts. Add throws on a repeated
            // key, so each key may appear only once per case. Header texts may repeat: in the
            // Meterial case 重量 heads PureQtyBal, SaftyStorage, LowStorage, HightStorage and
            // InTransitQty.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            switch (prm_ItemType)
            {
                case CoorItemType.Meterial:
                    dic.Add("Z_Select", "选择");
                    dic.Add("MeterialSeriesNCodeName", "型材系列");
                    dic.Add("ItemNCode", "型材编码");
                    dic.Add("ItemNCodeName", "型材名称");
                    dic.Add("ItemAttrib1", "长度");
                    dic.Add("ItemAttrib4", "颜色");
                    dic.Add("PureQtyBal", "重量");
                    dic.Add("SndPureQtyBal", "支数");
                    dic.Add("SaftyStorage", "重量");
                    dic.Add("SndSaftyStorage", "支数");
                    dic.Add("LowStorage", "重量");
                    dic.Add("SndLowStorage", "支数");
                    dic.Add("HightStorage", "重量");
                    dic.Add("SndHightStorage", "支数");
                    dic.Add("InTransitQty", "重量");
                    dic.Add("SndInTransitQty", "支数");
                    dic.Add("BranchWeight", "库存理论支重(KG/支)");
                    dic.Add("MeterWeight", "库存理论米重(KG/米)");
                    dic.Add("ProposePurchaseSndQty", "建议采购数");
                    dic.Add("CargoPosition", "存放位置");
                    break;
                case CoorItemType.Glass:
                    dic.Add("Z_Select", "选择");
                    dic.Add("MeterialSeriesNCodeName", "玻璃系列");
                    dic.Add("ItemNCode", "玻璃编码");
                    dic.Add("ItemNCodeName", "玻璃名称");
                    dic.Add("ItemAttrib1", "长度");
                    dic.Add("ItemAttrib2", "宽度");
                    dic.Add("ItemAttrib3", "厚度");
                    dic.Add("ItemAttrib5", "款式");
                    dic.Add("ItemAttrib6", "材质");
                    dic.Add("PureQtyBal", "平方");
                    dic.Add("SndPureQtyBal", "块");
                    dic.Add("SaftyStorage", "平方");
                    dic.Add("SndSaftyStorage", "块");
                    dic.Add("LowStorage", "平方");
                    dic.Add("SndLowStorage", "块");
                    dic.Add("HightStorage", "平方");
                    dic.Add("SndHightStorage", "块");
                    dic.Add("InTransitQty", "平方");
                    dic.Add("SndInTransitQty", "块");
                    dic.Add("ProposePurchaseSndQty", "建议采购数");
                    dic.Add("CargoPosition", "存放位置");
                    break;
                // Fittings list no Snd-prefixed keys and no ItemAttrib keys, so those columns are
                // hidden; ItemModel is shown instead.
                case CoorItemType.Fitting:
                    dic.Add("Z_Select", "选择");
                    dic.Add("MeterialSeriesNCodeName", "配件及辅件系列");
                    dic.Add("ItemNCode", "配件编码");
                    dic.Add("ItemNCodeName", "配件及辅件名称");
                    dic.Add("ItemModel", "型号规格");
                    dic.Add("PureQtyBal", "即时库存数");
                    dic.Add("SaftyStorage", "安全库存数");
                    dic.Add("LowStorage", "最低库存数");
                    dic.Add("HightStorage", "最高库存数");
                    dic.Add("InTransitQty", "在途数");
                    dic.Add("ProposePurchaseSndQty", "建议采购数");
                    dic.Add("CargoPosition", "存放位置");
                    break;
                // Any other type returns an empty map, which hides every column of the main grid.
                default:
                    break;
            }
            return dic;
        }
        /// <summary>
        /// 库存需要显示的已经对应的库存表字段与名称
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetItemBalDicColumnHeader(CoorItemType prm_ItemType)
        {
            // Same shape as GetItemSMBillDicColumnHeader, but Meterial uses ChildItem-prefixed
            // keys while Glass and Fitting use plain Item keys. No case has Z_Select, ItemNCode,
            // ProposePurchaseSndQty or CargoPosition.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            switch (prm_ItemType)
            {
                case CoorItemType.Meterial:
                    dic.Add("ChildItemNCodeName", "型材名称");
                    dic.Add("ChildItemAttrib1", "长度");
                    dic.Add("ChildItemAttrib4", "颜色");
                    dic.Add("PureQtyBal", "重量");
                    dic.Add("SndPureQtyBal", "支数");
                    dic.Add("SaftyStorage", "重量");
                    dic.Add("SndSaftyStorage", "支数");
                    dic.Add("LowStorage", "重量");
                    dic.Add("SndLowStorage", "支数");
                    dic.Add("HightStorage", "重量");
                    dic.Add("SndHightStorage", "支数");
                    dic.Add("InTransitQty", "重量");
                    dic.Add("SndInTransitQty", "支数");
                    dic.Add("BranchWeight", "库存理论支重(KG/支)");
                    dic.Add("MeterWeight", "库存理论米重(KG/米)");
                    break;
                case CoorItemType.Glass:
                    dic.Add("MeterialSeriesNCodeName", "玻璃系列");
                    dic.Add("ItemNCodeName", "玻璃名称");
                    dic.Add("ItemAttrib1", "长度");
                    dic.Add("ItemAttrib2", "宽度");
                    dic.Add("ItemAttrib3", "厚度");
                    dic.Add("ItemAttrib5", "款式");
                    dic.Add("ItemAttrib6", "材质");
                    dic.Add("PureQtyBal", "平方");
                    dic.Add("SndPureQtyBal", "块");
                    dic.Add("SaftyStorage", "平方");
                    dic.Add("SndSaftyStorage", "块");
                    dic.Add("LowStorage", "平方");
                    dic.Add("SndLowStorage", "块");
                    dic.Add("HightStorage", "平方");
                    dic.Add("SndHightStorage", "块");
                    dic.Add("InTransitQty", "平方");
                    dic.Add("SndInTransitQty", "块");
                    break;
                case CoorItemType.Fitting:
                    dic.Add("MeterialSeriesNCodeName", "配件及辅件系列");
                    dic.Add("ItemNCodeName", "配件及辅件名称");
                    dic.Add("ItemModel", "型号规格");
                    dic.Add("PureQtyBal", "即时库存数");
                    dic.Add("SaftyStorage", "安全库存数");
                    dic.Add("LowStorage", "最低库存数");
                    dic.Add("HightStorage", "最高库存数");
                    dic.Add("InTransitQty", "在途数");
                    break;
                default:
                    break;
            }
            return dic;
        }
        /// <summary>
        /// 按物料类型设置反查库存表的列名称及属性列的显示
        /// </summary>
        /// <param name="prm_ItemType"></param>
        private void GetColumn_Setting(CoorItemType prm_ItemType)
        {
            // Columns.Contains and the string indexer look up column Name, unlike
            // GetDGVItemBalView_Bal, which uses DataPropertyName. Every change is guarded because
            // the indexer returns null for an unknown name, and setting a property on null would
            // throw.
            switch (prm_ItemType)
            {
                // Meterial shows attributes 1 and 4 (length, colour) and hides the other four and
                // CargoPosition.
                case CoorItemType.Meterial://型材需要设置名称
                    if (dgvItemBal.Columns.Contains("MeterialSeriesNCodeName"))
                        dgvItemBal.Columns["MeterialSeriesNCodeName"].HeaderText = "系列";
                    if (dgvItemBal.Columns.Contains("ChildItemNCodeName"))
                        dgvItemBal.Columns["ChildItemNCodeName"].HeaderText = "型材名称";
                    if (dgvItemBal.Columns.Contains("ItemAttrib1Value"))
                        dgvItemBal.Columns["ItemAttrib1Value"].Visible = true;
                    if (dgvItemBal.Columns.Contains("ItemAttrib2Value"))
                        dgvItemBal.Columns["ItemAttrib2Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib3Value"))
                        dgvItemBal.Columns["ItemAttrib3Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib4Value"))
                        dgvItemBal.Columns["ItemAttrib4Value"].Visible = true;
                    if (dgvItemBal.Columns.Contains("ItemAttrib5Value"))
                        dgvItemBal.Columns["ItemAttrib5Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib6Value"))
                        dgvItemBal.Columns["ItemAttrib6Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("CargoPosition"))
                        dgvItemBal.Columns["CargoPosition"].Visible = false;
                    break;
                // Glass shows attributes 1, 2, 3, 5 and 6 and hides 4; CargoPosition is not
                // touched, so it keeps whatever visibility it had.
                case CoorItemType.Glass://玻璃需要设置名称
                    if (dgvItemBal.Columns.Contains("MeterialSeriesNCodeName"))
                        dgvItemBal.Columns["MeterialSeriesNCodeName"].HeaderText = "系列";
                    if (dgvItemBal.Columns.Contains("ChildItemNCodeName"))
                        dgvItemBal.Columns["ChildItemNCodeName"].HeaderText = "玻璃名称";
                    if (dgvItemBal.Columns.Contains("ItemAttrib1Value"))
                        dgvItemBal.Columns["ItemAttrib1Value"].Visible = true;
                    if (dgvItemBal.Columns.Contains("ItemAttrib2Value"))
                        dgvItemBal.Columns["ItemAttrib2Value"].Visible = true;
                    if (dgvItemBal.Columns.Contains("ItemAttrib3Value"))
                        dgvItemBal.Columns["ItemAttrib3Value"].Visible = true;
                    if (dgvItemBal.Columns.Contains("ItemAttrib4Value"))
                        dgvItemBal.Columns["ItemAttrib4Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib5Value"))//玻璃款式
                        dgvItemBal.Columns["ItemAttrib5Value"].Visible = true;
                    if (dgvItemBal.Columns.Contains("ItemAttrib6Value"))//玻璃材质
                        dgvItemBal.Columns["ItemAttrib6Value"].Visible = true;
                    break;
                // Fitting hides all six attribute columns and renames only the series and name
                // headers.
                case CoorItemType.Fitting:
                    if (dgvItemBal.Columns.Contains("MeterialSeriesNCodeName"))
                        dgvItemBal.Columns["MeterialSeriesNCodeName"].HeaderText = "系列";
                    if (dgvItemBal.Columns.Contains("ChildItemNCodeName"))
                        dgvItemBal.Columns["ChildItemNCodeName"].HeaderText = "配件名称";
                    if (dgvItemBal.Columns.Contains("ItemAttrib1Value"))
                        dgvItemBal.Columns["ItemAttrib1Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib2Value"))
                        dgvItemBal.Columns["ItemAttrib2Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib3Value"))
                        dgvItemBal.Columns["ItemAttrib3Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib4Value"))
                        dgvItemBal.Columns["ItemAttrib4Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib5Value"))
                        dgvItemBal.Columns["ItemAttrib5Value"].Visible = false;
                    if (dgvItemBal.Columns.Contains("ItemAttrib6Value"))
                        dgvItemBal.Columns["ItemAttrib6Value"].Visible = false;
                    break;
                // Other types change no column.
                default:
                    break;
            }

        }

        /// <summary>
        /// Returns the underlying DataRow objects of the ticked grid rows, in grid order; returns
        /// an empty list when nothing is ticked or the grid is empty.
        /// </summary>
        internal List<DataRow> GetSelectedDataRow()
        {
            List<DataRow> dataRows = new List<DataRow>();
            foreach (DataGridViewRow dgvRow in dgvSMResult.Rows)
            {
                // DBNull is tested first because Convert.ToBoolean throws on DBNull, while a null
                // cell passes the test and converts to false. The Z_Select lookup throws if the
                // grid has no such column. The cast assumes each row is bound through a
                // DataRowView.
                if (dgvRow.Cells["Z_Select"].Value != DBNull.Value && Convert.ToBoolean(dgvRow.Cells["Z_Select"].Value))
                    dataRows.Add(((DataRowView)dgvRow.DataBoundItem).Row);
            }
            return dataRows;
        }

        #region -- 定义界面查询 --

        /// <summary>
        /// 初始化主查询
        /// </summary>
        private void InitControls()
        {
            // Returns at once once either init method has run.
            if (valSetConfig) return;

            #region ========== 设置主查询 ==========

            {
                StringDict sdOpenInfoMain = new StringDict();
                sdOpenInfoMain.Add("_BizObjID", "10208");//物料清单查询
                sdOpenInfoMain.Add("_PageStatus", "_Add");
                // The query object is given this control's Controls collection along with the open
                // parameters above.
                pqSearchMain = new Presentation.PMCDataGridViewMain4Stock_Query(sdOpenInfoMain, this.Controls);
            }
            #endregion

            #region ========== 结果显示 ==========
            // The handler hands the query an adapter bound to dgvSMResult, so this query's results
            // go to the main grid.
            pqSearchMain.UIOpenResult += new UIOpenResultEventHandler(pq_UIOpenResult);

            #endregion

            // The developer configuration menu is attached only when the setting allows it, and
            // only to dgvSMResult.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                pqSearchMain.CreateDevConfigMenu(new Control[] { dgvSMResult });
            pqSearchMain.OpenByConfig();
            valSetConfig = true;
        }

        /// <summary>
        /// 初始化反查库存查询
        /// </summary>
        private void InitItemBalControls()
        {
            #region ========== 反查库存查询 主参数 ==========
            {
                StringDict sdOpenItemSMBill;
                sdOpenItemSMBill = new StringDict();
                sdOpenItemSMBill.Add("_BizObjID", "10210");//物料反查库存查询
                sdOpenItemSMBill.Add("_PageStatus", "_Add");
                // The reverse stock query is built with its own parameter set but the same
                // Controls collection as the main query.
                pqItemBalMain = new Presentation.PMCDataGridViewMain4ChildItem_Query(sdOpenItemSMBill, this.Controls);
            }
            #endregion

            #region ========== 反查库存显示 ==========

            // Its results are routed to dgvItemBal through pqItemBalMain_UIOpenResult.
            pqItemBalMain.UIOpenResult += new UIOpenResultEventHandler(pqItemBalMain_UIOpenResult);

            #endregion

            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                pqItemBalMain.CreateDevConfigMenu(new Control[] { dgvItemBal });
            pqItemBalMain.OpenByConfig();
            // No guard is checked here, so each call builds a new reverse query object.
            valSetConfig = true;
        }

        /// <summary>
        /// 设置主查询结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pq_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Each time the event fires, a new adapter is created and replaces the one stored
                // in adpResultGrid4SM.
                adpResultGrid4SM = new ZalveZa.IM.Adapter.PMCDataGridViewMain4Stock_Result(this.dgvSMResult);
                e.ResultAdapter = adpResultGrid4SM;
            }
            catch (Exception ex)
            {
                // Errors are reported through DealWithError and not rethrown, so e.ResultAdapter
                // stays unset when construction fails.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置反查库存结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pqItemBalMain_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Uses the generic AdapterResultGrid for dgvItemBal, not the specialised adapter
                // used for the main grid.
                adpResultGrid4ItemBalMain = new ZalveZa.Adapter.AdapterResultGrid(this.dgvItemBal);
                e.ResultAdapter = adpResultGrid4ItemBalMain;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
