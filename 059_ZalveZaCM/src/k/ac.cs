/*
 * Drives an editable grid of extra production charges, each with a name, price, quantity and
 * amount. A click in the last row adds a blank row, but only when that row is fully filled in.
 * Finishing a cell edit sets amount to quantity times price, and the Delete key removes the
 * current row. When multi-input data is read, rows without a ProductionPriceID get this control's
 * ProductionPriceID, so that property must be set before the read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace k
{
    internal partial class ac : AdapterResultGrid
    {
        /// <summary>
        /// Parent ID written into every charge row that has none when OnReadMultiInput runs.
        /// </summary>
        public int ProductionPriceID { get; set; }

        private void grdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a click in the last row can add a row, so the grid grows by one blank row at a
            // time.
            if (e.RowIndex != grdMain.Rows.Count - 1)
            {
                return;
            }
            // An empty name, or a zero price, quantity or amount, marks the last row as
            // incomplete, and no new row is added.
            if (grdMain["ProductionAddPriceName", e.RowIndex].Value.ToString() == "")
            {
                return;
            }
            if (Convert.ToDecimal(grdMain["ProductionAddPrice", e.RowIndex].Value) == 0m)
            {
                return;
            }
            if (Convert.ToDecimal(grdMain["ProductionAddPriceQty", e.RowIndex].Value) == 0m)
            {
                return;
            }
            if (Convert.ToDecimal(grdMain["ProductionAddAmount", e.RowIndex].Value) == 0m)
            {
                return;
            }

            // Expects the grid to be bound to a DataView, and adds the new row to the table behind
            // it.
            DataTable dtCurrentPlan = ((DataView)grdMain.DataSource).Table;
            DataRow drAddRow = dtCurrentPlan.NewRow();
            drAddRow["ProductionAddPriceName"] = "";
            // The blank row's numbers are stored as the text "0.0000", not as decimals.
            drAddRow["ProductionAddPrice"] = Convert.ToDecimal("0").ToString("0.0000");
            drAddRow["ProductionAddPriceQty"] = Convert.ToDecimal("0").ToString("0.0000");
            drAddRow["ProductionAddAmount"] = Convert.ToDecimal("0").ToString("0.0000");
            dtCurrentPlan.Rows.Add(drAddRow);
            // Binding to the table's DefaultView again brings the added row into the grid.
            grdMain.DataSource = dtCurrentPlan.DefaultView;
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Ending an edit in any column recomputes the amount. For example, quantity 2.5
                // and price 4 give an amount of 10. Text that is not a number makes Convert throw,
                // and the error goes to DealWithError.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    decimal intAddQty = Convert.ToDecimal(grdMain["ProductionAddPriceQty", e.RowIndex].Value);
                    decimal intAddPrice = Convert.ToDecimal(grdMain["ProductionAddPrice", e.RowIndex].Value);
                    grdMain["ProductionAddAmount", e.RowIndex].Value = intAddQty * intAddPrice;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            // With no current cell there is no row to delete.
            if (grdMain.CurrentCell == null)
            {
                return;
            }
            int intRowIndex = grdMain.CurrentCell.RowIndex;
            if (e.KeyCode == Keys.Delete)
            {
                grdMain.DeleteRow(intRowIndex);
            }
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs e)
        {
            // The base class reads the input first, and only then are missing IDs filled into the
            // resulting table.
            base.OnReadMultiInput(e);
            string tableName = (string)e.InsertTableName;
            DataTable dtProductionPrice = e.DSMultiInput.Tables[tableName];
            // If the input has no table under the insert table name, there is nothing to stamp.
            if (dtProductionPrice == null)
            {
                return;
            }
            foreach (DataRow dr in dtProductionPrice.Rows)
            {
                // Only rows whose ID is DBNull are filled, so rows that already have an ID keep
                // it.
                if (dr["ProductionPriceID"] == DBNull.Value)
                {
                    dr["ProductionPriceID"] = ProductionPriceID;
                }
            }
        }
    }
}
