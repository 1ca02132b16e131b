/*
 * Result-grid adapter for serial-number formula rows. After the base binds the data, it sums the
 * SNValue column into the view's last row, captioned 合计, first appending a blank row when there
 * are exactly seven rows. A cell-formatting handler shades that total row. IsApproved keeps the
 * grid read-only while set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;

namespace ZalveZa.BD.Adapter
{
    public class TSSNFormula_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        public TSSNFormula_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Backing field for IsApproved. The setter also copies it to grdMain.ReadOnly.
        /// </summary>
        private bool _IsApproved;

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // With exactly seven rows, an empty row is added to the underlying table, and the
            // total below is then written into the view's last row.
            if (dvResult.Count == 7)
            {
                dvResult.Table.Rows.Add(dvResult.Table.NewRow());
            }
            // Sums SNValue over the view, skipping DBNull. For example, 3, 4 and an empty row give
            // 7. Convert.ToInt32 throws on values it cannot convert.
            int i = 0;
            foreach (DataRowView dr in dvResult)
            {
                if (dr["SNValue"] != DBNull.Value)
                {
                    i += Convert.ToInt32(dr["SNValue"]);
                }
            }
            // The last row becomes the total row, with caption 合计 and the sum as its SNValue.
            dvResult[dvResult.Count - 1]["SNFieldCaption"] = "合计";
            dvResult[dvResult.Count - 1]["SNValue"] = i;
        }
         private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Shades only rows captioned 合计 whose SNFieldName is empty. A null cell value
                // makes ToString throw, and the catch routes that to WinFunction.DealWithError.
                if (grdMain["SNFieldCaption", e.RowIndex].Value.ToString() == "合计")
                {
                    if (grdMain["SNFieldName", e.RowIndex].Value.ToString() == "")
                    {
                        e.CellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridSubTotal;
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        /// <summary>
        /// 是否已审核,根据是否审核设置表格只读
        /// </summary>
        public bool IsApproved
        {
            get { return _IsApproved; }
            // Setting the flag also toggles grdMain.ReadOnly, so approved results cannot be edited
            // in the grid.
            set
            {
                _IsApproved = value;
                grdMain.ReadOnly = _IsApproved;
            }
        }
    }
}
