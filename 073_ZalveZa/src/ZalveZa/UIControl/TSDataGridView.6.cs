/*
 * Keeps a grid bound to a DataTable (reached through DataSource.Table) padded with blank rows
 * after the last row whose required column (InputValidateField) holds a value, and stops the user
 * from moving further down than the first blank row. GetLastNotEmptyRowIndex is the shared pivot:
 * the AllowUserToAddRows setter, OnCellValueChanged, EnsureMinimumRows, OnCurrentCellChanged and
 * OnReadOnlyChanged all measure padding or cursor limits from it. Moving past the limit shows a
 * message, stores anchorRowIndex and starts refreshTimer, whose tick moves the current cell back.
 * The code also hides the popup list and balloon tip when the cell changes, recomputes column
 * sums, sets column sorting and read-only colours, and subscribes to prompt forms' return events.
 * Exceptions are shown through Dialog.ShowErrorMessage and not rethrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 提示信息书写表格！
    /// </summary>
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// 触发自定义弹出按钮或窗体返回事件
        /// </summary>
        protected virtual void OnCellPromptReturn(CellPromptReturnArgs e)
        {
            //判定并调用返回事件
            if (this.cellPromptReturnHandler != null)
            {
                //触发返回事件
                this.cellPromptReturnHandler(this, e);
            }
        }

        /// <summary>
        /// 重写系统方法（单元格离开事件）
        /// 隐藏弹出列表及提示气泡
        /// </summary>
        protected override void OnCellLeave(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            //重写父类方法
            base.OnCellLeave(e);
            //判定弹出列表是否有效
            if (columnPopup != null)
            {
                //判定弹出列表是否可见
                if (columnPopup.Visible)
                {
                    //隐藏弹出列表
                    this.columnPopup.Visible = false;
                }
            }
            //判定提示气泡是否有效
            if (balloonTip != null)
            {
                //判定提示气泡是否可见
                if (balloonTip.Visible)
                {
                    //隐藏提示气泡
                    this.balloonTip.Visible = false;
                }
            }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for a non-null page that is not an
        /// ITSPromptForm. promptForms ensures HandlePromptReturn is subscribed only once per form,
        /// but promptPageCreatedHandler is raised every time, even for a null or already known
        /// page.
        /// </summary>
        void ICreatePromptPageCell.OnPromptPageCreated(CellPromptPageCreatedArgs args)
        {
            //当前弹出窗体
            ITSPromptForm promptForm;
            //初始化当前弹出窗体
            promptForm = (ITSPromptForm)args.PromptPage;
            //判定窗体是否有效
            if (promptForm != null)
            {
                //判定窗体是否已存在
                if (!this.promptForms.Contains(promptForm))
                {
                    //订阅窗体返回事件
                    promptForm.PromptReturn += new PromptReturnEventHandler(this.HandlePromptReturn);
                    //将窗体加入到集合中
                    this.promptForms.Add(promptForm);
                }
            }
            //判定并调用窗体创建事件
            if (this.promptPageCreatedHandler != null)
            {
                //触发窗体创建事件
                this.promptPageCreatedHandler(this, args);
            }
        }

        /// <summary>
        /// 重写系统方法（单元格编辑状态开始事件）
        /// 复选框单元格及弹出按钮单元格不进入编辑状态
        /// </summary>
        protected override void OnCellBeginEdit(System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            //重写父类方法
            base.OnCellBeginEdit(e);
            // base.OnCellBeginEdit has already raised CellBeginEdit, so its subscribers run before
            // this check sets Cancel. Cells that are not TSDataGridViewTextBoxCell give null here
            // and stay editable.
            try
            {
                //获取当前编辑的单元格
                TSDataGridViewTextBoxCell cell = this[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                //判定单元格对象是否有效
                if (cell != null)
                {
                    //判定单元格是否为复选框或弹出按钮
                    if (cell.UseCheckBox || cell.PromptButtonType == enPromptButtonType.GridCellButton)
                    {
                        //取消编辑
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Dialog.ShowErrorMessage(ex, this.FindForm());
            }
        }

        /// <summary>
        /// 是否允许手动添加行
        /// </summary>
        [DefaultValue(false)]
        public bool AllowUserToAddRows
        {
            get
            {
                return this.allowUserToAddRows;
            }
            // Returning early on an unchanged value means padding and RefreshToolStripState only
            // run on a real change.
            set
            {
                //未改变模式
                if (this.allowUserToAddRows == value)
                {
                    return;
                }
                this.allowUserToAddRows = value;
                //对表格补足新增行
                if (this.DataSource != null && this.ReadOnly != true && value == true)
                {
                    //获取当前数据表
                    DataTable data = (DataTable)this.DataSource.Table;
                    //获取最后非空行
                    int lastRowIndex = GetLastNotEmptyRowIndex();
                    // Pads until the grid has lastRowIndex + addRowCount + 1 rows, counting grid
                    // rows while adding table rows. Example: last filled row 4, addRowCount 3
                    // gives 8, so a 6-row grid gets 2 new rows. With no filled row (-1) the target
                    // is addRowCount.
                    int tempI = this.RowCount;
                    int tempMax = lastRowIndex + addRowCount + 1;
                    while (tempI < tempMax)
                    {
                        //新增数据行
                        DataRow dataRow = data.NewRow();
                        data.Rows.Add(dataRow);
                        //表格计数
                        tempI++;
                    }
                }
                // Runs when the flag is turned off as well as on, and for unbound or read-only
                // grids.
                RefreshToolStripState();
            }
        }

        /// <summary>
        /// 是否允许手动复制行
        /// </summary>
        [DefaultValue(true)]
        public bool AllowUserToCopyRows
        {
            get
            {
                return this.allowUserToCopyRows;
            }
            set
            {
                //未改变模式
                if (this.allowUserToCopyRows == value)
                {
                    return;
                }
                this.allowUserToCopyRows = value;
                // Only reached on an actual change of the flag.
                RefreshToolStripState();
            }
        }

        /// <summary>
        /// 重写系统方法（单元格值改变事件）
        /// </summary>
        protected override void OnCellValueChanged(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The work runs in two phases: row padding and the added-row notice before
            // base.OnCellValueChanged, and the sum refresh after it. CellValueChanged subscribers
            // therefore already see the extra row and any UserAddedRow raised for this edit.
            DataTable table;
            TSDataGridViewTextBoxColumn col;
            try
            {
                //获取最后非空行
                int lastRowIndex = GetLastNotEmptyRowIndex();
                //自动增加行
                if (this.DataSource != null && this.ReadOnly != true && AllowUserToAddRows && this.RowCount <= lastRowIndex + addRowCount)
                {
                    // Adds at most one row per value change, whenever RowCount is at or below
                    // lastRowIndex + addRowCount. Example: last filled row 4, addRowCount 3,
                    // RowCount 7 gives one new row, making 8.
                    table = (DataTable)DataSource.Table;
                    table.Rows.Add(table.NewRow());
                }
                // A negative RowIndex (header) is skipped. The edited column is matched by its
                // DataPropertyName against InputValidateField, ignoring case, while the value is
                // read through InputValidateField used as a column name.
                if (e.RowIndex >= 0 && !string.IsNullOrEmpty(InputValidateField) && this.Columns.Contains(InputValidateField))
                {
                    //判定是否为编辑判定列且有值
                    if (string.Equals(this.Columns[e.ColumnIndex].DataPropertyName, InputValidateField, StringComparison.CurrentCultureIgnoreCase)
                        && this.Rows[e.RowIndex].Cells[InputValidateField].Value != DBNull.Value)
                    {
                        // copiedRows records rows already reported, so UserAddedRow fires only
                        // once per row. That first report happens when the required column first
                        // gets a value that is not DBNull.
                        if (!this.copiedRows.Contains(this.Rows[e.RowIndex]))
                        {
                            this.copiedRows.Add(this.Rows[e.RowIndex]);
                            //触发新增行事件
                            RaiseUserAddedRow(new DataGridViewRowEventArgs(this.Rows[e.RowIndex]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error here is shown, and base.OnCellValueChanged still runs below, so the
                // CellValueChanged event is raised anyway.
                Dialog.ShowErrorMessage(ex, this.FindForm());
            }
            base.OnCellValueChanged(e);
            try
            {
                // For a real cell, sums are recomputed only if the column is a
                // TSDataGridViewTextBoxColumn with EnableStat. When either index is negative the
                // column check is skipped and only ShowSumLine decides.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    //初始化列
                    col = this.Columns[e.ColumnIndex] as TSDataGridViewTextBoxColumn;
                    if (col == null) return;
                    if (col.EnableStat == false) return;
                }
                if (!this.ShowSumLine) return;
                //重算统计
                ComputeColumnSums();
            }
            catch (Exception ex)
            {
                Dialog.ShowErrorMessage(ex, this.FindForm());
            }
        }

        /// <summary>
        /// 增加行(切换到新增行)
        /// </summary>
        public DataGridViewRow AddNewRow()
        {
            // Returns null when the grid has no DataSource. Otherwise it returns whatever row is
            // last in the grid after the add.
            DataGridViewRow dataGridViewRow = null;
            if (this.DataSource != null)
            {
                //获取当前数据表
                DataTable data = (DataTable)this.DataSource.Table;
                //增加行
                DataRow dataRow = data.NewRow();
                data.Rows.Add(dataRow);
                //获取最后一行
                dataGridViewRow = this.Rows[this.RowCount - 1];
            }
            return dataGridViewRow;
        }

        //重写系统方法（用户删除行事件）
        protected override void OnUserDeletedRow(DataGridViewRowEventArgs e)
        {
            //重写父类方法
            base.OnUserDeletedRow(e);
            // After the user deletes a row, the table is topped back up to its minimum size and
            // sums are refreshed.
            try
            {
                //补足表格行数
                EnsureMinimumRows();
            }
            catch (Exception ex)
            {
                Dialog.ShowErrorMessage(ex, this.FindForm());
            }
        }

        /// <summary>
        /// 补足表格的最少行数，并重算统计
        /// </summary>
        private void EnsureMinimumRows()
        {
            // InputValidateField is compared only with "", so a null value passes this check.
            if (MinRowCount > 0 && InputValidateField != "" && this.DataSource != null)
            {
                //获取最后非空行
                int lastRowIndex = GetLastNotEmptyRowIndex();
                //获取表格最大的行数
                int maxRowCount = Math.Max(MinRowCount, lastRowIndex + addRowCount);
                //数据行
                DataTable data = (DataTable)this.DataSource.Table;
                //计算行计数
                int tempI = data.Rows.Count;
                int tempMax = maxRowCount;
                //判定行计数少于最大行数
                while (tempI < tempMax)
                {
                    //创建新行
                    DataRow dataRow = data.NewRow();
                    data.Rows.Add(dataRow);
                    //行计数
                    tempI++;
                }
            }
            // Sums are recomputed even when no padding was needed or possible.
            if (this.ShowSumLine)
            {
                //重算统计
                ComputeColumnSums();
            }
        }

        /// <summary>
        /// 获取最后一个非空行
        /// </summary>
        public int GetLastNotEmptyRowIndex()
        {
            // Returns -1 when there is no required column or every row is empty. A cell counts as
            // empty when it is null, DBNull, or its ToString() is "".
            int lastRowIndex = -1;
            if (InputValidateField != "" && this.Columns.Contains(InputValidateField))
            {
                //从最后一行往前检查
                int rowIndex = this.Rows.Count - 1;
                //当前单元格
                DataGridViewCell cell;
                //最小行
                int tempMin = 0;
                //是否为空行
                bool isEmpty;
                // Scans upward and stops at the first filled row, so empty rows above it are
                // ignored. Example: 6 rows with values in rows 0, 1 and 3 return 3.
                while (rowIndex >= tempMin)
                {
                    //初始化当前单元格
                    cell = this.Rows[rowIndex].Cells[InputValidateField];
                    //判定单元格是否为空
                    if (cell.Value == null || cell.Value == DBNull.Value)
                    {
                        isEmpty = true;
                    }
                    else
                    {
                        isEmpty = cell.Value.ToString() == "";
                    }
                    if (isEmpty)
                    {
                        rowIndex--;
                    }
                    else
                    {
                        lastRowIndex = rowIndex;
                        break;
                    }
                }
            }
            //返回值
            return lastRowIndex;
        }

        /// <summary>
        /// 重写系统方法（当前单元格改变事件）
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCurrentCellChanged(System.EventArgs e)
        {
            // Returning before base.OnCurrentCellChanged means no CurrentCellChanged event is
            // raised while exporting.
            if (isExporting)
            {
                return;
            }
            //重写父类方法
            base.OnCurrentCellChanged(e);
            try
            {
                // During a selection drag the event has already been raised, but popup hiding and
                // the row limit are both skipped.
                if (isSelectionDragging)
                {
                    return;
                }
                System.Drawing.Point pointNow = this.CurrentCellAddress;
                //当前单元格位置改变时隐藏弹出列表及提示气泡
                if (dragStartPoint != pointNow)
                {
                    if (columnPopup != null && columnPopup.Visible)
                    {
                        this.columnPopup.Visible = false;
                    }
                    if (balloonTip != null && balloonTip.Visible)
                    {
                        this.balloonTip.Visible = false;
                    }
                }
                // The row limit applies only to an editable grid that allows adding rows, is
                // bound, has the required column in both the table and the grid, and whose
                // required column is not read-only.
                if (this.ReadOnly == true)
                {
                    return;
                }
                if (!this.AllowUserToAddRows)
                {
                    return;
                }
                if (InputValidateField == "") return;
                if (DataSource == null) return;
                if (!((DataTable)this.DataSource.Table).Columns.Contains(InputValidateField)) return;
                if (!this.Columns.Contains(InputValidateField)) return;
                if (this.Columns[InputValidateField].ReadOnly) return;
                //获取最后非空行
                int lastRowIndex = this.GetLastNotEmptyRowIndex();
                pointNow = this.CurrentCellAddress;
                //判定当前行是否超出最后非空行的下一行
                if (pointNow.Y <= lastRowIndex + 1)
                {
                    return;
                }
                // OnPromptTimerTick reads this value to choose the row to return to.
                anchorRowIndex = lastRowIndex;
                //提示消息
                MessageBox.Show(string.Format("请输入<{0}>。", this.Columns[InputValidateField].HeaderText), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The move back is deferred to the timer instead of being made here, while the
                // grid is still handling the current-cell change. SuppressPopup stays true until
                // the tick.
                SuppressPopup = true;
                //启动定时器，回到需要输入的单元格
                refreshTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                Dialog.ShowErrorMessage(ex, this.FindForm());
            }
        }

        //timer定时产生事件
        private void OnPromptTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Disabling the timer first makes the tick a one-shot. The target row is
                // anchorRowIndex + 1, which is row 0 when no row was filled. If setting
                // CurrentCell throws, the catch leaves SuppressPopup true.
                refreshTimer.Enabled = false;
                //定位到需要输入的单元格
                this.CurrentCell = this[InputValidateField, anchorRowIndex + 1];
                SuppressPopup = false;
            }
            catch (Exception ex)
            {
                Dialog.ShowErrorMessage(ex, this.FindForm());
            }
        }

        /// <summary>
        /// 是否可编辑型改变
        /// </summary>
        protected override void OnReadOnlyChanged(System.EventArgs e)
        {
            //重写父类方法
            base.OnReadOnlyChanged(e);
            try
            {
                // The toolbar state is refreshed for both directions of the change.
                RefreshToolStripState();

                // When the grid becomes editable, the cursor jumps to the required column of the
                // first blank row. This happens only if at least one row is filled and a row
                // exists after it, and a failure of that move is silently ignored.
                if (!ReadOnly)
                {
                    //获取最后非空行
                    int LastNotEmptyRowIndex = GetLastNotEmptyRowIndex();
                    //判定最后非空行之后是否还有行
                    if (LastNotEmptyRowIndex > -1 && this.RowCount > LastNotEmptyRowIndex + 1 && InputValidateField != "" && this.Columns.Contains(InputValidateField))
                    {
                        try
                        {
                            //定位到需要输入的单元格
                            this.CurrentCell = this[InputValidateField, LastNotEmptyRowIndex + 1];
                        }
                        catch { }
                    }
                }
                foreach (DataGridViewColumn col in this.Columns)
                {
                    // Sorting is automatic only for a read-only grid with MinRowCount 0 and the
                    // global CommonFuntion flag set. Every column of an editable grid is set to
                    // NotSortable.
                    col.SortMode = ((ReadOnly && (MinRowCount == 0) && CommonFuntion.TSDataGridAllowSortColumns) ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable);
                    // Colouring is applied only when ControlBackColorReadOnlyColumn is set, and
                    // only to TSDataGridViewTextBoxColumn. A read-only column, or any column of a
                    // read-only grid, gets BackColorReadOnlyColumn unless that colour is Empty.
                    // Otherwise the column falls back to the grid's default back colour.
                    if (!ControlBackColorReadOnlyColumn) continue;
                    TSDataGridViewTextBoxColumn textBoxColumn = col as TSDataGridViewTextBoxColumn;
                    if (textBoxColumn == null) continue;
                    //只读列设置只读背景色
                    if ((textBoxColumn.ReadOnly || ReadOnly) && BackColorReadOnlyColumn != Color.Empty)
                    {
                        textBoxColumn.DefaultCellStyle.BackColor = BackColorReadOnlyColumn;
                    }
                    else
                    {
                        textBoxColumn.DefaultCellStyle.BackColor = this.DefaultCellStyle.BackColor;
                    }
                }
            }
            catch (Exception ex)
            {
                Dialog.ShowErrorMessage(ex, this.FindForm());
            }
        }

        /// <summary>
        /// 重写系统方法（列新增后）
        /// </summary>
        protected override void OnColumnAdded(System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            //当前文本列
            TSDataGridViewTextBoxColumn textBoxColumn;
            base.OnColumnAdded(e);
            try
            {
                //新增的列
                DataGridViewColumn nCol = e.Column;
                // New columns get the same sort rule that OnReadOnlyChanged applies to existing
                // ones.
                e.Column.SortMode = ((ReadOnly && (MinRowCount == 0) && CommonFuntion.TSDataGridAllowSortColumns) ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable);
                // Unlike OnReadOnlyChanged, this applies to any column type and never resets the
                // colour to the grid default.
                if (ControlBackColorReadOnlyColumn)
                {
                    //只读列设置只读背景色
                    if ((nCol.ReadOnly || ReadOnly) && BackColorReadOnlyColumn != Color.Empty)
                    {
                        nCol.DefaultCellStyle.BackColor = BackColorReadOnlyColumn;
                    }
                }
                // Only text box columns get the ReadOnlyChanged subscription, once per time the
                // column is added, so later changes to a column's read-only state re-colour it
                // through ApplyReadOnlyColumnBackColor.
                textBoxColumn = nCol as TSDataGridViewTextBoxColumn;
                //判定列是否为文本列
                if (textBoxColumn != null)
                {
                    //列只读状态改变时刷新背景色
                    textBoxColumn.ReadOnlyChanged += new EventHandler(this.ApplyReadOnlyColumnBackColor);
                }
            }
            catch (Exception ex)
            {
                Dialog.ShowErrorMessage(ex, this.FindForm());
            }
        }
    }
}
