/*
 * Adapts a result grid for stock payment records. When data is bound, it records whether rows may
 * be worked on, read from the adapter's cbPayedmentBill checkbox. The formatting handler then
 * greys every cell and locks every cell except Z_Select when they may not. Rows with
 * IsApprovePrice equal to "1" get a light green background, and the GathingStatusProcess column
 * becomes a progress cell once columns are built. On mouse up, the distinct StockBillNo values of
 * the selected rows are joined with commas and handed to AfterDataGridViewCellsSelection
 * subscribers.
 */
namespace ZalveZa.RP.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.RP.Args;

    public partial class RPPaymentInStock_Result : AdapterResultGrid
    {
        public RPPaymentInStock_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Raised after a mouse up on the grid with the comma-separated stock bill numbers of the
        /// selected rows, or an empty string when none of those rows has a bill number.
        /// </summary>
        public event AfterDataGridViewCellsSelectionHandler AfterDataGridViewCellsSelection;

        public bool CanOperate { get; set; }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // CanOperate is the inverse of the checkbox, so a checked cbPayedmentBill makes the
            // formatting handler grey and lock the rows of the newly bound data.
            this.CanOperate = !this._Adapter.cbPayedmentBill.Checked;
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (base.grdMain.Columns.Contains("GathingStatusProcess"))
            {
                // Setting the template after the base has built the columns lets the formatting
                // handler find TSDataGridViewProcessCell instances in this column.
                base.grdMain.Columns["GathingStatusProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
        }

        private void grdMain_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    int rowIndex = e.RowIndex;
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            TSDataGridViewProcessCell cell;
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    // Header cells have row index -1 and no row values to read.
                    if (e.RowIndex < 0)
                    {
                        return;
                    }
                    // The value is compared as text, so both a numeric 1 and the string "1" mark
                    // the row as approved.
                    if (base.grdMain["IsApprovePrice", e.RowIndex].Value.ToString() == "1")
                    {
                        e.CellStyle.BackColor = Color.LightGreen;
                    }
                    string name = base.grdMain.Columns[e.ColumnIndex].Name;
                    if (name.Equals("GathingStatusProcess"))
                    {
                        cell = base.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                        if (cell != null)
                        {
                            cell.IsDisplayProcess = true;
                            // Shows the progress value with no decimal places.
                            cell.FormatString = "0";
                        }
                    }
                    if (!this.CanOperate)
                    {
                        e.CellStyle.ForeColor = Color.Gray;
                        if (name != "Z_Select")
                        {
                            // Z_Select stays editable so rows can still be selected. Read-only is
                            // set while formatting, so it takes effect on each cell as that cell
                            // is painted.
                            base.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void grdMain_MouseUp(object sender, MouseEventArgs e)
        {
            long num;
            try
            {
                List<long> list = new List<long>();
                List<int> list2 = new List<int>();
                string goldenBookNo = "";
                // Several selected cells can share a row, so list2 makes sure each row is read
                // only once, and list drops repeated bill numbers. For example, rows holding 12,
                // 12 and 40 give "12,40". Rows whose StockBillNo is DBNull are skipped.
                foreach (DataGridViewCell cell in base.grdMain.SelectedCells)
                {
                    if (list2.Contains(cell.RowIndex))
                    {
                        continue;
                    }
                    list2.Add(cell.RowIndex);
                    if (base.grdMain["StockBillNo", cell.RowIndex].Value != DBNull.Value)
                    {
                        num = Convert.ToInt64(base.grdMain["StockBillNo", cell.RowIndex].Value);
                        if (!list.Contains(num))
                        {
                            list.Add(num);
                            if (goldenBookNo != "")
                            {
                                goldenBookNo += ",";
                            }
                            goldenBookNo = goldenBookNo + base.grdMain["StockBillNo", cell.RowIndex].Value.ToString();
                        }
                    }
                }
                // Subscribers are notified even when the selection yields an empty string.
                if (this.AfterDataGridViewCellsSelection != null)
                {
                    DataGridViewCellsSelectionArgs e2 = new DataGridViewCellsSelectionArgs(goldenBookNo);
                    this.AfterDataGridViewCellsSelection(sender, e2);
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }
    }
}
