/*
 * Extends the result-grid adapter so that rows picked in the main grid (grdMain) are copied into a
 * second grid that collects selections. CreateGridColumn mirrors each main-grid column into the
 * second grid, keyed by DataPropertyName. OnGridSetDataSource gives the second grid an empty view
 * over a clone of the main table's schema, the click handler imports the current row into that
 * table, and GetGridSelectResult returns its contents. A separate pair of handlers tracks the
 * current row index to paint that row light blue, while the picFilter handlers show a tooltip and
 * open the filter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.IAdapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.Styles;


namespace ZalveZa.Adapter
{
	/// <summary>
	/// UIQueryPromptReturnAdapterResult 的摘要描述。
	/// </summary>

    public class UIQueryPromptReturn_Result : AdapterResultGrid
    {
        /// <summary>
        /// With this constructor tsDataGridView1 stays null, so column mirroring, data binding and
        /// row collection all need the two-argument form, and GetGridSelectResult returns null.
        /// </summary>
        public UIQueryPromptReturn_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid) : base(dataGrid) { }

        public UIQueryPromptReturn_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, TSDataGridView selectedGrid) : base(dataGrid)
        {
            this.tsDataGridView1 = selectedGrid;
        }

        private System.Windows.Forms.PictureBox picFilter;

        /// <summary>
        /// 需額外新增的DataGridView
        /// </summary>
        private TSDataGridView tsDataGridView1;
        /// <summary>
        /// Index of the row painted as current; -1 means none has been chosen yet.
        /// </summary>
        private int m_RowIndex = -1;
        private System.Windows.Forms.ToolTip toolTip1;

        private void dgView_CellMouseClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indices come from header clicks, which import nothing.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    if (this.CurrentRow != null)
                    {
                        // ImportRow copies the row's values into the selection table, whose schema
                        // was cloned from the main table in OnGridSetDataSource, so that method
                        // must have run first.
                        tsDataGridView1.DataSource.Table.ImportRow(this.CurrentRow);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 當grdMain的CurrentCellChanged時, 將選到的那一行反白
        /// </summary>
        /// <param name="sender">傳遞事件的物件.</param>
        /// <param name="e">事件引數.</param>
        private void grdMain_CurrentCellChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (grdMain.CurrentCell == null) return;
                int rowindex = grdMain.CurrentCell.RowIndex;
                // Returning early when the row is unchanged skips redundant repaints as the
                // current cell moves within one row.
                if (rowindex == m_RowIndex) return;
                // Both the old and new rows are invalidated so CellFormatting repaints them:
                // moving from row 2 to row 5 invalidates row 2 (no longer matching m_RowIndex),
                // sets m_RowIndex to 5, then invalidates row 5. The count checks skip indices past
                // the current row count.
                if (grdMain.Rows.Count > m_RowIndex)
                {
                    if (m_RowIndex >= 0) grdMain.InvalidateRow(m_RowIndex);
                }
                m_RowIndex = rowindex;
                if (grdMain.Rows.Count > rowindex) grdMain.InvalidateRow(rowindex);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            } 
        }
        /// <summary>
        /// 當grdMain的CellFormatting, 將選到的那一行反白, 也可寫到CurrentCellChanged
        /// </summary>
        /// <param name="sender">傳遞事件的物件.</param>
        /// <param name="e">事件引數.</param>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Only the row equal to m_RowIndex gets the light blue background; all other rows
                // keep their normal style.
                if (e.RowIndex == m_RowIndex)
                {
                    e.CellStyle.BackColor = Color.LightBlue;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void picFilter_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                toolTip1.Hide(picFilter);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void picFilter_MouseHover(object sender, EventArgs e)
        {
            try
            {
                picFilter.Cursor = System.Windows.Forms.Cursors.Hand;
                // The tooltip appears at the picture's right edge, level with its top (x = its
                // width, y = 0), and MouseLeave hides it.
                toolTip1.Show("已设置条件,点击查看", picFilter, picFilter.Width, 0);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void picFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Presentation.OpenFilter();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            base.CreateGridColumn(args);

            foreach (DataGridViewColumn dgvCol in grdMain.Columns)
            {
                TSDataGridViewTextBoxColumn txt_clmn_Temp = dgvCol as TSDataGridViewTextBoxColumn;
                // Mirrored columns are looked up by DataPropertyName because new ones are named
                // with it, so repeated calls update existing columns instead of adding copies.
                TSDataGridViewTextBoxColumn txt_clmn = tsDataGridView1.Columns[dgvCol.DataPropertyName] as TSDataGridViewTextBoxColumn;
                if (txt_clmn == null)
                {
                    txt_clmn = new TSDataGridViewTextBoxColumn();
                    txt_clmn.DataPropertyName = txt_clmn_Temp.DataPropertyName;
                    txt_clmn.Name = txt_clmn_Temp.DataPropertyName;
                    txt_clmn.HeaderText = txt_clmn_Temp.HeaderText;
                    txt_clmn.Visible = txt_clmn_Temp.Visible;
                    txt_clmn.DisplayIndex = txt_clmn_Temp.DisplayIndex;
                    txt_clmn.Width = txt_clmn_Temp.Width;
                    txt_clmn.UpperHeaderText = txt_clmn_Temp.UpperHeaderText;
                    txt_clmn.UseCheckBox = txt_clmn_Temp.UseCheckBox;
                    txt_clmn.TSValueType = txt_clmn_Temp.TSValueType;
                    txt_clmn.Format = txt_clmn_Temp.Format;
                    // New columns take the value type, format and checkbox setting from the main
                    // column but are always read-only.
                    txt_clmn.ReadOnly = true;
                    tsDataGridView1.Columns.Add(txt_clmn);
                }
                else
                {
                    // Existing columns resync only header, visibility, order and width; the
                    // settings copied at creation are left as they were.
                    txt_clmn.HeaderText = txt_clmn_Temp.HeaderText;
                    txt_clmn.Visible = txt_clmn_Temp.Visible;
                    txt_clmn.DisplayIndex = txt_clmn_Temp.DisplayIndex;
                    txt_clmn.Width = txt_clmn_Temp.Width;
                    txt_clmn.UpperHeaderText = txt_clmn_Temp.UpperHeaderText;
                }
            }
        }


        
        protected  override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // The selection table is created only on the first load; later pages keep the rows
            // already collected. Clone copies columns without rows.
            if (tsDataGridView1.DataSource == null)
            {
                tsDataGridView1.DataSource = new DataView(grdMain.DataSource.Table.Clone());
            }
        }

        /// <summary>
        /// 得到Grid的所有選中結果
        /// </summary>
        /// <returns></returns>
        public DataTable GetGridSelectResult()
        {
            // ToTable returns a new table, so callers get a snapshot of the selections rather than
            // the grid's own table.
            if (this.tsDataGridView1 != null)
                return this.tsDataGridView1.DataSource.ToTable();
            return null;
        }
    }
}
