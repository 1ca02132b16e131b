/*
 * Customizes a stock-bill detail page for one material class: it narrows source-document searches,
 * checks per-title permissions and stock before approval-style actions, handles follow-up toolbar
 * actions, and writes operation logs. BeforePerformAction and CustomAction both lazily take the
 * result grid from the first child presentation and the editor panel from AdapterField. Both call
 * their base method first and then branch on the action name. The weight-sharing action spreads an
 * entered total weight over detail rows in proportion to each row's theoretical weight. The log
 * helpers turn the business-object code into a bill type name and skip logging when the code has
 * no name.
 */
namespace ZalveZa.IM.Presentation
{
    #region "using"
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.AppShop;
    using ZalveZa.Presentation;
    using ZalveZa.BaseType;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.IM.Adapter;
    using ZalveZa.Controls;


    #endregion
    ///<summary>
    /// 出入库呈现层里的型材出库明细单
    ///</summary>
    public partial class StockBillMeterialDetail_Bill : StockBillDetail_Bill
    {
        /// <summary>
        /// 05 扩展来源单据查询条件
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnRefSourcePageParmsNeed(PromptParmsNeedArgs e)
        {
            // Builds one extra condition for the source-document search page and merges it into
            // any existing _SourceBillFilter; prompt types other than the two listed add an empty
            // condition.
            string strFilterTemp = "";
            string _SourceBillFilter;
            // The base call runs first, so the condition below is appended to whatever the base
            // placed into PageParms.
            base.OnRefSourcePageParmsNeed(e);

            //收货来源采购单查询条件
            if (e.PromptPageType == 39006)
            {
                strFilterTemp = "PurchaseBillType = 1";
            }
            else if (e.PromptPageType == 38018)
            {
                strFilterTemp = "ItemType = 1";
            }

            // Example: an existing value "A = 1 " with prompt type 39006 is trimmed to "A = 1" and
            // becomes "A = 1 and PurchaseBillType = 1"; with no matching prompt type the existing
            // value is only trimmed.
            if (e.PageParms.ContainsKey("_SourceBillFilter"))
            {
                _SourceBillFilter = e.PageParms["_SourceBillFilter"].ToString().TrimEnd();
                // The " and " joiner is added only when both sides are non-empty, so an empty
                // existing filter never gets a leading "and".
                if (_SourceBillFilter != "" && !String.IsNullOrWhiteSpace(strFilterTemp))
                {
                    _SourceBillFilter = _SourceBillFilter + " and "; //已有条件时必须先加一个 and 连接
                }
                _SourceBillFilter = _SourceBillFilter + strFilterTemp;
                e.PageParms["_SourceBillFilter"] = _SourceBillFilter;
            }
            else
            {
                // When the key is absent it is created, possibly with an empty string if the
                // prompt type matched neither branch.
                e.PageParms.Add("_SourceBillFilter", strFilterTemp);
            }
        }

        /// <summary>
        /// 05 扩展操作之前执行的事件：校验操作权限和库存
        /// </summary>
        /// <param name="strAction">执行的操作类型</param>
        /// <param name="IsCancel">返回参数：设定是否取消当前的操作</param>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // The grid result is cast with "as", so it stays null if the first child's result is
            // of another type; the later stock check assumes it is not null.
            if (_DetailResult == null)
            {
                _DetailResult = PresentationChildren[0].AdapterResult as StockBillDetailMeterial_Result;
            }

            // The base checks run before this class's own checks; for approve and unapprove,
            // IsCancel is reassigned below, replacing the value the base set.
            base.BeforePerformAction(strAction, out IsCancel);

