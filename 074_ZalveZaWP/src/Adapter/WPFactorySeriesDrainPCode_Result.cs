/*
 * Formats and checks a result grid. Price columns show values rounded to the configured unit-price
 * digits, a row selection change repaints gcResult, and multi-input reading checks which requested
 * primary-field codes exist in the incoming table, warns about the rest and then passes on to the
 * base class. That check edits PrimaryFieldValueList in place, so afterwards it holds only the
 * unmatched codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.UIControl.AutoFilter;


namespace ZalveZa.WP.Adapter
{
    public class WPFactorySeriesDrainPCode_Result : AdapterResultGrid
    {
        private void dgvResult_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells report index -1, so they get the grid's default formatting.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (this.dgvResult.Columns[e.ColumnIndex] is DataGridViewAutoFilterColumn)
            {
                DataGridViewAutoFilterColumn oDataGridViewAutoFilterColumn =
                    (DataGridViewAutoFilterColumn)this.dgvResult.Columns[e.ColumnIndex];
                // Only Number_Price columns are rounded; every other column keeps its default
                // formatting.
                if (oDataGridViewAutoFilterColumn.ColumnType == TSColumnType.Number_Price)
                {
                
                    var oTSDataGridViewCell = (this.dgvResult.Rows[e.RowIndex].Cells[e.ColumnIndex] as ZalveZa.UIControl.AutoFilter.TSDataGridViewCell);
                    if (oTSDataGridViewCell != null && oTSDataGridViewCell.Value != null && !string.IsNullOrEmpty(oTSDataGridViewCell.Value.ToString()))
                    {
                        // Rounds half away from zero and shows the text without changing the cell value; with
                        // 2 digits, 1.005 becomes "1.01". Non-numeric text makes the conversion
                        // throw.
                        e.Value = (Math.Round(Convert.ToDecimal(oTSDataGridViewCell.Value), Configuration.UnitPriceDigit, MidpointRounding.AwayFromZero)).ToString();
                        // This tells the grid to show e.Value as it is, with no further
                        // formatting.
                        e.FormattingApplied = true;
                    }
                }
            }
        }

        private void TSdgvSelfD_Result_CellPainting(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void TSdgvSelfD_Result_RowSelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Forces gcResult to redraw after the selected row changes.
            gcResult.Invalidate();
        }

        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            // On these early returns the base handling is skipped entirely, not just the code
            // check.
            if (args == null || args.DataRow == null || args.DataRow.Table == null
                || args.DataRow.Table.Columns.Contains(this.PrimaryFieldName) == false)
            {
                return;
            }

            DataView odataview = new DataView(args.DataRow.Table);

            if (odataview.Table.Rows.Count == 0)
            {
                return;
            }

            /* 特殊处理 */
            StringBuilder sbUnCode = new StringBuilder();

            if (this.PrimaryFieldValueList != null)
            {
                // Builds a filter such as [Code]in('A','O''B'). Doubling quotes keeps a value with
                // an apostrophe as one literal, and Distinct drops repeated codes first.
                string selectStr = string.Format("[{0}]in('{1}') ", this.PrimaryFieldName,
                   string.Join("','", this.PrimaryFieldValueList.Distinct()
                       .Select(v => v == null ? v : v.Replace("'", "''")).ToArray()));
                odataview.RowFilter = selectStr;
                // Gives the distinct primary-field values among the matching rows.
                DataTable oDataTable = odataview.ToTable(true, this.PrimaryFieldName);
                foreach (DataRow odataRow in oDataTable.Rows)
                {
                    // Remove drops one occurrence per call, so the loop clears every copy of a
                    // found code.
                    while (this.PrimaryFieldValueList.Remove(odataRow[0].ToString())) { }
                }

                if (this.PrimaryFieldValueList.Count > 0)
                {
                    sbUnCode.AppendFormat(" 输入的记录【{0}】{1}不存在！", "Code'", this.CurrectCode);
                    sbUnCode.AppendLine();

                    foreach (string oCode in this.PrimaryFieldValueList)
                    {
                        sbUnCode.Append(oCode + "\r\n");
                    }
                    sbUnCode.AppendLine();
                    // The message is built either way but shown only when SuccessAfterMessage is
                    // true.
                    if (SuccessAfterMessage)
                        Cls_Msg.ShowWarningMsg(sbUnCode.ToString());
                }
            }
            // The base class runs whether or not any codes were missing.
            base.OnReadMultiInput(args);
        }
    }
}
