/*
 * Drives the result grid of a stock query page: it rebuilds column headers and visibility, shows a
 * material picture for the current row, and passes filter queries on to the page's presentation.
 * When the filter raises its query event, the criteria string is saved, the remembered row is
 * cleared and the presentation's query runs; FixedFilter then hands that string back, or falls
 * back to the filter's fixed condition. After the base class builds the columns, CreateGridColumn
 * reads the warehouse item type and two in-transit flags from the criteria and relabels a fixed
 * list of stock and attribute columns to match. The picture handler depends on the filter's
 * DisplayImg switch, and the formatter tints the selection column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.UIBase.DataGridViewWrapper;
using ZalveZa.UIControl;
using ZalveZa.UIControl.PopupGrid;
using ZalveZa.IAdapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Controls;
using ZalveZa.PageCommon.Presentation;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.IM.Presentation;
using CYSAREX.DWPUB.Contants.MTEMP;


namespace ZalveZa.IM.Adapter
{
    public partial class IMStockBillManagerNew_Result : ItemAttribQueryPage_Result
    {
        /// <summary>
        /// Passes the grid to the base result page; no other setup is done here, so the field
        /// defaults below are the starting state.
        /// </summary>
        public IMStockBillManagerNew_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Names of the grid columns that CreateGridColumn relabels; it is filled on the first call
        /// and reused after that.
        /// </summary>
        List<string> lstIMStockPropertyName = new List<string>();
        /// <summary>
        /// Criteria string from the latest filter query event, read back through FixedFilter; it
        /// stays null until a query arrives or the property fills it.
        /// </summary>
        string m_CirterialFilterString;
        /// <summary>
        /// Row index of the last row whose picture was handled; -1 means no row yet, so any real
        /// row index counts as a change.
        /// </summary>
        int m_iCurrentRowIndex = -1;

        #region 其它Event加载进来的
        /// <summary>
        /// Shows the material picture for the current row, but only once per row change and only
        /// while the filter's DisplayImg switch is on.
        /// </summary>
        private void grdMain_CurrentCellChanged(Object sender, EventArgs e)
        {
            DataGridViewCellCollection cells = null;
            long lngMaterialItemNCodeID;
            string strMaterialItemNCodeName;
            try
            {
                if (grdMain.CurrentCell != null)
                {
                    #region  当前行是否改变，并且是否显示图片
                    // The saved index starts at -1 and is reset on each new query, so the first
                    // current row after a load always gets its picture.
                    if (m_iCurrentRowIndex == grdMain.CurrentCell.RowIndex) { return; }
                    // Returns before the index is saved, so with pictures off the row is not
                    // marked as handled and will be handled once pictures are turned on.
                    if (!this.filter.DisplayImg) { return; }

                    // The index is saved before the cell values are read, so if the row has no
                    // material ID it still counts as handled and is not looked up again until the
                    // row changes.
                    m_iCurrentRowIndex = grdMain.CurrentCell.RowIndex;
                    cells = grdMain.Rows[m_iCurrentRowIndex].Cells;

                    #endregion

                    if (cells == null) { return; }

                    #region  当前单元格是否存在ItemNCodeID物料编号信息

                    // A database null ID becomes 0, which the check below treats as "no material",
                    // so no picture is requested.
                    if (cells["MeterialItemNCodeID"].Value == DBNull.Value)
                    {
                        /*不存在*/
                        lngMaterialItemNCodeID = 0;
                    }
                    else
                    {
                        lngMaterialItemNCodeID = Convert.ToInt64(cells["MeterialItemNCodeID"].Value);
                    }
                    // The name is read as a string and passed with the ID to the filter's picture
                    // call.
                    strMaterialItemNCodeName = cells["MeterialItemNCodeName"].Value.ToString();

                    #endregion

                    // Example: a row with MeterialItemNCodeID 1024 calls SetMaterialImg(1024,
                    // name), while a row whose ID is DBNull or 0 leaves the current picture as it
                    // is.
                    if (lngMaterialItemNCodeID != 0)
                    {
                        #region 设置图片

                        this.filter.SetMaterialImg(lngMaterialItemNCodeID, strMaterialItemNCodeName);

                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading cells or loading the picture is passed to the shared
                // error handler rather than thrown out of the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellEndEdit(Object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Runs for each cell as it is drawn and sets only the back colour of cells in the column
        /// bound to Z_Select; other cells keep their default style.
        /// </summary>
        private void grdMain_CellFormatting(System.Object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {

            try
            {
                #region 设置修饰列的颜色，这里把选择列的颜色设置为浅黄色

                // Matches on the column's DataPropertyName rather than its Name, so the tint
                // follows the bound field wherever the column sits in the grid.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("Z_Select"))
                {
                    e.CellStyle.BackColor = Color.LightYellow;
                }
                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 过滤器事件绑定方法

        /// <summary>
        /// Receives a query request from the filter, stores its criteria and runs the
        /// presentation's query; the presentation is assumed to be an IMStockBillManagerNew_Query,
        /// since the cast is not checked.
        /// </summary>
        private void filter_QueryFilterEvent(object sender, CirterialArgs e)
        {
            try
            {

                #region 根据过滤器条件运行检索方法，并且赋值某个字段

                // Saved so that FixedFilter returns the criteria of this query rather than the
                // filter's fixed condition.
                m_CirterialFilterString = e.CirterialFilterString;
                // Cleared before PerformQuery so that, once new results load, the first current
                // row is not skipped as the same row as before and gets its picture.
                m_iCurrentRowIndex = -1;
                ((IMStockBillManagerNew_Query)this.Presentation).PerformQuery();
                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }




        /// <summary>
        /// Returns the criteria string of the latest query. If no usable string is stored, it
        /// copies the filter's fixed condition into the field, so one read both returns and caches
        /// it.
        /// </summary>
        public string FixedFilter
        {
            get
            {
                #region 返回过滤器上的固定条件

                // A null, empty or whitespace string counts as missing, so a query event that
                // brings only blanks also falls back to the fixed condition.
                if (string.IsNullOrWhiteSpace(m_CirterialFilterString))
                {
                    m_CirterialFilterString = this.filter.FixedFilter;

                }
                return m_CirterialFilterString;
                #endregion
            }
        }
        #endregion

        #region  处理构造好的DataGridView，觉得控制
        /// <summary>
        /// Sets header text, upper header text and visibility for each column in the list, based on
        /// the warehouse item type chosen in the criteria and on two flags that show or hide the
        /// in-transit quantities.
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {

            string warehouseItemType = "0";
            Boolean bOuterOrderIntransit = false, bPurchaseIntransit = false;

            // Runs first because the loop below finds columns by name in grdMain.Columns, and
            // those columns come from the base build.
            base.CreateGridColumn(args);

            // The criteria is cast with as, so the two in-transit flags are read from it as an
            // IMStockBillManagerNew_Criteria.
            IMStockBillManagerNew_Criteria criteria = ((PresentationQuery)this.Presentation).AdapterCriteria as IMStockBillManagerNew_Criteria;
            // The item type comes from the criteria editor as a string, and only "0", "1" and "2"
            // select a layout below.
            warehouseItemType = ((PresentationQuery)this.Presentation).AdapterCriteria.GetEditorValue("WarehouseItemType").ToString();
            bOuterOrderIntransit = criteria.ShowOuterOrderIntransit;
            bPurchaseIntransit = criteria.ShowPurchaseIntransit;
            // A blank editor value is treated as "0", the same layout as the default.
            if (string.IsNullOrWhiteSpace(warehouseItemType))
            {
                warehouseItemType = "0";
            }

            // Filled only while the list is empty, so calling this method again does not add the
            // names twice.
            if (lstIMStockPropertyName.Count() == 0)
            {
                lstIMStockPropertyName.Add("PureQtyBal");
                lstIMStockPropertyName.Add("SndPureQtyBal");
                lstIMStockPropertyName.Add("SaftyStorage");
                lstIMStockPropertyName.Add("SndSaftyStorage");
                lstIMStockPropertyName.Add("LowStorage");
                lstIMStockPropertyName.Add("SndLowStorage");
                lstIMStockPropertyName.Add("HightStorage");
                lstIMStockPropertyName.Add("SndHightStorage");

                lstIMStockPropertyName.Add("ItemAttrib1");
                lstIMStockPropertyName.Add("ItemAttrib2");
                lstIMStockPropertyName.Add("ItemAttrib3");
                lstIMStockPropertyName.Add("ItemAttrib4");
                lstIMStockPropertyName.Add("ItemAttrib5");
                lstIMStockPropertyName.Add("ItemAttrib6");
                lstIMStockPropertyName.Add("WallThickness");
                lstIMStockPropertyName.Add("ItemModel");
                lstIMStockPropertyName.Add("SndUOMRate");
                lstIMStockPropertyName.Add("ItemSndUOMRate");
                lstIMStockPropertyName.Add("UOM");
                lstIMStockPropertyName.Add("SndUOM");

                lstIMStockPropertyName.Add("OuterOrderIntransitQty");
                lstIMStockPropertyName.Add("SndOuterOrderIntransitQty");
                lstIMStockPropertyName.Add("PurchaseIntransitQty");
                lstIMStockPropertyName.Add("SndPurchaseIntransitQty");
            }

            // Each column starts with no new header, an empty upper header and visible, and the
            // switch for the item type changes only the cases it names.
            foreach (string s in lstIMStockPropertyName)
            {
                string sHeaderText = "";
                string sUpperHeaderText = "";
                // The column is found by its name in the grid and used as a
                // TSDataGridViewTextBoxColumn, the type that carries UpperHeaderText.
                TSDataGridViewTextBoxColumn tscolumn = grdMain.Columns[s] as TSDataGridViewTextBoxColumn;
                Boolean bVisible = true;

                // In layout "0" each stock figure is split into a weight column and a piece-count
                // column that share one upper header, and three in-transit pairs depend on the
                // criteria flags.
                if (warehouseItemType == "0")
                {
                    switch (s)
                    {
                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                        case "UOM":
                        case "SndUOM":
                        case "ItemModel":
                            bVisible = false;
                            break;
                        case "PureQtyBal":
                            sHeaderText = "重量";
                            sUpperHeaderText = "即时库存量";
                            break;
                        case "SndPureQtyBal":
                            sHeaderText = "支数";
                            sUpperHeaderText = "即时库存量";
                            break;
                        case "SaftyStorage":
                            sHeaderText = "重量";
                            sUpperHeaderText = "安全库存量";
                            break;
                        case "SndSaftyStorage":
                            sHeaderText = "支数";
                            sUpperHeaderText = "安全库存量";
                            break;
                        case "LowStorage":
                            sHeaderText = "重量";
                            sUpperHeaderText = "最低库存量";
                            break;
                        case "SndLowStorage":
                            sHeaderText = "支数";
                            sUpperHeaderText = "最低库存量";
                            break;
                        case "HightStorage":
                            sHeaderText = "重量";
                            sUpperHeaderText = "最高库存量";
                            break;
                        case "SndHightStorage":
                            sHeaderText = "支数";
                            sUpperHeaderText = "最高库存量";
                            break;
                        case "OuterOrderIntransitQty":
                            sHeaderText = "重量";
                            sUpperHeaderText = "委外在途";
                            bVisible = bOuterOrderIntransit;
                            break;
                        case "SndOuterOrderIntransitQty":
                            sHeaderText = "支数";
                            sUpperHeaderText = "委外在途";
                            bVisible = bOuterOrderIntransit;
                            break;
                        case "PurchaseIntransitQty":
                            sHeaderText = "重量";
                            sUpperHeaderText = "采购在途";
                            bVisible = bPurchaseIntransit;
                            break;
                        case "SndPurchaseIntransitQty":
                            sHeaderText = "支数";
                            sUpperHeaderText = "采购在途";
                            bVisible = bPurchaseIntransit;
                            break;
                    }
                }
                else if (warehouseItemType == "1")
                {
                    // In layout "1" the same pairs are labelled as main-unit and auxiliary-unit
                    // quantities, and SndUOMRate gets a header but no upper header.
                    switch (s)
                    {
                        case "ItemAttrib4":
                        case "WallThickness":
                        case "ItemSndUOMRate":
                        case "ItemModel":
                            bVisible = false;
                            break;
                        case "SndUOMRate":
                            sHeaderText = "换算率(主单位/辅助单位)";
                            break;
                        case "PureQtyBal":
                            sHeaderText = "主单位数量";
                            sUpperHeaderText = "即时库存量";
                            break;
                        case "SndPureQtyBal":
                            sHeaderText = "辅助单位数量";
                            sUpperHeaderText = "即时库存量";
                            break;
                        case "SaftyStorage":
                            sHeaderText = "主单位数量";
                            sUpperHeaderText = "安全库存量";
                            break;
                        case "SndSaftyStorage":
                            sHeaderText = "辅助单位数量";
                            sUpperHeaderText = "安全库存量";
                            break;
                        case "LowStorage":
                            sHeaderText = "主单位数量";
                            sUpperHeaderText = "最低库存量";
                            break;
                        case "SndLowStorage":
                            sHeaderText = "辅助单位数量";
                            sUpperHeaderText = "最低库存量";
                            break;
                        case "HightStorage":
                            sHeaderText = "主单位数量";
                            sUpperHeaderText = "最高库存量";
                            break;
                        case "SndHightStorage":
                            sHeaderText = "辅助单位数量";
                            sUpperHeaderText = "最高库存量";
                            break;
                        case "OuterOrderIntransitQty":
                            sHeaderText = "主单位数量";
                            sUpperHeaderText = "委外在途";
                            bVisible = bOuterOrderIntransit;
                            break;
                        case "SndOuterOrderIntransitQty":
                            sHeaderText = "辅助单位数量";
                            sUpperHeaderText = "委外在途";
                            bVisible = bOuterOrderIntransit;
                            break;
                        case "PurchaseIntransitQty":
                            sHeaderText = "主单位数量";
                            sUpperHeaderText = "采购在途";
                            bVisible = bPurchaseIntransit;
                            break;
                        case "SndPurchaseIntransitQty":
                            sHeaderText = "辅助单位数量";
                            sUpperHeaderText = "采购在途";
                            bVisible = bPurchaseIntransit;
                            break;
                    }
                }
                else if (warehouseItemType == "2")
                {
                    // In layout "2" the columns get flat headers with no upper header, and the
                    // attribute, secondary-unit and rate columns are hidden.
                    switch (s)
                    {
                        case "ItemAttrib1":
                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib4":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                        case "SndUOM":
                        case "WallThickness":
                        case "ItemSndUOMRate":
                        case "SndUOMRate":
                            bVisible = false;
                            break;
                        case "PureQtyBal":
                            sHeaderText = "即时库存量";
                            break;
                        // Example: for "SndPureQtyBal" in layout "2" the header is replaced but
                        // the column is hidden, and since sUpperHeaderText stays empty its upper
                        // header is cleared.
                        case "SndPureQtyBal":
                            sHeaderText = "即时库存辅助量";
                            bVisible = false;
                            break;
                        case "SaftyStorage":
                            sHeaderText = "安全库存量";
                            break;
                        case "SndSaftyStorage":
                            sHeaderText = "安全库存辅助量";
                            bVisible = false;
                            break;
                        case "LowStorage":
                            sHeaderText = "最低库存量";
                            break;
                        case "SndLowStorage":
                            sHeaderText = "最低库存辅助量";
                            bVisible = false;
                            break;
                        case "HightStorage":
                            sHeaderText = "最高库存量";
                            break;
                        case "SndHightStorage":
                            sHeaderText = "最高库存辅助量";
                            bVisible = false;
                            break;
                        case "OuterOrderIntransitQty":
                            sHeaderText = "委外在途数量";
                            bVisible = bOuterOrderIntransit;
                            break;
                        case "SndOuterOrderIntransitQty":
                            sHeaderText = "委外在途辅助数量";
                            bVisible = bOuterOrderIntransit;
                            break;
                        case "PurchaseIntransitQty":
                            sHeaderText = "采购在途数量";
                            bVisible = bPurchaseIntransit;
                            break;
                        case "SndPurchaseIntransitQty":
                            sHeaderText = "采购在途辅助数量";
                            bVisible = bPurchaseIntransit;
                            break;
                    }
                }

                // An empty header means no case set one, so the header from the base build is
                // kept; e.g. "ItemAttrib1" in layout "0" keeps its header and stays visible.
                if (!string.IsNullOrWhiteSpace(sHeaderText))
                {
                    tscolumn.HeaderText = sHeaderText;
                }

                // Always written, even when empty, so upper headers left from an earlier layout
                // are cleared; with a type outside "0"–"2", every listed column loses its upper
                // header.
                tscolumn.UpperHeaderText = sUpperHeaderText;
                // Also always written, so columns hidden by an earlier call show again once the
                // layout or in-transit flags allow it.
                tscolumn.Visible = bVisible;
            }
        }

        #endregion
    }
}
