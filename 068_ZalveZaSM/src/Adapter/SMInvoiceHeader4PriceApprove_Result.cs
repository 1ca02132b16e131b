/*
 * Drives the result side of a price-approval invoice header screen. Each time a query result is
 * bound, the rows are copied into a customer list view, and the list view's IsAllBill decides
 * whether grid cells are locked. A filter chosen in the list view re-runs the query through the
 * Presentation, passing a criteria string that lasts for that one query. Cell formatting greys,
 * reddens or dims rows and turns the RequireProcess column into progress cells that show days over
 * or remaining. Double-clicking a row opens that invoice in a dialog, with the list of all
 * distinct invoice numbers in the grid for paging, then reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4PriceApprove_Result : SMInvoiceHeaderDoorCommon_Result
    {
        /// <summary>
        /// When false, CellFormatting makes every column except Z_Select read-only and draws it
        /// dark grey; OnGridSetDataSource sets it after every bind.
        /// </summary>
        private bool _isLeaveTab = false;

        /// <summary>
        /// An empty value means no override, so CustomerListViewCriteria returns the list view's
        /// current filter instead.
        /// </summary>
        private string _CustomerListViewCriteria = "";

        internal bool IsLeaveTab
        {
            get { return this._isLeaveTab; }
            set { this._isLeaveTab = value; }
        }

        private void customerListView_QueryFilterEvent(object sender, Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                // Set before PerformQuery so the query reads this event's filter through
                // CustomerListViewCriteria.
                this.CustomerListViewCriteria = e.CirterialFilterString;
                ((SMInvoiceHeader4PriceApprove_Query)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // Cleared once the query has run, so the value from this event is used for one
                // query only and the list view's own filter is read again.
                this.CustomerListViewCriteria = "";
            }
        }

        public string CustomerListViewCriteria
        {
            get 
            {
                // Only an exact empty string falls back to the list view; a null value is returned
                // as null.
                if (this._CustomerListViewCriteria == "") 
                {
                    return (string)this.customerListView.CriterialFilterString;
                }
                return this._CustomerListViewCriteria;
            }
            set { this._CustomerListViewCriteria = value; }
        }

        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                object columnMappingName = this.grdMain.CurrentCell;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Header cells have index -1 and are left unformatted.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                string columnMappingName = grdMain.Columns[e.ColumnIndex].Name.TrimEnd(new char[0]);

                if (!this._isLeaveTab)
                {
                    if (columnMappingName != "Z_Select")
                    {
                        grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                    e.CellStyle.ForeColor = Color.DarkGray;
                }

                // Row colours apply in order: dark grey from the lock, then red if
                // DetailModifyStatus is above zero, otherwise light grey if IsClosed is true;
                // IsClosed is not read when DetailModifyStatus is DBNull.
                if (this.grdMain["DetailModifyStatus", e.RowIndex].Value != DBNull.Value)
                {
                    System.Int16 modifyStatus = Convert.ToInt16(this.grdMain["DetailModifyStatus", e.RowIndex].Value);
                    System.Boolean isClose = this.grdMain["IsClosed", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(this.grdMain["IsClosed", e.RowIndex].Value);
                    if (modifyStatus > 0)
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    else if (isClose)
                    {
                        e.CellStyle.ForeColor = Color.LightGray;
                    }
                }

                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("RequireProcess"))//进度条
                {
                    // The cast succeeds for rows built from the template that OnGridColumnBuilt
                    // sets on this column.
                    TSDataGridViewProcessCell testDataGridViewButton = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (testDataGridViewButton != null)
                    {
                        testDataGridViewButton.IsDisplayProcess = true;
                        testDataGridViewButton.FormatString = "0";
                        // Formatting fires many times per cell, so the handler is removed before
                        // it is added to keep exactly one subscription.
                        testDataGridViewButton.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(testDataGridViewButton_TSProcessPainting);
                        testDataGridViewButton.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(testDataGridViewButton_TSProcessPainting);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                //取订单号
                string recordKeyValue = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd(new char[0]);
                // Rows without an invoice number open nothing.
                if (recordKeyValue == "")
                {
                    return;
                }

                PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");//适用于打开视图

                string keyValueSeq = "";
                int keyValueSeqIndex = 0;
                List<string> lstInvoiceNo = new List<string>();
                int seq = 0;
                // Builds a comma-separated list of distinct non-empty invoice numbers in grid
                // order and the position of the clicked one. For example, rows A, B, A, C with C
                // clicked give "A,B,C" and index 2.
                for (int i = 0; i < this.grdMain.Rows.Count; i++)
                {
                    string invoiceNo = grdMain["InvoiceNo", i].Value.ToString().TrimEnd(new char[0]);
                    if (invoiceNo == "" || lstInvoiceNo.Contains(invoiceNo))
                    {
                        continue;
                    }

                    lstInvoiceNo.Add(invoiceNo);
                    if (keyValueSeq != "")
                    {
                        keyValueSeq = keyValueSeq + ",";
                    }
                    keyValueSeq = keyValueSeq + invoiceNo;
                    if (recordKeyValue.Equals(invoiceNo))
                    {
                        // Uses seq, the position among distinct numbers, not the grid row index i,
                        // so repeated rows do not shift it.
                        keyValueSeqIndex = seq;
                    }
                    seq++;
                }

                string preferenceBill = grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd(new char[0]);
                string bizObjID = "10000";
                string billVersion = grdMain["BillVersionDone1", e.RowIndex].Value.ToString().TrimEnd(new char[0]);

                string moduleLog = "";
                // _ModuleLog is passed on only if the page parameters contain it; otherwise an
                // empty value is sent.
                if (((Dictionary<string, string>)(this.PageParms)).ContainsKey("_ModuleLog"))
                {
                    moduleLog = ((Dictionary<string, string>)(this.PageParms))["_ModuleLog"];
                }

                var _page = RequestPage.GetPageByURL("30002?_BizObjID=" + bizObjID + "&_PKeyValue=" + recordKeyValue 
                    + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + keyValueSeq + "&_PKeyValueSeqIndex=" + keyValueSeqIndex.ToString() 
                    + "&PreferenceBill=" + preferenceBill + "&_ModuleLog=" + moduleLog);
                RequestPage.ShowDialogPage(_page);

                // Runs after the dialog returns, so the grid is reloaded after the invoice was
                // viewed or edited.
                this.Presentation.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 进度条流动
        /// </summary>
        private void testDataGridViewButton_TSProcessPainting(object sender, TSProcessPaintArgs args)
        {
            try
            {
                // Number1 above Number2 gives the overdue text, otherwise the remaining text. For
                // example, 10 and 7 give "超3天", and 5 and 8 give "剩3天". Equal values give "剩0天".
                // The int cast truncates, so a difference of 2.7 shows as 2.
                decimal agreedDate = args.Number1;
                decimal toEndDate = 0;
                if (args.Number1 > args.Number2)
                {
                    toEndDate = args.Number2;
                    args.CellProcessRightText = "超" + (int)(agreedDate - toEndDate) + "天";
                }
                else
                {
                    toEndDate = args.Number2;
                    args.CellProcessRightText = "剩" + (int)(toEndDate - agreedDate) + "天";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // Swapping the template makes cells in this column progress cells, which
            // CellFormatting and the painting handler then configure.
            if (this.grdMain.Columns.Contains("RequireProcess"))
            {
                this.grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // The list view is rebuilt from the full bound result each time, so its customers
            // match the current query.
            this.customerListView.CustomerInfo = dvResult.ToTable();
            this.customerListView.BuildListView();
            // Cell locking in CellFormatting follows the inverse of the list view's IsAllBill.
            this.IsLeaveTab = !this.customerListView.IsAllBill;
        }
    }
}
