/*
 * A query page presenter for an invoice grid that, besides running filtered queries, opens related
 * receive, refund, payment, ledger and list pages as tabs from its toolbar actions. OnPerformQuery
 * merges the result adapter's fixed filter into the grid criteria and caches that adapter in
 * resultAdapter, which CustomAction then reads selections from. CustomAction fills the shared
 * tbReceive or tbMain table from the selected rows before it requests the target page. It then
 * attaches OnReceiveEditReady or OnPaymentEditReady, so that once the new edit page's UI is ready
 * the prepared table is imported into that page's first child grid. Most opened pages also get
 * OnPageDataDirty, which re-runs this query whenever they change data.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.UIBase;
#endregion

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceMaterialGathering_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Passes the page parameters and control collection straight to the base query presenter;
        /// this class keeps no construction-time state of its own.
        /// </summary>
        public SMInvoiceMaterialGathering_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Rebuilds the query arguments with the grid criteria extended by the result adapter's
        /// fixed filter, keeping the field criteria and paging flags exactly as requested.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            #region

            // The criteria and paging values are copied out so a new PerformQueryEventArgs can be
            // built with only the grid criteria changed.
            var tmp1 = (string)e.FieldsCriteria;
            var tmp2 = (string)e.GridCriteria;
            var tmp3 = e.ToPageIndex;
            var tmp4 = e.ToFirstPage;
            var tmp5 = e.ToLastPage;

            // resultAdapter is assigned from AdapterResult on the first query and reused
            // afterwards, including by CustomAction.
            if (resultAdapter == null)
            {
                resultAdapter = AdapterResult as SMInvoiceMaterialGathering_Result;
            }

            // The joining " and " is added only when both parts are non-blank. For example, grid
            // "A=1" with fixed "B=2" gives "A=1 and B=2", and an empty grid gives just "B=2".
            if (!string.IsNullOrWhiteSpace(tmp2) && !string.IsNullOrWhiteSpace(resultAdapter.FixedFilter))
            {
                #region

                tmp2 += " and ";

                #endregion
            }

            // When the fixed filter is empty or null, appending it leaves the grid criteria
            // unchanged.
            tmp2 += resultAdapter.FixedFilter;

            // The base query runs with the merged criteria and the original page index and
            // first/last-page flags.
            base.OnPerformQuery(new PerformQueryEventArgs(tmp1, tmp2, tmp3, tmp4, tmp5));
            #endregion
        }

        /// <summary>
        /// Dispatches toolbar actions by name. Each known case prepares parameters and opens
        /// another page as a tab. Cases that leave through return skip base.CustomAction, while
        /// cases that break, and unknown names, fall through to it.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            #region

            List<DataRow> dr;
            List<DataRow> results;

            // These start values matter: the receive path without a selection sends the amounts
            // below as "0" and adds no customer parameters.
            string menuPageCode = string.Empty;
            long customerId = 0;
            decimal original_InvoiceAmount = 0;
            decimal original_RefundAmount = 0;
            decimal original_OutInvoiceAmount = 0;
            string customerName = string.Empty;
            string makeBillName = string.Empty;
            string customer = string.Empty;
            string strBizObjId = string.Empty;
            string strPageCode;
            string strCheckIdStr;
            string strCheckOtherReceiveStr;
            decimal totalPaymentAmount;
            StringBuilder sb;
            DataRow r;
            UIBill billPage;
            UIQuery queryPage;
            UIDefine definePage;

            switch (strAction)
            {
                #region
                // Opens the received-payment list filtered to the invoice and other-receive
                // numbers of the selected rows.
                case "btnShowReceive":

                    // Each case builds the log label the same way: the caller's _ModuleLog plus a
                    // suffix when one was passed, otherwise a fixed default label. The result is
                    // forwarded as the new page's _ModuleLog.
                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_订单收款";
                    else
                        menuPageCode = "型材贸易_订单完款_已收款明细";

                    // Only the returned rows are used in this case; the totals and customer values
                    // read through the out parameters are ignored here.
                    dr = resultAdapter.ReadMultiSelectInGathering(out original_InvoiceAmount, out original_RefundAmount, out customerId, out customerName);

                    // With nothing selected, the list opens without number filters and returns, so
                    // base.CustomAction is not reached for this action.
                    if (dr.Count < 1)
                    {
                        queryPage = (UIQuery)RequestPage.GetPageByURLParams(new string[] { "30015", "_BizObjID", "10010" });
                        queryPage.PageDataDirty += OnPageDataDirty;
                        SettingHelper.ShowPage4TabApp((IPageApp)queryPage);
                        return;
                    }

                    // Builds two comma-separated lists, skipping blank values. For example,
                    // InvoiceNo values "101 ", "" and "103" give "101,103".
                    strCheckIdStr = "";
                    strCheckOtherReceiveStr = "";
                    foreach (DataRow dataRow in dr)
                    {
                        string invoiceNo = dataRow["InvoiceNo"].ToString().TrimEnd();
                        if (invoiceNo != "")
                        {
                            if (strCheckIdStr != "")
                                strCheckIdStr += ",";
                            strCheckIdStr += invoiceNo;
                        }

                        string otherReceiveNo = dataRow["OtherReceiveNo"].ToString().TrimEnd();
                        if (otherReceiveNo != "")
                        {
                            if (strCheckOtherReceiveStr != "")
                                strCheckOtherReceiveStr += ",";
                            strCheckOtherReceiveStr += otherReceiveNo;
                        }
                    }

                    // The array starts with a page code, followed by name/value pairs that become
                    // the new page's parameters.
                    queryPage = (UIQuery)RequestPage.GetPageByURLParams(new string[] {
                        "30015", "_BizObjID", "10010",
                        "InvoiceNostr", strCheckIdStr,
                        "OtherReceiveNostr", strCheckOtherReceiveStr,
                        "_ModuleLog", menuPageCode });
                    // Attached so that a data change on the opened list re-runs this grid's query.
                    queryPage.PageDataDirty += OnPageDataDirty;
                    SettingHelper.ShowPage4TabApp((IPageApp)queryPage);
                    break;
                #endregion

                #region
                // Opens a new other-receive bill in add mode. No dirty handler is attached, so
                // saving it does not refresh this grid.
                case "btnOtherReceiveAmount":

                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_订单收款";
                    else
                        menuPageCode = "型材贸易_订单完款_其他应收单";

                    SettingHelper.ShowPage4TabApp((IPageApp)RequestPage.GetPageByURLParams(new string[] {
                        "41006", "_BizObjID", "11095",
                        "FunctionKeyItem", "订单完款",
                        "_PageStatus", "_Add",
                        "_ModuleLog", menuPageCode }));
                    break;
                #endregion

                #region
                // Opens the ledger page with _AccountType set to "1". This page is also opened
                // without a refresh handler.
                case "btnShowFundBook":

                    #region

                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_银行日记账";
                    else
                        menuPageCode = "型材贸易_订单完款_银行日记账";

                    SettingHelper.ShowPage4TabApp((IPageApp)RequestPage.GetPageByURLParams(new string[] {
                        "41011", "_BizObjID", "1255",
                        "_ModuleLog", menuPageCode,
                        "_AccountType", "1" }));
                    #endregion
                    break;
                #endregion

                #region
                // Opens the other-receive list, again without a refresh handler.
                case "btnOtherReceiveAmountList":

                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_订单收款";
                    else
                        menuPageCode = "型材贸易_订单完款_其他应收单清单";

                    SettingHelper.ShowPage4TabApp((IPageApp)RequestPage.GetPageByURLParams(new string[] {
                        "41007", "_BizObjID", "11095",
                        "_ModuleLog", menuPageCode }));
                    break;
                #endregion

                #region
                // Opens the payment list limited by CustomCriteria to rows whose CustomerNCodeID
                // is not null, and refreshes this grid when that list changes data.
                case "btnPaymentList":

                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_付款单清单";
                    else
                        menuPageCode = "型材贸易_订单完款_付款单清单";

                    queryPage = (UIQuery)RequestPage.GetPageByURLParams(new string[] {
                        "41003", "_BizObjID", "10202",
                        "_ModuleLog", menuPageCode,
                        "CustomCriteria", " CustomerNCodeID is not null " });
                    queryPage.PageDataDirty += OnPageDataDirty;
                    SettingHelper.ShowPage4TabApp((IPageApp)queryPage);
                    break;
                #endregion

                #region
                // Opens a new advance-receive definition page in add mode and refreshes this grid
                // on its data changes.
                case "btnAdvanceReceive":
                    #region

                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_订单收款";
                    else
                        menuPageCode = "型材贸易_订单完款_预收款";

                    definePage = (UIDefine)RequestPage.GetPageByURLParams(new string[] {
                        "30025", "_BizObjID", "10104",
                        "FunctionKeyItem", "订单完款",
                        "_PageStatus", "_Add",
                        "_ModuleLog", menuPageCode });
                    definePage.PageDataDirty += OnPageDataDirty;
                    SettingHelper.ShowPage4TabApp((IPageApp)definePage);

                    #endregion
                    break;
                #endregion

                #region
                // Opens a refund bill prefilled with the selected rows, their customer and their
                // amount totals.
                case "btnRefund":

                    #region

                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_订单收款";
                    else
                        menuPageCode = "型材贸易_订单完款_取消收款";

                    // Reads the selection through the SellRed variant of the reader, which returns
                    // the rows together with invoice and refund totals and the customer id and
                    // name.
                    dr = resultAdapter.ReadMultiSelectWithSellRedInGathering(out original_InvoiceAmount, out original_RefundAmount, out customerId, out customerName);

                    // An empty or null selection aborts the action with an exception carrying a
                    // prompt message.
                    if (dr == null || dr.Count == 0)
                        throw new Exception("请选择单据!");

                    // The maker and customer employee names come from the first selected row only
                    // and apply to the whole bill.
                    makeBillName = dr[0]["MakeBillEmpNCodeName"].ToString();
                    customer = dr[0]["CustomerEmpNCodeName"].ToString();
                    // Net amount is invoice total minus refund total; for example, 1000 minus 200
                    // gives 800.
                    original_OutInvoiceAmount = original_InvoiceAmount - original_RefundAmount;

                    // tbReceive is shared across actions and calls, so columns are added only when
                    // missing and old rows are cleared. This leaves one fixed schema however often
                    // the action runs.
                    if (tbReceive == null)
                        tbReceive = new DataTable();
                    if (!tbReceive.Columns.Contains("ReceiveDetailType"))
                        tbReceive.Columns.Add("ReceiveDetailType", typeof(int));
                    if (!tbReceive.Columns.Contains("InvoiceNo"))
                        tbReceive.Columns.Add("InvoiceNo", typeof(long));
                    if (!tbReceive.Columns.Contains("InvoiceName"))
                        tbReceive.Columns.Add("InvoiceName", typeof(string));
                    if (!tbReceive.Columns.Contains("BillDate"))
                        tbReceive.Columns.Add("BillDate", typeof(DateTime));
                    if (!tbReceive.Columns.Contains("OriginalInvoiceAmount"))
                        tbReceive.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                    if (!tbReceive.Columns.Contains("OriginalDetailReceivedAmount"))
                        tbReceive.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                    if (!tbReceive.Columns.Contains("OriginalUnReceivedAmount"))
                        tbReceive.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                    if (!tbReceive.Columns.Contains("OriginalRealReceiveAmount"))
                        tbReceive.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                    if (!tbReceive.Columns.Contains("OtherReceiveNo"))
                        tbReceive.Columns.Add("OtherReceiveNo", typeof(long));
                    tbReceive.Rows.Clear();

                    // Each selected row becomes one detail row of type 1 in tbReceive.
                    foreach (DataRow dataRow in dr)
                    {
                        r = tbReceive.NewRow();
                        r["ReceiveDetailType"] = 1;
                        r["InvoiceNo"] = dataRow["InvoiceNo"];
                        r["InvoiceName"] = dataRow["InvoiceName"];
                        r["BillDate"] = dataRow["BillDate"];
                        r["OriginalInvoiceAmount"] = dataRow["OriginalInvoiceAmount"];
                        // A blank or null generated-received amount is stored as 0 rather than
                        // copied.
                        r["OriginalDetailReceivedAmount"] = dataRow["OriginalGenReceivedAmount"].ToString().TrimEnd() == "" ? (object)0 : dataRow["OriginalGenReceivedAmount"];
                        r["OriginalUnReceivedAmount"] = dataRow["UnOriginalGenReceivedAmount"];
                        // In the refund case the real amount is the already-received amount,
                        // whereas the receive case below uses the unreceived amount.
                        r["OriginalRealReceiveAmount"] = dataRow["OriginalReceivedAmount"];
                        r["OtherReceiveNo"] = dataRow["OtherReceiveNo"];
                        tbReceive.Rows.Add(r);
                    }
                    // AcceptChanges marks the copied rows as unchanged before the table is handed
                    // to the edit page.
                    tbReceive.AcceptChanges();

                    // Amounts are passed as decimal strings, and the customer and employee names
                    // from the selection prefill the bill header.
                    billPage = (UIBill)RequestPage.GetPageByURLParams(new string[] {
                        "30044", "_BizObjID", "10252",
                        "FunctionKeyItem", "订单完款",
                        "CustomerNCodeID", customerId.ToString(),
                        "CustomerNCodeName", customerName,
                        "MakeBillEmpNCodeName", makeBillName,
                        "CustomerEmpNCodeName", customer,
                        "IsFromReceive", "1",
                        "OriginalShouldRefundAmount", original_InvoiceAmount.ToString().TrimEnd(),
                        "OriginalRefundAmount", original_RefundAmount.ToString().TrimEnd(),
                        "OriginalCurrencyReceiveAmount", original_OutInvoiceAmount.ToString().TrimEnd(),
                        "_PageStatus", "_Add",
                        "_ModuleLog", menuPageCode });
                    // Attached before the page is shown, so the ready event imports tbReceive into
                    // the bill's detail grid.
                    billPage.EditPresentation.UIReady += OnReceiveEditReady;
                    billPage.PageDataDirty += OnPageDataDirty;
                    SettingHelper.ShowPage4TabApp((IPageApp)billPage);

                    #endregion
                    break;
                #endregion

                #region
                // Opens a receive bill: blank when receiveWithoutSelection is set, otherwise
                // prefilled from the selected rows.
                case "btnReveiceAmount":

                    if (tbReceive == null)
                        tbReceive = new DataTable();
                    if (!tbReceive.Columns.Contains("ReceiveDetailType"))
                        tbReceive.Columns.Add("ReceiveDetailType", typeof(int));
                    if (!tbReceive.Columns.Contains("InvoiceNo"))
                        tbReceive.Columns.Add("InvoiceNo", typeof(long));
                    if (!tbReceive.Columns.Contains("InvoiceName"))
                        tbReceive.Columns.Add("InvoiceName", typeof(string));
                    if (!tbReceive.Columns.Contains("BillDate"))
                        tbReceive.Columns.Add("BillDate", typeof(DateTime));
                    if (!tbReceive.Columns.Contains("OriginalInvoiceAmount"))
                        tbReceive.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                    if (!tbReceive.Columns.Contains("OriginalDetailReceivedAmount"))
                        tbReceive.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                    if (!tbReceive.Columns.Contains("OriginalUnReceivedAmount"))
                        tbReceive.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                    if (!tbReceive.Columns.Contains("OriginalRealReceiveAmount"))
                        tbReceive.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                    if (!tbReceive.Columns.Contains("OtherReceiveNo"))
                        tbReceive.Columns.Add("OtherReceiveNo", typeof(long));
                    tbReceive.Rows.Clear();

                    // Without selection, no rows are read. tbReceive stays empty after the clear
                    // above, and the amount parameters carry their initial zero values.
                    if (receiveWithoutSelection)
                    {
                        #region

                        // The advance-gathering permission switches both the page code and the
                        // business-object id used for the receive bill.
                        strPageCode = "30009";
                        strBizObjId = "10010";
                        if (ApplicationPermission.App_AdvanceGathering)
                        {
                            strPageCode = "30024";
                            strBizObjId = "10102";
                        }

                        if (PageParms.ContainsKey("_ModuleLog"))
                            menuPageCode = PageParms["_ModuleLog"] + "_订单收款";
                        else
                            menuPageCode = "型材贸易_订单完款_订单收款";

                        billPage = (UIBill)RequestPage.GetPageByURLParams(new string[] {
                            strPageCode, "_BizObjID", strBizObjId,
                            "FunctionKeyItem", "订单收款",
                            "IsFromReceive", "1",
                            "OriginalShouldReceiveAmount", original_InvoiceAmount.ToString().TrimEnd(),
                            "OriginalRefundAmount", original_RefundAmount.ToString().TrimEnd(),
                            "OriginalCurrencyReceiveAmount", original_OutInvoiceAmount.ToString().TrimEnd(),
                            "_PageStatus", "_Add",
                            "_ModuleLog", menuPageCode });
                        billPage.EditPresentation.UIReady += OnReceiveEditReady;
                        billPage.PageDataDirty += OnPageDataDirty;
                        SettingHelper.ShowPage4TabApp((IPageApp)billPage);

                        #endregion
                        break;
                    }

                    // Reads the selected rows, the amount totals and the customer through the out
                    // parameters.
                    dr = resultAdapter.ReadMultiSelectInGathering(out original_InvoiceAmount, out original_RefundAmount, out customerId, out customerName);

                    if (dr == null || dr.Count == 0)
                        throw new Exception("请选择单据!");

                    makeBillName = dr[0]["MakeBillEmpNCodeName"].ToString();
                    customer = dr[0]["CustomerEmpNCodeName"].ToString();
                    original_OutInvoiceAmount = original_InvoiceAmount - original_RefundAmount;

                    foreach (DataRow dataRow in dr)
                    {
                        r = tbReceive.NewRow();
                        // A PreferenceBillMaterial of 21 on any selected row shows a message and
                        // returns, which cancels the whole action before any page opens. A null
                        // value counts as 0.
                        int billMaterial = dataRow["PreferenceBillMaterial"] == DBNull.Value ? 0 : Convert.ToInt32(dataRow["PreferenceBillMaterial"]);
                        if (billMaterial == 21)
                        {
                            WinFunction.ShowNormalMessage("销售退货无需收款！操作取消。");
                            return;
                        }

                        r["ReceiveDetailType"] = 1;
                        r["InvoiceNo"] = dataRow["InvoiceNo"];
                        r["InvoiceName"] = dataRow["InvoiceName"];
                        r["BillDate"] = dataRow["BillDate"];
                        r["OriginalInvoiceAmount"] = dataRow["OriginalInvoiceAmount"];
                        r["OriginalDetailReceivedAmount"] = dataRow["OriginalGenReceivedAmount"].ToString().TrimEnd() == "" ? (object)0 : dataRow["OriginalGenReceivedAmount"];
                        r["OriginalUnReceivedAmount"] = dataRow["UnOriginalGenReceivedAmount"];
                        // Both the unreceived amount and the amount to receive come from
                        // UnOriginalGenReceivedAmount, so each line starts out receiving its full
                        // outstanding amount.
                        r["OriginalRealReceiveAmount"] = dataRow["UnOriginalGenReceivedAmount"];
                        r["OtherReceiveNo"] = dataRow["OtherReceiveNo"];
                        tbReceive.Rows.Add(r);
                    }
                    tbReceive.AcceptChanges();

                    // The same permission switch as in the no-selection branch picks the page code
                    // and business-object id.
                    strPageCode = "30009";
                    strBizObjId = "10010";
                    if (ApplicationPermission.App_AdvanceGathering)
                    {
                        strPageCode = "30024";
                        strBizObjId = "10102";
                    }

                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_订单收款";
                    else
                        menuPageCode = "型材贸易_订单完款_订单收款";

                    billPage = (UIBill)RequestPage.GetPageByURLParams(new string[] {
                        strPageCode, "_BizObjID", strBizObjId,
                        "FunctionKeyItem", "订单收款",
                        "CustomerNCodeID", customerId.ToString(),
                        "MakeBillEmpNCodeName", makeBillName,
                        "CustomerEmpNCodeName", customer,
                        "CustomerNCodeName", customerName,
                        "IsFromReceive", "1",
                        "OriginalShouldReceiveAmount", original_InvoiceAmount.ToString().TrimEnd(),
                        "OriginalRefundAmount", original_RefundAmount.ToString().TrimEnd(),
                        "OriginalCurrencyReceiveAmount", original_OutInvoiceAmount.ToString().TrimEnd(),
                        "_PageStatus", "_Add",
                        "_ModuleLog", menuPageCode });
                    billPage.EditPresentation.UIReady += OnReceiveEditReady;
                    billPage.PageDataDirty += OnPageDataDirty;
                    SettingHelper.ShowPage4TabApp((IPageApp)billPage);

                    break;
                #endregion

                #region
                // Opens a payment bill for checked rows. Every row must have
                // PreferenceBillMaterial 21 and belong to one customer, and rows already linked to
                // a ReceiveNo are refused.
                case "btnAddPayment":

                    #region

                    // Reads the checked rows directly from the grid adapter instead of through the
                    // gathering reader used by the other cases.
                    results = ((AdapterResultGrid)resultAdapter).ReadSelectedCheckBox();
                    customerId = 0;
                    totalPaymentAmount = 0;
                    // tbMain is replaced with a new table on every run, unlike tbReceive, which is
                    // reused.
                    tbMain = new DataTable();

                    tbMain.Columns.Add("PaymentDetailType", typeof(int));
                    tbMain.Columns.Add("InvoiceCurrencyID", typeof(int));
                    tbMain.Columns.Add("InvoiceExchangeRate", typeof(decimal));
                    tbMain.Columns.Add("InvoiceConvertMode", typeof(int));
                    tbMain.Columns.Add("IsNatural", typeof(int));
                    tbMain.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                    tbMain.Columns.Add("InvoiceAmount", typeof(decimal));
                    tbMain.Columns.Add("OriginalRealPaymentAmount", typeof(decimal));
                    tbMain.Columns.Add("RealPaymentAmount", typeof(decimal));
                    tbMain.Columns.Add("DetailPaymentedAmount", typeof(decimal));
                    tbMain.Columns.Add("OriginalDetailPaymentedAmount", typeof(decimal));
                    tbMain.Columns.Add("OriginalUnPaymentedAmount", typeof(decimal));
                    tbMain.Columns.Add("SMInvoiceNo", typeof(long));
                    tbMain.Columns.Add("InvoiceName", typeof(string));
                    tbMain.Columns.Add("BillDate", typeof(DateTime));

                    sb = new StringBuilder();
                    // First pass over the checked rows: rows with a null or blank InvoiceNo are
                    // skipped, the material code and customer are checked, and the invoice numbers
                    // are collected.
                    foreach (DataRow dataRow in results)
                    {
                        if (dataRow["InvoiceNo"] == DBNull.Value)
                            continue;
                        if (dataRow["InvoiceNo"].ToString().Trim() == "")
                            continue;

                        int billMaterial = dataRow["PreferenceBillMaterial"] == DBNull.Value ? 0 : Convert.ToInt32(dataRow["PreferenceBillMaterial"]);
                        if (billMaterial != 21)
                        {
                            WinFunction.ShowNormalMessage("只能对销售退货进行付款！操作取消。");
                            return;
                        }

                        // The first non-null customer id becomes the reference, and a row with a
                        // different id cancels the action. Rows with a null id skip the check, and
                        // an id of 0 is treated as not yet set.
                        if (dataRow["CustomerNCodeID"] != DBNull.Value)
                        {
                            if (customerId == 0L)
                            {
                                customerId = Convert.ToInt64(dataRow["CustomerNCodeID"]);
                            }
                            else if (customerId != Convert.ToInt64(dataRow["CustomerNCodeID"]))
                            {
                                WinFunction.ShowNormalMessage("请选择同一个客户的销售单进行付款！操作取消。");
                                return;
                            }
                        }

                        // Parsing to long normalizes the number, so " 00123" becomes "123". Text
                        // that is not a whole number throws a FormatException.
                        string invoiceNo = Convert.ToInt64(dataRow["InvoiceNo"].ToString().Trim()).ToString();
                        if (sb.ToString().Length > 0)
                            sb.Append(",");
                        sb.Append(invoiceNo);
                    }

                    // When every checked row was skipped, the list is empty and the action ends
                    // with a message.
                    if (sb.ToString() == "")
                    {
                        WinFunction.ShowNormalMessage("没有可付款的单据！操作取消。");
                        return;
                    }

                    // The invoices are re-read from the server with a filter such as "InvoiceNo in
                    // (101,103)". The error outputs are passed to WinFunction.ParseDBReturn before
                    // the rows are used.
                    int errCode = 0;
                    enDataProxyError row = default(enDataProxyError);
                    string errInfo = "";
                    string sqlText = string.Format("InvoiceNo in ({0})", sb.ToString());
                    DataView pData = WSSynCaller.GetOnePage(false, 2002200, sqlText, ref errCode, ref row, ref errInfo);
                    WinFunction.ParseDBReturn(errCode, row, errInfo);

                    // Second pass over the fetched rows. It repeats the material-code and customer
                    // checks against server data, and customerId carries over from the first pass,
                    // so the fetched rows must match that customer.
                    foreach (DataRow dataRow in pData.Table.Rows)
                    {
                        int billMaterial = dataRow["PreferenceBillMaterial"] == DBNull.Value ? 0 : Convert.ToInt32(dataRow["PreferenceBillMaterial"]);
                        if (billMaterial != 21)
                        {
                            WinFunction.ShowNormalMessage("只能对销售退货进行付款！操作取消。");
                            return;
                        }

                        // A null ReceiveNo counts as 0. Any non-zero value cancels the action with
                        // a message.
                        long receiveNo = dataRow["ReceiveNo"] == DBNull.Value ? 0L : Convert.ToInt64(dataRow["ReceiveNo"]);
                        if (receiveNo != 0L)
                        {
                            WinFunction.ShowNormalMessage("所选单据已转预收款单，无法对其做付款操作！操作取消。");
                            return;
                        }

                        if (dataRow["CustomerNCodeID"] != DBNull.Value)
                        {
                            if (customerId == 0L)
                            {
                                customerId = Convert.ToInt64(dataRow["CustomerNCodeID"]);
                            }
                            else if (customerId != Convert.ToInt64(dataRow["CustomerNCodeID"]))
                            {
                                WinFunction.ShowNormalMessage("请选择同一个客户的销售单进行付款！操作取消。");
                                return;
                            }
                        }

                        // Each fetched invoice becomes one detail row of type 11 with constant
                        // currency, rate, conversion-mode and natural-flag values.
                        r = tbMain.NewRow();
                        r["PaymentDetailType"] = 11;
                        r["InvoiceCurrencyID"] = 1;
                        r["InvoiceExchangeRate"] = 1;
                        r["InvoiceConvertMode"] = 2;
                        r["IsNatural"] = 1;
                        r["OriginalInvoiceAmount"] = dataRow["OriginalInvoiceAmount"];
                        r["InvoiceAmount"] = dataRow["OriginalInvoiceAmount"];
                        r["OriginalRealPaymentAmount"] = dataRow["OriginalUnGenPaymentAmount"];
                        r["RealPaymentAmount"] = dataRow["OriginalUnGenPaymentAmount"];
                        // Null paid amounts are stored as 0.
                        r["DetailPaymentedAmount"] = dataRow["PaymentAmount"] == DBNull.Value ? (object)0 : dataRow["PaymentAmount"];
                        r["OriginalDetailPaymentedAmount"] = dataRow["OriginalPaymentAmount"] == DBNull.Value ? (object)0 : dataRow["OriginalPaymentAmount"];
                        // A null unpaid amount falls back to the row's invoice amount, which was
                        // copied just above.
                        r["OriginalUnPaymentedAmount"] = dataRow["OriginalUnPaymentAmount"] == DBNull.Value ? r["OriginalInvoiceAmount"] : dataRow["OriginalUnPaymentAmount"];
                        r["SMInvoiceNo"] = dataRow["InvoiceNo"];
                        r["InvoiceName"] = dataRow["InvoiceName"];
                        r["BillDate"] = dataRow["BillDate"];
                        tbMain.Rows.Add(r);

                        // The total adds each row's OriginalUnGenPaymentAmount, with null as zero.
                        // For example, 300.5 plus 200 gives 500.5, which the "0.00" format below
                        // sends as "500.50".
                        totalPaymentAmount += dataRow["OriginalUnGenPaymentAmount"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dataRow["OriginalUnGenPaymentAmount"]);
                    }

                    if (PageParms.ContainsKey("_ModuleLog"))
                        menuPageCode = PageParms["_ModuleLog"] + "_添加付款单";
                    else
                        menuPageCode = "型材贸易_订单完款_添加付款单";

                    strBizObjId = "10202";

                    // The same total prefills four amount parameters of the new payment bill,
                    // together with the customer id taken from the checks above.
                    billPage = (UIBill)RequestPage.GetPageByURLParams(new string[] {
                        "41001",
                        "_PageStatus", "_Add",
                        "_BizObjID", strBizObjId,
                        "_ModuleLog", menuPageCode,
                        "CustomerNCodeID", customerId.ToString(),
                        "OriginalPaymentAmount", totalPaymentAmount.ToString("0.00"),
                        "CurrentShouldPayAmount", totalPaymentAmount.ToString("0.00"),
                        "OriginalDiscountAmount", totalPaymentAmount.ToString("0.00"),
                        "DiscountAmount", totalPaymentAmount.ToString("0.00") });
                    // When the payment bill's UI is ready, OnPaymentEditReady imports tbMain into
                    // its detail grid.
                    billPage.EditPresentation.UIReady += OnPaymentEditReady;
                    billPage.PageDataDirty += OnPageDataDirty;
                    SettingHelper.ShowPage4TabApp((IPageApp)billPage);

                    #endregion
                    break;
                #endregion

                // Unknown actions do nothing here and are left to the base implementation.
                default:
                    break;
            }
            #endregion
            // Reached by every case that ends with break, including unknown actions, but not by
            // the cases that return.
            base.CustomAction(strAction);
        }

        /// <summary>
        /// Re-runs this grid's query when an opened page reports changed data.
        /// </summary>
        private void OnPageDataDirty(object sender, EventArgs e)
        {
            PerformQuery4Refresh();
        }

        /// <summary>
        /// Takes the sender as the edit presenter, takes its first child query presenter and
        /// imports tbMain through that child's result adapter. Any exception is handed to
        /// WinFunction.DealWithError instead of propagating.
        /// </summary>
        private void OnPaymentEditReady(object sender, UIReadyEventArgs args)
        {
            try
            {
                ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(tbMain);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Uses the same cast chain as OnPaymentEditReady but imports tbReceive. Exceptions are not
        /// caught here.
        /// </summary>
        private void OnReceiveEditReady(object sender, UIReadyEventArgs args)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(tbReceive);
        }

        /// <summary>
        /// Every edit page created from this grid gets _BizObjID "20022", replacing any value
        /// already in the parameters.
        /// </summary>
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            #region
            args.PageParms["_BizObjID"] = "20022";
            base.OnUICreateEdit(args);
            #endregion
        }

        /// <summary>
        /// Edit pages open in a dialog when tab style is off, and a requested _Add status is turned
        /// into _View, so pages opened from this grid open for viewing.
        /// </summary>
        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            #region
            if (!ZalveZa.PageCommon.SettingHelper.TSUseTabAppStyle)
            {
                args.ShowInDialog = true;
            }

            if (args.PageParms.ContainsKey("_PageStatus") && args.PageParms["_PageStatus"] == "_Add")
            {
                args.PageParms["_PageStatus"] = "_View";
            }

            base.OnUIShowEdit(args);
            #endregion
        }

        /// <summary>
        /// The base fills the report arguments first, and SetPrintArgs then applies this page's
        /// settings with 0 as its second argument.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            #region
            base.OnRequestReportArgsReady(args);
            SetPrintArgs(args, 0);
            #endregion
        }

        /// <summary>
        /// After the base printing ends, the print status is recorded, and then the status is set
        /// per invoice, in that order.
        /// </summary>
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            #region
            base.OnEndPrint(sender, e);
            InsertPrintReportStatus();
            SetPrintReportStatusByInvoice();
            #endregion
        }
    }
}
