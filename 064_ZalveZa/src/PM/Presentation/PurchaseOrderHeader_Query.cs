/*
 * Runs the purchase order query page on top of the base query presentation. It adds extra filter
 * conditions before passing the search to the base class, and it handles three custom toolbar
 * actions. The filter joins the screen's field criteria, a condition stored through
 * SetFilterValue, and an open-lines restriction when the IsInTransit editor holds "1". Line close
 * and line unclose send the selected detail IDs to a synchronous service call and report the
 * outcome. Creating a stock bill checks that the selection belongs together, narrows it through a
 * source-bill filter, and opens a new stock-in bill page that re-runs this query when its data
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.PM.Presentation
{

    /// <summary>
    /// 功能描述：采购订单Query
    /// </summary>
    public class PurchaseOrderHeader_Query : PresentationQuery
    {
        /// <summary>
        /// Passes the page parameters and control collection straight to the base query
        /// presentation.
        /// </summary>
        public PurchaseOrderHeader_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region 变量
        /// <summary>
        /// Filled on the first query by casting AdapterCriteria, then reused; the cast gives null
        /// if the base adapter is some other type.
        /// </summary>
        private ZalveZa.PM.Adapter.PurchaseOrderHeader_Criteria mCriteriaAdapter = null;
        /// <summary>
        /// Extra filter text added to every query; an empty string means no extra condition.
        /// </summary>
        private string mCondition = string.Empty;
        #endregion

        /// <summary>
        /// Only stores the text; it takes effect on the next OnPerformQuery, not immediately.
        /// </summary>
        internal void SetFilterValue(string value)
        {
            mCondition = value;
        }

        internal string GetFilterValue()
        {
            return mCondition;
        }

        /// <summary>
        /// 描述：执行查询
        /// </summary>
        /// <param name="e">PresentationQuery OnPerformQuery事件参数</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The criteria adapter is fetched here rather than in the constructor, so it is
            // resolved once the base class has set AdapterCriteria.
            if (this.mCriteriaAdapter == null)
            {
                this.mCriteriaAdapter = this.AdapterCriteria as ZalveZa.PM.Adapter.PurchaseOrderHeader_Criteria;
            }
            //条件对象
            string strFieldsCriteria = (string)e.FieldsCriteria;
            //自定义条件
            if (string.IsNullOrEmpty(mCondition) == false)
            {
                // The condition is joined with "and" only when field criteria already exist:
                // fields "A=1" and condition "B=2" give "A=1 and B=2", while empty fields give
                // just "B=2".
                if (strFieldsCriteria != "")
                {
                    strFieldsCriteria += " and ";
                }
                strFieldsCriteria += mCondition;
            }
            //业务类型
            string strPurchaseType = "";
            // A null editor value leaves strPurchaseType empty, so no in-transit restriction is
            // applied.
            if (this.mCriteriaAdapter.GetEditorValue("IsInTransit") != null)
            {
                strPurchaseType = this.mCriteriaAdapter.GetEditorValue("IsInTransit").ToString();
            }
            // Only the string "1" adds the restriction; for example "A=1" becomes "A=1 and
            // IsCompleted<>1 and IsLineClosed<>1", leaving out completed and line-closed rows.
            if (strPurchaseType == "1")
            {
                if (strFieldsCriteria != "")
                {
                    strFieldsCriteria += " and ";
                }
                strFieldsCriteria += "IsCompleted<>1 and IsLineClosed<>1";
            }
            string strGridCriteria = (string)e.GridCriteria;
            int intToPageIndex = e.ToPageIndex;
            bool blToFirstPage = e.ToFirstPage;
            bool blToLastPage = e.ToLastPage;
            // New event arguments are built because the criteria text changed; grid criteria and
            // paging values pass through unchanged.
            PerformQueryEventArgs eCurst = new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, intToPageIndex, blToFirstPage, blToLastPage);
            base.OnPerformQuery(eCurst);

        }

        /// <summary>
        /// 描述：自定义操作服务端
        /// </summary>
        /// <param name="strAction">按钮事件命令</param>
        protected override void CustomAction(string strAction)
        {
            // The base handling runs first for every action, then the action names below are
            // checked.
            base.CustomAction(strAction);

            //行关闭
            if (strAction == "LineClose")
            {
                bool blNeedReason = false;
                ZalveZa.AppConfig.Settings.GetConfigValue("PMLineCloseNeedReason", ref blNeedReason);
                // Guards on the grid's current row before reading the selected lines; with no
                // current row it shows a message and stops.
                if (this.AdapterResult.CurrentRow == null)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请最少选择一行明细！");
                    return;
                }

                #region 把所有选择行的主键拼接成字符串
                string strEntityGuid = "";
                List<DataRow> listDataRow = this.AdapterResult.ReadSelectedLine();
                // Every selected line is checked before anything is sent. One line that is
                // unapproved (ApproveStatus 0), completed or canceled throws and stops the whole
                // action, so no line is closed.
                for (int numLoop = 0; numLoop < listDataRow.Count; numLoop++)
                {
                    DataRow drLine = listDataRow[numLoop];
                    short nApproveStatus = Convert.ToInt16(drLine["ApproveStatus"]);
                    short nIsCompleted = Convert.ToInt16(drLine["IsCompleted"]);
                    short nIsCanceled = Convert.ToInt16(drLine["IsCanceled"]);
                    if (nApproveStatus == 0 || nIsCompleted == 1 || nIsCanceled == 1)
                    {
                        throw new Exception("存在未审核或者已结单或者已作废的单据！");
                    }
                    // IDs are joined with a trailing comma: selected IDs 11 and 12 give "11,12,".
                    strEntityGuid += string.Concat(drLine["PurchaseOrderDetailID"], ",");
                }
                #endregion

                // The string stays empty only when no lines were selected, and then no service
                // call is made.
                if (strEntityGuid != "")
                {
                    // A one-row input table carries the request; only LoginName and the ID string
                    // are filled, and SessionID, PurchaseOrderNo and LineClosedReason stay DBNull.
                    DataTable dtIn = new DataTable("IN");
                    dtIn.Columns.Add("SessionID", typeof(long));
                    dtIn.Columns.Add("LoginName", typeof(string));
                    dtIn.Columns.Add("PurchaseOrderNo", typeof(long));
                    dtIn.Columns.Add("PurchaseOrderDetailIDStr", typeof(string));
                    dtIn.Columns.Add("LineClosedReason", typeof(string));
                    DataRow drIn = dtIn.NewRow();
                    drIn["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                    drIn["PurchaseOrderDetailIDStr"] = strEntityGuid;
                    dtIn.Rows.Add(drIn);
                    // AcceptChanges marks the added row as Unchanged before the table is sent.
                    dtIn.AcceptChanges();

                    string strMessage = "";
                    int intResult = 0;
                    CYSAREX.Data.Contants.enDataProxyError enExceptionType = default(CYSAREX.Data.Contants.enDataProxyError);
                    string strErrorMsg = "";
                    int nCode = 0;
                    DataView dvOut = null;
                    DataSet dsException = null;
                    int nMessageCode = 0;
                    // The call is synchronous and returns its outcome through the ref parameters;
                    // ParseDBReturn then turns them into the message to display.
                    ZalveZa.Data.WSSynCaller.Execute_ByUIBase(0, 0, "", "", false, 1016808, dtIn, true, 0L, "PurchaseOrderHeader_Query", ref dvOut, ref dsException, ref intResult, ref enExceptionType, ref strErrorMsg, ref nCode);
                    ZalveZa.Helper.WinFunction.ParseDBReturn(intResult, enExceptionType, strErrorMsg, nCode, ref strMessage, out nMessageCode);

                    // Any non-zero result, non-default error type or non-empty error text counts
                    // as failure and shows the parsed message; otherwise a success message
                    // appears. The returned view is not read.
                    if (intResult != 0 || enExceptionType != default(CYSAREX.Data.Contants.enDataProxyError) || strErrorMsg != "")
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage(strMessage);
                    }
                    else
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("行关闭成功");
                    }
                }
            }
            //反行关闭
            else if (strAction == "LineUnClose")
            {
                // Unlike line close, a missing current row throws an exception here instead of
                // showing a message.
                if (this.AdapterResult.CurrentRow == null)
                {
                    throw new Exception("请最少选择一行明细！");
                }

                string strEntityGuid = "";
                List<DataRow> listDataRow = this.AdapterResult.ReadSelectedLine();
                // Selected lines are not checked for status here; every selected ID is sent with a
                // trailing comma.
                for (int numLoop = 0; numLoop < listDataRow.Count; numLoop++)
                {
                    strEntityGuid += string.Concat(listDataRow[numLoop]["PurchaseOrderDetailID"], ",");
                }

                if (strEntityGuid != "")
                {
                    // Same request shape as line close without the reason column, sent with a
                    // different command number below.
                    DataTable dtIn = new DataTable("IN");
                    dtIn.Columns.Add("SessionID", typeof(long));
                    dtIn.Columns.Add("LoginName", typeof(string));
                    dtIn.Columns.Add("PurchaseOrderNo", typeof(long));
                    dtIn.Columns.Add("PurchaseOrderDetailIDStr", typeof(string));
                    DataRow drIn = dtIn.NewRow();
                    drIn["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                    drIn["PurchaseOrderDetailIDStr"] = strEntityGuid;
                    dtIn.Rows.Add(drIn);
                    dtIn.AcceptChanges();

                    string strMessage = "";
                    int intResult = 0;
                    CYSAREX.Data.Contants.enDataProxyError enExceptionType = default(CYSAREX.Data.Contants.enDataProxyError);
                    string strErrorMsg = "";
                    int nCode = 0;
                    DataView dvOut = null;
                    DataSet dsException = null;
                    int nMessageCode = 0;
                    ZalveZa.Data.WSSynCaller.Execute_ByUIBase(0, 0, "", "", false, 1016809, dtIn, true, 0L, "PurchaseOrderHeader_Query", ref dvOut, ref dsException, ref intResult, ref enExceptionType, ref strErrorMsg, ref nCode);
                    ZalveZa.Helper.WinFunction.ParseDBReturn(intResult, enExceptionType, strErrorMsg, nCode, ref strMessage, out nMessageCode);

                    if (intResult != 0 || enExceptionType != default(CYSAREX.Data.Contants.enDataProxyError) || strErrorMsg != "")
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage(strMessage);
                    }
                    else
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("反行关闭成功");
                    }
                }
            }
            //生成采购入库
            else if (strAction == "btnCreateStockBill")
            {
                // This action checks the selected list itself for emptiness instead of the current
                // row.
                List<DataRow> lstPODetail = this.AdapterResult.ReadSelectedLine();
                if (lstPODetail.Count == 0)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择有效的采购单行！");
                    return;
                }

                List<int> listDistinctPreferType = new List<int>();
                int nPreferType = -1;
                bool isSameBill = true;
                bool isHasDirect = false;
                // The first line's supplier and bill type are the reference that every other
                // selected line must match.
                long lngSupplierNCodeID = Convert.ToInt64(lstPODetail[0]["SupplierNCodeID"]);
                int nBillType = Convert.ToInt32(lstPODetail[0]["PurchaseBillType"]);
                // Collects the distinct non-null PreferenceBillMaterial values and notes whether
                // 20 appears; the loop stops at the first line whose supplier or bill type
                // differs.
                foreach (DataRow drLine in lstPODetail)
                {
                    if (drLine["PreferenceBillMaterial"] != DBNull.Value)
                    {
                        nPreferType = Convert.ToInt32(drLine["PreferenceBillMaterial"]);
                        if (!listDistinctPreferType.Contains(nPreferType))
                        {
                            listDistinctPreferType.Add(nPreferType);
                            if (nPreferType == 20)
                            {
                                isHasDirect = true;
                            }
                        }
                    }
                    long lngLineSupplierNCodeID = Convert.ToInt64(drLine["SupplierNCodeID"]);
                    int nLineBillType = Convert.ToInt32(drLine["PurchaseBillType"]);
                    if (lngSupplierNCodeID != lngLineSupplierNCodeID || nBillType != nLineBillType)
                    {
                        isSameBill = false;
                        break;
                    }
                }

                if (isSameBill == false)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请确保所选择采购单属于同一个供应商，且属于同一种采购类型！");
                    return;
                }
                // Value 20 may not be mixed with any other preference value: {20, 10} is rejected,
                // {20} passes. DBNull preferences are not counted, so 20 alongside null lines also
                // passes.
                if (isHasDirect && listDistinctPreferType.Count > 1)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("型材直运订单生成采购单只能单独做入库。");
                    return;
                }

                string strDetailIDs = "";
                string purchaseOrderNoStr = "";
                // Builds comma lists with no trailing comma: IDs 11 and 12 give "11,12".
                foreach (DataRow drLine in lstPODetail)
                {
                    if (strDetailIDs != "")
                    {
                        strDetailIDs += ",";
                    }
                    strDetailIDs += string.Concat(drLine["PurchaseOrderDetailID"]);
                    if (purchaseOrderNoStr != "")
                    {
                        purchaseOrderNoStr += ",";
                    }
                    purchaseOrderNoStr += string.Concat(drLine["PurchaseOrderNo"]);
                }

                //来源单据过滤条件
                string strSourceBillFilter = "";
                // Reads the source-bill filter from the relation row with BillRelationID=1; if no
                // row comes back, the filter stays empty.
                DataView dvBillRelation = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18200, "BillRelationID=1");
                if (dvBillRelation.Count > 0)
                {
                    strSourceBillFilter = dvBillRelation[0]["SourceBillFilter"].ToString().TrimEnd();
                }

                // The selected IDs are checked again against that filter, and strDetailIDs is
                // cleared and rebuilt from only the rows the query returns.
                DataView dvValidLines = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(60101, strSourceBillFilter + " and PurchaseOrderDetailID in (" + strDetailIDs + ")");
                strDetailIDs = "";
                foreach (DataRowView drvLine in dvValidLines)
                {
                    if (strDetailIDs != "")
                    {
                        strDetailIDs += ",";
                    }
                    strDetailIDs += string.Concat(drvLine["PurchaseOrderDetailID"]);
                    if (purchaseOrderNoStr != "")
                    {
                        purchaseOrderNoStr += ",";
                    }
                    purchaseOrderNoStr += string.Concat(drvLine["PurchaseOrderNo"]);
                }

                // If none of the selected lines pass the filter, no bill page is opened.
                if (strDetailIDs == "")
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("不存在可生成采购入库单的订单行！");
                    return;
                }

                string warehouseNCodeID = "";
                string pageID = "";
                string bizObjId = "";
                // Bill type 1, 2 or 3 selects the target page and business object IDs; any other
                // type leaves both empty.
                if (nBillType == 1)
                {
                    pageID = "38002";
                    bizObjId = "10143";
                }
                else if (nBillType == 2)
                {
                    pageID = "38003";
                    bizObjId = "10150";
                }
                else if (nBillType == 3)
                {
                    pageID = "38005";
                    bizObjId = "10164";
                }

                // The module log is the page's _ModuleLog parameter when present, plus a suffix
                // naming this action.
                string moduleLog = "";
                if (this.PageParms.ContainsKey("_ModuleLog"))
                {
                    moduleLog = this.PageParms["_ModuleLog"];
                }
                moduleLog += "_生成采购入库";

                // The parameter array alternates names and values and opens the target page in add
                // mode with the ID lists and DownCreateStockBill set to "1"; WarehouseNCodeID is
                // passed as an empty string.
                ZalveZa.UIBase.UIBill uiStockBill = (ZalveZa.UIBase.UIBill)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { pageID, "_PageStatus", "_Add", "_BizObjID", bizObjId, "_ModuleLog", moduleLog, "WarehouseNCodeID", warehouseNCodeID, "DownCreateStockBill", "1", "PurchaseOrderDetailIDStr", strDetailIDs, "PurchaseOrderNoStr", purchaseOrderNoStr });
                // When the new bill reports PageDataDirty, this query refreshes, so lines the
                // stock bill consumed show their new state.
                uiStockBill.PageDataDirty += new EventHandler(Query_PerformQuery);
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp((ZalveZa.IUI.IPageApp)uiStockBill);
            }

        }

        /// <summary>
        /// Handler for the bill page's dirty event; it re-runs the current query through
        /// PerformQuery4Refresh.
        /// </summary>
        private void Query_PerformQuery(object sender, EventArgs e)
        {
            this.PerformQuery4Refresh();
        }
    }
}
