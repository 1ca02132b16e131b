/*
 * Runs a query page over subscription invoices: it narrows the grid query, collects the keys of
 * checked rows, and runs toolbar actions on the selected invoices. OnPerformQuery adds a
 * customer-list filter to the grid criteria before handing off to the base query.
 * OnGetSelectedPKey merges checked invoice numbers into the base key list. CustomAction gathers
 * the checked rows, or the current line, and either opens receipt, SMS, view or other-receivable
 * dialogs or passes the selected invoice numbers to ExecuteProgress for allow-produce and
 * cancel-approval logging. The receipt action fills the shared receiveDetailTable and hooks
 * OnReceiveEditUIReady, which imports that table into the receipt page once its UI is ready.
 */
namespace ZalveZa.SM.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.AppConfig;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.IUI;
    using ZalveZa.PageCommon;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    using ZalveZa.SM.Controls;
    using ZalveZa.UIBase;

    /// <summary>
    /// Derives from PresentationQueryPerm; the overrides below hook into its query, key selection,
    /// custom action, print, edit-creation and overview-field steps.
    /// </summary>
    public class SMInvoiceHeader4Subscription_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4Subscription_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Set lazily by casting AdapterResult in OnPerformQuery, OnGetSelectedPKey and
        /// CustomAction. If the adapter is not a SMInvoiceHeader4Subscription_Result, the cast
        /// gives null and the later member calls throw NullReferenceException.
        /// </summary>
        private SMInvoiceHeader4Subscription_Result adapterResult;
        private AdapterCriteriaGrid adapterCriteria;
        /// <summary>
        /// Filled by the btnReveiceAmount action and read later by OnReceiveEditUIReady. The
        /// instance is kept across calls, so each column is added only once and only the rows are
        /// cleared each time.
        /// </summary>
        private DataTable receiveDetailTable;
        /// <summary>
        /// Reset to empty at the start of every CustomAction call. The show-receive, SMS and
        /// allow-produce paths then append each selected invoice name followed by the "、"
        /// separator.
        /// </summary>
        private string invoiceNames;
        private string customerCriterial;

        public string CustomerCriterial
        {
            set
            {
                this.customerCriterial = value;
            }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The incoming criteria are copied to locals because the base query receives a new
            // PerformQueryEventArgs built from them, not the original object.
            string str = (string) e.FieldsCriteria;
            string str2 = (string) e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeader4Subscription_Result;
            }
            if (this.adapterCriteria == null)
            {
                this.adapterCriteria = this.AdapterCriteria as AdapterCriteriaGrid;
            }
            // The adapter's own customer criteria take priority; the model's
            // Filter4SubscriptionBill string is used only when that value is null or empty.
            string str4 = this.adapterResult.CustomerListViewCriteria;
            if ((str4 == null) || (str4 == ""))
            {
                str4 = Controls.CustomerListViewModel.QueryFilterString.Filter4SubscriptionBill;
            }
            // Joins the customer filter to any existing grid criteria. For grid criteria "A" and
            // filter "B" the result is "A And B"; with empty grid criteria it is just "B".
            if (str4 != "")
            {
                if (str2 != "")
                {
                    str2 = str2 + " And ";
                }
                str2 = str2 + str4;
            }
            if (ApplicationPermission.App_PMCManager)
            {
                // Under the PMC manager permission, this exact text fragment is widened so that
                // rows with either allow-produce flag unset also match. The replacement only takes
                // effect when the criteria contain the fragment character for character.
                str2 = str2.Replace("isnull(IsAllowProduce,0) = 0", "(isnull(IsAllowProduce,0) = 0 or isnull(IsAllAllowProduce2,0)=0)");
            }
            base.OnPerformQuery(new PerformQueryEventArgs(str, str2, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void OnUIClose()
        {
        }

        protected override void OnGetSelectedPKey(ref List<string> lstPKey)
        {
            // The base fills the list first. The invoice numbers of checked rows are then
            // appended, skipping any already present, so a key found by both sources appears only
            // once.
            base.OnGetSelectedPKey(ref lstPKey);
            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeader4Subscription_Result;
            }
            foreach (DataRow row in this.adapterResult.ReadSelectedCheckBox())
            {
                string str = row["InvoiceNo"].ToString();
                if (!lstPKey.Contains(str))
                {
                    lstPKey.Add(str);
                }
            }
        }

        /// <summary>
        /// Dispatches a toolbar action by name. The work rows are the checked rows, or the current
        /// line if nothing is checked. Each case builds its own page parameters or ExecuteProgress
        /// table and stops with break, so only one branch runs per call.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            DataSet dataSet = null;
            DataView dataView = null;
            base.CustomAction(strAction);
            DateTime allowProduceTime = DateTime.Now;
            this.invoiceNames = "";
            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeader4Subscription_Result;
            }
            // Checked rows take priority; the current line is used only when no checkbox is
            // ticked, so a single highlighted row can still be acted on.
            List<DataRow> list4 = this.adapterResult.ReadSelectedCheckBox();
            if (list4.Count <= 0)
            {
                list4 = this.adapterResult.ReadSelectedLine();
            }
            // The five receipt-related actions keep rows without an InvoiceNo. Every other action
            // drops them, walking backwards so that removals do not shift the rows still to be
            // visited.
            if ((!strAction.Equals("btnOtherReceiveAmount") && !strAction.Equals("btnOtherReceiveAmountList")) && ((!strAction.Equals("btnShowReceive") && !strAction.Equals("btnReveiceAmount")) && !strAction.Equals("btnRefund")))
            {
                int count = list4.Count;
                for (int i = list4.Count - 1; i >= 0; i--)
                {
                    DataRow row = list4[i];
                    if (row["InvoiceNo"] == DBNull.Value)
                    {
                        list4.Remove(row);
                    }
                }
                // The message appears only when the filtering itself emptied the selection. The
                // list then stays empty, and each case that needs rows shows its own message in
                // turn.
                if ((count != list4.Count) && (list4.Count == 0))
                {
                    WinFunction.ShowNormalMessage("其他应收单不能做收款以外的操作，请检查所选单据。");
                }
            }
            string invoiceNo = "";
            long customerNCodeID = 0L;
            decimal shouldReceiveAmount = 0M;
            decimal refundAmount = 0M;
            string invoiceNos = "";
            // The module-log prefix defaults to a fixed label, unless the page was opened with a
            // _ModuleLog parameter. Each case then appends its own suffix before passing the
            // prefix on.
            string str12 = "订单流程_订单收订";
            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                str12 = this.PageParms["_ModuleLog"];
            }
            string str13 = string.Empty;
            switch (strAction)
            {
                case "btnShowReceive":
                {
                    // GetSelectOrderAboutCustomerInfo also returns the totals due, the refund and the customer.
                    // These feed the receipt page.
                    List<DataRow> receiveRows = this.adapterResult.GetSelectOrderAboutCustomerInfo(out shouldReceiveAmount, out refundAmount, out customerNCodeID);
                    // With no rows for the customer, the received-details page opens without any
                    // invoice or other-receivable number lists.
                    if ((receiveRows == null) || (receiveRows.Count == 0))
                    {
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "30015", "_BizObjID", "10010" }));
                        break;
                    }
                    string otherReceiveNos = "";
                    // Each row adds to exactly one list: its InvoiceNo when that is not blank,
                    // otherwise its OtherReceiveNo. For example, rows with invoices 101 and 102
                    // plus one other receivable 7 give "101,102" and "7".
                    for (int j = 0; j < receiveRows.Count; j++)
                    {
                        DataRow row = receiveRows[j];
                        if (row["InvoiceNo"].ToString().TrimEnd(new char[0]) != "")
                        {
                            if (invoiceNos != "")
                            {
                                invoiceNos = invoiceNos + ",";
                            }
                            invoiceNos = invoiceNos + row["InvoiceNo"].ToString().TrimEnd(new char[0]);
                        }
                        else if (row["OtherReceiveNo"].ToString().TrimEnd(new char[0]) != "")
                        {
                            if (otherReceiveNos != "")
                            {
                                otherReceiveNos = otherReceiveNos + ",";
                            }
                            otherReceiveNos = otherReceiveNos + row["OtherReceiveNo"].ToString().TrimEnd(new char[0]);
                        }
                        this.invoiceNames = this.invoiceNames + row["InvoiceName"].ToString() + "、";
                    }
                    str12 = str12 + "_已收款明细";
                    IPageApp page = RequestPage.GetPageByURLParams(new string[] { "30015", "_BizObjID", "10010", "_ModuleLog", str12, "InvoiceNostr", invoiceNos, "OtherReceiveNostr", otherReceiveNos });
                    RequestPage.ShowDialogPage(page);
                    // A dialog that changed data sets IsDataDirty, and the grid is then re-queried
                    // so that it shows the new amounts.
                    if (page.IsDataDirty)
                    {
                        this.PerformQuery();
                    }
                    break;
                }
                case "btnOtherReceiveAmount":
                {
                    str12 = str12 + "_其他应收单";
                    // Opens the other-receivable page in add mode. No selected rows are needed;
                    // the page just receives the module log and function key.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "41006", "_BizObjID", "11095", "_ModuleLog", str12, "FunctionKeyItem", "订单收订", "_PageStatus", "_Add" }));
                    break;
                }
                case "btnOtherReceiveAmountList":
                {
                    str12 = str12 + "_其他应收单清单";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "41007", "_BizObjID", "11095", "_ModuleLog", str12, "FunctionKeyItem", "订单收订" }));
                    break;
                }
                case "AllowProduce2":
                {
                    if (list4.Count <= 0)
                    {
                        WinFunction.ShowNormalMessage("请选择有效的数据行！");
                        break;
                    }
                    // The TSAppointedDay setting decides whether the user must pick an
                    // allow-produce date first. When the setting is off, no date is asked for and
                    // no date column is sent.
                    bool appointedDay = false;
                    Settings.GetConfigValue("TSAppointedDay", ref appointedDay);
                    if (appointedDay)
                    {
                        SetTimer setTimer = new SetTimer("允许生产日期");
                        RequestPage.ShowDialogPage(setTimer);
                        // The time is read before the confirmation check. If the user cancels,
                        // break leaves the case and nothing is logged.
                        allowProduceTime = setTimer.GetSelectedTime();
                        if (!setTimer.IsConfirmed())
                        {
                            break;
                        }
                    }
                    // Clone copies only the schema of the source table, so the outgoing table
                    // holds just the rows and columns filled in below.
                    DataTable table = list4[0].Table.Clone();
                    if (appointedDay && !table.Columns.Contains("AllowProduceTime"))
                    {
                        table.Columns.Add("AllowProduceTime", typeof(DateTime));
                    }
                    // Rows are deduplicated by numeric InvoiceNo. Null invoice numbers were
                    // already removed above, so Convert.ToInt64 sees only real values. For
                    // example, selected rows with invoices 5, 5 and 8 send two rows.
                    List<long> invoiceNoList = new List<long>();
                    foreach (DataRow row in list4)
                    {
                        DataRow newRow = table.NewRow();
                        long num = Convert.ToInt64(row["InvoiceNo"]);
                        if (invoiceNoList.Contains(num))
                        {
                            continue;
                        }
                        invoiceNoList.Add(num);
                        newRow["InvoiceNo"] = num;
                        table.Rows.Add(newRow);
                        if (appointedDay)
                        {
                            newRow["AllowProduceTime"] = allowProduceTime;
                        }
                    }
                    str13 = this.PageTitle + "_允许生产";
                    // Sends the invoice table to ExecuteProgress under action code 1000500. The
                    // built log title and result configuration go with it, and the dataSet and
                    // dataView outputs are not used afterwards.
                    ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000500, table, "", "", str12, str13, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dataSet, out dataView);
                    break;
                }
                case "btnReveiceAmount":
                {
                    // Unlike btnShowReceive, an empty result throws here instead of opening a
                    // page.
                    List<DataRow> receiveRows = this.adapterResult.GetSelectOrderAboutCustomerInfo(out shouldReceiveAmount, out refundAmount, out customerNCodeID);
                    if ((receiveRows == null) || (receiveRows.Count == 0))
                    {
                        throw new Exception("请选择单据!");
                    }
                    string makeBillEmpNCodeName = receiveRows[0]["MakeBillEmpNCodeName"].ToString();
                    string customerEmpNCodeName = receiveRows[0]["CustomerEmpNCodeName"].ToString();
                    // The amount actually to collect is the amount due less refunds. For example,
                    // 1000 due with a 200 refund gives 800, which is passed to the receipt page
                    // with the two source amounts.
                    decimal currencyReceiveAmount = shouldReceiveAmount - refundAmount;
                    // The table is created once per page instance. The column checks make repeated
                    // receipts reuse the same schema.
                    if (this.receiveDetailTable == null)
                    {
                        this.receiveDetailTable = new DataTable();
                    }
                    if (!this.receiveDetailTable.Columns.Contains("ReceiveDetailType"))
                    {
                        this.receiveDetailTable.Columns.Add("ReceiveDetailType", typeof(int));
                    }
                    if (!this.receiveDetailTable.Columns.Contains("InvoiceNo"))
                    {
                        this.receiveDetailTable.Columns.Add("InvoiceNo", typeof(long));
                    }
                    if (!this.receiveDetailTable.Columns.Contains("InvoiceName"))
                    {
                        this.receiveDetailTable.Columns.Add("InvoiceName", typeof(string));
                    }
                    if (!this.receiveDetailTable.Columns.Contains("BillDate"))
                    {
                        this.receiveDetailTable.Columns.Add("BillDate", typeof(DateTime));
                    }
                    if (!this.receiveDetailTable.Columns.Contains("OriginalInvoiceAmount"))
                    {
                        this.receiveDetailTable.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                    }
                    if (!this.receiveDetailTable.Columns.Contains("OriginalDetailReceivedAmount"))
                    {
                        this.receiveDetailTable.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                    }
                    if (!this.receiveDetailTable.Columns.Contains("OriginalUnReceivedAmount"))
                    {
                        this.receiveDetailTable.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                    }
                    if (!this.receiveDetailTable.Columns.Contains("OriginalRealReceiveAmount"))
                    {
                        this.receiveDetailTable.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                    }
                    if (!this.receiveDetailTable.Columns.Contains("OtherReceiveNo"))
                    {
                        this.receiveDetailTable.Columns.Add("OtherReceiveNo", typeof(long));
                    }
                    // Clearing the rows first means the table holds only the current selection
                    // when the receipt page imports it.
                    this.receiveDetailTable.Rows.Clear();
                    for (int j = 0; j < receiveRows.Count; j++)
                    {
                        DataRow newRow = this.receiveDetailTable.NewRow();
                        DataRow row = receiveRows[j];
                        newRow["ReceiveDetailType"] = 1;
                        newRow["InvoiceNo"] = row["InvoiceNo"];
                        newRow["InvoiceName"] = row["InvoiceName"];
                        newRow["BillDate"] = row["BillDate"];
                        newRow["OriginalInvoiceAmount"] = row["OriginalInvoiceAmount"];
                        // A blank received amount becomes 0, so the detail column never carries an
                        // empty string.
                        newRow["OriginalDetailReceivedAmount"] = (row["OriginalGenReceivedAmount"].ToString().TrimEnd(new char[0]) == "") ? ((object) 0) : row["OriginalGenReceivedAmount"];
                        newRow["OriginalUnReceivedAmount"] = row["UnOriginalGenReceivedAmount"];
                        // The amount to receive now defaults to the full outstanding amount, which
                        // the user can then edit on the receipt page.
                        newRow["OriginalRealReceiveAmount"] = row["UnOriginalGenReceivedAmount"];
                        newRow["OtherReceiveNo"] = row["OtherReceiveNo"];
                        this.receiveDetailTable.Rows.Add(newRow);
                    }
                    // AcceptChanges marks the new rows as unchanged, so they enter the import as
                    // existing data rather than pending additions.
                    this.receiveDetailTable.AcceptChanges();
                    str12 = str12 + "_收款";
                    string bizObjID = "30009";
                    string moduleID = "10010";
                    // The advance-gathering permission switches the receipt page to a different
                    // business object and module pair; otherwise the standard receipt page is
                    // used.
                    if (ApplicationPermission.App_AdvanceGathering)
                    {
                        bizObjID = "30024";
                        moduleID = "10102";
                    }
                    IPageApp page = RequestPage.GetPageByURLParams(new string[] { 
                        bizObjID, "_BizObjID", moduleID, "_ModuleLog", str12, "FunctionKeyItem", "订单收订", "CustomerNCodeID", customerNCodeID.ToString(), "MakeBillEmpNCodeName", makeBillEmpNCodeName, "CustomerEmpNCodeName", customerEmpNCodeName, "IsFromReceive", "1", "OriginalShouldReceiveAmount", shouldReceiveAmount.ToString().TrimEnd(new char[0]),
                        "OriginalRefundAmount", refundAmount.ToString().TrimEnd(new char[0]), "OriginalCurrencyReceiveAmount", currencyReceiveAmount.ToString().TrimEnd(new char[0]), "_PageStatus", "_Add"
                    });
                    ((UIBill) page).EditPresentation.UIReady += new UIReadyEventHandler(this.OnReceiveEditUIReady);
                    // OnReceiveEditUIReady is attached before the modal page is shown, so it runs
                    // when the receipt editor's UI becomes ready and can load receiveDetailTable
                    // into it.
                    RequestPage.ShowDialogPage(page);
                    if (page.IsDataDirty)
                    {
                        this.PerformQuery();
                    }
                    break;
                }
                case "btnCanCelApprove":
                {
                    if (list4.Count <= 0)
                    {
                        WinFunction.ShowNormalMessage("请选择有效的数据行！");
                        break;
                    }
                    // ImportRow copies every column value of each selected row into the cloned
                    // table, unlike the allow-produce path, which sends only invoice numbers.
                    DataTable table = list4[0].Table.Clone();
                    foreach (DataRow row in list4)
                    {
                        table.ImportRow(row);
                    }
                    str13 = this.PageTitle + "_取消回传确认";
                    ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000006, table, "", "", str12, str13, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dataSet, out dataView);
                    break;
                }
                case "OpenView":
                {
                    if (list4.Count <= 0)
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        break;
                    }
                    // Only the first selected row is opened. A blank invoice number, which comes
                    // from a row without an InvoiceNo, gets the same error as an empty selection.
                    invoiceNo = list4[0]["InvoiceNo"].ToString().TrimEnd(new char[0]);
                    if (invoiceNo == "")
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        break;
                    }
                    // Opens the invoice editor in edit mode, with the invoice number as the
                    // primary key value in the URL.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + invoiceNo + "&_PageStatus=_Edit"));
                    break;
                }
                case "btnAdvanceReceive":
                {
                    str12 = str12 + "_预收款";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "30025", "_BizObjID", "10104", "_ModuleLog", str12, "FunctionKeyItem", "订单收订", "_PageStatus", "_Add" }));
                    break;
                }
                case "btnSendSMS":
                {
                    // Reads only ticked checkboxes; the current-line fallback used by other
                    // actions does not apply, so an unticked highlighted row does not count.
                    List<DataRow> checkedRows = this.adapterResult.ReadSelectedCheckBox();
                    if ((checkedRows == null) || (checkedRows.Count == 0))
                    {
                        throw new Exception("请选择单据!");
                    }
                    string customerNCodeIDs = "";
                    // Invoice numbers and customer IDs are built in step, one entry per row. A
                    // customer with two selected invoices therefore appears twice in the ID list.
                    for (int j = 0; j < checkedRows.Count; j++)
                    {
                        DataRow row = checkedRows[j];
                        if (invoiceNos != "")
                        {
                            invoiceNos = invoiceNos + ",";
                        }
                        invoiceNos = invoiceNos + row["InvoiceNo"].ToString().TrimEnd(new char[0]);
                        if (customerNCodeIDs != "")
                        {
                            customerNCodeIDs = customerNCodeIDs + ",";
                        }
                        customerNCodeIDs = customerNCodeIDs + row["CustomerNCodeID"].ToString().TrimEnd(new char[0]);
                        this.invoiceNames = this.invoiceNames + row["InvoiceName"].ToString() + "、";
                    }
                    str12 = str12 + "_催收订短信";
                    // The lists and module log are concatenated straight into the page URL, with
                    // SendMsgType fixed to ReceivePart.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURL("30019?_BizObjID=10040&SendMsgType=ReceivePart&InvoiceNostr=" + invoiceNos + "&CustomerNCodeIDStr=" + customerNCodeIDs + "&_ModuleLog=" + str12));
                    break;
                }
                case "AllowProduce":
                {
                    if (list4.Count <= 0)
                    {
                        WinFunction.ShowNormalMessage("请选择有效的数据行！");
                        break;
                    }
                    foreach (DataRow row in list4)
                    {
                        this.invoiceNames = this.invoiceNames + row["InvoiceName"].ToString() + "、";
                    }
                    // allRateReached stays true unless a row falls below its customer's preset
                    // collection rate. In that case AllowProduce2 runs without asking.
                    bool allRateReached = true;
                    int returnValue = 0;
                    enDataProxyError error = default(enDataProxyError);
                    string errorMessage = "";
                    string criteria = "";
                    // Loads one page of data source 31100 with empty criteria, then ParseDBReturn
                    // handles the returned status. Each row is later filtered against this view by
                    // NCodeItemID.
                    DataView customerView = WSSynCaller.GetOnePage(false, 31100, criteria, ref returnValue, ref error, ref errorMessage);
                    WinFunction.ParseDBReturn(returnValue, error, errorMessage);
                    Dictionary<DataRow, decimal> dictionary = new Dictionary<DataRow, decimal>();
                    for (int j = 0; j < list4.Count; j++)
                    {
                        DataRow row = list4[j];
                        decimal receiveRate = 0M;
                        string rateText;
                        // A null or blank ReceiveRate counts as 0, so an invoice with nothing
                        // recorded is compared against the full preset rate.
                        if ((row["ReceiveRate"] == DBNull.Value) || (row["ReceiveRate"].ToString().TrimEnd(new char[0]) == ""))
                        {
                            rateText = "0";
                        }
                        else
                        {
                            rateText = row["ReceiveRate"].ToString().TrimEnd(new char[0]);
                        }
                        receiveRate = Convert.ToDecimal(rateText);
                        string customerID = row["CustomerNCodeID"].ToString().TrimEnd(new char[0]);
                        // The customer data are copied into a new view for each row, so setting
                        // RowFilter never changes customerView itself.
                        DataView view = customerView.ToTable().Copy().DefaultView;
                        view.RowFilter = "NCodeItemID = " + customerID;
                        DataTable customerTable = view.ToTable();
                        // A customer that is missing from the data source is skipped and therefore
                        // never blocks production.
                        if (customerTable.Rows.Count <= 0)
                        {
                            continue;
                        }
                        string presetText;
                        if ((customerTable.Rows[0]["CustomOrderAmountRatePercent"] == DBNull.Value) || (customerTable.Rows[0]["CustomOrderAmountRatePercent"].ToString().TrimEnd(new char[0]) == ""))
                        {
                            presetText = "0";
                        }
                        else
                        {
                            presetText = customerTable.Rows[0]["CustomOrderAmountRatePercent"].ToString().TrimEnd(new char[0]);
                        }
                        decimal presetRate = Convert.ToDecimal(presetText);
                        // A row is flagged only when its customer has a positive preset rate and
                        // its received rate is lower. For example, preset 30 with 25 received is
                        // flagged, while a preset of 0 flags nothing.
                        if ((presetRate > 0M) && (receiveRate < presetRate))
                        {
                            dictionary.Add(row, presetRate);
                            allRateReached = false;
                        }
                    }
                    // When nothing is flagged, PerformAction runs the AllowProduce2 branch, which
                    // handles the date prompt and logging.
                    if (allRateReached)
                    {
                        this.PerformAction("AllowProduce2");
                        break;
                    }
                    // detail starts non-empty, so every flagged row begins on a new line of the
                    // confirmation text.
                    string detail = "\n详细情况：";
                    foreach (DataRow row in dictionary.Keys)
                    {
                        string rowInvoiceNo = row["InvoiceNo"].ToString().TrimEnd(new char[0]);
                        string customerName = row["CustomerNCodeName"].ToString().TrimEnd(new char[0]);
                        decimal presetRate = dictionary[row];
                        decimal receiveRate = 0M;
                        string rateText;
                        if ((row["ReceiveRate"] == DBNull.Value) || (row["ReceiveRate"].ToString().TrimEnd(new char[0]) == ""))
                        {
                            rateText = "0";
                        }
                        else
                        {
                            rateText = row["ReceiveRate"].ToString().TrimEnd(new char[0]);
                        }
                        receiveRate = Convert.ToDecimal(rateText);
                        if (detail != "")
                        {
                            detail = detail + "\n";
                        }
                        // Each line names the customer and order and shows both rates formatted
                        // with two decimals and a percent sign, for example 25.00% against 30.00%.
                        detail = string.Concat(new string[] { detail, "客户[", customerName, "]的订单[", rowInvoiceNo, "]的收款比例为", receiveRate.ToString("0.00"), "%，客户预设收订比例为", presetRate.ToString("0.00"), "%。" });
                    }
                    // Only a Yes answer continues to AllowProduce2; any other answer leaves the
                    // action without doing anything further.
                    if (WinFunction.ShowConfirmMessage("所选订单中存在部分订单的收款比例未达到对应客户预设的收订比例，是否继续执行允许生产？\n" + detail) == DialogResult.Yes)
                    {
                        this.PerformAction("AllowProduce2");
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The sender is the receipt editor. Its first child presentation's adapter imports
        /// receiveDetailTable, which the btnReveiceAmount action has just filled for the current
        /// selection.
        /// </summary>
        private void OnReceiveEditUIReady(object sender, UIReadyEventArgs e)
        {
            ((IAdapterResult) ((PresentationQuery) ((PresentationEdit) sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(this.receiveDetailTable);
        }

        /// <summary>
        /// After the base prepares the report arguments, SetPrintArgs applies this page's print
        /// settings with index 0.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            base.SetPrintArgs(args, 0);
        }

        /// <summary>
        /// Runs after the base print-end handling, so a print status is recorded once printing has
        /// finished.
        /// </summary>
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            base.InsertPrintReportStatus();
        }

        /// <summary>
        /// Forces the business object ID before the base creates the edit page, so the page opens
        /// on that object whatever was passed in.
        /// </summary>
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            args.PageParms["_BizObjID"] = "10000";
            base.OnUICreateEdit(args);
        }

        /// <summary>
        /// Appends CustomerNCodeID after any base fields with a comma. For example, "A,B" becomes
        /// "A,B,CustomerNCodeID", and an empty string becomes just "CustomerNCodeID".
        /// </summary>
        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            e.OverviewFields = e.OverviewFields + ((e.OverviewFields == "") ? "" : ",") + "CustomerNCodeID";
        }
    }
}
