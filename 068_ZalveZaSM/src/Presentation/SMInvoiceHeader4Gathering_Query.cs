/*
 * Query presenter for a grid of invoice headers used to collect and refund customer payments.
 * OnPerformQuery adds a customer filter to every grid query. CustomAction turns toolbar action
 * names into dialogs or back-end calls, working on the selected rows: checked boxes first,
 * otherwise the highlighted line. For receipt and refund, FillReceiveDetailTable fills a shared
 * detail table before the edit page is shown, and MasterDTR_UIReady imports that table into the
 * page's first child grid once the page is ready. Several branches run the query again when the
 * dialog they open reports changed data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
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
using ZalveZa.SM.Controls;
using ZalveZa.UIBase;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 预收款/收款单 档头的查询逻辑类
    /// </summary>
    public partial class SMInvoiceHeader4Gathering_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Only forwards the page parameters and host controls to the base presenter; all state
        /// below starts empty and is filled lazily.
        /// </summary>
        public SMInvoiceHeader4Gathering_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Holds the value given through the write-only CustomerCriterial property; no method shown
        /// here reads it.
        /// </summary>
        private string _customerCriterial;
        /// <summary>
        /// Cast with "as" from AdapterResult on the first query or action and kept afterwards, so
        /// it is null if the result adapter is of another type.
        /// </summary>
        private SMInvoiceHeader4Gathering_Result _gatheringResult;
        /// <summary>
        /// Cast lazily from AdapterCriteria in OnPerformQuery, the same way as _gatheringResult.
        /// </summary>
        private AdapterCriteriaGrid _criteriaGrid;
        /// <summary>
        /// Detail rows handed to the receipt or refund page. It is created once, refilled by
        /// FillReceiveDetailTable before each such page opens, and read by MasterDTR_UIReady when
        /// that page reports ready.
        /// </summary>
        private DataTable _receiveDetailTable;
        /// <summary>
        /// The four log fields are set just before CommonHelper.SysLog in the reminder-message
        /// branch and are not reset afterwards.
        /// </summary>
        private string _logModule;
        private string _logOperation;
        private string _logFunction;
        private string _logContent;
        /// <summary>
        /// Invoice names, each followed by "、". CustomAction clears it at its start, so it only
        /// covers the action now running; FillReceiveDetailTable also appends to it for receipts.
        /// </summary>
        private string _invoiceNames;

        /// <summary>
        /// 客户条件
        /// </summary>
        public string CustomerCriterial
        {
            // Write-only setter; nothing shown exposes the stored value again.
            set { _customerCriterial = value; }
        }

        /// <summary>
        /// 查询
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            #region 附加条件的组织

            // The incoming paging values are unpacked so a new PerformQueryEventArgs can be built
            // that carries the extended grid criteria.
            string strFieldsCriterial = (string)e.FieldsCriteria;
            string strCriterial = (string)e.GridCriteria;
            int iToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;
            // Lazy casts: the adapters are taken on the first query and reused for later queries
            // and actions.
            if (_gatheringResult == null)
                _gatheringResult = AdapterResult as SMInvoiceHeader4Gathering_Result;
            if (_criteriaGrid == null)
                _criteriaGrid = AdapterCriteria as AdapterCriteriaGrid;

            //1. 附加查询条件
            String subCriterial = _gatheringResult.CustomerListViewCriteria;
            // When the result adapter supplies no customer criteria, the default gathering filter
            // of the customer list view model is used instead.
            if (subCriterial == null || subCriterial == "")
                subCriterial = Controls.CustomerListViewModel.QueryFilterString.Filter4GatheringBill;
            // The two parts are joined with " And " only when both are non-empty. For example,
            // grid "A=1" and filter "B=2" give "A=1 And B=2", while an empty grid criteria gives
            // just "B=2".
            if (subCriterial != "")
            {
                if (strCriterial != "")
                    strCriterial += " And ";
                strCriterial += subCriterial;
            }
            #endregion

            //2. 调用基类的查询方法
            base.OnPerformQuery(new PerformQueryEventArgs(
                strFieldsCriterial, strCriterial, iToPageIndex, bToFirstPage, bToLastPage));
        }

        /// <summary>
        /// UI关闭
        /// </summary>
        protected override void OnUIClose()
        {
        }

        /// <summary>
        /// 自定义操作
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // The base handling runs first; this method then adds its own branches for the action
            // names below.
            base.CustomAction(strAction);
            // Default allowed-shipping time, used as is unless the appointed-day setting makes
            // btnAllowOutStock2 ask for a time.
            DateTime DTAllowOutStockDateTime = DateTime.Now;
            // Cleared on every action so names from earlier actions never reach the log text.
            _invoiceNames = "";
            if (_gatheringResult == null)
                _gatheringResult = AdapterResult as SMInvoiceHeader4Gathering_Result;
            // Checked rows win; the highlighted line is read only when no box is checked, so an
            // empty result means nothing is selected at all.
            List<DataRow> rows = ((AdapterResultGrid)_gatheringResult).ReadSelectedCheckBox();
            if (rows.Count <= 0)
                rows = ((AdapterResultGrid)_gatheringResult).ReadSelectedLine();
            // For every action except these five, rows whose InvoiceNo is DBNull are dropped. The
            // five listed actions keep such rows, and the receipt, refund and show-receipt
            // branches read their own row sets anyway.
            if (!strAction.Equals("btnOtherReceiveAmount") && !strAction.Equals("btnOtherReceiveAmountList")
                && !strAction.Equals("btnShowReceive") && !strAction.Equals("btnReveiceAmount")
                && !strAction.Equals("btnRefund"))
            {
                // The loop runs backwards so that removing a row does not shift the indexes still
                // to be visited.
                for (int i = rows.Count - 1; i >= 0; i--)
                {
                    DataRow row = rows[i];
                    if (row["InvoiceNo"] == DBNull.Value)
                        rows.Remove(row);
                }
            }

            // Shared out-parameters for the WSSynCaller.GetOnePage calls in the SMS and
            // cancel-plan branches.
            int OutResult = 0;
            enDataProxyError enError = default(enDataProxyError);
            string OutStrErr = "";
            string strFilter = "";
            long _SelectedCustomerNCodeID = 0;
            decimal shouldRefundAmout = 0, RefundAmount = 0, CurrencyRealReceiveAmount = 0;
            // Log module name taken from the _ModuleLog page parameter, else a default. Receipt,
            // the other-receivable list and btnAllowOutStock2 build on this value. The refund,
            // advance receipt, show-receipt and other-receivable branches rebuild it from the
            // parameter with an empty default instead.
            string _ModuleLog = PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] : "订单流程_订单完款";

            switch (strAction)
            {
                // Opens only the first selected invoice in edit mode, even when several rows are
                // selected.
                case "OpenView":
                    {
                        #region 打开订单
                        if (rows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // InvoiceNo is trimmed at the end, so a value made only of spaces counts
                        // as no selection.
                        string strInvoiceNo = rows[0]["InvoiceNo"].ToString().TrimEnd();
                        if (strInvoiceNo == "")
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // The invoice number goes straight into the URL as the primary key value
                        // of the page opened in edit status.
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL(
                            "30002?_BizObjID=10000&_PKeyValue=" + strInvoiceNo + "&_PageStatus=_Edit"));
                        #endregion
                    }
                    break;
                // Receipt for invoices that are not yet fully paid: opens a new receipt page with
                // the selection's totals and detail rows.
                case "btnReveiceAmount":
                    {
                        #region 订单收款
                        // The result helper returns the unpaid selected rows plus, through
                        // out-parameters, the amount due, the refund amount and the customer id.
                        // An empty selection throws instead of showing a message.
                        List<DataRow> rowlist = _gatheringResult.ReadSelectedRowsUnreceived(
                                out shouldRefundAmout, out RefundAmount, out _SelectedCustomerNCodeID);
                        if (rowlist == null || rowlist.Count == 0)
                            throw new Exception("请选择单据!");

                        // The maker and customer employee names come from the first row only and
                        // are passed to the new page.
                        string MakeBillEmpNCodeName = rowlist[0]["MakeBillEmpNCodeName"].ToString();
                        string CustomerEmpNCodeName = rowlist[0]["CustomerEmpNCodeName"].ToString();
                        // Amount to collect now, for example 1000 due minus 200 refunded gives
                        // 800, passed as OriginalCurrencyReceiveAmount.
                        CurrencyRealReceiveAmount = shouldRefundAmout - RefundAmount;
                        // Must run before the page is shown, because the UIReady handler attached
                        // below imports _receiveDetailTable when the page becomes ready.
                        FillReceiveDetailTable(rowlist, false);
                        string firstComponent = "30009";
                        string strBizObjID = "10010";
                        // With advance gathering enabled, a different page component and business
                        // object id are requested.
                        if (ApplicationPermission.App_AdvanceGathering)
                        {
                            firstComponent = "30024";
                            strBizObjID = "10102";
                        }
                        // Appends a suffix to the incoming or default module name for the receipt
                        // log.
                        _ModuleLog = _ModuleLog + "_收款";
                        // The first element names the page component; the remaining elements are
                        // key/value pairs in order, so adding a parameter needs both a key and a
                        // value.
                        IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(new string[] {
                            firstComponent,
                            "_BizObjID",
                            strBizObjID,
                            "_ModuleLog",
                            _ModuleLog,
                            "FunctionKeyItem",
                            "订单收款",
                            "CustomerNCodeID",
                            _SelectedCustomerNCodeID.ToString(),
                            "MakeBillEmpNCodeName",
                            MakeBillEmpNCodeName,
                            "CustomerEmpNCodeName",
                            CustomerEmpNCodeName,
                            "IsFromReceive",
                            "1",
                            "OriginalShouldReceiveAmount",
                            shouldRefundAmout.ToString().TrimEnd(),
                            "OriginalRefundAmount",
                            RefundAmount.ToString().TrimEnd(),
                            "OriginalCurrencyReceiveAmount",
                            CurrencyRealReceiveAmount.ToString().TrimEnd(),
                            "_PageStatus",
                            "_Add" });
                        ((PresentationEdit)((UIBill)page).EditPresentation).UIReady += new UIReadyEventHandler(MasterDTR_UIReady);
                        // The UIReady handler attached on the previous statement fills the page's
                        // first child grid. After ShowDialogPage returns, the grid is queried
                        // again only if the page reports changed data.
                        RequestPage.ShowDialogPage(page);
                        if (page.IsDataDirty)
                            this.PerformQuery();
                        #endregion
                    }
                    break;
                // Refund for invoices that already have receipts, built like the receipt branch
                // but from the received rows.
                case "btnRefund":
                    {
                        #region 订单退款
                        // Same out-parameters as the receipt branch, but taken from rows that
                        // already have receipts.
                        List<DataRow> rowlist = _gatheringResult.ReadSelectedRowsReceived(
                                out shouldRefundAmout, out RefundAmount, out _SelectedCustomerNCodeID);
                        if (rowlist == null || rowlist.Count == 0)
                            throw new Exception("请选择单据!");

                        string MakeBillEmpNCodeName = rowlist[0]["MakeBillEmpNCodeName"].ToString();
                        string CustomerEmpNCodeName = rowlist[0]["CustomerEmpNCodeName"].ToString();
                        CurrencyRealReceiveAmount = shouldRefundAmout - RefundAmount;
                        // With isRefund true, each detail row's real amount is the amount already
                        // received rather than the unpaid amount.
                        FillReceiveDetailTable(rowlist, true);
                        // The log name starts from the page parameter only, with an empty default,
                        // not from the default module name.
                        _ModuleLog = (PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] : "") + "_退款";
                        IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(new string[] {
                            "30044",
                            "_BizObjID",
                            "10252",
                            "_ModuleLog",
                            _ModuleLog,
                            "FunctionKeyItem",
                            "订单完款",
                            "CustomerNCodeID",
                            _SelectedCustomerNCodeID.ToString(),
                            "MakeBillEmpNCodeName",
                            MakeBillEmpNCodeName,
                            "CustomerEmpNCodeName",
                            CustomerEmpNCodeName,
                            "IsFromReceive",
                            "1",
                            "OriginalShouldRefundAmount",
                            shouldRefundAmout.ToString().TrimEnd(),
                            "OriginalRefundAmount",
                            RefundAmount.ToString().TrimEnd(),
                            "OriginalCurrencyReceiveAmount",
                            CurrencyRealReceiveAmount.ToString().TrimEnd(),
                            "_PageStatus",
                            "_Add" });
                        ((PresentationEdit)((UIBill)page).EditPresentation).UIReady += new UIReadyEventHandler(MasterDTR_UIReady);
                        RequestPage.ShowDialogPage(page);
                        if (page.IsDataDirty)
                            this.PerformQuery();
                        #endregion
                    }
                    break;
                // Advance receipt needs no selection; it only opens a new page and re-queries if
                // data changed.
                case "btnAdvanceReceive":
                    {
                        #region 预收款
                        _ModuleLog = (PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] : "") + "_预收款";
                        IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(new string[] {
                            "30025",
                            "_BizObjID",
                            "10104",
                            "_ModuleLog",
                            _ModuleLog,
                            "FunctionKeyItem",
                            "订单完款",
                            "_PageStatus",
                            "_Add" });
                        RequestPage.ShowDialogPage(page);
                        if (page.IsDataDirty)
                            this.PerformQuery();
                        #endregion
                    }
                    break;
                // Shows the receipts behind the unpaid selected rows.
                case "btnShowReceive":
                    {
                        #region 已收款明细
                        // Only the returned row list is used here; the out totals are overwritten
                        // but not read in this branch.
                        List<DataRow> rowlist = _gatheringResult.ReadSelectedRowsUnreceived(
                                out shouldRefundAmout, out RefundAmount, out _SelectedCustomerNCodeID);
                        // With nothing selected, the receipt list page opens without any invoice
                        // or other-receivable filter.
                        if (rowlist.Count < 1)
                        {
                            RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(
                                new string[] { "30015", "_BizObjID", "10010" }));
                            return;
                        }
                        string strInvoiceNoStr = "";
                        string strOtherReceiveNoStr = "";
                        // Builds two comma lists and skips blank values. For example, rows
                        // (InvoiceNo 101, OtherReceiveNo blank) and (InvoiceNo blank,
                        // OtherReceiveNo 7) give "101" and "7".
                        foreach (DataRow row in rowlist)
                        {
                            if (row["InvoiceNo"].ToString().TrimEnd() != "")
                            {
                                if (strInvoiceNoStr != "")
                                    strInvoiceNoStr += ",";
                                strInvoiceNoStr += row["InvoiceNo"].ToString().TrimEnd();
                            }
                            if (row["OtherReceiveNo"].ToString().TrimEnd() != "")
                            {
                                if (strOtherReceiveNoStr != "")
                                    strOtherReceiveNoStr += ",";
                                strOtherReceiveNoStr += row["OtherReceiveNo"].ToString().TrimEnd();
                            }
                            _invoiceNames = _invoiceNames + row["InvoiceName"].ToString() + "、";
                        }
                        _ModuleLog = (PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] : "") + "_已收款明细";
                        IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(new string[] {
                            "30015",
                            "_BizObjID",
                            "10010",
                            "_ModuleLog",
                            _ModuleLog,
                            "InvoiceNostr",
                            strInvoiceNoStr,
                            "OtherReceiveNostr",
                            strOtherReceiveNoStr });
                        RequestPage.ShowDialogPage(page);
                        if (page.IsDataDirty)
                            this.PerformQuery();
                        #endregion
                    }
                    break;
                // Payment reminder message for the selected invoices, after a stock-in status
                // check.
                case "btnSendSMS":
                    {
                        #region 订单完款--催收款短信
                        // Uses the filtered selection, so rows without an InvoiceNo have already
                        // been removed.
                        if (rows == null || rows.Count == 0)
                            throw new Exception("请选择单据!");
                        string strInvoiceNoStr = "";
                        string strCustomerNCodeID = "";
                        string InvoiceDetailIDStr = "";
                        // The invoice and customer lists stay parallel, one entry per row, so a
                        // customer repeats once for each of its invoices.
                        foreach (DataRow row in rows)
                        {
                            if (strInvoiceNoStr != "")
                                strInvoiceNoStr += ",";
                            strInvoiceNoStr += row["InvoiceNo"].ToString().TrimEnd();
                            if (strCustomerNCodeID != "")
                                strCustomerNCodeID += ",";
                            strCustomerNCodeID += row["CustomerNCodeID"].ToString().TrimEnd();
                            _invoiceNames = _invoiceNames + row["InvoiceName"].ToString() + "、";
                        }
                        // Records the reminder action and the invoice names in the system log
                        // before any status check or dialog, so the entry is written even if the
                        // user cancels below.
                        _logModule = "订单完款";
                        _logOperation = "操作";
                        _logFunction = "订单流程_订单完款_催收款短信";
                        _logContent = string.Format("订单流程订单完款界面中选择【订单编号】为{0}的催收款短信操作", _invoiceNames);
                        CommonHelper.SysLog(_logModule, _logOperation, _logFunction, _logContent);

                        // ToNumberList keeps only values that parse as numbers, so the IN filter
                        // holds only digits and commas.
                        strFilter = " InvoiceNo in ( " + ToNumberList(strInvoiceNoStr) + " )";
                        // Fetches the invoices' status rows as one page with a very large page
                        // size.
                        DataView dvStatus = WSSynCaller.GetOnePage(false, 1000000, strFilter,
                            ref OutResult, ref enError, ref OutStrErr);
                        WinFunction.ParseDBReturn(OutResult, enError, OutStrErr);
                        DataTable dtStatus = dvStatus.ToTable();
                        bool isAllInStock = true;
                        // Only InvoiceInStockStatus 2 counts as fully stocked in; any other value,
                        // including empty (read as 0), clears the flag.
                        for (int i = 0; i < dtStatus.Rows.Count; i++)
                        {
                            if (Convert.ToInt32(ReadValueOrZero(dtStatus.Rows[i], "InvoiceInStockStatus")) != 2)
                                isAllInStock = false;
                        }
                        if (!isAllInStock)
                        {
                            if (WinFunction.ShowConfirmMessage("所选订单并非都处于完全入库状态，是否继续发送？") == DialogResult.No)
                                return;
                        }
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL(string.Concat(new string[] {
                            "30019?_BizObjID=10040&SendMsgType=ReceiveAll&InvoiceNostr=",
                            strInvoiceNoStr,
                            "&InvoiceDetailIDstr=",
                            InvoiceDetailIDStr,
                            "&CustomerNCodeIDStr=",
                            strCustomerNCodeID })));
                        #endregion
                    }
                    break;
                // Other receivable: opens a new entry page with no link to the selection.
                case "btnOtherReceiveAmount":
                    {
                        #region 其他应收单
                        _ModuleLog = (PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] : "") + "_其他应收单";
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] {
                            "41006",
                            "_BizObjID",
                            "11095",
                            "_ModuleLog",
                            _ModuleLog,
                            "FunctionKeyItem",
                            "订单完款",
                            "_PageStatus",
                            "_Add" }));
                        #endregion
                    }
                    break;
                // Other receivable list: the log name builds on the incoming or default module
                // name, unlike the entry branch.
                case "btnOtherReceiveAmountList":
                    {
                        #region 其他应收单清单
                        _ModuleLog = _ModuleLog + "_其他应收单清单";
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] {
                            "41007",
                            "_BizObjID",
                            "11095",
                            "_ModuleLog",
                            _ModuleLog }));
                        #endregion
                    }
                    break;
                // Cancels stock-in for each selected invoice, calling the back end once per
                // invoice.
                case "btnCancelInStock":
                    {
                        #region 入库取消确认
                        // Input table named "IN" with one row per invoice, holding the session id
                        // and the invoice number.
                        DataTable MasterDetailTableCancel = new DataTable("IN");
                        if (!MasterDetailTableCancel.Columns.Contains("SessionID"))
                            MasterDetailTableCancel.Columns.Add("SessionID", typeof(long));
                        if (!MasterDetailTableCancel.Columns.Contains("InvoiceNo"))
                            MasterDetailTableCancel.Columns.Add("InvoiceNo", typeof(long));
                        if (rows.Count <= 0)
                        {
                            WinFunction.ShowNormalMessage("请选择有效的数据行！");
                            return;
                        }
                        // With several rows, one confirmation replaces the per-row status checks
                        // that the single-row path below performs.
                        if (rows.Count > 1)
                        {
                            if (WinFunction.ShowConfirmMessage("您选择了多行数据行，数据行间可能存在不同的状态，是否继续取消入库？") != DialogResult.Yes)
                                return;
                        }
                        else
                        {
                            // Single row: status 0 means nothing has been stocked in, so the
                            // action stops; a non-zero dispatch status asks first, because the
                            // dispatch is cancelled as well.
                            DataRow row = rows[0];
                            int strInvoiceStatus = Convert.ToInt32(ReadValueOrZero(row, "InvoiceInStockStatus"));
                            int strOutStockStatus = Convert.ToInt32(ReadValueOrZero(row, "InvoiceDispatchStatus"));
                            if (strInvoiceStatus == 0)
                            {
                                WinFunction.ShowNormalMessage("所选订单的明细行仍处于未入库状态，无需进行取消入库！");
                                return;
                            }
                            if (strOutStockStatus != 0)
                            {
                                if (WinFunction.ShowConfirmMessage("所选订单的明细行已经进行过发货，如进行取消入库，则系统将自动对该单进行取消发货，是否继续？") != DialogResult.Yes)
                                    return;
                            }
                        }
                        // Invoice numbers that are blank or DBNull become 0 through
                        // ReadValueOrZero.
                        foreach (DataRow row in rows)
                        {
                            DataRow DrCancel = MasterDetailTableCancel.NewRow();
                            DrCancel["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                            long InvoiceNo = Convert.ToInt64(ReadValueOrZero(row, "InvoiceNo"));
                            DrCancel["InvoiceNo"] = InvoiceNo;
                            MasterDetailTableCancel.Rows.Add(DrCancel);
                        }
                        // Rows are accepted before ExecuteEachRow, which copies each one into its
                        // own one-row table.
                        MasterDetailTableCancel.AcceptChanges();
                        ExecuteEachRow(MasterDetailTableCancel, 1000111);
                        #endregion
                    }
                    break;
                // Cancels dispatch planning for each selected invoice; the input rows also carry
                // the login name and user id.
                case "btnCancelPlan":
                    {
                        #region 取消派单
                        DataTable MasterDetailTableCancel = new DataTable("IN");
                        if (!MasterDetailTableCancel.Columns.Contains("SessionID"))
                            MasterDetailTableCancel.Columns.Add("SessionID", typeof(long));
                        if (!MasterDetailTableCancel.Columns.Contains("LoginName"))
                            MasterDetailTableCancel.Columns.Add("LoginName", typeof(string));
                        if (!MasterDetailTableCancel.Columns.Contains("LockerID"))
                            MasterDetailTableCancel.Columns.Add("LockerID", typeof(long));
                        if (!MasterDetailTableCancel.Columns.Contains("InvoiceNo"))
                            MasterDetailTableCancel.Columns.Add("InvoiceNo", typeof(long));
                        if (rows.Count <= 0)
                        {
                            WinFunction.ShowNormalMessage("请选择有效的数据行！");
                            return;
                        }
                        if (rows.Count > 1)
                        {
                            if (WinFunction.ShowConfirmMessage("您选择了多张订单，订单的明细行间可能存在不同的状态，是否继续取消派单？") != DialogResult.Yes)
                                return;
                        }
                        else
                        {
                            // A number that fails to parse leaves selectedInvoiceNo at 0, so the
                            // filter becomes "InvoiceNo = 0".
                            DataRow row = rows[0];
                            string strInvoiceNo = row["InvoiceNo"].ToString().TrimEnd();
                            long selectedInvoiceNo;
                            long.TryParse(strInvoiceNo, out selectedInvoiceNo);
                            strFilter = "InvoiceNo = " + selectedInvoiceNo;
                            DataView dvDetail = WSSynCaller.GetOnePage(false, 1000000, strFilter,
                                ref OutResult, ref enError, ref OutStrErr);
                            WinFunction.ParseDBReturn(OutResult, enError, OutStrErr);
                            DataTable dtDetail = dvDetail.ToTable();
                            int planStatus = 0;
                            // planStatus: 0 means no detail row is planned, 2 means all are
                            // planned, 1 means mixed. Flags [1,1,0] go 2, 2, then 1; [0,1] stays 0
                            // and then becomes 1, because the first planned row is not at index 0.
                            for (int i = 0; i < dtDetail.Rows.Count; i++)
                            {
                                if (Convert.ToInt32(ReadValueOrZero(dtDetail.Rows[i], "IsPlanned")) == 0)
                                {
                                    if (planStatus == 2)
                                        planStatus = 1;
                                }
                                else if (planStatus == 0)
                                {
                                    planStatus = i != 0 ? 1 : 2;
                                }
                            }
                            int strInvoiceStatus = Convert.ToInt32(ReadValueOrZero(row, "InvoiceInStockStatus"));
                            int strOutStockStatus = Convert.ToInt32(ReadValueOrZero(row, "InvoiceDispatchStatus"));
                            // None planned stops the action; mixed asks for confirmation; any
                            // stock-in or dispatch asks again, because those are cancelled too.
                            if (planStatus == 0)
                            {
                                WinFunction.ShowNormalMessage("所选订单的所有明细行都并不处于派单状态，无需进行取消派单！");
                                return;
                            }
                            if (planStatus == 1)
                            {
                                if (WinFunction.ShowConfirmMessage("所选订单的明细行都非都处于派单状态，是否继续进行取消派单？") != DialogResult.Yes)
                                    return;
                            }
                            if (strInvoiceStatus != 0 || strOutStockStatus != 0)
                            {
                                if (WinFunction.ShowConfirmMessage("所选的明细行已经进行过入库/发货，如进行取消派单，则系统将自动对该单进行取消入库/发货，是否继续？") != DialogResult.Yes)
                                    return;
                            }
                        }
                        // Each row carries the session id, login name and login user id, which the
                        // back end receives with the invoice number.
                        foreach (DataRow row in rows)
                        {
                            DataRow DrCancel = MasterDetailTableCancel.NewRow();
                            DrCancel["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                            DrCancel["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                            DrCancel["LockerID"] = ZalveZa.AppConfig.Settings.LoginUserID;
                            long InvoiceNo = Convert.ToInt64(ReadValueOrZero(row, "InvoiceNo"));
                            DrCancel["InvoiceNo"] = InvoiceNo;
                            MasterDetailTableCancel.Rows.Add(DrCancel);
                        }
                        MasterDetailTableCancel.AcceptChanges();
                        ExecuteEachRow(MasterDetailTableCancel, 1000110);
                        #endregion
                    }
                    break;
                // Allows shipping, after checking payment, then continues with the date step.
                case "btnAllowOutStock":
                    {
                        #region 允许发货
                        // A non-zero SMInvoiceDetailCompleteReceive setting requires
                        // GatheringStatus 2 on every selected row. Otherwise CheckGathIfAllDone
                        // applies the per-customer rule.
                        long completeReceive = 0;
                        ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailCompleteReceive", ref completeReceive);
                        if (completeReceive != 0)
                        {
                            bool isAllReceived = true;
                            // An empty selection passes this check; the empty case is then
                            // rejected by the btnAllowOutStock2 branch.
                            foreach (DataRow row in rows)
                            {
                                if (Convert.ToInt32(ReadValueOrZero(row, "GatheringStatus")) != 2)
                                    isAllReceived = false;
                            }
                            if (!isAllReceived)
                            {
                                WinFunction.ShowNormalMessage("系统设置了完全收款才可发货，您所选的数据中存在未完全收款的订单，允许发货失败！");
                                return;
                            }
                        }
                        else if (!CheckGathIfAllDone(rows))
                        {
                            return;
                        }
                        // The date setting and the back-end call live in the btnAllowOutStock2
                        // branch, requested here through PerformAction.
                        this.PerformAction("btnAllowOutStock2");
                        #endregion
                    }
                    break;
                // Sets the allowed shipping date, optionally with a time the user picks, and sends
                // one row per distinct invoice.
                case "btnAllowOutStock2":
                    {
                        #region 允许发货日期设置
                        if (rows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // When TSAppointedDay is on, a timer dialog asks for the shipping time; if
                        // it is not confirmed, nothing is sent.
                        bool isAppointedDay = false;
                        ZalveZa.AppConfig.Settings.GetConfigValue("TSAppointedDay", ref isAppointedDay);
                        if (isAppointedDay)
                        {
                            SetTimer Tm1 = new SetTimer("允许发货日期");
                            RequestPage.ShowDialogPage((IPageApp)Tm1);
                            DTAllowOutStockDateTime = Tm1.GetSelectedTime();
                            if (!Tm1.IsConfirmed())
                                return;
                        }
                        // Clone copies the grid's schema without rows, so the InvoiceNo column
                        // keeps its type. AllowOutStockTime is added only for appointed days.
                        DataTable dtAllowOutStockDate = rows[0].Table.Clone();
                        if (isAppointedDay && !dtAllowOutStockDate.Columns.Contains("AllowOutStockTime"))
                            dtAllowOutStockDate.Columns.Add("AllowOutStockTime", typeof(DateTime));
                        // Duplicate invoices are skipped. For example, two rows for 101 and one
                        // for 102 send two rows; the extra new row is never added to the table.
                        List<long> invoiceList = new List<long>();
                        foreach (DataRow row in rows)
                        {
                            DataRow dr = dtAllowOutStockDate.NewRow();
                            // Convert.ToInt64 needs a value here; rows with DBNull InvoiceNo were
                            // removed at the top, because this action is not in the exempt list.
                            long InvoiceNo = Convert.ToInt64(row["InvoiceNo"]);
                            if (invoiceList.Contains(InvoiceNo))
                                continue;
                            invoiceList.Add(InvoiceNo);
                            dr["InvoiceNo"] = InvoiceNo;
                            dtAllowOutStockDate.Rows.Add(dr);
                            if (isAppointedDay)
                                dr["AllowOutStockTime"] = DTAllowOutStockDateTime;
                        }
                        // The function key for the log is the page title plus a suffix; the log
                        // module is the incoming or default _ModuleLog.
                        string strFunctionKey = PageTitle + "_允许发货";
                        DataView dv = null;
                        DataSet ds = null;
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000009, dtAllowOutStockDate, "", "",
                            _ModuleLog, strFunctionKey, (string)RecordLogKeyFieldName,
                            (DataTable)GetResultConfigData(), (string)PKey, out ds, out dv);
                        #endregion
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the detail rows that the receipt or refund page imports. Columns are added only
        /// if missing, so the schema is built once, and old rows are cleared so only the current
        /// selection is passed on.
        /// </summary>
        private void FillReceiveDetailTable(List<DataRow> rowlist, bool isRefund)
        {
            if (_receiveDetailTable == null)
                _receiveDetailTable = new DataTable();
            DataColumnCollection columns = _receiveDetailTable.Columns;
            if (!columns.Contains("ReceiveDetailType"))
                columns.Add("ReceiveDetailType", typeof(int));
            if (!columns.Contains("InvoiceNo"))
                columns.Add("InvoiceNo", typeof(long));
            if (!columns.Contains("InvoiceName"))
                columns.Add("InvoiceName", typeof(string));
            if (!columns.Contains("BillDate"))
                columns.Add("BillDate", typeof(DateTime));
            if (!columns.Contains("OriginalInvoiceAmount"))
                columns.Add("OriginalInvoiceAmount", typeof(decimal));
            if (!columns.Contains("OriginalDetailReceivedAmount"))
                columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
            if (!columns.Contains("OriginalUnReceivedAmount"))
                columns.Add("OriginalUnReceivedAmount", typeof(decimal));
            if (!columns.Contains("OriginalRealReceiveAmount"))
                columns.Add("OriginalRealReceiveAmount", typeof(decimal));
            if (!columns.Contains("OtherReceiveNo"))
                columns.Add("OtherReceiveNo", typeof(long));
            _receiveDetailTable.Rows.Clear();
            foreach (DataRow row in rowlist)
            {
                DataRow drDetail = _receiveDetailTable.NewRow();
                // Every row is given ReceiveDetailType 1.
                drDetail["ReceiveDetailType"] = 1;
                drDetail["InvoiceNo"] = row["InvoiceNo"];
                drDetail["InvoiceName"] = row["InvoiceName"];
                drDetail["BillDate"] = row["BillDate"];
                drDetail["OriginalInvoiceAmount"] = row["OriginalInvoiceAmount"];
                // A blank generated-received amount becomes 0, so the decimal column never gets an
                // empty string.
                drDetail["OriginalDetailReceivedAmount"] = row["OriginalGenReceivedAmount"].ToString().TrimEnd() == ""
                    ? (object)0 : row["OriginalGenReceivedAmount"];
                drDetail["OriginalUnReceivedAmount"] = row["UnOriginalGenReceivedAmount"];
                // A refund carries the amount already received; a receipt carries the unpaid
                // amount as the amount to collect now.
                drDetail["OriginalRealReceiveAmount"] = isRefund
                    ? row["OriginalReceivedAmount"] : row["UnOriginalGenReceivedAmount"];
                drDetail["OtherReceiveNo"] = row["OtherReceiveNo"];
                _receiveDetailTable.Rows.Add(drDetail);
                // Invoice names are collected only for receipts.
                if (!isRefund)
                    _invoiceNames = _invoiceNames + row["InvoiceName"].ToString() + "、";
            }
            // Accepting changes leaves the rows unchanged in state before the table is imported
            // into the page.
            _receiveDetailTable.AcceptChanges();
        }

        /// <summary>
        /// Sends each row of dtIn to the back end as its own one-row table under the given view id.
        /// The result of each call goes through ParseDBReturn before the next row is sent.
        /// </summary>
        private void ExecuteEachRow(DataTable dtIn, int viewID)
        {
            DataView dv = null;
            DataSet ds = null;
            int iCount = dtIn.Rows.Count;
            for (int i = 0; i < iCount; i++)
            {
                DataRow drSource = dtIn.Rows[i];
                // Clone keeps the column schema, and copying ItemArray copies the row's values
                // into the single new row.
                DataTable dtOne = dtIn.Clone();
                DataRow drOne = dtOne.NewRow();
                drOne.ItemArray = drSource.ItemArray;
                dtOne.Rows.Add(drOne);
                dtOne.AcceptChanges();
                int OutResult = 0;
                enDataProxyError enError = default(enDataProxyError);
                string OutStrErr = "";
                int iOutCount = 0;
                WSSynCaller.Execute(viewID, dtOne, "", ref dv, ref ds,
                    ref OutResult, ref enError, ref OutStrErr, ref iOutCount);
                WinFunction.ParseDBReturn(OutResult, enError, OutStrErr);
            }
        }

        /// <summary>
        /// Returns "0" for DBNull or a value that is blank after TrimEnd, otherwise the value with
        /// trailing spaces removed, for example "2  " gives "2". Callers pass the result to
        /// Convert.ToInt32 or Convert.ToInt64.
        /// </summary>
        private static string ReadValueOrZero(DataRow row, string column)
        {
            if (row[column] == DBNull.Value || row[column].ToString().TrimEnd() == "")
                return "0";
            return row[column].ToString().TrimEnd();
        }

        /// <summary>
        /// Keeps the parts that parse as long, re-rendered as numbers. For example, "12, ab,015"
        /// gives "12,15", and input with no numbers gives "".
        /// </summary>
        private static string ToNumberList(string values)
        {
            List<string> numbers = new List<string>();
            foreach (string value in values.Split(','))
            {
                long number;
                if (long.TryParse(value.Trim(), out number))
                    numbers.Add(number.ToString());
            }
            return string.Join(",", numbers.ToArray());
        }

        /// <summary>
        /// The sender is the edit presentation of the opened page; its first child presentation's
        /// result adapter receives _receiveDetailTable. The table must already have been filled by
        /// FillReceiveDetailTable.
        /// </summary>
        void MasterDTR_UIReady(object sender, UIReadyEventArgs e)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult)
                .ImportMultiInputData(_receiveDetailTable);
        }

        /// <summary>
        /// Checks payment before shipping. Unpaid invoices of customers flagged to ship only after
        /// full payment block the action; other unpaid invoices only produce a warning the user can
        /// accept. Returns true when nothing is unpaid or the user agrees.
        /// </summary>
        private bool CheckGathIfAllDone(List<DataRow> rows)
        {
            string strInvoiceNoStr = "";
            foreach (DataRow row in rows)
            {
                if (strInvoiceNoStr != "")
                    strInvoiceNoStr += ",";
                strInvoiceNoStr += row["InvoiceNo"].ToString();
            }
            strInvoiceNoStr = ToNumberList(strInvoiceNoStr);
            // An empty list becomes "0" so the IN clause stays valid, matching no real invoice.
            if (strInvoiceNoStr == "")
                strInvoiceNoStr = "0";
            DataView dv1 = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80300, "InvoiceNo in (" + strInvoiceNoStr + ")");
            string msg = "";
            string warn = "";
            foreach (DataRowView row in dv1)
            {
                int AllowOutStockByReceived = row["AllowOutStockByReceived"] == DBNull.Value ? 0 : Convert.ToInt32(row["AllowOutStockByReceived"]);//客户允许发货设置
                string strcustomer = row["CustomerNCodeName"].ToString();
                string strinvoicename = row["InvoiceName"].ToString().TrimEnd();
                int iGatheringStatus = row["GatheringStatus"] == DBNull.Value ? 0 : Convert.ToInt32(row["GatheringStatus"]);
                // GatheringStatus below 2 counts as unpaid. With AllowOutStockByReceived 1 the
                // invoice blocks shipping; otherwise it only adds a warning line.
                if (iGatheringStatus < 2 && AllowOutStockByReceived == 1)
                {
                    if (msg != "")
                        msg += Environment.NewLine;
                    msg += string.Format("客户[{0}]已设置[完全收款才允许发货]!而订单[{1}]未完款，因此不允许发货！", strcustomer, strinvoicename);
                }
                else if (iGatheringStatus < 2)
                {
                    if (warn != "")
                        warn += Environment.NewLine;
                    warn += string.Format("订单[{1}]未完款！", strcustomer, strinvoicename);
                }
            }
            // Blocking messages win: they are shown alone, and the warnings are not asked about.
            if (msg != "")
            {
                WinFunction.ShowNormalMessage(msg);
                return false;
            }
            if (warn != "")
            {
                warn += Environment.NewLine + "是否继续？";
                if (WinFunction.ShowConfirmMessage(warn) != DialogResult.Yes)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// After the base prepares the report arguments, SetPrintArgs adds its own with index 0.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            SetPrintArgs(args, 0);
        }

        /// <summary>
        /// After the base finishes printing, the print status is recorded.
        /// </summary>
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            InsertPrintReportStatus();
        }

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            // Adds CustomerNCodeID, with a comma only if fields already exist. For example, "A,B"
            // becomes "A,B,CustomerNCodeID" and "" becomes "CustomerNCodeID".
            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }
    }
}
