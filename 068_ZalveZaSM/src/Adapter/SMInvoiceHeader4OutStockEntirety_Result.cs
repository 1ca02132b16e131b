/*
 * Sets up and formats the paged result grid for invoice headers, with progress columns and a
 * per-row serial-number button. After the base class builds the columns, the in-stock and
 * out-stock progress columns get progress-cell templates, and the button column is hidden without
 * serial-number permission. The cell-formatting handler needs those templates, since it casts
 * cells to progress cells and skips any that are not. The button-click handler opens a
 * serial-number page for the clicked row's invoice detail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.IUI;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.AppShop;
using ZalveZa.Styles;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceHeader4OutStockEntirety_Result : ZalveZa.Adapter.ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4OutStockEntirety_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Cells are matched by the column's bound field name, not its display name, so
                // each branch only touches the column bound to that field.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("InStockProcess"))
                {
                    TSDataGridViewProcessCell cell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        cell.IsDisplayProcess = true;
                        // The format "0" shows the progress value with no decimal places.
                        cell.FormatString = "0";
                    }
                }

                else if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("OutStockProcess"))
                {
                    TSDataGridViewProcessCell cell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        cell.IsDisplayProcess = true;
                        cell.FormatString = "0";
                    }
                }
                else if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ButtonAction"))
                {
                    TSDataGridViewTextBoxCell CellinStock = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                    // Null quantities show as "0"; otherwise the value is parsed as a decimal and
                    // printed with no decimals, so 12.000 becomes "12".
                    string strStockQty = grdMain["OutStockedQty", e.RowIndex].Value == DBNull.Value ? "0" : Convert.ToDecimal(grdMain["OutStockedQty", e.RowIndex].Value.ToString()).ToString("0");
                    CellinStock.CellButtonText = strStockQty;
                    // The displayed value is set to the same text so the cell's contents match its
                    // button caption.
                    e.Value = strStockQty;

                }
                // This runs for every formatted cell, not just the three special columns, so any
                // editable cell gets the subtotal background colour.
                if (!grdMain[e.ColumnIndex, e.RowIndex].ReadOnly)
                {
                    e.CellStyle.BackColor = Sheet.ColorGridSubTotal;
                }
                #region 校验错误异常
            }
            catch (Exception ex)
            {
                // Any error during formatting is passed to the shared error handler, so it does
                // not escape from the formatting event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            #endregion
        }

        #region 查看序列号事件
        /// <summary>
        /// 查看序列号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The check repeats the permission test that hides this column, so a click does
                // nothing when serial-number management is not allowed.
                if (ApplicationPermission.App_SNManager)
                {
                    // Reads the clicked row's invoice detail ID as text; the opened page gets it
                    // as a parameter, along with a fixed serial-number status filter.
                    string strInvoiceDetailIDStr = grdMain["InvoiceDetailID", e.RowIndex].Value.ToString();
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("37005",
                        "_BizObjID", "10142", "InvoiceDetailIDStr", strInvoiceDetailIDStr, "CustomCriteria", "SNOuStockStatus=3 and SNStatus=4"));
                }
            }
            catch (Exception error)
            {
                ZalveZa.Helper.WinFunction.DealWithError(error);
            }
        }
        #endregion

        protected override void OnGridColumnBuilt()
        {
            // The base call must run first, because it creates the columns that the code below
            // looks up by name.
            base.OnGridColumnBuilt();

            #region 处理进度列
            // Each column is checked with Contains first, so result sets that lack these columns
            // are left unchanged.
            if (grdMain.Columns.Contains("InStockProcess"))
            {
                grdMain.Columns["InStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("OutStockProcess"))
            {
                grdMain.Columns["OutStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            #endregion
            if (!ZalveZa.AppShop.ApplicationPermission.App_SNManager && grdMain.Columns.Contains("ButtonAction"))
            {
                grdMain.Columns["ButtonAction"].Visible = false;
            }

        }
    }
}
