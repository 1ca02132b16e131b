/*
 * Runs the order query grid. Before the base page runs a query, it widens the grid's filter with
 * customer, date-window, web-order, overtime and cancelled-row clauses. It turns toolbar action
 * names into server procedure calls, dialog pages or barcode forms that act on the selected rows.
 * The result adapter is cast once from the base, cached, and then shared by the query, action and
 * pre-action overrides. Actions that keep their rows selected store InvoiceDetailID values in ls,
 * which OnPerformQuery reapplies after each later reload until an action clears or replaces it.
 * The receive action fills receiveTable before opening the receipt page, _Presentation_UIReady
 * copies it in, and BeforePerformAction can veto btnPlanned through IsCancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Plugin;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.CommonFunction;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 订单查询 Presentation 类。
    /// </summary>
    public class SMInvoiceHeader4Simple_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Hands the page parameters and control collection to the base query page. Every field
        /// below starts unset or empty and is filled by the overrides when they first need it.
        /// </summary>
        public SMInvoiceHeader4Simple_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Typed view of base.AdapterResult, cast on first use by OnPerformQuery, CustomAction or
        /// BeforePerformAction. The as cast leaves it null when the base result is of another type,
        /// and member calls on it would then throw.
        /// </summary>
        SMInvoiceHeader4Simple_Result AdapterResult;
        /// <summary>
        /// Grid criteria cast from base.AdapterCriteria on the first query and kept. The IsOvertime
        /// value is read through the base criteria directly instead.
        /// </summary>
        ZalveZa.Adapter.AdapterCriteriaGrid criteria;
        /// <summary>
        /// InvoiceDetailID values to reselect after a reload. Several actions refill it from the
        /// selected rows, skipping null and zero IDs, and btnPlanned clears it. It is not emptied
        /// after use, so the same rows are reselected on each following query.
        /// </summary>
        List<long> ls = new List<long>();
        /// <summary>
        /// Page whose IsShowCancelBill flag OnPerformQuery reads on every query. It is assigned
        /// from outside this class and has to be set before the first query, or that read throws
        /// NullReferenceException.
        /// </summary>
        internal SMInvoiceHeader4Simple_q QueryPage;
        /// <summary>
        /// Receipt rows handed to the receipt page. The table is created once, its columns are
        /// added only when missing, and its rows are cleared on each use. Repeated receive actions
        /// therefore reuse one schema without stacking old rows.
        /// </summary>
        DataTable receiveTable;
        /// <summary>
        /// The four log fields below are set only by btnUnWebOrderConfirm, which passes them to
        /// CommonHelper.SysLog. They keep their last values between actions.
        /// </summary>
        string logModule;
        string logOperation;
        string logTitle;
        string logContent;
        /// <summary>
        /// Built up by btnGenSN. It is never reset, so
        /// names from earlier barcode runs keep adding to it, each one followed by "、".
        /// </summary>
        string invoiceNames;

        /// <summary>
        /// 客户过滤条件
        /// </summary>
        public string CustomerCriterial { get; set; }

        /// <summary>
        /// Rebuilds the query arguments with an extended filter and lets the base run the query.
        /// Clauses are appended in a fixed order: customer criteria first. Then, only when
        /// CustomerCriterial is null, come a default date window and the web-order clause. The
        /// overtime choice and the cancelled-row clause follow. Example: with an empty grid filter,
        /// no customer criteria, web orders enabled and no overtime choice, the filter becomes the
        /// BillDate range followed by " And  ( isnull(WebOrderStatus,2) = 2 )".
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

            // Sort text, page index and first/last-page flags are copied out, so the new
            // PerformQueryEventArgs keeps the grid's requested order and page while only the
            // filter changes.
            string OrderSort = e.FieldsCriteria;

            // Grid filter as the user entered it. Each clause added below is joined with " And "
            // only when the filter already holds text, so a filter that starts empty never begins
            // with a dangling And.
            string strFilter = e.GridCriteria;

            int _toPIndex = e.ToPageIndex;

            bool _ToFirst = e.ToFirstPage;

            bool _ToLast = e.ToLastPage;

            // Lazy cast so the typed result exists for the reselection step at the end. The same
            // null check sits in CustomAction and BeforePerformAction, so the cast happens once,
            // in whichever of them runs first.
            if (AdapterResult == null)
            {
                AdapterResult = base.AdapterResult as SMInvoiceHeader4Simple_Result;
            }
            if (criteria == null)
            {
                criteria = base.AdapterCriteria as ZalveZa.Adapter.AdapterCriteriaGrid;
            }

            // Holds the overtime clause chosen below. It stays empty and unused when no overtime
            // value is set.
            string _tmpFilter = "";

            // Customer criteria are appended whenever they hold text, whatever else is in the
            // filter.
            if (!string.IsNullOrEmpty(this.CustomerCriterial))
            {
                if (strFilter != "")
                {
                    strFilter += " And ";
                }
                strFilter = string.Concat(strFilter, this.CustomerCriterial);
            }

            // Null and empty are treated differently here. Only a null CustomerCriterial brings in
            // the default date window and the web-order clause. An empty string skips both the
            // customer clause above and this whole block.
            if (this.CustomerCriterial == null)
            {
                if (strFilter == "")
                {
                    // Default window when nothing else filters: from seven days back up to today's
                    // date, both written as yyyy-MM-dd text, so eight calendar dates are covered.
                    // It is added only if the filter is still empty at this point.
                    strFilter = string.Format("BillDate>='{0}' and  BillDate<='{1}'", DateTime.Now.AddDays(-7).Date.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                }

                // With web ordering enabled, only rows whose WebOrderStatus is 2 pass. A null
                // status is read as 2, so rows that never had a web status still show.
                if (ApplicationPermission.App_WebOrder)
                {
                    if (strFilter != "")
                    {
                        strFilter += " And ";
                    }
                    strFilter = string.Concat(strFilter, " ( isnull(WebOrderStatus,2) = 2 )");
                }
            }

            // The IsOvertime editor value decides the overtime clause. DBNull means no choice was
            // made and adds nothing to the filter.
            object _overtime = ((IAdapterCriteria)base.AdapterCriteria).GetEditorValue("IsOvertime");
            if (_overtime != DBNull.Value)
            {
                // Convert.ToInt32 accepts the editor's boxed number or numeric text. A value of 0
                // selects rows within their limit and 1 selects rows past it.
                int _isOvertime = Convert.ToInt32(_overtime);
                // Rows that are stocked in (InStockStatus=2) are measured from VersionDoneTime to
                // the stock-in time. All other rows are measured up to today. A null LimitTime
                // counts as 0 days. A row whose day count equals LimitTime counts as within it
                // and matches 0.
                if (_isOvertime == 0)
                {
                    _tmpFilter = "( \r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))\r\n                                        )";
                }
                else if (_isOvertime == 1)
                {
                    _tmpFilter = "(\r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))\r\n                                        )";
                }
                else
                {
                    // Any other value adds the always-true 1=1, which keeps the And join well
                    // formed without narrowing the result.
                    _tmpFilter = "1=1";
                }

                if (strFilter != "")
                {
                    strFilter += " And ";
                }
                strFilter = string.Concat(strFilter, _tmpFilter);
            }

            // When the query page's IsShowCancelBill flag is true, rows with a non-zero IsCanceled
            // are filtered out. A null IsCanceled counts as 0, so the row stays.
            if (QueryPage.IsShowCancelBill)
            {
                if (strFilter != "")
                {
                    strFilter += " And ";
                }
                strFilter = string.Concat(strFilter, "isnull(IsCanceled,0) = 0 ");
            }

            // The base query runs with the rebuilt filter. It finishes before the reselection
            // below, which refers to the reloaded rows.
            base.OnPerformQuery(new PerformQueryEventArgs(OrderSort, strFilter, _toPIndex, _ToFirst, _ToLast));

            // Reapplies the stored InvoiceDetailID selection to the reloaded rows. An empty list
            // leaves the fresh selection alone.
            if (ls.Count > 0)
            {
                AdapterResult.SetOriginalRowsSelected(ls);
            }
        }

        /// <summary>
        /// Dispatches a toolbar action by name after the base has handled it. Most cases act on the
        /// selected rows in one of two ways. Some copy the rows into a table and run one logged
        /// server operation through ExecuteProgress. Others open a dialog page and reload when the
        /// dialog changed data. Unknown names fall through to default and do nothing here.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // The base handler runs first for every action, including names handled by no case
            // below.
            base.CustomAction(strAction);

            if (AdapterResult == null)
            {
                AdapterResult = base.AdapterResult as SMInvoiceHeader4Simple_Result;
            }

            // Checked rows take precedence. When no checkbox is ticked, the current line is used
            // instead, so most actions work on either kind of selection.
            List<DataRow> _myRows = AdapterResult.ReadSelectedCheckBox();
            if (_myRows.Count <= 0)
            {
                _myRows = AdapterResult.ReadSelectedLine();
            }

            // Working values shared by the cases. _outDs and _outDv receive the output of
            // whichever procedure a case runs, and _detailIDs is reused as a scratch string by
            // several cases.
            string _invoiceNo = "";
            string _detailIDs = "";
            string _brands = "";
            long _customer = 0;
            decimal _shouldReceiveAmount = 0;
            decimal _refundAmount = 0;
            DataSet _outDs = null;
            DataView _outDv = null;

            // The log module name defaults to the fixed text below and is replaced by the page's
            // _ModuleLog parameter when present. Several cases append their own suffix to it
            // before opening a page.
            string _ModuleLog = "订单管理";
            if (((Dictionary<string, string>)PageParms).ContainsKey("_ModuleLog"))
            {
                _ModuleLog = ((Dictionary<string, string>)PageParms)["_ModuleLog"];
            }
            // Set in each logged case to the page title plus a per-operation suffix.
            string _OperationLog = string.Empty;

            switch (strAction)
            {
                // Dispatch sends every selected row, without deduplication, to the dispatch
                // operation.
                case "btnPlanned":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // Clone copies only the schema of the grid's table. ImportRow then copies
                        // each row's values and row state, so the grid rows themselves are neither
                        // moved nor changed.
                        DataTable _logTable = _myRows[0].Table.Clone();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_派单生产";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000600, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                        // Clearing ls stops rows remembered by earlier actions from being
                        // reselected after later queries.
                        ls.Clear();
                    }
                    break;
                // Undoing a dispatch is refused for the whole selection if any row has left the
                // initial stock state.
                case "btnUnPlanned":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        foreach (DataRow _myRow in _myRows)
                        {
                            // Statuses are compared as trimmed text. A null status becomes an
                            // empty string, which differs from "0" and so also stops the action.
                            string _outStockStatus = _myRow["OutStockStatus"].ToString().Trim();
                            string _inStockStatus = _myRow["InStockStatus"].ToString().Trim();
                            string _customBrand = _myRow["CustomBrand"].ToString().Trim();

                            // Checks run per row in selection order, with out-stock tested before
                            // in-stock. Returning here sends nothing, even for earlier rows
                            // already copied into _logTable. Example: if the third of three rows
                            // has OutStockStatus 1, the message names its CustomBrand and no
                            // operation runs.
                            if (_outStockStatus != "0")
                            {
                                WinFunction.ShowNormalMessage(string.Format("[{0}]已进行过出库操作，操作中断。如需取消派单请先对其取消出库和取消入库后再操作。", _customBrand));
                                return;
                            }

                            if (_inStockStatus != "0")
                            {
                                WinFunction.ShowNormalMessage(string.Format("[{0}]已进行过入库操作，操作中断。如需取消派单请先对其取消入库后再操作。", _customBrand));
                                return;
                            }

                            _logTable.ImportRow(_myRow);
                        }

                        _OperationLog = PageTitle + "_取消派单";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000107, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Opens a fixed dialog page by URL and needs no selected rows.
                case "btnFaxList":
                    RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30016?_BizObjID=3200"));
                    break;
                // Stock-out is refused until the result's in-stock check passes. It then takes one
                // of two paths, depending on whether serial-number management is on.
                case "btnOutStock":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        if (!AdapterResult.VertifyIsAllIned())
                        {
                            WinFunction.ShowNormalMessage("订单未进行入库操作！请先检查并进行入库操作再出库。");
                            return;
                        }

                        // With serial numbers managed, stock-out works on the SN codes found for
                        // the selected detail lines rather than on the rows themselves.
                        if (ApplicationPermission.App_SNManager)
                        {
                            // Builds a comma list of detail IDs, skipping any value that does not
                            // parse as long, such as a null read as empty text. Example: IDs 12,
                            // null and 15 give "12,15".
                            string _detailIDStr = "";
                            foreach (DataRow _tmpRow in _myRows)
                            {
                                long _tmpDetailID;
                                if (!long.TryParse(_tmpRow["InvoiceDetailID"].ToString(), out _tmpDetailID))
                                {
                                    continue;
                                }
                                if (_detailIDStr != "")
                                {
                                    _detailIDStr += ",";
                                }
                                _detailIDStr += _tmpDetailID.ToString();
                            }

                            // Reads the SN rows for those detail IDs and keeps each SNCode once,
                            // in the order first seen.
                            DataView _snView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID in (" + _detailIDStr + ")");
                            List<string> _snCodes = new List<string>();
                            foreach (DataRowView _snRow in _snView)
                            {
                                if (!_snCodes.Contains(_snRow["SNCode"].ToString()))
                                {
                                    _snCodes.Add(_snRow["SNCode"].ToString());
                                }
                            }

                            // If no codes are found, the user is told and nothing runs.
                            if (_snCodes.Count == 0)
                            {
                                WinFunction.ShowNormalMessage("请确认所选择行已确认发货！");
                                return;
                            }

                            // The operation takes a single row. LstSNCode is typed object so it
                            // can hold the List<string> of codes itself, and OutStockPlanTime is
                            // the current time.
                            DataTable _snTable = new DataTable();
                            _snTable.Columns.Add("LstSNCode", typeof(object));
                            _snTable.Columns.Add("OutStockPlanTime", typeof(DateTime));
                            DataRow _snTableRow = _snTable.NewRow();
                            _snTableRow["LstSNCode"] = _snCodes;
                            _snTableRow["OutStockPlanTime"] = DateTime.Now;
                            _snTable.Rows.Add(_snTableRow);
                            // AcceptChanges marks the one row Unchanged before the table is handed
                            // to the logged operation.
                            _snTable.AcceptChanges();

                            _OperationLog = PageTitle + "_整行出库";
                            ExecuteProgress.ExecuteNewLog(BizObjID, 1013316, _snTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                            // Reloads at once. ls is refilled only after this reload, so the
                            // selected detail lines are reselected on the next query rather than
                            // on this one.
                            PerformQuery();
                        }
                        else
                        {
                            // Without serial numbers, each row is planned to ship its full
                            // produced quantity. Every Current*OutStockPlanQty column takes the
                            // matching Fact*SNQty value for all seven pairs: Fram, Fan, Glass,
                            // Board, Waist, Fitting and Other.
                            DataTable _outTable = _myRows[0].Table.Clone();
                            foreach (DataRow _tmpRow in _myRows)
                            {
                                _tmpRow["CurrentFramOutStockPlanQty"] = _tmpRow["FactFramSNQty"];
                                _tmpRow["CurrentFanOutStockPlanQty"] = _tmpRow["FactFanSNQty"];
                                _tmpRow["CurrentGlassOutStockPlanQty"] = _tmpRow["FactGlassSNQty"];
                                _tmpRow["CurrentBoardOutStockPlanQty"] = _tmpRow["FactBoardSNQty"];
                                _tmpRow["CurrentWaistOutStockPlanQty"] = _tmpRow["FactWaistSNQty"];
                                _tmpRow["CurrentFittingOutStockPlanQty"] = _tmpRow["FactFittingSNQty"];
                                _tmpRow["CurrentOtherOutStockPlanQty"] = _tmpRow["FactOtherSNQty"];
                                // These edits are made on the grid's own rows. AcceptChanges then
                                // marks them Unchanged before each row is imported into the copy
                                // sent on.
                                _tmpRow.AcceptChanges();
                                _outTable.ImportRow(_tmpRow);
                            }

                            // This path runs a plain ExecuteProgress.Execute keyed on
                            // InvoiceDetailID. It writes no log entry and does not reload
                            // afterwards.
                            ExecuteProgress.Execute(1000140, _outTable, "InvoiceDetailID", "", out _outDs, out _outDv);
                        }

                        // Whichever path ran, the selected detail lines are remembered for
                        // reselection, leaving out null and zero IDs.
                        ls.Clear();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _detailID = 0;
                            if (_tmpRow["InvoiceDetailID"] != DBNull.Value)
                            {
                                _detailID = Convert.ToInt64(_tmpRow["InvoiceDetailID"]);
                            }
                            if (_detailID != 0)
                            {
                                ls.Add(_detailID);
                            }
                        }
                    }
                    break;
                // SN stock-out lets the result adapter pick the planned codes and decide whether
                // to proceed. This case has no row-count check of its own.
                case "btnSNOutStock":
                    {
                        List<string> _snCodes = new List<string>();
                        bool _isOutStock = false;
                        AdapterResult.GetPlanOutStockSN(out _snCodes, out _isOutStock);

                        if (_snCodes.Count == 0)
                        {
                            WinFunction.ShowNormalMessage("请确认所选择行已确认发货！");
                            return;
                        }

                        // Once codes exist, a false flag ends the action without any message here.
                        if (!_isOutStock)
                        {
                            return;
                        }

                        DataTable _snTable = new DataTable();
                        _snTable.Columns.Add("LstSNCode", typeof(object));
                        _snTable.Columns.Add("OutStockPlanTime", typeof(DateTime));
                        DataRow _snTableRow = _snTable.NewRow();
                        _snTableRow["LstSNCode"] = _snCodes;
                        _snTableRow["OutStockPlanTime"] = DateTime.Now;
                        _snTable.Rows.Add(_snTableRow);
                        _snTable.AcceptChanges();

                        // Uses the same one-row SN table as the managed stock-out path, but runs
                        // it through ExecuteSP directly, so no operation log is written. The grid
                        // then reloads.
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1013316, _snTable, ref _outDv, ref _outDs);
                        PerformQuery();
                    }
                    break;
                // Gathers the receivable rows with their totals and customer and fills
                // receiveTable. It then opens the receipt page in add mode, preloaded with those
                // rows.
                case "btnReveiceAmount":
                    {
                        _customer = 0;
                        _shouldReceiveAmount = 0;
                        _refundAmount = 0;
                        List<DataRow> _receiveRows = AdapterResult.GetReceiveRows(out _shouldReceiveAmount, out _refundAmount, out _customer);

                        if (_receiveRows == null || _receiveRows.Count == 0)
                        {
                            // A null or empty result raises an exception carrying the prompt text
                            // instead of showing a message box, which ends the action.
                            throw new Exception("请选择单据!");
                        }

                        // Amount due now is the receivable total less refunds. Example: 1000
                        // receivable and 150 refunded gives 850, passed on as
                        // OriginalCurrencyReceiveAmount.
                        decimal _currencyReceiveAmount = _shouldReceiveAmount - _refundAmount;

                        // Columns are checked one by one, so a table from an earlier run keeps its
                        // schema and only missing columns are added.
                        if (receiveTable == null)
                        {
                            receiveTable = new DataTable();
                        }
                        if (!receiveTable.Columns.Contains("ReceiveDetailType"))
                        {
                            receiveTable.Columns.Add("ReceiveDetailType", typeof(int));
                        }
                        if (!receiveTable.Columns.Contains("InvoiceNo"))
                        {
                            receiveTable.Columns.Add("InvoiceNo", typeof(long));
                        }
                        if (!receiveTable.Columns.Contains("InvoiceName"))
                        {
                            receiveTable.Columns.Add("InvoiceName", typeof(string));
                        }
                        if (!receiveTable.Columns.Contains("BillDate"))
                        {
                            receiveTable.Columns.Add("BillDate", typeof(DateTime));
                        }
                        if (!receiveTable.Columns.Contains("OriginalInvoiceAmount"))
                        {
                            receiveTable.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                        }
                        if (!receiveTable.Columns.Contains("OriginalDetailReceivedAmount"))
                        {
                            receiveTable.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                        }
                        if (!receiveTable.Columns.Contains("OriginalUnReceivedAmount"))
                        {
                            receiveTable.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                        }
                        if (!receiveTable.Columns.Contains("OriginalRealReceiveAmount"))
                        {
                            receiveTable.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                        }
                        if (!receiveTable.Columns.Contains("OtherReceiveNo"))
                        {
                            receiveTable.Columns.Add("OtherReceiveNo", typeof(long));
                        }

                        // Rows from the previous receipt are cleared before refilling, so each run
                        // carries only the current receivable rows.
                        receiveTable.Rows.Clear();

                        for (int i = 0; i < _receiveRows.Count; i++)
                        {
                            DataRow _newRow = receiveTable.NewRow();
                            DataRow _srcRow = _receiveRows[i];
                            // Every row is detail type 1 and carries its invoice fields. The
                            // unreceived amount fills both the unreceived and the real-receive
                            // columns, so the receipt starts out taking the full outstanding
                            // amount. OtherReceiveNo is left null.
                            _newRow["ReceiveDetailType"] = 1;
                            _newRow["InvoiceNo"] = _srcRow["InvoiceNo"];
                            _newRow["InvoiceName"] = _srcRow["InvoiceName"];
                            _newRow["BillDate"] = _srcRow["BillDate"];
                            _newRow["OriginalInvoiceAmount"] = _srcRow["OriginalInvoiceAmount"];
                            // A DBNull or blank received amount becomes 0, because
                            // DBNull.Value.ToString() is empty. Example: a null
                            // OriginalGenReceivedAmount is stored as 0, while 200 is copied as is.
                            _newRow["OriginalDetailReceivedAmount"] = _srcRow["OriginalGenReceivedAmount"].ToString().TrimEnd() == "" ? (object)0 : _srcRow["OriginalGenReceivedAmount"];
                            _newRow["OriginalUnReceivedAmount"] = _srcRow["UnOriginalGenReceivedAmount"];
                            _newRow["OriginalRealReceiveAmount"] = _srcRow["UnOriginalGenReceivedAmount"];
                            receiveTable.Rows.Add(_newRow);
                        }

                        // Accepting the rows leaves them Unchanged before the receipt page imports
                        // them.
                        receiveTable.AcceptChanges();

                        _ModuleLog += "_订单收款";

                        // Parameters follow the page ID as alternating name and value strings. The
                        // amounts are passed as their ToString text with trailing spaces trimmed.
                        IPageApp _page = (IPageApp)RequestPage.GetPageByURLParams(new string[]
                        {
                            "30009",
                            "_BizObjID", "10010",
                            "_ModuleLog", _ModuleLog,
                            "CustomerNCodeID", _customer.ToString(),
                            "IsFromReceive", "1",
                            "OriginalShouldReceiveAmount", _shouldReceiveAmount.ToString().TrimEnd(),
                            "OriginalRefundAmount", _refundAmount.ToString().TrimEnd(),
                            "OriginalCurrencyReceiveAmount", _currencyReceiveAmount.ToString().TrimEnd(),
                            "_PageStatus", "_Add"
                        });
                        ((PresentationEdit)((ZalveZa.UIBase.UIBill)_page).EditPresentation).UIReady += new UIReadyEventHandler(_Presentation_UIReady);
                        // The UIReady handler attached just before this call is what copies
                        // receiveTable into the page. It is attached before the page is shown so
                        // it is in place when the page raises UIReady.
                        RequestPage.ShowDialogPage(_page);
                        // The grid reloads only when the dialog reports changed data.
                        if (_page.IsDataDirty)
                        {
                            PerformQuery();
                        }

                        // The reselection list is built from the grid selection, not from the
                        // receivable rows returned above.
                        ls.Clear();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _detailID = 0;
                            if (_tmpRow["InvoiceDetailID"] != DBNull.Value)
                            {
                                _detailID = Convert.ToInt64(_tmpRow["InvoiceDetailID"]);
                            }
                            if (_detailID != 0)
                            {
                                ls.Add(_detailID);
                            }
                        }
                    }
                    break;
                // Opens a receipt page of another business object in add mode. It needs no
                // selection and reloads only when the dialog changed data.
                case "btnMaterialReveiceAmount":
                    {
                        IPageApp _page = (IPageApp)RequestPage.GetPageByURL("30009?_BizObjID=11130&_PageStatus=_Add");
                        RequestPage.ShowDialogPage(_page);
                        if (!_page.IsDataDirty)
                        {
                            return;
                        }
                        PerformQuery();
                    }
                    break;
                // Opens the receipt list, filtered to the selected invoices when there are any.
                case "btnShowReceive":
                    {
                        List<DataRow> _receiveRows = AdapterResult.GetReceiveRows(out _shouldReceiveAmount, out _refundAmount, out _customer);
                        _ModuleLog += "_收款清单";

                        // With no receivable rows, the list opens without an invoice filter and
                        // the action ends.
                        if (_receiveRows.Count < 1)
                        {
                            RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { "30064", "_ModuleLog", _ModuleLog, "_BizObjID", "10010" }));
                            return;
                        }

                        // Joins the invoice numbers with commas. Example: invoices 101 and 102
                        // give "101,102", and an invoice that appears on two rows is listed twice.
                        string _invoiceNoStr = "";
                        foreach (DataRow _tmpRow in _receiveRows)
                        {
                            if (_invoiceNoStr != "")
                            {
                                _invoiceNoStr += ",";
                            }
                            _invoiceNoStr += _tmpRow["InvoiceNo"].ToString().TrimEnd();
                        }

                        IPageApp _page = (IPageApp)RequestPage.GetPageByURLParams(new string[] { "30064", "_BizObjID", "10010", "_ModuleLog", _ModuleLog, "InvoiceNostr", _invoiceNoStr });
                        RequestPage.ShowDialogPage(_page);
                        if (_page.IsDataDirty)
                        {
                            PerformQuery();
                        }

                        // Here ls is replaced by a new list before refilling, which has the same
                        // effect on reselection as clearing it.
                        ls = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _detailID = 0;
                            if (_tmpRow["InvoiceDetailID"] != DBNull.Value)
                            {
                                _detailID = Convert.ToInt64(_tmpRow["InvoiceDetailID"]);
                            }
                            if (_detailID != 0)
                            {
                                ls.Add(_detailID);
                            }
                        }
                    }
                    break;
                // Barcode generation drops rows already dispatched, opens the barcode builder for
                // the rest, and keeps the ticked selection across the reload.
                case "btnGenSN":
                    {
                        // Only ticked rows are used here, not the current-line fallback held in
                        // _myRows.
                        List<DataRow> _snRows = AdapterResult.ReadSelectedCheckBox();

                        foreach (DataRow _tmpRow in _snRows)
                        {
                            invoiceNames = invoiceNames + _tmpRow["InvoiceName"].ToString() + "、";
                        }

                        _brands = "";
                        for (int i = 0; i < _snRows.Count; i++)
                        {
                            if (_snRows[i]["InvoiceDetailID"] == DBNull.Value)
                            {
                                continue;
                            }
                            // Rows with a detail ID and a true IsPlanned are removed and their
                            // CustomBrand collected. Rows with a null detail ID are kept.
                            if (!Convert.ToBoolean(_snRows[i]["IsPlanned"]))
                            {
                                continue;
                            }
                            if (_brands != "")
                            {
                                _brands += ",";
                            }
                            _brands += _snRows[i]["CustomBrand"].ToString();
                            // Stepping i back after RemoveAt keeps the loop on the row that moved
                            // into the freed slot. Example: with rows A (planned) and B, A is
                            // removed at 0, i returns to 0, and B is then checked.
                            _snRows.RemoveAt(i);
                            i--;
                        }

                        // The removed brands are shown to the user, but the action goes on with
                        // the remaining rows.
                        if (_brands != "")
                        {
                            WinFunction.ShowNormalMessage("以下生产单已派单，无法生成条码！\n" + _brands);
                        }

                        // If every row was removed or none was ticked, the action stops.
                        if (_snRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // The barcode builder runs modally on the remaining rows before the
                        // reload.
                        new ZalveZa.SM.SNForm.frmBuildSNCodeProcess(_snRows).ShowDialog();

                        List<long> _selectedIDs;
                        // The ticked IDs are read before the reload replaces the rows and set
                        // again after it. This list is separate from ls, which OnPerformQuery also
                        // reapplies during the reload when it is non-empty.
                        AdapterResult.ReadSelectRows(out _selectedIDs);
                        PerformQuery();
                        AdapterResult.SetOriginalRowsSelected(_selectedIDs);
                    }
                    break;
                // Opens the material list for every detail line of the selected invoices, not just
                // the selected lines.
                case "btnMeterial":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        string _bomHeaderIDStr = "";
                        string _invoiceNoStr = "";
                        string _detailIDStr = "";

                        // Invoice numbers that do not parse as long are skipped. The rest form a
                        // comma list used in an IN filter.
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo;
                            if (!long.TryParse(_tmpRow["InvoiceNo"].ToString(), out _tmpInvoiceNo))
                            {
                                continue;
                            }
                            if (_invoiceNoStr != "")
                            {
                                _invoiceNoStr += ",";
                            }
                            _invoiceNoStr += _tmpInvoiceNo.ToString();
                        }

                        int _returnValue = 0;
                        CYSAREX.Data.Contants.enDataProxyError _error = default(CYSAREX.Data.Contants.enDataProxyError);
                        string _errorMsg = "";
                        string _filter = "InvoiceNo in ( " + _invoiceNoStr + " )";

                        // Fetches the detail rows for those invoices. The return code, error and
                        // message go to WinFunction.ParseDBReturn before the view is read.
                        DataView _detailView = WSSynCaller.GetOnePage(false, 1000000, _filter, ref _returnValue, ref _error, ref _errorMsg);
                        WinFunction.ParseDBReturn(_returnValue, _error, _errorMsg);
                        DataTable _detailTable = _detailView.ToTable();

                        int _rowCount = _detailTable.Rows.Count;
                        for (int i = 0; i < _rowCount; i++)
                        {
                            DataRow _detailRow = _detailTable.Rows[i];
                            string _bomHeaderID = _detailRow["BOMHeaderID"].ToString().TrimEnd();
                            _detailIDs = _detailRow["InvoiceDetailID"].ToString().TrimEnd();

                            // A detail row with an empty ID is skipped entirely. Otherwise its
                            // BOMHeaderID is appended even when empty, so both lists keep one
                            // entry per detail line. Example: detail 31 with BOM 7 and detail 32
                            // with no BOM give "7," and "31,32".
                            if (_detailIDs == "")
                            {
                                continue;
                            }

                            if (_bomHeaderIDStr != "")
                            {
                                _bomHeaderIDStr += ",";
                            }
                            _bomHeaderIDStr += _bomHeaderID;

                            if (_detailIDStr != "")
                            {
                                _detailIDStr += ",";
                            }
                            _detailIDStr += _detailIDs;
                        }

                        // The list page gets both comma lists together with the extended log
                        // module name.
                        _ModuleLog += "_材料清单";
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { "30018", "_BizObjID", "10039", "_ModuleLog", _ModuleLog, "BOMHeaderIDStr", _bomHeaderIDStr, "InvoiceDetailIDStr", _detailIDStr }));
                    }
                    break;
                // Optimisation takes the ticked rows and sends three comma lists, of BOM, CF BOM
                // and detail IDs, to the optimisation page.
                case "btnMeterialOptimize":
                    {
                        List<DataRow> _optimizeRows = AdapterResult.ReadSelectedCheckBox();

                        string _cfBomHeaderIDStr = "";
                        string _detailIDStr = "";
                        string _bomHeaderIDStr = "";

                        if (_optimizeRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        foreach (DataRow _tmpRow in _optimizeRows)
                        {
                            string _bomHeaderID = _tmpRow["BOMHeaderID"].ToString().TrimEnd();
                            // The BOM and detail lists add a comma only before a non-empty value,
                            // so empty entries disappear. The CF list adds one whenever it already
                            // holds text, so a later empty value keeps its slot. Example: rows
                            // (BOM 5, CF 8, detail 40) and (no BOM, no CF, detail 41) give "5",
                            // "8," and "40,41".
                            if (_bomHeaderIDStr != "" && _bomHeaderID != "")
                            {
                                _bomHeaderIDStr += ",";
                            }
                            _bomHeaderIDStr += _bomHeaderID;

                            string _cfBomHeaderID = _tmpRow["CFBOMHeaderID"].ToString().TrimEnd();
                            if (_cfBomHeaderIDStr != "")
                            {
                                _cfBomHeaderIDStr += ",";
                            }
                            _cfBomHeaderIDStr += _cfBomHeaderID;

                            _detailIDs = _tmpRow["InvoiceDetailID"].ToString().TrimEnd();
                            if (_detailIDStr != "" && _detailIDs != "")
                            {
                                _detailIDStr += ",";
                            }
                            _detailIDStr += _detailIDs;
                        }

                        _ModuleLog += "_型材优化";
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { "36005", "_BizObjID", "10248", "_ModuleLog", _ModuleLog, "BOMHeaderIDStr", _bomHeaderIDStr, "CFBOMHeaderIDStr", _cfBomHeaderIDStr, "InvoiceDetailIDStr", _detailIDStr }));

                        // Reselection uses _myRows, which may be the current line when nothing is
                        // ticked, although the page was fed from ticked rows.
                        ls.Clear();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _detailID = 0;
                            if (_tmpRow["InvoiceDetailID"] != DBNull.Value)
                            {
                                _detailID = Convert.ToInt64(_tmpRow["InvoiceDetailID"]);
                            }
                            if (_detailID != 0)
                            {
                                ls.Add(_detailID);
                            }
                        }
                    }
                    break;
                // Confirmation sends one row per invoice: the first selected row of each InvoiceNo
                // is kept and later ones are skipped. Example: two lines of invoice 100 and one of
                // 101 send two rows.
                case "btnApprove":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        List<long> _invoiceNos = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                            if (_invoiceNos.Contains(_tmpInvoiceNo))
                            {
                                continue;
                            }
                            _invoiceNos.Add(_tmpInvoiceNo);
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_确认";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000004, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Uses the same per-invoice dedupe as confirmation and sends to the
                // undo-confirmation operation.
                case "btnCanCelApprove":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        List<long> _invoiceNos = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                            if (_invoiceNos.Contains(_tmpInvoiceNo))
                            {
                                continue;
                            }
                            _invoiceNos.Add(_tmpInvoiceNo);
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_取消确认";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000006, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Copying builds a fresh table rather than cloning the grid schema. It holds one
                // row per distinct invoice, with only OldInvoiceNo filled.
                case "btnCopyBill":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _copyTable = new DataTable();
                        _copyTable.Columns.Add("OldInvoiceNo", typeof(long));
                        _copyTable.Columns.Add("InvoiceNo", typeof(long));
                        _copyTable.Columns.Add("InvoiceName", typeof(string));

                        List<long> _invoiceNos = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                            if (_invoiceNos.Contains(_tmpInvoiceNo))
                            {
                                continue;
                            }
                            // The rows are added without AcceptChanges, so they reach the
                            // operation in Added state with InvoiceNo and InvoiceName empty.
                            DataRow _newRow = _copyTable.NewRow();
                            _newRow["OldInvoiceNo"] = _tmpInvoiceNo;
                            _copyTable.Rows.Add(_newRow);
                            _invoiceNos.Add(_tmpInvoiceNo);
                        }

                        _OperationLog = PageTitle + "_订单复制";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000008, _copyTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Cancelling production sends every selected row, with no per-invoice dedupe and
                // no status check.
                case "btnCanCelPro":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_取消生产";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000007, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Production completion sends every selected row and remembers the detail lines
                // for the next reload. It does not reload by itself.
                case "btnPlannedFinish":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_生产完工";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1012314, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);

                        ls.Clear();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _detailID = 0;
                            if (_tmpRow["InvoiceDetailID"] != DBNull.Value)
                            {
                                _detailID = Convert.ToInt64(_tmpRow["InvoiceDetailID"]);
                            }
                            if (_detailID != 0)
                            {
                                ls.Add(_detailID);
                            }
                        }
                    }
                    break;
                // Whole-line stock-in follows the same pattern as production completion, with its
                // own operation.
                case "btnInStock":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_整行入库";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1011806, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);

                        ls.Clear();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _detailID = 0;
                            if (_tmpRow["InvoiceDetailID"] != DBNull.Value)
                            {
                                _detailID = Convert.ToInt64(_tmpRow["InvoiceDetailID"]);
                            }
                            if (_detailID != 0)
                            {
                                ls.Add(_detailID);
                            }
                        }
                    }
                    break;
                // Undoing stock-in is refused for the whole selection if any row has an
                // OutStockStatus other than "0", including a null one read as empty text.
                case "btnUnInStock":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            string _outStockStatus = _tmpRow["OutStockStatus"].ToString().Trim();
                            string _customBrand = _tmpRow["CustomBrand"].ToString().Trim();
                            if (_outStockStatus != "0")
                            {
                                WinFunction.ShowNormalMessage(string.Format("[{0}]已进行过出库操作，操作中断。如需取消入库请先对其取消出库后再操作。", _customBrand));
                                return;
                            }
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_取消入库";
                        // Unlike most cases, InvoiceDetailID is passed as the key field to this
                        // logged operation.
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000108, _logTable, "InvoiceDetailID", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Undoing stock-out sends all selected rows with InvoiceDetailID as key field and
                // checks no status.
                case "btnUnOutStock":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_取消出库";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000109, _logTable, "InvoiceDetailID", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Allowing production sends every selected row to its own operation.
                case "AllowProduce":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_允许生产";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000500, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Review sends one row per invoice, using the same first-row-wins dedupe as
                // confirmation.
                case "btnSubmit":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        List<long> _invoiceNos = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                            if (_invoiceNos.Contains(_tmpInvoiceNo))
                            {
                                continue;
                            }
                            _invoiceNos.Add(_tmpInvoiceNo);
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_审核";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000003, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Undoing review uses the same per-invoice dedupe.
                case "btnUnSubmit":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        List<long> _invoiceNos = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                            if (_invoiceNos.Contains(_tmpInvoiceNo))
                            {
                                continue;
                            }
                            _invoiceNos.Add(_tmpInvoiceNo);
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_反审核";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000005, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // The extended log module name goes into the URL query text. The grid reloads only
                // when the dialog changed data.
                case "btnAdd":
                    {
                        _ModuleLog += "_新增订单";
                        IPageApp _page = (IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=10000&_PageStatus=_Add&_ModuleLog=" + _ModuleLog);
                        RequestPage.ShowDialogPage(_page);
                        if (!_page.IsDataDirty)
                        {
                            return;
                        }
                        PerformQuery();
                    }
                    break;
                // Deletion asks for confirmation after the selection check, and any answer other
                // than Yes ends the action.
                case "btnDelete":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        if (WinFunction.ShowConfirmMessage("是否确认删除选中订单？") != DialogResult.Yes)
                        {
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        List<long> _invoiceNos = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                            if (_invoiceNos.Contains(_tmpInvoiceNo))
                            {
                                continue;
                            }
                            _invoiceNos.Add(_tmpInvoiceNo);
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_删除订单";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000002, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Cancelling orders sends one row per invoice.
                case "btnCancel":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        List<long> _invoiceNos = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                            if (_invoiceNos.Contains(_tmpInvoiceNo))
                            {
                                continue;
                            }
                            _invoiceNos.Add(_tmpInvoiceNo);
                            _logTable.ImportRow(_tmpRow);
                        }

                        _OperationLog = PageTitle + "_取消订单";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000012, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Uses the same per-invoice dedupe as btnApprove but a different operation. The
                // cloned table is disposed once the call returns.
                case "btnRENVATORConfirm":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        using (DataTable _logTable = _myRows[0].Table.Clone())
                        {
                            List<long> _invoiceNos = new List<long>();
                            foreach (DataRow _tmpRow in _myRows)
                            {
                                long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                                if (_invoiceNos.Contains(_tmpInvoiceNo))
                                {
                                    continue;
                                }
                                _logTable.ImportRow(_tmpRow);
                                _invoiceNos.Add(_tmpInvoiceNo);
                            }

                            _OperationLog = PageTitle + "_确认";
                            ExecuteProgress.ExecuteNewLog(BizObjID, 1000038, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                        }
                    }
                    break;
                // Mirror of the case above, for the undo operation.
                case "btnRENVATORUnConfirm":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        using (DataTable _logTable = _myRows[0].Table.Clone())
                        {
                            List<long> _invoiceNos = new List<long>();
                            foreach (DataRow _tmpRow in _myRows)
                            {
                                long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                                if (_invoiceNos.Contains(_tmpInvoiceNo))
                                {
                                    continue;
                                }
                                _logTable.ImportRow(_tmpRow);
                                _invoiceNos.Add(_tmpInvoiceNo);
                            }

                            _OperationLog = PageTitle + "_取消确认";
                            ExecuteProgress.ExecuteNewLog(BizObjID, 1000039, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                        }
                    }
                    break;
                // Opens the batch calculation dialog for the selected rows and always reloads
                // afterwards. ls is refilled after that reload, so the lines are reselected on the
                // next query.
                case "btnSubmitToCal":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        RequestPage.ShowDialogPage((IPageApp)new SMBatchCalculate(_myRows, false, 1000030));
                        PerformQuery();

                        ls.Clear();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _detailID = 0;
                            if (_tmpRow["InvoiceDetailID"] != DBNull.Value)
                            {
                                _detailID = Convert.ToInt64(_tmpRow["InvoiceDetailID"]);
                            }
                            if (_detailID != 0)
                            {
                                ls.Add(_detailID);
                            }
                        }
                    }
                    break;
                // Uses the same dialog and reload as btnSubmitToCal but leaves ls as it was.
                case "btnCalculate":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        RequestPage.ShowDialogPage((IPageApp)new SMBatchCalculate(_myRows, false, 1000030));
                        PerformQuery();
                    }
                    break;
                // Uses per-invoice dedupe again. Its log operation label differs from the other
                // undo-confirmation cases.
                case "btnUnSubmitToCal":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        DataTable _logTable = _myRows[0].Table.Clone();
                        List<long> _invoiceNos = new List<long>();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _tmpInvoiceNo = Convert.ToInt64(_tmpRow["InvoiceNo"]);
                            if (_invoiceNos.Contains(_tmpInvoiceNo))
                            {
                                continue;
                            }
                            _logTable.ImportRow(_tmpRow);
                            _invoiceNos.Add(_tmpInvoiceNo);
                        }

                        _OperationLog = PageTitle + "更多_取消确认";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1000031, _logTable, "", "", _ModuleLog, _OperationLog, RecordLogKeyFieldName, GetResultConfigData(), PKey, out _outDs, out _outDv);
                    }
                    break;
                // Manual SN stock-in opens its page for the first selected row's detail ID only.
                // With no selection or a null ID, the page gets an empty ID.
                case "btnSNInStock":
                    {
                        if (_myRows.Count > 0 && _myRows[0]["InvoiceDetailID"] != DBNull.Value)
                        {
                            _detailIDs = _myRows[0]["InvoiceDetailID"].ToString();
                        }

                        _ModuleLog += "_条码_条码手工入库";
                        IPageApp _page = (IPageApp)RequestPage.GetPageByURLParams(new string[] { "37007", "InvoiceDetailID", _detailIDs, "_ModuleLog", _ModuleLog });
                        RequestPage.ShowDialogPage(_page);
                        if (_page.IsDataDirty)
                        {
                            PerformQuery();
                        }

                        ls.Clear();
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            long _detailID = 0;
                            if (_tmpRow["InvoiceDetailID"] != DBNull.Value)
                            {
                                _detailID = Convert.ToInt64(_tmpRow["InvoiceDetailID"]);
                            }
                            if (_detailID != 0)
                            {
                                ls.Add(_detailID);
                            }
                        }
                    }
                    break;
                // Clearing barcodes lists the brands in a confirmation prompt. It then runs a
                // logged operation keyed on InvoiceDetailID, with CustomBrand as the log key
                // field.
                case "btnClearSN":
                    {
                        if (_myRows.Count == 0)
                        {
                            WinFunction.ShowNormalMessage("请选择需要清除条码的订单行.");
                            return;
                        }

                        StringBuilder _brandBuilder = new StringBuilder();
                        DataTable _clearTable = new DataTable();
                        _clearTable.Columns.Add("InvoiceDetailID", typeof(long));
                        _clearTable.Columns.Add("CustomBrand", typeof(string));

                        // Every selected row goes into the table, even one whose ID or brand is
                        // null. Only non-blank brands are shown in the prompt.
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            DataRow _newRow = _clearTable.NewRow();
                            _newRow["InvoiceDetailID"] = _tmpRow["InvoiceDetailID"];
                            _newRow["CustomBrand"] = _tmpRow["CustomBrand"];
                            _clearTable.Rows.Add(_newRow);

                            if (_tmpRow["CustomBrand"] != DBNull.Value && _tmpRow["CustomBrand"].ToString().Trim() != "")
                            {
                                if (_brandBuilder.Length > 0)
                                {
                                    _brandBuilder.Append(",");
                                }
                                _brandBuilder.Append(_tmpRow["CustomBrand"].ToString().Trim());
                            }
                        }

                        _clearTable.AcceptChanges();

                        // Only an explicit No stops here; any other dialog result carries on.
                        if (WinFunction.ShowConfirmMessage("是否清空下列生产单号对应的订单行的条码?\n" + _brandBuilder.ToString()) == DialogResult.No)
                        {
                            return;
                        }

                        _OperationLog = PageTitle + "_清除条码";
                        ExecuteProgress.ExecuteNewLog(BizObjID, 1013320, _clearTable, "InvoiceDetailID", "", _ModuleLog, _OperationLog, "CustomBrand", GetResultConfigData(), PKey, out _outDs, out _outDv);
                        // The reload here uses PerformQuery4Refresh rather than PerformQuery.
                        PerformQuery4Refresh();
                    }
                    break;
                // Withdraws web order submissions, sending only rows with WebOrderStatus 1. They
                // go first to one procedure that may report an error. If it reports none, the same
                // table is sent to a second procedure.
                case "btnUnWebOrderConfirm":
                    {
                        string _errorMsg = string.Empty;

                        if (_myRows.Count == 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // The FactoryID setting is fetched through GetConfigSetting. An empty
                        // value stops the action before anything is logged.
                        if (string.IsNullOrEmpty(GetConfigSetting("FactoryID")))
                        {
                            WinFunction.ShowErrorMessage("获取企业ID失败,请检查对接配置。");
                            return;
                        }

                        logModule = "所有订单";
                        logOperation = "操作";
                        logTitle = "订单流程_所有订单_反网上订单提交";
                        string _revokeNames = "";
                        // Example: status-1 rows named A and B produce "A、B、" inside the log text.
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            if (_tmpRow["WebOrderStatus"].ToString() == "1")
                            {
                                _revokeNames = _revokeNames + _tmpRow["InvoiceName"].ToString() + "、";
                            }
                        }
                        logContent = string.Format("对订单流程所有订单界面中的【订单编号】为{0}的数据行进行反网上订单提交操作", _revokeNames);
                        // The log is written before any row is sent and whatever the result.
                        // Its order names come from the selected rows with status 1.
                        CommonHelper.SysLog(logModule, logOperation, logTitle, logContent);

                        DataTable _orderTable = new DataTable();
                        _orderTable.Columns.Add("InvoiceNo", typeof(long));
                        _orderTable.Columns.Add("OrderHeaderID", typeof(long));

                        // Each status-1 row becomes one request. Status 2 or any other value shows
                        // its own error for that row, but the loop goes on. A mixed selection
                        // therefore still sends its status-1 rows, and a selection with no
                        // status-1 rows sends an empty table.
                        foreach (DataRow _tmpRow in _myRows)
                        {
                            string _webOrderStatus = _tmpRow["WebOrderStatus"].ToString();
                            if (_webOrderStatus == "1")
                            {
                                DataRow _newRow = _orderTable.NewRow();
                                // A null InvoiceNo or AppOrderHeaderID becomes 0 through the
                                // string "0". Other values are converted with Convert.ToInt64.
                                _newRow["InvoiceNo"] = Convert.ToInt64(_tmpRow["InvoiceNo"] == DBNull.Value ? "0" : _tmpRow["InvoiceNo"]);
                                _newRow["OrderHeaderID"] = Convert.ToInt64(_tmpRow["AppOrderHeaderID"] == DBNull.Value ? "0" : _tmpRow["AppOrderHeaderID"]);
                                _orderTable.Rows.Add(_newRow);
                            }
                            else if (_webOrderStatus == "2")
                            {
                                WinFunction.ShowErrorMessage("工厂已确认,不能反网上订单提交。");
                            }
                            else
                            {
                                WinFunction.ShowErrorMessage("APP未提交到工厂,不能反网上订单提交。");
                            }
                        }

                        _orderTable.AcceptChanges();

                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(30300913, _orderTable, ref _outDv, ref _outDs);
                        // The first procedure's @strErrorMsg is read from the first row of its
                        // first result table, when there is one.
                        if (_outDs.Tables.Count > 0 && _outDs.Tables[0].Rows.Count > 0)
                        {
                            _errorMsg = _outDs.Tables[0].Rows[0]["@strErrorMsg"].ToString();
                        }

                        // A non-blank message stops before the second procedure; otherwise the
                        // same table is sent on.
                        if (!string.IsNullOrWhiteSpace(_errorMsg))
                        {
                            WinFunction.ShowErrorMessage(_errorMsg);
                        }
                        else
                        {
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1007504, _orderTable, ref _outDv, ref _outDs);
                        }

                        // The grid is refreshed in either outcome.
                        PerformQuery4Refresh();
                    }
                    break;
                // Only asks the result adapter to read its multi-selection; nothing else runs.
                case "btnFax4Select":
                    AdapterResult.ReadMultiSelect();
                    break;
                // Opens the first selected row's order in edit mode and reloads only when the
                // dialog changed data.
                case "OpenEdit":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // A row with no InvoiceNo, such as a null value read as empty text, is
                        // treated like no selection.
                        _invoiceNo = _myRows[0]["InvoiceNo"].ToString().TrimEnd();
                        if (_invoiceNo == "")
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        IPageApp _page = (IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + _invoiceNo + "&_PageStatus=_Edit");
                        RequestPage.ShowDialogPage(_page);
                        if (!_page.IsDataDirty)
                        {
                            return;
                        }
                        PerformQuery();
                    }
                    break;
                case "OpenView":
                    {
                        if (_myRows.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        _invoiceNo = _myRows[0]["InvoiceNo"].ToString().TrimEnd();
                        if (_invoiceNo == "")
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // Uses the same edit-mode URL as OpenEdit but never reloads afterwards.
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + _invoiceNo + "&_PageStatus=_Edit"));
                    }
                    break;
                // Action names not listed above are left entirely to the base handler.
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs before dispatch when serial-number management is on. It lists the ticked lines that
        /// have a detail ID but no barcodes yet and asks whether to go on, and any answer but Yes
        /// cancels. Example: rows with brand A (IsCreateSN true) and brand B (null) prompt with
        /// "B".
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // The base sets IsCancel first. This method only ever turns it to true, so a cancel
            // from the base stands.
            base.BeforePerformAction(strAction, out IsCancel);

            // Every other action returns with the base's decision unchanged.
            if (!strAction.Equals("btnPlanned"))
            {
                return;
            }

            if (AdapterResult == null)
            {
                AdapterResult = base.AdapterResult as SMInvoiceHeader4Simple_Result;
            }

            // Only ticked rows are checked, not the current-line fallback used by CustomAction.
            List<DataRow> _myRow = AdapterResult.ReadSelectedCheckBox();

            if (!ApplicationPermission.App_SNManager)
            {
                return;
            }

            string _str1 = "";
            bool _isCreateSn;

            foreach (DataRow _tmpRow in _myRow)
            {
                if (_tmpRow["InvoiceDetailID"] == DBNull.Value)
                {
                    continue;
                }

                // A null IsCreateSN counts as no barcodes created.
                if (_tmpRow["IsCreateSN"] == DBNull.Value)
                {
                    _isCreateSn = false;
                }
                else
                {
                    _isCreateSn = Convert.ToBoolean(_tmpRow["IsCreateSN"]);
                }

                string _CustomBrand = _tmpRow["CustomBrand"].ToString().TrimEnd();

                if (_isCreateSn)
                {
                    continue;
                }

                if (_str1 != "")
                {
                    _str1 += ",";
                }

                _str1 = _str1 + _CustomBrand;
            }

            if (_str1 == "")
            {
                return;
            }

            // Yes returns with IsCancel as the base left it. No, or any other answer, reaches the
            // cancel below.
            if (WinFunction.ShowConfirmMessage("以下生产单未生成条码，是否继续派单？\n" + _str1) == DialogResult.Yes)
            {
                return;
            }

            IsCancel = true;
        }

        /// <summary>
        /// Runs when the receipt page opened by btnReveiceAmount is ready. It takes the edit
        /// presentation's first child query presentation and imports receiveTable into its result
        /// adapter, so the receipt lines appear prefilled.
        /// </summary>
        void _Presentation_UIReady(object sender, UIReadyEventArgs e)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(receiveTable);
        }

        /// <summary>
        /// Builds a key from a door-parameter row. A non-zero ParmCodeContent gives "C_" plus that
        /// code; otherwise the key is "P_" plus BOMDoorParmID. Example: code "12" gives "C_12", and
        /// an empty or "0" code with BOMDoorParmID 5 gives "P_5".
        /// </summary>
        private string GetParmKey(DataRow myRow)
        {
            int _bomDoorParmID;
            string _parmCode;
            string _strValue;
            int _tmpkey = 0;
            // BOMDoorParmID is converted before the code is looked at, so a null value throws
            // InvalidCastException even when a code is present.
            _bomDoorParmID = Convert.ToInt32(myRow["BOMDoorParmID"]);
            _strValue = "";
            _parmCode = myRow["ParmCodeContent"].ToString();

            // Non-numeric text in ParmCodeContent makes Convert.ToInt32 throw FormatException. An
            // empty string skips the conversion and counts as 0.
            if (_parmCode != "")
            {
                _tmpkey = Convert.ToInt32(_parmCode);
            }

            if (_tmpkey != 0)
            {
                _strValue = "C_" + _tmpkey;
            }
            else
            {
                _strValue = "P_" + _bomDoorParmID;
            }

            return _strValue;
        }

        #region Report
        /// <summary>
        /// After the base prepares the report arguments, SetPrintArgs adjusts them with the fixed
        /// value 1.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);

            this.SetPrintArgs(args, 1);
        }

        /// <summary>
        /// InsertPrintReportStatus is called only after the base has finished its own end-of-print
        /// handling.
        /// </summary>
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            InsertPrintReportStatus();
        }
        #endregion

        #region OnHandleQueryResult
        /// <summary>
        /// Leaves query results entirely to the base.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }

        /// <summary>
        /// Adds the door-parameter columns to the result configuration after the base has built it,
        /// passing true as the flag.
        /// </summary>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        #endregion OnHandleQueryResult

        /// <summary>
        /// Schema retrieval is left to the base.
        /// </summary>
        protected override void OnRetrieveSchemaDataEvent(ZalveZa.UIControl.TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);
        }

        /// <summary>
        /// Each page of data gets its finish-percent values set after the base has filled the page
        /// table.
        /// </summary>
        protected override void OnRetrievePageDataEvent(ZalveZa.UIControl.TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
            SM.CommonFunction.SMCommonFunction.SetFinishPercent(e.PageTable);
        }

        /// <summary>
        /// Full loads get the same finish-percent step on the returned table, so paged and full
        /// results match.
        /// </summary>
        protected override void OnRetrieveAllDataEvent(ZalveZa.UIControl.TSGetDataEventArgs e)
        {
            base.OnRetrieveAllDataEvent(e);
            DataTable _tmpData = e.ReturnTable;
            SM.CommonFunction.SMCommonFunction.SetFinishPercent(_tmpData);
        }
        #region OnGetCriteriaConfigData
        /// <summary>
        /// Door-parameter criteria fields are added after the base criteria configuration.
        /// </summary>
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        #endregion OnGetCriteriaConfigData
        #region OnGetCriteriaProjectData
        /// <summary>
        /// Door-parameter project data is added after the base has supplied its own.
        /// </summary>
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);

            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);

        }
        #endregion OnGetCriteriaProjectData


        /// <summary>
        /// Reads one configuration value by key through a stored procedure and returns it with
        /// trailing spaces trimmed. It returns an empty string when there is no OUT table or the
        /// value is DBNull.
        /// </summary>
        private string GetConfigSetting(string str)
        {
            string _tmp = string.Empty;
            // The input table has one SBAppConfigKey column and one row holding the key.
            DataTable _tmpStr = new DataTable("IN");
            _tmpStr.Columns.Add("SBAppConfigKey", typeof(string));
            _tmpStr.Rows.Add(new object[] { str });
            _tmpStr.AcceptChanges();
            DataView _outdv = null;
            DataSet _outds = null;

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(30300001, _tmpStr, ref _outdv, ref _outds);

            // The checks run left to right and stop at the first failure, so the OUT table's first
            // row is read only after the table is known to exist.
            if (_outds != null && _outds.Tables.Contains("OUT") && _outds.Tables["OUT"] != null && _outds.Tables["OUT"].Rows[0]["@SBAppConfigValue"] != DBNull.Value)
            {
                _tmp = _outds.Tables["OUT"].Rows[0]["@SBAppConfigValue"].ToString().TrimEnd();
            }


            return _tmp;
        }

    }
}
