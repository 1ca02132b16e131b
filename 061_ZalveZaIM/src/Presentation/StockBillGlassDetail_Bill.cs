/*
 * Adds glass-specific behaviour to a stock bill detail page built on StockBillDetail_Bill: it
 * narrows the filter for source-bill prompt pages, checks operation permissions before the
 * approve, unapprove, cancel, complete and uncomplete actions, and handles custom actions.
 * BeforePerformAction and CustomAction share a StockBillDetailGlass_Result that is cached on first
 * use from the first child presentation, and CustomAction also caches the page's field adapter.
 * Permission codes are chosen from the first child's page title and, for the outbound title, from
 * its OperationBizObjID, while log entries are chosen from m_sBizObjID. CustomAction also opens
 * dialog pages for the stock ledger and for a new production bill built from the selected lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IM.Adapter;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// Each override calls its base implementation first and then adds its own checks or handling,
    /// so the base page behaviour still runs for every action.
    /// </summary>
    public class StockBillGlassDetail_Bill : StockBillDetail_Bill
    {
        /// <summary>
        /// Grid result of the first child presentation, cached on first use by either action hook;
        /// stays null if that child's AdapterResult is not a StockBillDetailGlass_Result.
        /// </summary>
        private StockBillDetailGlass_Result m_StockBillResult = null;
        /// <summary>
        /// Header field adapter, cached in CustomAction and read for the StockBillName editor value
        /// when a log message is built.
        /// </summary>
        private StockBillDetailGlass_Field m_StockBillField = null;
        /// <summary>
        /// Bill type code compared against fixed strings in CustomAction; when it matches none of
        /// them, no log entry is written for that action.
        /// </summary>
        private string m_sBizObjID = null;

        /// <summary>
        /// All construction is left to the base page; the cached fields fill in later, when an
        /// action first runs.
        /// </summary>
        public StockBillGlassDetail_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region 源页面过滤显示参数

        /// <summary>
        /// Appends a condition to the prompt page's _SourceBillFilter, and keeps any filter the
        /// caller already passed in.
        /// </summary>
        protected override void OnRefSourcePageParmsNeed(PromptParmsNeedArgs e)
        {
            // Base parameters are set first, so a _SourceBillFilter added by the base is kept and
            // extended below, not replaced.
            base.OnRefSourcePageParmsNeed(e);

            // sLog holds the extra condition for this prompt type; it stays empty for prompt types
            // other than the two matched below.
            string sLog = "";
            string saSouceBillFilter = "";

            // Only these two prompt page types get a condition; any other type leaves sLog empty.
            if (e.PromptPageType == 39006)
            {
                sLog = "PurchaseBillType = 2";
            }
            else if (e.PromptPageType == 38018)
            {
                sLog = "ItemType = 2";
            }

            // A missing key is always added, even when sLog is empty, so later code can count on
            // _SourceBillFilter being present.
            if (!e.PageParms.ContainsKey("_SourceBillFilter"))
            {
                // For an unmatched prompt type this stores an empty filter.
                e.PageParms.Add("_SourceBillFilter", sLog);
            }
            else if (sLog != "")
            {
                // TrimEnd with an empty char array removes trailing white-space, so a value like
                // "Status = 1 " does not leave a double space before the joining word.
                saSouceBillFilter = e.PageParms["_SourceBillFilter"].ToString().TrimEnd(new char[] { });//保留传进来的参数
                if (saSouceBillFilter != "")
                {
                    // The " and " joiner is added only when a filter already exists; an existing
                    // empty value yields just sLog.
                    saSouceBillFilter += " and ";
                }
                saSouceBillFilter += sLog;
                // Example for prompt type 39006 with an existing "Status = 1 ": the stored filter
                // becomes "Status = 1 and PurchaseBillType = 2". When sLog is empty, this branch
                // is skipped and the existing value is left unchanged.
                e.PageParms["_SourceBillFilter"] = saSouceBillFilter;
            }
        }
        #endregion

        /// <summary>
        /// 自定义动作前检查
        /// </summary>
        /// <param name="strAction"></param>
        /// <param name="IsCancel"></param>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // The first child must carry a StockBillDetailGlass_Result; the Approve and UnApprove
            // branches call into it below.
            if (m_StockBillResult == null)
            {
                m_StockBillResult = PresentationChildren[0].AdapterResult as StockBillDetailGlass_Result;
            }

            // The base check runs first; in the approve and unapprove branches its IsCancel value
            // is later replaced by the stock quantity check.
            base.BeforePerformAction(strAction, out IsCancel);

            // The page titles in each branch are distinct strings, so at most one permission check
            // runs; a title that matches none of them runs no check.
            if (strAction == "btnApprove")
            {
                // The first child's PageTitle tells this shared page which kind of stock bill it
                // shows, and so which permission code applies.
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApprovePurchaseInStock");//采购入库审核
                }
                if (PresentationChildren[0].PageTitle == "玻璃其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveOtherInStock");//其他入库审核
                }
                if (PresentationChildren[0].PageTitle == "玻璃出库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveOtherOutStock");//其他出库审核
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveProduceStock");
                }
                // The action is cancelled when ValidateMinusStockQty returns false; approving
                // passes true and unapproving passes false, so the same check covers both
                // directions.
                IsCancel = !m_StockBillResult.ValidateMinusStockQty(true);
            }
            else if (strAction == "UnApprove")
            {
                // Same title-to-permission pattern as approve, using the unapprove permission
                // codes.
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApprovePurchaseInStock");//采购入库弃审
                }
                if (PresentationChildren[0].PageTitle == "玻璃其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveOtherInStock");//其他入库弃审
                }
                if (PresentationChildren[0].PageTitle == "玻璃出库明细")
                {
                    // Under the outbound title, OperationBizObjID 11104 selects the sale-out
                    // permission code and any other value selects the other-out code; cancel,
                    // complete and uncomplete use the same split.
                    if (PresentationChildren[0].OperationBizObjID == 11104)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveSaleOutStock");//销售出库弃审
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveOtherOutStock");//其他出库弃审
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveProduceStock");
                }
                // Unlike Cancel, Complete and UnComplete, this branch also sets IsCancel from the
                // stock quantity check.
                IsCancel = !m_StockBillResult.ValidateMinusStockQty(false);
            }
            else if (strAction == "Cancel")
            {
                // Cancel, Complete and UnComplete only check permissions here and keep the
                // IsCancel value set by the base.
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelPurchaseInStock");//采购入库作废
                }
                if (PresentationChildren[0].PageTitle == "玻璃其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelOtherInStock");//其他入库作废
                }
                if (PresentationChildren[0].PageTitle == "玻璃出库明细")
                {
                    if (PresentationChildren[0].OperationBizObjID == 11104)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelSaleOutStock");//销售出库作废
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelOtherOutStock");//其他出库作废
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelProduceStock");
                }
            }
            else if (strAction == "Complete")
            {
                // Permission codes for completing a bill, chosen by page title as above.
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompletePurchaseInStock");//采购入库结单
                }
                if (PresentationChildren[0].PageTitle == "玻璃其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteOtherInStock");//其他入库结单
                }
                if (PresentationChildren[0].PageTitle == "玻璃出库明细")
                {
                    if (PresentationChildren[0].OperationBizObjID == 11104)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteSaleOutStock");//销售出库结单
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteOtherOutStock");//其他出库结单
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteProduceStock");//领料出库结单
                }
            }
            else if (strAction == "UnComplete")
            {
                // Permission codes for reversing a completion, chosen by page title as above.
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompletePurchaseInStock");//采购入库取消结单
                }
                if (PresentationChildren[0].PageTitle == "玻璃其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteOtherInStock");//其他入库取消结单
                }
                if (PresentationChildren[0].PageTitle == "玻璃出库明细")
                {
                    if (PresentationChildren[0].OperationBizObjID == 11104)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteSaleOutStock");//销售出库取消结单
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteOtherOutStock");//其他出库取消结单
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteProduceStock");//领料出库取消结单
                }
            }
        }

        /// <summary>
        /// Handles one action per call: every branch ends in a return, so the first matching
        /// strAction is the only one handled and later branches are not reached.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // Filled by ReadSelectedLine in the two branches that work on selected grid rows.
            List<DataRow> drs = null;
            string sComponentName = "";
            // Second SysLog argument, shared by every log call in this method.
            string sSystemLevel_Operation = "操作";
            string sStockBillName = "";

            // The base action runs before any logging or dialog below.
            base.CustomAction(strAction);

            // Same cache as in BeforePerformAction; whichever hook runs first fills it.
            if (m_StockBillResult == null)
            {
                m_StockBillResult = PresentationChildren[0].AdapterResult as StockBillDetailGlass_Result;
            }
            // Read only when a branch needs StockBillName for its log message.
            if (m_StockBillField == null)
            {
                m_StockBillField = AdapterField as StockBillDetailGlass_Field;
            }

            #region 库存台账
            // Opens the stock ledger for the one selected line's item, limited to the current year
            // and month.
            if (strAction == "StockDeskBook")
            {
                // The log entry is written before the selection is checked, so it is written even
                // when the dialog is not opened.
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_库存台账";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, "供应链仓库管理玻璃采购入库界面打开库存台账界面操作");
                }
                else if (m_sBizObjID == "10179")
                {
                    sComponentName = "供应链_仓库管理_其他入库_库存台账";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, "供应链仓库管理玻璃其他入库界面打开库存台账界面操作");
                }
                else if (m_sBizObjID == "10154")
                {
                    sComponentName = "供应链_仓库管理_生产领料_库存台账";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, "供应链仓库管理玻璃生产领料界面打开库存台账界面操作");
                }
                else if (m_sBizObjID == "10185")
                {
                    sComponentName = "供应链_仓库管理_其他出库_库存台账";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, "供应链仓库管理玻璃其他出库界面打开库存台账界面操作");
                }
                else if (m_sBizObjID == "11103")
                {
                    sComponentName = "供应链_仓库管理_销售出库_库存台账";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, "供应链仓库管理玻璃销售出库界面打开库存台账界面操作");
                }

                // The ledger needs exactly one row: zero or several selected rows show a message
                // instead of a dialog.
                drs = m_StockBillResult.ReadSelectedLine();
                if (drs.Count == 1)
                {
                    string sItemNCode = drs[0]["ItemNCode"].ToString();
                    // Year and month come from the local clock, and the month is not zero-padded;
                    // in March this gives FiscalPeriod "3".
                    string sFiscalYear = DateTime.Now.Year.ToString();
                    string sFiscalPeriod = DateTime.Now.Month.ToString();
                    // The ledger permission is checked only after a single row is confirmed, just
                    // before the dialog opens.
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_StockBook");
                    // The array starts with one value and is followed by name and value pairs;
                    // each pair of bounds (ItemNCode/ItemNCodeTO, FiscalYear/FiscalYearTO,
                    // FiscalPeriod/FiscalPeriodTO) gets the same value on both ends.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
                        "38006", "_BizObjID", "420", "ItemType", "2",
                        "ItemNCode", sItemNCode, "ItemNCodeTO", sItemNCode,
                        "FiscalYear", sFiscalYear, "FiscalYearTO", sFiscalYear,
                        "FiscalPeriod", sFiscalPeriod, "FiscalPeriodTO", sFiscalPeriod }));
                }
                else
                {
                    // Shown for both an empty selection and a selection of several rows.
                    WinFunction.ShowNormalMessage("请只选择一行数据");
                }
                // Returning here keeps the other action branches from running for this action.
                return;
            }
            #endregion

            #region 生成生产退料单
            // Opens a new production bill in add mode, with the selected lines passed in as
            // ImportItemInfo text.
            if (strAction == "btnProduceOutStock")
            {
                // Any exception from the permission check, the row reads or the dialog is passed
                // to DealWithError, not thrown to the caller.
                try
                {
                    // The add permission for production bills is checked before any row is read.
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");
                    drs = m_StockBillResult.ReadSelectedLine();
                    string sImportItemInfo = "";
                    // With no selection, sImportItemInfo stays empty and the dialog still opens,
                    // just with no imported lines.
                    if (drs != null)
                    {
                        foreach (DataRow dr in drs)
                        {
                            // Rows are joined with "\r", but only between rows, so the text has no
                            // leading or trailing separator.
                            if (sImportItemInfo != "")
                            {
                                sImportItemInfo += "\r";
                            }
                            // Each row gives seven tab-separated fields: ItemNCodeID and then
                            // ItemAttrib1 to ItemAttrib6. Two rows give
                            // "id1\ta1\t…\ta6\rid2\tb1\t…\tb6".
                            sImportItemInfo += dr["ItemNCodeID"].ToString() + "\t";
                            sImportItemInfo += dr["ItemAttrib1"].ToString() + "\t";
                            sImportItemInfo += dr["ItemAttrib2"].ToString() + "\t";
                            sImportItemInfo += dr["ItemAttrib3"].ToString() + "\t";
                            sImportItemInfo += dr["ItemAttrib4"].ToString() + "\t";
                            sImportItemInfo += dr["ItemAttrib5"].ToString() + "\t";
                            sImportItemInfo += dr["ItemAttrib6"].ToString();
                        }
                    }
                    // The new page gets _PageStatus _Add and _BizObjID 10154, plus the row text
                    // built above.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
                        "38003", "_PageStatus", "_Add", "_BizObjID", "10154", "ImportItemInfo", sImportItemInfo }));
                }
                catch (Exception ex)
                {
                    // DealWithError reports the failure, and the method still returns below.
                    WinFunction.DealWithError(ex);
                }
                // This return is outside the try, so it runs after both success and a handled
                // error.
                return;
            }
            #endregion

            #region 审核
            // Logs the approve action after the base has run. The permission and stock checks for
            // it are in BeforePerformAction.
            if (strAction == "btnApprove")
            {
                // StockBillName is read from the header editor before the bill type is matched. It
                // is passed to string.Format, but the format texts have no placeholder for it.
                sStockBillName = m_StockBillField.GetEditorValue("StockBillName").ToString();
                // The same five bill type codes, and the same order, are used in every logging
                // branch below. Only the component name and message text change.
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_审核";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面审核按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10179")
                {
                    sComponentName = "供应链_仓库管理_其他入库_审核";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他入库界面审核按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10154")
                {
                    sComponentName = "供应链_仓库管理_生产领料_审核";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃生产领料界面审核按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10185")
                {
                    sComponentName = "供应链_仓库管理_其他出库_审核";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他出库界面审核按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "11103")
                {
                    sComponentName = "供应链_仓库管理_销售出库_审核";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃销售出库界面审核按钮操作", sStockBillName));
                }
                // Each logging branch returns so that no later branch also logs the same action.
                return;
            }
            #endregion

            #region 重置
            // Logs the reset action using the same bill type matching as approve.
            if (strAction == "Reset")
            {
                sStockBillName = m_StockBillField.GetEditorValue("StockBillName").ToString();
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_重置";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面重置按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10179")
                {
                    sComponentName = "供应链_仓库管理_其他入库_重置";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他入库界面重置按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10154")
                {
                    sComponentName = "供应链_仓库管理_生产领料_重置";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃生产领料界面重置按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10185")
                {
                    sComponentName = "供应链_仓库管理_其他出库_重置";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他出库界面重置按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "11103")
                {
                    sComponentName = "供应链_仓库管理_销售出库_重置";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃销售出库界面重置按钮操作", sStockBillName));
                }
                return;
            }
            #endregion

            #region 删除
            // Logs the delete action using the same bill type matching.
            if (strAction == "Delete")
            {
                sStockBillName = m_StockBillField.GetEditorValue("StockBillName").ToString();
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_删除";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面删除按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10179")
                {
                    sComponentName = "供应链_仓库管理_其他入库_删除";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他入库界面删除按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10154")
                {
                    sComponentName = "供应链_仓库管理_生产领料_删除";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃生产领料界面删除按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10185")
                {
                    sComponentName = "供应链_仓库管理_其他出库_删除";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他出库界面删除按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "11103")
                {
                    sComponentName = "供应链_仓库管理_销售出库_删除";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃销售出库界面删除按钮操作", sStockBillName));
                }
                return;
            }
            #endregion

            #region 结单
            // Logs completion. The permission check for it ran in BeforePerformAction.
            if (strAction == "Complete")
            {
                sStockBillName = m_StockBillField.GetEditorValue("StockBillName").ToString();
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_结单";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面结单按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10179")
                {
                    sComponentName = "供应链_仓库管理_其他入库_结单";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他入库界面结单按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10154")
                {
                    sComponentName = "供应链_仓库管理_生产领料_结单";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃生产领料界面结单按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10185")
                {
                    sComponentName = "供应链_仓库管理_其他出库_结单";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他出库界面结单按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "11103")
                {
                    sComponentName = "供应链_仓库管理_销售出库_结单";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃销售出库界面结单按钮操作", sStockBillName));
                }
                return;
            }
            #endregion

            #region 添加
            // Logs entering add mode. Unlike the other branches it does not read StockBillName, so
            // sStockBillName stays "".
            if (strAction == "EnterAdd")
            {
                // The same bill type codes as the other logging branches.
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_添加";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面添加按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10179")
                {
                    sComponentName = "供应链_仓库管理_其他入库_添加";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他入库界面添加按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10154")
                {
                    sComponentName = "供应链_仓库管理_生产领料_添加";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃生产领料界面添加按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10185")
                {
                    sComponentName = "供应链_仓库管理_其他出库_添加";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他出库界面添加按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "11103")
                {
                    sComponentName = "供应链_仓库管理_销售出库_添加";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃销售出库界面添加按钮操作", sStockBillName));
                }
                return;
            }
            #endregion

            #region 作废
            // Logs the cancel action. Its permission check ran in BeforePerformAction.
            if (strAction == "Cancel")
            {
                sStockBillName = m_StockBillField.GetEditorValue("StockBillName").ToString();
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_作废";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面作废按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10179")
                {
                    sComponentName = "供应链_仓库管理_其他入库_作废";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他入库界面作废按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10154")
                {
                    sComponentName = "供应链_仓库管理_生产领料_作废";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃生产领料界面作废按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10185")
                {
                    sComponentName = "供应链_仓库管理_其他出库_作废";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他出库界面作废按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "11103")
                {
                    sComponentName = "供应链_仓库管理_销售出库_作废";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃销售出库界面作废按钮操作", sStockBillName));
                }
                return;
            }
            #endregion

            #region 保存
            // AddSubmit and EditSubmit share one branch, so a new bill and an edited bill are
            // logged the same way.
            if (strAction == "AddSubmit" || strAction == "EditSubmit")
            {
                sStockBillName = m_StockBillField.GetEditorValue("StockBillName").ToString();
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_保存";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面保存按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10179")
                {
                    sComponentName = "供应链_仓库管理_其他入库_保存";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他入库界面保存按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10154")
                {
                    sComponentName = "供应链_仓库管理_生产领料_保存";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃生产领料界面保存按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "10185")
                {
                    sComponentName = "供应链_仓库管理_其他出库_保存";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃其他出库界面保存按钮操作", sStockBillName));
                }
                else if (m_sBizObjID == "11103")
                {
                    sComponentName = "供应链_仓库管理_销售出库_保存";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃销售出库界面保存按钮操作", sStockBillName));
                }
                return;
            }
            #endregion

            #region 单价
            // Saving the price is logged only for bill type 10150. Other types reach the return
            // without a log entry.
            if (strAction == "btnSavePrice")
            {
                sStockBillName = m_StockBillField.GetEditorValue("StockBillName").ToString();
                // The only bill type that writes a log entry for the price actions.
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_保存单价";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面保存单价按钮操作", sStockBillName));
                }
                return;
            }
            // The last branch has no return of its own. It is the end of the method, and an action
            // that matches no branch simply falls through here after the base call.
            if (strAction == "btnApprovePrice")
            {
                sStockBillName = m_StockBillField.GetEditorValue("StockBillName").ToString();
                // Confirming the price is also logged only for bill type 10150.
                if (m_sBizObjID == "10150")
                {
                    sComponentName = "供应链_仓库管理_采购入库_确认单价";
                    CommonHelper.SysLog("仓库管理", sSystemLevel_Operation, sComponentName, string.Format("供应链仓库管理玻璃采购入库界面确认单价按钮操作", sStockBillName));
                }
            }
            #endregion
        }
    }
}
