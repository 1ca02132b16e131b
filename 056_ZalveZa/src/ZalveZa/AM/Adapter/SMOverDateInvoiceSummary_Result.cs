/*
 * Adds a total row under the bound result grid. After the base binds the data, a blank row is
 * appended to the view's table and filled with the label "合计" and the sum of InvoiceQty. A
 * cell-formatting handler gives any row with that label the total background colour.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Styles;

namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 功能：未开发票预收统计表结果集
    /// 开发时间：2019-7-16
    /// </summary>
    public partial class SMOverDateInvoiceSummary_Result : AdapterResultGrid
    {
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // The count is taken before the blank row is added, so an empty result gets no total
            // row.
            int iRowsCount = dvResult.Count;
            if (iRowsCount > 0)
            {
                dvResult.Table.Rows.Add(dvResult.Table.NewRow());
            }

            //增加合计
            if (iRowsCount > 0)
            {
                int iInvoiceQty = 0;
                // The newly added row has a DBNull InvoiceQty and is skipped, so only data rows
                // are summed. For example, quantities 3, 5 and null give 8.
                foreach (DataRowView drv in dvResult)
                {
                    if (drv["InvoiceQty"] != DBNull.Value)
                    {
                        iInvoiceQty = iInvoiceQty + Convert.ToInt32(drv["InvoiceQty"]);
                    }
                }

                 // The label and the sum go into the last row of the view, which the code takes to
                 // be the row added above.
                 dvResult[dvResult.Count - 1]["ItemNCodeName"] = "合计";
                 dvResult[dvResult.Count - 1]["InvoiceQty"] = iInvoiceQty;
            }
        }
        private void grdMain_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                //如果当前行的列的值为合计,设置颜色
                if (grdMain["ItemNCodeName", e.RowIndex].Value.ToString() == "合计")
                {
                    e.CellStyle.BackColor = Sheet.ColorGridTotal;
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
    }
}
