/*
 * Builds a list of selected stock items from a stock grid and hides some stock-threshold and
 * in-transit columns when the App_SimpleBill permission is set. Both selection methods walk
 * grdMain.SelectedCells and skip any row already handled or whose ItemNCodeID is DBNull. For each
 * remaining row they read six attribute columns and two balance columns by name, then pack them
 * into one ItemInfo inside a SelectionItemInfoArgs. GetSelectedItem replaces the balances with a
 * gap against a low or safety stock level chosen by a filter. GetSelectedItems passes the balances
 * through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IM.IEventArgs;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 型材库-即时库存-列表页
    /// </summary>
    public class IMStockBillManagerMeterial_Result : ItemWithBatch_Result
    {
        public IMStockBillManagerMeterial_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }


        /// <summary>
        /// Forwards every argument to the base class unchanged and adds nothing of its own.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// IMStockStatusFilter decides the two quantities stored in each ItemInfo: "0" gives
        /// LowStorage minus PureQtyBal, "1" gives SaftyStorage minus PureQtyBal, and any other
        /// value, null included, gives 0; the Snd columns follow the same rule.
        /// </summary>
        public void GetSelectedItem(out SelectionItemInfoArgs selectInfo, string IMStockStatusFilter)
        {
            selectInfo = new SelectionItemInfoArgs();
            List<ItemInfo> lstItemInfo = new List<ItemInfo>();
            #region 用于排重的List
            // SelectedCells has one entry per selected cell, so a row with three selected cells
            // would otherwise yield three ItemInfo entries; this list holds the indexes of rows
            // already turned into items.
            List<int> rows = new List<int>();
            #endregion
            foreach (DataGridViewCell item in this.grdMain.SelectedCells)
            {
                #region 用于排重
                if (rows.Contains(item.RowIndex))
                {
                    continue;
                }
                #endregion
                DataGridViewCellCollection Cells = grdMain.Rows[item.RowIndex].Cells;
                // 添加null判断跳出，避免空行报错
                if (Cells["ItemNCodeID"].Value == DBNull.Value)
                {
                    // A skipped row is not added to rows, so its other selected cells reach this
                    // check again and are skipped here too.
                    continue;
                }
                long NCodeItemID = Convert.ToInt64(Cells["ItemNCodeID"].Value);
                // A DBNull attribute turns into an empty string through ToString, so missing
                // attributes arrive as "" rather than null.
                string ItemAttrib1 = Cells["ItemAttrib1"].Value.ToString();
                string ItemAttrib2 = Cells["ItemAttrib2"].Value.ToString();
                string ItemAttrib3 = Cells["ItemAttrib3"].Value.ToString();
                string Itemattrib4 = Cells["ItemAttrib4"].Value.ToString();
                string ItemAttrib5 = Cells["ItemAttrib5"].Value.ToString();
                string ItemAttrib6 = Cells["ItemAttrib6"].Value.ToString();//制成规则
                // Empty balance cells count as 0, so the differences below stay defined when a
                // balance is missing.
                decimal PureQtyBal = Cells["PureQtyBal"].Value == DBNull.Value ? 0m : Convert.ToDecimal(Cells["PureQtyBal"].Value);
                decimal SndPureQtyBal = Cells["SndPureQtyBal"].Value == DBNull.Value ? 0m : Convert.ToDecimal(Cells["SndPureQtyBal"].Value);
                decimal vPureQtyBal = 0m;
                decimal vSndPureQtyBal = 0m;

                if (IMStockStatusFilter == "0")
                {
                    decimal vLowStorage = Cells["LowStorage"].Value == DBNull.Value ? 0m : Convert.ToDecimal(Cells["LowStorage"].Value);
                    decimal vSndLowStorage = Cells["SndLowStorage"].Value == DBNull.Value ? 0m : Convert.ToDecimal(Cells["SndLowStorage"].Value);
                    // Example: LowStorage 100 and PureQtyBal 30 give 70. A balance above the
                    // threshold gives a negative value, because nothing clamps it.
                    vPureQtyBal = vLowStorage - PureQtyBal;//低库存-库存量
                    vSndPureQtyBal = vSndLowStorage - SndPureQtyBal;//备料仓低库存-备料仓库存量
                }
                else if (IMStockStatusFilter == "1")
                {
                    decimal vSaftyStorage = Cells["SaftyStorage"].Value == DBNull.Value ? 0m : Convert.ToDecimal(Cells["SaftyStorage"].Value);
                    decimal vSndSaftyStorage = Cells["SndSaftyStorage"].Value == DBNull.Value ? 0m : Convert.ToDecimal(Cells["SndSaftyStorage"].Value);
                    vPureQtyBal = vSaftyStorage - PureQtyBal;//高库存-库存量
                    vSndPureQtyBal = vSndSaftyStorage - SndPureQtyBal;//备料仓高库存-备料仓库存量
                }
                else
                {
                    // Same as the starting values of 0; an unknown filter value still adds the
                    // row, with both quantities at zero.
                    vPureQtyBal = default(decimal);
                    vSndPureQtyBal = default(decimal);
                }
                ItemInfo itemInfo = new ItemInfo(NCodeItemID, ItemAttrib1, ItemAttrib2, ItemAttrib3, Itemattrib4, ItemAttrib5, ItemAttrib6, vPureQtyBal, vSndPureQtyBal);
                lstItemInfo.Add(itemInfo);
                // The row index is recorded only after its item is added, so each row that has a
                // valid ItemNCodeID yields exactly one ItemInfo.
                rows.Add(item.RowIndex);
            }
            // If no usable row is selected, the list is assigned empty rather than left null.
            selectInfo.LstItemInfo = lstItemInfo;
        }

        /// <summary>
        /// Walks the selection with the same dedupe and empty-row rules as GetSelectedItem, but
        /// stores the raw PureQtyBal and SndPureQtyBal of each row.
        /// </summary>
        public void GetSelectedItems(out SelectionItemInfoArgs selectInfo)
        {
            selectInfo = new SelectionItemInfoArgs();
            List<ItemInfo> lstItemInfo = new List<ItemInfo>();
            //用于排重的List
            List<int> rows = new List<int>();

            foreach (DataGridViewCell item in this.grdMain.SelectedCells)
            {
                #region 用于排重
                if (rows.Contains(item.RowIndex))
                {
                    continue;
                }
                #endregion

                DataGridViewCellCollection Cells = grdMain.Rows[item.RowIndex].Cells;
                // 添加null判断跳出，避免空行报错
                if (Cells["ItemNCodeID"].Value == DBNull.Value)
                {
                    continue;
                }
                long NCodeItemID = Convert.ToInt64(Cells["ItemNCodeID"].Value);
                string ItemAttrib1 = Cells["ItemAttrib1"].Value.ToString();
                string ItemAttrib2 = Cells["ItemAttrib2"].Value.ToString();
                string ItemAttrib3 = Cells["ItemAttrib3"].Value.ToString();
                string Itemattrib4 = Cells["ItemAttrib4"].Value.ToString();
                string ItemAttrib5 = Cells["ItemAttrib5"].Value.ToString();
                string ItemAttrib6 = Cells["ItemAttrib6"].Value.ToString();//制成规则
                decimal PureQtyBal = Cells["PureQtyBal"].Value == DBNull.Value ? 0m : Convert.ToDecimal(Cells["PureQtyBal"].Value);
                decimal SndPureQtyBal = Cells["SndPureQtyBal"].Value == DBNull.Value ? 0m : Convert.ToDecimal(Cells["SndPureQtyBal"].Value);

                ItemInfo itemInfo = new ItemInfo(NCodeItemID, ItemAttrib1, ItemAttrib2, ItemAttrib3, Itemattrib4, ItemAttrib5, ItemAttrib6, PureQtyBal, SndPureQtyBal);
                lstItemInfo.Add(itemInfo);
                rows.Add(item.RowIndex);
            }
            selectInfo.LstItemInfo = lstItemInfo;
        }

        protected override void OnGridColumnBuilt()
        {
            // The base call runs first so that the columns exist before their visibility is
            // changed.
            base.OnGridColumnBuilt();
            // Without App_SimpleBill, every column keeps the visibility the base gave it.
            if (!ApplicationPermission.App_SimpleBill)
            {
                return;
            }
            // Each column is checked by name first, so a grid without that column is left as it is
            // instead of failing on the lookup.
            if (this.grdMain.Columns.Contains("SndLowStorage"))
            {
                this.grdMain.Columns["SndLowStorage"].Visible = false;
            }
            if (this.grdMain.Columns.Contains("SndHightStorage"))
            {
                this.grdMain.Columns["SndHightStorage"].Visible = false;
            }
            if (this.grdMain.Columns.Contains("LowStorage"))
            {
                this.grdMain.Columns["LowStorage"].Visible = false;
            }
            if (this.grdMain.Columns.Contains("HightStorage"))
            {
                this.grdMain.Columns["HightStorage"].Visible = false;
            }
            if (this.grdMain.Columns.Contains("InTransitQty"))
            {
                this.grdMain.Columns["InTransitQty"].Visible = false;
            }
            if (this.grdMain.Columns.Contains("SndInTransitQty"))
            {
                this.grdMain.Columns["SndInTransitQty"].Visible = false;
            }
        }
    }

}
