// Field access over the record shapes the client passes around (DataRow, DataRowView, a grid's current row):
// the metadata of a record is its column set; Contains asks for a column, Get reads it. Written from its callers
// (071 WinFunction.4 ButtonValid/GetColumnValue).
using System;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.PERef
{
    public static class TSHelper
    {
        private static DataRow RowOf(object record)
        {
            DataRow row = record as DataRow;
            if (row != null) return row;
            DataRowView view = record as DataRowView;
            if (view != null) return view.Row;
            DataGridView grid = record as DataGridView;
            if (grid != null && grid.CurrentRow != null)
                return RowOf(grid.CurrentRow.DataBoundItem);
            return null;
        }

        /// <summary>The columns of the record (null when it has none).</summary>
        public static object ModelOfMetadata(object record)
        {
            DataRow row = RowOf(record);
            return row == null ? null : row.Table.Columns;
        }

        public static bool Contains(object metadata, object fieldName)
        {
            DataColumnCollection columns = metadata as DataColumnCollection;
            return columns != null && columns.Contains(Convert.ToString(fieldName));
        }

        public static object Get(object record, object fieldName)
        {
            return RowOf(record)[Convert.ToString(fieldName)];
        }
    }
}
