/*
 * Runs an invoice query page that adds its own filters to the grid query, acts on selected invoice
 * rows through named toolbar actions, and reshapes print data into fixed-size pages. The query
 * override joins a customer list filter and an optional overtime condition onto the grid criteria
 * before the base runs the query. Most actions read checked rows, drop repeated InvoiceNo values,
 * and pass a table to ExecuteProgress.ExecuteNewLog under a log name taken from the _ModuleLog
 * page parameter. The result adapter is cast lazily from AdapterResult and cached in a field
 * shared by the query, action, key and approval methods. Closing the page writes the customer
 * filter back into PageParms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Plugin;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// A query page whose overrides add filters, act on selected rows by InvoiceNo and reshape
    /// report rows; the rest of the page's behavior is left to PresentationQueryPerm.
    /// </summary>
    public class SMInvoiceHeader4Retrun_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Hands the page parameters and control collection straight to the base; the adapter
        /// fields below start null and are filled on first use.
        /// </summary>
        public SMInvoiceHeader4Retrun_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Cached cast of AdapterResult, filled by whichever of OnPerformQuery, CustomAction,
        /// OnGetSelectedPKey or Approve runs first; the as-cast leaves it null for any other
        /// adapter type, and the member access that follows would then throw.
        /// </summary>
        private SMInvoiceHeader4Retrun_Result resultAdapter;
        /// <summary>
        /// Cached cast of AdapterCriteria, set on the first query; the editor values below are read
        /// through AdapterCriteria directly.
        /// </summary>
        private AdapterCriteriaGrid criteriaAdapter;
        private string customerCriterial;

        public String CustomerCriterial
        {
            set { customerCriterial = value; }
        }

        /// <summary>
        /// Appends page-specific clauses to the grid criteria, then passes a new argument object to
        /// the base with the same fields criteria and paging flags, so the base runs the widened
        /// query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFieldsCriteria = (string)e.FieldsCriteria;
            string strGridCriteria = (string)e.GridCriteria;
            int iToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;
            string strCustomerCriteria;

            ///////////////////////////Start 处理不是通用的查询条件：
            ///
            if (this.resultAdapter == null)
                this.resultAdapter = this.AdapterResult as SMInvoiceHeader4Retrun_Result;
            if (this.criteriaAdapter == null)
                this.criteriaAdapter = this.AdapterCriteria as AdapterCriteriaGrid;

            // The customer list's own filter comes first; when it is null or empty the fixed
            // Filter4ReturnBill string is used, and if that is empty too no customer clause is
            // added.
            strCustomerCriteria = this.resultAdapter.CustomerListViewCriteria;
            if (strCustomerCriteria == null || strCustomerCriteria == "")
                strCustomerCriteria = SM.Controls.CustomerListViewModel.QueryFilterString.Filter4ReturnBill;

            if (strCustomerCriteria != "")
            {
                // Clauses are joined with " And " only when something is already there, so grid
                // "A=1" plus customer "B=2" gives "A=1 And B=2", while empty grid criteria give
                // just "B=2".
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " And ";
                }
                strGridCriteria = strGridCriteria + strCustomerCriteria;
            }

            // IsOvertime 0 keeps orders inside the agreed return time, 1 keeps orders past it, and
            // any other value adds no restriction. Orders in stock (InStockStatus=2) are measured
            // up to InvoiceInStockTime; the rest are measured up to today. A null LimitTime counts
            // as 0. A day count exactly equal to the limit counts as inside it (0).
            if (((IAdapterCriteria)this.AdapterCriteria).GetEditorValue("IsOvertime") != DBNull.Value)
            {
                // An unset editor yields DBNull and skips this block; any value that
                // Convert.ToInt32 cannot turn into a number throws here.
                int ReturnType = Convert.ToInt32(((IAdapterCriteria)this.AdapterCriteria).GetEditorValue("IsOvertime"));
                if (ReturnType == 0)
                    strCustomerCriteria = @"( 
                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) 
                                    or 
                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))
                                        )";
                else if (ReturnType == 1)
                    strCustomerCriteria = @"(
                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) 
                                    or 
                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))
                                        )";
                else
                    strCustomerCriteria = "1=1";

                // The overtime clause reuses strCustomerCriteria as scratch and is joined after
                // any customer clause by the same rule; for a value such as 2, "1=1" is appended
                // and the result set is unchanged.
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " And ";
                }
                strGridCriteria = strGridCriteria + strCustomerCriteria;
            }
            ///////////////////////////End 处理不是通用的查询条件：
            ///
            base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, iToPageIndex, bToFirstPage, bToLastPage));
        }

        /// <summary>
        /// Before the base close runs, the adapter's current customer list filter overwrites the
        /// CustomerListViewCriteria entry in PageParms; the cast requires PageParms to be a
        /// Dictionary&lt;string, string&gt;.
        /// </summary>
        protected override void OnUIClose()
        {
            string sOldCriteria2 = ((SM.Adapter.SMInvoiceHeader4Retrun_Result)this.AdapterResult).CustomerListViewCriteria;
            ((System.Collections.Generic.Dictionary<string, string>)this.PageParms)["CustomerListViewCriteria"] = sOldCriteria2;
            base.OnUIClose();
        }

        /// <summary>
        /// Sets _BizObjID to "10000" in the edit page's parameters before the base opens it,
        /// replacing any value already there.
        /// </summary>
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            ((System.Collections.Generic.Dictionary<string, string>)args.PageParms)["_BizObjID"] = "10000";
            base.OnUICreateEdit(args);
        }

        /// <summary>
        /// Runs the base action first, then dispatches on the action name; unknown names do nothing
        /// more. Rows come from the checked boxes, falling back to ReadSelectedLine when none is
        /// checked.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // Now is the approval time used by btnApprove; it stays the current clock time unless
            // the date dialog replaces it.
            System.DateTime Now = System.DateTime.Now;
            string pageLogs = string.Empty;
            string strLog = string.Empty;
            string invoiceNoList;
            List<DataRow> dtS;
            DataView dv = null;
            DataSet ds = null;
            List<long> invoiceNo;

            // The log module name is the _ModuleLog page parameter when present, else a fixed
            // default; Approve repeats the same lookup.
            if (((System.Collections.Generic.Dictionary<string, string>)this.PageParms).ContainsKey("_ModuleLog"))
            {
                pageLogs = ((System.Collections.Generic.Dictionary<string, string>)this.PageParms)["_ModuleLog"];
            }
            else
            {
                pageLogs = "订单流程_订单回传";
            }

            if (this.resultAdapter == null)
                this.resultAdapter = this.AdapterResult as SMInvoiceHeader4Retrun_Result;
            dtS = ((AdapterResultGrid)this.resultAdapter).ReadSelectedCheckBox();
            if (dtS.Count <= 0)
                dtS = ((AdapterResultGrid)this.resultAdapter).ReadSelectedLine();

            invoiceNoList = "";

            switch (strAction)
            {
                case "btnUnSubmit":
                    {
                        if (dtS.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // Clone copies only the grid table's columns, so dt receives one imported
                        // row per distinct InvoiceNo; with selected invoices 5, 7, 5 it gets two
                        // rows and invoiceNoList becomes "5,7".
                        DataTable dt = (DataTable)dtS[0].Table.Clone();

                        invoiceNo = new List<long>();
                        foreach (DataRow dr in dtS)
                        {
                            // Convert.ToInt64 throws on a DBNull or non-numeric InvoiceNo, so each
                            // selected row needs a number here.
                            long lInvoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                            if (invoiceNo.Contains(lInvoiceNo)) continue;
                            invoiceNo.Add(lInvoiceNo);
                            dt.ImportRow(dr);
                            if (invoiceNoList != "")
                                invoiceNoList += ",";
                            invoiceNoList += dr["InvoiceNo"].ToString();
                        }

                        DataView dvcheck = new DataView();
                        // The ReApproved values of all collected invoices are fetched in one
                        // query, using an IN list built from the numbers above.
                        if (invoiceNoList != "")
                            dvcheck = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80300, "ReApproved", "InvoiceNO in ( " + invoiceNoList + " )");

                        int reApproved = 0;
                        // Every returned row is checked. A blank or null ReApproved
                        // counts as 0, meaning not rechecked.
                        for (int k = 0; k < dvcheck.Count && reApproved == 0; k++)
                        {
                            DataRowView drvCheck = dvcheck[k];
                            string sReApproved;
                            if (drvCheck["ReApproved"] == DBNull.Value || drvCheck["ReApproved"].ToString().TrimEnd(new char[] { }) == "")
                                sReApproved = "0";
                            else
                                sReApproved = drvCheck["ReApproved"].ToString().TrimEnd(new char[] { });
                            // Convert.ToInt32 throws on a non-numeric ReApproved; the loop
                            // condition stops at the first non-zero value, which is enough for the
                            // check below.
                            reApproved = Convert.ToInt32(sReApproved);
                        }
                        // One rechecked invoice blocks the whole batch: an error is shown and no
                        // rows go to ExecuteNewLog.
                        if (reApproved != 0)
                        {
                            WinFunction.ShowErrorMessage("订单已进行复核，要进行反审，请先将订单反复核！");
                            return;
                        }

                        strLog = this.PageTitle + "_取消审核订单";
                        // The distinct rows go to ExecuteNewLog with code 1000005 and a log title
                        // made of the page title plus a fixed suffix.
                        ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000005, dt, "", "", pageLogs, strLog, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out ds, out dv);
                        return;
                    }

                case "OpenView":
                    {
                        if (dtS.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // Only the first selected row is opened; its InvoiceNo, with trailing
                        // whitespace trimmed, becomes the _PKeyValue of a modal edit page, and a
                        // blank number shows an error instead.
                        invoiceNoList = dtS[0]["InvoiceNo"].ToString().TrimEnd(new char[] { });
                        if (invoiceNoList == "")
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        ZalveZa.IUI.IPageApp reqLoadPopupPage;
                        reqLoadPopupPage = RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + invoiceNoList + "&_PageStatus=_Edit");
                        RequestPage.ShowDialogPage(reqLoadPopupPage);
                        return;
                    }

                case "btnApprove":
                    {
                        bool bAppointedDay = false;
                        // bAppointedDay starts false and stays false unless GetConfigValue sets
                        // it; when true, the date dialog runs before the selection check, and
                        // cancelling it ends the action.
                        ZalveZa.AppConfig.Settings.GetConfigValue("TSAppointedDay", ref bAppointedDay);
                        if (bAppointedDay)
                        {
                            SetTimer appointedDay = new SetTimer("回传确认日期");
                            RequestPage.ShowDialogPage(appointedDay);
                            Now = appointedDay.GetSelectedTime();
                            bool Z_OK = appointedDay.IsConfirmed();
                            if (!Z_OK)
                                return;
                        }

                        if (dtS.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // The grid's columns are kept, but each new row sets only InvoiceNo, plus
                        // ApproveTime when a date was chosen (the column is added if the grid
                        // lacks it); repeated invoices are skipped.
                        DataTable dtInvoiceHeader = (DataTable)dtS[0].Table.Clone();
                        if (bAppointedDay && !dtInvoiceHeader.Columns.Contains("ApproveTime"))
                            dtInvoiceHeader.Columns.Add("ApproveTime", typeof(System.DateTime));

                        invoiceNo = new List<long>();
                        foreach (System.Data.DataRow drv in dtS)
                        {
                            DataRow drNew = dtInvoiceHeader.NewRow();
                            Int64 rvInvoiceNo = Convert.ToInt64(drv["InvoiceNo"]);

                            if (invoiceNo.Contains(rvInvoiceNo))
                                continue;
                            invoiceNo.Add(rvInvoiceNo);

                            drNew["InvoiceNo"] = rvInvoiceNo;
                            dtInvoiceHeader.Rows.Add(drNew);
                            if (bAppointedDay)
                                drNew["ApproveTime"] = Now;
                        }

                        strLog = this.PageTitle + "_确认回传";
                        // The rows go to ExecuteNewLog with code 1000004 before any message
                        // handling, so what follows cannot undo that step.
                        ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000004, dtInvoiceHeader, "", "", pageLogs, strLog, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out ds, out dv);

                        int errorCode = 0;
                        CYSAREX.Data.Contants.enDataProxyError sDBError = CYSAREX.Data.Contants.enDataProxyError.None;
                        String errorData = "";
                        // A settings view is read with a fixed filter, and ParseDBReturn handles
                        // the error outputs of that call before the rows are used.
                        System.Data.DataView dvInvoices = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1009801, "OrderType = 0", ref errorCode, ref sDBError, ref errorData);
                        WinFunction.ParseDBReturn(errorCode, sDBError, errorData);
                        System.Data.DataTable dtInvoicesList = (System.Data.DataTable)dvInvoices.ToTable();
                        // No settings row, or an SMSAuto of 0, ends the action here, after the
                        // rows have already gone to ExecuteNewLog.
                        if (dtInvoicesList.Rows.Count <= 0)
                            return;
                        if (Convert.ToInt32(dtInvoicesList.Rows[0]["SMSAuto"]) == 0)
                            return;

                        // invoiceNoList is still empty here because only this loop fills it in
                        // this case; unlike the earlier loop, every selected row is added, so a
                        // repeated invoice is listed again, each time next to its CustomerNCodeID.
                        string Customers = "";
                        foreach (DataRow dr in dtS)
                        {
                            if (invoiceNoList != "")
                                invoiceNoList += ",";
                            invoiceNoList += dr["InvoiceNo"].ToString().TrimEnd(new char[] { });
                            if (Customers != "")
                                Customers += ",";
                            Customers += dr["CustomerNCodeID"].ToString().TrimEnd(new char[] { });
                        }
                        ////订单回传（客户）
                        ZalveZa.IUI.IPageApp reqLoadPopupPage = RequestPage.GetPageByURL("30019?_BizObjID=10040&SendMsgType=ReceivePart&InvoiceNostr=" + invoiceNoList + "&CustomerNCodeIDStr=" + Customers);
                        // The page built from both comma lists opens as a modal dialog, and the
                        // action ends when it closes.
                        RequestPage.ShowDialogPage(reqLoadPopupPage);
                        return;
                    }

                // All three buttons call Approve with FuncStatus 1, which picks code 1000022; they
                // differ only in IsApprove1, IsApprove2 and IsFinalApprove: true/true/true,
                // false/true/true and false/false/true.
                case "btnAppUnApprove0":
                    this.Approve(1, true, true, true);
                    return;

                case "btnAppUnApprove1":
                    this.Approve(1, false, true, true);
                    return;

                case "btnAppUnApprove2":
                    this.Approve(1, false, false, true);
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// After the base fills the key list, the InvoiceNo of each checked row is appended as a
        /// string unless it is already present, so no key is added twice.
        /// </summary>
        protected override void OnGetSelectedPKey(ref List<String> lstPKey)
        {
            base.OnGetSelectedPKey(ref lstPKey);
            if (this.resultAdapter == null)
                this.resultAdapter = this.AdapterResult as SMInvoiceHeader4Retrun_Result;
            foreach (System.Data.DataRow drv in ((AdapterResultGrid)this.resultAdapter).ReadSelectedCheckBox())
            {
                string invoiceNo = drv["InvoiceNo"].ToString();
                if (lstPKey.Contains(invoiceNo))
                    continue;
                lstPKey.Add(invoiceNo);
            }
        }

        /// <summary>
        /// Narrows the report's first table to checked rows, pads it to whole pages and writes each
        /// page's joined remarks onto its last row, all in place on args.DataSource before the base
        /// and SetPrintArgs run.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            System.Data.DataTable dt, dtSelected;
            System.Data.DataRow drTemplate;
            int iPageRwos = 0;
            string sOrderFormRemark;
            string sDetailDescription;

            // With no data source nothing is reshaped, but the base handler and SetPrintArgs still
            // run in the same order as at the end.
            if (args.DataSource == null)
            {
                base.OnRequestReportArgsReady(args);
                this.SetPrintArgs(args, 1);
                return;
            }
            dt = (System.Data.DataTable)args.DataSource.Tables[0];

            //只打印勾选的行
            DataView dvSelected = new DataView(dt);
            // Rows with Z_Select = 1 are copied out first because dt is cleared below; if no row
            // is checked, every row is printed.
            dvSelected.RowFilter = "Z_Select = 1";
            dtSelected = (System.Data.DataTable)args.DataSource.Tables[0].Clone();
            foreach (System.Data.DataRowView drv in dvSelected)
            {
                dtSelected.ImportRow(drv.Row);
            }

            if (dtSelected.Rows.Count == 0)
            {
                dt = (System.Data.DataTable)args.DataSource.Tables[0];
            }
            else
            {
                // Clearing and re-importing keeps the same table object that args.DataSource
                // holds, so the report sees only the checked rows.
                dt.Clear();
                foreach (System.Data.DataRow dr in dtSelected.Rows)
                {
                    dt.ImportRow(dr);
                }
            }

            // Both report columns are added only when missing, so a later print reuses them.
            if (!dt.Columns.Contains("DetailDescription_PageTotal"))
                dt.Columns.Add("DetailDescription_PageTotal", typeof(string));
            if (!dt.Columns.Contains("isDisplayInReport"))
                dt.Columns.Add("isDisplayInReport", typeof(byte));

            // Without a template row that has a Description column, no padding or page remarks are
            // made and the filtered table prints as it is.
            drTemplate = (System.Data.DataRow)args.ReportTemplateConfig;
            if (drTemplate != null && drTemplate.Table.Columns.Contains("Description"))
            {
                iPageRwos = 23;
                // If the template's Description is not a number, or is zero, an exception is
                // thrown. The page size is then 23 and no padding is added.
                try
                {
                    iPageRwos = Convert.ToInt32(drTemplate["Description"].ToString().TrimEnd(new char[] { }));
                    // Padding fills out the last page: with 23 rows per page and 30 rows, 30 % 23
                    // = 7 and (23 - 7) % 23 = 16 blank rows are added, giving 46; with 46 rows the
                    // outer % gives 0 and nothing is added.
                    int mod = (iPageRwos - dt.Rows.Count % iPageRwos) % iPageRwos;
                    for (int j = 0; j < mod; j++)
                    {
                        System.Data.DataRow tc = dt.NewRow();
                        dt.Rows.Add(tc);
                    }
                }
                catch
                {
                    iPageRwos = 23;
                }

                sOrderFormRemark = "";
                int iRowCount = dt.Rows.Count;
                // iRowCount includes the blank padding rows; their DetailDescription is DBNull,
                // which becomes an empty string and adds no remark.
                for (int i = 0; i < iRowCount; i++)
                {
                    System.Data.DataRow dr = dt.Rows[i];
                    // The last row of each page carries the joined remarks of all rows on that
                    // page, its own included. Numbering uses the row's position in the whole
                    // table, so with 23 rows per page, row 24 is listed as "24、".
                    sDetailDescription = dr["DetailDescription"].ToString().TrimEnd(new char[] { });
                    if (sDetailDescription != "")
                    {
                        if (sOrderFormRemark != "")
                            sOrderFormRemark = sOrderFormRemark + "；";
                        sOrderFormRemark = sOrderFormRemark + (i + 1) + "、 " + sDetailDescription + " ";
                    }
                    if ((i + 1) % iPageRwos == 0)
                    {
                        dr["DetailDescription_PageTotal"] = sOrderFormRemark;
                        dr["isDisplayInReport"] = 1;
                        sOrderFormRemark = "";
                    }

                    // Only needed when the row count is not a whole number of pages, as after the
                    // fallback to 23: with 30 rows, row 30 carries the remarks of rows 24 to 30.
                    if (i == dt.Rows.Count - 1 && sOrderFormRemark != "")
                    {
                        dr["DetailDescription_PageTotal"] = sOrderFormRemark;
                        dr["isDisplayInReport"] = 1;
                        sOrderFormRemark = "";
                    }
                }
            }

            base.OnRequestReportArgsReady(args);
            this.SetPrintArgs(args, 1);
        }

        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            // Once the base has finished printing, the print status is recorded through
            // InsertPrintReportStatus.
            this.InsertPrintReportStatus();
        }

        /// <summary>
        /// Builds a five-column table of distinct checked invoices, copies the three approval flags
        /// onto every row and passes it to ExecuteNewLog; FuncStatus 0 picks code 1000021 and any
        /// other value picks 1000022, each with its own log title suffix.
        /// </summary>
        private void Approve(int FuncStatus, bool approve1, bool approve2, bool approve) 
        {
            int iFuncStatus = 0;
            string propertyname = string.Empty;
            DataView dv = null;
            DataSet ds = null;
            System.Data.DataTable dt = null;
            List<long> invoiceNo;
            List<System.Data.DataRow> dtS;

            if (FuncStatus == 0)
            {
                iFuncStatus = 1000021;
                propertyname = "多审-订单审核";
            }
            else
            {
                iFuncStatus = 1000022;
                propertyname = "多审-订单反审";
            }

            if (this.resultAdapter == null)
                this.resultAdapter = this.AdapterResult as SMInvoiceHeader4Retrun_Result;
            // Unlike CustomAction, only checked boxes count here; with none checked an error is
            // shown and nothing runs.
            dtS = ((AdapterResultGrid)this.resultAdapter).ReadSelectedCheckBox();
            if (dtS.Count <= 0)
            {
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            dt = new System.Data.DataTable();
            dt.Columns.Add("InvoiceNo", typeof(long));
            dt.Columns.Add("InvoiceName", typeof(string));
            dt.Columns.Add("IsApprove1", typeof(bool));
            dt.Columns.Add("IsApprove2", typeof(bool));
            dt.Columns.Add("IsFinalApprove", typeof(bool));

            invoiceNo = new List<long>();
            foreach (DataRow dr in dtS)
            {
                long i = Convert.ToInt64(dr["InvoiceNo"]);

                if (invoiceNo.Contains(i))
                    continue;
                invoiceNo.Add(i);

                DataRow dRow = dt.NewRow();
                dRow["InvoiceNo"] = dr["InvoiceNo"];
                dRow["InvoiceName"] = dr["InvoiceName"];

                dRow["IsApprove1"] = approve1;
                dRow["IsApprove2"] = approve2;
                dRow["IsFinalApprove"] = approve;
                dt.Rows.Add(dRow);
            }
            // AcceptChanges leaves every new row in the Unchanged state before the table is handed
            // over.
            dt.AcceptChanges();

            string logname;
            if (((System.Collections.Generic.Dictionary<string, string>)this.PageParms).ContainsKey("_ModuleLog"))
            {
                logname = ((System.Collections.Generic.Dictionary<string, string>)this.PageParms)["_ModuleLog"];
            }
            else
            {
                logname = "订单流程_订单回传";
            }
            // The log title is the page title, an underscore and the suffix chosen at the top.
            ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(this.BizObjID, iFuncStatus, dt, "", "", logname, (string)(this.PageTitle + "_" + propertyname), this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out ds, out dv);
        }

        /// <summary>
        /// The base builds the result config first and DoorParmColumnHelper then adjusts it; the
        /// two criteria handlers below keep the same base-then-helper order.
        /// </summary>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            DoorParmColumnHelper.DoorParm4ResultConfigData(args,true);
        }

        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            // A comma goes in only when the list is non-empty: "InvoiceNo" becomes
            // "InvoiceNo,CustomerNCodeID", and "" becomes "CustomerNCodeID".
            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }
    }
}
