/*
 * Drives a result grid of invoice detail rows being prepared for outbound stock. It tracks which
 * rows are selected and which serial numbers each row will ship, and saves edits to address, bill
 * code and outbound notes through ClientExcuteSQL. Each row's Tag holds a List<string> of serial
 * numbers: the popup opened from the ButtonAction cell fills it, the IsPlanOutStockAll branch of
 * CellValueChanged fills or clears it, and GetPlanOutStockSN later gathers it from the selected
 * rows. Ticking Z_Select sets IsPlanOutStockAll, which in turn loads or clears that list; handlers
 * detach CellValueChanged around their own writes so the chain stops there. Address and bill code
 * saves run on worker threads that share one lock and read cells back through the UI thread, while
 * OnGridSetDataSource sets the edit mode that CellFormatting applies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.SM.Presentation;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.SM.Controls;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using System.Drawing;
using ZalveZa.Styles;
using System.Threading;
using ZalveZa.SM.SNForm;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStockFact_Result : ZalveZa.Adapter.ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4OutStockFact_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 页面事件

        /// <summary>
        /// Pushes the customer list view's filter into the query presentation and reruns the query;
        /// any error is reported through DealWithError instead of being thrown back to the list
        /// view.
        /// </summary>
        private void adapterResultGrid_CriteriaQuery(object sender, Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                //设置专用Pernel的有效条件
                ((SMInvoiceHeader4OutStockFact_Query)this.Presentation).CustomerCriterial = e.CirterialFilterString;

                CustomerListViewCriteria = e.CirterialFilterString;
                // This second assignment replaces the event's filter with the grid's own current
                // filter string, so the property ends up holding the grid's value.
                CustomerListViewCriteria = this.adapterResultGrid.CriterialFilterString;
                ((SMInvoiceHeader4OutStockFact_Query)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Falls back to the result grid's live filter only when the stored value is exactly the
        /// empty string; a stored null is returned as null, and with no grid the empty string is
        /// returned.
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                if (_strCustomerListViewCriteria == "" && this.adapterResultGrid != null)
                {
                    return this.adapterResultGrid.CriterialFilterString;
                }
                else
                {
                return _strCustomerListViewCriteria;
            }
            }
            set { _strCustomerListViewCriteria = value; }
        }

        /// <summary>
        /// Collects the serial numbers of every ticked row that has a detail ID into lstSN. A
        /// ticked row whose Tag is still null has never had a serial list built; the user may skip
        /// that row, or refuse, which sets bolIsContinue to false and returns at once with lstSN
        /// holding only the rows read so far.
        /// </summary>
        public void GetPlanOutStockSN(out List<string> lstSN, out bool bolIsContinue)
        {
                lstSN = new List<string>();
                bolIsContinue = true;
            foreach (DataGridViewRow row in this.grdMain.Rows)
            {
                // Z_Select is compared as text, so the stored 1 written elsewhere in this class
                // matches, while a stored true, which formats as "True", does not.
                if (row.Cells["Z_Select"].Value.ToString() == "1" && row.Cells["InvoiceDetailID"].Value.ToString() != "")
                {
                    string customBrand = row.Cells["CustomBrand"].Value.ToString();
                    if (row.Tag == null)
                    {
                    // The prompt says the production order for this brand is already confirmed for
                    // shipping and asks whether to ignore the row; Yes skips it, any other answer
                    // stops the whole collection.
                    if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("生产单[" + customBrand + "]已确认发货！是否忽略该明细行？") == System.Windows.Forms.DialogResult.Yes)
                    {
                        continue;
                    }
                    bolIsContinue = false;
                    return;
                    }
                    // The Tag list is the same instance that the popup and the IsPlanOutStockAll
                    // branch edit, so this copies its current contents.
                    foreach( string sn in ( row.Tag as List<string>))
                    {
                        lstSN.Add(sn);
                    }

                }
            }
            
        }

        /// <summary>
        /// Opens the serial-number popup beside a ButtonAction cell for a row with a positive
        /// detail ID. The column is matched here by DataPropertyName, while CellValueChanged
        /// matches by Name.
        /// </summary>
        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                string columnName = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;//当前单元格所属列的名称

                long lngInvoiceHeaderID = 0;
                // DBNull maps to 0, which the next check rejects; the value is read with
                // Convert.ToInt32, so an ID above Int32.MaxValue throws and ends in DealWithError.
                lngInvoiceHeaderID = (this.grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value == DBNull.Value) ? 0 : Convert.ToInt32(this.grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value);
                if (lngInvoiceHeaderID > 0 && columnName == "ButtonAction")
                {
                    DataGridViewRow row = this.grdMain.Rows[e.RowIndex] as DataGridViewRow;
                    List<string> lstSN;
                    // The list is created on first use and kept on row.Tag, so the popup edits the
                    // same list that GetPlanOutStockSN and CellValueChanged later read.
                    if (row.Tag == null)
                    {
                        lstSN = new List<string>();
                        row.Tag = lstSN;
                    }
                    else
                    {
                        lstSN = row.Tag as List<string>;
                    }
                    DataGridViewCell cell = this.grdMain[e.ColumnIndex, e.RowIndex];
                    System.Windows.Forms.Control parentControl = this.grdMain.Parent;
                    System.Drawing.Point parentLocation = this.grdMain.Location;

                    // Converts the grid's top-left corner from its parent's coordinates to screen
                    // coordinates, which is the base for placing the popup.
                    Point point = parentControl.PointToScreen(new Point(parentLocation.X, parentLocation.Y));
                    SNOutStockAffirm frm = new SNOutStockAffirm(lngInvoiceHeaderID, lstSN, (TSDataGridViewTextBoxCell)cell, this.grdMain.Rows[e.RowIndex]);
                    // The popup's result comes back through frm_TSItemChecked, which sets
                    // IsPlanOutStockAll and Z_Select on the row.
                    frm.TSItemChecked += new SNForm.TSObjectEventHandle(frm_TSItemChecked);
                    TSPopupContainer popup = new TSPopupContainer(this.grdMain, frm);
                    frm.mPopup = popup;
                    Rectangle rec = this.grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    int intX = rec.X;
                    int intY = rec.Y;
                    // The popup opens at the cell's right edge, level with its top: with the grid
                    // at screen (100, 200) and the cell at X 300, Y 40, width 80, it shows at
                    // (480, 240).
                    popup.Show(new Point(point.X + intX + rec.Width, point.Y + intY));
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Applies the popup's result to its row: ReturnObject1 is the row and ReturnObject2 says
        /// whether all of it is planned. CellValueChanged is detached before both writes, so
        /// IsPlanOutStockAll does not reload or clear the serial list the popup just edited, and
        /// Z_Select = 1 does not copy back over IsPlanOutStockAll. The handler is attached again
        /// afterwards.
        /// </summary>
        void frm_TSItemChecked(object sender, SNForm.TSObjectEventArgs e)
        {
            try
            {
                DataGridViewRow row = e.ReturnObject1 as DataGridViewRow;
                if (Convert.ToBoolean(e.ReturnObject2) == true)
                {
                    this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                    row.Cells["IsPlanOutStockAll"].Value = 1;
                }
                else
                {
                    this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                    row.Cells["IsPlanOutStockAll"].Value = 0;
                }

                row.Cells["Z_Select"].Value = 1;
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                // Repaints the whole grid so the changed flag cells show at once.
                this.grdMain.Invalidate();

            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }



        /// <summary>
        /// Reacts to edits in a detail row, keyed on the column Name; header cells and rows with no
        /// detail ID are ignored.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                    return;
                long lngInvoiceHeaderID = grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value);
                if (lngInvoiceHeaderID == 0)
                    return;
                string columnName = this.grdMain.Columns[e.ColumnIndex].Name;
                // Copying Z_Select into IsPlanOutStockAll raises this handler again for that
                // column, so ticking a row loads its serials from the query and unticking clears
                // them.
                if (columnName == "Z_Select")
                {
                	grdMain.Rows[e.RowIndex].Cells["IsPlanOutStockAll"].Value = grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value;
                    
                }
                else if (columnName == "IsPlanOutStockAll")
                {
                    // The handler stays detached while this branch writes Z_Select and the button
                    // text. It is reattached in finally, so it comes back even when the query
                    // throws.
                    this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                    try
                    {
                        TSDataGridViewTextBoxCell cell = this.grdMain.Rows[e.RowIndex].Cells["ButtonAction"] as TSDataGridViewTextBoxCell;
                        DataGridViewRow row = this.grdMain.Rows[e.RowIndex] as DataGridViewRow;
                        List<string> lstSN;
                        if (row.Tag == null)
                        {
                            lstSN = new List<string>();
                            row.Tag = lstSN;
                        }
                        else
                        {
                            lstSN = row.Tag as List<string>;
                        }
                        // A DBNull value counts as unchecked and takes the clearing branch.
                        if (grdMain.Rows[e.RowIndex].Cells["IsPlanOutStockAll"].Value != DBNull.Value && Convert.ToBoolean(grdMain.Rows[e.RowIndex].Cells["IsPlanOutStockAll"].Value))
                        {
                            grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = 1;
                            
                            // Adds each SNCode from view query 1013300 with SNOuStockStatus 2 for
                            // this detail ID and skips codes already in the list, so serials
                            // picked in the popup are kept: a list holding A, with query rows A
                            // and B, becomes A, B and the button shows 2.
                            foreach (DataRowView rv in ClientExcuteSQL.ExecuteViewQuery(1013300,
                                    "SNOuStockStatus = 2 and InvoiceDetailID=" + lngInvoiceHeaderID))
                            {
                                if (lstSN.Contains(rv["SNCode"].ToString()))
                                    continue;
                                lstSN.Add(rv["SNCode"].ToString());
                            }

                            cell.CellButtonText = lstSN.Count.ToString();

                            this.grdMain.InvalidateRow(e.RowIndex);
                        }
                        else
                        {
                            // Clearing the shared list also empties what GetPlanOutStockSN would
                            // collect for this row.
                            lstSN.Clear();
                            cell.CellButtonText = "0";
                            this.grdMain.InvalidateRow(e.RowIndex);
                        }
                    }
                    finally
                    {
                        this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                    }
                }
                else if (columnName == "ActualAddress")
                {
                    if (grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value == DBNull.Value)
                    {
                        return;
                    }
                    // The address is saved on a worker thread so the grid stays responsive; each
                    // edit starts a new thread and overwrites the field; the saves run one at a
                    // time and each sends the cell's current value read on the UI thread.
                    thdSaveActualAddress = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ThreadSaveActualAddress));
                    thdSaveActualAddress.Start(this.grdMain.Rows[e.RowIndex]);
                    
                }
                else if (columnName == "BillCode")
                {
                    if (grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value == DBNull.Value)
                    {
                        return;
                    }
                    // The bill code uses the same thread field and the same lock as the address
                    // save.
                    thdSaveActualAddress = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ThreadSaveActualBillCode));
                    thdSaveActualAddress.Start(this.grdMain.Rows[e.RowIndex]);

                }
                else if (columnName == "OutStockDescription")
                {
                    // A DBNull description is sent as the empty string.
                    string strOutStockDescription = grdMain.Rows[e.RowIndex].Cells["OutStockDescription"].Value == DBNull.Value?"":grdMain.Rows[e.RowIndex].Cells["OutStockDescription"].Value.ToString();

                    // Unlike the address and the bill code, the description is saved synchronously
                    // on the UI thread, as one parameter row carrying the session and login,
                    // through ExecuteSP 1000138; a failure reaches DealWithError.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("SessionID", typeof(long));
                    dt.Columns.Add("LoginName", typeof(string));
                    dt.Columns.Add("InvoiceDetailID", typeof(long));
                    dt.Columns.Add("OutStockDescription", typeof(string));
                    DataRow dr = dt.NewRow();
                    dr["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                    dr["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                    dr["InvoiceDetailID"] = lngInvoiceHeaderID;
                    dr["OutStockDescription"] = strOutStockDescription;
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                        DataView dv = null;
                        DataSet ds = null;
                        ClientExcuteSQL.ExecuteSP(1000138, dt, ref dv, ref ds);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Saves the address or bill code again when the current cell moves onto one of those
        /// columns, using the same worker-thread path as CellValueChanged; the variable named
        /// quantity holds the detail ID.
        /// </summary>
        private void grdMain_CurrentCellChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                int quantity = this.grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value);
                if (quantity == 0)
                    return;
                string columnName = (string)this.grdMain.Columns[e.ColumnIndex].Name;
                if (columnName == "ActualAddress")
                {
                    if (this.grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value != DBNull.Value)
                    {
                        thdSaveActualAddress = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ThreadSaveActualAddress));
                        thdSaveActualAddress.Start(this.grdMain.Rows[e.RowIndex]);
                    }
                }
                else if (columnName == "BillCode")
                {
                    if (this.grdMain.Rows[e.RowIndex].Cells["InvoiceDetailID"].Value != DBNull.Value)
                    {
                        thdSaveActualAddress = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ThreadSaveActualBillCode));
                        thdSaveActualAddress.Start(this.grdMain.Rows[e.RowIndex]);
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread and saves one row's address through ExecuteSP 1000183. The lock
        /// makes address and bill code saves run one after another, and ReadCellValue reads the
        /// cells on the UI thread at the moment the save runs, so a later save carries the latest
        /// text.
        /// </summary>
        private void ThreadSaveActualAddress(object obj)
        {
            System.Windows.Forms.DataGridViewRow row = obj as System.Windows.Forms.DataGridViewRow;
            try
            {
                lock (saveActualLock)
                {
                DataRow dr;

                DataTable dtParameter = new DataTable();


                dtParameter.Columns.Add("InvoiceDetailID", typeof(long));
                dtParameter.Columns.Add("ActualAddress", typeof(string));

                dr = dtParameter.NewRow();
                dr["InvoiceDetailID"] = Convert.ToInt64(ReadCellValue(row, "InvoiceDetailID"));
                // Trailing spaces are trimmed; a null cell value throws here and ends in the
                // catch.
                dr["ActualAddress"] = ReadCellValue(row, "ActualAddress").ToString().TrimEnd();
                dtParameter.Rows.Add(dr);
                dtParameter.AcceptChanges();
                DataView dv = null;
                DataSet ds = null;
                ClientExcuteSQL.ExecuteSP(1000183, dtParameter, ref dv, ref ds);
                }
            }
            catch (Exception ex)
            {
                // Failures are not rethrown from the worker thread; the message becomes the row's
                // error text, set on the UI thread.
                System.Windows.Forms.MethodInvoker invoker = new System.Windows.Forms.MethodInvoker(delegate()
                {
                    row.ErrorText = ex.Message;
                });
                if (this.grdMain.InvokeRequired)
                {
                    this.grdMain.Invoke(invoker);
                }
                else
                {
                    invoker();
                }
            }
        }

        /// <summary>
        /// Follows the same path as ThreadSaveActualAddress, for BillCode through ExecuteSP
        /// 1000184.
        /// </summary>
        private void ThreadSaveActualBillCode(object obj)
        {
            System.Windows.Forms.DataGridViewRow row = obj as System.Windows.Forms.DataGridViewRow;
            try
            {
                lock (saveActualLock)
                {
                DataRow dr;

                DataTable dtParameter = new DataTable();


                dtParameter.Columns.Add("InvoiceDetailID", typeof(long));
                dtParameter.Columns.Add("BillCode", typeof(string));
                dr = dtParameter.NewRow();
                dr["InvoiceDetailID"] = Convert.ToInt64(ReadCellValue(row, "InvoiceDetailID"));
                dr["BillCode"] = ReadCellValue(row, "BillCode").ToString().TrimEnd();
                dtParameter.Rows.Add(dr);
                dtParameter.AcceptChanges();
                DataView dv = null;
                DataSet ds = null;
                ClientExcuteSQL.ExecuteSP(1000184, dtParameter, ref dv, ref ds);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MethodInvoker invoker = new System.Windows.Forms.MethodInvoker(delegate()
                {
                    row.ErrorText = ex.Message;
                });
                if (this.grdMain.InvokeRequired)
                {
                    this.grdMain.Invoke(invoker);
                }
                else
                {
                    invoker();
                }
            }
        }



        private void AdapterResultGrid_OnMasterRowChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = this.grdMain.CurrentCell;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// When a query-history entry is selected and the page's _BizObjID parameter is "10042",
        /// runs the query once with that entry's Tag as strFilter, then resets strFilter to empty
        /// so later queries do not inherit it. If PageParms lacks that key, KeyNotFoundException
        /// reaches DealWithError.
        /// </summary>
        private void FrmALLSaleMessage_Load(object sender, EventArgs e)
        {
            try
            {
                if (this.lstViewQueryHistory.SelectedItems.Count > 0)
                {
                    if (((System.Collections.Generic.Dictionary<string, string>)this.PageParms)["_BizObjID"] == "10042")
                    {
                        strFilter = this.lstViewQueryHistory.SelectedItems[0].Tag.ToString().TrimEnd();
                        ((ZalveZa.Presentation.PresentationQuery)this.Presentation).PerformQuery();
                        strFilter = "";
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        

        /// <summary>
        /// False puts the grid in view mode: CellFormatting grays the text and locks every column
        /// except Z_Select, ActualAddress, BillCode and OutStockDescription.
        /// </summary>
        private bool isChanged = false;

        internal bool IsChanged
        {
            get { return isChanged; }
            set { isChanged = value; }
        }

        /// <summary>
        /// Holds only the most recently started save thread for either column; it is written but
        /// never waited on.
        /// </summary>
        System.Threading.Thread thdSaveActualAddress;
        /// <summary>
        /// Shared by both save methods, so at most one save runs at a time.
        /// </summary>
        private readonly object saveActualLock = new object();

        /// <summary>
        /// Reads a cell on the UI thread. From a worker thread it calls the grid's synchronous
        /// Invoke and returns the value the delegate captured; on the UI thread it reads the cell
        /// directly.
        /// </summary>
        private object ReadCellValue(DataGridViewRow row, string columnName)
        {
            object value = null;
            System.Windows.Forms.MethodInvoker invoker = new System.Windows.Forms.MethodInvoker(delegate()
            {
                value = row.Cells[columnName].Value;
            });
            if (this.grdMain.InvokeRequired)
            {
                this.grdMain.Invoke(invoker);
            }
            else
            {
                invoker();
            }
            return value;
        }
        /// <summary>
        /// After the base class binds the data, sets the edit mode and rebuilds the customer list
        /// from the result table. For BizObjID 20050 the criteria's OnlyYetOutStock flag decides
        /// the edit mode instead, because that check runs after the grid check and overwrites it;
        /// it needs the criteria to be SMInvoiceHeader4OutStock_QueryCriteria, or cri is null and
        /// throws.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            if (adapterResultGrid != null)
            {
                this.IsChanged = !adapterResultGrid.IsAllBill;
                adapterResultGrid.CustomerInfo = dvResult.Table;
                adapterResultGrid.BuildListView();
            }
            if (this.BizObjID == 20050)
            {
                SMInvoiceHeader4OutStock_QueryCriteria cri = this.Presentation.AdapterCriteria as SMInvoiceHeader4OutStock_QueryCriteria;
                this.IsChanged = !cri.OnlyYetOutStock;
            }
            SetColumnVisible(ref dvResult);
                // Asks the next CellFormatting call to repaint the whole grid once.
                IsInitialSetHeader = true;
        }

        private void SetColumnVisible(ref DataView e)
        {
        }

        /// <summary>
        /// Runs for each cell on every paint. Besides styling, it sets ReadOnly on cells, so edit
        /// locking follows the current isChanged value as cells are painted.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                string columnName = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;


                if (columnName.Equals("InStockProcess") || columnName.Equals("OutStockProcess"))
                {
                    // The cast gives null for cells not built from the process template set in
                    // OnGridColumnBuilt, and those cells are left alone.
                    TSDataGridViewProcessCell cell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        cell.IsDisplayProcess = true;
                        cell.FormatString = "0";
                    }
                }

                if (!isChanged)
                {
                    e.CellStyle.ForeColor = Color.Gray;
                    if (columnName != "Z_Select" && columnName != "ActualAddress" && columnName != "BillCode" && columnName != "OutStockDescription")
                    {
                        this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                }

                // Any cell that is still editable gets the highlight back colour, whether or not
                // the grid is in view mode.
                if (!this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly)
                {
                    e.CellStyle.BackColor = Sheet.ColorGridSubTotal;
                }

                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("RequireProcess"))
                {
                    TSDataGridViewProcessCell cell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        cell.IsDisplayProcess = true;
                        cell.FormatString = "0";
                        // CellFormatting runs on every repaint, so the handler is removed before it
                        // is attached to keep a single one; the handler only sets the text and gives
                        // the same result however often it runs.
                        cell.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(cell_TSProcessPainting);
                        cell.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(cell_TSProcessPainting);
                    }
                }

                // Repaints the grid once after new data is bound, then clears the flag so the
                // invalidate does not repeat on the repaint it causes.
                if (IsInitialSetHeader)
                {
                    this.grdMain.Invalidate();
                    IsInitialSetHeader = false;
                }

            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the right-hand text of a RequireProcess cell from its two numbers: over N days when
        /// Number1 exceeds Number2, otherwise N days left. The difference is truncated, so 12.7 and
        /// 10 give over 2 days, and equal numbers give 0 days left.
        /// </summary>
        void cell_TSProcessPainting(object sender, TSProcessPaintArgs e)
        {
            try
            {
                decimal number1 = e.Number1;
                decimal number2 = e.Number2;
                if (number1 > number2)
                {
                    e.CellProcessRightText = "超" + (int)(number1 - number2) + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + (int)(number2 - number1) + "天";
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Swaps the cell template of the three process columns so their cells are
        /// TSDataGridViewProcessCell, which CellFormatting expects, and hides AllowProduceTime2
        /// unless ApplicationPermission.App_PMCManager is set.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (this.grdMain.Columns.Contains("InStockProcess"))
            {
                this.grdMain.Columns["InStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("OutStockProcess"))
            {
                this.grdMain.Columns["OutStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("RequireProcess"))
            {
                this.grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("AllowProduceTime2") && !ApplicationPermission.App_PMCManager)
            {
                this.grdMain.Columns["AllowProduceTime2"].Visible = false;
            }
        }
        #endregion
    }
    
}
