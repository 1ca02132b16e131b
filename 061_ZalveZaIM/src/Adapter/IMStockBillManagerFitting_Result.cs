/*
 * Builds a list of item entries, each with a shortfall quantity, from the rows selected in a stock
 * grid. It also hides the stock-limit and in-transit columns when the simple-bill permission is
 * set. GetSelectedItem reduces the selected cells to distinct rows. It then works out each row's
 * quantity from the balance column and a threshold column picked by the filter argument. Column
 * hiding runs after the base class has built the grid columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZalveZa.AppShop;
using ZalveZa.PageCommon.Adapter;
using System.Windows.Forms;
namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 配件库库存看板的结果集
    /// </summary>
    public class IMStockBillManagerFitting_Result : ItemWithBatch_Result
    {
        public IMStockBillManagerFitting_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// Fills selectInfo with one entry per distinct selected row that has an ItemNCodeID, in
        /// the order each row's first cell appears in SelectedCells.
        /// </summary>
        public void GetSelectedItem(out ZalveZa.IM.IEventArgs.SelectionItemInfoArgs selectInfo, string IMStockStatusFilter)
        {
            selectInfo = new ZalveZa.IM.IEventArgs.SelectionItemInfoArgs();
            List<ZalveZa.IM.IEventArgs.ItemInfo> lstEvtArgs = new List<ZalveZa.IM.IEventArgs.ItemInfo>();
            // Several cells of one row can be selected, so row indexes already handled are kept
            // here and each row is added only once.
            List<int> lstAddedRowIndex = new List<int>();
            foreach (DataGridViewCell cell in this.grdMain.SelectedCells)
            {
                if (lstAddedRowIndex.Contains(cell.RowIndex))
                    continue;
                DataGridViewCellCollection rowCells = this.grdMain.Rows[cell.RowIndex].Cells;
                if (rowCells["ItemNCodeID"].Value == DBNull.Value)
                    continue;

                decimal balQty;

                // An empty balance counts as zero, so the shortfall becomes the whole threshold.
                if (rowCells["PureQtyBal"].Value == DBNull.Value)
                {
                    balQty = 0;
                }
                else
                    balQty = Convert.ToDecimal(rowCells["PureQtyBal"].Value);

                decimal diffQty = 0;
                // "0" compares against LowStorage and "1" against SaftyStorage, and any other
                // value leaves diffQty at 0. For example, LowStorage 10 and PureQtyBal 4 give 6,
                // while a balance above the threshold gives a negative value.
                if (IMStockStatusFilter == "0")
                {
                    decimal approxBalQty;
                    if (rowCells["LowStorage"].Value == DBNull.Value)
                        approxBalQty = 0;
                    else
                        approxBalQty = Convert.ToDecimal(rowCells["LowStorage"].Value);
                    diffQty = approxBalQty - balQty;
                }
                else if (IMStockStatusFilter == "1")//安全库存
                {
                    decimal approxBalQty;
                    if (rowCells["SaftyStorage"].Value == DBNull.Value)
                        approxBalQty = 0;
                    else
                        approxBalQty = Convert.ToDecimal(rowCells["SaftyStorage"].Value);
                    diffQty = approxBalQty - balQty;
                }

                // Only the item ID and diffQty come from the row, and the other arguments are
                // fixed. Convert.ToInt64 throws if the ID is not numeric.
                lstEvtArgs.Add(new ZalveZa.IM.IEventArgs.ItemInfo(Convert.ToInt64(this.grdMain.Rows[cell.RowIndex].Cells["ItemNCodeID"].Value), "", "", "", "", "", "", 0, diffQty));
                lstAddedRowIndex.Add(cell.RowIndex);
            }
            selectInfo.LstItemInfo = lstEvtArgs;
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // Each column is checked with Contains first because the grid may lack it. Only
            // visibility changes.
            if (ApplicationPermission.App_SimpleBill)
            {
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
}
