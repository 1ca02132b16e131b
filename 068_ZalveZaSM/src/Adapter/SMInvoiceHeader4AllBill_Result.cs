/*
 * Backs an order list grid with a customer list view beside it, and reacts to grid edits,
 * formatting, double-clicks and customer selections. Queries run through the inherited
 * Presentation, and each result is passed first to the base grid and then to the customer list
 * view. Two pieces of state live only for one query: the customer filter string and
 * preferenceBillID. Each is set just before PerformQuery and cleared right after it. Cell
 * formatting colours each row by its status and turns progress columns into process cells. Their
 * cell templates must be swapped in OnGridColumnBuilt first, or the casts in CellFormatting return
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 订单列表。
    /// </summary>
    public partial class SMInvoiceHeader4AllBill_Result : SMInvoiceHeaderDoorCommon_Result
    {
        internal bool IsCustomerListLoaded
        {
            // Exposes the loaded flag of the customer list as read-only to the rest of the
            // assembly.
            get { return _isCustomerListLoaded; }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells and row-header cells report negative indexes and are ignored.
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex < 0) return;

                // Rows whose InvoiceDetailID is DBNull fall to zero below, and zero means the row
                // has no detail to save.
                long iDetailId;
                if (grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                {
                    iDetailId = Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value);
                }
                else
                {
                    iDetailId = 0;
                }

                if (iDetailId == 0) return;

                // Only edits to the OutStockDescription column are written back. Changes to any
                // other column are left in the grid.
                if (grdMain.Columns[e.ColumnIndex].Name == "OutStockDescription")
                {
                    // A cleared cell (DBNull) is saved as an empty string rather than null.
                    string outStockDescription = "";

                    if (grdMain["OutStockDescription", e.RowIndex].Value != DBNull.Value)
                    {
                        outStockDescription = grdMain["OutStockDescription", e.RowIndex].Value.ToString();
                    }


                    // The stored procedure takes its arguments as a one-row DataTable, with the
                    // session and login name sent next to the detail id and the new text.
                    DataTable dtParam = new DataTable();
                    dtParam.Columns.Add("SessionID", typeof(long));
                    dtParam.Columns.Add("LoginName", typeof(string));
                    dtParam.Columns.Add("InvoiceDetailID", typeof(long));
                    dtParam.Columns.Add("OutStockDescription", typeof(string));
                    DataRow dr = dtParam.NewRow();
                    dr["InvoiceDetailID"] = iDetailId;
                    dr["OutStockDescription"] = outStockDescription;
                    dr["LoginName"] = AppConfig.Settings.LoginName;
                    dr["SessionID"] = AppConfig.Settings.SessionID;
                    dtParam.Rows.Add(dr);
                    dtParam.AcceptChanges();
                    DataView defaultView = null;
                    DataSet dsResult = null;
                    // Stored procedure 1000138 is called synchronously on every committed edit of
                    // the column. Both result references are passed in as null and are not read
                    // afterwards.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000138, dtParam, ref defaultView, ref dsResult);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void _ListView_QueryFilterEvent(object obj, ZalveZa.SM.Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                // The filter string from the list view is stored for this one query only, so that
                // the query built by PerformQuery sees it through CustomerListViewCriteria.
                this.CustomerListViewCriteria = e.CirterialFilterString;
                ((ZalveZa.SM.Presentation.SMInvoiceHeader4AllBill_Query)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // The filter is reset even when the query throws, so later queries fall back to
                // the list view's own filter string.
                this.CustomerListViewCriteria = "";
            }
        }

        /// <summary>
        /// An empty backing value means no one-off filter has been set, and the getter then returns
        /// the list view's current CriterialFilterString. Any non-empty value that was set takes
        /// precedence.
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                if (_CustomerListViewCriteria == "")
                {
                    return _ListView.CriterialFilterString;
                }
                else
                {
                    return _CustomerListViewCriteria;
                }

            }
            set { _CustomerListViewCriteria = value; }
        }

        private void theLoadDataHelper_StatusMessageEvent(object pSender, ZalveZa.PageCommon.Adapter.StatusMessageArgs e)
        {
            try
            {
                // The cancel flag is set on every status message this helper raises, whatever the
                // message says.
                e.Cnacel = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // The legend is shown only while a cell is current, so moving focus off the grid
                // does not repeat it.
                if (this.grdMain.CurrentCell == null)
                {
                    return;
                }
                RequestPage.ShowStatusMessage("颜色/状态：白底黑字/保存；绿/已审核；橙/已确认；天蓝/允许生产；白底灰字/已结单", StatusMessageType.Information);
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
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                if (e.RowIndex < 0)
                {
                    return;
                }

                // Rows not bound to a DataRowView, and rows without an InvoiceNo, keep the default
                // style.
                DataRowView drvCurrent = null;
                drvCurrent = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;

                if (drvCurrent == null)
                {
                    return;
                }
                if (drvCurrent["InvoiceNo"] == DBNull.Value)
                {
                    return;
                }

                string columnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Trim();

                // IsAllowProduce, ApproveStatus and BillVersionDone are read as trimmed strings,
                // and missing or blank values count as "0". Any other value, such as "1" or "2",
                // counts as set.
                string isAllowProduce;
                if (drvCurrent["IsAllowProduce"] == null || drvCurrent["IsAllowProduce"].ToString().Trim() == "")
                {
                    isAllowProduce = "0";
                }
                else
                {
                    isAllowProduce = drvCurrent["IsAllowProduce"].ToString().Trim();
                }

                string approveStatus;
                if (drvCurrent["ApproveStatus"] == null || drvCurrent["ApproveStatus"].ToString().Trim() == "")
                {
                    approveStatus = "0";
                }
                else
                {
                    approveStatus = drvCurrent["ApproveStatus"].ToString().Trim();
                }

                string billVersionDone;
                if (drvCurrent["BillVersionDone"] == null || drvCurrent["BillVersionDone"].ToString().Trim() == "")
                {
                    billVersionDone = "0";
                }
                else
                {
                    billVersionDone = drvCurrent["BillVersionDone"].ToString().Trim();
                }

                // DBNull.ToString() is empty, so a DBNull flag stops at the blank check and never
                // reaches Convert.ToBoolean.
                bool isCompleted = drvCurrent["IsCompleted"] != null
                    && drvCurrent["IsCompleted"].ToString().Trim() != ""
                    && Convert.ToBoolean(drvCurrent["IsCompleted"]);

                bool isCanceled = drvCurrent["IsCanceled"] != null
                    && drvCurrent["IsCanceled"].ToString().Trim() != ""
                    && Convert.ToBoolean(drvCurrent["IsCanceled"]);

                // The row colour is picked by the first rule that matches, in this order:
                // canceled, completed, allowed to produce, approved, bill version done. For
                // example, a completed row that is also approved is grey, not orange.
                if (isCanceled)
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.LightGray;
                }
                else if (isCompleted)
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.Gray;
                }
                else if (!isAllowProduce.Equals("0"))
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.DarkBlue;
                }
                else if (!approveStatus.Equals("0"))
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.DarkOrange;
                }
                else if (!billVersionDone.Equals("0"))
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.Green;
                }

                // The modify-status cell overrides the row colour. Red wins when the status is
                // above zero, and light grey applies only when the detail is closed and
                // unmodified.
                if (columnName == "DetailModifyStatus")
                {
                    if (drvCurrent["DetailModifyStatus"] != null && drvCurrent["DetailModifyStatus"] != DBNull.Value)
                    {
                        short modifyStatus = Convert.ToInt16(drvCurrent["DetailModifyStatus"]);
                        bool isClosed = drvCurrent["IsClosed"] != null
                            && drvCurrent["IsClosed"].ToString().Trim() != ""
                            && Convert.ToBoolean(drvCurrent["IsClosed"]);
                        if (modifyStatus > 0)
                        {
                            e.CellStyle.ForeColor = System.Drawing.Color.Red;
                        }
                        else if (isClosed)
                        {
                            e.CellStyle.ForeColor = System.Drawing.Color.LightGray;
                        }
                    }
                }

                // These casts succeed only because OnGridColumnBuilt gave the columns
                // TSDataGridViewProcessCell templates. Without those templates the cell is left
                // untouched.
                if (columnName.Equals("InStockProcess") || columnName.Equals("OutStockProcess"))
                {
                    TSDataGridViewProcessCell processCell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (processCell != null)
                    {
                        processCell.IsDisplayProcess = true;
                        processCell.FormatString = "0";
                    }
                }

                if (columnName.Equals("GathingStatusProcess"))
                {
                    TSDataGridViewProcessCell processCell2 = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    // The first row has no previous row, so it always shows the collection
                    // progress bar. Later rows show it only when
                    // TSDataGridViewAlternatingEventArgs says they differ from the row above.
                    bool isSame = false;
                    if (e.RowIndex > 0)
                    {
                        DataRowView drvPrevious = this.grdMain.Rows[e.RowIndex - 1].DataBoundItem as DataRowView;
                        isSame = new TSDataGridViewAlternatingEventArgs(drvPrevious.Row, drvCurrent.Row).IsSame;
                    }
                    if (processCell2 != null && !isSame)
                    {
                        processCell2.IsDisplayProcess = true;
                        processCell2.FormatString = "0.00";
                    }
                    else
                    {
                        processCell2.IsDisplayProcess = false;
                    }
                }

                if (columnName.Equals("DetailGathingStatusProcess"))
                {
                    TSDataGridViewProcessCell processCell3 = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (processCell3 != null)
                    {
                        processCell3.IsDisplayProcess = true;
                        processCell3.FormatString = "0.00";
                    }
                }

                if (columnName.Equals("RequireProcess"))
                {
                    TSDataGridViewProcessCell processCellByRow = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (processCellByRow != null)
                    {
                        processCellByRow.IsDisplayProcess = true;
                        processCellByRow.FormatString = "0";
                        // The handler is removed before it is attached, so ProcessPainting stays
                        // subscribed once per cell across formatting passes.
                        processCellByRow.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(ProcessPainting);
                        processCellByRow.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(ProcessPainting);
                    }
                }

                // LimitTimeProcess shows days used against the LimitTime day count, counted from
                // the allow-produce date.
                if (columnName.Equals("LimitTimeProcess"))
                {
                    // Rows never allowed to produce have no start date, so the cell is blanked and
                    // formatting stops here for that cell.
                    if (drvCurrent["AllowProduceTime2"] == null || drvCurrent["AllowProduceTime2"].ToString().Trim() == "")
                    {
                        e.Value = "";
                        return;
                    }

                    int limitTime;
                    if (drvCurrent["LimitTime"] == null || drvCurrent["LimitTime"] == DBNull.Value)
                    {
                        limitTime = 0;
                    }
                    else
                    {
                        limitTime = Convert.ToInt32(drvCurrent["LimitTime"]);
                    }

                    DateTime allowProduceTime = Convert.ToDateTime(drvCurrent["AllowProduceTime2"]);

                    int inStockStatus;
                    if (drvCurrent["InStockStatus"] == null || drvCurrent["InStockStatus"] == DBNull.Value)
                    {
                        inStockStatus = 0;
                    }
                    else
                    {
                        inStockStatus = Convert.ToInt32(drvCurrent["InStockStatus"]);
                    }

                    // Formatting to yyyy-MM-dd and parsing back drops the time of day, so whole
                    // calendar days are compared.
                    allowProduceTime = Convert.ToDateTime(allowProduceTime.ToString("yyyy-MM-dd"));

                    System.TimeSpan usedDays;
                    // An InStockStatus of 2 stops the count at the invoice's in-stock day, or at
                    // today if that time is missing. Any other status counts up to today.
                    if (inStockStatus == 2)
                    {
                        DateTime inStockTime;
                        if (drvCurrent["InvoiceInStockTime"] == null || drvCurrent["InvoiceInStockTime"].ToString().Trim() == "")
                        {
                            inStockTime = System.DateTime.Now;
                        }
                        else
                        {
                            inStockTime = System.Convert.ToDateTime(drvCurrent["InvoiceInStockTime"]);
                        }
                        inStockTime = System.Convert.ToDateTime(inStockTime.ToString("yyyy-MM-dd"));
                        // The added day counts both end days. A start at midnight of one day and
                        // an end four days later gives 4 + 1 = 5 used days.
                        usedDays = (inStockTime - allowProduceTime).Add(new System.TimeSpan(1, 0, 0, 0, 0));
                    }
                    else
                    {
                        DateTime now = System.DateTime.Now;
                        usedDays = (System.Convert.ToDateTime(now.ToString("yyyy-MM-dd")) - allowProduceTime).Add(new System.TimeSpan(1, 0, 0, 0, 0));
                    }

                    // When the limit is reached, the cell turns red and gets the remaining days
                    // appended, which are zero or negative. With LimitTime 3 and 5 used days, "
                    // -2" is appended. Otherwise the value is replaced by "used\limit", for
                    // example "5\7".
                    if (limitTime <= usedDays.Days && e.Value.ToString() != "")
                    {
                        e.CellStyle.ForeColor = System.Drawing.Color.Red;
                        e.Value = e.Value + "   " + (limitTime - usedDays.Days).ToString();
                    }
                    else if (e.Value.ToString() != "")
                    {
                        e.Value = usedDays.Days.ToString() + "\\" + limitTime;
                    }
                }

                if (columnName.Equals("FinishPercent"))
                {
                    TSDataGridViewProcessCell finishCell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (finishCell.Value != null)
                    {
                        finishCell.IsDisplayProcess = true;
                        finishCell.FormatString = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler unsubscribes itself on the first error, so a failing row cannot
                // raise the error again on every repaint. After that, no cell of the grid is
                // formatted by this method until the handler is attached again.
                this.grdMain.CellFormatting -= new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The base call binds the grid first, and the same result table then feeds the
            // customer list view, so the list is rebuilt from each query result page.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            _ListView.CustomerInfo = dvResult.Table;
            _ListView.BuildListView();
        }

        /// <summary>
        /// Writes into each customer row a BillNum column holding the number of distinct invoice
        /// numbers found for that customer in query 80300.
        /// </summary>
        private DataTable AddBillNumColumn(DataTable result)
        {
            int iToPageIndex = 0;
            CYSAREX.Data.Contants.enDataProxyError error = CYSAREX.Data.Contants.enDataProxyError.None;
            string strMessage = "";
            string strWhere = "";
            // The query is run once with no filter. The RowFilter below then narrows it per
            // customer in memory.
            DataView dv = WSSynCaller.GetOnePage(false, 80300, strWhere, ref iToPageIndex, ref error, ref strMessage);
            WinFunction.ParseDBReturn(iToPageIndex, error, strMessage);

            for (int index = 0; index < result.Rows.Count; index++)
            {
                DataRow drCustomer = result.Rows[index];
                // TrimEnd with an empty char array trims trailing white space. The id goes into
                // the filter unquoted, so it must be numeric.
                string customerNCodeID = drCustomer["NCodeItemID"].ToString().TrimEnd(new char[] { });
                dv.RowFilter = "CustomerNCodeID = " + customerNCodeID;
                dv.Sort = "InvoiceNo";
                DataTable dt = dv.ToTable();

                // Sorting by InvoiceNo makes equal numbers adjacent, and the counter goes up at
                // each change. For sorted numbers A, A, B, C, C the count is 3. A customer with no
                // rows gets 0.
                int invoiceNO = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        invoiceNO = 1;
                    }
                    else if (dt.Rows[i]["InvoiceNo"].ToString().TrimEnd(new char[] { }) != dt.Rows[i - 1]["InvoiceNo"].ToString().TrimEnd(new char[] { }))
                    {
                        invoiceNO = invoiceNO + 1;
                    }
                }
                drCustomer["BillNum"] = invoiceNO;
            }
            return result;
        }

        /// <summary>
        /// Returns the two column definitions of the customer list view, and passes back in
        /// queryList the customers from query 31100 that this user may see.
        /// </summary>
        private List<Controls.CustomerListViewModel.ListViewColumns> InitCustomerList(out DataTable queryList)
        {
            string customerCriteria = "";

            // Without the customer data permission feature switched on, the only filter is
            // NCodeForbidden = 0.
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                string empNcodeIds = "";
                bool permission4AllCustomer = false;
                bool permission4AllEmployee = false;

                string custNcodeIds = null;

                string custAndEmpNCodeID = string.Empty;

                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.CustomerOrder, out custNcodeIds, out permission4AllCustomer);
                ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out empNcodeIds, out permission4AllEmployee);
                // Limits are added only where the user lacks the all-customers or all-employees
                // right and the id list is non-empty. With customer ids "5,7" and employee ids
                // "9", the filter becomes "NCodeItemID in (5,7) and  CustomerEmpNCodeID in (9)".
                if (!permission4AllCustomer && custNcodeIds != "")
                {
                    if (custAndEmpNCodeID != "")
                    {
                        custAndEmpNCodeID = "(" + custAndEmpNCodeID + ") and ";
                    }
                    custAndEmpNCodeID += "NCodeItemID in (" + custNcodeIds + ")";
                }

                if (!permission4AllEmployee && empNcodeIds != "")
                {
                    if (custAndEmpNCodeID != "")
                    {
                        custAndEmpNCodeID += " and ";
                    }
                    custAndEmpNCodeID += " CustomerEmpNCodeID in (" + empNcodeIds + ")";
                }

                if (!string.IsNullOrWhiteSpace(custAndEmpNCodeID))
                {
                    customerCriteria = custAndEmpNCodeID;
                }
            }
            int iToPageIndex;
            CYSAREX.Data.Contants.enDataProxyError error;
            string strMessage;
            iToPageIndex = 0;
            error = CYSAREX.Data.Contants.enDataProxyError.None;
            string sqlKey;
            sqlKey = "";
            // The where clause is built in strMessage, and sqlKey receives the returned message
            // checked by ParseDBReturn.
            strMessage = "NCodeForbidden = 0";
            if (customerCriteria != "")
            {
                if (strMessage != "")
                {
                    strMessage += " and ";
                }
                strMessage += customerCriteria;
            }
            DataView dv = WSSynCaller.GetOnePage(false, 31100, strMessage, ref iToPageIndex, ref error, ref sqlKey);
            WinFunction.ParseDBReturn(iToPageIndex, error, sqlKey);

            queryList = dv.ToTable();

            List<Controls.CustomerListViewModel.ListViewColumns> listViewInit = new List<Controls.CustomerListViewModel.ListViewColumns>();
            Controls.CustomerListViewModel.ListViewColumns listItem;
            // The first argument names the source field, and ColumnName is the visible header
            // text.
            listItem = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            listItem.ColumnName = "客户区域";
            listItem.Width = 75;
            listItem.Alignment = HorizontalAlignment.Left;
            listViewInit.Add(listItem);

            listItem = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            listItem.ColumnName = "客户";
            listItem.Width = 100;
            listItem.Alignment = HorizontalAlignment.Left;
            listViewInit.Add(listItem);

            return listViewInit;
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0) return;
                if (e.RowIndex < 0) return;

                string invoiceNo = "";
                // A DBNull InvoiceNo gives an empty string, so blank rows do nothing.
                invoiceNo = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd(new char[] { });
                if (invoiceNo == "") return;

                // The permission check runs before any work, so an exception from it is routed
                // through the catch and nothing opens.
                PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                // Collects the distinct invoice numbers in grid order, and the position of the
                // clicked one among them, as the _PKeyValueSeq and _PKeyValueSeqIndex page
                // parameters. For grid rows 11, 11, 12, 13 with 12 clicked, the list is "11,12,13"
                // and the index is 1.
                string invoiceNoSeq = "";
                int seqIndex = 0;
                List<string> addedInvoiceNos = new List<string>();
                int distinctIndex = 0;
                int rowCount = grdMain.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    string rowInvoiceNo = grdMain["InvoiceNo", i].Value.ToString();
                    if (rowInvoiceNo == "") continue;
                    if (addedInvoiceNos.Contains(rowInvoiceNo)) continue;

                    addedInvoiceNos.Add(rowInvoiceNo);
                    if (invoiceNoSeq != "")
                    {
                        invoiceNoSeq += ",";
                    }
                    invoiceNoSeq += rowInvoiceNo;
                    if (invoiceNo.Equals(rowInvoiceNo))
                    {
                        seqIndex = distinctIndex;
                    }
                    distinctIndex++;
                }

                string preferenceBill = grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd(new char[] { });
                string bizObjID = "10000";
                string moduleLog;
                // The module log name is passed on from this page's own parameters when present.
                // Otherwise a fixed default label is used.
                if (this.PageParms.ContainsKey("_ModuleLog"))
                {
                    moduleLog = this.PageParms["_ModuleLog"];
                }
                else
                {
                    moduleLog = "所有订单";
                }

                // Page 30002 is opened in edit mode for business object 10000, with the clicked
                // invoice as its key.
                string url = string.Concat(new string[] { "30002?_BizObjID=", bizObjID, "&_PKeyValue=", invoiceNo, "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=", invoiceNoSeq, "&_PKeyValueSeqIndex=", seqIndex.ToString(), "&PreferenceBill=", preferenceBill, "&_ModuleLog=", moduleLog });
                IPageApp page = (IPageApp)RequestPage.GetPageByURL(url);
                RequestPage.ShowDialogPage(page);
                // The list is queried again only when the dialog reports changed data, so closing
                // it unchanged keeps the current rows.
                if (page.IsDataDirty)
                {
                    this.Presentation.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void lvCustomer_ItemActivate(object sender, EventArgs e)
        {
            try
            {
                // preferenceBillID is non-empty only while PerformQuery runs, which lets that one
                // query use the chosen item's Tag. Activation with no selected item throws, and
                // the error goes to the catch.
                preferenceBillID = lvCustomer.SelectedItems[0].Tag.ToString().TrimEnd(new char[] { });
                this.Presentation.PerformQuery();
                preferenceBillID = "";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Each progress column that exists gets a TSDataGridViewProcessCell template after the
        /// base build. CellFormatting relies on these templates for its casts.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            if (this.grdMain.Columns.Contains("InStockProcess"))
            {
                this.grdMain.Columns["InStockProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("OutStockProcess"))
            {
                this.grdMain.Columns["OutStockProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("GathingStatusProcess"))
            {
                this.grdMain.Columns["GathingStatusProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("DetailGathingStatusProcess"))
            {
                this.grdMain.Columns["DetailGathingStatusProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("RequireProcess"))
            {
                this.grdMain.Columns["RequireProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("AllowProduceTime2"))
            {
                // The AllowProduceTime2 column stays visible only for users with the
                // App_PMCManager permission. The LimitTimeProcess formatting still reads the value
                // from the bound row either way.
                if (!ZalveZa.AppShop.ApplicationPermission.App_PMCManager)
                {
                    grdMain.Columns["AllowProduceTime2"].Visible = false;
                }
            }
            if (this.grdMain.Columns.Contains("FinishPercent"))
            {
                this.grdMain.Columns["FinishPercent"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
        }

        private void ProcessPainting(object sender, TSProcessPaintArgs e)
        {
            decimal d1, d2;

            try
            {
                d1 = e.Number1;
                d2 = e.Number2;

                // Number1 above Number2 labels the overrun, and otherwise the days left. The
                // difference is truncated toward zero, so 12.7 against 10 shows 2 days over, and
                // equal values show 0 days left.
                if (d1 > d2)
                {
                    e.CellProcessRightText = "超" + ((int)(d1 - d2)).ToString() + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + ((int)(d2 - d1)).ToString() + "天";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }



        /// <summary>
        /// Turns the multi-selected rows into one row per invoice and totals the unreceived
        /// amounts. All rows must belong to one customer, whose id is returned in iCompanyID.
        /// </summary>
        internal System.Collections.Generic.List<System.Data.DataRow> ReadSelectedItems(out decimal dExcessAmount, out decimal dOriginalGenReceivedAmount, out long iCompanyID)
        {
            dExcessAmount = decimal.Zero;
            dOriginalGenReceivedAmount = decimal.Zero;
            iCompanyID = 0;
            long iCompanyID1 = 0, iCurrentInvoice = 0;
            List<long> invoiceNoList = new List<long>();
            // A null selection throws a message asking the user to tick orders, while an empty
            // table returns an empty list with all outputs at zero.
            DataTable dtAll = base.ReadMultiSelect();
            List<DataRow> total = new List<DataRow>();
            if (dtAll == null)
            {
                throw new Exception("请勾选订单");
            }
            //需要过滤重复的订单
            for (int i = 0, j = dtAll.Rows.Count; i < j; i++)
            {
                DataRow dr = dtAll.Rows[i];
                long iInvoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                // The first row's customer becomes the reference, and any later row with another
                // customer throws. A row whose CustomerNCodeID is DBNull makes Convert.ToInt64
                // throw.
                iCompanyID = Convert.ToInt64(dr["CustomerNCodeID"]);
                if (iCompanyID1 != 0 && iCompanyID1 != iCompanyID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                else if (iCompanyID1 == 0)
                {
                    iCompanyID1 = iCompanyID;
                }
                // Each invoice number is taken once, even when its rows are not adjacent.
                if (!invoiceNoList.Contains(iInvoiceNo))
                {
                    iCurrentInvoice = iInvoiceNo;
                    // A DBNull or blank amount counts as zero. Only the first row of each invoice
                    // is read, so amounts on its later rows are ignored.
                    decimal originalGenReceivedAmount = dr["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(dr["UnOriginalGenReceivedAmount"]) : decimal.Zero;
                    // Amounts of zero or more go into dExcessAmount. Negative ones are added as
                    // absolute values to dOriginalGenReceivedAmount. For invoices with 100, -30
                    // and 50, these are 150 and 30.
                    if (originalGenReceivedAmount >= decimal.Zero)
                    {
                        invoiceNoList.Add(iInvoiceNo);
                        total.Add(dr);
                        dExcessAmount += originalGenReceivedAmount;
                    }
                    else
                    {
                        invoiceNoList.Add(iInvoiceNo);
                        total.Add(dr);
                        originalGenReceivedAmount = Math.Abs(originalGenReceivedAmount);
                        dOriginalGenReceivedAmount += originalGenReceivedAmount;
                    }
                }
            }
            return total;
        }
    }
}
