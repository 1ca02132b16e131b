/*
 * Splits one amount column of a grid's column configuration table into one column per calendar
 * month of a chosen range. Each call first strips month columns from an earlier call and renumbers
 * display order, so calls can repeat with new ranges. Month rows are cloned from the amount
 * column's row, appended after the last visible column, and that row is then moved behind them as
 * the total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;


namespace ResultGridViews
{
    partial class ColumnLayoutGrid : AdapterResultGrid
    {


        protected override void OnChangeStatusByParent(ZalveZa.Presentation.ChangeStatusByParentEventArgs e)
        {
            base.OnChangeStatusByParent(e);
        }
        protected override void OnGridSetDataSource(DataView e, int leftFroszeCount, int frontFroszeCount, List<DataColumn> columnList)
        {
            base.OnGridSetDataSource(e, leftFroszeCount, frontFroszeCount, columnList);
        }


        internal void ConfigureMonthColumns(DateTime startDate, DateTime endDate)
        {
            //设置新增加列的GRID表头
            var dt = this.ResultConfigTable;

            // Remove the month columns added by an earlier call
            foreach (DataRow row in dt.Select().Where(r => System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(r["FieldName"]), "^OriginalInvoiceAmount_[0-9]{6}$")).ToList())
            {
                // Delete only marks rows, and the AcceptChanges call below removes them from the
                // table.
                row.Delete();
            }

            var view = dt.DefaultView;
            // Visible rows sort first, so renumbering from 0 keeps visible columns ahead of hidden
            // ones.
            view.Sort = "Visible desc, ShowSeq";

            int i1 = 0;
            foreach (DataRowView view1 in view)
            {
                view1["ShowSeq"] = i1++;
            }
            dt.AcceptChanges();

            // The full dates are compared, so an end date earlier in the same month still adds no
            // columns, but stale month columns are already gone.
            if (endDate < startDate)
            {
                return;
            }

            var cols = new string[] { "OriginalInvoiceAmount" };
            var startDate1 = new DateTime(startDate.Year, startDate.Month, 1);
            var endDate1 = new DateTime(endDate.Year, endDate.Month, 1);

            var maxSeq = dt.Compute("max(ShowSeq)", "Visible=1");
            // If no column is visible, numbering starts at 0, so the first month column gets 1.
            int showSeq = (maxSeq == System.DBNull.Value || maxSeq == null) ? 0 : Convert.ToInt32(maxSeq);
            var totalRows = new List<DataRow>();
            var width = 80;
            var isFirstMonth = true;

            while (true)
            {
                foreach (string col in cols)
                {
                    // If the amount column is not configured, no month column is added and no
                    // total row is moved.
                    var row = dt.Select(string.Format("FieldName = '{0}'", col));
                    if (row.Length == 0)
                    {
                        continue;
                    }
                    // Each source row is collected only on the first month, so it is renumbered
                    // once as the total.
                    if (isFirstMonth)
                    {
                        totalRows.Add(row[0]);
                    }

                    var newRow1 = dt.NewRow();
                    // The clone inherits every setting of the source row before the month-specific
                    // values overwrite it.
                    newRow1.ItemArray = row[0].ItemArray;

                    newRow1["FieldName"] = string.Format(col + "_{0}{1}", startDate1.Year, startDate1.Month.ToString("00"));
                    newRow1["RealFieldName"] = string.Format(col + "_{0}{1}", startDate1.Year, startDate1.Month.ToString("00"));
                    newRow1["Visible"] = 1;
                    newRow1["Width"] = width;
                    newRow1["ShowSeq"] = ++showSeq;

                    // cols holds one name, so the else branch runs and the month becomes the
                    // caption itself.
                    if (cols.Length > 1)
                    {
                        newRow1["UpperHeaderText"] = string.Format("{0}-{1}", startDate1.Year, startDate1.Month.ToString("00"));
                    }
                    else
                    {
                        newRow1["UpperHeaderText"] = string.Empty;
                        newRow1["FieldCaption"] = string.Format("{0}-{1}", startDate1.Year, startDate1.Month.ToString("00"));
                    }
                    dt.Rows.Add(newRow1);
                }

                // The loop ends after adding the end month; a range from November to the next
                // January yields suffixes for November, December and January.
                if (startDate1.Year == endDate1.Year && startDate1.Month == endDate1.Month)
                {
                    break;
                }
                startDate1 = startDate1.AddMonths(1);
                isFirstMonth = false;
            }

            // The original columns are shown after the month columns as totals
            foreach (DataRow row in totalRows)
            {
                if (cols.Length > 1)
                {
                    row["UpperHeaderText"] = "合计";
                }
                else
                {
                    row["UpperHeaderText"] = string.Empty;
                    row["FieldCaption"] = "合计";
                }
                row["ShowSeq"] = ++showSeq;
            }
            dt.AcceptChanges();
        }
    }
}
