/*
 * Formats and drives the rows of the result grid used for receiving goods against invoices.
 * grdMain_CellFormatting colours each cell by in-stock status, modify status and closed flag. It
 * locks greyed cells except the selection column and sets display options on the progress cells
 * that OnGridColumnBuilt installs. A click on a row's button cell opens a popup receiving form
 * next to the cell. After the older form asks for a requery, childForm_TSAutoQueryEventHandler
 * re-reads that detail line from the server and either drops the row when it is fully received or
 * copies the fresh values into it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.SM.SNForm;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 
    /// </summary>
    public partial class SMInvoiceHeader4InStock_Result : ItemAttribQueryPage_PermResult
    {
        #region 表身事件

        /// <summary>
        /// When true, only rows with InStockStatus "2" are greyed and locked; when false, greying
        /// depends on IsIFParInStockResult instead.
        /// </summary>
        private bool bGrayInStockedRows = false;

        #region DataGridViewProcess性能优化

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Header cells (index -1) carry no data row and keep default formatting.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                if (grdMain.Rows.Count < e.RowIndex)
                {
                    return;
                }
                DataRowView drv = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (drv == null)
                {
                    return;
                }
                string ColumnName = grdMain.Columns[e.ColumnIndex].Name.TrimEnd();

                if (bGrayInStockedRows)
                {
                    string sInStockStatus = "";
                    if (drv["InStockStatus"] != null && drv["InStockStatus"] != DBNull.Value)
                    {
                        sInStockStatus = drv["InStockStatus"].ToString().TrimEnd();
                    }
                    // Status "2" greys the row's text and makes every cell except the Z_Select
                    // checkbox read-only, so such a row can still be ticked.
                    if (sInStockStatus == "2")
                    {
                        e.CellStyle.ForeColor = Color.Gray;
                        if (ColumnName != "Z_Select")
                        {
                            grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                        }
                    }
                }
                else if (!IsIFParInStockResult)
                {
                    // When the result is not a partial in-stock result, every row is greyed and
                    // locked the same way, whatever its status.
                    e.CellStyle.ForeColor = Color.Gray;
                    if (ColumnName != "Z_Select")
                    {
                        grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                }

                // Runs after the grey step so its colours win. A row being modified
                // (DetailModifyStatus above 0) shows red even if greyed; otherwise a closed row
                // shows light grey. Read-only flags set above stay as they are.
                if (drv["DetailModifyStatus"] != null && drv["DetailModifyStatus"] != DBNull.Value)
                {
                    short DetailModifyStatus = Convert.ToInt16(drv["DetailModifyStatus"]);
                    bool bIsClosed = drv["IsClosed"] != null && drv["IsClosed"] != DBNull.Value && Convert.ToBoolean(drv["IsClosed"]);
                    if (DetailModifyStatus > 0)
                    {
                        e.CellStyle.ForeColor = Color.Red; //修改中
                    }
                    else if (bIsClosed)
                    {
                        e.CellStyle.ForeColor = Color.LightGray; //关闭行
                    }
                }

                // FormatString "0" shows whole numbers on the progress bar; GathingStatusProcess
                // below uses two decimals instead.
                if (ColumnName.Equals("InStockProcess") || ColumnName.Equals("OutStockProcess"))
                {
                    TSDataGridViewProcessCell tsGridCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (tsGridCell != null)
                    {
                        tsGridCell.IsDisplayProcess = true;
                        tsGridCell.FormatString = "0";
                    }
                }
                if (ColumnName.Equals("RequireProcess"))
                {
                    TSDataGridViewProcessCell requireCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (requireCell != null)
                    {
                        requireCell.IsDisplayProcess = true;
                        requireCell.FormatString = "0";
                        // The handler is removed before it is added, so each cell holds one
                        // subscription however often it is formatted.
                        requireCell.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(grdMain_InStockProcessPainting);
                        requireCell.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(grdMain_InStockProcessPainting);
                    }
                }
                if (ColumnName.Equals("ButtonAction") || ColumnName.Equals("NewButtonAction"))
                {
                    // Button cells show the already-received quantity as both caption and value,
                    // rounded to a whole number, e.g. 12.6 shows as 13; a missing quantity shows
                    // 0.
                    TSDataGridViewTextBoxCell dgCell = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;

                    string sValue;//已入库数
                    if (drv["InStockedQty"] != null && drv["InStockedQty"] != DBNull.Value)
                    {
                        decimal sfValue = Convert.ToDecimal(drv["InStockedQty"]);
                        sValue = sfValue.ToString("0");
                    }
                    else { sValue = "0"; }
                    dgCell.CellButtonText = sValue;
                    dgCell.Value = sValue;
                }
                if (ColumnName.Equals("GathingStatusProcess"))
                {
                    TSDataGridViewProcessCell gathingCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (gathingCell != null)
                    {
                        gathingCell.IsDisplayProcess = true;
                        gathingCell.FormatString = "0.00";
                    }
                }
                if (ColumnName.Equals("FinishPercent"))//欠料百分比
                {
                    TSDataGridViewProcessCell finishCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    // Progress display is turned on only when the cell holds a value.
                    if (finishCell.Value != null)
                    {
                        finishCell.IsDisplayProcess = true;
                        finishCell.FormatString = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler removes itself from CellFormatting before reporting. One failure is
                // therefore shown once rather than on every repaint, and the grid keeps default
                // formatting from then on.
                this.grdMain.CellFormatting -= new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Paints the right-hand text of RequireProcess cells from the cell's two numbers, read
        /// here as need and sent. When need is larger the text is "超", the difference and "天";
        /// otherwise it is "剩", the difference and "天". With need 10 and sent 7 the text is 超3天.
        /// The int cast drops fractions, so a difference of 2.9 shows as 2.
        /// </summary>
        private void grdMain_InStockProcessPainting(object sender, TSProcessPaintArgs e)
        {
            try
            {
                decimal need = e.Number1;
                decimal sendQty = e.Number2;
                if (need > sendQty)
                {
                    e.CellProcessRightText = "超" + (int)(need - sendQty) + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + (int)(sendQty - need) + "天";
                }
            }
            catch (Exception Exp)
            {
                WinFunction.DealWithError(Exp);
            }
        }

        #endregion

        #region 刷新当前表身行

        /// <summary>
        /// Handles clicks on the button cells. A row whose InvoiceDetailID is null or not positive
        /// opens nothing.
        /// </summary>
        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string sPropName = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                int InvoiceDetailID = 0;
                if (grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                {
                    InvoiceDetailID = System.Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value);
                }
                else
                {
                    InvoiceDetailID = 0;
                }
                long lInvoiceDetailID = InvoiceDetailID;
                if (lInvoiceDetailID <= 0)
                {
                    return;
                }

                // ButtonAction opens SNInStockBill for the row. The row is also stored in the
                // form's Tag, which childForm_TSAutoQueryEventHandler reads to know which row to
                // refresh.
                if (sPropName.Equals("ButtonAction"))
                {
                    // The popup opens at the cell's right edge, level with its top: the grid's
                    // screen origin plus the cell rectangle. With the grid at screen (100, 200)
                    // and a cell at (50, 30) with width 80, the popup opens at (230, 230).
                    Point p = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                    SNInStockBill childForm = new SNInStockBill(grdMain.Rows[e.RowIndex]);
                    childForm.Tag = grdMain.Rows[e.RowIndex];
                    childForm.TSAutoQueryEventHandler += new EventHandler(childForm_TSAutoQueryEventHandler);
                    TSPopupContainer popup = new TSPopupContainer(grdMain, childForm);
                    // The form gets its popup and the grid before Show; the refresh handler below
                    // closes the popup through mPopup.
                    childForm.mPopup = popup;
                    childForm.mgrdMain = this.grdMain;
                    Rectangle r = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    popup.Show(new Point(p.X + r.X + r.Width, p.Y + r.Y));
                    childForm.FocusFirstControl();
                }
                else if (sPropName.Equals("NewButtonAction"))
                {
                    DataGridViewRow dr = grdMain.Rows[e.RowIndex];
                    List<string> sa;
                    // The row's Tag keeps one List<string> for that row. It is created on the
                    // first click and handed to every later SNInStockBillNew opened from the same
                    // row, so its contents outlive each popup.
                    if (dr.Tag != null)
                    {
                        sa = dr.Tag as List<string>;
                    }
                    else
                    {
                        sa = new List<string>();
                        dr.Tag = sa;
                    }
                    DataGridViewCell CellButton = grdMain[e.ColumnIndex, e.RowIndex];
                    Point p = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                    // The new form gets the detail ID, that list, the button cell and the row.
                    // Unlike ButtonAction, no refresh handler is attached here.
                    SNInStockBillNew childForm1 = new SNInStockBillNew(lInvoiceDetailID, sa, (TSDataGridViewTextBoxCell)CellButton, grdMain.Rows[e.RowIndex]);
                    TSPopupContainer popup1 = new TSPopupContainer(grdMain, childForm1);
                    childForm1.mPopup = popup1;
                    Rectangle r = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    popup1.Show(new Point(p.X + r.X + r.Width, p.Y + r.Y));
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Called when an SNInStockBill asks for a requery. It reads the detail line again by the
        /// InvoiceDetailID of the row held in the form's Tag; an empty result leaves the row
        /// untouched.
        /// </summary>
        void childForm_TSAutoQueryEventHandler(object sender, EventArgs e)
        {
            try
            {
                SNInStockBill s = sender as SNInStockBill;
                DataGridViewRow dr1 = s.Tag as DataGridViewRow;
                long ss = Convert.ToInt64(dr1.Cells["InvoiceDetailID"].Value);
                DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceDetailID=" + ss);

                if (dv.Count > 0)
                {
                    int bb = Convert.ToInt32(dv[0]["InStockStatus"]);

                    // Status 2 removes the row from the grid and closes its popup. Otherwise each
                    // grid column whose DataPropertyName also exists in the fresh result is
                    // overwritten with the server value, and the other columns keep their values.
                    if (bb == 2)
                    {
                        grdMain.Rows.Remove(dr1);
                        s.mPopup.Close();
                    }
                    else
                    {
                        //这里要查询服务器上的数据
                        foreach (DataGridViewColumn dc in grdMain.Columns)
                        {
                            if (!dv.Table.Columns.Contains(dc.DataPropertyName))
                            {
                                continue;
                            }
                            dr1.Cells[dc.DataPropertyName].Value = dv[0][dc.DataPropertyName];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #endregion
    }
}
