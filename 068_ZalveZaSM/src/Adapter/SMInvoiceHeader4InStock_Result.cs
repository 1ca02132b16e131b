/*
 * Sets up the result grid's columns after they are built and holds the edit checks for its
 * receiving fields. OnGridColumnBuilt swaps in progress cells for the progress columns, which
 * grdMain_CellFormatting then configures. It also shows or hides columns by a config value and by
 * user permissions. grdMain_CellValueChanged makes the three in-stock status checkboxes act as one
 * choice and ticks the row on edits. It also rejects a quantity that would bring the received
 * total below zero. IsIFParInStockResult is set on each new data source and decides during
 * formatting whether all rows are greyed.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 
    /// </summary>
    public partial class SMInvoiceHeader4InStock_Result : ItemAttribQueryPage_PermResult
    {
        bool bPartInStockResult = false;
        /// <summary>
        /// Set to the opposite of the customer list view's IsAllBill each time the grid gets data.
        /// False makes grdMain_CellFormatting grey and lock every cell except Z_Select.
        /// </summary>
        internal bool IsIFParInStockResult
        {
            get { return bPartInStockResult; }
            set { bPartInStockResult = value; }
        }

        #region 其它
        /// <summary>
        /// Set to true at the end of OnGridSetDataSource.
        /// </summary>
        private bool bIsSetRowCanEdit = false;

        protected override void OnGridColumnBuilt()
        {
            // The base builds the columns first; the templates and visibility set here change them
            // afterwards.
            base.OnGridColumnBuilt();

            // Each progress column gets a TSDataGridViewProcessCell template, so formatting and
            // painting can cast its cells. A column absent from the layout is skipped.
            if (grdMain.Columns.Contains("InStockProcess"))
            {
                grdMain.Columns["InStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("OutStockProcess"))
            {
                grdMain.Columns["OutStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("RequireProcess"))
            {
                grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("GathingStatusProcess"))
            {
                grdMain.Columns["GathingStatusProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("AllowProduceTime2"))//欠料交期未到
            {
                // AllowProduceTime2 stays visible only for users with PMC manager permission.
                if (!ApplicationPermission.App_PMCManager)
                {
                    grdMain.Columns["AllowProduceTime2"].Visible = false;
                }
            }
            if (grdMain.Columns.Contains("FinishPercent"))
            {
                grdMain.Columns["FinishPercent"].CellTemplate = new TSDataGridViewProcessCell();
            }

            // A non-zero SMInvoiceDetailInOutStockType setting shows the quantity columns and
            // hides the three status checkboxes; zero does the reverse.
            long AllowModifyInStockedQty = 0;
            //表体
            ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailInOutStockType", ref AllowModifyInStockedQty);

            int columnIndex;
            int columnCount = grdMain.Columns.Count;

            for (columnIndex = 0; columnIndex < columnCount; columnIndex++)
            {
                // Only TSDataGridViewTextBoxColumn columns are checked; columns of any other type
                // keep the visibility they already have.
                DataGridViewColumn column = grdMain.Columns[columnIndex] as ZalveZa.UIControl.TSDataGridViewTextBoxColumn;
                if (column == null)
                {
                    continue;
                }

                string sPropName = (string)column.DataPropertyName;
                switch (sPropName)
                {
                    case "IsUnInStock":
                    case "IsPartInStock":
                    case "IsInStocked":
                        if (AllowModifyInStockedQty != 0)
                        {
                            column.Visible = false;
                        }
                        else
                        {
                            column.Visible = true;
                        }
                        break;
                    case "CurrentInStockedQty"://本次入库数
                    case "InStockedQty":
                    case "SNQty":
                    case "NoInStockedQty":
                        if (AllowModifyInStockedQty != 0)
                        {
                            column.Visible = true;
                        }
                        else
                        {
                            column.Visible = false;
                        }
                        break;
                    // SN managers lose ButtonAction and other users lose NewButtonAction. Neither
                    // case makes a column visible, so the remaining column keeps its earlier
                    // visibility.
                    case "ButtonAction":
                        {
                            if (ApplicationPermission.App_SNManager)
                            {
                                column.Visible = false;
                            }
                            break;
                        }
                    case "NewButtonAction":
                        {
                            if (!ApplicationPermission.App_SNManager)
                            {
                                column.Visible = false;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 现在当前单元格时，判断是否有值被改变（以作相应的处理）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The handler unsubscribes while it writes to other cells, so those writes do not
                // call it again. The finally block subscribes it again on every path, including
                // the early returns.
                grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);

                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                string currentName = (string)grdMain.Columns[e.ColumnIndex].Name;

                // The three status columns behave like radio buttons: the edited one is set true,
                // the other two false, and the row is ticked in Z_Select.
                if (currentName == "IsUnInStock")
                {
                    grdMain["IsUnInStock", e.RowIndex].Value = true;
                    grdMain["IsPartInStock", e.RowIndex].Value = false;
                    grdMain["IsInStocked", e.RowIndex].Value = false;
                    grdMain["Z_Select", e.RowIndex].Value = true;
                }
                else if (currentName == "IsPartInStock")//部分入库
                {
                    grdMain["IsUnInStock", e.RowIndex].Value = false;
                    grdMain["IsPartInStock", e.RowIndex].Value = true;
                    grdMain["IsInStocked", e.RowIndex].Value = false;
                    grdMain["Z_Select", e.RowIndex].Value = true;
                }
                else if (currentName == "IsInStocked")
                {
                    grdMain["IsUnInStock", e.RowIndex].Value = false;
                    grdMain["IsPartInStock", e.RowIndex].Value = false;
                    grdMain["IsInStocked", e.RowIndex].Value = true;
                    grdMain["Z_Select", e.RowIndex].Value = true;
                }
                else if (currentName == "CurrentInStockedQty")//本次入库数
                {
                    grdMain["Z_Select", e.RowIndex].Value = true;

                    // Blank or null quantities count as 0. With current -5 and already received 3
                    // the sum is -2, so an error is shown, the entry is cleared and the row is
                    // unticked.
                    decimal InStockedQty = (grdMain["CurrentInStockedQty", e.RowIndex].Value == DBNull.Value) || (grdMain["CurrentInStockedQty", e.RowIndex].Value.ToString().TrimEnd() == "")
                                                    ? 0
                                                    : Convert.ToDecimal(grdMain["CurrentInStockedQty", e.RowIndex].Value.ToString().TrimEnd());
                    decimal InStockedQty1 = (grdMain["InStockedQty", e.RowIndex].Value == DBNull.Value) || (grdMain["InStockedQty", e.RowIndex].Value.ToString().TrimEnd() == "")
                                    ? 0
                                    : Convert.ToDecimal(grdMain["InStockedQty", e.RowIndex].Value.ToString().TrimEnd());
                    if ((InStockedQty + InStockedQty1) < 0)
                    {
                        WinFunction.ShowErrorMessage("本次入库数与已入库数的和不能少于0，请重新输入！");
                        grdMain["CurrentInStockedQty", e.RowIndex].Value = DBNull.Value;
                        grdMain["Z_Select", e.RowIndex].Value = false;
                        return;
                    }
                }

                #region(选中行)

                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    string sValue = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    // A ticked row whose InvoiceNo is null or converts to 0 is unticked again, so
                    // only rows with an invoice stay selected.
                    if (sValue == "Z_Select")
                    {
                        if (grdMain["InvoiceNo", e.RowIndex].Value != DBNull.Value)
                        {
                            long InvoiceNoValue = (grdMain["InvoiceNo", e.RowIndex].Value != DBNull.Value) ? Convert.ToInt64(grdMain["InvoiceNo", e.RowIndex].Value) : 0;
                            int IntSelectValue = (grdMain["Z_Select", e.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToInt16(grdMain["Z_Select", e.RowIndex].Value);

                            if (IntSelectValue == 1 && InvoiceNoValue == 0)
                            {
                                grdMain["Z_Select", e.RowIndex].Value = 0;
                            }
                        }
                        else
                        {
                            grdMain["Z_Select", e.RowIndex].Value = 0;
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }

        #endregion

        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = grdMain.CurrentCell;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
