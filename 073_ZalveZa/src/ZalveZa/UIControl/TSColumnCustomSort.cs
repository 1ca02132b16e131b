/*
 * Lets the user edit a list of sort columns, one grid row per column with a field combo and a
 * direction combo. The constructor binds the field combo to the given DataTable and the direction
 * combo to a fixed list. Load turns the caller's existing sort list into rows. Toolbar handlers
 * add, delete, clear and reorder rows, and the RowsAdded handler pre-fills each new row's
 * direction. On confirm, BuildColSort checks every row in grid order, and only when all are valid
 * does the caller's own list get cleared and refilled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Properties;

namespace ZalveZa.UIControl
{
    public partial class TSColumnCustomSort : Form
    {
        /// <summary>
        /// Rows of this table feed the field combo: HeaderText is shown and ColumnName is stored as
        /// the cell value.
        /// </summary>
        private DataTable dtbFields = null;
        /// <summary>
        /// The caller's list is kept by reference. Confirming rewrites it in place, so the caller
        /// sees the result without any return value.
        /// </summary>
        private List<TSColumnSortInfo> lstColumnSort = null;
        public TSColumnCustomSort(DataTable fields, List<TSColumnSortInfo> customSort)
        {
            InitializeComponent();

            dtbFields = fields;
            lstColumnSort = customSort;

            // DisplayMember and ValueMember are set before DataSource so the binding uses them
            // from the start. Cell values are therefore column names, which is what Load writes
            // and BuildColSort reads.
            colField.DisplayMember = "HeaderText";
            colField.ValueMember = "ColumnName";
            colField.DataSource = dtbFields;

            // The blank first entry lets a direction cell show no choice. BuildColSort rejects
            // such a row.
            List<string> lst = new List<string>();
            lst.Add("");
            lst.Add("升序");
            lst.Add("降序");

            colMode.DataSource = lst;
        }

        private void ButOK_Click(object sender, EventArgs e)
        {
            List<TSColumnSortInfo> lst;
            try
            {
                // Commits the value of a combo still being edited, so a choice made just before
                // clicking confirm is in the cell when BuildColSort reads it.
                GrdMain.CommitEdit(DataGridViewDataErrorContexts.Commit);
                if (GrdMain.CurrentRow != null)
                {
                    DataRowView drv = GrdMain.CurrentRow.DataBoundItem as DataRowView;
                    if (drv != null)
                    {
                        drv.EndEdit();
                    }
                }

                // On failure BuildColSort has already shown a message and focused the bad cell, so
                // the dialog stays open and the caller's list is untouched.
                if (BuildColSort(out lst))
                {
                    lstColumnSort.Clear();
                    // A null list means the grid had no rows, so confirming an empty grid leaves
                    // the caller with an empty sort list.
                    if (lst != null)
                    {
                        lstColumnSort.AddRange(lst);
                    }
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this,ex);
            }
        }

        /// <summary>
        /// Returns true with lst null when there are no rows. Otherwise it builds one entry per row
        /// in grid order, so the first row is the primary sort key. It stops at the first row with
        /// a missing field or direction and returns false, dropping the partly built list.
        /// </summary>
        private bool BuildColSort(out List<TSColumnSortInfo> lst)
        {
            if (GrdMain.Rows.Count > 0)
            {
                lst = new List<TSColumnSortInfo>();
            }
            else
            {
                lst = null;
            }

            int index;
            int count;
            DataGridViewRow drow;
            object objField, objMode;
            TSColumnSortInfo tcsi;

            count = GrdMain.Rows.Count;
            for (index = 0; index < count; index++)
            {
                drow = GrdMain.Rows[index];

                objField = drow.Cells["colField"].Value;
                objMode = drow.Cells["colMode"].Value;

                // TrimEnd with an empty char array trims trailing whitespace, so a value of only
                // spaces counts as empty.
                if (objField == null || objField.ToString().TrimEnd(new char[] { }) == "")
                {
                    MessageBox.Show("排序必须指定字段名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    GrdMain.CurrentCell = drow.Cells["colField"];
                    return false;
                }
                else if (objMode == null || objMode.ToString().TrimEnd(new char[] { }) == "")
                {
                    MessageBox.Show("排序必须指定次序。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    GrdMain.CurrentCell = drow.Cells["colMode"];
                    return false;
                }

                tcsi = new TSColumnSortInfo(objField.ToString().TrimEnd(new char[] { }));
                // Any direction other than the ascending label becomes Desc. Since the combo
                // offers only the two labels and the blank is rejected above, this means the
                // descending label.
                if (objMode.ToString().TrimEnd(new char[] { }) == "升序")
                {
                    tcsi.SortMode = TSColumnSortInfo.enSortMode.Ascending;
                }
                else
                {
                    tcsi.SortMode = TSColumnSortInfo.enSortMode.Desc;
                }
                // Rows naming the same field are not merged; each one adds its own entry.
                lst.Add(tcsi);
            }
            return true;
        }

        private void ButCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this,ex);
            }
        }

        private void BtnAddRow_Click(object sender, EventArgs e)
        {
            try
            {
                GrdMain.Rows.Add();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this,ex);
            }
        }

        private void BtnDelRow_Click(object sender, EventArgs e)
        {
            System.Drawing.Point _currCell;
            try
            {
                // Selected rows take priority over the current cell. Deleting SelectedRows[0]
                // repeatedly works because every removal shrinks the collection until it is empty.
                if (GrdMain.SelectedRows != null && GrdMain.SelectedRows.Count > 0)
                {
                    //删除所有选中行
                    while (GrdMain.SelectedRows.Count > 0)
                    {
                        GrdMain.Rows.Remove(GrdMain.SelectedRows[0]);
                    }
                }
                else
                {
                    _currCell = GrdMain.CurrentCellAddress;

                    //删除当前行
                    if (_currCell.Y >= 0)
                    {
                        GrdMain.Rows.RemoveAt(GrdMain.CurrentCellAddress.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        private void BtnClearRow_Click(object sender, EventArgs e)
        {
            try
            {
                GrdMain.Rows.Clear();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this,ex);
            }
        }

        private void BtnMoveUp_Click(object sender, EventArgs e)
        {
            System.Drawing.Point _currCell;
            try
            {
                if (GrdMain.SelectedRows != null && GrdMain.SelectedRows.Count > 0)
                {
                    bool bTakeFirst = false;
                    // SelectedRows is not ordered by row index, so both ends are read to find
                    // which end holds the topmost row.
                    int firstIndex = GrdMain.SelectedRows[0].Index;
                    int lastIndex = GrdMain.SelectedRows[GrdMain.SelectedRows.Count - 1].Index;

                    //已在首行，不能上移
                    if (Math.Min(firstIndex, lastIndex) == 0)
                    {
                        return;
                    }

                    // Rows must move topmost first. With rows 2 and 3 selected, top-first moves 2
                    // to 1 and then 3 to 2. Bottom-first would move 3 to 2 and then the old row 2,
                    // now at 3, back to 2, leaving no net change.
                    if (firstIndex < lastIndex)
                    {
                        bTakeFirst = true;
                    }

                    DataGridViewCell currCell = GrdMain.CurrentCell;
                    List<DataGridViewRow> movedRows = new List<DataGridViewRow>();
                    DataGridViewRow row;
                    int rowIndex;

                    //逐行上移选中行（从最上面的行开始）
                    while (GrdMain.SelectedRows.Count > 0)
                    {
                        if (bTakeFirst)
                        {
                            row = GrdMain.SelectedRows[0];
                        }
                        else
                        {
                            row = GrdMain.SelectedRows[GrdMain.SelectedRows.Count - 1];
                        }

                        movedRows.Add(row);
                        rowIndex = row.Index;
                        GrdMain.Rows.Remove(row);
                        GrdMain.Rows.Insert(rowIndex - 1, row);
                    }

                    GrdMain.CurrentCell = currCell;

                    //恢复选中状态
                    for (int i = 0; i < movedRows.Count; i++)
                    {
                        movedRows[i].Selected = true;
                    }
                }
                else
                {
                    _currCell = GrdMain.CurrentCellAddress;

                    // Y must be above 0: row 0 cannot move up, and -1 means there is no current
                    // cell.
                    if (_currCell.Y > 0)
                    {
                        int rowIndex = _currCell.Y;
                        DataGridViewRow row = GrdMain.Rows[rowIndex];

                        GrdMain.Rows.Remove(row);
                        GrdMain.Rows.Insert(rowIndex - 1, row);
                        // The address is read again after the move only to get the column. The
                        // current cell is then put on the row's new index, so the focus follows
                        // the row.
                        _currCell = GrdMain.CurrentCellAddress;
                        GrdMain.CurrentCell = GrdMain[_currCell.X, rowIndex - 1];
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        private void BtnMoveDown_Click(object sender, EventArgs e)
        {
            System.Drawing.Point _currCell;
            try
            {
                if (GrdMain.SelectedRows != null && GrdMain.SelectedRows.Count > 0)
                {
                    bool bTakeLast = false;
                    int firstIndex = GrdMain.SelectedRows[0].Index;
                    int lastIndex = GrdMain.SelectedRows[GrdMain.SelectedRows.Count - 1].Index;

                    //已在末行，不能下移
                    if (Math.Max(firstIndex, lastIndex) == GrdMain.RowCount - 1)
                    {
                        return;
                    }

                    // Rows move bottommost first, for the same reason that move-up starts from the
                    // top: otherwise adjacent selected rows would cancel each other out.
                    if (firstIndex < lastIndex)
                    {
                        bTakeLast = true;
                    }

                    DataGridViewCell currCell = GrdMain.CurrentCell;
                    List<DataGridViewRow> movedRows = new List<DataGridViewRow>();
                    DataGridViewRow row;
                    int rowIndex;

                    //逐行下移选中行（从最下面的行开始）
                    while (GrdMain.SelectedRows.Count > 0)
                    {
                        if (bTakeLast)
                        {
                            row = GrdMain.SelectedRows[GrdMain.SelectedRows.Count - 1];
                        }
                        else
                        {
                            row = GrdMain.SelectedRows[0];
                        }

                        movedRows.Add(row);
                        rowIndex = row.Index;
                        GrdMain.Rows.Remove(row);
                        GrdMain.Rows.Insert(rowIndex + 1, row);
                    }

                    GrdMain.CurrentCell = currCell;

                    //恢复选中状态
                    for (int i = 0; i < movedRows.Count; i++)
                    {
                        movedRows[i].Selected = true;
                    }
                }
                else
                {
                    _currCell = GrdMain.CurrentCellAddress;

                    // This also covers an empty grid: Y is -1 and Rows.Count - 1 is -1, so the
                    // method returns.
                    if (_currCell.Y >= GrdMain.Rows.Count - 1)
                    {
                        return;
                    }

                    int rowIndex = _currCell.Y;
                    DataGridViewRow row = GrdMain.Rows[rowIndex];

                    GrdMain.Rows.Remove(row);
                    GrdMain.Rows.Insert(rowIndex + 1, row);
                    _currCell = GrdMain.CurrentCellAddress;
                    GrdMain.CurrentCell = GrdMain[_currCell.X, rowIndex + 1];
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this,ex);
            }
        }

        /// <summary>
        /// Each Rows.Add here raises RowsAdded, which pre-fills a direction. The values written
        /// right after overwrite it, so the stored direction wins.
        /// </summary>
        private void DBSortForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (lstColumnSort != null && lstColumnSort.Count > 0)
                {
                    //已有排序设置
                    TSColumnSortInfo tcs;
                    DataGridViewRow drow;

                    for (int i = 0; i < lstColumnSort.Count; i++)
                    {
                        tcs = lstColumnSort[i];

                        //增加设置行
                        GrdMain.Rows.Add();
                        drow = GrdMain.Rows[i];

                        //设置排序字段名
                        drow.Cells["colField"].Value = tcs.ColumnName;

                        //设置排序方式
                        if (tcs.SortMode != TSColumnSortInfo.enSortMode.Desc)
                        {
                            drow.Cells["colMode"].Value = "升序";
                        }
                        else
                        {
                            drow.Cells["colMode"].Value = "降序";
                        }
                    }
                }
                else
                {
                    // With no existing settings, one blank row is started so the user can pick a
                    // field straight away.
                    GrdMain.Rows.Add();
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Only the row at e.RowIndex is filled in, and every Add call in this form adds a single
        /// row. A new row takes its direction from the current row, falling back to ascending.
        /// </summary>
        private void GrdMain_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                //设置排序方向
                if (GrdMain.Rows[e.RowIndex].Cells["colMode"].Value == null)
                {
                    object objV = null;
                    System.Drawing.Point currCell;

                    currCell = GrdMain.CurrentCellAddress;

                    //获取当前行的方向
                    if (currCell.Y >= 0)
                    {
                        currCell = GrdMain.CurrentCellAddress;

                        //当前单元格进入编辑状态（注：方向单元格是组合框）
                        if (currCell.X == 1 && GrdMain.EditingControl != null)
                        {
                            objV = ((DataGridViewComboBoxEditingControl)GrdMain.EditingControl).SelectedValue;
                        }
                        else
                        {
                            //取当前行的方向
                            objV = GrdMain.CurrentRow.Cells["colMode"].Value;
                        }
                    }

                    //方向为空时默认升序
                    if (objV == null || objV.ToString() == "")
                    {
                        objV = "升序";
                    }

                    //设置新增单元格的方向
                    GrdMain.Rows[e.RowIndex].Cells["colMode"].Value = objV;
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
    }
}