            //审核
            if (strAction == "btnApprove")
            {
                // Each page title is compared by exact string and selects its own operation code;
                // titles that match none of the branches get no extra permission check here.
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApprovePurchaseInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveOtherInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材出库单明细")
                {
                    // Only the out-stock title splits further: business object 11102 uses the sale
                    // out-stock code, and any other value uses the other out-stock code.
                    if (PresentationChildren[0].OperationBizObjID == 11102)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveSaleOutStock");
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveOtherOutStock");
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveProduceStock");
                }
                //库存校验
                IsCancel = !_DetailResult.ValidateMinusStockQty(true);
            }
            //反审核
            else if (strAction == "UnApprove")
            {
                // Unlike the other actions, unapproval also accepts a second purchase in-stock
                // title for the same permission code.
                if (PresentationChildren[0].PageTitle == "采购入库明细" || PresentationChildren[0].PageTitle == "型材采购入库单")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApprovePurchaseInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveOtherInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材出库单明细")
                {
                    if (PresentationChildren[0].OperationBizObjID == 11102)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveSaleOutStock");
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveOtherOutStock");
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveProduceStock");
                }
                //库存校验
                IsCancel = !_DetailResult.ValidateMinusStockQty(false);
            }
            //作废
            else if (strAction == "Cancel")
            {
                // Cancel, complete and uncomplete only check permissions; they leave IsCancel as
                // the base call set it.
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelPurchaseInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelOtherInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材出库单明细")
                {
                    if (PresentationChildren[0].OperationBizObjID == 11102)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelSaleOutStock");
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelOtherOutStock");
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelProduceStock");
                }
            }
            //结单
            else if (strAction == "Complete")
            {
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompletePurchaseInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteOtherInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材出库单明细")
                {
                    if (PresentationChildren[0].OperationBizObjID == 11102)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteSaleOutStock");
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteOtherOutStock");
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteProduceStock");
                }
            }
            //取消结单
            else if (strAction == "UnComplete")
            {
                if (PresentationChildren[0].PageTitle == "采购入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompletePurchaseInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材其他入库明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteOtherInStock");
                }
                if (PresentationChildren[0].PageTitle == "型材出库单明细")
                {
                    if (PresentationChildren[0].OperationBizObjID == 11102)
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteSaleOutStock");
                    }
                    else
                    {
                        PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteOtherOutStock");
                    }
                }
                if (PresentationChildren[0].PageTitle == "生产领料明细")
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteProduceStock");
                }
            }
        }


        /// <summary>
        /// 05 扩展操作之后执行的事件
        /// </summary>
        /// <param name="strAction">执行的操作类型</param>
        protected override void CustomAction(string strAction)
        {
            #region "基础框架的CustomAction实现方法"
            // The framework's own handling runs before any action below, so every branch sees its
            // result.
            base.CustomAction(strAction);
            #endregion

            // The name is cleared on each call, so actions that log without reading the editor,
            // such as EnterAdd, log with an empty name.
            _StockBillName = "";
            if (_DetailResult == null)
            {
                _DetailResult = PresentationChildren[0].AdapterResult as StockBillDetailMeterial_Result;
            }
            if (_DetailField == null)
            {
                _DetailField = AdapterField as StockBillDetail_Field;
            }

            #region "确定"
            // After a save, links previously optimized invoice detail rows to this bill; the
            // follow-up is skipped unless the page was opened with a non-empty
            // OptimizedInvoiceDetailIDs parameter.
            if (strAction == "AddSubmit")
            {
                if (!PageParms.ContainsKey("OptimizedInvoiceDetailIDs"))
                {
                    return;
                }
                if (String.IsNullOrEmpty(PageParms["OptimizedInvoiceDetailIDs"]))
                {
                    return;
                }

                // The stored procedure receives a one-row table named IN that holds the raw ID
                // string and the current bill key.
                DataTable dtIn = new DataTable("IN");
                dtIn.Columns.Add("InvoiceDetailIDStr", typeof(string));
                dtIn.Columns.Add("OptimizeToStockBillNo", typeof(long));
                DataRow drIn = dtIn.NewRow();
                drIn["InvoiceDetailIDStr"] = PageParms["OptimizedInvoiceDetailIDs"];
                drIn["OptimizeToStockBillNo"] = PKeyValue;
                dtIn.Rows.Add(drIn);

                try
                {
                    _StockBillName = _DetailField.GetEditorValue("StockBillName").ToString();
                    WriteStockBillLog("保存");

                    DataView dvResult = null;
                    DataSet dsResult = null;
                    // Both result references are passed but not read afterward; only the side
                    // effect of the procedure is used here.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014900, dtIn, ref dvResult, ref dsResult);
                    // Removing the parameter makes a later AddSubmit on this page return early. If
                    // the call throws, the parameter stays, so the next submit tries again.
                    PageParms.Remove("OptimizedInvoiceDetailIDs");
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
                return;
            }
            #endregion

            #region "生成来源出库单"
            else if (strAction == "btnCreateRefStockBill")
            {
                // Opens the source-document page as a dialog for business object 10143 and does no
                // logging.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 38002.ToString(), "_BizObjID", "10143" }));
                return;
            }
            #endregion

            #region "库存台账"
            else if (strAction.Equals("StockDeskBook"))
            {
                // Opens the stock ledger for the single selected item, limited to the current
                // calendar year and month.
                PerformVerifyPermission.VerifyPermissionByOptCode("A7300_StockBook");

                string strBillTypeName = GetStockBillTypeName(_BizObjIDText);
                if (strBillTypeName != "")
                {
                    WriteSysLog("供应链_仓库管理_" + strBillTypeName + "_库存台账",
                        "供应链仓库管理型材" + strBillTypeName + "界面中打开库存台账界面操作");
                }

                List<DataRow> selectedLines = _DetailResult.ReadSelectedLine();
                // Both zero and several selected rows are rejected with the same message.
                if (selectedLines.Count != 1)
                {
                    WinFunction.ShowNormalMessage("请只选择一行数据");
                    return;
                }

                string strItemNCode = selectedLines[0]["ItemNCode"].ToString();
                string strFiscalYear = DateTime.Now.Year.ToString();
                // Each range is given identical start and end values, so the ledger shows one item
                // code and one period only.
                string strFiscalPeriod = DateTime.Now.Month.ToString();

                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
                    38006.ToString(),
                    "_BizObjID", "420",
                    "ItemType", "1",
                    "ItemNCode", strItemNCode,
                    "ItemNCodeTO", strItemNCode,
                    "FiscalYear", strFiscalYear,
                    "FiscalYearTO", strFiscalYear,
                    "FiscalPeriod", strFiscalPeriod,
                    "FiscalPeriodTO", strFiscalPeriod }));
                return;
            }
            #endregion

            #region "生成领料单"
            else if (strAction == "btnProduceOutStock")
            {
                try
                {
                    // Opens a new production requisition pre-filled with the selected rows' item
                    // IDs and six attributes.
                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");
                    List<DataRow> selectedLines = _DetailResult.ReadSelectedLine();
                    string strImportItemInfo = "";
                    // Example: two selected rows produce "id1\ta1\t...\ta6\rid2\tb1\t...\tb6",
                    // with tabs between fields and a carriage return between rows.
                    if (selectedLines != null)
                    {
                        foreach (DataRow item in selectedLines)
                        {
                            //每行物料信息之间以回车分隔
                            if (strImportItemInfo != "")
                            {
                                strImportItemInfo = strImportItemInfo + "\r";
                            }
                            strImportItemInfo = strImportItemInfo + item["ItemNCodeID"].ToString() + "\t"
                                + item["ItemAttrib1"].ToString() + "\t"
                                + item["ItemAttrib2"].ToString() + "\t"
                                + item["ItemAttrib3"].ToString() + "\t"
                                + item["ItemAttrib4"].ToString() + "\t"
                                + item["ItemAttrib5"].ToString() + "\t"
                                + item["ItemAttrib6"].ToString();
                        }
                    }
                    string tmp_BizObjID = "10148";
                    // The simple-bill application setting switches the target business object from
                    // 10148 to 12423.
                    if (ApplicationPermission.App_SimpleBill) tmp_BizObjID = "12423";
                    //打开页面
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
                        38002.ToString(),
                        "_PageStatus", "_Add",//新增模式
                        "_BizObjID", tmp_BizObjID,
                        "ImportItemInfo", strImportItemInfo }));
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
                return;
            }
            #endregion

            #region "审核"
            else if (strAction == "btnApprove")
            {
                // The approve, reset, delete, complete and cancel branches each read the bill name
                // from the editor first, so the log records the current bill.
                _StockBillName = _DetailField.GetEditorValue("StockBillName").ToString();
                WriteStockBillLog("审核");
                return;
            }
            #endregion

            #region "Reset操作"
            else if (strAction == "Reset")
            {
                _StockBillName = _DetailField.GetEditorValue("StockBillName").ToString();
                WriteStockBillLog("重置");
                return;
            }
            #endregion

            #region "删除"
            else if (strAction == "Delete")
            {
                _StockBillName = _DetailField.GetEditorValue("StockBillName").ToString();
                WriteStockBillLog("删除");
                return;
            }
            #endregion

            #region "结单"
            else if (strAction == "Complete")
            {
                _StockBillName = _DetailField.GetEditorValue("StockBillName").ToString();
                WriteStockBillLog("结单");
                return;
            }
            #endregion

            #region "添加"
            else if (strAction == "EnterAdd")
            {
                WriteStockBillLog("添加");
                return;
            }
            #endregion

            #region "作废"
            else if (strAction == "Cancel")
            {
                _StockBillName = _DetailField.GetEditorValue("StockBillName").ToString();
                WriteStockBillLog("作废");
                return;
            }
            #endregion

            #region "生成其他应收单"
            else if (strAction == "btnOtherReceiveAmount")
            {
                _StockBillName = _DetailField.GetEditorValue("StockBillName").ToString();
                // Only business objects 11101, 11103 and 11105 are logged here; other objects exit
                // without a log entry.
                if (_BizObjIDText == "11101" || _BizObjIDText == "11103" || _BizObjIDText == "11105")
                {
                    WriteSysLog("供应链_仓库管理_销售出库_生成其他应收单", string.Format("", _StockBillName));
                }
                return;
            }
            #endregion

            #region "分摊重量"
            else if (strAction == "btnShareQty")
            {
                // The row filter below keeps rows whose Z_Select flag equals boolSelect. With no
                // checked rows and user consent, boolSelect becomes false, so every unchecked row,
                // which is every row, takes part.
                bool boolSelect = true;
                if (_DetailResult.ReadSelectedCheckBox().Count == 0)
                {
                    if (WinFunction.ShowConfirmMessage("没有选择明细行，将对所有行进行分摊，是否继续？") == DialogResult.No)
                    {
                        return;
                    }
                    boolSelect = false;
                }

                decimal totalPureWeight = 0m;
                Dictionary<int, decimal> DicInvoiceDetails = new Dictionary<int, decimal>();
                // index counts every row, deleted rows included, so each dictionary key is the
                // row's position in dt.Rows and can be used directly when writing back.
                int index = -1;
                int lastIdx = 0;
                DataTable dt = _DetailResult.ReadDataSource().Table;

                foreach (DataRow dr in dt.Rows)
                {
                    index = index + 1;
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    // A null selection value is treated as 0, that is not selected.
                    object objSelect = dr["Z_Select"] == DBNull.Value ? (object)0 : dr["Z_Select"];
                    if (Convert.ToBoolean(objSelect) != boolSelect)
                    {
                        continue;
                    }
                    // Rows without an item ID are skipped silently, while missing length or piece
                    // count aborts the whole action before any row is changed.
                    if (dr["ItemNCodeID"].ToString().TrimEnd() == "")
                    {
                        continue;
                    }

                    //长度
                    if (dr["ItemAttrib1"] == DBNull.Value || dr["ItemAttrib1"].ToString().Trim() == "")
                    {
                        WinFunction.ShowErrorMessage("存在无长度的行，操作取消！");
                        dr.RowError = "";
                        return;
                    }
                    //支数
                    if (dr["SndPureQty"] == DBNull.Value || dr["SndPureQty"].ToString().Trim() == "")
                    {
                        WinFunction.ShowErrorMessage("存在无支数的行，操作取消！");
                        dr.RowError = "";
                        return;
                    }
                    dr.RowError = "";

                    //理论重量 = 系数 * 长度 / 1000 * 支数
                    decimal weightTemp = Convert.ToDecimal(dr["ItemSndUOMRate"]) * Convert.ToDecimal(dr["ItemAttrib1"]) / 1000 * Convert.ToDecimal(dr["SndPureQty"]);
                    DicInvoiceDetails.Add(index, weightTemp);
                    totalPureWeight = totalPureWeight + weightTemp;
                    // lastIdx ends as the position of the last qualifying row, which later
                    // receives the remainder.
                    lastIdx = index;
                }

                if (DicInvoiceDetails.Count == 0)
                {
                    WinFunction.ShowErrorMessage("没有可分摊重量的明细行！");
                    return;
                }

                ZalveZa.PM.frmShareWeight shareWeightForm = new ZalveZa.PM.frmShareWeight();
                // The dialog's weight is used only when the form reports it valid; otherwise
                // nothing is written.
                RequestPage.ShowDialogPage(shareWeightForm);
                decimal shareWeight = shareWeightForm.ReturnWeight;
                if (!shareWeightForm.weightValid)
                {
                    return;
                }

                // A zero total would divide by zero, so in that case no row quantities change, but
                // ShareQty is still set below.
                if (totalPureWeight != 0m)
                {
                    decimal sumShareWeight = 0m;
                    foreach (int item in DicInvoiceDetails.Keys)
                    {
                        DataRow shareRow = dt.Rows[item];

                        int convertRateDirection = 0;
                        if (shareRow["STConvertRateDirect"].ToString().TrimEnd() != "")
                        {
                            // A blank direction counts as 0, and a blank rate counts as 0.
                            convertRateDirection = Convert.ToInt32(shareRow["STConvertRateDirect"]);
                        }

                        decimal convertRate = 0m;
                        if (shareRow["StockBillUOMRate"].ToString().TrimEnd() != "")
                        {
                            convertRate = Convert.ToDecimal(shareRow["StockBillUOMRate"]);
                        }

                        //最后一行取剩余重量，避免尾差
                        decimal tempWeight;
                        if (item == lastIdx)
                        {
                            // Example: row weights 30 and 70 with a shared weight of 101. The
                            // first row gets round(30 / 100 * 101, 2) = 30.30, and the last gets
                            // 101 - 30.30 = 70.70, so the parts add up to exactly 101.
                            tempWeight = shareWeight - sumShareWeight;
                        }
                        else
                        {
                            tempWeight = Math.Round(DicInvoiceDetails[item] / totalPureWeight * shareWeight, 2, MidpointRounding.AwayFromZero);
                            sumShareWeight = sumShareWeight + tempWeight;
                        }

                        decimal commonQty;
                        // Direction 0 multiplies by the rate, and any other direction divides by
                        // it. When dividing with a zero rate, the weight is used unchanged; when
                        // multiplying with a zero or blank rate, the quantity becomes 0.
                        if (convertRateDirection == 0)
                        {
                            commonQty = tempWeight * convertRate;
                        }
                        else if (convertRate != 0m)
                        {
                            commonQty = tempWeight / convertRate;
                        }
                        else
                        {
                            commonQty = tempWeight;
                        }
                        shareRow["CommonQty"] = commonQty;
                    }
                    // Recomputes the grid's expression columns that depend on CommonQty for all
                    // rows after the quantities are written.
                    _DetailResult.CalColumnExpressionAllRows("CommonQty");
                }

                _DetailField.GetEditor("ShareQty").Value4DB = shareWeight;
                return;
            }
            #endregion
        }

        #region 日志

        /// <summary>
        /// 按业务对象取单据类型名称
        /// </summary>
        /// <param name="strBizObjID">业务对象</param>
        /// <returns>单据类型名称，无对应时返回空串</returns>
        private static string GetStockBillTypeName(string strBizObjID)
        {
            // Only five business-object codes have a name; any other code gives an empty string,
            // which callers treat as "do not log".
            switch (strBizObjID)
            {
                case "10143":
                    return "采购入库";
                case "10177":
                    return "其他入库";
                case "10148":
                    return "生产领料";
                case "10183":
                    return "其他出库";
                case "11101":
                    return "销售出库";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 按当前单据类型写入操作日志
        /// </summary>
        /// <param name="strOperation">操作名称</param>
        private void WriteStockBillLog(string strOperation)
        {
            // Unknown bill types are skipped without a message.
            string strBillTypeName = GetStockBillTypeName(_BizObjIDText);
            if (strBillTypeName == "")
            {
                return;
            }
            // The log title joins a fixed prefix, the bill type name and the operation name with
            // underscores.
            WriteSysLog("供应链_仓库管理_" + strBillTypeName + "_" + strOperation, string.Format("", _StockBillName));
        }

        /// <summary>
        /// 写入仓库管理的操作日志
        /// </summary>
        /// <param name="strLogTitle">日志标题</param>
        /// <param name="strLogContent">日志内容</param>
        private void WriteSysLog(string strLogTitle, string strLogContent)
        {
            // The shared log fields are set before the call, so after each log they still hold the
            // values of the last entry written.
            _LogModule = "仓库管理";
            _LogOperateType = "操作";
            _LogTitle = strLogTitle;
            _LogContent = strLogContent;
            CommonHelper.SysLog(_LogModule, _LogOperateType, _LogTitle, _LogContent);
        }

        #endregion
    }
}
