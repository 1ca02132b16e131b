/*
 * Handles the custom actions of an order bill form. Header values come from an
 * SMInvoiceDetailDoor_Field presentation, and the order lines sit in the grid of the first child
 * presentation. CustomAction caches the field and button presentations, lets the base class handle
 * the action first, resets the shared log fields, and reads configuration, the header key and the
 * selected grid lines. It then branches on the exact action string. Branches record a log entry,
 * open another bill or batch-calculation window through FormList, run a numbered server procedure
 * through ExecuteSP_ByUIBase, or reprice every grid line in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.WP;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.DoorDesign;
using ZalveZa.IAdapter;
using ZalveZa.AppShop;
using System.Windows.Forms;
using ZalveZa.SLDBAction;
using ZalveZa.ConfigData;
using Application = System.Windows.Forms.Application;
using ZalveZa.AppConfig;
using CYSAREX.DWPUB.Contants;
using ZalveZa.PERef;
namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetailDoor_Bill : PresentationEditPerm
    {
        /// <summary>
        /// Passes the page parameters and the control collection to the base presentation
        /// unchanged. All of this class's behaviour is reached through CustomAction.
        /// </summary>
        public SMInvoiceDetailDoor_Bill(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Dispatches on strAction through one if/else chain with exact, case-sensitive
        /// comparisons. An action that matches no branch still gets base handling and the common
        /// setup below. The setup indexes PresentationChildren[0] for every action, so the line
        /// grid must be present even for actions that never touch it.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // Both result holders start as null. ExecuteSP_ByUIBase fills them by ref, and
            // ExecuteProgress.Execute fills them by out. A branch that reads them after a call
            // must still check what came back.
            DataView resultView = null;
            DataSet resultSet = null;
            string invoiceNoStr;

            // The field presentation is looked up once and cached. Because the cast uses "as", a
            // presentation of another type leaves fieldPage null, and the lookup is tried again on
            // the next action.
            if (fieldPage == null)
                fieldPage = PageUtil.GetPresentation(this) as SMInvoiceDetailDoor_Field;
            if (buttonPage == null)
                buttonPage = this.GetButtonPresentation() as SMInvoiceDetailDoor_Button;

            // Base handling runs before any branch below. The branches therefore see state after
            // base processing, for example SubmitFlag in the submit branches.
            base.CustomAction(strAction);

            // The shared name, customer and line-ID strings are cleared on every call. Branches
            // that append to them, such as DeleteMeterial, then start from empty text and do not
            // carry over values from an earlier action.
            customBrandStr = "";
            customerNCodeID = "";
            invoiceName = "";
            invoiceDetailIDStr = "";
            invoiceNoStr = "";
            // approveOption starts at 0 before the configuration lookup. Only the two approval
            // branches read it, and there 0 selects the full approval in one step.
            long approveOption = 0;
            ZalveZa.AppConfig.Settings.GetConfigValue("TSApproveOption", ref approveOption);
            // TryParse leaves headInvoiceNo at 0 when PKeyValue is empty or not numeric. The two
            // calculate branches treat that 0 as a header that has not been saved yet.
            long headInvoiceNo = 0;
            long.TryParse(this.PKeyValue, out headInvoiceNo);
            List<DataRow> selectedRows = ((IAdapterResult)PageUtil.GetPresentation(this.PresentationChildren[0])).ReadSelectedLine();
            // Clone copies only the grid table's columns, not its rows. ImportRow can then copy
            // selected lines into importTable with a matching schema, and the table starts empty
            // on every call.
            DataTable importTable = ((IAdapterResult)PageUtil.GetPresentation(this.PresentationChildren[0])).GridDataView.Table.Clone();
            // Page data can override the module name written to the log. Several branches append a
            // suffix to this local before passing it on.
            string moduleLog = this.ThisPageData.ContainsKey("_ModuleLog") ? this.ThisPageData["_ModuleLog"] : "订单流程_订单接单";
            string operationLog = "";
            string logDesc = "";
            string logParams = "";

            // After a successful edit submit, only the line grid is refreshed and the method
            // stops. When SubmitFlag is false, nothing else happens for this action.
            if (strAction == "EditSubmit")
            {
                if (this.SubmitFlag)
                {
                    PageUtil.RefreshPresentation(this.PresentationChildren[0]);
                    return;
                }
            }
            else if (strAction == "AddSubmit")
            {
                // Handled the same way as EditSubmit: refresh the line grid only when SubmitFlag
                // is set.
                if (this.SubmitFlag)
                {
                    PageUtil.RefreshPresentation(this.PresentationChildren[0]);
                    return;
                }
            }
            else if (strAction == "Delete")
            {
                // A non-zero SMInvoiceDeleteType selects the recycle-bin path. That path returns
                // whether the user answers Yes or No, so the plain delete prompt below is never
                // shown in that mode.
                long deleteType = 0;
                ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDeleteType", ref deleteType);
                if (deleteType != 0)
                {
                    if (MessageBox.Show("确认将该订单放入回收站？", "操作", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Header name and customer are stored in the shared fields before
                        // btnCancel is fired, so they hold the current header values during that
                        // action.
                        invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                        customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                        moduleLog = moduleLog + "_整单删除";
                        this.FireAction("btnCancel");
                    }
                    return;
                }
                // With SMInvoiceDeleteType 0, a Yes answer fires DeleteBill. A No answer falls
                // through to the end of the method with no further work.
                if (MessageBox.Show("确认删除该订单？", "操作", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.FireAction("DeleteBill");
                    return;
                }
            }
            else if (strAction == "NavigatePrevious")
            {
                // This branch only records a log entry. The same goes for NavigateNext,
                // NavigateFirst, EnterAdd and Reset, which differ only in the function suffix and
                // the description text. Field values are read after base.CustomAction has run.
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                logModule = "订单流程";
                logOperation = "操作";
                logFunction = "订单流程_订单接单_新增订单_上张";
                logDescription = string.Format("订单流程订单接单界面中【订单编号】为{0},【客户名称】为{1}的新增订单上张", invoiceName, customerNCodeID);
                this.CustomRecordLog(logModule, logOperation, logFunction, logDescription);
            }
            else if (strAction == "NavigateNext")
            {
                // Same logging pattern as NavigatePrevious, with the "next" function suffix.
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                logModule = "订单流程";
                logOperation = "操作";
                logFunction = "订单流程_订单接单_新增订单_下张";
                logDescription = string.Format("订单流程订单接单界面中【订单编号】为{0},【客户名称】为{1}的新增订单下张", invoiceName, customerNCodeID);
                this.CustomRecordLog(logModule, logOperation, logFunction, logDescription);
            }
            else if (strAction == "NavigateFirst")
            {
                // Same logging pattern as NavigatePrevious, with the "first" function suffix.
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                logModule = "订单流程";
                logOperation = "操作";
                logFunction = "订单流程_订单接单_新增订单_首张";
                logDescription = string.Format("订单流程订单接单界面中【订单编号】为{0},【客户名称】为{1}的新增订单首张", invoiceName, customerNCodeID);
                this.CustomRecordLog(logModule, logOperation, logFunction, logDescription);
            }
            else if (strAction == "EnterAdd")
            {
                // Same logging pattern as NavigatePrevious, with the "add" function suffix.
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                logModule = "订单流程";
                logOperation = "操作";
                logFunction = "订单流程_订单接单_新增订单_添加";
                logDescription = string.Format("订单流程订单接单界面中【订单编号】为{0},【客户名称】为{1}的新增订单添加", invoiceName, customerNCodeID);
                this.CustomRecordLog(logModule, logOperation, logFunction, logDescription);
            }
            else if (strAction == "Reset")
            {
                // Same logging pattern as NavigatePrevious, with the "reset" function suffix.
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                logModule = "订单流程";
                logOperation = "操作";
                logFunction = "订单流程_订单接单_新增订单_重置";
                logDescription = string.Format("订单流程订单接单界面中【订单编号】为{0},【客户名称】为{1}的新增订单重置", invoiceName, customerNCodeID);
                this.CustomRecordLog(logModule, logOperation, logFunction, logDescription);
            }
            else if (strAction == "btnReveiceAmount")
            {
                // Opens a receipt bill pre-filled from the order's outstanding amount. The order
                // must have a row in query view 1000500; otherwise the action ends without any
                // message.
                long customerID = 0;
                decimal shouldReceiveAmount = 0;
                decimal refundAmount = 0;
                invoiceNoStr = ((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("InvoiceNo").ToString();
                long invoiceNoFilter;
                // A non-numeric invoice number parses to 0. The filter then becomes "InvoiceNo =
                // 0".
                long.TryParse(invoiceNoStr, out invoiceNoFilter);
                DataTable receiveSource = this.QueryView(1000500, "InvoiceNo = " + invoiceNoFilter.ToString()).ToTable();
                if (receiveSource.Rows.Count <= 0)
                    return;
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                moduleLog = moduleLog + "_收款";
                DataRow sourceRow = receiveSource.Rows[0];
                // DBNull becomes customer 0, and that 0 is passed on as the CustomerNCodeID
                // parameter of the receipt bill.
                customerID = sourceRow["CustomerNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(sourceRow["CustomerNCodeID"]);
                // DBNull.ToString() returns an empty string, so both a null and a blank
                // outstanding amount become 0 here.
                shouldReceiveAmount = sourceRow["UnOriginalGenReceivedAmount"].ToString().Trim() != "" ? Convert.ToDecimal(sourceRow["UnOriginalGenReceivedAmount"]) : 0;
                if (shouldReceiveAmount < 0)
                {
                    refundAmount = -shouldReceiveAmount;
                    shouldReceiveAmount = 0;
                }
                // A negative amount is moved to the refund, so it is not counted twice.
                // Example: with -50 outstanding, refund is 50 and the receive amount is 0 - 50 =
                // -50. For a positive 80 the refund is 0 and the receive amount is 80.
                decimal currencyReceiveAmount = shouldReceiveAmount - refundAmount;

                // receiveTable is created on first use and kept. Each column is added only if
                // missing, so repeated receipts reuse the same table without duplicate-column
                // errors.
                if (receiveTable == null)
                    receiveTable = new DataTable();
                if (!receiveTable.Columns.Contains("ReceiveDetailType"))
                    receiveTable.Columns.Add("ReceiveDetailType", typeof(int));
                if (!receiveTable.Columns.Contains("InvoiceNo"))
                    receiveTable.Columns.Add("InvoiceNo", typeof(long));
                if (!receiveTable.Columns.Contains("InvoiceName"))
                    receiveTable.Columns.Add("InvoiceName", typeof(string));
                if (!receiveTable.Columns.Contains("BillDate"))
                    receiveTable.Columns.Add("BillDate", typeof(DateTime));
                if (!receiveTable.Columns.Contains("OriginalInvoiceAmount"))
                    receiveTable.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                if (!receiveTable.Columns.Contains("OriginalDetailReceivedAmount"))
                    receiveTable.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                if (!receiveTable.Columns.Contains("OriginalUnReceivedAmount"))
                    receiveTable.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                if (!receiveTable.Columns.Contains("OriginalRealReceiveAmount"))
                    receiveTable.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                if (!receiveTable.Columns.Contains("OtherReceiveNo"))
                    receiveTable.Columns.Add("OtherReceiveNo", typeof(long));
                // Earlier rows are removed so the table always holds exactly one row, for this
                // order.
                receiveTable.Rows.Clear();

                DataRow receiveRow = receiveTable.NewRow();
                receiveRow["ReceiveDetailType"] = 1;
                receiveRow["InvoiceNo"] = sourceRow["InvoiceNo"];
                receiveRow["InvoiceName"] = sourceRow["InvoiceName"];
                receiveRow["BillDate"] = sourceRow["BillDate"];
                receiveRow["OriginalInvoiceAmount"] = sourceRow["OriginalInvoiceAmount"];
                // The (object) cast lets the two branches of the conditional share a type. A blank
                // received amount is stored as 0 instead of being copied from the source.
                receiveRow["OriginalDetailReceivedAmount"] = sourceRow["OriginalGenReceivedAmount"].ToString().Trim() == "" ? (object)0 : sourceRow["OriginalGenReceivedAmount"];
                // The unreceived amount and the amount to receive now are both set to the full
                // outstanding balance, so the receipt starts out covering the whole balance.
                receiveRow["OriginalUnReceivedAmount"] = sourceRow["UnOriginalGenReceivedAmount"];
                receiveRow["OriginalRealReceiveAmount"] = sourceRow["UnOriginalGenReceivedAmount"];
                receiveTable.Rows.Add(receiveRow);
                // AcceptChanges marks the prepared row as unchanged rather than added.
                receiveTable.AcceptChanges();

                string receivePageID = "30009";
                string bizObjID = "10010";
                // When App_AdvanceGathering is granted, a different receipt page and business
                // object ID are used instead of the default pair.
                if (ApplicationPermission.App_AdvanceGathering)
                {
                    receivePageID = "30024";
                    bizObjID = "10102";
                }
                // CreateBill takes the page ID first, followed by alternating parameter names and
                // values. The three amounts are passed as text: should-receive, refund and their
                // difference from above.
                object receiveBill = PageUtil.CreateBill(new string[] { receivePageID, "_BizObjID", bizObjID, "_ModuleLog", moduleLog, "CustomerNCodeID", customerID.ToString(), "IsFromReceive", "1", "OriginalShouldReceiveAmount", shouldReceiveAmount.ToString().Trim(), "OriginalRefundAmount", refundAmount.ToString().Trim(), "OriginalCurrencyReceiveAmount", currencyReceiveAmount.ToString().Trim(), "_PageStatus", "_Add" });
                ((UIBill)receiveBill).UIReady += new UIReadyEventHandler(this.ReceiveBill_UIReady);
                this.FormList.Add(receiveBill);
                return;
            }
            else if (strAction == "btnShowReceive")
            {
                invoiceNoStr = ((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("InvoiceNo").ToString();
                // With an empty invoice number, no receipt list is opened and the action falls
                // through to the end.
                if (invoiceNoStr != "")
                {
                    this.FormList.Add(PageUtil.CreateBill(new string[] { "30015", "_BizObjID", "10010", "InvoiceNostr", invoiceNoStr }));
                    return;
                }
            }
            else if (strAction == "SendSMS")
            {
                invoiceNoStr = ((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("InvoiceNo").ToString();
                // The SMS page receives the invoice number as text, even when it is empty.
                // InitBill is called before the page is added to FormList, which is the same order
                // used for the other pages opened with InitBill.
                object smsPage = PageUtil.CreateBill(new string[] { "31020", "InvoiceNo", invoiceNoStr });
                PageUtil.InitBill(smsPage);
                this.FormList.Add(smsPage);
                return;
            }
            else if (strAction == "VersionDone")
            {
                invoiceNoStr = ((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("InvoiceNo").ToString();
                long invoiceNoFilter;
                long.TryParse(invoiceNoStr, out invoiceNoFilter);
                // Only lines that are not special and are flagged for automatic calculation on
                // approval are selected.
                DataView autoCalculateView = this.QueryView(80400, "InvoiceNo = " + invoiceNoFilter.ToString() + " and IsSpecial=0 and ApproveAutoCalculate=1");
                List<DataRow> autoCalculateRows = new List<DataRow>();
                // Each DataRowView is unwrapped to its DataRow, because SMBatchCalculate takes a
                // list of rows.
                foreach (DataRowView rowView in autoCalculateView)
                {
                    autoCalculateRows.Add(rowView.Row);
                }
                // With no matching lines, the action ends without opening anything.
                if (autoCalculateRows.Count > 0)
                {
                    this.FormList.Add(new SMBatchCalculate(autoCalculateRows, true, 271505));
                    return;
                }
            }
            else if (strAction == "btnProductionQty")
            {
                try
                {
                    moduleLog = moduleLog + "_可生产数量";
                    // The module log is appended to the URL query string as it is. Any exception
                    // from building the page goes to ExceptionProcess instead of propagating.
                    this.FormList.Add(PageUtil.CreateBillByUrl("31036?_BizObjID=11122&IsReadOnly=1&_ModuleLog=" + moduleLog));
                }
                catch (Exception ex)
                {
                    ExceptionProcess(ex);
                }
            }
            else if (strAction == "CopyInvoiceHeader")//复制头文件
            {
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                operationLog = this.OperationLogName + "_整单复制";
                logDesc = string.Format("订单流程订单接单界面中【订单编号】为{0}的新增订单整单复制", invoiceName);
                // logParams joins "_ModuleLog=…" and "_OperationLog=…" with carriage returns,
                // followed by the description. The procedure calls in this class take their log
                // text in this form.
                logParams = string.Concat(new string[] { "_ModuleLog=", moduleLog, "\r_OperationLog=", operationLog, "\r", logDesc });

                // A one-row table carries the source order number to procedure 1000008. InvoiceNo
                // and InvoiceName stay unset in that row.
                DataTable copyTable = new DataTable();
                copyTable.Columns.Add("OldInvoiceNo", typeof(long));
                copyTable.Columns.Add("InvoiceNo", typeof(long));
                copyTable.Columns.Add("InvoiceName", typeof(string));
                DataRow copyRow = copyTable.NewRow();
                invoiceNoStr = ((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("InvoiceNo").ToString();
                copyRow["OldInvoiceNo"] = invoiceNoStr;
                copyTable.Rows.Add(copyRow);
                copyTable.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.ThisForm, 0, "", logParams, false, 1000008, copyTable, ref resultView, ref resultSet);
                // The copy ends quietly if the procedure returns no table, no row, or a null new
                // order name.
                if (resultSet.Tables.Count <= 0)
                    return;
                if (resultSet.Tables[0].Rows.Count <= 0)
                    return;
                if (resultSet.Tables[0].Rows[0]["@InvoiceName"] == DBNull.Value)
                    return;
                if (MessageBox.Show("成功生成销售订单[" + resultSet.Tables[0].Rows[0]["@InvoiceName"].ToString() + "]，是否打开新生成的销售订单？", "操作", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;

                // A blank new order number after the user confirms also ends the action without
                // opening a page.
                string newInvoiceNo = resultSet.Tables[0].Rows[0]["@InvoiceNo"].ToString().Trim();
                if (newInvoiceNo == "")
                    return;
                string pKeyValueSeq = "";
                int pKeyValueSeqIndex = 0;
                if (this.ThisPageData.ContainsKey("_PKeyValueSeq"))
                    pKeyValueSeq = this.ThisPageData["_PKeyValueSeq"].ToString().Trim();
                if (this.ThisPageData.ContainsKey("_PKeyValueSeqIndex"))
                {
                    string seqIndex = this.ThisPageData["_PKeyValueSeqIndex"].ToString().Trim();
                    if (seqIndex != "")
                        pKeyValueSeqIndex = Convert.ToInt32(seqIndex);
                }
                // The new order is appended to the comma-separated key sequence, and the index is
                // set to its last position. Example: sequence "101,102" plus new 205 gives
                // "101,102,205" with index 2. An empty sequence gives "205" with index 0.
                if (pKeyValueSeq != "")
                    pKeyValueSeq = pKeyValueSeq + ",";
                pKeyValueSeq = pKeyValueSeq + newInvoiceNo;
                pKeyValueSeqIndex = pKeyValueSeq.Split(',').Length - 1;
                // Opens the copied order in edit mode with the extended key sequence, so record
                // navigation in that page includes it.
                this.FormList.Add(PageUtil.CreateBillByUrl(string.Concat(new string[] { "30002?_BizObjID=10000&_PKeyValue=", newInvoiceNo, "&_PageStatus=_Edit&_PKeyValueSeq=", pKeyValueSeq, "&_PKeyValueSeqIndex=", pKeyValueSeqIndex.ToString() })));
                return;
            }
            else if (strAction == "btnComWindow")
            {
                // With multi-step approval enabled, an order that is in approval or already
                // approved cannot get new lines from this button. The same guard is used by
                // btnMateriel, btnGlassDetail and btnGlassDetailWP.
                if (ApplicationPermission.App_MultiApprove && (fieldPage.IsInApprove || fieldPage.IsApproved))
                {
                    this.AddMessage("该订单正在审核中，本次操作被取消！");
                    return;
                }
                // The line page opens in add mode under the current order as parent. Its own key
                // and the item and BOM IDs are empty, and PreferenceBill is normalised to an
                // integer through ExchangeValueToInt64.
                object page = PageUtil.CreateBill(new string[] {
                    "30053",
                    "_PageStatus", "_Add",
                    "_ModuleLog", moduleLog,
                    "_ParentPKeyValue", fieldPage.InvoiceNo.ToString(),
                    "_PKeyValue", "",
                    "BillStatus", BillStatus.AddBill.ToString(),
                    SMConstants.ExtraParamKey, SMConstants.ExtraParamValue,
                    "MeterialDiscountRate", fieldPage.MeterialDiscountRate.ToString(),
                    "ItemNCodeID", "",
                    "BOMHeaderID", "",
                    "BOMDoorHeaderID", "",
                    "CustomerNCodeID", fieldPage.CustomerNCodeID.ToString(),
                    "PreferenceBill", this.ExchangeValueToInt64(((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("PreferenceBill")).ToString() });
                PageUtil.InitBill(page);
                this.FormList.Add(page);
                return;
            }
            else if (strAction == "btnEditDetail")
            {
                this.EditDetail();
                return;
            }
            ///订单审核审批操作
            else if (strAction == "btnAppApprove1")//审核
            {
                // With multi-approve off or TSApproveOption 0, all three flags are true. Option 2
                // passes true, true, false. Any other value, such as 1 or 3, passes true, false,
                // false.
                if (!ApplicationPermission.App_MultiApprove || approveOption == 0)
                {
                    this.ApproveBill(0, true, true, true);
                }
                else if (approveOption == 2)
                {
                    this.ApproveBill(0, true, true, false);
                }
                else
                {
                    this.ApproveBill(0, true, false, false);
                }
                return;
            }
            else if (strAction == "btnAppApprove2")//审批
            {
                // With multi-approve off or option 0, all three flags are true, the same as
                // btnAppApprove1. Option 3 passes false, true, false. Any other value, such as 1
                // or 2, passes false, true, true.
                if (!ApplicationPermission.App_MultiApprove || approveOption == 0)
                {
                    this.ApproveBill(0, true, true, true);
                }
                else if (approveOption == 3)
                {
                    this.ApproveBill(0, false, true, false);
                }
                else
                {
                    this.ApproveBill(0, false, true, true);
                }
                return;
            }
            else if (strAction == "btnAppUnApprove1")//反审核
            {
                // The second argument tells the two undo buttons apart: 1 here, 2 for
                // btnAppUnApprove2.
                this.UnApproveBill(0, 1);
                return;
            }
            else if (strAction == "btnAppUnApprove2")//反审批
            {
                this.UnApproveBill(0, 2);
                return;
            }
            else if (strAction == "btnWebUnSubmit")//web反确认
            {
                // Unlike most branches, this one has no return. It still ends the method, because
                // it is the last matched case in the chain.
                this.WebUnSubmit();
            }
            else if (strAction == "btnunSaveCalculate")
            {
                // Calculation without opening a window requires a saved header and at least one
                // selected grid line.
                if (headInvoiceNo == 0)
                {
                    MessageBox.Show("请保存单头！");
                    return;
                }
                if (selectedRows.Count <= 0)
                {
                    MessageBox.Show("请选择有效的数据行！");
                    return;
                }
                foreach (DataRow selectedRow in selectedRows)
                {
                    // DBNull.ToString() is an empty string, so lines without an InvoiceDetailID
                    // are skipped. A blank InvoiceNo on a selected line is set to the header
                    // number before the line is imported.
                    if (selectedRow["InvoiceDetailID"].ToString() == "")
                        continue;
                    if (selectedRow["InvoiceNo"].ToString() == "")
                        selectedRow["InvoiceNo"] = headInvoiceNo;
                    importTable.ImportRow(selectedRow);
                }
                // Procedure 1000031 runs through ExecuteProgress with the imported lines and
                // "CustomBrand". If every selected line was skipped, the user is told to select
                // valid lines.
                if (importTable.Rows.Count > 0)
                {
                    ZalveZa.PageCommon.ExecuteProgress.Execute(1000031, importTable, "CustomBrand", "", out resultSet, out resultView);
                    return;
                }
                MessageBox.Show("请选择有效的数据行！");
                return;
            }
            else if (strAction == "btnSaveCalculate")
            {
                if (headInvoiceNo == 0)
                {
                    MessageBox.Show("请保存单头！");
                    return;
                }
                if (selectedRows.Count <= 0)
                {
                    MessageBox.Show("请选择有效的数据行！");
                    return;
                }
                // The same filter as btnunSaveCalculate fills importTable. Here importTable is
                // only checked for rows; SMBatchCalculate receives the selectedRows list itself.
                foreach (DataRow selectedRow in selectedRows)
                {
                    if (selectedRow["InvoiceDetailID"].ToString() == "")
                        continue;
                    if (selectedRow["InvoiceNo"].ToString() == "")
                        selectedRow["InvoiceNo"] = headInvoiceNo;
                    importTable.ImportRow(selectedRow);
                }
                if (importTable.Rows.Count > 0)
                {
                    this.FormList.Add(new SMBatchCalculate(selectedRows, false, 1000030));
                    return;
                }
                MessageBox.Show("请选择有效的数据行！");
                return;
            }
            #region 订单行操作
            //模具
            else if (strAction == "btnMateriel")
            {
                if (ApplicationPermission.App_MultiApprove && (fieldPage.IsInApprove || fieldPage.IsApproved))
                {
                    this.AddMessage("该订单正在审核中，本次操作被取消！");
                    return;
                }
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                moduleLog = moduleLog + "_门订单行";
                // Opens page 30026 for a new line under this order. In addition to the common
                // parameters, it passes the customer, region and credit-level names and the order
                // name taken from the field page.
                object page = PageUtil.CreateBill(new string[] {
                    "30026",
                    "_PageStatus", "_Add",
                    "_ModuleLog", moduleLog,
                    "_ParentPKeyValue", fieldPage.InvoiceNo.ToString(),
                    "_PKeyValue", "",
                    "BillStatus", BillStatus.AddBill.ToString(),
                    SMConstants.ExtraParamKey, SMConstants.ExtraParamValue,
                    "MeterialDiscountRate", fieldPage.MeterialDiscountRate.ToString(),
                    "ItemNCodeID", "",
                    "BOMHeaderID", "",
                    "BOMDoorHeaderID", "",
                    "CustomerNCodeID", fieldPage.CustomerNCodeID.ToString(),
                    "PreferenceBill", this.ExchangeValueToInt64(((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("PreferenceBill")).ToString(),
                    "CustomerNCodeName", (string)fieldPage.CustomerNCodeName,
                    "CustomerRegionNCodeName", (string)fieldPage.CustomerRegionNCodeName,
                    "CreditLevelNCodeName", (string)fieldPage.CreditLevelNCodeName,
                    "InvoiceName", fieldPage.GetFieldValue("InvoiceName").ToString() });
                PageUtil.InitBill(page);
                this.FormList.Add(page);
                return;
            }
            //玻璃
            else if (strAction == "btnGlassDetail")
            {
                if (ApplicationPermission.App_MultiApprove && (fieldPage.IsInApprove || fieldPage.IsApproved))
                {
                    this.AddMessage("该订单正在审核中，本次操作被取消！");
                    return;
                }
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                customerNCodeID = fieldPage.GetFieldValue("CustomerNCodeID").ToString();
                moduleLog = moduleLog + "_新窗订单行";
                // Opens page 30048 for a new line with the common parameter set. This call has no
                // _ModuleLog entry.
                object page = PageUtil.CreateBill(new string[] {
                    "30048",
                    "_PageStatus", "_Add",
                    "_ParentPKeyValue", fieldPage.InvoiceNo.ToString(),
                    "_PKeyValue", "",
                    "BillStatus", BillStatus.AddBill.ToString(),
                    SMConstants.ExtraParamKey, SMConstants.ExtraParamValue,
                    "MeterialDiscountRate", fieldPage.MeterialDiscountRate.ToString(),
                    "ItemNCodeID", "",
                    "BOMHeaderID", "",
                    "BOMDoorHeaderID", "",
                    "CustomerNCodeID", fieldPage.CustomerNCodeID.ToString(),
                    "PreferenceBill", this.ExchangeValueToInt64(((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("PreferenceBill")).ToString() });
                PageUtil.InitBill(page);
                this.FormList.Add(page);
                return;
            }
            else if (strAction == "btnGlassDetailWP")
            {
                if (ApplicationPermission.App_MultiApprove && (fieldPage.IsInApprove || fieldPage.IsApproved))
                {
                    this.AddMessage("该订单正在审核中，本次操作被取消！");
                    return;
                }
                // Opens page 30058 for a new line with the common parameters, the module log and
                // the order name.
                object page = PageUtil.CreateBill(new string[] {
                    "30058",
                    "_PageStatus", "_Add",
                    "_ModuleLog", moduleLog,
                    "_ParentPKeyValue", fieldPage.InvoiceNo.ToString(),
                    "_PKeyValue", "",
                    "BillStatus", BillStatus.AddBill.ToString(),
                    SMConstants.ExtraParamKey, SMConstants.ExtraParamValue,
                    "MeterialDiscountRate", fieldPage.MeterialDiscountRate.ToString(),
                    "ItemNCodeID", "",
                    "BOMHeaderID", "",
                    "BOMDoorHeaderID", "",
                    "CustomerNCodeID", fieldPage.CustomerNCodeID.ToString(),
                    "PreferenceBill", this.ExchangeValueToInt64(((SMInvoiceDetailDoor_Field)PageUtil.GetPresentation(this)).GetFieldValue("PreferenceBill")).ToString(),
                    "InvoiceName", fieldPage.GetFieldValue("InvoiceName").ToString() });
                PageUtil.InitBill(page);
                this.FormList.Add(page);
                return;
            }
            #endregion
            #region 复制订单行
            else if (strAction == "btnCopyDetail")
            {
                // The dialog offers only Yes and No, so checking for No is enough to cancel.
                if (MessageBox.Show("是否确定复制该订单行？", "操作", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                customBrandStr = invoiceDetailIDStr = string.Empty;
                string invoiceDetailIDList = string.Empty;
                // Selected line IDs are collected twice. For the procedure, they are separated by
                // carriage returns with no trailing separator. For the log, they are followed by
                // "、". Example: IDs 11 and 12 give "11\r12" and "11、12、". Lines with a null ID are
                // skipped in both.
                foreach (DataRow sourceRow in ((IAdapterResult)PageUtil.GetPresentation(this.PresentationChildren[0])).ReadSelectedLine())
                {
                    if (sourceRow["InvoiceDetailID"] == DBNull.Value)
                        continue;
                    if (invoiceDetailIDStr != "")
                        invoiceDetailIDStr = invoiceDetailIDStr + "\r";
                    invoiceDetailIDStr = invoiceDetailIDStr + sourceRow["InvoiceDetailID"].ToString();
                    invoiceDetailIDList = invoiceDetailIDList + sourceRow["InvoiceDetailID"].ToString() + "、";
                    customBrandStr = customBrandStr + sourceRow["CustomBrand"].ToString() + "、";
                }
                operationLog = this.OperationLogName + "_复制明细行";
                logDesc = string.Format("订单流程订单接单界面中【销售单行号】为{0},【生产单号】为{1}的新增订单复制明细行", invoiceDetailIDList, customBrandStr);
                logParams = string.Concat(new string[] { "_ModuleLog=", moduleLog, "\r_OperationLog=", operationLog, "\r", logDesc });
                // When no selected line has an ID, the action ends before any procedure call.
                if (invoiceDetailIDStr == "")
                    return;

                DataTable copyTable = new DataTable();
                copyTable.Columns.Add("SourceInvoiceDetailIDStr", typeof(string));
                copyTable.Columns.Add("CustomBrand", typeof(string));
                copyTable.Columns.Add("InvoiceDetailIDStr", typeof(string));
                copyTable.Columns.Add("BOMHeaderIDStr", typeof(string));
                copyTable.Columns.Add("ItemNCodeIDStr", typeof(string));
                DataRow copyRow = copyTable.NewRow();
                copyRow["SourceInvoiceDetailIDStr"] = invoiceDetailIDStr;
                copyTable.Rows.Add(copyRow);
                copyTable.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.ThisForm, 0, "", logParams, false, 1000136, copyTable, ref resultView, ref resultSet);
                // customBrandStr held the log text built from the selection. It is cleared so that
                // only the procedure's @CustomBrand result can be shown below.
                customBrandStr = "";
                if (resultSet == null || resultSet.Tables.Count <= 0 || resultSet.Tables[0].Rows.Count <= 0)
                    return;
                // Only the first row of the first result table is read. An empty @CustomBrand ends
                // the action without a message or refresh.
                customBrandStr = resultSet.Tables[0].Rows[0]["@CustomBrand"].ToString();
                if (customBrandStr == "")
                    return;
                AddMessage("成功复制订单明细行：\n" + customBrandStr);
                PageUtil.RefreshPresentation(this.PresentationChildren[0]);
                return;
            }
            #endregion
            #region 删除订单行
            else if (strAction == "DeleteMeterial")
            {
                if (MessageBox.Show("是否确认删除订单行", "操作", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                List<DataRow> deleteRows = ((IAdapterResult)PageUtil.GetPresentation(this.PresentationChildren[0])).ReadSelectedLine();
                if (deleteRows == null || deleteRows.Count <= 0)
                {
                    this.AddMessage("请选择明细行！");
                    return;
                }
                // Only InvoiceDetailID is filled in each row; SessionID stays DBNull for procedure
                // 1000106.
                DataTable deleteTable = new DataTable();
                deleteTable.Columns.Add("InvoiceDetailID", typeof(long));
                deleteTable.Columns.Add("SessionID", typeof(long));
                foreach (DataRow drSource in deleteRows)
                {
                    // Lines without an ID are left out of deleteTable. Their CustomBrand and their
                    // empty ID text are still appended to the log strings.
                    if (drSource["InvoiceDetailID"] != DBNull.Value)
                    {
                        DataRow deleteRow = deleteTable.NewRow();
                        deleteRow["InvoiceDetailID"] = drSource["InvoiceDetailID"];
                        deleteTable.Rows.Add(deleteRow);
                    }
                    customBrandStr = customBrandStr + drSource["CustomBrand"].ToString() + "、";
                    invoiceDetailIDStr = invoiceDetailIDStr + drSource["InvoiceDetailID"].ToString() + "、";
                }
                deleteTable.AcceptChanges();
                operationLog = this.OperationLogName + "_删除订单行";
                logDesc = string.Format("订单流程订单接单界面中【销售单行号】为{0},【生产单号】为{1}的新增订单删除订单行", invoiceDetailIDStr, customBrandStr);
                logParams = string.Concat(new string[] { "_ModuleLog=", moduleLog, "\r_OperationLog=", operationLog, "\r", logDesc });
                // The procedure runs and the grid refreshes only when at least one line had an ID.
                // Otherwise the user is asked to select lines.
                if (deleteTable.Rows.Count != 0)
                {
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.ThisForm, 0, "", logParams, false, 1000106, deleteTable, ref resultView, ref resultSet);
                    PageUtil.RefreshPresentation(this.PresentationChildren[0]);
                    return;
                }
                this.AddMessage("请选择明细行！");
                return;
            }
            #endregion
            #region 整单算料
            else if (strAction == "BatchCalculate")
            {
                // When web registration is required and automatic calculation is not licensed, a
                // purchase prompt is created. If it reports expiry, it is shown modally and the
                // permission is checked again. The action stops only if the permission is still
                // missing. A prompt that does not report expiry lets the action continue.
                if (ZalveZa.AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_AutoCalculate)
                {
                    ZalveZa.PageCommon.frmBuyPrompt buyPrompt = new ZalveZa.PageCommon.frmBuyPrompt("", new List<DayOfWeek?>() { null }, ApplicationPermission.RENVATORGreen_AutoCalculate, ZalveZa.PageCommon.StartServer.eSoftWareType.Green, -30, "");
                    if (buyPrompt.mbExpire)
                    {
                        buyPrompt.ShowDialog();
                        if (!ApplicationPermission.RENVATORGreen_AutoCalculate)
                            return;
                    }
                }
                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                moduleLog = moduleLog + "_整单算料";
                List<DataRow> calculateRows = new List<DataRow>();
                // ToTable copies the rows visible in the grid's view, in view order. Each row is
                // then copied into a new row of that copy, which stays detached because NewRow
                // does not add it to the table.
                DataTable gridTable = ((IAdapterResult)PageUtil.GetPresentation(this.PresentationChildren[0])).GridDataView.ToTable();
                foreach (DataRow sourceRow in gridTable.Rows)
                {
                    DataRow newRow = gridTable.NewRow();
                    newRow.ItemArray = sourceRow.ItemArray;
                    calculateRows.Add(newRow);
                }
                // All grid lines go to SMBatchCalculate, not only the selected ones. An empty grid
                // shows a message instead.
                if (calculateRows.Count > 0)
                {
                    this.FormList.Add(new SMBatchCalculate(calculateRows, false, 271505));
                    return;
                }
                MessageBox.Show("当前单据没有数据！");
                return;
            }
            #endregion
            #region 整单自动计价
            else if (strAction == "BatchCalPrice") //批量计价
            {
                // Automatic pricing overwrites manual adjustments, so it runs only after the user
                // confirms.
                if (MessageBox.Show("自动计价将重置当前加减价、平方价、材料打折和整套门折扣，是否继续？", "操作", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;

                invoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
                operationLog = this.OperationLogName + "_整单计价";
                logDesc = string.Format("订单流程订单接单界面中【订单编号】为{0}的新增订单整单计价", invoiceName);
                logParams = string.Concat(new string[] { "_ModuleLog=", moduleLog, "\r_OperationLog=", operationLog, "\r", logDesc });

                // Lines are priced in the grid view's order. Results are written through each
                // DataRowView into the grid's own table.
                DataView gridView = ((IAdapterResult)PageUtil.GetPresentation(this.PresentationChildren[0])).GridDataView;
                decimal price = 0;
                decimal qty = 0;
                // Discount values are percentages, so 100 means no discount. Example:
                // meterialDiscount 100 leaves price × qty unchanged in the bill price formula.
                decimal meterialDiscount = 100;
                decimal billPrice = 0;
                decimal addMinus = 0;
                decimal discount = 100;
                string addMinusDesc = "";
                string errorMsg = "";
                // Counted before any skip, so the line numbers in error messages are 1-based
                // positions in the view, even for lines that are skipped.
                int rowIndex = 0;

                // Input row layout for formula procedure 271510. Parameter values go in as a
                // nested DataTable in DTParmValue.
                DataTable formulaTable = new DataTable();
                formulaTable.Columns.Add("ProjectID", typeof(long));
                formulaTable.Columns.Add("ProductName", typeof(string));
                formulaTable.Columns.Add("PriceAreaQty", typeof(decimal));
                formulaTable.Columns.Add("DoorFanQty", typeof(decimal));
                formulaTable.Columns.Add("DTParmValue", typeof(DataTable));
                formulaTable.Columns.Add("DTOutBOMDoorFormula", typeof(DataTable));
                formulaTable.Columns.Add("DTOutAddPrice", typeof(DataTable));
                formulaTable.Columns.Add("PriceFormulaValue", typeof(decimal));
                formulaTable.Columns.Add("CustomerName", typeof(string));
                formulaTable.Columns.Add("CustomerRegionNCodeName", typeof(string));
                formulaTable.Columns.Add("ProductClassification", typeof(string));
                formulaTable.Columns.Add("CreditLevelNCodeName", typeof(string));
                formulaTable.Columns.Add("MeterialDiscountFormulaValue", typeof(decimal));
                formulaTable.Columns.Add("DiscountFormulaValue", typeof(decimal));
                formulaTable.Columns.Add("InvoiceDetailID", typeof(long));

                // Input row layout for program procedures 1221000 and 1221006. It carries one
                // line's BOM, series and program IDs plus a recalculation flag.
                DataTable programTable = new DataTable();
                programTable.Columns.Add("InvoiceNo", typeof(long));
                programTable.Columns.Add("InvoiceDetailID", typeof(long));
                programTable.Columns.Add("BOMHeaderID", typeof(long));
                programTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                programTable.Columns.Add("DoorComputePriceQty", typeof(decimal));  ///计价数量
                programTable.Columns.Add("DoorComputePriceMethod", typeof(int));     ///计价方式
                programTable.Columns.Add("FactorySeriesID", typeof(long));
                programTable.Columns.Add("BOMDoorStructHeaderID", typeof(long));
                programTable.Columns.Add("ProgramID", typeof(long));
                programTable.Columns.Add("IfReCal", typeof(bool));

                // The result holders are replaced with fresh objects before the loop. programView
                // and programSet are reused by ref for every program call.
                resultView = new DataView();
                resultSet = new DataSet();
                DataView programView = new DataView();
                DataSet programSet = new DataSet();

                foreach (DataRowView detail in gridView)
                {
                    rowIndex++;
                    string itemNCodeID = detail["ItemNCodeID"].ToString();
                    string programID = this.GetProgramID(itemNCodeID.ToString());
                    // Every price component is reset for each line, so values from the previous
                    // line never carry over.
                    price = 0;
                    qty = 0;
                    meterialDiscount = 100;
                    billPrice = 0;
                    addMinus = 0;
                    discount = 100;
                    addMinusDesc = "";

                    // A non-empty program ID selects program-based pricing. Otherwise the line
                    // must have a pricing project, which is evaluated through formulas.
                    if (programID != "")
                    {
                        DataRow programRow = programTable.NewRow();
                        programRow["InvoiceNo"] = detail["InvoiceNo"];
                        programRow["InvoiceDetailID"] = detail["InvoiceDetailID"];
                        programRow["BOMHeaderID"] = detail["BOMHeaderID"];
                        programRow["BOMDoorHeaderID"] = detail["BOMDoorHeaderID"];
                        programRow["DoorComputePriceQty"] = detail["DoorComputePriceQty"];
                        programRow["DoorComputePriceMethod"] = detail["DoorComputePriceMethod"];
                        programRow["FactorySeriesID"] = detail["FactorySeriesID"];
                        programRow["BOMDoorStructHeaderID"] = detail["BOMDoorStructHeaderID"];
                        programRow["ProgramID"] = programID;
                        programRow["IfReCal"] = 1;
                        // programTable is cleared first, so each call to 1221000 receives only
                        // this line.
                        programTable.Rows.Clear();
                        programTable.Rows.Add(programRow);
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.ThisForm, 0, "", logParams, false, 1221000, programTable, ref programView, ref programSet);

                        // Without a subject-type column, every subject adds price × quantity to
                        // the adjustment, and price and qty stay 0. Example: subjects 20 × 3 and 5
                        // × 2 give addMinus 70, so the bill price is 70.
                        if (!programView.Table.Columns.Contains("WPProgramSubjectType"))
                        {
                            foreach (DataRowView subject in programView)
                            {
                                addMinus = addMinus + this.ExchangeValueToDecimal(subject["SubjectPrice"].ToString()) * this.ExchangeValueToDecimal(subject["SubjectPriceQty"].ToString());
                                string subjectName = subject["WPSubjectName"].ToString();
                                // Quantity, price and amount are passed through float only to
                                // build the description text. The sum in addMinus uses the decimal
                                // values.
                                string qtyText = Convert.ToSingle(subject["SubjectPriceQty"].ToString()).ToString();
                                string priceText = Convert.ToSingle(subject["SubjectPrice"].ToString()).ToString();
                                string amountText = Convert.ToSingle(subject["SubjectAmount"].ToString()).ToString();
                                addMinusDesc = addMinusDesc + string.Format("{0}:{1}*{2}={3}；", subjectName, priceText, qtyText, amountText);
                            }
                        }
                        else
                        {
                            // With typed subjects, type "1" supplies the base price, quantity and
                            // material discount. A later type-1 subject replaces them while either
                            // price or qty is still 0. Every other subject adds its SubjectAmount,
                            // not price × quantity, to the adjustment and is passed to
                            // UpdateProgramSubject.
                            this.LoadProgramSubject(Convert.ToInt64(detail["InvoiceDetailID"]));
                            foreach (DataRowView subject in programView)
                            {
                                if (subject["WPProgramSubjectType"].ToString() == "1")
                                {
                                    if (price == 0 || qty == 0)
                                    {
                                        meterialDiscount = this.ExchangeValueToDecimal(subject["SubjectDiscount"].ToString());
                                        price = this.ExchangeValueToDecimal(subject["SubjectPrice"].ToString());
                                        qty = this.ExchangeValueToDecimal(subject["SubjectPriceQty"].ToString());
                                    }
                                    continue;
                                }
                                addMinus = addMinus + this.ExchangeValueToDecimal(subject["SubjectAmount"].ToString());
                                string subjectName = subject["WPSubjectName"].ToString();
                                string qtyText = Convert.ToSingle(subject["SubjectPriceQty"].ToString()).ToString();
                                string priceText = Convert.ToSingle(subject["SubjectPrice"].ToString()).ToString();
                                string amountText = Convert.ToSingle(subject["SubjectAmount"].ToString()).ToString();
                                addMinusDesc = addMinusDesc + string.Format("{0}:{1}*{2}={3}；", subjectName, priceText, qtyText, amountText);
                                this.UpdateProgramSubject(subject);
                            }
                            // After the subjects are processed, procedure 1221006 runs with the
                            // same single-line programTable.
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.ThisForm, 0, "", logParams, false, 1221006, programTable, ref programView, ref programSet);
                        }

                        // Bill price is price × qty × material discount% + adjustment. Example:
                        // 300 × 2.5 × 90/100 + 50 = 725. With DiscountRate 95, the discount amount
                        // is 5 × 725 / 100 = 36.25 and the total is 688.75.
                        billPrice = price * qty * meterialDiscount / 100 + addMinus;
                        detail["DoorPricePolicy"] = price;
                        detail["DoorComputePriceQty"] = qty;
                        detail["OriginalBillPrice"] = billPrice;
                        detail["DoorPriceAddMinus"] = addMinus;
                        // The program path keeps the line's existing DiscountRate. The formula
                        // path below replaces it.
                        detail["OriginalDiscountAmount"] = (100 - this.ExchangeValueToDecimal(detail["DiscountRate"].ToString())) * billPrice / 100;
                        detail["OriginalTotalAmount"] = billPrice - this.ExchangeValueToDecimal(detail["OriginalDiscountAmount"].ToString());
                        detail["DoorPriceAddMinusDesc"] = addMinusDesc;
                        detail["MeterialDiscountRate"] = meterialDiscount;
                    }
                    else
                    {
                        // A blank ProjectID counts as 0, and the line is skipped with an error
                        // naming its row. Example: a third line without a project adds "第3行：…" and
                        // is left unpriced.
                        long projectID = detail["ProjectID"].ToString() == "" ? 0 : Convert.ToInt64(detail["ProjectID"].ToString());
                        if (projectID == 0)
                        {
                            errorMsg = errorMsg + "第" + rowIndex.ToString() + "行：该产品没有设置计价方案\n";
                            continue;
                        }

                        DataTable formulaTypeTable = this.QueryView(1106000, "ProjectID=" + projectID).Table;
                        long invoiceDetailID = Convert.ToInt64(detail["InvoiceDetailID"].ToString());
                        // A type-3 formula on a line with ID 0 adds an error message, but the line
                        // is still priced below.
                        foreach (DataRow formulaTypeRow in formulaTypeTable.Rows)
                        {
                            if (Convert.ToInt32(formulaTypeRow["FormulaType"]) == 3 && invoiceDetailID == 0)
                            {
                                errorMsg = errorMsg + "第" + rowIndex.ToString() + "行：产品设置的计价方案中含有高级公式，请先保存订单再进行自动计价操作\n";
                            }
                        }

                        DataRow formulaRow = formulaTable.NewRow();
                        formulaRow["ProjectID"] = detail["ProjectID"];
                        formulaRow["ProductName"] = detail["ItemNCodeName"];
                        formulaRow["DoorFanQty"] = detail["DoorFanQty"];
                        formulaRow["CustomerName"] = detail["CustomerNCodeName"];
                        // The region name is sent empty. ProductClassification,
                        // CreditLevelNCodeName and PriceAreaQty stay unset in the formula input
                        // row.
                        formulaRow["CustomerRegionNCodeName"] = "";
                        formulaRow["InvoiceDetailID"] = detail["InvoiceDetailID"];

                        long bomHeaderID = Convert.ToInt64(detail["BOMHeaderID"].ToString());
                        long bomDoorHeaderID = Convert.ToInt64(detail["BOMDoorHeaderID"].ToString());
                        // The line's door parameters are loaded, and a BOMDoorParmValue column is
                        // added if missing. That way the stored values from view 55201 can be
                        // copied into the matching parameter rows by BOMDoorParmID.
                        DataView paramView = this.GetBOMDoorParmView(bomDoorHeaderID, bomHeaderID);
                        if (!paramView.Table.Columns.Contains("BOMDoorParmValue"))
                        {
                            paramView.Table.Columns.Add("BOMDoorParmValue", typeof(string));
                        }
                        DataView valueView = (DataView)this.QueryView(55201, "\r\nNCodeItemID,BOMDoorParmValue,IsDBTypeDiff,BOMDoorParmID", "BOMHeaderID=" + bomHeaderID);
                        for (int k = 0, count = valueView.Table.Rows.Count; k < count; k++)
                        {
                            string parmID = valueView[k]["BOMDoorParmID"].ToString();
                            // RowFilter narrows paramView to one parameter ID at a time. Only the
                            // first match receives the stored value; an ID with no match is
                            // ignored.
                            paramView.RowFilter = "BOMDoorParmID=" + parmID;
                            if (paramView.Count > 0)
                            {
                                paramView[0]["BOMDoorParmValue"] = valueView[k]["BOMDoorParmValue"];
                            }
                        }
                        formulaRow["DTParmValue"] = paramView.ToTable();
                        // formulaTable is cleared first, so each call to 271510 receives only
                        // this line. Only row 0 of the first result table is read.
                        formulaTable.Rows.Clear();
                        formulaTable.Rows.Add(formulaRow);
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.ThisForm, 0, "", logParams, false, 271510, formulaTable, ref resultView, ref resultSet);

                        // Without a result table, price stays 0 and both discounts stay 100. The
                        // bill price then equals the adjustment, which is also 0 here.
                        if (resultSet.Tables.Count > 0)
                        {
                            DataRow formulaResult = resultSet.Tables[0].Rows[0];
                            price = Convert.ToDecimal(formulaResult["@PriceFormulaValue"]);
                            meterialDiscount = Convert.ToDecimal(formulaResult["@MeterialDiscountFormulaValue"]);
                            discount = Convert.ToDecimal(formulaResult["@DiscountFormulaValue"]);
                            qty = Convert.ToDecimal(detail["DoorComputePriceQty"]);
                            // A missing or non-table @DTOutAddPrice becomes null through "as". The
                            // loop condition then runs no iterations.
                            DataTable addPriceTable = formulaResult["@DTOutAddPrice"] as DataTable;

                            for (int j = 0; addPriceTable != null && j < addPriceTable.Rows.Count; j++)
                            {
                                DataRow addPriceRow = addPriceTable.Rows[j];
                                // A null or blank condition counts as not met. Otherwise the value
                                // is read as an integer, and any non-zero value counts as met.
                                bool conditionMet = addPriceRow["ConditionFormulaTestValue"] == DBNull.Value || addPriceRow["ConditionFormulaTestValue"].ToString() == "" ? false : Convert.ToBoolean(Convert.ToInt32(addPriceRow["ConditionFormulaTestValue"]));
                                if (!conditionMet)
                                    continue;

                                string itemName = addPriceRow["AdjustPriceItemName"].ToString();
                                // A null or blank price, quantity or discount counts as 0. A blank
                                // discount therefore makes the item's amount 0.
                                decimal priceValue = addPriceRow["PriceFormulaTestValue"] == DBNull.Value || addPriceRow["PriceFormulaTestValue"].ToString() == "" ? 0 : Convert.ToDecimal(addPriceRow["PriceFormulaTestValue"]);
                                decimal numValue = addPriceRow["NumFormulaTestValue"] == DBNull.Value || addPriceRow["NumFormulaTestValue"].ToString() == "" ? 0 : Convert.ToDecimal(addPriceRow["NumFormulaTestValue"]);
                                decimal discountValue = addPriceRow["DiscountFormulaTestValue"] == DBNull.Value || addPriceRow["DiscountFormulaTestValue"].ToString() == "" ? 0 : Convert.ToDecimal(addPriceRow["DiscountFormulaTestValue"]);
                                int roundType = addPriceRow["RoundType"] == DBNull.Value || addPriceRow["RoundType"].ToString() == "" ? 0 : Convert.ToInt32(addPriceRow["RoundType"]);

                                // Raw amount is price × quantity × discount%. Example: 10 × 3.3742
                                // × 100 × 0.01 = 33.742.
                                decimal rawAmount = priceValue * numValue * discountValue * 0.01m;
                                decimal amount = 0;
                                // For 33.742, round type 0 gives 34, type 1 gives 34, type 2 gives
                                // 33.7, type 3 gives 33.8, type 4 gives 33.74 and type 5 gives
                                // 33.75. Unknown types round like type 0. Math.Round on decimal
                                // rounds halves to even by default.
                                switch (roundType)
                                {
                                    case 0:
                                        amount = Math.Round(rawAmount);
                                        break;
                                    case 1:
                                        amount = Math.Ceiling(rawAmount);
                                        break;
                                    case 2:
                                        amount = Math.Round(rawAmount, 1);
                                        break;
                                    case 3:
                                        // Ceiling to one decimal: the amount is scaled by 10,
                                        // raised, and divided back. Example: 337.42 becomes 338,
                                        // then 33.8, formatted and parsed as text.
                                        amount = Convert.ToDecimal((Math.Ceiling(rawAmount * 10) / 10).ToString("0.0"));
                                        break;
                                    case 4:
                                        amount = Math.Round(rawAmount, 2);
                                        break;
                                    case 5:
                                        // Ceiling to two decimals in the same way with a factor of
                                        // 100. Example: 3374.2 becomes 3375, then 33.75.
                                        amount = Convert.ToDecimal((Math.Ceiling(rawAmount * 100) / 100).ToString("0.00"));
                                        break;
                                    default:
                                        amount = Math.Round(rawAmount);
                                        break;
                                }
                                // Items whose rounded amount is 0 are left out of both the
                                // adjustment and the description.
                                if (amount != 0)
                                {
                                    if (addMinusDesc != "")
                                        addMinusDesc = addMinusDesc + ",";
                                    // Items are separated by commas, as "name:price×qty=amount".
                                    // The discount is shown only when it is not 100. Example: item
                                    // A with price 10, quantity 3.3742 and round type 0 gives
                                    // "A:10×3.37=34".
                                    addMinusDesc = string.Concat(new object[] { addMinusDesc, itemName, ":", priceValue, "×", Math.Round(numValue, 2), discountValue != 100 ? string.Concat("×", Math.Round(discountValue, 2), "%") : "", "=", amount });
                                    addMinus = addMinus + amount;
                                }
                            }
                        }

                        // The formula path uses the same bill price formula as the program path.
                        // The discount here is the formula's value, which is also written back to
                        // DiscountRate.
                        billPrice = price * qty * meterialDiscount / 100 + addMinus;
                        detail["DoorPricePolicy"] = price;
                        detail["MeterialDiscountRate"] = meterialDiscount;
                        detail["OriginalBillPrice"] = billPrice;
                        detail["DoorPriceAddMinus"] = addMinus;
                        detail["DiscountRate"] = discount;
                        detail["OriginalDiscountAmount"] = (100 - discount) * billPrice / 100;
                        detail["OriginalTotalAmount"] = billPrice - this.ExchangeValueToDecimal(detail["OriginalDiscountAmount"].ToString());
                        detail["DoorPriceAddMinusDesc"] = addMinusDesc;
                    }
                }
                // Errors from all lines are collected and shown once after the loop. Lines without
                // errors have already been repriced by then.
                if (errorMsg != "")
                {
                    this.AddMessage(errorMsg);
                }
                return;
            }
            #endregion
        }
    }
}
