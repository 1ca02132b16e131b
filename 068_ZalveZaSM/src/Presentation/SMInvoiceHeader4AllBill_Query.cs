/*
 * Runs a grid query page for invoice headers and the toolbar actions on its selected rows.
 * OnPerformQuery rewrites the grid criteria before handing them to the base query: a customer
 * filter or a default date range, an optional overtime test, and a rule that hides cancelled rows.
 * CustomAction takes the checked rows, or the highlighted line when none are checked, and either
 * opens a dialog page by URL or copies the rows into a cloned table for
 * ExecuteProgress.ExecuteNewLog. The receive action fills _DrtoInvoice before opening its page,
 * and DraftReceiveEditPage_UIReady later imports that table. The data and config hooks add door
 * parameter columns and finish percentages to what the base class loads.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Adapter;
using ZalveZa.SM.Adapter;
using ZalveZa.Presentation;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Plugin;
using System.Windows.Forms;
using ZalveZa.Helper;
using System.Data;
using ZENROVIO.Base;
using ZalveZa.AppConfig;
using ZalveZa.SM.Controls;
using ZalveZa.PageCommon;
using ZalveZa.SM.CommonFunction;
using CYSAREX.Data.Contants;
using ZalveZa.IAdapter;
using ZalveZa.UIBase;
namespace ZalveZa.SM.Presentation
{
	public partial class SMInvoiceHeader4AllBill_Query : ZalveZa.Presentation.PresentationQueryPerm
	{
		/// <summary>
		/// Passes the page parameters and control collection straight to the base query page.
		/// </summary>
		public SMInvoiceHeader4AllBill_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
        /// <summary>
        /// Write-only property; the value is only stored in _CustomerCriterial.
        /// </summary>
        public string CustomerCriterial
        {
            set { _CustomerCriterial = value; }
        }

		/// <summary>
		/// Only the grid criteria are changed; the field criteria and paging flags are passed on as
		/// received. Clauses are joined with " And ", so the order is: base grid criteria, then the
		/// customer or date filter, then the overtime filter, then the cancel filter.
		/// </summary>
		protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
		{
			string _Criterial = (string)e.FieldsCriteria; //常规检索条件
            string _OtherCriterial = (string)e.GridCriteria;//扩展检索条件

            int _ToPageIndex = e.ToPageIndex;
            bool _ToFirstPage = e.ToFirstPage;
            bool _ToLastPage = e.ToLastPage;

            // The adapter result and criteria are cast once and cached. AdapterResult must be an
            // SMInvoiceHeader4AllBill_Result, because the next step reads CustomerListViewCriteria
            // from it without a null check.
            if (_SMInvoiceHeader4AllBill_Result == null)
                _SMInvoiceHeader4AllBill_Result = this.AdapterResult as ZalveZa.SM.Adapter.SMInvoiceHeader4AllBill_Result;
            if (_SMInvoiceHeader4AllBill_Criteria == null)
                _SMInvoiceHeader4AllBill_Criteria = this.AdapterCriteria as AdapterCriteriaGrid;

            // A non-empty customer list view filter is used as it is; null or "" falls back to the
            // all-bill filter plus a date range for today.
            string vShouldPurchaseDateParameter = (string)_SMInvoiceHeader4AllBill_Result.CustomerListViewCriteria;
            if (vShouldPurchaseDateParameter == null || vShouldPurchaseDateParameter == "")
            {
                // The default filter comes from QueryFilterString.Filter4AllBill, and today's
                // BillDate range is appended to it.
                vShouldPurchaseDateParameter = Controls.CustomerListViewModel.QueryFilterString.Filter4AllBill;

                //按日期检索（当天）
                DateTime dateNow = DateTime.Now;
                // The upper bound is tomorrow's date and is exclusive, so every time of day today
                // matches. Run at 15:30 on day D, the clause becomes "BillDate>='D' and
                // BillDate<'D+1'".
                DateTime vEndDate = dateNow.AddDays(1);
                string vEndDateStr = vEndDate.ToString("yyyy-MM-dd");

                // Only the date part is formatted, so the time of DateTime.Now is dropped and the
                // lower bound is midnight today.
                DateTime vStartDate = DateTime.Now;
                string vStartDateStr = vStartDate.ToString("yyyy-MM-dd");

                vShouldPurchaseDateParameter = vShouldPurchaseDateParameter + " and BillDate>='" + vStartDateStr + "' and BillDate<'" + vEndDateStr + "'";
            }

            // " And " is added only when criteria already exist, so the string never starts with a
            // connector.
            if (_OtherCriterial != "") _OtherCriterial += " And ";
            _OtherCriterial = _OtherCriterial + vShouldPurchaseDateParameter;

            // The overtime filter applies only when the IsOvertime editor holds a value; DBNull
            // means the user left it unset and no clause is added.
            if (((IAdapterCriteria)this.AdapterCriteria).GetEditorValue("IsOvertime") != DBNull.Value)
            {
                int IsOvertime = Convert.ToInt32(((IAdapterCriteria)this.AdapterCriteria).GetEditorValue("IsOvertime"));

                // Both overtime branches count the days from VersionDoneTime. When InStockStatus=2
                // they count to InvoiceInStockTime, otherwise to the current database date, and
                // they compare the result with LimitTime, where null counts as 0. Value 0 keeps
                // rows within the limit and value 1 keeps rows past it.
                if (IsOvertime == 0)
                {
                    //未超期未开票
                    vShouldPurchaseDateParameter = "( \r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))\r\n                                        )";
                }
                else if (IsOvertime == 1)
                {
                    //超期未开票
                    vShouldPurchaseDateParameter = "(\r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))\r\n                                        )";
                }
                else
                {
                    // Any other value gives "1=1", which adds no restriction but keeps the " And "
                    // joining below valid.
                    vShouldPurchaseDateParameter = "1=1";
                }

                if (_OtherCriterial != "") _OtherCriterial += " And ";
                _OtherCriterial = _OtherCriterial + vShouldPurchaseDateParameter;
            }

            // Cancelled rows are always excluded. Because this clause is always appended, the grid
            // criteria passed on are never empty.
            if (_OtherCriterial != "") _OtherCriterial += " And ";
            _OtherCriterial = _OtherCriterial + "IsCanceled!=1";

            // A new args object is built because only the rewritten grid criteria differ from the
            // incoming event.
            PerformQueryEventArgs args = new PerformQueryEventArgs(_Criterial, _OtherCriterial, _ToPageIndex, _ToFirstPage, _ToLastPage);
            base.OnPerformQuery(args);
        }

        /// <summary>
        /// The base action runs first. Every action below reads the same selection, and the logged
        /// actions rebuild _ModuleLog as invoice names each followed by "、".
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // _ModuleLog is cleared on each call, so names from an earlier action are not carried
            // into the next log.
            _ModuleLog = "";
            if (_SMInvoiceHeader4AllBill_Result == null)
                _SMInvoiceHeader4AllBill_Result = this.AdapterResult as ZalveZa.SM.Adapter.SMInvoiceHeader4AllBill_Result;

            // Checked rows take precedence; the highlighted line is used only when no checkbox is
            // ticked.
            List<DataRow> drs = ((AdapterResultGrid)_SMInvoiceHeader4AllBill_Result).ReadSelectedCheckBox();
            if (drs.Count <= 0)
                drs = ((AdapterResultGrid)_SMInvoiceHeader4AllBill_Result).ReadSelectedLine();

            string InvoiceNo = "";
            long CustomerNCodeID = 0L;
            decimal ShouldReceiveAmount = 0m;
            decimal RefundAmount = 0m;

            Dictionary<string, string> vPageParms = (Dictionary<string, string>)PageParms;
            // The module name comes from the _ModuleLog page parameter when present, otherwise
            // from the fixed default. Each action appends its own suffix before passing it on.
            string vModuleName = vPageParms.ContainsKey("_ModuleLog") ? vPageParms["_ModuleLog"] : "订单流程_所有订单";
            string _RecordLogKeyFieldName = string.Empty;
            DataSet TargetBizObject = null;
            DataView TargetProductCodes = null;

            //编辑
            if (strAction == "OpenEdit")
            {
                // Only the first selected row is opened. An empty InvoiceNo, or no selection,
                // falls through to the error message.
                if (drs.Count > 0)
                {
                    InvoiceNo = drs[0]["InvoiceNo"].ToString().TrimEnd();
                    if (InvoiceNo != "")
                    {
                        // The dialog is modal, so the re-query after it runs only once the edit
                        // page closes, and the grid then shows any saved changes.
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + InvoiceNo + "&_PageStatus=_Edit"));
                        this.PerformQuery();
                        return;
                    }
                }
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
            //查看
            if (strAction == "OpenView")
            {
                if (drs.Count > 0)
                {
                    InvoiceNo = drs[0]["InvoiceNo"].ToString().TrimEnd();
                    if (InvoiceNo != "")
                    {
                        // Opens the same URL and _Edit page status as OpenEdit, but the grid is
                        // not re-queried afterwards.
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + InvoiceNo + "&_PageStatus=_Edit"));
                        return;
                    }
                }
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
            //新增
            if (strAction == "btnAdd")
            {
                // Opens the same page in add mode with no key value, then re-queries so a new
                // invoice appears in the grid.
                RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=10000&_PageStatus=_Add"));
                this.PerformQuery();
                return;
            }
            //生成材料清单
            if (strAction == "btnMeterial")
            {
                // Builds a comma list of the selected invoice numbers, loads their detail rows,
                // and passes the matching BOM header and detail IDs to the material list page.
                if (drs.Count > 0)
                {
                    string _BOMHeaderIDStr = "";
                    string _InvoiceNoStr = "";
                    string _InvoiceDetailIDStr = "";
                    foreach (DataRow dr in drs)
                    {
                        string vInvoiceNo = "";
                        vInvoiceNo = dr["InvoiceNo"].ToString().TrimEnd();
                        if (_InvoiceNoStr != "")
                            _InvoiceNoStr = _InvoiceNoStr + ",";
                        // Duplicates are not removed here. Selected invoices 5, 7 and 5 give
                        // "5,7,5", which is still valid inside an "in" list.
                        _InvoiceNoStr = _InvoiceNoStr + vInvoiceNo;
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                    }

                    int Truncount = 0;
                    enDataProxyError Error = default(enDataProxyError);
                    string servrow = "";
                    string _Set = "";
                    _Set = "InvoiceNo in ( " + _InvoiceNoStr + " )";
                    // The filter becomes, for example, "InvoiceNo in ( 5,7 )", and the page size
                    // of 1000000 asks for all matching detail rows in one page.
                    System.Data.DataView myDataView = WSSynCaller.GetOnePage(false, 1000000, _Set, ref Truncount, ref Error, ref servrow);
                    // The returned count, error and server text go through
                    // WinFunction.ParseDBReturn before the view is used.
                    WinFunction.ParseDBReturn(Truncount, Error, servrow);
                    DataTable dtr = myDataView.ToTable();

                    int vRowCount = dtr.Rows.Count;
                    for (int i = 0; i < vRowCount; i++)
                    {
                        DataRow vRow = dtr.Rows[i];
                        string vBOMHeaderID = "";
                        vBOMHeaderID = vRow["BOMHeaderID"].ToString().TrimEnd();
                        string vInvoiceDetailID = vRow["InvoiceDetailID"].ToString().TrimEnd();
                        // Rows without InvoiceDetailID are skipped entirely. An empty BOMHeaderID
                        // is still appended, so both lists keep one entry per kept row and stay
                        // paired by position.
                        if (vInvoiceDetailID == "")
                            continue;

                        if (_BOMHeaderIDStr != "")
                            _BOMHeaderIDStr = _BOMHeaderIDStr + ",";
                        _BOMHeaderIDStr = _BOMHeaderIDStr + vBOMHeaderID;

                        if (_InvoiceDetailIDStr != "")
                            _InvoiceDetailIDStr = _InvoiceDetailIDStr + ",";
                        _InvoiceDetailIDStr = _InvoiceDetailIDStr + vInvoiceDetailID;
                    }

                    vModuleName = vModuleName + "_材料清单";
                    // The page receives its parameters as a flat array: the page code first, then
                    // name and value pairs.
                    RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[]
                    {
                        "30018",
                        "_BizObjID", "10039",
                        "_ModuleLog", vModuleName,
                        "BOMHeaderIDStr", _BOMHeaderIDStr,
                        "InvoiceDetailIDStr", _InvoiceDetailIDStr
                    }));
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }
            //发货全检单
            if (strAction == "btnFaxList")
            {
                // Opens the page by fixed URL only; the selection is not passed to it.
                RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30016?_BizObjID=3200"));
                return;
            }
            // Calls ReadMultiSelect on the grid and opens nothing.
            if (strAction == "btnFax4Select")
            {
                ((AdapterResultGrid)_SMInvoiceHeader4AllBill_Result).ReadMultiSelect();
                return;
            }
            if (strAction == "btnSubmitAndFax4Select")
            {
                return;
            }
            //已收款明细
            if (strAction == "btnShowReceive")
            {
                // ReadReceiveRows also returns the amounts and customer ID through out parameters;
                // only the rows are used here. An empty result gives an empty InvoiceNostr and the
                // page still opens.
                List<DataRow> vReceiveRows = _SMInvoiceHeader4AllBill_Result.ReadReceiveRows(out ShouldReceiveAmount, out RefundAmount, out CustomerNCodeID);
                string _InvoiceNoStr = "";
                for (int i = 0; i < vReceiveRows.Count; i++)
                {
                    DataRow dr = vReceiveRows[i];
                    if (_InvoiceNoStr != "")
                        _InvoiceNoStr = _InvoiceNoStr + ",";
                    _InvoiceNoStr = _InvoiceNoStr + dr["InvoiceNo"].ToString().TrimEnd();
                    _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                }

                vModuleName = vModuleName + "_已收款明细";
                RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[]
                {
                    "30015",
                    "_BizObjID", "10010",
                    "_ModuleLog", vModuleName,
                    "InvoiceNostr", _InvoiceNoStr
                }));
                // Re-queries after the modal dialog closes so receipt changes show in the grid.
                this.PerformQuery();
                return;
            }
            //收款
            if (strAction == "btnReveiceAmount")
            {
                // Unlike the other actions, an empty selection raises an exception here instead of
                // showing an error message.
                List<DataRow> vReceiveRows = _SMInvoiceHeader4AllBill_Result.ReadReceiveRows(out ShouldReceiveAmount, out RefundAmount, out CustomerNCodeID);
                if (vReceiveRows == null || vReceiveRows.Count == 0)
                {
                    throw new Exception("请选择单据!");
                }
                // The amount passed to the page is what should be received minus refunds, for
                // example 1000 - 150 = 850.
                decimal CurrencyReceiveAmount = ShouldReceiveAmount - RefundAmount;

                // _DrtoInvoice is created once and reused. Columns are added only when missing and
                // rows are cleared each time, so earlier selections are not carried over.
                if (_DrtoInvoice == null)
                    _DrtoInvoice = new DataTable();
                if (!_DrtoInvoice.Columns.Contains("ReceiveDetailType"))
                    _DrtoInvoice.Columns.Add("ReceiveDetailType", typeof(int));
                if (!_DrtoInvoice.Columns.Contains("InvoiceNo"))
                    _DrtoInvoice.Columns.Add("InvoiceNo", typeof(long));
                if (!_DrtoInvoice.Columns.Contains("InvoiceName"))
                    _DrtoInvoice.Columns.Add("InvoiceName", typeof(string));
                if (!_DrtoInvoice.Columns.Contains("BillDate"))
                    _DrtoInvoice.Columns.Add("BillDate", typeof(DateTime));
                if (!_DrtoInvoice.Columns.Contains("OriginalInvoiceAmount"))
                    _DrtoInvoice.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                if (!_DrtoInvoice.Columns.Contains("OriginalDetailReceivedAmount"))
                    _DrtoInvoice.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                if (!_DrtoInvoice.Columns.Contains("OriginalUnReceivedAmount"))
                    _DrtoInvoice.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                if (!_DrtoInvoice.Columns.Contains("OriginalRealReceiveAmount"))
                    _DrtoInvoice.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                if (!_DrtoInvoice.Columns.Contains("OtherReceiveNo"))
                    _DrtoInvoice.Columns.Add("OtherReceiveNo", typeof(long));
                _DrtoInvoice.Rows.Clear();

                for (int i = 0; i < vReceiveRows.Count; i++)
                {
                    DataRow vNewRow = _DrtoInvoice.NewRow();
                    DataRow dr = vReceiveRows[i];
                    // Every imported row is marked with ReceiveDetailType 1.
                    vNewRow["ReceiveDetailType"] = 1;
                    vNewRow["InvoiceNo"] = dr["InvoiceNo"];
                    vNewRow["InvoiceName"] = dr["InvoiceName"];
                    vNewRow["BillDate"] = dr["BillDate"];
                    vNewRow["OriginalInvoiceAmount"] = dr["OriginalInvoiceAmount"];
                    // An empty OriginalGenReceivedAmount, including DBNull whose ToString is "",
                    // is stored as 0 so the decimal column gets a number.
                    vNewRow["OriginalDetailReceivedAmount"] = dr["OriginalGenReceivedAmount"].ToString().TrimEnd() == "" ? (object)0 : dr["OriginalGenReceivedAmount"];
                    vNewRow["OriginalUnReceivedAmount"] = dr["UnOriginalGenReceivedAmount"];
                    // The real receive amount starts at the full unreceived amount, so by default
                    // the draft receipt settles each invoice in full.
                    vNewRow["OriginalRealReceiveAmount"] = dr["UnOriginalGenReceivedAmount"];
                    _DrtoInvoice.Rows.Add(vNewRow);
                    _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                }
                // AcceptChanges marks the copied rows as unchanged before the receive page imports
                // them.
                _DrtoInvoice.AcceptChanges();

                vModuleName = vModuleName + "_收款";
                // The page is built before it is shown so the UIReady handler can be attached
                // first. The amounts are formatted with ToString, which uses the current culture.
                IPageApp vPage = (IPageApp)RequestPage.GetPageByURLParams(new string[]
                {
                    "30009",
                    "_ModuleLog", vModuleName,
                    "_BizObjID", "10010",
                    "CustomerNCodeID", CustomerNCodeID.ToString(),
                    "IsFromReceive", "1",
                    "OriginalShouldReceiveAmount", ShouldReceiveAmount.ToString().TrimEnd(),
                    "OriginalRefundAmount", RefundAmount.ToString().TrimEnd(),
                    "OriginalCurrencyReceiveAmount", CurrencyReceiveAmount.ToString().TrimEnd(),
                    "_PageStatus", "_Add"
                });
                ((PresentationEdit)((UIBill)vPage).EditPresentation).UIReady += new UIReadyEventHandler(DraftReceiveEditPage_UIReady);
                // The handler must be subscribed before this modal call, because the page raises
                // UIReady while it opens.
                RequestPage.ShowDialogPage(vPage);
                this.PerformQuery();
                return;
            }
            //允许生产
            if (strAction == "AllowProduce")
            {
                if (drs.Count > 0)
                {
                    // Clone copies only the schema of the selected rows' table. Every selected row
                    // is imported here, with no de-duplication by InvoiceNo.
                    DataTable _TallowProduces = drs[0].Table.Clone();
                    foreach (DataRow dr in drs)
                    {
                        _TallowProduces.ImportRow(dr);
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                    }

                    _RecordLogKeyFieldName = PageTitle + "_允许生产";
                    // ExecuteNewLog takes the page's business object, an action code, the rows and
                    // the log names. The target data set and product codes it returns are not used
                    // afterwards.
                    ExecuteProgress.ExecuteNewLog(BizObjID, 1000500, _TallowProduces, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }

            //撤消允许生产
            if (strAction == "btnCanCelPro")
            {
                if (drs.Count > 0)
                {
                    // Same pattern as AllowProduce with a different action code and log suffix;
                    // all selected rows are imported.
                    DataTable _TcanProduce = drs[0].Table.Clone();
                    foreach (DataRow dr in drs)
                    {
                        _TcanProduce.ImportRow(dr);
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                    }

                    _RecordLogKeyFieldName = PageTitle + "_取消允许生产";
                    ExecuteProgress.ExecuteNewLog(BizObjID, 1000007, _TcanProduce, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }

            //回传确认
            if (strAction == "btnApprove")
            {
                if (drs.Count > 0)
                {
                    // Rows are imported once per InvoiceNo, so several selected lines of one
                    // invoice are sent once. Names are still appended for every row, so the log
                    // can repeat a name.
                    DataTable _TApproves = drs[0].Table.Clone();
                    List<long> _ItemOrders = new List<long>();
                    foreach (DataRow dr in drs)
                    {
                        // Convert.ToInt64 needs a numeric InvoiceNo; DBNull or text throws before
                        // anything is sent.
                        long _InvoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                        if (!_ItemOrders.Contains(_InvoiceNo))
                        {
                            _ItemOrders.Add(_InvoiceNo);
                            _TApproves.ImportRow(dr);
                        }
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                    }

                    _RecordLogKeyFieldName = PageTitle + "_回传确认";
                    ExecuteProgress.ExecuteNewLog(BizObjID, 1000004, _TApproves, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }

            //取消回传确认
            if (strAction == "btnCanCelApprove")
            {
                if (drs.Count > 0)
                {
                    // De-duplicates by InvoiceNo in the same way as the approve action, then logs
                    // with its own action code.
                    DataTable _TunApprov = drs[0].Table.Clone();
                    List<long> gpStr = new List<long>();
                    foreach (DataRow dr in drs)
                    {
                        long _itemStr = Convert.ToInt64(dr["InvoiceNo"]);
                        if (!gpStr.Contains(_itemStr))
                        {
                            gpStr.Add(_itemStr);
                            _TunApprov.ImportRow(dr);
                        }
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                    }

                    _RecordLogKeyFieldName = PageTitle + "_取消回传确认";
                    ExecuteProgress.ExecuteNewLog(BizObjID, 1000006, _TunApprov, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }

            //审核
            if (strAction == "btnSubmit")
            {
                if (drs.Count > 0)
                {
                    // Each invoice is submitted once however many of its lines are selected.
                    DataTable _TSubmits = drs[0].Table.Clone();
                    List<long> Pinvocie = new List<long>();
                    foreach (DataRow dr in drs)
                    {
                        long InvoiceID = Convert.ToInt64(dr["InvoiceNo"]);
                        if (!Pinvocie.Contains(InvoiceID))
                        {
                            Pinvocie.Add(InvoiceID);
                            _TSubmits.ImportRow(dr);
                        }
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                    }

                    _RecordLogKeyFieldName = PageTitle + "_审核";
                    ExecuteProgress.ExecuteNewLog(BizObjID, 1000003, _TSubmits, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }

            //取消审核
            if (strAction == "btnUnSubmit")
            {
                if (drs.Count > 0)
                {
                    // Same de-duplication as the submit action, with the reverse action code.
                    DataTable _TUnSubmits = drs[0].Table.Clone();
                    List<long> Pinvocie = new List<long>();
                    foreach (DataRow dr in drs)
                    {
                        long InvoiceID = Convert.ToInt64(dr["InvoiceNo"]);
                        if (!Pinvocie.Contains(InvoiceID))
                        {
                            Pinvocie.Add(InvoiceID);
                            _TUnSubmits.ImportRow(dr);
                        }
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                    }

                    _RecordLogKeyFieldName = PageTitle + "_取消审核";
                    ExecuteProgress.ExecuteNewLog(BizObjID, 1000005, _TUnSubmits, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }

            //复核
            if (strAction == "btnReApproved")
            {
                if (drs.Count > 0)
                {
                    // Same de-duplication pattern. Here the invoice name is trimmed before it is
                    // added to _ModuleLog.
                    DataTable _TReApproved = drs[0].Table.Clone();
                    List<long> gpStr = new List<long>();
                    foreach (DataRow dr in drs)
                    {
                        long _itemStr = Convert.ToInt64(dr["InvoiceNo"]);
                        if (!gpStr.Contains(_itemStr))
                        {
                            gpStr.Add(_itemStr);
                            _TReApproved.ImportRow(dr);
                        }
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString().Trim() + "、";
                    }

                    _RecordLogKeyFieldName = PageTitle + "_复核";
                    ExecuteProgress.ExecuteNewLog(BizObjID, 1000032, _TReApproved, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }

            //反复核
            if (strAction == "btnUnReApproved")
            {
                if (drs.Count > 0)
                {
                    // Mirrors the action above, with its own action code and suffix.
                    DataTable _TUnReApproved = drs[0].Table.Clone();
                    List<long> gpStr = new List<long>();
                    foreach (DataRow dr in drs)
                    {
                        long _itemStr = Convert.ToInt64(dr["InvoiceNo"]);
                        if (!gpStr.Contains(_itemStr))
                        {
                            gpStr.Add(_itemStr);
                            _TUnReApproved.ImportRow(dr);
                        }
                        _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString().Trim() + "、";
                    }

                    _RecordLogKeyFieldName = PageTitle + "_反复核";
                    ExecuteProgress.ExecuteNewLog(BizObjID, 1000033, _TUnReApproved, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }

            //删除
            #region  删除
            if (strAction == "btnDelete")
            {
                long vDeleteType = 0L;
                // vDeleteType starts at 0, so unless the setting writes another value the
                // confirm-and-delete branch runs. A value of 1 routes to the btnCancel action, and
                // any other value does nothing.
                ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDeleteType", ref vDeleteType);

                if (vDeleteType == 0L)
                {
                    if (drs.Count > 0)
                    {
                        // Declining the confirmation ends the action silently, with no message and
                        // no log.
                        if (WinFunction.ShowConfirmMessage("是否确认删除选中订单？") == DialogResult.Yes)
                        {
                            // Rows are de-duplicated by InvoiceNo as in the approval actions, so
                            // each invoice is deleted once.
                            DataTable delDtr = drs[0].Table.Clone();
                            List<long> _ItemOrders = new List<long>();
                            foreach (DataRow dr in drs)
                            {
                                long _DeleteNoStr = Convert.ToInt64(dr["InvoiceNo"]);
                                if (!_ItemOrders.Contains(_DeleteNoStr))
                                {
                                    _ItemOrders.Add(_DeleteNoStr);
                                    delDtr.ImportRow(dr);
                                }
                                _ModuleLog = _ModuleLog + dr["InvoiceName"].ToString() + "、";
                            }

                            _RecordLogKeyFieldName = PageTitle + "_删除";
                            ExecuteProgress.ExecuteNewLog(BizObjID, 1000002, delDtr, "", "", vModuleName, _RecordLogKeyFieldName, RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out TargetBizObject, out TargetProductCodes);
                        }
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    }
                }
                else if (vDeleteType == 1L)
                {
                    // Re-enters the action dispatch with btnCancel instead of deleting rows.
                    this.PerformAction("btnCancel");
                }
                return;
            }
            #endregion

            if (strAction == "btnCalculate")
            {
                if (drs.Count > 0)
                {
                    // Passes all selected rows, not only the first, to the batch calculation
                    // dialog.
                    RequestPage.ShowDialogPage((IPageApp)new SMBatchCalculate(drs, false, 271505));
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                }
                return;
            }
        }

        /// <summary>
        /// Runs when the receive page raised in the receive action is ready. It takes the first
        /// child presentation of the sending edit page and imports the rows prepared in
        /// _DrtoInvoice into its result grid, so that table must be filled before the page opens.
        /// </summary>
        private void DraftReceiveEditPage_UIReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(_DrtoInvoice);
        }

        /// <summary>
        /// Returns "C_" plus ParmCodeContent when that parses to a non-zero number, otherwise "P_"
        /// plus BOMDoorParmID. For example, "12" gives "C_12", while "" or "0" with BOMDoorParmID
        /// 35 gives "P_35". Non-numeric content makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        private string GetMergeInvoiceCode(DataRow dr)
        {
            int CodeValue; string Code;
            int BOMDoorParmID = Convert.ToInt32(dr["BOMDoorParmID"]);
            Code = "";
            string ParmCodeContent = dr["ParmCodeContent"].ToString();
            CodeValue = 0;
            if (ParmCodeContent != "")
            {
                CodeValue = Convert.ToInt32(ParmCodeContent);
            }

            if (CodeValue != 0)
            {
                Code = "C_" + CodeValue;
            }
            else
            {
                Code = "P_" + BOMDoorParmID;
            }
            return Code;
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            // Print arguments are set after the base class has prepared the report arguments.
            this.SetPrintArgs(args, 1);
        }

        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            // Print status is recorded only after the base end-of-print handling has run.
            this.InsertPrintReportStatus();
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // Adds nothing beyond the base handling.
            base.OnHandleQueryResult(args);
        }

        protected override void OnGetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);

            // After the base config is loaded, door parameter columns are added to the result grid
            // configuration.
            PageCommon.DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);
            DataTable dtReturn = e.ReturnTable;
        }

        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
            // Finish percentages are filled into each fetched page table before the grid shows it.
            SMCommonFunction.SetFinishPercent(e.PageTable);
        }

        protected override void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveAllDataEvent(e);
            // Applies the same finish percentage calculation when all data is retrieved at once,
            // so the full set matches the paged grid.
            SMCommonFunction.SetFinishPercent(e.ReturnTable);
        }

        protected override void OnGetCriteriaConfigData(ZalveZa.Presentation.GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);

            // Adds door parameter fields to the criteria configuration after the base class has
            // built it.
            PageCommon.DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }



        protected override void OnGetCriteriaProjectData(ZalveZa.Plugin.GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);

            // Adds door parameter project data to the criteria in the same way.
            PageCommon.DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);

            // Appends CustomerNCodeID with a comma only when the list is non-empty: "" becomes
            // "CustomerNCodeID" and "A,B" becomes "A,B,CustomerNCodeID".
            e.OverviewFields += (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }

	}

}
