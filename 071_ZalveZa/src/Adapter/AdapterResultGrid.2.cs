/*
 * Binds a paged query result to the grdMain grid, builds its columns, keeps the current cell and
 * scroll position across a refresh, and colors aggregate rows. ShowResultData goes through the
 * virtual OnGridSetDataSource to BindGridDataSource. OnGridSetDataSourceAsc wraps that same bind
 * between BeforeRefreshResult, which saves the first displayed row (kno) and current cell (knp),
 * and AfterRefreshResult, which restores them. CreateGridColumn stores kne, which later turns the
 * aggregate-row painting handler on or off. Most pass-through properties read _args directly, so
 * _args must be assigned before they are used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.UIControl;
namespace ZalveZa.Adapter
{
    /// <summary>
    /// 表格形式的查询结果绑定、并执行展示
    /// </summary>
    public partial class AdapterResultGrid : IAdapterResult
    {
        /// <summary>
        /// 是单据录入查询引用环境
        /// </summary>
        protected bool IsBillChild
        {
            get
            {
                // The null checks let this property answer false before the args or presentation
                // exist, whereas the other properties dereference _args unguarded.
                if (_args == null) return false;
                if (_args.Presentation == null) return false;
                return _args.Presentation.BillPresentation != null;
            }
        }

        /// <summary>
        /// 页面参数
        /// </summary>
        public StringDict PageParms
        {
            get { return _args.PageParms; }
        }
        /// <summary>
        /// 是否提供选择模式
        /// </summary>
        public bool IsPromptMode
        {
            get { return _args.IsPromptMode; }
        }
        /// <summary>
        /// 是否返回的多选提示模式
        /// </summary>
        public bool IsMultiPromptMode
        {
            get { return _args.IsMultiPromptMode; }
        }
        /// <summary>
        /// 是否显示查看按钮
        /// </summary>
        public bool IsShowViewColumn
        {
            get { return _args.IsShowViewColumn; }
        }

        /// <summary>
        /// 是否显示编辑按钮
        /// </summary>
        public bool IsShowEditColumn
        {
            get { return _args.IsShowEditColumn; }
        }

        /// <summary>
        /// 查询结果中的数据主键
        /// </summary>
        public string PKey
        {
            get { return _args.PKey; }
        }

        /// <summary>
        /// 当前行
        /// </summary>
        public virtual DataRow CurrentRow
        {
            get
            {
                if (grdMain.CurrentRow == null) return null;
                // The grid's placeholder new row is excluded, so only rows backed by a DataRowView
                // reach the cast below.
                if (grdMain.CurrentRow.IsNewRow) return null;
                return ((DataRowView)grdMain.CurrentRow.DataBoundItem).Row;
            }
        }

        /// <summary>
        /// 当前行索引
        /// </summary>
        public int CurrentRowIndex
        {
            get
            {
                if (grdMain.CurrentRow == null)
                    return -1;
                if (grdMain.CurrentRow.IsNewRow)
                    return -1;
                // This is the row's position in the grid, which follows the bound view's order
                // rather than the row order of the underlying table.
                return grdMain.CurrentCellAddress.Y;
            }
        }

        #region IAdapterResult接口实现部份
        /// <summary>
        /// 显示页面数据
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        public void ShowResultData(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // This path does not call BeforeRefreshResult or AfterRefreshResult, so focus and
            // scroll position are not restored here, unlike OnGridSetDataSourceAsc.
            this.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        /// <summary>
        /// 将数据绑定到网格
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected virtual void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            this.BindGridDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        /// <summary>
        /// 将数据绑定到网格
        /// </summary>
        private void BindGridDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Existing columns are set to NotSortable before the new view is attached, so header
            // clicks cannot reorder the bound rows.
            if (dvResult != null)
            {
                //绑定前将列排序都设置为不可以
                for (int i = 0, j = ((DataGridView)grdMain).Columns.Count; i < j; i++)
                {
                    ((DataGridView)grdMain).Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                grdMain.DataSource = dvResult;
                
            }
            else
            {
                // A null view clears the rows of the current source's table instead of detaching
                // it, which keeps the columns; any other view over that table loses the rows as
                // well.
                if (grdMain.DataSource != null)
                    grdMain.DataSource.Table.Rows.Clear();
            }
            if (this.Presentation != null)
            {
                // In non-scroll mode, filter-form design binds the filter editors; otherwise
                // BindTheRecord(true) runs, then either the editors are bound (result-table
                // design) or they are refreshed when that call returned true. In scroll mode,
                // editors are bound only when knl is false in result-table design. BindTheRecord
                // runs again afterwards, so the non-scroll, non-filter-form path calls it twice.
                bool scrolmode = this.Presentation.ScrolPagingMode;
                if (scrolmode == false)
                {
                    if (this.Presentation.DesignFilterFormMode)
                    {
                        // scrolmode is false in this branch, so the argument is always true; at
                        // the scroll-mode call below it is always false.
                        this.BindFilterColumnEditor(!scrolmode);
                    }
                    else
                    {
                        bool boflag = this.BindTheRecord(true);
                        if (this.Presentation.DesignResultTableMode)
                        {
                            this.BindFilterColumnEditor(!scrolmode);
                        }
                        else
                        {
                            if (boflag && scrolmode == false)
                            {
                                this.TryRefreshFilterColumnsEditor();
                            }
                        }
                    }
                }
                else
                {
                    if (this.knl == false && this.Presentation.DesignResultTableMode)
                    {
                        this.BindFilterColumnEditor(!scrolmode);
                    }
                }
                this.BindTheRecord(!this.Presentation.DesignFilterFormMode);
            }
            // The paging header appears only when there is a positive page total. For example, a
            // total of 5 with index 2 shows page 2 of 5, while 0 hides the header and leaves the
            // old page values set.
            if (iPageTotalCount > 0)
            {
                grdMain.ShowPagingHeader = true;
                grdMain.PageTotalCount = iPageTotalCount;
                grdMain.PageCurrentIndex = iToPageIndex;
            }
            else
            {
                grdMain.ShowPagingHeader = false;
            }
        }
        /// <summary>
        /// 将数据绑定到网格
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected virtual void OnGridSetDataSourceAsc(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            ((IAdapterResult)this).BeforeRefreshResult();
            // Before and after surround the bind, so the saved cell and scroll row are the ones
            // from before the data source changed.
            this.BindGridDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            ((IAdapterResult)this).AfterRefreshResult();
        }


        /// <summary>
        /// 创建列
        /// </summary>
        /// <param name="args"></param>
        public virtual void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            string FirstStringField;
            DataGridViewColumn col;
            TSDataGridViewTextBoxColumn tempCol;
            DataRow[] drs;
            // kne stays on the instance and is read by the cell painting handler, so aggregate
            // coloring follows the most recent CreateGridColumn call.
            this.knd = args.ListCustomConfig;
            this.kne = args.DataGridSumByAddRow;
            // The columns must exist before the search below, because it walks grdMain.Columns.
            ChangeGrid(args, args.ResultDataView, args.AggregateAddColumns, this.knd, args.FrozenColCount);
            if (this.kne)
            {
                FirstStringField = "";
                //系统保持显示第一个可见的字符型字段
                col = grdMain.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                while (col != null)
                {
                    tempCol = col as TSDataGridViewTextBoxColumn;
                    if (tempCol != null && tempCol.DetailValueType == enTSTextBoxValueType.Default)
                    {
                        // Single quotes are doubled to escape the Select expression, so a field
                        // named O'Name is matched as 'O''Name'.
                        drs = ResultConfigTable.Select("FieldName='" + tempCol.DataPropertyName.Replace("'", "''") + "'");
                        // Type.GetType needs a full name such as System.String; unresolvable names
                        // give null and the column is skipped. Only the first matching config row
                        // is checked.
                        if (drs.Length > 0 && Type.GetType(drs[0]["DataType"].ToString().Trim()) == typeof(string))
                        {
                            FirstStringField = tempCol.DataPropertyName;
                            break;
                        }
                    }
                    col = grdMain.Columns.GetNextColumn(col, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }
                args.FirstStringField = FirstStringField;
            }
            // A null list and an empty list both lead to the false branch.
            if (args.AggregateAddColumns != null && args.AggregateAddColumns.Count > 0)
            {
                updateGridAggregateRowHight(grdMain, true);
            }
            else
            {
                updateGridAggregateRowHight(grdMain, false);
            }
        }

        #region  表格绑定数据前后的鼠标焦点操作
        #region  表格数据刷新展示前处理（主要是当前焦点、单元格位置信息）

        void IAdapterResult.BeforeRefreshResult()
        {
            this.OnBeforeRefreshResult();
            // The plugin is notified after the subclass hook and before the positions are
            // recorded.
            if (_args.PluginQuery != null)
                _args.PluginQuery.OnBeforeDataViewResult(EventArgs.Empty);
            this.kno = this.grdMain.FirstDisplayedScrollingRowIndex;
            // With no current cell the address is (-1,-1), which makes the focus restore below
            // skip.
            this.knp = this.grdMain.CurrentCellAddress;
        }
        #endregion

        /// <summary>
        /// 数据刷新展示前处理（主要是当前焦点、单元格位置信息）
        /// </summary>
        protected virtual void OnBeforeRefreshResult()
        {
        }

        /// <summary>
        /// 表格数据刷新展示后展示处理（主要是当前焦点、单元格位置信息）
        /// </summary>
        protected virtual void OnAfterRefreshResult()
        {
        }

        void IAdapterResult.AfterRefreshResult()
        {
            int RowIndex;
            this.OnAfterRefreshResult();
            if (_args.PluginQuery != null)
                _args.PluginQuery.OnAfterDataViewResult(EventArgs.Empty);
            #region 刷新后，回焦点到变更前的单元格。
            // The focus is restored only if the saved row still exists; for example, a saved row 7
            // with 5 rows left is skipped.
            if (this.knp.Y >= 0 && this.knp.Y < this.grdMain.RowCount)
            {
                // Presentation is used here without the null check that BindGridDataSource
                // applies.
                this.Presentation.CurrentControlPageRowIndex(this.knp.Y);
                // Errors from selecting, such as a saved column index of -1 or one that no longer
                // exists, are swallowed, so the focus restore is best-effort.
                try
                {
                    this.grdMain.Rows[this.knp.Y].Selected = true;
                    this.grdMain.CurrentCell = this.grdMain[this.knp.X, this.knp.Y];
                    this.grdMain.Refresh();
                }
                catch
                {
                }
            }
            #endregion
            #region 恢复变更前的首个显示行
            // The saved first row is capped so the view stays filled: with 100 rows, 20 displayed
            // (partial rows counted) and a saved 95, min(80, 95) gives 80.
            RowIndex = Math.Min(this.grdMain.RowCount - this.grdMain.DisplayedRowCount(true), this.kno);
            if (RowIndex < 0)
            {
                RowIndex = 0;
            }
            else if (RowIndex >= this.grdMain.RowCount)
            {
                RowIndex = Math.Max(0, this.grdMain.RowCount - 1);
            }
            // Index 0 is not applied, so the grid keeps whatever first row the binding left.
            if (RowIndex > 0)
            {
                this.Presentation.CurrentControlPageRowIndex(RowIndex);
                try
                {
                    this.grdMain.FirstDisplayedScrollingRowIndex = RowIndex;
                }
                catch
                {
                }
            }
            #endregion
        }
        #endregion
        #endregion


        #region 表格总合计

        /// <summary>
        /// 合计行着色
        /// </summary>
        private void grdMain_DataCellPainting_AutoAddAggregateRow(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Errors while reading the marker are swallowed silently, unlike the alternating
            // handler, which passes them to HandleException.
            try
            {
                if (kne)
                {
                    if (e.RowIndex > -1)
                    {
                        DataRowView drv = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                        if (drv == null) return;
                        if (!drv.Row.Table.Columns.Contains(WinFunction.AggregateRowTypeFieldName)) return;
                        // Rows without the marker column, or with DBNull in it, keep the default
                        // style.
                        if (drv[WinFunction.AggregateRowTypeFieldName] == DBNull.Value) return;
                        ///////读取合计列的值。
                        int iLv = Convert.ToInt32(drv[WinFunction.AggregateRowTypeFieldName]);
                        // A marker of 9999 gets the total back color, any other positive value the
                        // aggregate row color, and zero or negative values stay unchanged.
                        if (iLv == 9999)
                        {
                            e.CellStyle.BackColor = WinFunction.AggregateTotalRowBackColor;
                        }
                        else if (iLv > 0)
                        {
                            e.CellStyle.BackColor = WinFunction.AggregateRowBackColor;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region 合计行不参与交替行着色
        private void grdMain_CellPainting_AutoColorShow(object sender, TSDataGridViewAlternatingEventArgs e)
        {
            try
            {
                // Rows with a positive marker opt out of alternating coloring through
                // IsAlternating false and Handled true; rows without the column, with DBNull, or
                // with a value of 0 or less leave the args unchanged.
                if (e.CurrentDataRow.Table.Columns.Contains(WinFunction.AggregateRowTypeFieldName))
                {
                    if (e.CurrentDataRow[WinFunction.AggregateRowTypeFieldName] == DBNull.Value) return;
                    if (Convert.ToInt32(e.CurrentDataRow[WinFunction.AggregateRowTypeFieldName]) <= 0) return;
                    e.IsAlternating = false;
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.HandleException(ex);
            }
        }
        #endregion
    }

}
