/*
 * Drives an invoice list query page: it builds the grid filter, runs the per-button actions on the
 * chosen invoices, and prepares report data before printing. Each query appends the customer view
 * criteria and an optional overdue condition to the grid criteria, then hands off to the base
 * query. Most button actions read the ticked rows, or fall back to the highlighted line, and
 * reduce them to distinct invoice numbers. They then either submit a DataTable through
 * ExecuteProgress or ClientExcuteSQL, or open another page by URL and query again once it closes.
 * The receive action fills the receiveData field and, through the UIReady handler, imports it into
 * the receive page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.SM.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.Plugin;
using System.Windows.Forms;
using ZalveZa.UIBase;
using System.Linq;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 订单界面
    /// </summary>
    public partial class SMInvoiceHeaderDoor_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Hands the page parameters and host controls to the base query page without further
        /// setup.
        /// </summary>
        public SMInvoiceHeaderDoor_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        #region Field
        /// <summary>
        /// Filled only through the CustomerCriterial setter.
        /// </summary>
        private string customerCriterial;
        /// <summary>
        /// Typed view of the base AdapterResult, cached lazily by every method that needs it, so it
        /// stays null until the first query, action or key request.
        /// </summary>
        private SMInvoiceHeaderDoor_Result adapterResult;
        private SMInvoiceHeaderDoor_Criteria adapterCriteria;
        /// <summary>
        /// Reused across receive actions; its columns are added once and its rows are cleared and
        /// rebuilt on each receive click, and ReceivePage_UIReady imports it.
        /// </summary>
        private DataTable receiveData;
        private string queryTime;
        /// <summary>
        /// Report arguments last passed to OnRequestReportArgsReady, kept after the base handler
        /// and SetPrintArgs have run.
        /// </summary>
        private RequestReportArgs reportArgs;
        private string actionMessage;
        private string actionParam;
        #endregion

        #region Public
        /// <summary>
        /// Write-only; no getter exists, so callers can set the value but not read it back.
        /// </summary>
        public string CustomerCriterial
        {
            set { this.customerCriterial = value; }
        }
        #endregion

        #region Override

        /// <summary>
        /// Widens the grid criteria with extra conditions joined by " And ", then runs the base
        /// query with the original field criteria and paging flags unchanged. Example: grid
        /// criteria "A=1" and view criteria "B=2" give "A=1 And B=2"; an empty grid criteria gives
        /// just "B=2".
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string _viewFillterCriteria = e.FieldsCriteria;
            string _gridCriteria = e.GridCriteria;
            int _toPageIndex = e.ToPageIndex;
            bool _toFirstPage = e.ToFirstPage;
            bool _toLastPage = e.ToLastPage;

            // The casts happen here rather than in the constructor, so the base AdapterResult and
            // AdapterCriteria are read only when a query first runs.
            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeaderDoor_Result;
            }

            if (this.adapterCriteria == null)
            {
                this.adapterCriteria = this.AdapterCriteria as SMInvoiceHeaderDoor_Criteria;
            }

            //客户视图条件
            string _viewFillter = this.adapterResult.CustomerListViewCriteria;

            // An empty customer view criteria adds nothing, and the separator is only inserted
            // when something is already present, so the result never begins with " And ".
            if (_viewFillter != "")
            {
                if (_gridCriteria != "")
                {
                    _gridCriteria = _gridCriteria + " And ";
                }
                _gridCriteria = _gridCriteria + _viewFillter;
            }

            // The overdue filter applies only when the criteria editor holds a value. A value of 1
            // keeps orders whose elapsed days exceed LimitTime, and 0 keeps orders up to it. Any
            // other value adds a no-op condition.
            if (this.AdapterCriteria.GetEditorValue("IsOvertime") != System.DBNull.Value)
            {
                //订单状态
                int _coverDelay = Convert.ToInt32(this.AdapterCriteria.GetEditorValue("IsOvertime"));

                // For rows with InStockStatus 2 the elapsed days end at InvoiceInStockTime, and
                // for all other rows they end at the current database date; a null LimitTime
                // counts as 0, so any positive elapsed days count as overdue.
                if (_coverDelay == 1)
                {
                    _viewFillter = @"(
                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) 
                                    or 
                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))
                                        )";
                }
                else if (_coverDelay == 0)
                {
                    _viewFillter = @"( 
                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) 
                                    or 
                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))
                                        )";
                }
                else
                {
                    _viewFillter = "1=1";
                }

                // The overdue condition is joined the same way as the view criteria, after it, so
                // both can be present: "A=1 And B=2 And (…overdue…)".
                if (_gridCriteria != "")
                {
                    _gridCriteria = _gridCriteria + " And ";
                }
                _gridCriteria = _gridCriteria + _viewFillter;
            }

            //核心方法在Base：PresentationQuery
            base.OnPerformQuery(new PerformQueryEventArgs(_viewFillterCriteria, _gridCriteria, _toPageIndex, _toFirstPage, _toLastPage));

            // Recorded only after the base query returns, so an exception in the query leaves the
            // previous time in place.
            this.queryTime = DateTime.Now.ToString("HH:mm:ss");
        }

        protected override void OnUIClose()
        {
        }

        protected override void OnUIPrintContinuouslyMsg(ZalveZa.Presentation.UIPrintContinuouslyMsgEventArgs e)
        {
            base.OnUIPrintContinuouslyMsg(e);
        }

        /// <summary>
        /// The base implementation fills the list first, and the ticked rows' InvoiceNo values are
        /// then added. Values already in the list are skipped, so an invoice ticked on several rows
        /// is returned once.
        /// </summary>
        protected override void OnGetSelectedPKey(ref List<string> lstPKey)
        {
            base.OnGetSelectedPKey(ref lstPKey);

            if (adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeaderDoor_Result;
            }

            // Only check-box selections are read here, not the highlighted line.
            foreach (DataRow _dr in ((ZalveZa.Adapter.AdapterResultGrid)this.adapterResult).ReadSelectedCheckBox())
            {
                string _pkeyValue = _dr["InvoiceNo"].ToString();

                if (!lstPKey.Contains(_pkeyValue))
                    lstPKey.Add(_pkeyValue);
            }
        }

        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            base.BeforePerformAction(strAction, out IsCancel);
        }

        /// <summary>
        /// 订单操作按钮
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // The base action runs first for every button, and the message and parameter fields
            // are reset before the cases below.
            base.CustomAction(strAction);

            // Used as the approval date only when TSAppointedDay is on and the user picks a date;
            // otherwise it is never read.
            DateTime _approveTime = DateTime.Now;
            this.actionMessage = "";
            this.actionParam = "";
            string _moduleLog = string.Empty;
            string _logInfo = string.Empty;
            DataSet _ds = null;
            DataView _dv = null;

            // A _ModuleLog page parameter overrides the default log module name, which is passed
            // to every ExecuteNewLog call and to opened pages.
            if (this.PageParms.ContainsKey("_ModuleLog"))
                _moduleLog = this.PageParms["_ModuleLog"];
            else
                _moduleLog = "订单流程_订单接单";

            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeaderDoor_Result;
            }

            string _invoiceNo = "";

            // Adding does not need a selection, so it is handled before any rows are read and
            // returns early. The grid is queried again only when the dialog reports dirty data.
            if (strAction == "btnAdd")
            {
                string _pageURL = "30002?_BizObjID=10000&_PageStatus=_Add&_ModuleLog=" + _moduleLog;

                IPageApp _uiPage = (IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURL(_pageURL);

                RequestPage.ShowDialogPage(_uiPage);

                if (_uiPage.IsDataDirty)
                {
                    this.PerformQuery();
                }
                return;
            }

            // Ticked rows take priority. When none are ticked, the highlighted line is used
            // instead, so every later case works on either source.
            List<DataRow> _lstSelectRow = ((ZalveZa.Adapter.AdapterResultGrid)this.adapterResult).ReadSelectedCheckBox();
            if (_lstSelectRow.Count <= 0)
            {
                _lstSelectRow = ((ZalveZa.Adapter.AdapterResultGrid)this.adapterResult).ReadSelectedLine();
            }

            switch (strAction)
            {
                case "btnSubmit":    //审核
                    #region 审核
                    {
                        bool _isAppointedDay = false;
                        bool _isAllowProduceInvoice = false;

                        // When TSAppointedDay is set, a date dialog is shown first. Cancelling it
                        // ends the action without submitting anything.
                        AppConfig.Settings.GetConfigValue("TSAppointedDay", ref _isAppointedDay);
                        if (_isAppointedDay)
                        {
                            SetTimer _setTimer = new SetTimer("审核订单日期");
                            RequestPage.ShowDialogPage(_setTimer);
                            _approveTime = _setTimer.GetSelectedTime();
                            if (!_setTimer.IsConfirmed())
                            {
                                return;
                            }
                        }

                        AppConfig.Settings.GetConfigValue("OneKeyAllowProduce", ref _isAllowProduceInvoice);

                        // This check runs after the date dialog, so with TSAppointedDay on the
                        // dialog still appears even when no row is selected.
                        if (_lstSelectRow.Count <= 0)
                        {
                            Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // Clone copies only the schema. Each submitted row holds just InvoiceNo,
                        // plus VersionDoneTime when a date was picked, and all other columns stay
                        // null.
                        DataTable _approveData = _lstSelectRow[0].Table.Clone();
                        if (_isAppointedDay && !_approveData.Columns.Contains("VersionDoneTime"))
                        {
                            _approveData.Columns.Add("VersionDoneTime", typeof(DateTime));
                        }

                        List<long> _lstInvoiceNo = new List<long>();
                        // Duplicates are dropped by InvoiceNo. For example, selected rows for
                        // invoices 101, 101 and 102 produce two rows, 101 and 102. NewRow is still
                        // called before the duplicate check, but rows that are skipped are never
                        // added.
                        foreach (DataRow _drTemp in _lstSelectRow)
                        {
                            DataRow _dritem = _approveData.NewRow();
                            long _invoiceNoValue = Convert.ToInt64(_drTemp["InvoiceNo"]);
                            if (_lstInvoiceNo.Contains(_invoiceNoValue))
                                continue;

                            _lstInvoiceNo.Add(_invoiceNoValue);
                            _dritem["InvoiceNo"] = _invoiceNoValue;
                            _approveData.Rows.Add(_dritem);
                            if (_isAppointedDay)
                            {
                                _dritem["VersionDoneTime"] = _approveTime;
                            }
                        }

                        _logInfo = this.PageTitle + "_审核订单";

                        // The OneKeyAllowProduce setting only chooses which of the two numeric ids
                        // is sent; the data, log text and other arguments are the same in both
                        // branches.
                        if (_isAllowProduceInvoice)
                            ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000035, _approveData, "", "", _moduleLog, _logInfo, (string)this.RecordLogKeyFieldName, (DataTable)this.GetResultConfigData(), (string)this.PKey, out _ds, out _dv);
                        else
                            ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000003, _approveData, "", "", _moduleLog, _logInfo, (string)this.RecordLogKeyFieldName, (DataTable)this.GetResultConfigData(), (string)this.PKey, out _ds, out _dv);
                    }
                    #endregion
                    break;

                // The two approve buttons differ only in isApprove2, which also selects the log
                // text in ApproveBill.
                case "btnAppApprove1":  //主管审核
                    this.ApproveBill(0, true, false, false);
                    break;

                case "btnAppApprove2":  //财务审核
                    this.ApproveBill(0, true, true, false);
                    break;

                // The two unapprove buttons go through the two-argument ApproveBill and differ
                // only in the VersionDoneType value written to each row.
                case "btnAppUnApprove1":
                    this.ApproveBill(0, 1);
                    break;

                case "btnAppUnApprove2":
                    this.ApproveBill(0, 2);
                    break;

                case "btnSubmitAndFax4Select":
                    break;

                case "btnDelete":
                    #region 删除操作
                    {
                        // SMInvoiceDeleteType 0 deletes directly and 1 forwards to the btnCancel
                        // action. Any other value does nothing.
                        long _deleteType = 0;
                        AppConfig.Settings.GetConfigValue("SMInvoiceDeleteType", ref _deleteType);

                        if (_deleteType == 0)
                        {
                            if (_lstSelectRow.Count <= 0)
                            {
                                Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                                return;
                            }

                            if (Helper.WinFunction.ShowConfirmMessage("是否确认删除选中订单？") != DialogResult.Yes)
                            {
                                return;
                            }

                            // Unlike the approval table, ImportRow copies each distinct invoice's
                            // full row, so the delete submission carries all grid columns. It uses
                            // the first row seen for each InvoiceNo.
                            DataTable _deleteData = _lstSelectRow[0].Table.Clone();
                            List<long> _lstInvoiceNo = new List<long>();

                            foreach (DataRow _drTemp in _lstSelectRow)
                            {
                                long _invoiceNoValue = Convert.ToInt64(_drTemp["InvoiceNo"]);
                                if (_lstInvoiceNo.Contains(_invoiceNoValue))
                                    continue;

                                _lstInvoiceNo.Add(_invoiceNoValue);
                                _deleteData.ImportRow(_drTemp);
                            }

                            string _deleteInfo = this.PageTitle + "_删除订单";

                            ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000002, _deleteData, "", "", _moduleLog, _deleteInfo, (string)this.RecordLogKeyFieldName, (DataTable)this.GetResultConfigData(), (string)this.PKey, out _ds, out _dv);
                        }
                        else if (_deleteType == 1)
                        {
                            // PerformAction re-enters the action pipeline with the btnCancel name,
                            // so its behaviour depends on how that action is handled.
                            this.PerformAction("btnCancel");
                        }
                    }
                    #endregion
                    break;

                case "btnModifyBill":
                    #region 改单
                    {
                        if (_lstSelectRow.Count <= 0)
                        {
                            Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // Only the first selected row is used, even when several are ticked.
                        DataRow _dr = _lstSelectRow[0];

                        string _invoiceDetailID = _dr["InvoiceDetailID"].ToString().TrimEnd();
                        _invoiceNo = _dr["InvoiceNo"].ToString().TrimEnd();

                        long _invoiceNoValue;
                        // TryParse leaves 0 when the invoice text is not numeric, and that 0 is
                        // what the lookup filter receives.
                        long.TryParse(_invoiceNo, out _invoiceNoValue);

                        // Reads the ReApproved value for this invoice from view 80300. A missing
                        // row, a DBNull or a blank value leaves _reApproved at 0, so editing is
                        // allowed.
                        DataView _reApprovedView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80300, "ReApproved", "InvoiceNO=" + _invoiceNoValue);
                        int _reApproved = 0;

                        if (_reApprovedView.Count > 0)
                        {
                            DataRowView _drv = _reApprovedView[0];
                            if (_drv["ReApproved"] != System.DBNull.Value && _drv["ReApproved"].ToString().TrimEnd() != "")
                            {
                                _reApproved = Convert.ToInt32(_drv["ReApproved"].ToString().TrimEnd());
                            }
                        }

                        // This empty check runs after the lookup above, so an empty invoice number
                        // still triggers one query, filtered on 0, before the message appears.
                        if (_invoiceNo == "" || _invoiceDetailID == "")
                        {
                            Helper.WinFunction.ShowErrorMessage("请选择有效的生产单！");
                            return;
                        }

                        // Any nonzero ReApproved value blocks editing until the re-approval is
                        // reversed.
                        if (_reApproved != 0)
                        {
                            Helper.WinFunction.ShowErrorMessage("订单已进行复核，要进行改单，请先将订单反复核！");
                            return;
                        }

                        // The permission check runs before the page opens. Its outcome on failure
                        // is decided inside VerifyPermissionDirect.
                        PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                        int _seqIndex = 0;
                        _moduleLog = _moduleLog + "_改单";

                        // Example: invoice 123 with module log "X_改单" gives
                        // "30002?_BizObjID=10000&ModifyMode=1&_PKeyValue=123&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=123&_PKeyValueSeqIndex=0&_ModuleLog=X_改单".
                        // The sequence holds only this invoice, at index 0.
                        string _url = "30002?_BizObjID=10000&ModifyMode=1&_PKeyValue=" + _invoiceNo
                            + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + _invoiceNo
                            + "&_PKeyValueSeqIndex=" + _seqIndex.ToString()
                            + "&_ModuleLog=" + _moduleLog;

                        IPageApp _uiPage = (IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURL(_url);
                        RequestPage.ShowDialogPage(_uiPage);

                        if (_uiPage.IsDataDirty)
                        {
                            this.PerformQuery();
                        }
                    }
                    #endregion
                    break;

                case "btnFax4Select":
                    ((ZalveZa.Adapter.AdapterResultGrid)this.adapterResult).ReadMultiSelect();
                    break;

                case "btnFaxList":
                    {
                        // The suffix is appended with no separator, unlike the "_改单" suffix used
                        // for editing.
                        _moduleLog = _moduleLog + "传真日志";
                        RequestPage.ShowDialogPage((IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURL("28002?_BizObjID=3200&_ModuleLog=" + _moduleLog));
                    }
                    break;

                // Needs no selection; the grid is queried again only if the repair dialog reports
                // dirty data.
                case "btnRepairBill":
                    {
                        ZalveZa.SM.Repair.SMInvoiceRepairStep _repairPage = new ZalveZa.SM.Repair.SMInvoiceRepairStep();
                        RequestPage.ShowDialogPage(_repairPage);

                        if (_repairPage.IsDataDirty)
                        {
                            this.PerformQuery();
                        }
                    }
                    break;

                case "OpenView":
                    {
                        if (_lstSelectRow.Count <= 0)
                        {
                            Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // Viewing and editing use only the first selected row. Blank InvoiceNo
                        // text is rejected after trimming.
                        _invoiceNo = _lstSelectRow[0]["InvoiceNo"].ToString().TrimEnd();

                        if (_invoiceNo == "")
                        {
                            Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        RequestPage.ShowDialogPage((IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + _invoiceNo + "&_PageStatus=_View"));
                    }
                    break;

                case "OpenEdit":
                    {
                        if (_lstSelectRow.Count <= 0)
                        {
                            Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        _invoiceNo = _lstSelectRow[0]["InvoiceNo"].ToString().TrimEnd();

                        if (_invoiceNo == "")
                        {
                            Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // The grid is queried again every time this dialog closes, whether or not
                        // anything changed.
                        RequestPage.ShowDialogPage((IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + _invoiceNo));
                        this.PerformQuery();
                    }
                    break;

                case "btnShowReceive":
                    {
                        decimal _shouldReceiveAmount;
                        decimal _refundAmount;
                        long _customerNCodeID;

                        // Rows, amounts and the customer id all come from the result adapter's own
                        // selection logic. When nothing qualifies, an exception is thrown instead
                        // of a message box being shown.
                        List<DataRow> _lstReceiveRow = this.adapterResult.GetSelectedDataRows(out _shouldReceiveAmount, out _refundAmount, out _customerNCodeID);

                        if (_lstReceiveRow == null || _lstReceiveRow.Count == 0)
                        {
                            throw new Exception("请选择单据!");
                        }

                        // Produces a comma-joined list such as "101,102,105", with no trailing
                        // comma.
                        string _invoiceNos = "";
                        for (int i = 0; i < _lstReceiveRow.Count; i++)
                        {
                            if (_invoiceNos != "")
                            {
                                _invoiceNos = _invoiceNos + ",";
                            }
                            _invoiceNos = _invoiceNos + _lstReceiveRow[i]["InvoiceNo"].ToString().TrimEnd();
                        }

                        // The first element is the page id, followed by alternating parameter
                        // names and values.
                        string[] _urlParams = new string[5];
                        _urlParams[0] = "30015";
                        _urlParams[1] = "_BizObjID";
                        _urlParams[2] = "10010";
                        _urlParams[3] = "InvoiceNostr";
                        _urlParams[4] = _invoiceNos;

                        RequestPage.ShowDialogPage((IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(_urlParams));
                        this.PerformQuery();
                    }
                    break;

                case "btnReveiceAmount":
                    #region 收款
                    {
                        long _customerNCodeID = 0;
                        decimal _shouldReceiveAmount = 0;
                        decimal _refundAmount = 0;

                        List<DataRow> _lstReceiveRow = this.adapterResult.GetSelectedDataRows(out _shouldReceiveAmount, out _refundAmount, out _customerNCodeID);

                        if (_lstReceiveRow == null || _lstReceiveRow.Count == 0)
                        {
                            throw new Exception("请选择单据!");
                        }

                        // The net amount is the receivable minus the refund. For example, 500
                        // minus 120 gives 380, which is passed as OriginalCurrencyReceiveAmount.
                        decimal _currencyReceiveAmount = _shouldReceiveAmount - _refundAmount;

                        // The table outlives each click, so columns are added only when missing,
                        // and the rows are cleared before being refilled below.
                        if (this.receiveData == null)
                        {
                            this.receiveData = new DataTable();
                        }

                        if (!this.receiveData.Columns.Contains("ReceiveDetailType"))
                            this.receiveData.Columns.Add("ReceiveDetailType", typeof(int));
                        if (!this.receiveData.Columns.Contains("InvoiceNo"))
                            this.receiveData.Columns.Add("InvoiceNo", typeof(long));
                        if (!this.receiveData.Columns.Contains("InvoiceName"))
                            this.receiveData.Columns.Add("InvoiceName", typeof(string));
                        if (!this.receiveData.Columns.Contains("BillDate"))
                            this.receiveData.Columns.Add("BillDate", typeof(DateTime));
                        if (!this.receiveData.Columns.Contains("OriginalInvoiceAmount"))
                            this.receiveData.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                        if (!this.receiveData.Columns.Contains("OriginalDetailReceivedAmount"))
                            this.receiveData.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                        if (!this.receiveData.Columns.Contains("OriginalUnReceivedAmount"))
                            this.receiveData.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                        if (!this.receiveData.Columns.Contains("OriginalRealReceiveAmount"))
                            this.receiveData.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                        if (!this.receiveData.Columns.Contains("OtherReceiveNo"))
                            this.receiveData.Columns.Add("OtherReceiveNo", typeof(decimal));

                        this.receiveData.Rows.Clear();

                        for (int i = 0; i < _lstReceiveRow.Count; i++)
                        {
                            DataRow _receiveRow = this.receiveData.NewRow();
                            DataRow _row = _lstReceiveRow[i];

                            _receiveRow["ReceiveDetailType"] = 1;
                            _receiveRow["InvoiceNo"] = _row["InvoiceNo"];
                            _receiveRow["InvoiceName"] = _row["InvoiceName"];
                            _receiveRow["BillDate"] = _row["BillDate"];
                            _receiveRow["OriginalInvoiceAmount"] = _row["OriginalInvoiceAmount"];
                            // A blank received amount becomes 0. Both the unreceived and the
                            // real-receive columns start from UnOriginalGenReceivedAmount, so by
                            // default the full outstanding amount is received.
                            _receiveRow["OriginalDetailReceivedAmount"] = _row["OriginalGenReceivedAmount"].ToString().TrimEnd() == "" ? (object)0 : _row["OriginalGenReceivedAmount"];
                            _receiveRow["OriginalUnReceivedAmount"] = _row["UnOriginalGenReceivedAmount"];
                            _receiveRow["OriginalRealReceiveAmount"] = _row["UnOriginalGenReceivedAmount"];

                            this.receiveData.Rows.Add(_receiveRow);
                        }

                        // AcceptChanges marks the rebuilt rows as unchanged before they are handed
                        // to the receive page.
                        this.receiveData.AcceptChanges();

                        // Seven name/value pairs follow the page id, filling all 15 slots. The
                        // decimal amounts are written with ToString.
                        string[] _urlParams = new string[15];
                        _urlParams[0] = "30009";
                        _urlParams[1] = "_BizObjID";
                        _urlParams[2] = "10010";
                        _urlParams[3] = "CustomerNCodeID";
                        _urlParams[4] = _customerNCodeID.ToString();
                        _urlParams[5] = "IsFromReceive";
                        _urlParams[6] = "1";
                        _urlParams[7] = "OriginalShouldReceiveAmount";
                        _urlParams[8] = _shouldReceiveAmount.ToString().TrimEnd();
                        _urlParams[9] = "OriginalRefundAmount";
                        _urlParams[10] = _refundAmount.ToString().TrimEnd();
                        _urlParams[11] = "OriginalCurrencyReceiveAmount";
                        _urlParams[12] = _currencyReceiveAmount.ToString().TrimEnd();
                        _urlParams[13] = "_PageStatus";
                        _urlParams[14] = "_Add";

                        // The handler is attached before the dialog is shown, so the receive
                        // page's ready event can import receiveData, which must already be filled
                        // at this point.
                        UIBill _receivePage = (UIBill)ZalveZa.BaseType.RequestPage.GetPageByURLParams(_urlParams);
                        ((PresentationEdit)_receivePage.EditPresentation).UIReady += new UIReadyEventHandler(this.ReceivePage_UIReady);
                        RequestPage.ShowDialogPage(_receivePage);

                        // The query runs again unconditionally after the receive dialog closes.
                        this.PerformQuery();
                    }
                    #endregion
                    break;

                default:
                    break;
            }
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // When the data source is present, the first table is filtered, padded and given
            // per-page description totals in place. Base handling and print setup then run in
            // every case.
            if (args.DataSource != null)
            {
                DataSet _reportSet = (DataSet)args.DataSource;
                DataTable _reportData = _reportSet.Tables[0];

                //只打印勾选的行
                DataView _selectView = new DataView(_reportData);
                // Only rows with Z_Select = 1 go to the report; when none are ticked the whole
                // table is printed.
                _selectView.RowFilter = "Z_Select = 1";
                DataTable _selectData = _reportSet.Tables[0].Clone();

                foreach (DataRowView _drv in _selectView)
                {
                    _selectData.ImportRow(_drv.Row);
                }

                if (_selectData.Rows.Count == 0)
                {
                    _reportData = _reportSet.Tables[0];
                }
                else
                {
                    // The ticked rows were already copied into _selectData, so clearing the
                    // original table here is what leaves only those rows in it.
                    _reportData.Clear();
                    foreach (DataRow _dr in _selectData.Rows)
                    {
                        _reportData.ImportRow(_dr);
                    }
                }

                // Both columns are added only when missing, so a table that already has them keeps
                // its values; they receive the per-page totals below.
                if (!_reportData.Columns.Contains("DetailDescription_PageTotal"))
                    _reportData.Columns.Add("DetailDescription_PageTotal", typeof(string));
                if (!_reportData.Columns.Contains("isDisplayInReport"))
                    _reportData.Columns.Add("isDisplayInReport", typeof(byte));

                DataRow _templateConfig = (DataRow)args.ReportTemplateConfig;

                // The per-page logic runs only when the template row has a Description column.
                // That column's text gives the number of rows per page.
                if (_templateConfig != null && _templateConfig.Table.Columns.Contains("Description"))
                {
                    //每页行数
                    int _pageSize = 23;
                    try
                    {
                        // Blank rows pad the table to a whole number of pages. With 23 rows per
                        // page and 30 data rows: 30 % 23 = 7, 23 − 7 = 16 and 16 % 23 = 16, so 46
                        // rows result; 46 data rows add none. A non-numeric Description, or 0
                        // (division by zero), lands in the catch, which uses 23 with no padding.
                        _pageSize = Convert.ToInt32(_templateConfig["Description"].ToString().TrimEnd());

                        //补空行
                        int _blankCount = (_pageSize - _reportData.Rows.Count % _pageSize) % _pageSize;
                        for (int i = 0; i < _blankCount; i++)
                        {
                            DataRow _blankRow = _reportData.NewRow();
                            _reportData.Rows.Add(_blankRow);
                        }
                    }
                    catch
                    {
                        _pageSize = 23;
                    }

                    //每页备注合计
                    string _pageTotal = "";
                    // The count is taken after padding, so blank rows are included. Their empty
                    // descriptions add nothing to the totals.
                    int _rowCount = _reportData.Rows.Count;

                    for (int i = 0; i < _rowCount; i++)
                    {
                        DataRow _row = _reportData.Rows[i];

                        // The last row of each page, at 1-based positions 23, 46 and so on,
                        // carries the joined descriptions of the rows on that page, its own
                        // included. The accumulator then resets for the next page.
                        {
                            // Row numbers in the total are 1-based across the whole report, not
                            // per page. For example, descriptions "A" on row 1 and "B" on row 3
                            // give "1、 A ；3、 B ".
                            string _description = _row["DetailDescription"].ToString().TrimEnd();
                            if (_description != "")
                            {
                                if (_pageTotal != "")
                                {
                                    _pageTotal = _pageTotal + "；";
                                }
                                _pageTotal = _pageTotal + (i + 1) + "、 " + _description + " ";
                            }
                        }
                        if ((i + 1) % _pageSize == 0)
                        {
                            _reportData.Rows[i]["DetailDescription_PageTotal"] = _pageTotal;
                            _reportData.Rows[i]["isDisplayInReport"] = 1;
                            _pageTotal = "";
                        }

                        // When the table was padded, the last row already closes a page and the
                        // text is empty here. This branch matters only when no padding happened,
                        // for instance after the catch, leaving a partial last page.
                        if (i == _reportData.Rows.Count - 1 && _pageTotal != "")
                        {
                            _reportData.Rows[i]["DetailDescription_PageTotal"] = _pageTotal;
                            _reportData.Rows[i]["isDisplayInReport"] = 1;
                            _pageTotal = "";
                        }
                    }
                }
            }

            // The args are stored and SetPrintArgs is called only after the base handler, whether
            // or not the data was reshaped above.
            base.OnRequestReportArgsReady(args);
            this.reportArgs = args;
            this.SetPrintArgs(args, 1);
        }

        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            // The print status is inserted only after the base end-of-print handling has run.
            this.InsertPrintReportStatus();
        }

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            // Each config hook lets the base build its data first and then adjusts it through
            // DoorParmColumnHelper; the result config call passes true.
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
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
            // Adds CustomerNCodeID to the overview field list. An empty list becomes
            // "CustomerNCodeID", and "A,B" becomes "A,B,CustomerNCodeID".
            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }
        #endregion

        #region 反审核订单
        /// <summary>
        /// Sends every ticked row's InvoiceNo with the given VersionDoneType straight to
        /// ClientExcuteSQL.ExecuteSP. Duplicates are not removed, no log entry is written and the
        /// grid is not queried again here.
        /// </summary>
        private void ApproveBill(int spType, int versionDoneType)
        {
            int _spID = 0;
            DataView _dv = null;
            DataSet _ds = null;

            // The callers shown here pass 0, so _spID is 1000016 for both unapprove buttons.
            if (spType != 0)
                _spID = 1000015;
            else
                _spID = 1000016;

            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeaderDoor_Result;
            }

            // Only ticked check boxes count here; the highlighted-line fallback in CustomAction is
            // not used.
            List<DataRow> _lstSelectRow = ((ZalveZa.Adapter.AdapterResultGrid)this.adapterResult).ReadSelectedCheckBox();

            if (_lstSelectRow.Count <= 0)
            {
                Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            DataTable _unApproveData = new DataTable();
            _unApproveData.Columns.Add("InvoiceNo", typeof(long));
            _unApproveData.Columns.Add("VersionDoneType", typeof(int));

            foreach (DataRow _dr in _lstSelectRow)
            {
                DataRow _newRow = _unApproveData.NewRow();
                _newRow["InvoiceNo"] = _dr["InvoiceNo"];
                _newRow["VersionDoneType"] = versionDoneType;
                _unApproveData.Rows.Add(_newRow);
            }

            _unApproveData.AcceptChanges();

            // The table is built fresh with only two columns, and AcceptChanges has already marked
            // its rows unchanged before it is submitted.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(_spID, _unApproveData, ref _dv, ref _ds);
        }
        #endregion

        #region 审核订单
        /// <summary>
        /// Builds one row per distinct InvoiceNo carrying the three approval flags. It submits them
        /// through ExecuteNewLog with a log text made from the page title and an approval name.
        /// </summary>
        private void ApproveBill(int logType, bool isApprove1, bool isApprove2, bool isFinalApprove)
        {
            int _logID = 0;
            string _approveName = string.Empty;
            DataView _dv = null;
            DataSet _ds = null;

            // The callers shown here pass 0, so _logID is 1000021 and the name is "财务审核" when
            // isApprove2 is set and "主管审核" otherwise.
            if (logType != 0)
            {
                _logID = 1000022;
                _approveName = isApprove2 ? "财务反审核" : "主管反审核";
            }
            else
            {
                _logID = 1000021;
                _approveName = isApprove2 ? "财务审核" : "主管审核";
            }

            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as SMInvoiceHeaderDoor_Result;
            }

            List<DataRow> _lstSelectRow = ((ZalveZa.Adapter.AdapterResultGrid)this.adapterResult).ReadSelectedCheckBox();

            if (_lstSelectRow.Count <= 0)
            {
                Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            DataTable _approveData = new DataTable();
            _approveData.Columns.Add("InvoiceNo", typeof(long));
            _approveData.Columns.Add("InvoiceName", typeof(string));
            _approveData.Columns.Add("IsApprove1", typeof(bool));
            _approveData.Columns.Add("IsApprove2", typeof(bool));
            _approveData.Columns.Add("IsFinalApprove", typeof(bool));

            List<long> _lstInvoiceNo = new List<long>();

            // Deduplication works as in CustomAction: the first row for each InvoiceNo supplies
            // its InvoiceName, and later rows for the same number are skipped.
            foreach (DataRow _dr in _lstSelectRow)
            {
                long _invoiceNoValue = Convert.ToInt64(_dr["InvoiceNo"]);
                if (_lstInvoiceNo.Contains(_invoiceNoValue))
                    continue;

                _lstInvoiceNo.Add(_invoiceNoValue);

                DataRow _newRow = _approveData.NewRow();
                _newRow["InvoiceNo"] = _dr["InvoiceNo"];
                _newRow["InvoiceName"] = _dr["InvoiceName"];
                _newRow["IsApprove1"] = isApprove1;
                _newRow["IsApprove2"] = isApprove2;
                _newRow["IsFinalApprove"] = isFinalApprove;
                _approveData.Rows.Add(_newRow);
            }

            _approveData.AcceptChanges();

            string _moduleLog;
            if (this.PageParms.ContainsKey("_ModuleLog"))
                _moduleLog = this.PageParms["_ModuleLog"];
            else
                _moduleLog = "订单流程_订单接单";

            string _logInfo = this.PageTitle + "_" + _approveName;

            // The module log is resolved here the same way as in CustomAction, since this method
            // is also reached directly from the approval buttons.
            ExecuteProgress.ExecuteNewLog(this.BizObjID, _logID, _approveData, "", "", _moduleLog, _logInfo, (string)this.RecordLogKeyFieldName, (DataTable)this.GetResultConfigData(), (string)this.PKey, out _ds, out _dv);
        }
        #endregion

        #region 收款界面
        /// <summary>
        /// Runs when the receive page is ready. It assumes the sender is a PresentationEdit whose
        /// first child is a PresentationQuery, and loads the prepared receiveData rows into that
        /// child's result.
        /// </summary>
        private void ReceivePage_UIReady(object sender, UIReadyEventArgs e)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(this.receiveData);
        }
        #endregion
    }
}
