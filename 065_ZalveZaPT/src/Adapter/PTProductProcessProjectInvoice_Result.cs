/*
 * Shows production-invoice rows in a result grid beside a Gantt chart of each invoice's work
 * procedures, and keeps the two in step. When data is bound, LoadGanttTasks builds one parent task
 * per invoice detail, plus one indented task per procedure taken from the query presentation's
 * DictProcedureRows. A change to a task's Start or Work reaches Task_PropertyChanged, which writes
 * the ACTBegin_/ACTEnd_ cells of the matching grid row. Editing those cells in a selected row goes
 * through grdMain_CellValueChanged and pushes Start and Work back into the task. Both paths queue
 * the row in rowsToSave, which SaveChangedRows later sends to a stored procedure and empties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.PrjLib;
using ZalveZa.PT.Presentation;
using ZalveZa.PT.ProductPlan;
using ZalveZa.Helper;
using System.ComponentModel;

namespace ZalveZa.PT.Adapter
{
    public partial class PTProductProcessProjectInvoice_Result : AdapterResultGrid
    {
        /// <summary>
        /// Hides every text-box column whose bound property begins with ID_. Those columns mark
        /// which procedures apply to a row, and the edit, format and save logic below reads them.
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            base.CreateGridColumn(args);
            int columnCount = grdMain.Columns.Count;
            for (int i = 0; i < columnCount; i++)
            {
                // Columns of other types fail the cast and keep their visibility.
                TSDataGridViewTextBoxColumn column = grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (column == null) continue;
                if (column.DataPropertyName.StartsWith("ID_"))
                {
                    column.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns the dictionary itself, so callers can change its contents but cannot replace it.
        /// </summary>
        public Dictionary<long, List<long>> DictCellsValue
        {
            get { return dictCellsValue; }
        }

        public Dictionary<long, DataGridViewRow> DictRowsChanged
        {
            get { return dictRowsChanged; }
        }

        public Dictionary<long, DataGridViewRow> DictInProcessRowsChanged
        {
            get { return dictInProcessRowsChanged; }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The chart's source is cleared before rebinding so it shows no tasks from the
            // previous result; it gets a new source when a Z_Select cell changes.
            _ganttView.DataSource = null;
            _ganttView.Visible = true;
            _ganttView.ShowTasksTreeGrid = false;
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            LoadGanttTasks(dvResult);
        }

        private void LoadGanttTasks(DataView dvResult)
        {
            // The presentation is cast once and cached for later loads.
            if (queryPresentation == null)
            {
                queryPresentation = this.Presentation as PTProductProcessProjectInvoice_Query;
            }
            Dictionary<long, List<DataRow>> dictProcedures = queryPresentation.DictProcedureRows;
            // The list is replaced before the null check, so a null view leaves an empty task list
            // rather than the previous one.
            lstTasks = new BindingList<Task>();
            if (dvResult == null) return;

            _ganttView.WorkMember = "Work";
            _ganttView.StartMember = "Start";
            _ganttView.ToolTipMember = "ToolTip";
            _ganttView.ResourcesMember = "Resources";
            _ganttView.IndentLevelMember = "IndentLevel";
            // Tooltips read Description, the value assigned last.
            _ganttView.ToolTipMember = "Description";
            _ganttView.GanttChartCurrentDateScrollBar.Value = 30;
            _ganttView.ShowNonworkingDaytime = true;
            _ganttView.ScaleType = ScaleType.Days;

            // The tree grid columns are rebuilt in a fixed order: Task at index 0, then Start at 1
            // and Finish at 2, which BuildTaskHierarchy repaints by index.
            DataGridViewColumnCollection taskColumns = _ganttView.TasksTreeGrid.Columns;
            taskColumns.Clear();
            taskColumns.Add("Task", "Task");
            foreach (string columnName in new string[] { "Start", "Finish", "Work", "Resources", "IndentLevel" })
            {
                taskColumns.Add(columnName, columnName);
                taskColumns[columnName].DataPropertyName = columnName;
                taskColumns[columnName].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            foreach (DataRowView drv in dvResult)
            {
                // Rows without an invoice detail, or without any procedure rows, get no tasks at
                // all, not even a parent task.
                if (drv["InvoiceDetailID"] == DBNull.Value) continue;
                long invId = Convert.ToInt64(drv["InvoiceDetailID"]);
                List<DataRow> procedureRows;
                if (!dictProcedures.TryGetValue(invId, out procedureRows) || procedureRows.Count == 0) continue;

                string brand = drv["CustomBrand"].ToString();
                // Parent task for the invoice; it is given no Start or Work here.
                Task invoiceTask = new Task();
                invoiceTask.TaskID = invId;
                invoiceTask.Name = brand;
                invoiceTask.Description = "生产单:" + brand;
                invoiceTask.Resources = "生产单:" + brand;
                lstTasks.Add(invoiceTask);
                // Subscribing lets date changes made on the chart flow back into the grid cells.
                invoiceTask.PropertyChanged += new PropertyChangedEventHandler(Task_PropertyChanged);

                foreach (DataRow procedureRow in procedureRows)
                {
                    long invWFID = Convert.ToInt64(procedureRow["WorkProcedureNCodeID"]);
                    Task procedureTask = new Task();
                    // Procedure tasks share the invoice's TaskID. WorkProcedureNCodeID tells them
                    // apart and later picks the ID_, ACTBegin_ and ACTEnd_ columns for that
                    // procedure.
                    procedureTask.TaskID = invId;
                    procedureTask.WorkProcedureNCodeID = invWFID;
                    string procedureName = procedureRow["NCodeName"].ToString();
                    procedureTask.Name = procedureName;

                    // An empty string, which DBNull also yields, means no planned date.
                    bool hasBegin = procedureRow["PlanBeginDate"].ToString() != "";
                    bool hasEnd = procedureRow["PlanEndDate"].ToString() != "";
                    if (hasBegin)
                    {
                        procedureTask.Start = Convert.ToDateTime(procedureRow["PlanBeginDate"]);
                    }
                    int days = 0;
                    // Work is whole days times 24 hours, measured on dates alone so times of day
                    // are dropped. An end two calendar days after the begin gives days = 2 and
                    // Work = 48, and a missing date gives Work = 0.
                    if (hasEnd && hasBegin)
                    {
                        DateTime endDate = Convert.ToDateTime(procedureRow["PlanEndDate"]);
                        DateTime beginDate = Convert.ToDateTime(procedureRow["PlanBeginDate"]);
                        days = (endDate.Date - beginDate.Date).Days;//日期差
                    }
                    procedureTask.Work = days * 24;
                    procedureTask.Description = procedureName;
                    procedureTask.Resources = procedureName;
                    procedureTask.IndentLevel = 1;
                    procedureTask.PropertyChanged += new PropertyChangedEventHandler(Task_PropertyChanged);
                    lstTasks.Add(procedureTask);
                }
            }

            BuildTaskHierarchy();
            _ganttView.Visible = true;
            _ganttView.ShowTasksTreeGrid = true;
        }

        /// <summary>
        /// Links tasks to parents and children by position, treating lstTasks index i as tree grid
        /// row i. For each task it resets ParentTask and SubTasks. Then, when the chart manages
        /// parent tasks and row i exists, it adds descendant leaf rows as subtasks and sets the
        /// parent from the tree grid's parent row. Tasks past the tree grid's RowCount keep no
        /// links.
        /// </summary>
        private void BuildTaskHierarchy()
        {
            if (lstTasks == null) return;
            TasksTreeGrid treeGrid = _ganttView.TasksTreeGrid;
            for (int i = 0; i < lstTasks.Count; i++)
            {
                lstTasks[i].ParentTask = null;
                List<Task> subTasks = lstTasks[i].SubTasks;
                subTasks.Clear();
                if (!_ganttView.AutoManageParentTasks || i >= treeGrid.RowCount) continue;

                foreach (int childIndex in treeGrid.GetAllLevelsChildRowsIndexes(i))
                {
                    // Only leaf rows are added, so intermediate parents are not listed as
                    // subtasks; indexes beyond the task list are skipped.
                    if (treeGrid.HasChildRows(childIndex) || childIndex >= lstTasks.Count) continue;
                    subTasks.Add(lstTasks[childIndex]);
                }

                int parentIndex = treeGrid.GetParentRowIndex(i);
                if (parentIndex >= 0)
                {
                    lstTasks[i].ParentTask = lstTasks[parentIndex];
                }
            }
            // Repaints the Start and Finish columns, indexes 1 and 2 as laid out in
            // LoadGanttTasks.
            treeGrid.InvalidateColumn(1);
            treeGrid.InvalidateColumn(2);
        }

        #region 事件

        private void GanttView_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void GanttView_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Task 改变了,在甘特图上改变了时间。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Task_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // The cell handler is detached while cells are written, so these writes do not
                // feed back into task updates. The finally block reattaches it even after an
                // error.
                grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                // Changes to Work or Start are acted on. The finish is rebuilt as Start plus Work
                // hours.
                if (e.PropertyName.Equals("Work") || e.PropertyName.Equals("Start"))
                {
                    Task task = sender as Task;
                    // Invoice-level tasks also match every row with this InvoiceDetailID, but they
                    // are skipped unless an ID_ column exists for their WorkProcedureNCodeID.
                    long invId = task.TaskID;
                    long invWFID = task.WorkProcedureNCodeID;
                    foreach (DataGridViewRow drv in grdMain.Rows)
                    {
                        if (drv.Cells["InvoiceDetailID"].Value == DBNull.Value) continue;
                        long dr = Convert.ToInt64(drv.Cells["InvoiceDetailID"].Value);
                        if (invId == dr)
                        {
                            DateTime beginDate = task.Start;
                            // Example: a Start at 08:00 with Work 48 gives a finish at 08:00 two
                            // days later.
                            DateTime finishDate = task.Start.AddHours(task.Work);
                            if (!grdMain.Columns.Contains("ID_" + invWFID)) continue;
                            // An empty ID_ cell means the procedure does not apply to this row, so
                            // its date cells are left alone.
                            if (drv.Cells["ID_" + invWFID].Value.ToString() == "") continue;

                            drv.Cells["ACTBegin_" + invWFID].Value = beginDate;
                            drv.Cells["ACTEnd_" + invWFID].Value = finishDate;
                            // rowsToSave is keyed by invoice, so repeated changes queue a row
                            // once.
                            if (!rowsToSave.ContainsKey(invId))
                            {
                                rowsToSave.Add(invId, drv);
                            }
                            // The list is replaced rather than extended, so the formatting handler
                            // highlights only the two cells from the latest change.
                            cellsChanged = new List<DataGridViewCell>();
                            cellsChanged.Add(drv.Cells["ACTBegin_" + invWFID]);
                            cellsChanged.Add(drv.Cells["ACTEnd_" + invWFID]);
                            grdMain.Invalidate();//重画；
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }

        /// <summary>
        /// Fills the repainted region with a 20 percent yellow hatch over a transparent background.
        /// </summary>
        void _ganttView_Paint(object sender, PaintEventArgs e)
        {
            using (HatchBrush brush = new HatchBrush(HatchStyle.Percent20, Color.Yellow, Color.Transparent))
            {
                e.Graphics.FillRectangle(brush, e.ClipRectangle);
            }
        }

        /// <summary>
        /// Outlines the repainted region with a pen drawn from a 20 percent brown hatch.
        /// </summary>
        void _ganttView_Paint1(object sender, PaintEventArgs e)
        {
            using (HatchBrush brush = new HatchBrush(HatchStyle.Percent20, Color.Brown, Color.Transparent))
            using (Pen pen = new Pen(brush))
            {
                e.Graphics.DrawRectangle(pen, e.ClipRectangle);
            }
        }

        void GanttView_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Blocks editing of a procedure's ACTBegin_ or ACTEnd_ cell when its ID_ cell reads as
        /// empty, which includes DBNull. The procedure ID is the column name with the prefix
        /// removed: ACTEnd_15 gives 15 and checks ID_15.
        /// </summary>
        private void PTProductProcessProjectInvoice_Result_GridCellBeginningEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Header cells have index -1 and are ignored.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string strColumn = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (strColumn.Contains("ACTBegin_") || strColumn.Contains("ACTEnd_"))
                    {
                        string invWFID = strColumn.Replace("ACTBegin_", "");
                        invWFID = invWFID.Replace("ACTEnd_", "");
                        if (grdMain["ID_" + invWFID, e.RowIndex].Value.ToString() == "")
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Shades procedure date cells. A cell turns gray when its row has a non-null ID_ value for
        /// that procedure. It turns light yellow when it was written by the chart's latest change,
        /// and because that check runs second, yellow wins over gray.
        /// </summary>
        private void PTProductProcessProjectInvoice_Result_GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string strColumn = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (strColumn.Contains("ACTBegin_") || strColumn.Contains("ACTEnd_"))
                    {
                        string invWFID = strColumn.Replace("ACTBegin_", "");
                        invWFID = invWFID.Replace("ACTEnd_", "");
                        if (grdMain.Columns.Contains("ID_" + invWFID) && grdMain["ID_" + invWFID, e.RowIndex].Value != DBNull.Value)
                        {
                            e.CellStyle.BackColor = Color.LightGray;
                        }
                        if (cellsChanged.Contains(grdMain[strColumn, e.RowIndex]))
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string propertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                // Ticking or clearing Z_Select rebuilds the chart's source from scratch. It holds
                // every task, parent and procedures, of the currently selected rows, in grid row
                // order.
                if (propertyName.Equals("Z_Select"))
                {
                    BindingList<Task> listResult = new BindingList<Task>();
                    foreach (DataGridViewRow dgvr in grdMain.Rows)
                    {
                        // A row counts as selected only with a non-null InvoiceDetailID and a true
                        // Z_Select value.
                        if (dgvr.Cells["InvoiceDetailID"].Value != DBNull.Value && dgvr.Cells["Z_Select"].Value != DBNull.Value && Convert.ToBoolean(dgvr.Cells["Z_Select"].Value))
                        {
                            long invId = Convert.ToInt64(dgvr.Cells["InvoiceDetailID"].Value);
                            foreach (var item in this.lstTasks)
                            {
                                if (item.TaskID == invId)
                                {
                                    listResult.Add(item);
                                }
                            }
                        }
                    }
                    this._ganttView.DataSource = listResult;
                }
                else if (propertyName.Contains("ACTBegin_") || propertyName.Contains("ACTEnd_"))//是对进度开始、进度结束列做出的更改。
                {
                    string invWFID = propertyName.Replace("ACTBegin_", "");
                    invWFID = invWFID.Replace("ACTEnd_", "");
                    // Edits to an unselected row change the cell, but they neither queue the row
                    // nor move any task.
                    if (grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value
                        && grdMain["Z_Select", e.RowIndex].Value != DBNull.Value
                        && Convert.ToBoolean(grdMain["Z_Select", e.RowIndex].Value))
                    {
                        long invId = Convert.ToInt64(grdMain["InvoiceDetailID", e.RowIndex].Value);
                        if (!rowsToSave.ContainsKey(invId))
                        {
                            rowsToSave.Add(invId, grdMain.Rows[e.RowIndex]);
                        }
                        foreach (var drv in lstTasks)
                        {
                            if (drv.TaskID != invId) continue;
                            // Only the task for this invoice and this procedure ID, parsed from
                            // the column suffix, is updated.
                            if (drv.WorkProcedureNCodeID != Convert.ToInt64(invWFID)) continue;

                            bool hasBegin = !grdMain["ACTBegin_" + invWFID, e.RowIndex].Value.ToString().Equals("");
                            int day = 0;
                            if (!grdMain["ACTEnd_" + invWFID, e.RowIndex].Value.ToString().Equals("")
                                && !grdMain["ACTBegin_" + invWFID, e.RowIndex].Value.ToString().Equals(""))
                            {
                                DateTime dt1 = Convert.ToDateTime(grdMain["ACTEnd_" + invWFID, e.RowIndex].Value);
                                DateTime dt = Convert.ToDateTime(grdMain["ACTBegin_" + invWFID, e.RowIndex].Value);
                                day = dt1.Date.Subtract(dt.Date).Days;//日期差
                            }
                            // The span is read before Start is set, because a Start change writes
                            // the end cell from the task's old Work.
                            if (hasBegin)
                            {
                                drv.Start = Convert.ToDateTime(grdMain["ACTBegin_" + invWFID, e.RowIndex].Value);
                            }
                            // The Work change reaches Task_PropertyChanged, which rewrites the end
                            // cell as begin plus Work hours, so the typed end time of day is
                            // replaced. Begin and end two calendar days apart give Work = 48 and
                            // an end exactly 48 hours after the begin. Without both dates, day
                            // stays 0 and Work becomes 0.
                            drv.Work = day * 24;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion


        #region 私有方法
        /// <summary>
        /// 把值存回数据库 暂用存储过程
        /// </summary>
        internal void SaveChangedRows()
        {
            // Procedure IDs come from the ID_ column names, so every such suffix must parse as a
            // whole number or Convert.ToInt64 throws.
            List<long> invWFIDs = new List<long>();
            foreach (DataGridViewColumn item in grdMain.Columns)
            {
                if (item.DataPropertyName.StartsWith("ID_"))
                {
                    invWFIDs.Add(Convert.ToInt64(item.DataPropertyName.Replace("ID_", "")));
                }
            }

            DataView dvResult = null;
            DataSet ds = null;
            foreach (var item in rowsToSave)
            {
                // Each queued row gets its own table with one row per procedure column, including
                // procedures whose dates are empty, and is sent in a separate stored-procedure
                // call. dvResult and ds are passed by ref and reused across calls.
                DataTable table = new DataTable();
                table.Columns.Add("InvoiceDetailID", typeof(Int64));
                table.Columns.Add("WorkProcedureNCodeID", typeof(Int64));
                table.Columns.Add("PlanBeginDate", typeof(DateTime));
                table.Columns.Add("PlanEndDate", typeof(DateTime));
                foreach (var invWFID in invWFIDs)
                {
                    DataRow dr = table.NewRow();
                    dr["InvoiceDetailID"] = item.Key;
                    dr["WorkProcedureNCodeID"] = invWFID;
                    // Dates are read from the grid cells, so they include values written from the
                    // chart.
                    dr["PlanBeginDate"] = (item.Value.Cells["ACTBegin_" + invWFID]).Value;
                    dr["PlanEndDate"] = (item.Value.Cells["ACTEnd_" + invWFID]).Value;
                    table.Rows.Add(dr);
                }
                // AcceptChanges marks every row Unchanged before the table is sent.
                table.AcceptChanges();
                ClientExcuteSQL.ExecuteSP(1012304, table, ref dvResult, ref ds);
            }

            // Reached only when every call returns normally; an exception leaves rowsToSave as it
            // was, so all queued rows stay queued.
            rowsToSave.Clear();
        }


        #endregion
    }
}
