/*
 * Adapts a stock-count result grid so that its per-color quantity columns appear either as
 * Color(支)_ columns or as Color(KG)_ columns, and turns selected cells into item records. Each
 * time data is bound, the grid returns to the Color(支)_ mode. After columns are generated, the
 * StockStatus_ and InTransit_ columns are hidden. ChangeCellValueType takes the color list from
 * the query presentation, shows only listed colors of the chosen kind and hides the other kind.
 * GetSelectedItem builds one record per selected cell from its row's item code and attribute,
 * taking the color from the column's bound name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.IM.Presentation;
using System.Runtime.CompilerServices;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IM.IEventArgs;
using ZalveZa.IM.Enums;
using System.Windows.Forms;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 盘点库存结果适配器
    /// </summary>
    public class IMStockBillManagerMeterialTwain_Result : ItemWithBatch_Result
    {
        public IMStockBillManagerMeterialTwain_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// 当前显示类型
        /// </summary>
        private CellValueType m_eCellValueType;

        /// <summary>
        /// 查询界面
        /// </summary>
        private IMStockBillManagerMeterialTwain_Query m_QueryPresentation;

        #region Protected Messages
        /// <summary>
        /// 【窗口事件，系统功能】绑定数据之后触发函数
        /// </summary>
        /// <param name="dvResult">要处理的数据源</param>
        /// <param name="iToPageIndex">增量指定，动态设置导航工具条页面跳转选择项顺序</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The base call runs first so that the columns exist before their visibility is set.
            // Every rebind then resets the mode to BranchValue, discarding any earlier WeightValue
            // choice.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            //设置默认值
            m_eCellValueType = CellValueType.BranchValue;
            //设置数值类型
            ChangeCellValueType(CellValueType.BranchValue);            
        }


        /// <summary>
        /// 【内部事件，特定功能】在生成排列之后，触发函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // The match is by prefix, so any bound name beginning with either text is hidden,
            // whatever follows it.
            foreach (DataGridViewColumn eDataGridViewColumn in this.grdMain.Columns)
            {
                if (eDataGridViewColumn.DataPropertyName.StartsWith("StockStatus_") || eDataGridViewColumn.DataPropertyName.StartsWith("InTransit_"))
                {
                    eDataGridViewColumn.Visible = false;
                    continue;
                }
            }
        }

        /// <summary>
        /// 更改显示类型
        /// </summary>
        /// <param name="eCellValueType">枚举类型:支套色数 0</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeCellValueType(CellValueType eCellValueType)
        {
            // The presentation is cast once and kept in the field, so later calls reuse it.
            if (m_QueryPresentation == null)
            {
                m_QueryPresentation = Presentation as IMStockBillManagerMeterialTwain_Query;
            }

            // A column is shown only if its color appears in this list. A color missing from the
            // list stays hidden even in the active mode.
            List<string> lstColos = m_QueryPresentation.LstColorColumn;

            m_eCellValueType = eCellValueType;

            foreach (DataGridViewColumn eDataGridViewColumn in this.grdMain.Columns)
            {
                // Columns matching neither color prefix are left untouched in both modes. A mode
                // other than the two handled here changes no column.
                if (eCellValueType == CellValueType.BranchValue)
                {
                    if (eDataGridViewColumn.DataPropertyName.Contains("Color(KG)_"))
                    {
                        eDataGridViewColumn.Visible = false;

                        continue;
                    }

                    if (!(eDataGridViewColumn.DataPropertyName.Contains("Color(支)_")))
                    {
                        continue;
                    }

                    // Only the text between the first and second underscore is used. For example,
                    // "Color(支)_Red" gives "Red", which is then looked up in the color list.
                    string strColor = eDataGridViewColumn.DataPropertyName.Split('_')[1];

                    if (lstColos.Contains(strColor))
                    {
                        eDataGridViewColumn.Visible = true;
                    }
                    else
                    {
                        eDataGridViewColumn.Visible = false;
                    }
                }
                else if (eCellValueType == CellValueType.WeightValue)
                {
                    if (eDataGridViewColumn.DataPropertyName.Contains("Color(支)_"))
                    {
                        eDataGridViewColumn.Visible = false;

                        continue;
                    }

                    if (!(eDataGridViewColumn.DataPropertyName.Contains("Color(KG)_")))
                    {
                        continue;
                    }

                    // For example, "Color(KG)_Blue" gives "Blue". It is shown only if "Blue" is
                    // listed.
                    string strColor = eDataGridViewColumn.DataPropertyName.Split('_')[1];

                    if (lstColos.Contains(strColor))
                    {
                        eDataGridViewColumn.Visible = true;
                    }
                    else
                    {
                        eDataGridViewColumn.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// 获取选定的品名
        /// </summary>
        /// <param name="selectInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSelectedItem(out SelectionItemInfoArgs selectInfo)
        {
            selectInfo = new SelectionItemInfoArgs();

            List<ItemInfo> eItems = new List<ItemInfo>();

            foreach (DataGridViewCell cell1 in this.grdMain.SelectedCells)
            {
                int iColIndex = cell1.ColumnIndex;

                int iRowIndex = cell1.RowIndex;

                string strDisplay = (string)this.grdMain.Columns[iColIndex].DataPropertyName;

                // In any other mode, every selected cell is skipped and the result list stays
                // empty.
                if (this.m_eCellValueType != CellValueType.BranchValue && this.m_eCellValueType != CellValueType.WeightValue)
                {
                    continue;
                }

                // Both prefixes are stripped, so the same color results in either mode. For a cell
                // outside the color columns, the whole bound name passes through unchanged.
                string strValue = strDisplay.Replace("Color(支)_", "");

                strValue = strValue.Replace("Color(KG)_", "");

                var itemNCode = Convert.ToInt64(this.grdMain.Rows[iRowIndex].Cells["ItemNCodeID"].Value);

                // A database null in ItemAttrib1 becomes an empty string instead of the text of
                // DBNull.
                var itemAttrib1 = this.grdMain.Rows[iRowIndex].Cells["ItemAttrib1"].Value == DBNull.Value ?
             "" : this.grdMain.Rows[iRowIndex].Cells["ItemAttrib1"].Value.ToString();

                // Only the item code, the attribute and the color are filled. The remaining fields
                // are empty strings or zero.
                ItemInfo eItem = new ItemInfo(itemNCode, itemAttrib1, "", "", strValue, "", "", 0, 0);

                eItems.Add(eItem);
            }

            // The list holds one entry per selected cell. Several selected cells in one row
            // therefore give several entries, and an empty selection gives an empty list.
            selectInfo.LstItemInfo = eItems;
        }
        #endregion
    }
}
