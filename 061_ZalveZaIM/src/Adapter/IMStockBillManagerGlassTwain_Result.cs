/*
 * Controls the result grid of a stock-bill detail query whose per-color quantity columns come in
 * two unit variants, marked by the prefixes "Color(块)_" and "Color(平方)_". Each new data load
 * resets the grid to the 块 variant, and m_CellValueType keeps the current choice. GetSelectedItem
 * turns each selected cell into an item record. It takes the color from the cell's column name and
 * the item id and model parts from the cell's row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IM.IEventArgs;
using ZalveZa.IM.Enums;
using ZalveZa.IM.Helper;
using System.Runtime.CompilerServices;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 项目库存单据管理(搬仓)明细查询 - 结果集控制类
    /// </summary>
    public class IMStockBillManagerGlassTwain_Result : ItemWithBatch_Result
    {
        public IMStockBillManagerGlassTwain_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// 当前显示的单位类型
        /// </summary>
        private CellValueType m_CellValueType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount,List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount,lstAggregateAddColumns);

            // Every new data load starts in the 块 view, whatever unit was chosen before. The next
            // call stores the same value again and applies the matching column visibility.
            m_CellValueType = CellValueType.BranchValue;
            ChangeCellValueType(CellValueType.BranchValue);
        }

        /// <summary>
        /// 切换页面显示的单位类型（0:块 1:重量 2:平方）
        /// </summary>
        /// <param name="eCellValueType"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeCellValueType(CellValueType eCellValueType)
        {
            m_CellValueType = eCellValueType;

            // Columns that match neither prefix keep their visibility. Any other CellValueType
            // changes no column but is still stored.
            foreach (DataGridViewColumn dgvColumn in grdMain.Columns)
            {
                if (eCellValueType == CellValueType.BranchValue)//块
                {
                    if (dgvColumn.DataPropertyName.Contains("Color(平方)_"))
                        dgvColumn.Visible = false;
                    else if (dgvColumn.DataPropertyName.Contains("Color(块)_"))
                        dgvColumn.Visible = true;
                }
                else if(eCellValueType== CellValueType.WeightValue)//重量
                {
                    // WeightValue shows the 平方 columns and hides the 块 ones, the reverse of the
                    // branch above.
                    if (dgvColumn.DataPropertyName.Contains("Color(块)_"))
                        dgvColumn.Visible = false;
                    else if (dgvColumn.DataPropertyName.Contains("Color(平方)_"))
                        dgvColumn.Visible = true;
                }
            }
        }

        /// <summary>
        /// 取得勾选的物料资料
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSelectedItem(out SelectionItemInfoArgs selectInfo)
        {
            selectInfo = new SelectionItemInfoArgs();
            List<ItemInfo> lstInfo = new List<ItemInfo>();

            // Each selected cell gives its own entry. Two selected color cells in one row
            // therefore give two entries for the same item, one per color.
            foreach (DataGridViewCell cell in grdMain.SelectedCells)
            {
                int columnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;

                string DataPropertyName = grdMain.Columns[columnIndex].DataPropertyName;

                if (m_CellValueType != CellValueType.BranchValue && m_CellValueType != CellValueType.WeightValue)
                    continue;
                if (!DataPropertyName.StartsWith(""))
                    continue;

                // Removing both prefixes leaves the color suffix, so a column "Color(块)_Red" gives
                // "Red".
                string Color = DataPropertyName.Replace("Color(块)_", "");
                Color = Color.Replace("Color(平方)_", "");

                Int64 ItemNCodeID = 0;
                ItemNCodeID = Convert.ToInt64(grdMain.Rows[rowIndex].Cells["ItemNCodeID"].Value);

                // GlassModel is split on '*' and mapped by position: "A*B*C" gives ItemAttrib5
                // "A", ItemAttrib4 "B" and ItemAttrib6 "C". A value with fewer than three parts
                // throws at the missing index.
                string ItemAttrib = grdMain.Rows[rowIndex].Cells["GlassModel"].Value.ToString();
                object[] arrItemAttrib = ItemAttrib.Split('*');
                string ItemAttrib5 = (string)arrItemAttrib[0];
                string ItemAttrib4 = (string)arrItemAttrib[1];
                string ItemAttrib6 = (string)arrItemAttrib[2];

                // Both quantities are zero and two attribute slots are empty, so only the id, the
                // model parts and the color carry data.
                lstInfo.Add(new ItemInfo(ItemNCodeID, ItemAttrib5, ItemAttrib4, ItemAttrib6, "", Color, "", decimal.Zero, decimal.Zero));
            }
            selectInfo.LstItemInfo = lstInfo;
        }
    }
}
