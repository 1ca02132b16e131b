/*
 * Adds fitting-specific behaviour to a stock bill detail page on top of StockBillDetail_Bill. When
 * a source-bill prompt opens, it merges an extra filter into the "_SourceBillFilter" page
 * parameter. Before approve, unapprove, cancel, complete and uncomplete it checks a permission
 * code chosen from the first child page's title, and for approve and unapprove it runs a
 * negative-stock check that can cancel the action. After actions it writes system log entries,
 * opens a stock ledger dialog for one selected line, or opens a new bill pre-filled from the
 * selected lines. Both overrides lazily cache the first child's grid result and the page's field
 * adapter in fields they share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa;
using ZalveZa.BaseType;
using ZalveZa.IM.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.Adapter;

namespace ZalveZa.IM.Presentation
{
    public class StockBillFittingDetail_Bill : StockBillDetail_Bill
    {
        /// <summary>
        /// Grid result of the first child page, cached on the first BeforePerformAction or
        /// CustomAction call; the "as" cast gives null if the child's result is of another type.
        /// </summary>
        private StockBillDetailFitting_Result fittingResult;
        /// <summary>
        /// Field adapter of this page, cached on the first CustomAction call and read for the
        /// "StockBillName" editor value when building log entries.
        /// </summary>
        private StockBillDetailFitting_Field fittingField;
        /// <summary>
        /// The four string fields below are scratch values overwritten just before each
        /// CommonHelper.SysLog call; a value set for one action can remain until the next action
        /// sets it again.
        /// </summary>
        private string strModuleName;
        private string strOptCode;
        private string strRemark;
        private string strOptName;
        private string strBillName;
        /// <summary>
        /// Compared in CustomAction against the codes labelled in the comments there; any other
        /// value skips the log entry for that action.
        /// </summary>
        private string strActionType;

        /// <summary>
        /// Passes the page parameters and control collection straight to the base bill page; all
        /// setup happens there.
        /// </summary>
        public StockBillFittingDetail_Bill(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 上层传入查询字符串
        /// </summary>
        protected override void OnRefSourcePageParmsNeed(PromptParmsNeedArgs e)
        {
            // The base handler runs first, so the filter merge below acts on whatever
            // "_SourceBillFilter" the base left in the parameters.
            base.OnRefSourcePageParmsNeed(e);
            string Filter = ""; //配件的单据需添加此条件
            string Filters = "";
            // Only these two prompt page types get an extra clause; for any other type Filter
            // stays empty and the existing filter is only trimmed.
            if (e.PromptPageType == 39006)
            {
                Filter = "PurchaseBillType = 3";
            }
            else if (e.PromptPageType == 38018)
            {
                Filter = "ItemType = 3";
            }
            // PageParms must really be a Dictionary<string, string>, because each of these direct
            // casts throws otherwise.
            if (((Dictionary<string, string>)e.PageParms).ContainsKey("_SourceBillFilter"))
            {
                // TrimEnd(null) removes trailing whitespace. Example: "A = 1  " with Filter
                // "ItemType = 3" becomes "A = 1 and ItemType = 3".
                Filters = (((Dictionary<string, string>)e.PageParms)["_SourceBillFilter"].ToString()).TrimEnd(null);
                // " and " is added only when both sides are non-empty, which prevents a leading or
                // trailing "and" when either side is empty.
                if (Filters != "" && Filter != "") //分割传进来需用and
                {
                    Filters = Filters + " and ";
                }
                // When the key is absent, the else branch adds it, possibly with an empty string
                // when no extra clause applies.
                Filters = Filters + Filter;
                ((Dictionary<string, string>)e.PageParms)["_SourceBillFilter"] = Filters;
            }
            else
            {
                ((Dictionary<string, string>)e.PageParms).Add("_SourceBillFilter", Filter);
            }
        }

        /// <summary>
        /// 事前审查
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // The grid result is cached here as well as in CustomAction, because either method may
            // run first.
            if (fittingResult == null)
            {
                fittingResult = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult as StockBillDetailFitting_Result;
            }
            // The base check runs before the permission checks. For approve and unapprove,
            // IsCancel is later overwritten by the stock check, so a cancel set by the base does
            // not carry through in those two cases.
            base.BeforePerformAction(strAction, out IsCancel);
            switch (strAction)
            {
                case "btnApprove":                      //审核
                    // The child page's exact title picks the permission code. The checks are
                    // separate ifs, so a title matching none of the five strings performs no
                    // permission check.
                    if (this.PresentationChildren[0].PageTitle == "采购入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApprovePurchaseInStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件其他入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveOtherInStock");
                    if (this.PresentationChildren[0].PageTitle == "其他出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveSaleOutStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveOtherOutStock");
                    if (this.PresentationChildren[0].PageTitle == "生产领料明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveProduceStock");
                    // ValidateMinusStockQty is given true here and false in the unapprove branch.
                    // A false result sets IsCancel, and the approve is cancelled.
                    IsCancel = !fittingResult.ValidateMinusStockQty(true);
                    break;
                case "UnApprove":                       //反审核
                    if (this.PresentationChildren[0].PageTitle == "采购入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApprovePurchaseInStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件其他入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveOtherInStock");
                    if (this.PresentationChildren[0].PageTitle == "其他出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveSaleOutStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveOtherOutStock");
                    if (this.PresentationChildren[0].PageTitle == "生产领料明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveProduceStock");
                    // The same stock check runs with the flag false, and its result likewise
                    // decides whether the unapprove goes ahead.
                    IsCancel = !fittingResult.ValidateMinusStockQty(false);
                    break;
                // Cancel, Complete and UnComplete only check permissions. They leave IsCancel as
                // the base set it.
                case "Cancel":                          //作废
                    if (this.PresentationChildren[0].PageTitle == "采购入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelPurchaseInStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件其他入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelOtherInStock");
                    if (this.PresentationChildren[0].PageTitle == "其他出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelSaleOutStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelOtherOutStock");
                    if (this.PresentationChildren[0].PageTitle == "生产领料明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelProduceStock");
                    break;
                case "Complete":                        //完成
                    if (this.PresentationChildren[0].PageTitle == "采购入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompletePurchaseInStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件其他入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteOtherInStock");
                    if (this.PresentationChildren[0].PageTitle == "其他出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteSaleOutStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteOtherOutStock");
                    if (this.PresentationChildren[0].PageTitle == "生产领料明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteProduceStock");
                    break;
                case "UnComplete":                      //反完成
                    if (this.PresentationChildren[0].PageTitle == "采购入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompletePurchaseInStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件其他入库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteOtherInStock");
                    if (this.PresentationChildren[0].PageTitle == "其他出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteSaleOutStock");
                    if (this.PresentationChildren[0].PageTitle == "配件及辅件出库明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteOtherOutStock");
                    if (this.PresentationChildren[0].PageTitle == "生产领料明细")
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteProduceStock");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 响应单据动作
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // The base action runs first, so the logging and dialogs below follow whatever the
            // base already did for this action.
            base.CustomAction(strAction);
            // strBillName is reset on every call, so EnterAdd, which does not read the editor,
            // logs with an empty bill name instead of one left from an earlier action.
            strBillName = "";
            if (fittingResult == null)
            {
                // PresentationChildren[0] must be a PresentationQuery; the direct cast throws for
                // any other child type.
                fittingResult = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult as StockBillDetailFitting_Result;
            }
            if (fittingField == null)
            {
                fittingField = this.AdapterField as StockBillDetailFitting_Field;
            }
            switch (strAction)
            {
                case "StockDeskBook":         //库存台账
                    // The ledger is still opened when no log entry is written. blnLog only
                    // controls the SysLog call.
                    bool blnLog = true;
                    if (strActionType == "10164")    //采购入库
                    {
                        strRemark = "供应链_仓库管理_采购入库_库存台账";
                        strOptName = "供应链仓库管理配件采购入库界面打开库存台账界面操作";
                    }
                    else if (strActionType == "10181")   //其他入库
                    {
                        strRemark = "供应链_仓库管理_其他入库_库存台账";
                        strOptName = "供应链仓库管理配件其他入库界面打开库存台账界面操作";
                    }
                    else if (strActionType == "10166")   //生产领料
                    {
                        strRemark = "供应链_仓库管理_生产领料_库存台账";
                        strOptName = "供应链仓库管理配件生产领料界面打开库存台账界面操作";
                    }
                    else if (strActionType == "10187")   //其他出库
                    {
                        strRemark = "供应链_仓库管理_其他出库_库存台账";
                        strOptName = "供应链仓库管理配件其他出库界面打开库存台账界面操作";
                    }
                    else if (strActionType == "11105")   //销售出库
                    {
                        strRemark = "供应链_仓库管理_销售出库_库存台账";
                        strOptName = "供应链仓库管理配件销售出库界面打开库存台账界面操作";
                    }
                    else
                    {
                        blnLog = false;
                    }
                    if (blnLog)
                    {
                        strModuleName = "仓库管理";
                        strOptCode = "操作";
                        CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    }
                    // The cached result is cast to AdapterResultGrid to read the rows the user has
                    // selected in the grid.
                    List<DataRow> drsMaster = ((AdapterResultGrid)fittingResult).ReadSelectedLine();
                    // Exactly one selected row is required. Zero or several rows show the message
                    // instead of opening the ledger.
                    if (drsMaster.Count == 1)
                    {
                        // The item code is passed as both the lower and upper bound of the ledger
                        // range, and the current year and month likewise. The ledger opens
                        // narrowed to that one item in the current period.
                        string strItemNCode = drsMaster[0]["ItemNCode"].ToString();
                        string strYear = DateTime.Now.Year.ToString();    //年份
                        string strMonth = DateTime.Now.Month.ToString();  //月份
                        int intDeskBookType = 38006;
                        // The first array element is the page type. The rest are alternating
                        // parameter name and value pairs, which is why each name is followed
                        // directly by its value.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { intDeskBookType.ToString(), "_BizObjID", "420", "ItemType", "3", "ItemNCode", strItemNCode, "ItemNCodeTO", strItemNCode, "FiscalYear", strYear, "FiscalYearTO", strYear, "FiscalPeriod", strMonth, "FiscalPeriodTO", strMonth }));
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("请只选择一行数据");
                    }
                    break;
                case "btnProduceOutStock":          //转生产出库单
                    try
                    {
                        // The permission check sits inside the try, so whatever it raises reaches
                        // DealWithError as well, along with failures from building the list and
                        // opening the page.
                        ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");
                        List<DataRow> drsMater = ((AdapterResultGrid)fittingResult).ReadSelectedLine();
                        // Rows are joined with "\r" and fields with "\t". Two selected rows give
                        // "id1\ta1\t...\ta6\rid2\tb1\t...\tb6", with no separator after the last
                        // field or row.
                        string strIDs = "";
                        // When ReadSelectedLine returns null or no rows, strIDs stays empty and
                        // the add page still opens with an empty "ImportItemInfo".
                        if (drsMater != null)
                        {
                            foreach (DataRow drMater in drsMater)
                            {
                                if (strIDs != "")
                                {
                                    strIDs = strIDs + "\r";
                                }
                                strIDs += drMater["ItemNCodeID"].ToString() + "\t";  //\t 制表位
                                strIDs += drMater["ItemAttrib1"].ToString() + "\t";
                                strIDs += drMater["ItemAttrib2"].ToString() + "\t";
                                strIDs += drMater["ItemAttrib3"].ToString() + "\t";
                                strIDs += drMater["ItemAttrib4"].ToString() + "\t";
                                strIDs += drMater["ItemAttrib5"].ToString() + "\t";
                                strIDs += drMater["ItemAttrib6"].ToString();
                            }
                        }
                        string strOrganID = "10166";
                        int strBillType = 38005;
                        string strBillTypeString = strBillType.ToString();
                        // The dialog opens in add mode ("_PageStatus" "_Add"). The packed item
                        // list is passed as "ImportItemInfo" for the new bill.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { strBillTypeString, "_PageStatus", "_Add", "_BizObjID", strOrganID, "ImportItemInfo", strIDs }));
                    }
                    catch (System.Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                    break;
                case "btnApprove":                  //审核
                    // The bill name is read before the action-type test, so the editor is read
                    // even when no log entry follows.
                    strBillName = fittingField.GetEditorValue("StockBillName").ToString();
                    if (strActionType == "10164")    //采购入库
                        strRemark = "供应链_仓库管理_采购入库_审核";
                    else if (strActionType == "10181")   //其他入库
                        strRemark = "供应链_仓库管理_其他入库_审核";
                    else if (strActionType == "10166")   //生产领料
                        strRemark = "供应链_仓库管理_生产领料_审核";
                    else if (strActionType == "10187")   //其他出库
                        strRemark = "供应链_仓库管理_其他出库_审核";
                    else if (strActionType == "11105")   //销售出库
                        strRemark = "供应链_仓库管理_销售出库_审核";
                    else
                        break;
                    // These log entries share the module name and operation code. Only strRemark
                    // differs per action type and action.
                    strModuleName = "仓库管理";
                    strOptCode = "操作";
                    strOptName = string.Format("", strBillName);
                    CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    break;
                case "Reset":                       //重置
                    // Reset, Delete, Complete, Cancel and the two submit actions follow the same
                    // pattern as approve. Each reads the bill name, picks a remark by action type,
                    // and logs only when a type matched.
                    strBillName = fittingField.GetEditorValue("StockBillName").ToString();
                    if (strActionType == "10164")    //采购入库
                        strRemark = "供应链_仓库管理_采购入库_重置";
                    else if (strActionType == "10181")   //其他入库
                        strRemark = "供应链_仓库管理_其他入库_重置";
                    else if (strActionType == "10166")   //生产领料
                        strRemark = "供应链_仓库管理_生产领料_重置";
                    else if (strActionType == "10187")   //其他出库
                        strRemark = "供应链_仓库管理_其他出库_重置";
                    else if (strActionType == "11105")   //销售出库
                        strRemark = "供应链_仓库管理_销售出库_重置";
                    else
                        break;
                    strModuleName = "仓库管理";
                    strOptCode = "操作";
                    strOptName = string.Format("", strBillName);
                    CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    break;
                case "Delete":                      //删除
                    strBillName = fittingField.GetEditorValue("StockBillName").ToString();
                    if (strActionType == "10164")    //采购入库
                        strRemark = "供应链_仓库管理_采购入库_删除";
                    else if (strActionType == "10181")   //其他入库
                        strRemark = "供应链_仓库管理_其他入库_删除";
                    else if (strActionType == "10166")   //生产领料
                        strRemark = "供应链_仓库管理_生产领料_删除";
                    else if (strActionType == "10187")   //其他出库
                        strRemark = "供应链_仓库管理_其他出库_删除";
                    else if (strActionType == "11105")   //销售出库
                        strRemark = "供应链_仓库管理_销售出库_删除";
                    else
                        break;
                    strModuleName = "仓库管理";
                    strOptCode = "操作";
                    strOptName = string.Format("", strBillName);
                    CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    break;
                // The Complete remarks use the suffix "结单" rather than "完成", so searching the log
                // for the case label will not find these entries.
                case "Complete":                    //完成
                    strBillName = fittingField.GetEditorValue("StockBillName").ToString();
                    if (strActionType == "10164")    //采购入库
                        strRemark = "供应链_仓库管理_采购入库_结单";
                    else if (strActionType == "10181")   //其他入库
                        strRemark = "供应链_仓库管理_其他入库_结单";
                    else if (strActionType == "10166")   //生产领料
                        strRemark = "供应链_仓库管理_生产领料_结单";
                    else if (strActionType == "10187")   //其他出库
                        strRemark = "供应链_仓库管理_其他出库_结单";
                    else if (strActionType == "11105")   //销售出库
                        strRemark = "供应链_仓库管理_销售出库_结单";
                    else
                        break;
                    strModuleName = "仓库管理";
                    strOptCode = "操作";
                    strOptName = string.Format("", strBillName);
                    CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    break;
                // EnterAdd does not read "StockBillName", so the bill name stays empty from the
                // reset at the top of the method.
                case "EnterAdd":                    //V8添加单据入口
                    if (strActionType == "10164")    //采购入库
                        strRemark = "供应链_仓库管理_采购入库_添加";
                    else if (strActionType == "10181")   //其他入库
                        strRemark = "供应链_仓库管理_其他入库_添加";
                    else if (strActionType == "10166")   //生产领料
                        strRemark = "供应链_仓库管理_生产领料_添加";
                    else if (strActionType == "10187")   //其他出库
                        strRemark = "供应链_仓库管理_其他出库_添加";
                    else if (strActionType == "11105")   //销售出库
                        strRemark = "供应链_仓库管理_销售出库_添加";
                    else
                        break;
                    strModuleName = "仓库管理";
                    strOptCode = "操作";
                    strOptName = string.Format("", strBillName);
                    CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    break;
                case "Cancel":                      //作废
                    strBillName = fittingField.GetEditorValue("StockBillName").ToString();
                    if (strActionType == "10164")    //采购入库
                        strRemark = "供应链_仓库管理_采购入库_作废";
                    else if (strActionType == "10181")   //其他入库
                        strRemark = "供应链_仓库管理_其他入库_作废";
                    else if (strActionType == "10166")   //生产领料
                        strRemark = "供应链_仓库管理_生产领料_作废";
                    else if (strActionType == "10187")   //其他出库
                        strRemark = "供应链_仓库管理_其他出库_作废";
                    else if (strActionType == "11105")   //销售出库
                        strRemark = "供应链_仓库管理_销售出库_作废";
                    else
                        break;
                    strModuleName = "仓库管理";
                    strOptCode = "操作";
                    strOptName = string.Format("", strBillName);
                    CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    break;
                // AddSubmit falls through to EditSubmit, so both actions log the same remark.
                case "AddSubmit":                   //提交
                case "EditSubmit":                  //保存
                    strBillName = fittingField.GetEditorValue("StockBillName").ToString();
                    if (strActionType == "10164")    //采购入库
                        strRemark = "供应链_仓库管理_采购入库_保存";
                    else if (strActionType == "10181")   //其他入库
                        strRemark = "供应链_仓库管理_其他入库_保存";
                    else if (strActionType == "10166")   //生产领料
                        strRemark = "供应链_仓库管理_生产领料_保存";
                    else if (strActionType == "10187")   //其他出库
                        strRemark = "供应链_仓库管理_其他出库_保存";
                    else if (strActionType == "11105")   //销售出库
                        strRemark = "供应链_仓库管理_销售出库_保存";
                    else
                        break;
                    strModuleName = "仓库管理";
                    strOptCode = "操作";
                    strOptName = string.Format("", strBillName);
                    CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    break;
                // Only the action type labelled 采购入库 logs price saving. Every other type reads the
                // bill name and writes nothing.
                case "btnSavePrice":                //保存配件价格
                    strBillName = fittingField.GetEditorValue("StockBillName").ToString();
                    if (strActionType == "10164")    //采购入库
                    {
                        strModuleName = "仓库管理";
                        strOptCode = "操作";
                        strRemark = "供应链_仓库管理_采购入库_保存单价";
                        strOptName = string.Format("", strBillName);
                        CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    }
                    break;
                // Confirming prices is logged only for the same single action type, with its own
                // remark.
                case "btnApprovePrice":             //审核配件价格
                    strBillName = fittingField.GetEditorValue("StockBillName").ToString();
                    if (strActionType == "10164")    //采购入库
                    {
                        strModuleName = "仓库管理";
                        strOptCode = "操作";
                        strRemark = "供应链_仓库管理_采购入库_确认单价";
                        strOptName = string.Format("", strBillName);
                        CommonHelper.SysLog(strModuleName, strOptCode, strRemark, strOptName);
                    }
                    break;
                // Any other action gets no extra handling here beyond what base.CustomAction did
                // at the top.
                default:
                    break;
            }
        }
    }
}
