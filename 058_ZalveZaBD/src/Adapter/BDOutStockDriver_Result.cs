/*
 * Saves edits to a grid of out-stock drivers one row at a time. When a cell changes, the row's ID,
 * name and description are packed into a one-row DataTable and sent to a stored procedure. Rows
 * that already have an ID use one operation, and new rows use another. An error returned by the
 * call is shown on the row. For a new row, the generated ID and SN code are written back into the
 * grid. Cell editing is allowed only while vkh is true.
 */
namespace ZalveZa.BD.Adapter
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.AppShelf;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Report;
    using ZalveZa.UIBase_Perm;

    public partial class BDOutStockDriver_Result : AdapterResultGrid
    {
        public BDOutStockDriver_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        private void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing is cancelled whenever vkh is false.
            e.Cancel = !this.vkh;
        }

        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The handler unhooks itself while saving, because writing the new ID and SN code back
            // into the row would raise CellValueChanged again and start a second save. The finally
            // block re-attaches it even if the save throws.
            this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(this.OnGridCellValueChanged);
            try
            {
                this.GridCellValueChanged(e.RowIndex);
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.OnGridCellValueChanged);
            }
        }

        private void GridCellValueChanged(int iRowIndex)
        {
            DataGridViewRow row;
            long iOutStockDriverID;
            string str;
            DataTable dtUpdate = null;
            DataRow dr = null;
            int iOperationID = 0;
            DataView dvResult = null;
            DataSet dsResultSet = null;
            string strOutReturnResult = null;
            // A negative index has no data row to save.
            if (iRowIndex < 0)
            {
                return;
            }
            row = this.grdMain.Rows[iRowIndex];
            // A DBNull ID marks a row that has not been saved yet. It becomes 0, which selects the
            // insert operation below.
            iOutStockDriverID = (row.Cells["OutStockDriverID"].Value == System.DBNull.Value) ? 0L : Convert.ToInt64(row.Cells["OutStockDriverID"].Value);
            // A name that is empty after trailing whitespace is trimmed skips the save entirely,
            // so a row is not stored until it has a name.
            str = row.Cells["OutStockDriverNCodeName"].Value.ToString().TrimEnd(new char[0]);
            if (str == "")
            {
                return;
            }
            dtUpdate = new DataTable();
            dtUpdate.Columns.Add("OutStockDriverID", typeof(long));
            // OutStockDriverSNCode is declared but never set, so the procedure receives it as
            // DBNull.
            dtUpdate.Columns.Add("OutStockDriverSNCode", typeof(string));
            dtUpdate.Columns.Add("OutStockDriverNCodeName", typeof(string));
            dtUpdate.Columns.Add("Description", typeof(string));
            dr = dtUpdate.NewRow();
            dr["OutStockDriverID"] = iOutStockDriverID;
            dr["OutStockDriverNCodeName"] = str;
            dr["Description"] = row.Cells["Description"].Value.ToString();
            dtUpdate.Rows.Add(dr);
            // AcceptChanges marks the single row as Unchanged before the table is passed on.
            dtUpdate.AcceptChanges();
            if (dtUpdate.Rows.Count <= 0)
            {
                return;
            }
            iOperationID = 0;
            // For example, ID 42 uses operation 1106801, and ID 0 uses 1106800.
            if (iOutStockDriverID > 0L)
            {
                iOperationID = 1106801;
            }
            else
            {
                iOperationID = 1106800;
            }
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(iOperationID, dtUpdate, ref dvResult, ref dsResultSet, ref strOutReturnResult);
            // Any message other than an empty string, null included, becomes the row's error text.
            // It ends the save without touching the cells.
            if (strOutReturnResult != "")
            {
                row.ErrorText = strOutReturnResult;
                return;
            }
            if ((dsResultSet == null) || (dsResultSet.Tables.Count <= 0) || (dsResultSet.Tables[0].Rows.Count <= 0))
            {
                return;
            }
            // Only an inserted row takes @OutStockDriverID and @OutStockDriverSNCode from the
            // first result row. An updated row keeps its cells.
            if (iOutStockDriverID == 0L)
            {
                row.Cells["OutStockDriverID"].Value = dsResultSet.Tables[0].Rows[0]["@OutStockDriverID"];
                row.Cells["OutStockDriverSNCode"].Value = dsResultSet.Tables[0].Rows[0]["@OutStockDriverSNCode"];
            }
            // Clearing ErrorText here removes a message left by an earlier failed save of this
            // row.
            row.ErrorText = "";
        }
    }
}
