// Members of AdapterResultGrid that its pieces use and no piece declares, written from their callers: the
// grid handlers the constructor attaches that no piece holds, the message/cursor helpers (onto WinFunction),
// the bill colours, the precision of a data type, the column widths written back through the presentation.
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public partial class AdapterResultGrid
    {
        private static void HandleException(Exception ex) { WinFunction.DealWithError(ex); }
        private static void ShowException(Exception ex) { WinFunction.DealWithError(ex); }
        private static void ShowHourGlass() { Cursor.Current = Cursors.WaitCursor; }
        private static void HideHourGlass() { Cursor.Current = Cursors.Default; }

        /// <summary>Background of a red (reversing) bill's grid and of a blue (normal) one.</summary>
        private static Color GetRedBillColor() { return Color.MistyRose; }
        private static Color GetBlueBillColor() { return SystemColors.Window; }

        private void BeginUpdate() { grdMain.SuspendLayout(); }
        private void EndUpdate() { grdMain.ResumeLayout(); }

        /// <summary>Rows grow to their content when the result has columns whose text is accumulated (aggregate add columns).</summary>
        private static void updateGridAggregateRowHight(TSDataGridViewExt grid, bool hasAggregate)
        {
            grid.AutoSizeRowsMode = hasAggregate ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
        }

        /// <summary>
        /// A configured default value written as a column expression (it names columns as [Field], like the
        /// FieldExpression of the result config) becomes the data column's expression; any other default is a
        /// constant and gives "".
        /// </summary>
        private static string GetDefaultValueExpression(string strDefaultValue)
        {
            return strDefaultValue.Contains("[") ? strDefaultValue : "";
        }

        /// <summary>Decimal places of a data type, read from the type's display format ("N2", "#,##0.000").</summary>
        private static int GetFieldPrecision(string sType)
        {
            enTSTextBoxValueType valueType;
            int maxLength;
            string maxValue, minValue, format;
            HorizontalAlignment align;
            bool isCode, isNChar, isPercent;
            WinFunction.GetDataTypeInfo4Edit(sType, out valueType, out maxLength, out maxValue, out minValue, out format, out align, out isCode, out isNChar, out isPercent);
            int digits;
            if (format.Length > 1 && "NnFfPp".IndexOf(format[0]) >= 0 && int.TryParse(format.Substring(1), out digits))
                return digits;
            int dot = format.IndexOf('.');
            if (dot < 0) return 0;
            int count = 0;
            for (int i = dot + 1; i < format.Length && (format[i] == '0' || format[i] == '#'); i++) count++;
            return count;
        }

        /// <summary>Writes every column's width back the way grdMain_ColumnWidthChanged writes one.</summary>
        private void SetGridColumnWidthToDB()
        {
            if (this.Presentation == null) return;
            foreach (DataGridViewColumn column in grdMain.Columns)
            {
                this.Presentation.SetResultGridWidth(column.Name, Math.Round(column.Width / 3.12m, 2));
            }
        }

        /// <summary>The page's grid settings that the grid itself carries: quick filter unless forbidden, sum line.</summary>
        private void SetResultConfigToGrid()
        {
            SetQuickFilter(_args.DGForbidQuickFilter == 0);
            grdMain.ShowSumLine = _args.DGSumLineStyle != 0;
        }

        /// <summary>Reset column sizes are written back like a user's resize.</summary>
        private void TSDataGridView_ColumnResetSize(object sender, EventArgs e)
        {
            try
            {
                SetGridColumnWidthToDB();
            }
            catch (Exception ex) { HandleException(ex); }
        }

        /// <summary>A sort or the grid's own default query can move the current row: reported as grdMain_CurrentCellChanged does.</summary>
        private void grdMain_ColumnSort(object sender, DataGridViewColumnEventArgs e)
        {
            grdMain_CurrentCellChanged(sender, e);
        }

        private void grdMain_QueryDefaultFinish(object sender, EventArgs e)
        {
            grdMain_CurrentCellChanged(sender, e);
        }

        /// <summary>
        /// The column's values over the grid's rows, comma-separated, for a "not in ( ... )" filter
        /// (PresentationEdit excludes the source rows already brought in); "" when none.
        /// </summary>
        public string GetColumnValues(string columnName)
        {
            System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();
            foreach (DataGridViewRow row in grdMain.Rows)
            {
                System.Data.DataRowView view = row.DataBoundItem as System.Data.DataRowView;
                if (view == null || !view.Row.Table.Columns.Contains(columnName)) continue;
                object value = view[columnName];
                if (value != null && value != DBNull.Value) values.Add(value.ToString().Trim());
            }
            return string.Join(",", values.ToArray());
        }

        /// <summary>PluginQuery's names for SuspendGridCellValueChangedCal/ResumeGridCellValueChangedCal.</summary>
        public void SuspendCellValueChangedCal() { SuspendGridCellValueChangedCal(); }
        public void ResumeCellValueChangedCal() { ResumeGridCellValueChangedCal(); }

        // BindGridDataSource's handling of the grid's column filters (the quick filter/sort each column header holds)
        // around a new data source, on the grid's own operations: in the page's design modes the column filters are
        // reset (applied to the view unless scroll paging holds only a page); otherwise filters the columns still hold
        // are applied again to the new rows.
        private void BindFilterColumnEditor(bool needApply)
        {
            grdMain.ClearFilterSort(needApply);
        }

        /// <summary>Whether the columns hold quick filters to carry over to the rows just bound.</summary>
        private bool BindTheRecord(bool keepColumnFilters)
        {
            return keepColumnFilters && grdMain.ExistsQuickFilter();
        }

        private void TryRefreshFilterColumnsEditor()
        {
            grdMain.ReApplyFilterSort();
        }

        /// <summary>Redraws the rows (after ChangeBlueRedStyle switched the bill's colours).</summary>
        public void RefreshBillRows()
        {
            grdMain.Refresh();
        }

        private void grdMain_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                kmy = true;
            }
            catch (Exception ex) { HandleException(ex); }
        }

        // Renumbers a line-number column of the grid from a row on (061's stock bill detail result calls it).
        protected void ResetLineNoCol(DataGridView grid, string columnName, int startIndex)
        {
            if (!grid.Columns.Contains(columnName)) return;
            for (int i = startIndex; i < grid.Rows.Count; i++)
            {
                if (grid.Rows[i].IsNewRow) continue;
                grid.Rows[i].Cells[columnName].Value = i + 1;
            }
        }
    }
}
