/*
 * Formats and post-processes the result grid. When data is set, OnGridSetDataSource blanks the
 * dates on rows whose AccountBillType is in a fixed set of codes. When BizObjID is 11100, it also
 * sums payment columns from type 99 and 100 rows and appends a totals row, then runs the base
 * handling again. grdMain_CellFormatting colours row backgrounds using the same AccountBillType
 * codes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using CYSAREX.Framework.Adapter.PublicDefine;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.AM.Adapter
{
    public class RPCurrentAccount4Supplier_Result : AdapterResultGrid
    {
        public RPCurrentAccount4Supplier_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// AccountBillType is read from the row being formatted, not from the cell, so every cell
        /// in a row gets the same background. Codes outside the listed cases keep the style the
        /// grid supplied. Header cells (RowIndex -1) are skipped, and any exception goes to
        /// WinFunction.DealWithError.
        /// </summary>
        private void grdMain_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    string strAccountBillType = grdMain["AccountBillType", e.RowIndex].Value.ToString();
                    DataGridViewCellStyle style = e.CellStyle;
                    switch (strAccountBillType)
                    {
                        case "73":
                        case "74":
                        case "80":
                        case "81":
                        case "82":
                        case "71":
                        case "72":
                            style.BackColor = Color.FromArgb(255, 248, 237, 170);
                            break;
                        case "0":
                        case "-4":
                        case "-3":
                            style.BackColor = Color.White;
                            break;
                        case "99":
                        case "100":
                            style.BackColor = Color.FromArgb(255, 238, 214, 56);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            } 
        }
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
           
            // The base handling runs here on the incoming view, and again at the end once the
            // totals row has been added to the table.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            decimal OriginalShouldPayment = 0, OriginalRealPayment = 0, AdvancePayment = 0, OriginalAmount4Discount = 0,OriginalEndDateShouldPayment=0;
            foreach (DataRowView drv in dvResult)
            {
                // The codes are compared as strings, so a DBNull type gives an empty string and
                // matches none of them. On matching rows, BillDate and ApproveTime are cleared on
                // the underlying row.
                if (drv["AccountBillType"].ToString().Equals("-3") || drv["AccountBillType"].ToString().Equals("-4") || drv["AccountBillType"].ToString().Equals("0") || drv["AccountBillType"].ToString().Equals("99") || drv["AccountBillType"].ToString().Equals("100"))
                {
                    drv["BillDate"] = DBNull.Value;  
                    drv["ApproveTime"] = DBNull.Value; 
                }
                // Type 99 rows feed four running totals, and type 100 rows feed
                // OriginalEndDateShouldPayment. DBNull amounts count as zero: two type 99 rows
                // with OriginalShouldPayment 100 and DBNull give 100.
                if (drv["AccountBillType"] != DBNull.Value && Convert.ToInt32(drv["AccountBillType"]) == 99 && this.BizObjID == 11100)
                {
                    OriginalShouldPayment += drv["OriginalShouldPayment"] != DBNull.Value ? Convert.ToDecimal(drv["OriginalShouldPayment"]) : decimal.Zero;
                    OriginalRealPayment += drv["OriginalRealPayment"] != DBNull.Value ? Convert.ToDecimal(drv["OriginalRealPayment"]) : decimal.Zero;
                    AdvancePayment += drv["AdvancePayment"] != DBNull.Value ? Convert.ToDecimal(drv["AdvancePayment"]) : decimal.Zero;
                    OriginalAmount4Discount += drv["OriginalAmount4Discount"] != DBNull.Value ? Convert.ToDecimal(drv["OriginalAmount4Discount"]) : decimal.Zero; 
                }
                if (drv["AccountBillType"] != DBNull.Value && Convert.ToInt32(drv["AccountBillType"]) == 100 && this.BizObjID == 11100)
                {
                    OriginalEndDateShouldPayment += drv["OriginalEndDateShouldPayment"] != DBNull.Value ? Convert.ToDecimal(drv["OriginalEndDateShouldPayment"]) : decimal.Zero;
                } 
            } 
            // A new row is created on every call but added to the table only when BizObjID is
            // 11100; otherwise it is dropped.
            DataRow drw = dvResult.Table.NewRow();
            if (BizObjID == 11100)
            {
                drw["SupplierNCodeName"] = "合计";
                drw["OriginalShouldPayment"] = OriginalShouldPayment;
                drw["OriginalRealPayment"] = OriginalRealPayment;
                drw["AdvancePayment"] = AdvancePayment;
                drw["OriginalAmount4Discount"] = OriginalAmount4Discount;
                drw["OriginalEndDateShouldPayment"] = OriginalEndDateShouldPayment;
                dvResult.Table.Rows.Add(drw);
                // AcceptChanges commits both the appended row and the date fields cleared above,
                // so none of them stays marked as added or modified.
                dvResult.Table.AcceptChanges();
            }
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

    }
}
