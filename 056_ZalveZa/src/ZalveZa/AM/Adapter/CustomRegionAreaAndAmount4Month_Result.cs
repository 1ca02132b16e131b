/*
 * Rebuilds a grid's column configuration so one source field shows as one column per calendar
 * month plus a total column. BuildMonthColumns clears earlier generated columns and renumbers the
 * display order. It then clones the field's config row for each month and moves the original row
 * to the end as the total. It also records the field in currentFieldName, which OnGridColumnBuilt
 * reads to pick between DoorComputePriceQty and TotalAmountReal.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZalveZa.Adapter;

namespace ZalveZa.AM.Adapter
{
    public partial class CustomRegionAreaAndAmount4Month_Result : AdapterResultGrid
    {
        /// <summary>
        /// Set only by BuildMonthColumns; while still null, OnGridColumnBuilt treats the field as
        /// not DoorComputePriceQty.
        /// </summary>
        private string currentFieldName;

        protected override void OnChangeStatusByParent(global::ZalveZa.Presentation.ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);
        }

        /// <summary>
        /// 创建列
        /// </summary>
        internal void BuildMonthColumns(DateTime DateFrom, DateTime DateTo, string FieldName)
        {
            DataRow newRow;
            DataRow[] row = null;

            currentFieldName = FieldName;

            DataTable _Table = (DataTable)ResultConfigTable;

            #region 清除已生成的月份列
            // In a DataTable filter the underscore is a literal, so this selects every config row
            // whose FieldName contains one, including the month columns added by an earlier call.
            row = _Table.Select("FieldName like '%_%'");
            DataRow[] deleteRows = row;

            for (int i = 0; i < deleteRows.Length; i++)
                deleteRows[i].Delete();

            // Deleted rows drop out of the default view, so the remaining rows are renumbered 0,
            // 1, 2 and so on, visible ones first, with no gaps.
            _Table.DefaultView.Sort = "Visible desc, ShowSeq";
            int j = 0;

            foreach (DataRowView v in _Table.DefaultView)
                v["ShowSeq"] = j++;
            _Table.AcceptChanges();
            #endregion

            // An inverted range stops here: no month columns are added and the source row is left
            // as it was.
            if (DateTo < DateFrom) return;

            string[] Columns = new string[] { FieldName };

            // Both ends are cut back to the first of the month, so the day parts of DateFrom and
            // DateTo play no part in the comparison.
            DateTime CurrentCompareT = new DateTime(DateFrom.Year, DateFrom.Month, 1);
            DateTime LastCompareT = new DateTime(DateTo.Year, DateTo.Month, 1);

            #region 最大ShowSeq
            object objMaxShowSeq = _Table.Compute("max(ShowSeq)", "Visible=1");
            // New columns are numbered after the highest visible ShowSeq; with no visible rows
            // they start after 0.
            int MaxShowSeq = (objMaxShowSeq == null || objMaxShowSeq == DBNull.Value) ? 0 : Convert.ToInt32(objMaxShowSeq);
            #endregion

            int ShowSeq = MaxShowSeq;
            List<DataRow> templateRows = new List<DataRow>();
            int Width = 80;
            bool isFirstMonth = true;
            string TmpCol;

            #region 当前列
            while (true)
            {
                for (int i = 0; i < Columns.Length; i++)
                {
                    TmpCol = Columns[i];

                    row = _Table.Select(string.Format("FieldName = '{0}'", TmpCol));
                    if ((row.Length) == 0) continue;

                    // The source row is kept only once, for the first month, so that it can later
                    // become the single total column.
                    if (isFirstMonth) templateRows.Add(row[0]);

                    newRow = _Table.NewRow();
                    newRow.ItemArray = row[0].ItemArray;
                    newRow["FieldName"] = string.Format(TmpCol + "_{0}{1}", CurrentCompareT.Year, CurrentCompareT.Month.ToString("00"));
                    newRow["RealFieldName"] = string.Format(TmpCol + "_{0}{1}", CurrentCompareT.Year, CurrentCompareT.Month.ToString("00"));
                    newRow["Visible"] = 1;
                    newRow["Width"] = Width;
                    newRow["ShowSeq"] = ++ShowSeq;

                    // With one field, as here, the month text becomes the caption as year, dash
                    // and two-digit month.
                    if (Columns.Length <= 1)
                    {
                        newRow["UpperHeaderText"] = string.Empty;
                        newRow["FieldCaption"] = string.Format("{0}-{1}", CurrentCompareT.Year, CurrentCompareT.Month.ToString("00"));
                    }
                    else
                        newRow["UpperHeaderText"] = string.Format("{0}-{1}", CurrentCompareT.Year, CurrentCompareT.Month.ToString("00"));

                    _Table.Rows.Add(newRow);
                }

                isFirstMonth = false;

                // The loop stops after DateTo's month. For example, a range from month 11 to month
                // 2 of the next year makes four columns.
                if (CurrentCompareT.Year == LastCompareT.Year)
                    if (CurrentCompareT.Month == LastCompareT.Month)
                        break;

                CurrentCompareT = CurrentCompareT.AddMonths(1);
            }
            #endregion

            #region 合计列
            // The original row becomes the total column: it is captioned 合计 and placed after the
            // last month.
            foreach (DataRow r in templateRows)
            {
                if (Columns.Length <= 1)
                {
                    r["UpperHeaderText"] = string.Empty;
                    r["FieldCaption"] = "合计";
                }
                else
                    r["UpperHeaderText"] = "合计";

                r["ShowSeq"] = ++ShowSeq;
            }
            #endregion

            _Table.AcceptChanges();
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            bool isDoorCompute = currentFieldName == "DoorComputePriceQty";

            if (grdMain.Columns.Contains("DoorComputePriceQty"))
            {
                grdMain.Columns["DoorComputePriceQty"].Visible =
                    isDoorCompute;
            }

            if (grdMain.Columns.Contains("TotalAmountReal"))
            {
                grdMain.Columns["TotalAmountReal"].Visible =
                    !isDoorCompute;
            }
        }
    }
}
