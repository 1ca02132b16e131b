/*
 * Shows formula SN values in a result grid with a totals row at the bottom, and lets the grid be
 * locked read-only. After the base class binds the data, OnGridSetDataSource adds up the non-null
 * SNValue entries and writes that sum, with the caption "合计", into the last row of the view.
 * Setting IsApproved switches grdMain between read-only and editable. The cell-formatting handler
 * gives a row the subtotal color when its caption is "合计" and its SNFieldName is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;
using System.Data;
using ZalveZa.Helper;
using ZalveZa;
using ZalveZa.Presentation;
using ZalveZa.Styles;

namespace ZalveZa.SM.Adapter
{
    public class TSSNFormula_Result : AdapterResultGrid
    {
        public TSSNFormula_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private bool isApproved;

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // The count is taken before any row is added, so only a view of exactly 7 rows gets a
            // new empty row appended to its table. With any other count, the total overwrites the
            // last existing row.
            int iRowCountV = dvResult.Count;
            if (iRowCountV == 7)
            {
                dvResult.Table.Rows.Add(dvResult.Table.NewRow());
            }

            if (iRowCountV > 0)
            {
                int iCount = 0;
                foreach (DataRowView drv in dvResult)
                {
                    if (drv["SNValue"] != System.DBNull.Value)
                    {
                        iCount += Convert.ToInt32(drv["SNValue"]);
                    }
                }
                dvResult[dvResult.Count - 1]["SNFieldCaption"] = "合计";
                dvResult[dvResult.Count - 1]["SNValue"] = iCount;
            }
        }

        public bool IsApproved
        {
            get
            {
                return isApproved;
            }
            set 
            {
                // The grid is set read-only before the flag is stored, so the flag always matches
                // the grid state the property last set.
                grdMain.ReadOnly = value;
                isApproved = value;
            }
        }
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (grdMain["SNFieldCaption", e.RowIndex].Value.ToString() == "合计")
                {
                    if (grdMain["SNFieldName", e.RowIndex].Value.ToString() == "")
                    {
                        e.CellStyle.BackColor = Sheet.ColorGridSubTotal;
                    }
                }
            }
            catch (Exception er)
            {
                // Any exception, including a null cell value in either column, is passed to
                // DealWithError and does not propagate out of formatting.
                WinFunction.DealWithError(er);
            }

        }

    }
}
