/*
 * Handlers here restrict the grdList column named "ColumnNeedSum" to rows whose bound "DataType"
 * value is one of nine numeric type names. The first cancels editing of that column on any other
 * row, and the other three set or invert its value on numeric rows: all rows, the selected rows or
 * cells, or all rows inverted. Each handler reads the type from the row's bound DataRowView,
 * leaves read-only cells unchanged, and passes any exception to HandleException. The nine-name
 * list appears in all four switches, so adding or removing a numeric type means changing each
 * switch.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
	/// <summary>
	/// 用户自定义条件网格分类的适配器基类事件处理方法类
	/// </summary>
	public partial class AdapterCriteriaGridBase
	{

        /// <summary>
        /// 单元格开始编辑事件：汇总列只允许数值类型的行编辑
        /// </summary>
        private void OnCellFormatting(object e, DataGridViewCellCancelEventArgs m)
        {
            try
            {
                // Negative indexes come from header cells, which have no bound row to check.
                if (m.RowIndex < 0)
                    return;
                if (m.ColumnIndex < 0)
                    return;
                if (grdList.Columns[m.ColumnIndex].Name != "ColumnNeedSum")
                    return;

                // The row must be bound to a DataRowView with a "DataType" column; otherwise the
                // cast yields null, the indexer throws, and HandleException receives the
                // exception.
                string strDataType = (grdList.Rows[m.RowIndex].DataBoundItem as DataRowView)["DataType"].ToString().Trim();
                // Only the nine listed types may edit; any other value, including an empty string
                // after Trim, cancels the edit.
                switch (strDataType)
                {
                    case "t_SmallID":
                    case "t_BigID":
                    case "t_Qty":
                    case "t_Price":
                    case "t_Float":
                    case "t_Amount":
                    case "t_QtyPlus":
                    case "t_ID":
                    case "t_Money":
                        break;
                    default:
                        m.Cancel = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
		
        /// <summary>
        /// 全选：勾选所有数值类型行的汇总列
        /// </summary>
        private void OnGetColumnChildCellMaxWidth(object e, DataGridViewColumnHandledEventArgs m)
        {
            try
            {
                int columnIndex = m.Column.Index;
                string strDataType;
                TSDataGridViewTextBoxCell cell;

                // Any column other than the summary column is left alone and Handled stays false.
                if (grdList.Columns[columnIndex].Name != "ColumnNeedSum")
                    return;

                int iRows = grdList.Rows.Count;
                for (int i = 0; i < iRows; i++)
                {
                    strDataType = (grdList.Rows[i].DataBoundItem as DataRowView)["DataType"].ToString().Trim();

                    switch (strDataType)
                    {
                        case "t_ID":
                        case "t_Money":
                        case "t_QtyPlus":
                        case "t_Qty":
                        case "t_Price":
                        case "t_BigID":
                        case "t_SmallID":
                        case "t_Float":
                        case "t_Amount":
                            // The cast assumes the summary column holds TSDataGridViewTextBoxCell
                            // cells; another cell type throws and goes to HandleException.
                            cell = (TSDataGridViewTextBoxCell)grdList.Rows[i].Cells[columnIndex];
                            if (!cell.ReadOnly)
                                cell.Value = 1;
                            break;
                    }
                }

                // Handled is set only after the summary column was processed, so the early return
                // above leaves it false.
                m.Handled = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
		
        /// <summary>
        /// 选中：勾选所选行或所选单元格中数值类型行的汇总列
        /// </summary>
        private void OnGetColumnWidth(object e, DataGridViewColumnHandledEventArgs m)
        {
           
            try
            {
                int columnIndex = m.Column.Index;
                string strDataType;
                TSDataGridViewTextBoxCell cell;

                // Whole selected rows take precedence; selected cells are used only when no full
                // row is selected.
                if (grdList.SelectedRows != null && grdList.SelectedRows.Count > 0)
                {
                    if (grdList.Columns[columnIndex].Name != "ColumnNeedSum")
                        return;

                    int iRows = grdList.SelectedRows.Count;
                    for (int i = 0; i < iRows; i++)
                    {
                        // SelectedRows is iterated in selection order, not grid order, which does
                        // not matter because each row is handled on its own.
                        strDataType = (grdList.SelectedRows[i].DataBoundItem as DataRowView)["DataType"].ToString().Trim();

                        switch (strDataType)
                        {
                            case "t_ID":
                            case "t_Money":
                            case "t_QtyPlus":
                            case "t_Qty":
                            case "t_Price":
                            case "t_BigID":
                            case "t_SmallID":
                            case "t_Float":
                            case "t_Amount":
                                cell = (TSDataGridViewTextBoxCell)grdList.SelectedRows[i].Cells[columnIndex];
                                if (!cell.ReadOnly)
                                    cell.Value = 1;
                                break;
                        }
                    }

                    // This branch returns without reaching the cell loop below.
                    return;
                }

                if (grdList.SelectedCells == null || grdList.SelectedCells.Count <= 0)
                    return;

                int iCells = grdList.SelectedCells.Count;
                for (int i = 0; i < iCells; i++)
                {
                    int iRowIndex = grdList.SelectedCells[i].RowIndex;
                    int iColumnIndex = grdList.SelectedCells[i].ColumnIndex;
                    // Cells selected in other columns are skipped, so a mixed selection marks only
                    // its summary-column cells.
                    if (grdList.Columns[iColumnIndex].Name != "ColumnNeedSum")
                        continue;

                    strDataType = (grdList.Rows[iRowIndex].DataBoundItem as DataRowView)["DataType"].ToString().Trim();

                    switch (strDataType)
                    {
                        case "t_ID":
                        case "t_Money":
                        case "t_QtyPlus":
                        case "t_Qty":
                        case "t_Price":
                        case "t_BigID":
                        case "t_SmallID":
                        case "t_Float":
                        case "t_Amount":
                            DataGridViewCell selectedCell = grdList.SelectedCells[i];
                            // The extra ColumnIndex check keeps the change to the column passed in
                            // the event, even though the loop already filtered by column name.
                            if (selectedCell.ColumnIndex == columnIndex && !selectedCell.ReadOnly)
                                selectedCell.Value = 1;
                            break;
                    }

                    // Handled is set for every summary-column cell visited, including cells of
                    // non-numeric rows that were left unchanged.
                    m.Handled = true;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
		
        /// <summary>
        /// 反选：切换所有数值类型行汇总列的勾选状态
        /// </summary>
        private void OnGetCellValue(object e, DataGridViewColumnHandledEventArgs m)
        {
            try
            {
                int columnIndex = m.Column.Index;
                string strDataType;
                TSDataGridViewTextBoxCell cell;
                object objValue;
                bool isChecked;

                if (grdList.Columns[columnIndex].Name != "ColumnNeedSum")
                    return;

                int iRows = grdList.Rows.Count;
                for (int iRowIndex = 0; iRowIndex < iRows; iRowIndex++)
                {
                    strDataType = (grdList.Rows[iRowIndex].DataBoundItem as DataRowView)["DataType"].ToString().Trim();

                    switch (strDataType)
                    {
                        case "t_ID":
                        case "t_Money":
                        case "t_QtyPlus":
                        case "t_Qty":
                        case "t_Price":
                        case "t_BigID":
                        case "t_SmallID":
                        case "t_Float":
                        case "t_Amount":
                            cell = (TSDataGridViewTextBoxCell)grdList.Rows[iRowIndex].Cells[columnIndex];
                            // Read-only cells keep their current value and are not inverted.
                            if (cell.ReadOnly)
                                break;

                            objValue = cell.Value;
                            isChecked = false;
                            // A null or DBNull value counts as unchecked, so it becomes true; for
                            // example, null becomes true, while 1 gives Convert.ToBoolean(1) =
                            // true and becomes false.
                            if (objValue != null && objValue != DBNull.Value)
                                isChecked = Convert.ToBoolean(objValue);

                            // The stored value is a bool after inverting, unlike the integer 1
                            // written by the two marking handlers.
                            cell.Value = !isChecked;
                            break;
                    }
                }

                m.Handled = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        
	}
}
