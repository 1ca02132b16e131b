/*
 * Drives the edit page for a purchase order bill and responds to its buttons through CustomAction,
 * which branches on the action string. Some branches only write an operation log entry keyed by
 * bizObjIDText. Others open a follow-up page with URL-style name/value parameters, or call a
 * server procedure with a one-row parameter table. Others recalculate detail grid columns in
 * place, such as spreading an entered weight across rows. The stock-return and other-out-stock
 * branches fill bTempMSGDT and subscribe bTempMSGEvent_UIReady to the new page, so that page
 * imports the prepared rows once its edit presentation is ready. Further overrides check
 * permissions before actions, show the limit-price page when a submit fails, add print columns to
 * report data, and filter the multi-select prompt.
 */
namespace ZalveZa.PM.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.BaseType;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.IEventArgs;
    using ZalveZa.IUI;
    using ZalveZa.PM.Adapter;
    using ZalveZa.Presentation;
    using ZalveZa.UIBase;

    public partial class PurchaseOrderDetail_Bill : PresentationEditPerm
    {
        /// <summary>
        /// Hands the page parameters and the control collection to the base edit page; all set-up
        /// and behaviour sits in the overrides below.
        /// </summary>
        public PurchaseOrderDetail_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // Lost fields, declared from their use below.
        private string limitPriceCaption, limitPriceTitle, limitPriceNote;
        /// <summary>
        /// Per-action scratch values: the order code read from the header editor, the comma-joined
        /// item codes of the lines being closed or reopened, and the business object ID text that
        /// picks which log action text is written.
        /// </summary>
        private string purchaseOrderCoding, itemNCodes, bizObjIDText;
        /// <summary>
        /// Pieces of one operation log entry, filled just before each CommonHelper.SysLog call and
        /// reused by every action branch.
        /// </summary>
        private string logModule, logOperation, logAction, logContent;
        /// <summary>
        /// Header editor adapter, cast from AdapterField the first time CustomAction runs and kept
        /// afterwards.
        /// </summary>
        private PurchaseOrderDetail_Field detailField;
        /// <summary>
        /// Detail grid adapter, taken from the first child query presentation the first time
        /// CustomAction runs and kept afterwards.
        /// </summary>
        private PurchaseOrderDetail_Result detailResult;
        /// <summary>
        /// Rows prepared for the stock-return or other-out-stock page; bTempMSGEvent_UIReady
        /// imports whatever this holds when the target page becomes ready, so it must be filled
        /// before that page is shown.
        /// </summary>
        private DataTable bTempMSGDT;
        /// <summary>
        /// Value written into the PrintType column of report data; OnRequestReportArgsReady sets it
        /// back to 0 after each report.
        /// </summary>
        private int bTempPKeyForReport;
        /// <summary>
        /// When true, OnRefMultiPromptSelectParmsNeed adds a warehouse-name exclusion to the prompt
        /// criteria.
        /// </summary>
        private bool excludeStockingWarehouse;

        /// <summary>
        /// Caption passed to the limit-price page when a submit fails; the setter drops trailing
        /// whitespace, and a null value would throw at ToString.
        /// </summary>
        internal string LimitPriceCaption
        {
            get { return this.limitPriceCaption; }
            set { this.limitPriceCaption = value.ToString().TrimEnd(); }
        }

        /// <summary>
        /// Title passed to the limit-price page together with LimitPriceCaption; trailing
        /// whitespace is trimmed on set, so value must not be null.
        /// </summary>
        internal string LimitPriceTitle
        {
            get { return this.limitPriceTitle; }
            set { this.limitPriceTitle = value.ToString().TrimEnd(); }
        }

        /// <summary>
        /// Note text stored with trailing whitespace removed; like the other two setters it calls
        /// ToString on value, so null is not accepted.
        /// </summary>
        internal string LimitPriceNote
        {
            get { return this.limitPriceNote; }
            set { this.limitPriceNote = value.ToString().TrimEnd(); }
        }

        /// <summary>
        /// Runs the base action first, then handles this page's own actions in two if/else chains
        /// tested one after the other. The action names in the two chains do not overlap, so at
        /// most one branch runs per call. Branches that need a selection or data check it first and
        /// return early with a message.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            // These are cleared on every call so a log entry never carries the order code or item
            // list of an earlier action.
            this.purchaseOrderCoding = "";
            this.itemNCodes = "";
            // Both adapters are resolved lazily and cached. PresentationChildren[0] must be the
            // query presentation that holds the detail grid, and its AdapterResult must be a
            // PurchaseOrderDetail_Result, or later branches will fail on a null detailResult.
            if (this.detailField == null)
            {
                this.detailField = this.AdapterField as PurchaseOrderDetail_Field;
            }
            if (this.detailResult == null)
            {
                this.detailResult = ((PresentationQuery) base.PresentationChildren[0]).AdapterResult as PurchaseOrderDetail_Result;
            }

            // Approve only records a log entry. The header's order code is read first, and one of
            // three action texts is chosen by bizObjIDText; any other value writes no log.
            if (strAction == "btnApprove")
            {
                this.purchaseOrderCoding = this.detailField.GetEditorValue("PurchaseOrderCoding").ToString();
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_审核";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_审核";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_审核";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
            }
            else if (strAction == "btnPrepay")
            {
                // Opens the prepay page in add mode. It passes this order's key, the payment type
                // "2", and the supplier and currency read from the header editors with trailing
                // spaces removed. PKeyValue is cast to string, so it must hold a string here.
                IPageApp prepayPage = (IPageApp) RequestPage.GetPageByURLParams(new string[] {
                    "41001", "_BizObjID", "805", "_PageStatus", "_Add", "FromPurchaseOrder", "1", "PurchaseOrderNo", (string) this.PKeyValue,
                    "PaymentType", "2",
                    "SupplierNCodeID", this.AdapterField.GetEditorValue("SupplierNCodeID").ToString().TrimEnd(),
                    "CurrencyID", this.AdapterField.GetEditorValue("CurrencyID").ToString().TrimEnd() });
                RequestPage.ShowDialogPage(prepayPage);
                // The prepay amount is re-read only when the dialog reports changed data;
                // otherwise the header keeps its current value.
                if (prepayPage.IsDataDirty)
                {
                    int retCode = 0;
                    enDataProxyError proxyError = default(enDataProxyError);
                    string errInfo = "";
                    // Queries object 60100 for rows of this order. ParseDBReturn reports any call
                    // error before the view is used, and the first row's PrepayAmount is written
                    // into the header editor. An empty or null view leaves the editor unchanged.
                    DataView prepayView = WSSynCaller.GetOnePage(false, 60100, "PurchaseOrderNo=" + (string) this.PKeyValue, ref retCode, ref proxyError, ref errInfo);
                    WinFunction.ParseDBReturn(retCode, proxyError, errInfo);
                    if ((prepayView != null) && (prepayView.Count > 0))
                    {
                        this.AdapterField.SetEditorValue("PrepayAmount", Convert.ToDecimal(prepayView[0]["PrepayAmount"]));
                    }
                }
            }
            else if (strAction == "btnHistoryPurchasePrice")
            {
                // Finds one detail line for the price history page. MultiSelect is read first so
                // ReadSelectedLine reflects the grid's current selection state.
                PurchaseOrderDetail_Result historyResult = ((PresentationQuery) base.PresentationChildren[0]).AdapterResult as PurchaseOrderDetail_Result;
                historyResult.ReadMultiSelect();
                List<DataRow> selectedRows = historyResult.ReadSelectedLine();
                DataRow itemRow;
                // With exactly one selected line that line is used. With none or several, the
                // grid's current row is used instead. In both cases a line without ItemNCode stops
                // the action with an error message.
                if (selectedRows.Count == 1)
                {
                    if (selectedRows[0]["ItemNCode"] == DBNull.Value)
                    {
                        WinFunction.ShowErrorMessage("请选择且只选择一条物料记录进行历史采购订单价格查询！");
                        return;
                    }
                    itemRow = selectedRows[0];
                }
                else
                {
                    if (((DataRow) historyResult.CurrentRow)["ItemNCode"] == DBNull.Value)
                    {
                        WinFunction.ShowErrorMessage("请选择且只选择一条物料记录进行历史采购订单价格查询！");
                        return;
                    }
                    itemRow = (DataRow) historyResult.CurrentRow;
                }
                long itemNCodeID = Convert.ToInt64(itemRow["ItemNCodeID"]);
                // Each of the six item attributes becomes an empty string when null and is trimmed
                // on the right otherwise, so the history page always gets all six parameters.
                string itemAttrib1 = (itemRow["ItemAttrib1"] == DBNull.Value) ? "" : Convert.ToString(itemRow["ItemAttrib1"]).TrimEnd();
                string itemAttrib2 = (itemRow["ItemAttrib2"] == DBNull.Value) ? "" : Convert.ToString(itemRow["ItemAttrib2"]).TrimEnd();
                string itemAttrib3 = (itemRow["ItemAttrib3"] == DBNull.Value) ? "" : Convert.ToString(itemRow["ItemAttrib3"]).TrimEnd();
                string itemAttrib4 = (itemRow["ItemAttrib4"] == DBNull.Value) ? "" : Convert.ToString(itemRow["ItemAttrib4"]).TrimEnd();
                string itemAttrib5 = (itemRow["ItemAttrib5"] == DBNull.Value) ? "" : Convert.ToString(itemRow["ItemAttrib5"]).TrimEnd();
                string itemAttrib6 = (itemRow["ItemAttrib6"] == DBNull.Value) ? "" : Convert.ToString(itemRow["ItemAttrib6"]).TrimEnd();
                // Opens the history page for this item ID and attribute combination as a modal
                // dialog; nothing is read back from it.
                RequestPage.ShowDialogPage((IPageApp) RequestPage.GetPageByURLParams(new string[] {
                    "39001", "_BizObjID", "623", "ItemNCodeID", itemNCodeID.ToString(),
                    "ItemAttrib1", itemAttrib1, "ItemAttrib2", itemAttrib2, "ItemAttrib3", itemAttrib3,
                    "ItemAttrib4", itemAttrib4, "ItemAttrib5", itemAttrib5, "ItemAttrib6", itemAttrib6 }));
            }
            else if (strAction == "LineClose")
            {
                bool needReason = false;
                ZalveZa.AppConfig.Settings.GetConfigValue("PMLineCloseNeedReason", ref needReason);
                // A null current row means the grid has no line to act on, so the action stops
                // before anything is logged or sent.
                if (this.detailResult.CurrentRow == null)
                {
                    WinFunction.ShowNormalMessage("请最少选择一行明细！");
                    return;
                }
                string detailIDs = "";
                List<DataRow> closeRows = this.detailResult.ReadSelectedLine();
                for (int i = 0; i < closeRows.Count; i++)
                {
                    DataRow closeRow = closeRows[i];
                    detailIDs = string.Concat(detailIDs, closeRow["PurchaseOrderDetailID"], ",");
                    this.itemNCodes = string.Concat(this.itemNCodes, closeRow["ItemNCode"], ",");
                }
                // The log entry is written before the server call, so it records the request
                // whether or not the close succeeds.
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_行关闭";
                    this.logContent = string.Format("", detailIDs, this.itemNCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_行关闭";
                    this.logContent = string.Format("", detailIDs, this.itemNCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_行关闭";
                    this.logContent = string.Format("", detailIDs, this.itemNCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                // With no selected lines the ID string stays empty and no server call is made; the
                // log entry above has still been written.
                if (detailIDs != "")
                {
                    // Builds the input table named "IN" for the server procedure. It holds one row
                    // with the login name, this order's number and the comma-joined detail IDs.
                    // SessionID and LineClosedReason are declared but left null.
                    DataTable closeTable = new DataTable("IN");
                    closeTable.Columns.Add("SessionID", typeof(long));
                    closeTable.Columns.Add("LoginName", typeof(string));
                    closeTable.Columns.Add("PurchaseOrderNo", typeof(long));
                    closeTable.Columns.Add("PurchaseOrderDetailIDStr", typeof(string));
                    closeTable.Columns.Add("LineClosedReason", typeof(string));
                    DataRow closeParm = closeTable.NewRow();
                    closeParm["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                    closeParm["PurchaseOrderNo"] = this.detailField.PurchaseOrderNo;
                    closeParm["PurchaseOrderDetailIDStr"] = detailIDs;
                    closeTable.Rows.Add(closeParm);
                    // AcceptChanges marks the parameter row as Unchanged before it is passed to
                    // the call.
                    closeTable.AcceptChanges();
                    string message = "";
                    int retCode = 0;
                    enDataProxyError proxyError = default(enDataProxyError);
                    string errInfo = "";
                    int retCodeID = 0;
                    DataView outView = null;
                    DataSet outSet = null;
                    // The object ID picks the server procedure for line close; the reopen branch
                    // uses 1016809 with the same calling pattern.
                    int objID = 1016808;
                    WSSynCaller.Execute_ByUIBase(0, 0, "", false, objID, closeTable, 0L, "", ref outView, ref outSet, ref retCode, ref proxyError, ref errInfo, ref retCodeID);
                    int parsedCode = 0;
                    // ParseDBReturn turns the raw return values into a message. That message is
                    // shown when any of the return code, proxy error or error text signals a
                    // failure; otherwise a fixed success text is shown.
                    WinFunction.ParseDBReturn(retCode, proxyError, errInfo, retCodeID, ref message, out parsedCode);
                    if ((retCode != 0) || (proxyError != default(enDataProxyError)) || (errInfo != ""))
                    {
                        WinFunction.ShowNormalMessage(message);
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("行关闭成功");
                    }
                }
            }
            else if (strAction == "LineUnClose")
            {
                // Line reopen mirrors line close: the same current-row check, the same ID and
                // item-code joining, and a log entry written before the call.
                if (this.detailResult.CurrentRow == null)
                {
                    WinFunction.ShowNormalMessage("请最少选择一行明细！");
                    return;
                }
                string detailIDs = "";
                List<DataRow> reopenRows = this.detailResult.ReadSelectedLine();
                for (int i = 0; i < reopenRows.Count; i++)
                {
                    DataRow reopenRow = reopenRows[i];
                    detailIDs = string.Concat(detailIDs, reopenRow["PurchaseOrderDetailID"], ",");
                    this.itemNCodes = string.Concat(this.itemNCodes, reopenRow["ItemNCode"], ",");
                }
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_反行关闭";
                    this.logContent = string.Format("", detailIDs, this.itemNCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_反行关闭";
                    this.logContent = string.Format("", detailIDs, this.itemNCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_反行关闭";
                    this.logContent = string.Format("", detailIDs, this.itemNCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                if (detailIDs != "")
                {
                    // Same parameter table as line close without the LineClosedReason column, sent
                    // to object 1016809.
                    DataTable reopenTable = new DataTable("IN");
                    reopenTable.Columns.Add("SessionID", typeof(long));
                    reopenTable.Columns.Add("LoginName", typeof(string));
                    reopenTable.Columns.Add("PurchaseOrderNo", typeof(long));
                    reopenTable.Columns.Add("PurchaseOrderDetailIDStr", typeof(string));
                    DataRow reopenParm = reopenTable.NewRow();
                    reopenParm["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                    reopenParm["PurchaseOrderNo"] = this.detailField.PurchaseOrderNo;
                    reopenParm["PurchaseOrderDetailIDStr"] = detailIDs;
                    reopenTable.Rows.Add(reopenParm);
                    reopenTable.AcceptChanges();
                    string message = "";
                    int retCode = 0;
                    enDataProxyError proxyError = default(enDataProxyError);
                    string errInfo = "";
                    int retCodeID = 0;
                    DataView outView = null;
                    DataSet outSet = null;
                    int objID = 1016809;
                    WSSynCaller.Execute_ByUIBase(0, 0, "", false, objID, reopenTable, 0L, "", ref outView, ref outSet, ref retCode, ref proxyError, ref errInfo, ref retCodeID);
                    int parsedCode = 0;
                    WinFunction.ParseDBReturn(retCode, proxyError, errInfo, retCodeID, ref message, out parsedCode);
                    if ((retCode != 0) || (proxyError != default(enDataProxyError)) || (errInfo != ""))
                    {
                        WinFunction.ShowNormalMessage(message);
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("反行关闭成功");
                    }
                }
            }
            else if (strAction.Equals("btnDownRefStockBill"))
            {
                // Opens the stock bill list in down-reference mode, filtered to bills of this
                // purchase order. The filter is a plain criterion such as "PurchaseOrderNo=5001".
                long purchaseOrderNo = this.detailField.PurchaseOrderNo;
                string downRefFilter = string.Concat("PurchaseOrderNo=", purchaseOrderNo);
                RequestPage.ShowDialogPage((IPageApp) RequestPage.GetPageByURLParams(new string[] {
                    "38004", "_BizObjID", "10158", "StockInOutMode", "1", "BDBillClassID", "102", "DownRefMode", "1", "DownRefFilter", downRefFilter }));
            }
            else if (strAction.Equals("btnCreateRefStockBill"))
            {
                // Reads the source-bill filter stored for bill relation 1 (first row only,
                // trimmed). It is then joined with this order's number to ask query 60101 whether
                // any lines are still open to receive.
                long purchaseOrderNo = this.detailField.PurchaseOrderNo;
                string sourceBillFilter = "";
                DataView relationView = (DataView) ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18200, "BillRelationID=1");
                if (relationView.Count > 0)
                {
                    sourceBillFilter = relationView[0]["SourceBillFilter"].ToString().TrimEnd();
                }
                // No matching rows means every line already has a receipt bill, so the user is
                // told so and no page opens.
                if (((DataView) ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(60101, string.Concat(sourceBillFilter, " and PurchaseOrderNo=", purchaseOrderNo))).Count == 0)
                {
                    WinFunction.ShowNormalMessage("该采购单已完全生成采购入库单！");
                    return;
                }
                // The target receipt page is picked by the _BizObjID page parameter; an absent key
                // throws KeyNotFoundException from the dictionary indexer. Any other value opens
                // nothing.
                if (((Dictionary<string, string>) this.PageParms)["_BizObjID"].Equals("10168"))
                {
                    // For this bill type the first detail row with a non-empty InvoiceNo decides
                    // the default warehouse. Rows after it are not read, and with no invoice
                    // number the warehouse parameter is passed as an empty string.
                    DataTable sourceTable = ((DataView) ((PresentationQuery) base.PresentationChildren[0]).AdapterResult.ReadDataSource()).Table;
                    string invoiceNo = "";
                    string warehouseNCodeID = "";
                    foreach (DataRow sourceRow in sourceTable.Rows)
                    {
                        invoiceNo = sourceRow["InvoiceNo"].ToString();
                        if (invoiceNo != "")
                        {
                            break;
                        }
                    }
                    if (invoiceNo != "")
                    {
                        warehouseNCodeID = this.GetProxyWarehouseID(invoiceNo);
                    }
                    RequestPage.ShowDialogPage((IPageApp) RequestPage.GetPageByURLParams(new string[] {
                        "38002", "_PageStatus", "_Add", "_BizObjID", "10143", "WarehouseNCodeID", warehouseNCodeID,
                        "DownCreateStockBill", "1", "PurchaseOrderNoStr", purchaseOrderNo.ToString() }));
                }
                else if (((Dictionary<string, string>) this.PageParms)["_BizObjID"].Equals("10171"))
                {
                    // This bill type opens its receipt page without a warehouse lookup.
                    RequestPage.ShowDialogPage((IPageApp) RequestPage.GetPageByURLParams(new string[] {
                        "38003", "_PageStatus", "_Add", "_BizObjID", "10150",
                        "DownCreateStockBill", "1", "PurchaseOrderNoStr", purchaseOrderNo.ToString() }));
                }
                else if (((Dictionary<string, string>) this.PageParms)["_BizObjID"].Equals("10173"))
                {
                    DataTable sourceTable = ((DataView) ((PresentationQuery) base.PresentationChildren[0]).AdapterResult.ReadDataSource()).Table;
                    string invoiceNo = "";
                    string warehouseNCodeID = "";
                    foreach (DataRow sourceRow in sourceTable.Rows)
                    {
                        invoiceNo = sourceRow["InvoiceNo"].ToString();
                        if (invoiceNo != "")
                        {
                            break;
                        }
                    }
                    if (invoiceNo != "")
                    {
                        warehouseNCodeID = this.GetProxyWarehouseID(invoiceNo);
                    }
                    RequestPage.ShowDialogPage((IPageApp) RequestPage.GetPageByURLParams(new string[] {
                        "38005", "_PageStatus", "_Add", "_BizObjID", "10164", "WarehouseNCodeID", warehouseNCodeID,
                        "DownCreateStockBill", "1", "PurchaseOrderNoStr", purchaseOrderNo.ToString() }));
                }
            }
            else if (strAction.Equals("EditSubmit") || strAction.Equals("AddSubmit"))
            {
                // Save, add, reset, complete, delete and cancel only write log entries. Each reads
                // the header order code and chooses one of three action texts by bizObjIDText.
                // Only the action suffix of the text differs between these branches.
                this.purchaseOrderCoding = this.detailField.GetEditorValue("PurchaseOrderCoding").ToString();
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_保存";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_保存";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_保存";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
            }
            else if (strAction.Equals("EnterAdd"))
            {
                // Logged when entering add mode; the order code read here is whatever the header
                // editor holds at that moment.
                this.purchaseOrderCoding = this.detailField.GetEditorValue("PurchaseOrderCoding").ToString();
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_添加";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_添加";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_添加";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
            }
            else if (strAction.Equals("Reset"))
            {
                // Reset logging, same pattern as save.
                this.purchaseOrderCoding = this.detailField.GetEditorValue("PurchaseOrderCoding").ToString();
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_重置";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_重置";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_重置";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
            }
            else if (strAction.Equals("Complete"))
            {
                // Complete logging; the permission check for Complete happens earlier in
                // BeforePerformAction.
                this.purchaseOrderCoding = this.detailField.GetEditorValue("PurchaseOrderCoding").ToString();
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_结单";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_结单";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_结单";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
            }
            else if (strAction.Equals("Delete"))
            {
                // Delete logging; the order code is read before the base delete outcome is known
                // to this code.
                this.purchaseOrderCoding = this.detailField.GetEditorValue("PurchaseOrderCoding").ToString();
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_删除";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_删除";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_删除";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
            }
            else if (strAction.Equals("Cancel"))
            {
                // Cancel logging, same pattern as the branches above.
                this.purchaseOrderCoding = this.detailField.GetEditorValue("PurchaseOrderCoding").ToString();
                if (this.bizObjIDText == "10168")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_型材采购单_作废";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10171")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_玻璃采购单_作废";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
                else if (this.bizObjIDText == "10173")
                {
                    this.logModule = "采购管理";
                    this.logOperation = "操作";
                    this.logAction = "供应链_仓库管理/采购管理_配件采购单_作废";
                    this.logContent = string.Format("", this.purchaseOrderCoding);
                    ZalveZa.PageCommon.CommonHelper.SysLog(this.logModule, this.logOperation, this.logAction, this.logContent);
                }
            }
            else if (strAction == "btnShareQty")
            {
                // Spreads an entered total weight across detail rows by each row's computed
                // weight, writing the result into CommonQty. With no checked rows the user can
                // confirm using all rows instead; declining stops the action.
                bool selectedOnly = true;
                if (((List<DataRow>) this.detailResult.ReadSelectedCheckBox()).Count == 0)
                {
                    if (WinFunction.ShowConfirmMessage("没有选择明细行，将对所有行进行分摊，是否继续？") == DialogResult.No)
                    {
                        return;
                    }
                    selectedOnly = false;
                }
                decimal totalWeight = 0M;
                Dictionary<int, decimal> rowWeights = new Dictionary<int, decimal>();
                int rowIndex = -1;
                int lastWeightIndex = 0;
                // Works on the table behind the grid's view, so the CommonQty values written below
                // land in that table.
                DataTable shareTable = ((DataView) this.detailResult.ReadDataSource()).Table;
                foreach (DataRow shareRow in shareTable.Rows)
                {
                    // rowIndex is advanced before the deleted-row check so it always equals the
                    // row's position in shareTable.Rows, which the second loop uses to find the
                    // row again. Deleted rows must be skipped before any field is read, because
                    // reading a deleted DataRow throws.
                    rowIndex++;
                    if (shareRow.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    // A null Z_Select counts as unchecked. Only rows whose checked state equals
                    // selectedOnly are included, so in the all-rows case it is the unchecked rows
                    // that are taken.
                    object selectValue = (shareRow["Z_Select"] == DBNull.Value) ? (object) 0 : shareRow["Z_Select"];
                    if (Convert.ToBoolean(selectValue) != selectedOnly)
                    {
                        continue;
                    }
                    // Rows without an item are ignored silently, while a row missing length or
                    // piece count cancels the whole action before anything is written.
                    if (shareRow["ItemNCodeID"].ToString().TrimEnd() == "")
                    {
                        continue;
                    }
                    if ((shareRow["ItemAttrib1"] == DBNull.Value) || (shareRow["ItemAttrib1"].ToString().Trim() == ""))
                    {
                        WinFunction.ShowErrorMessage("存在无长度的行，操作取消！");
                        shareRow.RowError = "";
                        return;
                    }
                    if ((shareRow["SndPurchaseQty"] == DBNull.Value) || (shareRow["SndPurchaseQty"].ToString().Trim() == ""))
                    {
                        WinFunction.ShowErrorMessage("存在无支数的行，操作取消！");
                        shareRow.RowError = "";
                        return;
                    }
                    shareRow.RowError = "";
                    // Row weight is the secondary unit rate times the length divided by 1000,
                    // times the piece count. For example, rate 1.2, length 6000 and 10 pieces give
                    // 1.2 * 6000 / 1000 * 10 = 72.
                    decimal sndUOMRate = Convert.ToDecimal(shareRow["ItemSndUOMRate"]);
                    decimal itemLength = Convert.ToDecimal(shareRow["ItemAttrib1"]);
                    decimal sndPurchaseQty = Convert.ToDecimal(shareRow["SndPurchaseQty"]);
                    decimal rowWeight = ((sndUOMRate * itemLength) / 1000M) * sndPurchaseQty;
                    // Each included row's weight is stored by its table index, and lastWeightIndex
                    // ends as the highest included index, which later takes the rounding
                    // remainder.
                    rowWeights.Add(rowIndex, rowWeight);
                    totalWeight += rowWeight;
                    lastWeightIndex = rowIndex;
                }
                // No row qualified, so there is nothing to share the weight over.
                if (rowWeights.Count == 0)
                {
                    WinFunction.ShowErrorMessage("没有可分摊重量的明细行！");
                    return;
                }
                // The weight form returns the entered weight and a validity flag; an invalid or
                // cancelled entry stops the action before any row changes.
                frmShareWeight weightForm = new frmShareWeight();
                RequestPage.ShowDialogPage(weightForm);
                decimal shareWeight = weightForm.ReturnWeight;
                if (!weightForm.weightValid)
                {
                    return;
                }
                // A zero total would divide by zero, so rows are only updated when the summed
                // weight is non-zero. The ShareQty editor below is still set in that case.
                if (totalWeight != decimal.Zero)
                {
                    decimal sharedSum = 0M;
                    foreach (int index in rowWeights.Keys)
                    {
                        DataRow targetRow = shareTable.Rows[index];
                        // Empty conversion direction counts as 0 and an empty purchase unit rate
                        // counts as zero.
                        int convertRateDirect = (targetRow["STConvertRateDirect"].ToString().TrimEnd() == "") ? 0 : Convert.ToInt32(targetRow["STConvertRateDirect"]);
                        decimal purchaseUOMRate = (targetRow["PurchaseUOMRate"].ToString().TrimEnd() == "") ? decimal.Zero : Convert.ToDecimal(targetRow["PurchaseUOMRate"]);
                        decimal weight;
                        // Each row gets its proportion of the entered weight rounded to 2 places,
                        // away from zero, and the last weighed row gets whatever is left so the
                        // shares add up exactly. For example, weights 72 and 28 (total 100) with
                        // 33.33 entered give 23.9976 rounded to 24.00, and the last row gets 33.33
                        // - 24.00 = 9.33. This relies on the keys being visited in the order they
                        // were added.
                        if (index == lastWeightIndex)
                        {
                            weight = shareWeight - sharedSum;
                        }
                        else
                        {
                            weight = Math.Round((rowWeights[index] / totalWeight) * shareWeight, 2, MidpointRounding.AwayFromZero);
                            sharedSum += weight;
                        }
                        decimal commonQty;
                        // Direction 0 multiplies the weight by the purchase unit rate. Any other
                        // direction divides by it, falling back to the weight itself when the rate
                        // is zero. For example, weight 24 with rate 2 gives 48 for direction 0 and
                        // 12 otherwise.
                        if (convertRateDirect == 0)
                        {
                            commonQty = weight * purchaseUOMRate;
                        }
                        else if (purchaseUOMRate == decimal.Zero)
                        {
                            commonQty = weight;
                        }
                        else
                        {
                            commonQty = weight / purchaseUOMRate;
                        }
                        targetRow["CommonQty"] = commonQty;
                    }
                    // Recomputes the grid's expression columns that depend on CommonQty for every
                    // row after all values are written.
                    this.detailResult.CalColumnExpressionAllRows("CommonQty");
                }
                // Not every layout has a ShareQty editor, so the entered weight is shown there
                // only when it exists.
                if (this.detailField.GetEditor("ShareQty") != null)
                {
                    ((ZalveZa.UIControl.ITSEditor) this.detailField.GetEditor("ShareQty")).Value4DB = shareWeight;
                }
            }
            else if (strAction == "btnPushToMT")
            {
                // ToTable gives a separate copy, so the checks below only read and never change
                // the grid.
                DataTable pushTable = ((DataView) this.detailResult.ReadDataSource()).ToTable();
                if (pushTable.Rows.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请输入需要下单至型材厂的物料明细！");
                    return;
                }
                // Only the first row's CheckStatus is read; any value above 0 is treated as
                // already sent, and a null counts as 0.
                int checkStatus = pushTable.Rows[0].IsNull("CheckStatus") ? 0 : Convert.ToInt32(pushTable.Rows[0]["CheckStatus"]);
                if (checkStatus > 0)
                {
                    WinFunction.ShowNormalMessage("已下单至型材厂,请勿重复下单！");
                    return;
                }
                // Opens the push page for this order. After it closes, any non-blank text it left
                // in its Tag is passed to the detail grid to mark cell errors.
                object pushPageObject = RequestPage.GetPageByURLParams(new string[] { "31055", "PurchaseOrderNo", (string) this.PKeyValue });
                RequestPage.ShowDialogPage((IPageApp) pushPageObject);
                UIPageBase pushPage = pushPageObject as UIPageBase;
                if ((pushPage.Tag != null) && !string.IsNullOrWhiteSpace(pushPage.Tag.ToString()))
                {
                    this.detailResult.PushToMT_SetGridCellErrorText(pushPage.Tag.ToString());
                }
            }

            // A second chain tested after the first. Its action names are distinct from those
            // above, so it never runs for an action already handled.
            if (strAction == "btnStock102")
            {
                // Takes the view's underlying Table rather than a ToTable copy. The columns and
                // values set below therefore land in whatever table backs the detail view,
                // including the cleared order and line IDs.
                this.bTempMSGDT = ((DataView) this.detailResult.ReadDataSource()).Table;
                if (this.bTempMSGDT.Rows.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请最少选择一行明细！");
                    return;
                }
                string returnPageID = string.Empty;
                string returnBizObjID = string.Empty;
                // The current business object ID chooses the target stock bill page and its
                // business object ID. Any other ID leaves both empty.
                int bizObjID = this.BizObjID;
                if (bizObjID == 10168)
                {
                    returnPageID = "38002";
                    returnBizObjID = "10143";
                }
                else if (bizObjID == 10171)
                {
                    returnPageID = "38003";
                    returnBizObjID = "10150";
                }
                else if (bizObjID == 10173)
                {
                    returnPageID = "38005";
                    returnBizObjID = "10164";
                }
                // Header description for the new bill, built from the order code and this page's
                // key; each row gets its own description with its line number below.
                string returnDescription = string.Format("采购单[编号:{0}][自动号:{1}]退货生成", this.detailField.PurchaseOrderCoding, this.PKeyValue);
                // The UIReady handler on the next line is attached before the dialog opens, so
                // when the page becomes ready its grid imports bTempMSGDT. Every column and value
                // must therefore be prepared before ShowDialogPage.
                IPageApp returnPage = (IPageApp) RequestPage.GetPageByURLParams(new string[] {
                    returnPageID, "_BizObjID", returnBizObjID, "_PageStatus", "_Add",
                    "SupplierNCodeID", this.detailField.SupplierNCodeID.ToString(), "Description", returnDescription });
                ((PresentationEdit) ((UIBill) (object) returnPage).EditPresentation).UIReady += new UIReadyEventHandler(this.bTempMSGEvent_UIReady);
                // Each target column is added only when missing, so running the action twice on
                // the same table does not fail on a duplicate column.
                if (!this.bTempMSGDT.Columns.Contains("Description"))
                {
                    this.bTempMSGDT.Columns.Add("Description", typeof(string));
                }
                if (!this.bTempMSGDT.Columns.Contains("StockBillUOMID"))
                {
                    this.bTempMSGDT.Columns.Add("StockBillUOMID", typeof(int));
                }
                if (!this.bTempMSGDT.Columns.Contains("StockBillUOMRate"))
                {
                    this.bTempMSGDT.Columns.Add("StockBillUOMRate", typeof(decimal));
                }
                if (!this.bTempMSGDT.Columns.Contains("PureQty"))
                {
                    this.bTempMSGDT.Columns.Add("PureQty", typeof(decimal));
                }
                if (!this.bTempMSGDT.Columns.Contains("SndPureQty"))
                {
                    this.bTempMSGDT.Columns.Add("SndPureQty", typeof(decimal));
                }
                if (!this.bTempMSGDT.Columns.Contains("STConvertRateDirect"))
                {
                    this.bTempMSGDT.Columns.Add("STConvertRateDirect", typeof(int));
                }
                if (!this.bTempMSGDT.Columns.Contains("CostPrice"))
                {
                    this.bTempMSGDT.Columns.Add("CostPrice", typeof(decimal));
                }
                if (!this.bTempMSGDT.Columns.Contains("TotalAmount"))
                {
                    this.bTempMSGDT.Columns.Add("TotalAmount", typeof(decimal));
                }
                // Rows without a PurchaseOrderDetailID are left untouched; the description is
                // built before that test but is only assigned to rows that pass it.
                foreach (DataRow returnRow in this.bTempMSGDT.Rows)
                {
                    string detailID = returnRow["PurchaseOrderDetailID"].ToString();
                    returnDescription = string.Format("采购单[编号:{0}][行号:{1}]退货生成", this.detailField.PurchaseOrderCoding, detailID);
                    if (detailID == "")
                    {
                        continue;
                    }
                    returnRow["Description"] = returnDescription;
                    if (!string.IsNullOrWhiteSpace(returnRow["UOMID"].ToString()))
                    {
                        returnRow["StockBillUOMID"] = returnRow["UOMID"];
                    }
                    returnRow["StockBillUOMRate"] = 1;
                    // Quantities are negated, with null counting as 0. For example, PurchaseQty 4
                    // becomes PureQty -4, and CommonQty is set to that same -4.
                    returnRow["PureQty"] = decimal.MinusOne * Convert.ToDecimal((returnRow["PurchaseQty"] == DBNull.Value) ? (object) 0 : returnRow["PurchaseQty"]);
                    returnRow["SndPureQty"] = decimal.MinusOne * Convert.ToDecimal((returnRow["SndPurchaseQty"] == DBNull.Value) ? (object) 0 : returnRow["SndPurchaseQty"]);
                    returnRow["CommonQty"] = returnRow["PureQty"];
                    returnRow["CostPrice"] = returnRow["OriginalBillPrice"];
                    // TotalAmount is the cost price times the negated quantity, with nulls as 0.
                    // For example, price 12.5 and PureQty -4 give -50.
                    returnRow["TotalAmount"] = Convert.ToDecimal((returnRow["CostPrice"] == DBNull.Value) ? (object) 0 : returnRow["CostPrice"]) * Convert.ToDecimal((returnRow["PureQty"] == DBNull.Value) ? (object) 0 : returnRow["PureQty"]);
                    returnRow["STConvertRateDirect"] = returnRow["ConvertRateDirect"];
                    // Clearing the order and line IDs means the imported rows carry no link back
                    // to this purchase order.
                    returnRow["PurchaseOrderNo"] = DBNull.Value;
                    returnRow["PurchaseOrderDetailID"] = DBNull.Value;
                }
                RequestPage.ShowDialogPage(returnPage);
            }
            else if (strAction == "btnStockList102")
            {
                // Opens the receipt list with a warehouse item type chosen by business object ID:
                // 0, 1 or 2 for the three known IDs, empty otherwise.
                string warehouseItemType = string.Empty;
                int bizObjID = this.BizObjID;
                if (bizObjID == 10168)
                {
                    warehouseItemType = "0";
                }
                else if (bizObjID == 10171)
                {
                    warehouseItemType = "1";
                }
                else if (bizObjID == 10173)
                {
                    warehouseItemType = "2";
                }
                IPageApp stockInListPage = (IPageApp) RequestPage.GetPageByURLParams(new string[] {
                    "38004", "_BizObjID", "20054", "BDBillClassID_StockIn", "102", "WarehouseItemType", warehouseItemType });
                RequestPage.ShowDialogPage(stockInListPage);
            }
            else if (strAction == "btnOtherOutStock")
            {
                // Same preparation as the return flow, but rows keep their positive quantities,
                // amounts and order links. Rows without an ItemNCode are skipped, and every copied
                // row gets the same header description.
                this.bTempMSGDT = ((DataView) this.detailResult.ReadDataSource()).Table;
                if (this.bTempMSGDT.Rows.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请最少选择一行明细！");
                    return;
                }
                string outPageID = string.Empty;
                string outBizObjID = string.Empty;
                int bizObjID = this.BizObjID;
                if (bizObjID == 10168)
                {
                    outPageID = "38002";
                    outBizObjID = "10183";
                }
                else if (bizObjID == 10171)
                {
                    outPageID = "38003";
                    outBizObjID = "10185";
                }
                else if (bizObjID == 10173)
                {
                    outPageID = "38005";
                    outBizObjID = "10187";
                }
                // This description is written to every copied row, unlike the return flow, which
                // builds one per line.
                string outDescription = string.Format("对应采购单[编号:{0}][自动号:{1}]生成", this.detailField.PurchaseOrderCoding, this.PKeyValue);
                IPageApp outPage = (IPageApp) RequestPage.GetPageByURLParams(new string[] {
                    outPageID, "_BizObjID", outBizObjID, "_PageStatus", "_Add",
                    "SupplierNCodeID", this.detailField.SupplierNCodeID.ToString(), "Description", outDescription });
                ((PresentationEdit) ((UIBill) (object) outPage).EditPresentation).UIReady += new UIReadyEventHandler(this.bTempMSGEvent_UIReady);
                if (!this.bTempMSGDT.Columns.Contains("Description"))
                {
                    this.bTempMSGDT.Columns.Add("Description", typeof(string));
                }
                if (!this.bTempMSGDT.Columns.Contains("StockBillUOMID"))
                {
                    this.bTempMSGDT.Columns.Add("StockBillUOMID", typeof(int));
                }
                if (!this.bTempMSGDT.Columns.Contains("StockBillUOMRate"))
                {
                    this.bTempMSGDT.Columns.Add("StockBillUOMRate", typeof(decimal));
                }
                if (!this.bTempMSGDT.Columns.Contains("PureQty"))
                {
                    this.bTempMSGDT.Columns.Add("PureQty", typeof(decimal));
                }
                if (!this.bTempMSGDT.Columns.Contains("SndPureQty"))
                {
                    this.bTempMSGDT.Columns.Add("SndPureQty", typeof(decimal));
                }
                if (!this.bTempMSGDT.Columns.Contains("STConvertRateDirect"))
                {
                    this.bTempMSGDT.Columns.Add("STConvertRateDirect", typeof(int));
                }
                if (!this.bTempMSGDT.Columns.Contains("CostPrice"))
                {
                    this.bTempMSGDT.Columns.Add("CostPrice", typeof(decimal));
                }
                if (!this.bTempMSGDT.Columns.Contains("TotalAmount"))
                {
                    this.bTempMSGDT.Columns.Add("TotalAmount", typeof(decimal));
                }
                foreach (DataRow outRow in this.bTempMSGDT.Rows)
                {
                    if (string.IsNullOrWhiteSpace(outRow["ItemNCode"].ToString()))
                    {
                        continue;
                    }
                    outRow["Description"] = outDescription;
                    if (!string.IsNullOrWhiteSpace(outRow["UOMID"].ToString()))
                    {
                        outRow["StockBillUOMID"] = outRow["UOMID"];
                    }
                    outRow["StockBillUOMRate"] = 1;
                    // Quantities, price and amount are copied as they are, with no null handling,
                    // so nulls stay null in the imported rows.
                    outRow["PureQty"] = outRow["PurchaseQty"];
                    outRow["SndPureQty"] = outRow["SndPurchaseQty"];
                    outRow["CostPrice"] = outRow["OriginalBillPrice"];
                    outRow["TotalAmount"] = outRow["OriginalTotalAmount"];
                    outRow["STConvertRateDirect"] = outRow["ConvertRateDirect"];
                }
                RequestPage.ShowDialogPage(outPage);
            }
            else if (strAction == "btnOtherOutStockList")
            {
                // Opens the out-stock list with the same 0, 1, 2 item-type mapping as the receipt
                // list.
                string warehouseItemType = string.Empty;
                int bizObjID = this.BizObjID;
                if (bizObjID == 10168)
                {
                    warehouseItemType = "0";
                }
                else if (bizObjID == 10171)
                {
                    warehouseItemType = "1";
                }
                else if (bizObjID == 10173)
                {
                    warehouseItemType = "2";
                }
                IPageApp stockOutListPage = (IPageApp) RequestPage.GetPageByURLParams(new string[] {
                    "38004", "_BizObjID", "20069", "BDBillClassID_StockOut", "129", "WarehouseItemType", warehouseItemType });
                RequestPage.ShowDialogPage(stockOutListPage);
            }
            else if (strAction == "btnReceivable4PM")
            {
                // Opens a new receivable page for this order's supplier, with a description naming
                // the order code and key; nothing is read back.
                string receivableDescription = string.Format("对应采购单[编号:{0}][自动号:{1}]生成", this.detailField.PurchaseOrderCoding, this.PKeyValue);
                RequestPage.ShowDialogPage((IPageApp) RequestPage.GetPageByURLParams(new string[] {
                    "41006", "_BizObjID", "11095", "_PageStatus", "_Add",
                    "SupplierNCodeID", this.detailField.SupplierNCodeID.ToString(), "Description", receivableDescription }));
            }
            else if (strAction == "btnReceivableList4PM")
            {
                // Opens the receivable list as a dialog without any filter parameter.
                IPageApp receivableListPage = (IPageApp) RequestPage.GetPageByURLParams(new string[] { "41007", "_BizObjID", "11095" });
                RequestPage.ShowDialogPage(receivableListPage);
            }
        }

        /// <summary>
        /// Returns a warehouse ID for an invoice, or an empty string. The ID comes from the first
        /// warehouse whose name matches the fixed pattern, and only when the invoice's
        /// PreferenceBill is "20". Any other value, a missing invoice or no matching warehouse
        /// gives "".
        /// </summary>
        private string GetProxyWarehouseID(string invoiceNo)
        {
            string warehouseID = "";
            // Single quotes in the invoice number are doubled so the value stays inside the SQL
            // string literal; only the first returned row is read.
            DataView queryView = (DataView) ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(" select PreferenceBill from SMInvoiceHeader where InvoiceNo = '" + invoiceNo.Replace("'", "''") + "'");
            string preferenceBill = "";
            if (queryView.Count != 0)
            {
                preferenceBill = queryView.Table.Rows[0]["PreferenceBill"].ToString();
            }
            if (preferenceBill == "20")
            {
                // The LIKE pattern has no wildcard, so it matches names equal to the pattern text.
                queryView = (DataView) ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery("\r\nselect iw.NCodeItemID \r\nfrom dbo.IMWarehouse iw \r\nwhere iw.NCodeName like '代发仓'");
                if (queryView.Count != 0)
                {
                    warehouseID = queryView.Table.Rows[0]["NCodeItemID"].ToString();
                }
            }
            return warehouseID;
        }

        /// <summary>
        /// After a failed database action this shows the limit-price page, but only when the failed
        /// action was a submit. The detail view and the map from original rows to returned rows are
        /// built for every action before that test.
        /// </summary>
        protected override void OnPerformDBActionError(PerformDBActionErrorEventArgs args)
        {
            string strAction = (string) args.ButtonAction;
            DBActionExecOutParms parms = (DBActionExecOutParms) args.ExecOutParms;
            DataView dvOfSourceBill = (DataView) ((PresentationQuery) base.PresentationChildren[0]).AdapterResult.ReadDataSource();
            // Pairs the grid's rows with rows in the returned result set, so the limit-price page
            // can point at the lines that broke the price limit.
            Dictionary<DataRow, DataRow> dicMainDetailRelation = ((IAdapterResult) ((PresentationQuery) base.PresentationChildren[0]).AdapterResult).GetOriginalAndReturnRelation((DataSet) parms.ResultDS);
            if ((strAction == "AddSubmit") || (strAction == "EditSubmit"))
            {
                // Passes the caption and title set through the properties, the price and quantity
                // column names, and the detail data to the limit-price check.
                ZalveZa.PageCommon.LimitPriceVerify.ShowLimitPricePage(parms, this.limitPriceCaption, this.limitPriceTitle, (byte)1, "BillPrice", "PurchaseQty", dvOfSourceBill, dicMainDetailRelation);
            }
            // The base handler runs after the limit-price page, so its own error handling follows
            // the page's display.
            base.OnPerformDBActionError(args);
        }

        /// <summary>
        /// Adds print data to the master record after the base has filled the report arguments.
        /// PrintType and BankAccountInfo columns are created when missing, then set for this
        /// record.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            DataRow mTRecordDR = (DataRow) args.MTRecordDR;
            if (mTRecordDR != null)
            {
                DataTable table = (DataTable) mTRecordDR.Table;
                if (!table.Columns.Contains("PrintType"))
                {
                    table.Columns.Add("PrintType", typeof(int));
                }
                // bTempPKeyForReport is reset to 0 at the end of this method, so a value set
                // before printing applies to one report only.
                mTRecordDR["PrintType"] = this.bTempPKeyForReport;
                if (!table.Columns.Contains("BankAccountInfo"))
                {
                    table.Columns.Add("BankAccountInfo", typeof(string));
                }
                // A blank supplier ID skips the lookup and leaves BankAccountInfo null; otherwise
                // the first row of the supplier query supplies it.
                string supplierNCodeID = mTRecordDR["SupplierNCodeID"].ToString().TrimEnd();
                DataView dvBankAccount = new DataView();
                if (supplierNCodeID != "")
                {
                    dvBankAccount = FetchItemViewByValue(supplierNCodeID);
                    if (dvBankAccount.Count > 0)
                    {
                        mTRecordDR["BankAccountInfo"] = dvBankAccount[0]["BankAccountInfo"];
                    }
                }
            }
            this.bTempPKeyForReport = 0;
        }

        /// <summary>
        /// Fetches supplier rows from object 31200 with a filter such as "NCodeItemID =12". The ID
        /// is inserted unquoted, so it must be numeric text. ParseDBReturn reports call errors
        /// before the view is returned.
        /// </summary>
        private static DataView FetchItemViewByValue(string supplierNCodeID)
        {
            string filter = string.Concat("NCodeItemID =", supplierNCodeID);
            int retCode = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string errInfo = "";
            DataView view = WSSynCaller.GetOnePage(false, 31200, filter, ref retCode, ref proxyError, ref errInfo);
            WinFunction.ParseDBReturn(retCode, proxyError, errInfo);
            return view;
        }

        /// <summary>
        /// Only delegates to the base; no page-specific handling of returned reference pages.
        /// </summary>
        public override void OnUIRefPageReturn(UIRefPageReturnArgs e)
        {
            base.OnUIRefPageReturn(e);
        }

        /// <summary>
        /// After the base check, selected actions require a named permission code. EnterAdd and
        /// AddSubmit use the same add code, and actions not listed get no extra check. IsCancel is
        /// set only by the base call.
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            base.BeforePerformAction(strAction, out IsCancel);
            switch (strAction)
            {
                case "UnComplete":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_UnCompletePurchaseBill");
                    break;

                case "Cancel":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_CancelPurchaseBill");
                    break;

                case "Delete":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_DeletePurchaseBill");
                    break;

                case "Complete":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_CompletePurchaseBill");
                    break;

                case "EditSubmit":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_EditPurchaseBill");
                    break;

                case "AddSubmit":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_AddPurchaseBill");
                    break;

                case "btnApprove":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_ApprovePurchaseBill");
                    break;

                case "btnUnApprove":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_UnApprovePurchaseBill");
                    break;

                case "EnterAdd":
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_AddPurchaseBill");
                    break;
            }
        }

        /// <summary>
        /// Shared by the return and other-out-stock flows. It imports bTempMSGDT into the first
        /// child grid of the presentation that raised the event, so it imports whichever table was
        /// prepared last.
        /// </summary>
        private void bTempMSGEvent_UIReady(object obj, UIReadyEventArgs e)
        {
            ((IAdapterResult) ((PresentationQuery) ((PresentationEdit) obj).PresentationChildren[0]).AdapterResult).ImportMultiInputData(this.bTempMSGDT);
        }

        /// <summary>
        /// Sets the prompt's business object by this page's ID and builds extra criteria from the
        /// ItemType page parameter and the warehouse exclusion. Any criteria already on the prompt
        /// are kept and the new ones are appended.
        /// </summary>
        protected override void OnRefMultiPromptSelectParmsNeed(MultiPromptSelectNeedArgs args)
        {
            base.OnRefMultiPromptSelectParmsNeed(args);
            // Defaults to 20014, so IDs other than the three listed use the same prompt object as
            // 10169.
            long objID = 20014L;
            int bizObjID = this.BizObjID;
            if (bizObjID == 10169)
            {
                objID = 20014L;
            }
            else if (bizObjID == 10172)
            {
                objID = 20015L;
            }
            else if (bizObjID == 10174)
            {
                objID = 20016L;
            }
            ((Dictionary<string, string>) args.PageParms)["_BizObjID"] = objID.ToString();
            // The ItemType value is inserted as it stands, for example "ItemType=3"; the warehouse
            // condition is joined with " and " when both apply.
            string customCriteria = "";
            if (((Dictionary<string, string>) this.PageParms).ContainsKey("ItemType"))
            {
                customCriteria = "ItemType=" + ((Dictionary<string, string>) this.PageParms)["ItemType"];
            }
            if (this.excludeStockingWarehouse)
            {
                if (customCriteria != "")
                {
                    customCriteria = customCriteria + " and ";
                }
                customCriteria = customCriteria + "WarehouseNCodeName not like '%备料%'";
            }
            // With no extra criteria, the prompt parameters are left as the base set them.
            if (customCriteria == "")
            {
                return;
            }
            if (!((Dictionary<string, string>) args.PageParms).ContainsKey("CustomCriteria"))
            {
                ((Dictionary<string, string>) args.PageParms).Add("CustomCriteria", customCriteria);
                return;
            }
            Dictionary<string, string> pageParms = (Dictionary<string, string>) args.PageParms;
            // Appends to existing criteria, adding " and " only when the existing text is not
            // empty. For example, "A=1" plus "ItemType=3" gives "A=1 and ItemType=3", and an empty
            // existing value gives "ItemType=3".
            pageParms["CustomCriteria"] = string.Concat(pageParms["CustomCriteria"], (((Dictionary<string, string>) args.PageParms)["CustomCriteria"] == "") ? "" : " and ", customCriteria);
        }
    }
}
