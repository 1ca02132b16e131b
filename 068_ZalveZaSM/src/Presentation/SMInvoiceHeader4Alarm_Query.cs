/*
 * Runs toolbar actions on invoice-header rows chosen in a query grid, narrows each query before it
 * runs, and flags result rows as read-only. CustomAction takes the checked rows, or the selected
 * line when none are checked. It then either sends each row through a stored procedure and
 * requeries, or opens a dialog page whose parameters are built from those rows. OnPerformQuery
 * adds a key "in" clause and an IsCompleted condition to the criteria before the base class runs
 * them. OnHandleQueryResult sets a _ReadOnly flag by matching row keys against a table returned by
 * GetConfigsFromSP. The invoiceHeader table is filled by the receive-amount action and read later
 * by the child page's UIReady handler.
 */
using System;
using ZalveZa.SM.Adapter;
using System.Data;
using ZalveZa.Presentation;
using System.Collections.Generic;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
namespace ZalveZa.SM.Presentation
{
    public class SMInvoiceHeader4Alarm_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4Alarm_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Cached on first CustomAction call through an "as" cast, so it stays null if
        /// AdapterResult is of another type.
        /// </summary>
        private SMInvoiceHeader4Alarm_Result adapterResult;
        private SMInvoiceHeader4Alarm_Criteria adapterCriteria;
        /// <summary>
        /// Kept across calls: columns are added once, and rows are cleared and rebuilt on each
        /// receive-amount action.
        /// </summary>
        private DataTable invoiceHeader;

        protected override void CustomAction(string strAction)
        {
            // The base action runs first, then the selection is read for every action, even those
            // that do not use it.
            base.CustomAction(strAction);
            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeader4Alarm_Result;
            }
            // Checked rows take priority; if none are checked the selected line is used, and the
            // list can still be empty.
            List<DataRow> cklist = ((AdapterResultGrid)this.adapterResult).ReadSelectedCheckBox();
            if (cklist.Count == 0)
            {
                cklist = ((AdapterResultGrid)this.adapterResult).ReadSelectedLine();
            }
            long completeReceive = 0L;
            ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailCompleteReceive", ref completeReceive);

