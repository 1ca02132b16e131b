/*
 * Drives the result grid of an invoice subscription query page together with a customer list view
 * beside it. Each data bind passes the result table to the list view, decides whether lines stay
 * editable, and arms a one-time grid repaint that the cell formatting handler carries out. Picking
 * a customer in the list view, or raising its filter event, re-runs the owning query. Moving the
 * grid's current cell selects the matching customer in the list view. A double-click saves a
 * customer require date through a stored procedure, a changed cell opens the linked bill page, and
 * a helper totals the amounts of the selected orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.Data;
using ZalveZa.UIBase_Perm;
using ZalveZa.Styles;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// SMInvoiceHeader4Subscription_Result
    /// </summary>
    public partial class SMInvoiceHeader4Subscription_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4Subscription_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // Only the double-click handler is attached here; it is what saves the require date
            // for a line.
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
        }
        /// <summary>
        /// Starts true and is set back to true after every bind; the first formatting pass that
        /// follows invalidates the grid once and clears it, so the grid repaints once per bind
        /// rather than on every cell.
        /// </summary>
        private bool m_IsSOControllInvoice = true;

        /// <summary>
        /// Set from the list view's IsAllBill state after each bind; while false, the formatting
        /// handler greys every cell and makes all but the Z_Select column read-only.
        /// </summary>
        internal bool CustomerListViewEnabled
        {
            get
            {
                return this.m_CustomerListViewEnabled;
            }
            set
            {
                this.m_CustomerListViewEnabled = value;
            }
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header and row-header clicks report negative indexes and are ignored.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                //客户下单要货日期修改
                if (grdMain.Columns[e.ColumnIndex].Name != "CustomerRequireDate")
                { 
                    return;
                }

                // A line without an invoice number has nothing to update.
                if (grdMain[ "InvoiceNo", e.RowIndex].Value == System.DBNull.Value)
                {
                    return;
                }
                
                // The stored procedure takes its arguments as a one-row table, with the session
                // and login identifying the caller and the invoice number and date carrying the
                // change.
                DataTable dt = new DataTable();

                dt.Columns.Add("SessionID", typeof(long));
                dt.Columns.Add("LoginName", typeof(string));
                dt.Columns.Add("InvoiceNo", typeof(long));
                dt.Columns.Add("CustomerRequireDate", typeof(DateTime));
                DataRow row =dt.NewRow();
                row["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                row["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                row["InvoiceNo"] = Convert.ToInt64(grdMain["InvoiceNo", e.RowIndex].Value);

                // A DBNull cell turns into an empty string through ToString, so a blank date is
                // sent as the current time instead of failing the conversion.
                row["CustomerRequireDate"] = grdMain["CustomerRequireDate", e.RowIndex].Value.ToString() != "" ? Convert.ToDateTime(grdMain["CustomerRequireDate", e.RowIndex].Value) : DateTime.Now;

                dt.Rows.Add(row);
   
                // AcceptChanges leaves the single row in the Unchanged state before the table is
                // handed to ExecuteSP.
                dt.AcceptChanges();
                DataView dv = null;
                DataSet ds = null;

                // The returned view and data set are not read; the call is made only for its
                // effect on the invoice.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000020, dt, ref dv, ref ds);
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        void customerListView1_QueryFilterEvent(object sender, Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                // The filter string is stored before the query runs so that the query reads it
                // through CustomerListViewCriteria during PerformQuery.
                this.CustomerListViewCriteria = e.CirterialFilterString;

                (this.Presentation as SMInvoiceHeader4Subscription_Query).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // Resetting to string.Empty, rather than null, makes later reads fall back to the
                // list view's own filter string.
                this.CustomerListViewCriteria = string.Empty;
            }
        }

        /// <summary>
        /// Holds a filter pushed in by the list view's query event; it is only meant to be
        /// non-empty while that query runs.
        /// </summary>
        string m_CSLVSearchCriteriaString;

        public string CustomerListViewCriteria
        {
            get
            {
                // Only an exact empty string selects the list view's current filter; any other
                // stored value, including the initial null, is returned unchanged.
                if (this.m_CSLVSearchCriteriaString == string.Empty)
                {
                    return customerListView.CriterialFilterString;
                }
                else
                {
                    return this.m_CSLVSearchCriteriaString;
                }
            }
            set
            {
                this.m_CSLVSearchCriteriaString = value;
            }
        }


        /// <summary>
        ///  构造列
        /// </summary>
        /// <returns></returns>
        private List<Controls.CustomerListViewModel.ListViewColumns> CustomerListViewColumns(out DataTable o_dtData)
        {
            string customerListViewDataPermissionsql = "";
            // Data-permission limits apply only when the application has customer data permission
            // turned on; otherwise the list view source is filtered only by the forbidden flag.
            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string strEmpIDString = "";
                string strDataPermissionString = string.Empty;
                string strDisGoodsCusIDString;
                bool bCustomerAllFlag;
                bool bEmployeeAllFlag;
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.EditDataPermission, out strDisGoodsCusIDString, out bCustomerAllFlag);
                EmployeeDataPermission.CDP4EmployeeData_Get(out strEmpIDString, out bEmployeeAllFlag);
                // When the user may not see every customer, the query is narrowed to the permitted
                // customer IDs; an empty ID list adds no condition.
                if (!bCustomerAllFlag && strDisGoodsCusIDString != "")
                {
                    if (strDataPermissionString != "")
                    {
                        strDataPermissionString = "(" + strDataPermissionString + ") and ";
                    }
                    strDataPermissionString += "NCodeItemID in (" + strDisGoodsCusIDString + ")";
                }


                // Employee limits are joined with "and", so both restrictions must hold. For
                // example, customer IDs "5,7" and employee IDs "3" give "NCodeItemID in (5,7) and
                // CustomerEmpNCodeID in (3)".
                if (bEmployeeAllFlag == false && strEmpIDString != "")
                {
                    if (strDataPermissionString != "")
                    {
                        strDataPermissionString += " and ";
                    }
                    strDataPermissionString = strDataPermissionString + @" CustomerEmpNCodeID in (" + strEmpIDString + ")";
                }

                if (!string.IsNullOrWhiteSpace(strDataPermissionString))
                {
                    customerListViewDataPermissionsql = strDataPermissionString;
                }
            }

            //不显示禁用的客户

            int pagecounts = 0;

            CYSAREX.Data.Contants.enDataProxyError err = CYSAREX.Data.Contants.enDataProxyError.None;
            string strMsg = "";

            // The base filter keeps only customers whose NCodeForbidden flag is 0, and any
            // permission condition is appended to it with "and".
            string strsql = "NCodeForbidden = 0";
            if (customerListViewDataPermissionsql != "")
            {
                if (strsql != "")
                    strsql += " and ";
                strsql = strsql + customerListViewDataPermissionsql;
            }

            // pagecounts, err and strMsg are filled by the call and then passed to ParseDBReturn,
            // which deals with any reported failure before the rows are used.
            DataView dv1 = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strsql, ref  pagecounts, ref err, ref strMsg);

            WinFunction.ParseDBReturn(pagecounts,err, strMsg);

            // The loaded rows go back to the caller through the out table, while the return value
            // only describes the two visible columns.
            o_dtData = dv1.ToTable();

            List<Controls.CustomerListViewModel.ListViewColumns> columns = new List<Controls.CustomerListViewModel.ListViewColumns>();
            // Each column object is keyed by a data field name, with ColumnName as the header text
            // and Width in pixels.
            Controls.CustomerListViewModel.ListViewColumns tempParameter = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            tempParameter.ColumnName = "客户区域";
            tempParameter.Width = 75;
            tempParameter.Alignment = HorizontalAlignment.Left;
            columns.Add(tempParameter);

            Controls.CustomerListViewModel.ListViewColumns tempParameter2 = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            tempParameter2.ColumnName = "客户";
            tempParameter2.Width = 100;
            tempParameter2.Alignment = HorizontalAlignment.Left;
            columns.Add(tempParameter2);

            return columns;
        }

        private void customerListView_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // Clearing the selection also raises this event, and that case neither changes the
                // stored customer nor runs a query.
                if (lvCustomer.SelectedItems.Count == 0)
                {
                    return;
                }
                // The item's Tag holds the customer ID, and trailing whitespace is trimmed before
                // it is stored for the next query.
                this.m_SelectedCustomerID = lvCustomer.SelectedItems[0].Tag.ToString().TrimEnd(null);
                (this.Presentation as SMInvoiceHeader4Subscription_Query).PerformQuery();
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // CurrentCell is null while the grid is empty or being rebound, and then the list
                // view selection is left as it is.
                if (grdMain.CurrentCell == null)
                {
                    return;
                }

                // Despite its name this holds the row index of the current cell, which is then
                // used to read that row's customer.
                int nCustomerID = grdMain.CurrentCell.RowIndex;

                if (grdMain.CurrentCell.ColumnIndex < 0 || nCustomerID < 0)
                {
                    foreach (ListViewItem item in this.lvCustomer.Items)
                    {
                        item.Selected = false;
                    }
                    return;
                }

                // A row without a customer ID clears every list view selection, so no unrelated
                // customer stays highlighted.
                if (grdMain["CustomerNCodeID", nCustomerID].Value == System.DBNull.Value || grdMain["CustomerNCodeID", nCustomerID].Value.ToString().TrimEnd(null).ToString() == "")
                {
                    foreach (ListViewItem item in this.lvCustomer.Items)
                    {
                        item.Selected = false;
                    }
                    return;
                }

                decimal CustomerNCodeID = Convert.ToInt64(grdMain["CustomerNCodeID", nCustomerID].Value);
                // Only items whose Tag text equals the ID are selected. A cell value of 42 becomes
                // the decimal 42, whose text "42" matches an item tagged "42", and every other
                // item is deselected.
                foreach (ListViewItem item in this.lvCustomer.Items)
                {
                    if (item.Tag.ToString() != CustomerNCodeID.ToString())
                    {
                        item.Selected = false;
                        continue;
                    }
                    else
                    {
                        item.Selected = true;
                    }
                }
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                DataGridViewCellStyle style = e.CellStyle;
                string columnName = grdMain.Columns[e.ColumnIndex].Name.TrimEnd(null);
                string name = Convert.ToString(grdMain.Columns[e.ColumnIndex].DataPropertyName, null);

                // While lines cannot be changed, every cell is greyed and locked, except the
                // Z_Select column so rows can still be ticked.
                if (!this.CustomerListViewEnabled)
                {
                    style.ForeColor = Color.Gray;
                    if (columnName != "Z_Select")
                    {
                        grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                }

                // The cell is found by the column name in the current row; the cast yields null
                // unless OnGridColumnBuilt gave that column a process cell template, and then
                // nothing is set.
                if (name.Equals("GathingStatusProcess"))
                {
                    ZalveZa.Controls.TSDataGridViewProcessCell cellProcess3 = this.grdMain.Rows[e.RowIndex].Cells["GathingStatusProcess"] as ZalveZa.Controls.TSDataGridViewProcessCell;

                    if (cellProcess3 != null)
                    {
                        cellProcess3.IsDisplayProcess = true;
                        cellProcess3.FormatString = "0.00";
                    }
                }

                // This check runs after the lock above, so cells that remain editable get the
                // sub-total background colour as a visual cue.
                if (!grdMain[e.ColumnIndex, e.RowIndex].ReadOnly)
                {
                    style.BackColor = Sheet.ColorGridSubTotal;
                }

                // Here the cell is taken by the column index being formatted, shown as a
                // whole-number progress, and given a painter that writes the day text.
                if (name.Equals("RequireProcess"))
                {
                    ZalveZa.Controls.TSDataGridViewProcessCell cellProcess = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as ZalveZa.Controls.TSDataGridViewProcessCell;

                    if (cellProcess != null)
                    {
                        cellProcess.IsDisplayProcess = true;
                        cellProcess.FormatString = "0";
                        // The painting handler is removed before it is attached on every
                        // formatting pass, so the cell holds it once.
                        cellProcess.TSProcessPainting -= processCell_InTrackIn;
                        cellProcess.TSProcessPainting += processCell_InTrackIn;
                    }
                }

                // Invalidate raises more formatting events, and clearing the flag right away keeps
                // those events from invalidating the grid again.
                if (this.m_IsSOControllInvoice)
                {
                    grdMain.Invalidate();
                    this.m_IsSOControllInvoice = false;
                }
            }

            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }

        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indexes come from header changes and are skipped.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                string invioceNo = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd(null);
                string otherReceive = grdMain["OtherReceiveNo", e.RowIndex].Value.ToString().TrimEnd(null);

                // A line with neither an invoice number nor an other-receive number has no page to
                // open.
                if (invioceNo == "" && otherReceive == "")
                {
                    return;
                }

                if (invioceNo != "")
                {
                    // The permission check runs before any page is built.
                    PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                    string subSalesOrderNo = "";
                    int seqIndex = 0;
                    List<string> listSOperNo = new List<string>();
                    int soCount = 0;
                    int _PKeyCounts = this.grdMain.Rows.Count;

                    // Collects each distinct non-blank invoice number in grid order as a comma
                    // list, and records where the current invoice falls in it. Rows with invoices
                    // 5, blank, 7, 5 and a current invoice 7 give "5,7" with index 1.
                    for (int i = 0; i < _PKeyCounts; i++)
                    {
                        string soSales = grdMain["InvoiceNo", i].Value.ToString();
                        if (soSales == "" || listSOperNo.Contains(soSales))
                        {
                            continue;
                        }

                        listSOperNo.Add(soSales);
                        if (subSalesOrderNo != "")
                        {
                            subSalesOrderNo = subSalesOrderNo + ",";
                        }
                        subSalesOrderNo = subSalesOrderNo + soSales;

                        if (invioceNo.Equals(soSales))
                        {
                            seqIndex = soCount;
                        }
                        soCount++;
                    }

                    string preferenceBillPKeyValue = grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd(null);
                    string subinventoryNo = "10000";

                    // The module name defaults to the page's built-in label and is replaced by the
                    // "_ModuleLog" page parameter when the caller supplied one.
                    Dictionary<string, string> dic = (this.PageParms as Dictionary<string, string>);
                    string modulelog = "订单收订";
                    if (dic.ContainsKey("_ModuleLog"))
                    {
                        modulelog = dic["_ModuleLog"];
                    }

                    // Passing the whole invoice list and the position of the current one lets the
                    // opened page step through the neighbouring invoices.
                    string pageUrl = "30002?_BizObjID=" + subinventoryNo + "&_PKeyValue=" + invioceNo + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + subSalesOrderNo + "&_PKeyValueSeqIndex=" + seqIndex.ToString() + "&PreferenceBill=" + preferenceBillPKeyValue + "&_ModuleLog=" + modulelog;
                    object result = ZalveZa.BaseType.RequestPage.GetPageByURL(pageUrl);

                    ZalveZa.BaseType.RequestPage.ShowDialogPage(result as ZalveZa.IUI.IPageApp);

                    // The grid is queried again only when the dialog reports that it changed data,
                    // which keeps the shown rows in line with what was saved.
                    if ((result as ZalveZa.IUI.IPageApp).IsDataDirty)
                    {
                        (this.Presentation as SMInvoiceHeader4Subscription_Query).PerformQuery();
                    }
                }
                else if (otherReceive != "")
                {
                    // The other-receive page is opened for editing by its key, and its result does
                    // not trigger a new query here.
                    object result = ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { 41006.ToString(), "_BizObjID", "11095", "_PageStatus", "_Edit", "_PKeyValue", otherReceive });
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(result as ZalveZa.IUI.IPageApp);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// After each bind, the customer list view is rebuilt from the result rows. While it counts
        /// all bills the lines are greyed and read-only. Then the AllowProduce2 button is hidden, and a
        /// repaint is requested on the next formatting pass.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // DataView.Table is the view's underlying table, so the list view is built from all of
            // its rows, not only the rows the view filters in.
            customerListView.CustomerInfo = dvResult.Table;

            customerListView.BuildListView();


            bool changeable = customerListView.IsAllBill;
            CustomerListViewEnabled = !changeable;


            this.Presentation.AdapterButton.GetButtonInAll("AllowProduce2").Visible = false;

            this.m_IsSOControllInvoice = true;


        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            //生产流程查看
            if (this.grdMain.Columns.Contains("GathingStatusProcess"))
            {
                // Replacing the cell template makes the grid create process cells in these
                // columns, which the formatting handler needs for its casts to succeed.
                this.grdMain.Columns["GathingStatusProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }

            if (this.grdMain.Columns.Contains("RequireProcess"))
                this.grdMain.Columns["RequireProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();

            // Users without the PMC manager permission do not see the allow-produce flags, who set
            // them or when; each column is hidden only if the result contains it.
            if (ApplicationPermission.App_PMCManager == false)
            {
                if (this.grdMain.Columns.Contains("IsAllowProduce1")) { this.grdMain.Columns["IsAllowProduce1"].Visible = false; }
                if (this.grdMain.Columns.Contains("IsAllowProduce2")) { this.grdMain.Columns["IsAllowProduce2"].Visible = false; }
                if (this.grdMain.Columns.Contains("AllowProduceBy1")) { this.grdMain.Columns["AllowProduceBy1"].Visible = false; }
                if (this.grdMain.Columns.Contains("AllowProduceBy2")) { this.grdMain.Columns["AllowProduceBy2"].Visible = false; }
                if (this.grdMain.Columns.Contains("AllowProduceTime1")) { this.grdMain.Columns["AllowProduceTime1"].Visible = false; }
                if (this.grdMain.Columns.Contains("AllowProduceTime2")) { this.grdMain.Columns["AllowProduceTime2"].Visible = false; }
            }
        }

        void processCell_InTrackIn(object sender, TSProcessPaintArgs e)
        {

            try
            {
                decimal finish = e.Number1;//已处理量
                decimal total = e.Number2;//总量
                // Number1 is the processed amount and Number2 the total; text with the overrun
                // prefix is shown when processed exceeds total, and the remaining-days prefix
                // otherwise.
                if (total < finish)
                {
                    // The int cast truncates toward zero, so 12.7 processed against 10 total shows
                    // 2, and 9.5 against 10 would show 0 in the other branch.
                    e.CellProcessRightText = "超" + (int)(finish - total) + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + (int)(total - finish) + "天";
                }
            }

            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }

        /// <summary>
        /// Totals the selected orders' unreceived amounts, with non-negative values in
        /// SumCustomerRTReceive and the absolute values of negative ones in
        /// SumCustomerRTReceiveNegative, and returns every selected row. For amounts 100, -30 and
        /// blank the sums are 100 and 30, and the blank counts as 0.
        /// </summary>
        internal List<DataRow> GetSelectOrderAboutCustomerInfo(out decimal SumCustomerRTReceive, out decimal SumCustomerRTReceiveNegative, out long selCustomerID)
        {
            SumCustomerRTReceive = 0;
            SumCustomerRTReceiveNegative = 0;
            selCustomerID = 0;

            long selSalesOrderCustomerID = 0;

            List<long> li = new List<long>();
            DataTable selInvoiceNoallInfoList = base.ReadMultiSelect();
            List<DataRow> returnList = new List<DataRow>();
            // With no selection, the sums and customer ID all stay 0 and an empty list is
            // returned.
            if (selInvoiceNoallInfoList == null)
            {
                return returnList;
            }

            for (int i = 0, B = selInvoiceNoallInfoList.Rows.Count; i < B; i++)
            {
                DataRow drSelect = selInvoiceNoallInfoList.Rows[i];

                long invoiceNo = drSelect["InvoiceNo"] != System.DBNull.Value ? Convert.ToInt64(drSelect["InvoiceNo"]) : 0;
                // After the loop this holds the last row's customer, with DBNull read as 0.
                selCustomerID = drSelect["CustomerNCodeID"] != System.DBNull.Value ? Convert.ToInt64(drSelect["CustomerNCodeID"]) : 0;

                // The first non-zero customer ID becomes the reference, and any later row with a
                // different ID, including a later row with no customer, throws so that orders of
                // different customers are never totalled together.
                if (selSalesOrderCustomerID != 0 && selSalesOrderCustomerID != selCustomerID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                if (selSalesOrderCustomerID == 0)
                {
                    selSalesOrderCustomerID = selCustomerID;
                }

                decimal defUnOriginalGenReceivedAmount = drSelect["UnOriginalGenReceivedAmount"].ToString().TrimEnd(null) != "" ? Convert.ToDecimal(drSelect["UnOriginalGenReceivedAmount"]) : 0m;

                if (defUnOriginalGenReceivedAmount >= 0)
                {
                    li.Add(invoiceNo);
                    returnList.Add(drSelect);
                    SumCustomerRTReceive += defUnOriginalGenReceivedAmount;
                }
                else
                {
                    li.Add(invoiceNo);
                    returnList.Add(drSelect);

                    defUnOriginalGenReceivedAmount = Math.Abs(defUnOriginalGenReceivedAmount);
                    SumCustomerRTReceiveNegative += defUnOriginalGenReceivedAmount;
                }
            }

            return returnList;
        }

    }

}
