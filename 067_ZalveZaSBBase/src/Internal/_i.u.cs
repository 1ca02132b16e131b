/*
 * Guards edits to the IsAppUser column. When that column starts editing, the grid's view is
 * filtered to rows with the same T3UserID and IsAppUser = 1. The edit is cancelled when the view's
 * underlying table holds more than one row. The filter stays on the view after the handler
 * returns.
 */
using System.Windows.Forms;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.Internal
{
    internal partial class AppUserResultGrid : AdapterResultGrid
    {
        private void GrdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataView view;
            DataRow row;
            string userId, filter;
            string columnName = grdMain.Columns[e.ColumnIndex].Name;
            view = (DataView)grdMain.DataSource;
            row = view.Table.Rows[e.RowIndex];
            if (columnName != "IsAppUser")
            {
                return;
            }
            userId = row["T3UserID"].ToString();
            filter = "T3UserID = " + userId + " AND IsAppUser = 1";
            view.RowFilter = filter;
            if (view.Table.Rows.Count > 1)
            {
                e.Cancel = true;
            }
        }
    }
}