            if (strAction == "OutStock")
            {
                DataView dvResult = null;
                DataSet dsResult = null;
                foreach (DataRow dr in cklist)
                {
                    // Each row is copied into a one-row clone of its own table, so the procedure
                    // gets one row per call with the grid's schema; dvResult and dsResult are
                    // overwritten on each call and never read.
                    DataTable dtResult = dr.Table.Clone();
                    DataRow drOutStock = dtResult.NewRow();
                    drOutStock.ItemArray = dr.ItemArray;
                    dtResult.Rows.Add(drOutStock);
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000900, dtResult, ref dvResult, ref dsResult);
                }
                // Requeries once after all rows are sent, so the grid shows the state produced by
                // the procedure.
                this.PerformQuery();
                return;
            }
            if (strAction == "OutStockPlan")
            {
                // The chosen time is read before confirmation is checked; on cancel the method
                // returns and nothing is sent.
                SetTimer setTime = new SetTimer("计划发货日期");
                RequestPage.ShowDialogPage(setTime);
                DateTime outStockPlanTime = setTime.GetSelectedTime();
                if (!setTime.IsConfirmed()) return;
                bool hasDifference = false;
                foreach (DataRow dr in cklist)
                {
                    // Blank or DBNull quantities count as 0 through ReadPlanQty; for example, a
                    // total of 10 against parts 4+3+2+0+0+0=9 sets hasDifference.
                    decimal totalQty = ReadPlanQty(dr, "CurrentOutStockPlanQty");
                    decimal framQty = ReadPlanQty(dr, "CurrentFramOutStockPlanQty");
                    decimal fanQty = ReadPlanQty(dr, "CurrentFanOutStockPlanQty");
                    decimal glassQty = ReadPlanQty(dr, "CurrentGlassOutStockPlanQty");
                    decimal boardQty = ReadPlanQty(dr, "CurrentBoardOutStockPlanQty");
                    decimal waistQty = ReadPlanQty(dr, "CurrentWaistOutStockPlanQty");
                    decimal fittingQty = ReadPlanQty(dr, "CurrentFittingOutStockPlanQty");
                    if (totalQty != framQty + fanQty + glassQty + boardQty + waistQty + fittingQty)
                    {
                        hasDifference = true;
                    }
                }
                // One confirmation covers the whole selection; declining stops before any row is
                // sent, and with no mismatch no prompt appears.
                if (hasDifference && WinFunction.ShowConfirmMessage("所选数据行中存在本次计划发货总数与部件的本次计划发货数合计值不相等的情况，是否继续执行保存？") != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                DataRow drInvoiceHeader = null;
                DataView dvResult = null;
                DataSet dsResult = null;
                foreach (DataRow dr in cklist)
                {
                    DataTable dtResult = dr.Table.Clone();
                    drInvoiceHeader = dtResult.NewRow();
                    drInvoiceHeader.ItemArray = dr.ItemArray;
                    // Every copied row gets the same chosen time; the grid's own row is left
                    // untouched because only the copy is changed.
                    drInvoiceHeader["OutStockPlanTime"] = outStockPlanTime;
                    dtResult.Rows.Add(drInvoiceHeader);
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000115, dtResult, ref dvResult, ref dsResult);
                }
                this.PerformQuery();
                return;
            }
            if (strAction == "btnShowReceive")
            {
                decimal shouldReceiveAmount;
                decimal refundAmount;
                long customerNCodeID;
                // The out totals are not used here; only the returned rows matter.
                List<DataRow> receiveRows = this.adapterResult.GetSelectRowsPlus(out shouldReceiveAmount, out refundAmount, out customerNCodeID);
                if (receiveRows != null && receiveRows.Count > 0)
                {
                    string invoiceNoStr = "";
                    // Trimmed invoice numbers are joined with commas, for example "A1 " and "B2"
                    // become "A1,B2".
                    for (int i = 0; i < receiveRows.Count; i++)
                    {
                        if (invoiceNoStr != "")
                        {
                            invoiceNoStr = invoiceNoStr + ",";
                        }
                        invoiceNoStr = invoiceNoStr + receiveRows[i]["InvoiceNo"].ToString().TrimEnd();
                    }
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("30015", "_BizObjID", "10010", "InvoiceNostr", invoiceNoStr));
                    this.PerformQuery();
                    return;
                }
                // With no rows, the page opens without an invoice list, and no requery follows.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("30015", "_BizObjID", "10010"));
                return;
            }
            if (strAction == "btnCalculate")
            {
                if (cklist.Count > 0)
                {
                    // The batch calculation dialog receives the checked or selected rows, and the
                    // grid is requeried after it closes.
                    RequestPage.ShowDialogPage(new SMBatchCalculate(cklist, false, 271505));
                    this.PerformQuery();
                    return;
                }
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
            if (strAction == "btnReveiceAmount")
            {
                decimal shouldReceiveAmount;
                decimal refundAmount;
                long customerNCodeID;
                List<DataRow> receiveRows = this.adapterResult.GetSelectRowsPlus(out shouldReceiveAmount, out refundAmount, out customerNCodeID);
                // Unlike the other actions, an empty selection raises an exception instead of
                // showing an error message.
                if (receiveRows == null || receiveRows.Count == 0)
                {
                    throw new Exception("请选择单据!");
                }
                // Net amount passed to the receive page, for example 1000 due minus 200 refund
                // gives 800.
                decimal currencyReceiveAmount = shouldReceiveAmount - refundAmount;
                if (this.invoiceHeader == null)
                {
                    this.invoiceHeader = new DataTable();
                }
                // Each column is added only when missing, so repeated use keeps a single schema;
                // the rows are then cleared so only the current selection is carried.
                if (!this.invoiceHeader.Columns.Contains("ReceiveDetailType"))
                    this.invoiceHeader.Columns.Add("ReceiveDetailType", typeof(int));
                if (!this.invoiceHeader.Columns.Contains("InvoiceNo"))
                    this.invoiceHeader.Columns.Add("InvoiceNo", typeof(long));
                if (!this.invoiceHeader.Columns.Contains("InvoiceName"))
                    this.invoiceHeader.Columns.Add("InvoiceName", typeof(string));
                if (!this.invoiceHeader.Columns.Contains("BillDate"))
                    this.invoiceHeader.Columns.Add("BillDate", typeof(DateTime));
                if (!this.invoiceHeader.Columns.Contains("OriginalInvoiceAmount"))
                    this.invoiceHeader.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                if (!this.invoiceHeader.Columns.Contains("OriginalDetailReceivedAmount"))
                    this.invoiceHeader.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                if (!this.invoiceHeader.Columns.Contains("OriginalUnReceivedAmount"))
                    this.invoiceHeader.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                if (!this.invoiceHeader.Columns.Contains("OriginalRealReceiveAmount"))
                    this.invoiceHeader.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                this.invoiceHeader.Rows.Clear();
                for (int i = 0; i < receiveRows.Count; i++)
                {
                    DataRow drv = this.invoiceHeader.NewRow();
                    DataRow source = receiveRows[i];
                    drv["ReceiveDetailType"] = 1;
                    drv["InvoiceNo"] = source["InvoiceNo"];
                    drv["InvoiceName"] = source["InvoiceName"];
                    drv["BillDate"] = source["BillDate"];
                    drv["OriginalInvoiceAmount"] = source["OriginalInvoiceAmount"];
                    // A DBNull or blank received amount becomes 0, so the decimal column never
                    // gets an empty string.
                    drv["OriginalDetailReceivedAmount"] = source["OriginalGenReceivedAmount"].ToString().TrimEnd() == "" ? (object)0 : source["OriginalGenReceivedAmount"];
                    drv["OriginalUnReceivedAmount"] = source["UnOriginalGenReceivedAmount"];
                    // Both the unreceived and the real receive amounts take the same source value,
                    // so the real receive amount starts at the full outstanding amount.
                    drv["OriginalRealReceiveAmount"] = source["UnOriginalGenReceivedAmount"];
                    this.invoiceHeader.Rows.Add(drv);
                }
                // Marks the rebuilt rows as Unchanged before they are handed to the child page.
                this.invoiceHeader.AcceptChanges();
                var receivePage = RequestPage.GetPageByURLParams("30009", "_BizObjID", "10010",
                    "CustomerNCodeID", customerNCodeID.ToString(),
                    "IsFromReceive", "1",
                    "OriginalShouldReceiveAmount", shouldReceiveAmount.ToString().TrimEnd(),
                    "OriginalRefundAmount", refundAmount.ToString().TrimEnd(),
                    "OriginalCurrencyReceiveAmount", currencyReceiveAmount.ToString().TrimEnd(),
                    "_PageStatus", "_Add");
                ((PresentationEdit)((ZalveZa.UIBase.UIBill)receivePage).EditPresentation).UIReady += new UIReadyEventHandler(this.performQuery_ChildPageUIReadyAfter);
                // The handler is attached before the dialog opens and reads invoiceHeader when the
                // child edit page is ready, so the table must already be filled at this point.
                RequestPage.ShowDialogPage(receivePage);
                this.PerformQuery();
                return;
            }
            if (strAction == "btnMeterial")
            {
                if (cklist.Count > 0)
                {
                    // Both ID lists are built in the same row order, so the nth entry of each
                    // comes from the same row.
                    string BOMHeaderIDStr = "";
                    string invoiceDetailIDStr = "";
                    foreach (DataRow dr in cklist)
                    {
                        string bomHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                        if (!string.IsNullOrEmpty(BOMHeaderIDStr))
                        {
                            BOMHeaderIDStr = BOMHeaderIDStr + ",";
                        }
                        BOMHeaderIDStr = BOMHeaderIDStr + bomHeaderID;

                        string invoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                        if (!string.IsNullOrEmpty(invoiceDetailIDStr))
                        {
                            invoiceDetailIDStr = invoiceDetailIDStr + ",";
                        }
                        invoiceDetailIDStr = invoiceDetailIDStr + invoiceDetailID;
                    }
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("30018", "_BizObjID", "10039", "BOMHeaderIDStr", BOMHeaderIDStr, "InvoiceDetailIDStr", invoiceDetailIDStr));
                    return;
                }
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
            if (strAction == "OpenView")
            {
                if (cklist.Count > 0)
                {
                    // Only the first chosen row is opened; a blank invoice number gets the same
                    // error as an empty selection.
                    string invoiceNo = cklist[0]["InvoiceNo"].ToString().TrimEnd();
                    if (invoiceNo != "")
                    {
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + invoiceNo + "&_PageStatus=_Edit"));
                        return;
                    }
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
        }

        /// <summary>
        /// Returns 0 for DBNull or whitespace; otherwise the trimmed text goes through
        /// Convert.ToDecimal, which throws on text that is not numeric.
        /// </summary>
        private static decimal ReadPlanQty(DataRow row, string columnName)
        {
            string text = "0";
            if (row[columnName] != DBNull.Value && row[columnName].ToString().TrimEnd() != "")
            {
                text = row[columnName].ToString().TrimEnd();
            }
            return Convert.ToDecimal(text);
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Cached on first query through an "as" cast, like adapterResult.
            if (this.adapterCriteria == null)
            {
                this.adapterCriteria = this.AdapterCriteria as SMInvoiceHeader4Alarm_Criteria;
            }
            string filter = e.FieldsCriteria;
            string sort = e.GridCriteria;
            int pageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool isLastPage = e.ToLastPage;

            // Status 0 drops the user's filter and sort but keeps the key clause, status 1 keeps
            // both and adds the key clause, and any other status skips the key clause entirely.
            if (this.adapterCriteria.AlarmConfigStatus == 0 || this.adapterCriteria.AlarmConfigStatus == 1)
            {
                if (this.adapterCriteria.AlarmConfigStatus == 0)
                {
                    sort = filter = "";
                }

                if (this.PageParms.ContainsKey("PKeyValueFilter") && this.PageParms.ContainsKey("PKeyName")
                    && this.PageParms["PKeyName"] != "" && this.PageParms["PKeyValueFilter"] != "")
                {
                    if (filter != "")
                    {
                        filter = filter + " And ";
                    }
                    // For example, PKeyName "InvoiceNo" and PKeyValueFilter "5,7" give "InvoiceNo
                    // in (5,7)", joined to any earlier filter with " And ".
                    filter = string.Concat(filter, this.PageParms["PKeyName"], " in (", this.PageParms["PKeyValueFilter"], ")");
                }
            }

            if (filter != "")
            {
                filter = filter + " And ";
            }
            // Every query carries this condition, so a null IsCompleted is treated as not
            // completed; with status 0 the result is, for example, "InvoiceNo in (5,7) And
            // isnull(IsCompleted,0)=0 ".
            filter = filter + " isnull(IsCompleted,0)=0 ";

            base.OnPerformQuery(new PerformQueryEventArgs(filter, sort, pageIndex, toFirstPage, isLastPage));
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)  
        {
            base.OnHandleQueryResult(args);
            DataView dv = args.ResultData;
            // The new column holds DBNull on every row unless the branch below assigns it.
            dv.Table.Columns.Add("_ReadOnly", typeof(int));
            string keyFilter = this.PageParms.ContainsKey("PKeyValueFilter") ? this.PageParms["PKeyValueFilter"] : "";
            string keyName = this.PageParms.ContainsKey("PKeyName") ? this.PageParms["PKeyName"] : "";
            // A missing AlarmID becomes 0, and a present but non-numeric value makes
            // Convert.ToInt64 throw.
            long alarmID = this.PageParms.ContainsKey("AlarmID") ? Convert.ToInt64(this.PageParms["AlarmID"]) : 0;
            // Flags are set only when a key name is given and AlarmID is present and not 29.
            if (keyName != "" && this.PageParms.ContainsKey("AlarmID") && !alarmID.ToString().Equals("29"))
            {
                // The config table is fetched once per result set and then searched for each row.
                DataTable configData = this.GetConfigsFromSP(alarmID, keyFilter);
                foreach (DataRowView r in dv)
                {
                    string pkValue = r[keyName].ToString();
                    // A row whose key is empty is always read-only.
                    if (pkValue == "")
                    {
                        r["_ReadOnly"] = 1;
                    }
                    else
                    {
                        // Builds an unquoted equality expression, for example "InvoiceNo=5"; a row
                        // is editable only if the config table holds a row with that key.
                        string filter = keyName + "=" + pkValue;
                        if (configData.Select(filter).Length == 0)
                        {
                            r["_ReadOnly"] = 1;
                        }
                        else
                        {
                            r["_ReadOnly"] = 0;
                        }
                    }
                }
            }
            args.ResultData = dv;
        }

        /// <summary>
        /// Wraps the alarm ID and key filter in a one-row table used as the stored procedure's
        /// input.
        /// </summary>
        private DataTable GetConfigsFromSP(long AlarmID, string KeyFilter)
        {
            DataTable configData = new DataTable();
            configData.Columns.Add("AlarmID", typeof(long));
            configData.Columns.Add("KeyFilter", typeof(string));

            DataRow dr = configData.NewRow();
            dr["AlarmID"] = AlarmID;
            dr["KeyFilter"] = KeyFilter;
            configData.Rows.Add(dr);
            configData.AcceptChanges();

            DataView dvRes = null;
            DataSet dsRes = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1010004, configData, ref dvRes, ref dsRes);
            // The returned table comes from the view that the procedure call assigns to dvRes.
            return dvRes.Table;
        }

        /// <summary>
        /// Loads the prepared invoiceHeader rows into the result adapter of the child page's first
        /// child presentation.
        /// </summary>
        void performQuery_ChildPageUIReadyAfter(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(this.invoiceHeader);
        }
    }
}
