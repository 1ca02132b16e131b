/*
 * A query page for order invoice details in the production in-stock stage, built on the shared
 * permission-aware query base. OnPerformQuery adds a customer list-view filter and an optional
 * overdue filter to the grid criteria before the base runs the query. CustomAction reads the
 * checked grid rows once, then dispatches on the action name: it opens dialog pages with
 * comma-joined IDs, or builds parameter tables and sends them to server-side executes.
 * OnRequestReportArgsReady narrows print data to the selected rows, pads it to whole pages and
 * writes a per-page description summary. _adapterResult and _adapterCriteria are cached from the
 * base on first use; the remaining overrides call the base and then add finish percentages or door
 * parameter columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.AppConfig;

using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;

using ZalveZa.PageCommon;
using ZalveZa.SM.CommonFunction;
using ZalveZa.SM.SNForm;

using ZalveZa.UIControl;
using ZalveZa.Plugin;
using ZalveZa.Helper;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// SM_InvoiceHeader查询页面的控制类
    /// </summary>
    public class SMInvoiceHeader4InStock_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Passes the page parameters and control collection straight to the base query page; this
        /// class does no setup of its own.
        /// </summary>
        public SMInvoiceHeader4InStock_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        #region 私有变量

        /// <summary>
        /// Typed view of the base AdapterResult, cached on the first OnPerformQuery or CustomAction
        /// call. The as-cast leaves it null if the base result is of another type.
        /// </summary>
        private SMInvoiceHeader4InStock_Result _adapterResult;

        /// <summary>
        /// The base AdapterCriteria seen as grid criteria, cached on the first OnPerformQuery call.
        /// </summary>
        private AdapterCriteriaGrid _adapterCriteria;

        /// <summary>
        /// Reset to an empty string at the start of every CustomAction call.
        /// </summary>
        private string _SelectPage;

        /// <summary>
        /// Holds whatever was last assigned through the CustomerCriterial setter.
        /// </summary>
        private string _CustomerCriterial;

        #endregion

        #region 设置硬编码的查询条件

        /// <summary>
        /// 设置硬编码的查询条件
        /// </summary>
        public string CustomerCriterial
        {
            // The property is write-only: assigning it only stores the value in
            // _CustomerCriterial.
            set
            {
                _CustomerCriterial = value;
            }
        }

        #endregion

        #region 执行查询

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            //设置默认的查询条件
            string strFieldsCriteria = (string)e.FieldsCriteria;

            //设置Grid的条件
            string strGridCriteria = (string)e.GridCriteria;

            //加载界面显示的页码
            int queryPageIndex = e.ToPageIndex;

            //是否是设置到第1页
            bool toFirstPage = e.ToFirstPage;

            //是否是设置到最后1页
            bool toLastPage = e.ToLastPage;

            // Lazy caching: the cast is done once, and later queries reuse the stored reference.
            if (_adapterResult == null)
                _adapterResult = AdapterResult as SMInvoiceHeader4InStock_Result;

            if (_adapterCriteria == null)
                _adapterCriteria = AdapterCriteria as AdapterCriteriaGrid;

            #region 设置Grid的条件

            // The customer filter comes first from the result adapter's list view. When that is
            // null or empty, the in-stock bill filter of the customer list view model on the page
            // controls is used instead.
            string strCustomerCriteria = (string)_adapterResult.CustomerListViewCriteria;

            if (strCustomerCriteria == null || strCustomerCriteria == "")
                strCustomerCriteria = Controls.CustomerListViewModel.QueryFilterString.Filter4InStockBill;

            // Criteria are joined with " And " only when both sides have text, so no dangling
            // operator appears; e.g. grid "A=1" plus customer "B=2" gives "A=1 And B=2".
            if (strCustomerCriteria != "")
            {
                if (strGridCriteria != "")
                    strGridCriteria += " And ";
                strGridCriteria += strCustomerCriteria;
            }

            #endregion

            #region 设置超时条件

            // The overdue editor filters only when it holds a value; DBNull means no overdue
            // condition at all. A value of 0 selects not-overdue rows, 1 selects overdue rows, and
            // any other number appends an always-true condition.
            if (AdapterCriteria.GetEditorValue("IsOvertime") != DBNull.Value)
            {
                int _IsOvertime = Convert.ToInt32(AdapterCriteria.GetEditorValue("IsOvertime"));
                string strOvertimeCriteria;
                if (_IsOvertime == 0)
                {
                    // Not overdue: for fully stocked-in details (status 2), the days from
                    // VersionDoneTime to InvoiceInStockTime; otherwise the days up to today; in
                    // either case at most LimitTime, with a null limit counting as 0.
                    strOvertimeCriteria = "( \r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))\r\n                                        )";
                }
                else if (_IsOvertime == 1)
                {
                    // Overdue uses a strict greater-than, so a detail whose day count equals
                    // LimitTime counts as not overdue.
                    strOvertimeCriteria = "(\r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))\r\n                                        )";
                }
                else
                {
                    // An always-true placeholder, so the joining code below runs the same way for
                    // every value; e.g. criteria "A=1" become "A=1 And 1=1".
                    strOvertimeCriteria = "1=1";
                }

                if (strGridCriteria != "")
                    strGridCriteria += " And ";
                strGridCriteria += strOvertimeCriteria;
            }

            #endregion

            // New event args carry the combined grid criteria. The field criteria, page index and
            // first/last page flags pass through unchanged.
            PerformQueryEventArgs eQuery = new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, queryPageIndex, toFirstPage, toLastPage);

            //执行查询
            base.OnPerformQuery(eQuery);
        }

        #endregion

        #region 关闭页面

        /// <summary>
        /// 关闭页面
        /// </summary>
        protected override void OnUIClose()
        {
        }

        #endregion

        #region 自定义处理

        /// <summary>
        /// 自定义处理
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // The base handling runs first for every action; after that this method's own switch
            // runs.
            base.CustomAction(strAction);

            // Defaults to the current time. It is replaced only when the whole-invoice in-stock
            // action asks the user for a date.
            DateTime dtInStockTime = DateTime.Now;
            _SelectPage = "";

            if (_adapterResult == null)
                _adapterResult = AdapterResult as SMInvoiceHeader4InStock_Result;

            // The checked rows are read once here, and every case below uses this same list.
            List<DataRow> lstSelect = ((AdapterResultGrid)_adapterResult).ReadSelectedCheckBox();

            string strModuleLog;
            // A _ModuleLog page parameter overrides the default log module name. Several cases
            // then append their own suffix to whichever name was chosen.
            if (((Dictionary<string, string>)PageParms).ContainsKey("_ModuleLog"))
                strModuleLog = ((Dictionary<string, string>)PageParms)["_ModuleLog"];
            else
                strModuleLog = "订单流程_生产入库";

            string strOperationLog = string.Empty;
            DataSet dsReturn = null;
            DataView dvReturn = null;

            // An action name that matches no case does nothing beyond the base handling.
            switch (strAction)
            {
                // Opens the in-stock product list dialog, passing the module log name. Once the
                // dialog closes, the grid is requeried whatever the user did in it.
                case "btnHeaderInStock":
                    {
                        #region 在库产品清单

                        strModuleLog += "_在库产品清单";
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { "30034", "_BizObjID", "10205", "_ModuleLog", strModuleLog }));
                        PerformQuery();
                        return;

                        #endregion
                    }

                // The path depends on the App_SNManager permission. With it, the detail IDs go to
                // a cancel dialog page. Without it, each detail is cancelled through its own
                // server execute.
                case "btnCancelInStock":
                    {
                        #region 取消入库

                        if (ZalveZa.AppShop.ApplicationPermission.App_SNManager)
                        {
                            if (lstSelect.Count <= 0)
                            {
                                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                                return;
                            }

                            // Builds a comma list such as "11,12". A DBNull ID gives empty text,
                            // so if every selected ID is empty the list stays "" and the second
                            // check below catches it.
                            string strInvoiceDetailIDs = "";
                            foreach (DataRow dr in lstSelect)
                            {
                                if (strInvoiceDetailIDs != "")
                                    strInvoiceDetailIDs += ",";
                                strInvoiceDetailIDs += dr["InvoiceDetailID"].ToString();
                            }

                            if (strInvoiceDetailIDs == "")
                            {
                                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                                return;
                            }

                            strModuleLog += "_取消入库";
                            RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("37004?_BizObjID=10141&InvoiceDetailIDStr=" + strInvoiceDetailIDs + "&_ModuleLog=" + strModuleLog));
                            return;
                        }
                        else
                        {
                            #region 基于明细的取消入库

                            // The parameter table is named "IN" and has SessionID and
                            // InvoiceDetailID columns. On a new table the Contains guards always
                            // find nothing, so both columns are added.
                            DataTable dtParam = new DataTable("IN");
                            //组织数据
                            if (!dtParam.Columns.Contains("SessionID")) dtParam.Columns.Add("SessionID", typeof(System.Int64));
                            if (!dtParam.Columns.Contains("InvoiceDetailID")) dtParam.Columns.Add("InvoiceDetailID", typeof(System.Int64));

                            if (lstSelect.Count <= 0)
                            {
                                WinFunction.ShowNormalMessage("请选择有效的数据行！");
                                return;
                            }

                            // With several rows the user gets one general confirmation and no
                            // per-row status check. With a single row, its own in-stock and
                            // shipping status are checked.
                            if (lstSelect.Count > 1)
                            {
                                //多行明细，有些已经入库，有些尚未入库
                                if (WinFunction.ShowConfirmMessage("您选择了多行数据行，数据行间可能存在不同的状态，是否继续取消入库？") != DialogResult.Yes)
                                    return;
                            }
                            else
                            {
                                DataRow drFirst = lstSelect[0];
                                // GetValueOrZero turns null or blank cells into "0", so
                                // Convert.ToInt32 receives numeric text for empty cells.
                                int nInStockStatus = Convert.ToInt32(GetValueOrZero(drFirst, "InStockStatus"));
                                int nOutStockStatus = Convert.ToInt32(GetValueOrZero(drFirst, "OutStockStatus"));

                                // A detail that is not stocked in (status 0) has nothing to
                                // cancel, so the action stops with a message.
                                if (nInStockStatus == 0)
                                {
                                    WinFunction.ShowNormalMessage("所选明细行仍处于未入库状态，无需进行取消入库！");
                                    return;
                                }

                                // Any non-zero shipping status makes the user confirm that
                                // cancelling also cancels the shipment. Any answer but Yes stops
                                // here.
                                if (nOutStockStatus != 0)
                                {
                                    if (WinFunction.ShowConfirmMessage("所选的明细行已经进行过发货，如进行取消入库，则系统将自动对该单进行取消发货，是否继续？") != DialogResult.Yes)
                                        return;
                                }
                            }

                            foreach (DataRow dr in lstSelect)
                            {
                                DataRow drNewRow = dtParam.NewRow();
                                // Every parameter row is stamped with the current client session
                                // ID.
                                drNewRow["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                                long nInvoiceDetailID = Convert.ToInt64(GetValueOrZero(dr, "InvoiceDetailID"));
                                drNewRow["InvoiceDetailID"] = nInvoiceDetailID;
                                dtParam.Rows.Add(drNewRow);
                            }
                            dtParam.AcceptChanges();

                            // Rows go to execute 1000108 one at a time through ExecuteEachRow.
                            // This path does not requery the grid afterwards.
                            ExecuteEachRow(dtParam, 1000108);
                            return;

                            #endregion
                        }

                        #endregion
                    }

                // Collects distinct invoice numbers from the selection and submits each with
                // PreferenceBill 4 to execute 1000037. The log text lists the invoice numbers.
                case "btnChangeHeaderPreferenceBill":
                    {
                        #region 转成生产订单

                        if (lstSelect.Count <= 0)
                            return;

                        if (WinFunction.ShowConfirmMessage("将这些订单转成生产订单，是否继续？") != DialogResult.Yes)
                            return;

                        DataTable dtParam = new DataTable("IN");
                        if (!dtParam.Columns.Contains("InvoiceNo")) dtParam.Columns.Add("InvoiceNo", typeof(System.Int64));
                        if (!dtParam.Columns.Contains("PreferenceBill")) dtParam.Columns.Add("PreferenceBill", typeof(int));

                        //避免重复加入相同的订单
                        List<long> lstFilter = new List<long>();
                        foreach (DataRow dr in lstSelect)
                        {
                            // Rows with a DBNull or blank invoice number are skipped. Non-numeric
                            // text would make Convert.ToInt64 throw.
                            if (dr["InvoiceNo"] == DBNull.Value)
                                continue;
                            if (dr["InvoiceNo"].ToString().TrimEnd() == "")
                                continue;

                            long nInvoiceNo = Convert.ToInt64(dr["InvoiceNo"].ToString().TrimEnd());
                            // Keeps the first occurrence only; e.g. selected rows on invoices 5, 5
                            // and 7 produce parameter rows for 5 and 7.
                            if (lstFilter.Contains(nInvoiceNo))
                                continue;
                            lstFilter.Add(nInvoiceNo);
                        }

                        if (lstFilter.Count == 0)
                        {
                            WinFunction.ShowNormalMessage("请选择有效订单行!");
                            return;
                        }

                        string strInvoiceNos = "";
                        foreach (long nInvoiceNo in lstFilter)
                        {
                            DataRow drNewRow = dtParam.NewRow();
                            drNewRow["InvoiceNo"] = nInvoiceNo;
                            drNewRow["PreferenceBill"] = 4;
                            dtParam.Rows.Add(drNewRow);
                            // The list keeps a trailing comma, which TrimEnd removes when the log
                            // text is built; e.g. "5,7," becomes "5,7".
                            strInvoiceNos = strInvoiceNos + nInvoiceNo + ",";
                        }
                        dtParam.AcceptChanges();

                        int nExecuteID = 1000037;
                        try
                        {
                            strOperationLog = this.PageTitle + "_转成生产订单";
                            string strContent = string.Format("订单流程生产入库界面中[订单编号：{0}]的订单进行转成生产订单操作。", strInvoiceNos.TrimEnd(','));
                            // The log parameters are three parts separated by carriage returns:
                            // the module log, the operation log and the content sentence.
                            string logParams = "_ModuleLog=" + strModuleLog + "\r_OperationLog=" + strOperationLog + "\r" + strContent;
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.BizObjID,
                                0, "", logParams, false, nExecuteID, dtParam, ref dvReturn, ref dsReturn);
                        }
                        catch (Exception ex)
                        {
                            // Failures are reported through DealWithError and not rethrown. In
                            // either case the grid is not requeried.
                            WinFunction.DealWithError(ex);
                        }

                        return;

                        #endregion
                    }

                // Builds the lists for a payment-collection SMS, checks the in-stock status of the
                // invoices and opens the SMS sending page.
                case "btnSendSMS":
                    {
                        #region 催收款短信

                        // Unlike the other cases, an empty selection raises an exception here
                        // instead of showing a message box.
                        if (lstSelect == null || lstSelect.Count == 0)
                            throw new Exception("请选择单据!");

                        string strInvoiceNos = "", strCustomerNCodeIDs = "", strInvoiceDetailIDs = "";
                        // The three lists are built in parallel in row order. An invoice number
                        // repeats when several of its details are selected.
                        for (int i = 0; i < lstSelect.Count; i++)
                        {
                            DataRow dr = lstSelect[i];

                            if (strInvoiceNos != "")
                                strInvoiceNos += ",";
                            strInvoiceNos += dr["InvoiceNo"].ToString().TrimEnd();

                            //添加客户ID
                            if (strCustomerNCodeIDs != "")
                                strCustomerNCodeIDs += ",";
                            strCustomerNCodeIDs += dr["CustomerNCodeID"].ToString().TrimEnd();

                            //添加明细行ID
                            if (strInvoiceDetailIDs != "")
                                strInvoiceDetailIDs += ",";
                            strInvoiceDetailIDs += dr["InvoiceDetailID"].ToString().TrimEnd();
                        }

                        strModuleLog += "_催收款短信";

                        int sessionID = 0;
                        enDataProxyError dataProxyError = default(enDataProxyError);
                        string strInfo = "";
                        // Reads the invoice rows matching the collected numbers. ParseDBReturn
                        // then processes the session, error code and info text returned by the
                        // call.
                        DataView dvInvoice = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1000000, " InvoiceNo in ( " + strInvoiceNos + " )",
                            ref sessionID, ref dataProxyError, ref strInfo);
                        WinFunction.ParseDBReturn(sessionID, dataProxyError, strInfo);
                        DataTable dtInvoice = dvInvoice.ToTable();

                        // Any invoice whose InvoiceInStockStatus is not 2 clears the flag; a blank
                        // status counts as 0.
                        bool bAllIsInStock = true;
                        for (int i = 0; i < dtInvoice.Rows.Count; i++)
                        {
                            if (Convert.ToInt32(GetValueOrZero(dtInvoice.Rows[i], "InvoiceInStockStatus")) != 2)
                                bAllIsInStock = false;
                        }

                        if (!bAllIsInStock)
                        {
                            // Only an explicit No stops here. The other confirmations in this
                            // method stop on any answer but Yes.
                            if (WinFunction.ShowConfirmMessage("所选订单并非都处于完全入库状态，是否继续发送？") == DialogResult.No)
                                return;
                        }

                        // The SMS page receives the invoice, detail and customer ID lists plus the
                        // module log name, all as URL query values.
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30019?_BizObjID=10040&SendMsgType=ReceiveAll&InvoiceNostr=" + strInvoiceNos
                            + "&InvoiceDetailIDstr=" + strInvoiceDetailIDs + "&CustomerNCodeIDStr=" + strCustomerNCodeIDs + "&_ModuleLog=" + strModuleLog));
                        return;

                        #endregion
                    }

                // Cancels dispatch (planning) for the selected details. When the
                // PTUsingProductionTask setting is on, it goes through the production task path
                // instead.
                case "btnCancelPlan":
                    {
                        #region 取消派单

                        bool bUsingProductionTask = false;
                        // The flag starts as false and is passed by reference so the configuration
                        // lookup can fill it in.
                        ZalveZa.AppConfig.Settings.GetConfigValue("PTUsingProductionTask", ref bUsingProductionTask);

                        if (bUsingProductionTask)
                        {
                            if (lstSelect.Count <= 0)
                            {
                                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                                return;
                            }

                            // Clone copies only the grid schema; ImportRow then copies each
                            // selected row with its values into the new table.
                            DataTable dtTaskParam = lstSelect[0].Table.Clone();
                            foreach (DataRow dr in lstSelect)
                            {
                                dtTaskParam.ImportRow(dr);
                            }

                            strOperationLog = this.PageTitle + "_取消派单";
                            // This path skips the per-row checks below. It calls object 10006 with
                            // execute 1000602 instead of the page's own BizObjID.
                            ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(10006, 1000602, dtTaskParam, "", "", strModuleLog, strOperationLog,
                                (string)RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out dsReturn, out dvReturn);
                            return;
                        }

                        if (lstSelect.Count <= 0)
                        {
                            WinFunction.ShowNormalMessage("请选择有效的数据行！");
                            return;
                        }

                        if (lstSelect.Count > 1)
                        {
                            if (WinFunction.ShowConfirmMessage("您选择了多行数据行，数据行间可能存在不同的状态，是否继续取消派单？") != DialogResult.Yes)
                                return;
                        }

                        // Rows are checked in order, and the first failing row ends the whole
                        // action. An outsourced row (ProduceMode 1) or an unplanned row is
                        // rejected with an error. A stocked-in or shipped row needs confirmation,
                        // and a No on any row cancels all of them.
                        for (int i = 0; i < lstSelect.Count; i++)
                        {
                            DataRow dr = lstSelect[i];

                            int nIsPlanned = Convert.ToInt32(GetValueOrZero(dr, "IsPlanned"));
                            int nInStockStatus = Convert.ToInt32(GetValueOrZero(dr, "InStockStatus"));
                            int nOutStockStatus = Convert.ToInt32(GetValueOrZero(dr, "OutStockStatus"));

                            if (Convert.ToInt32(GetValueOrZero(dr, "ProduceMode")) == 1)
                            {
                                WinFunction.ShowErrorMessage("[" + dr["CustomBrand"].ToString() + "]是外购订单，此操作无效!");
                                return;
                            }

                            if (nIsPlanned == 0)
                            {
                                WinFunction.ShowErrorMessage("[" + dr["CustomBrand"].ToString() + "]不处于派单状态的订单，无需进行取消派单！");
                                return;
                            }

                            if (nInStockStatus != 0 || nOutStockStatus != 0)
                            {
                                if (WinFunction.ShowConfirmMessage("[" + dr["CustomBrand"].ToString() + "]已经进行过入库/发货的订单，如进行取消派单，则系统将自动对该单进行取消入库/发货，是否继续？") != DialogResult.Yes)
                                    return;
                            }
                        }

                        // Unlike per-detail in-stock cancelling, all rows go to execute 1000107 in
                        // one table, with the full grid schema kept.
                        DataTable dtParam = lstSelect[0].Table.Clone();
                        foreach (DataRow dr in lstSelect)
                        {
                            dtParam.ImportRow(dr);
                        }

                        strOperationLog = this.PageTitle + "_取消派单";
                        ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000107, dtParam, "", "", strModuleLog, strOperationLog,
                            (string)RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out dsReturn, out dvReturn);
                        return;

                        #endregion
                    }

                // Asks for a new in-stock time and sends it with every selected detail ID to
                // execute 1000149.
                case "btnUpdateInStockTime":
                    {
                        #region 修改入库时间

                        if (lstSelect.Count <= 0)
                            return;

                        SetTimer dlg = new SetTimer("入库时间");
                        dlg.IsShowInfo = true;
                        dlg.InfomationString = "只会修改已完全入库的明细行";
                        RequestPage.ShowDialogPage((IPageApp)dlg);

                        // The chosen time is read before the confirmation check; if the dialog was
                        // not confirmed, the value is simply not used.
                        DateTime dtNewInStockTime = dlg.GetSelectedTime();

                        if (!dlg.IsConfirmed())
                            return;

                        DataTable dtParam = new DataTable("IN");
                        if (!dtParam.Columns.Contains("InvoiceDetailID")) dtParam.Columns.Add("InvoiceDetailID", typeof(System.Int64));
                        if (!dtParam.Columns.Contains("InStockTime")) dtParam.Columns.Add("InStockTime", typeof(DateTime));

                        // Rows with a DBNull or blank detail ID are skipped. Every remaining row
                        // gets the same time.
                        foreach (DataRow dr in lstSelect)
                        {
                            if (dr["InvoiceDetailID"] == DBNull.Value)
                                continue;
                            if (dr["InvoiceDetailID"].ToString().TrimEnd() == "")
                                continue;

                            DataRow drNewRow = dtParam.NewRow();
                            drNewRow["InvoiceDetailID"] = Convert.ToInt64(dr["InvoiceDetailID"]);
                            drNewRow["InStockTime"] = dtNewInStockTime;
                            dtParam.Rows.Add(drNewRow);
                        }

                        int nExecuteID = 1000149;
                        strOperationLog = this.PageTitle + "_修改入库时间";
                        // No requery follows this execute.
                        ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(this.BizObjID, nExecuteID, dtParam, "", "", strModuleLog, strOperationLog,
                            (string)RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out dsReturn, out dvReturn);
                        return;

                        #endregion
                    }

                // Stocks in the selected details as whole invoices through execute 1011806, then
                // requeries the grid.
                case "btnInStockAll":
                    {
                        #region 整单入库

                        if (lstSelect.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        //是否指定入库日期
                        bool bAppointedDay = false;
                        // TSAppointedDay decides whether the user picks the in-stock date. When it
                        // is off, no InStockTime column is sent.
                        ZalveZa.AppConfig.Settings.GetConfigValue("TSAppointedDay", ref bAppointedDay);

                        if (bAppointedDay)
                        {
                            SetTimer dlg = new SetTimer("整单入库日期");
                            RequestPage.ShowDialogPage((IPageApp)dlg);
                            dtInStockTime = dlg.GetSelectedTime();

                            if (!dlg.IsConfirmed())
                                return;
                        }

                        // The parameter table has the grid's schema. Only InvoiceDetailID,
                        // InvoiceNo and the optional InStockTime are filled, so the other columns
                        // stay null.
                        DataTable dtParam = lstSelect[0].Table.Clone();

                        if (bAppointedDay)
                        {
                            if (!dtParam.Columns.Contains("InStockTime")) dtParam.Columns.Add("InStockTime", typeof(DateTime));
                        }

                        //避免重复加入相同的行
                        List<long> lstFilter = new List<long>();
                        // Both IDs must be present on every selected row: Convert.ToInt64 throws
                        // on DBNull. Duplicate detail IDs are sent only once.
                        foreach (DataRow dr in lstSelect)
                        {
                            DataRow drNewRow = dtParam.NewRow();
                            long nInvoiceDetailID = Convert.ToInt64(dr["InvoiceDetailID"]);
                            long nInvoiceNo = Convert.ToInt64(dr["InvoiceNo"]);

                            if (lstFilter.Contains(nInvoiceDetailID))
                                continue;
                            lstFilter.Add(nInvoiceDetailID);

                            drNewRow["InvoiceDetailID"] = nInvoiceDetailID;
                            drNewRow["InvoiceNo"] = nInvoiceNo;
                            dtParam.Rows.Add(drNewRow);

                            // The time is set after the row is added to the table; the cell
                            // belongs to the same row object, so the value still reaches the
                            // table.
                            if (bAppointedDay)
                                drNewRow["InStockTime"] = dtInStockTime;
                        }

                        strOperationLog = this.PageTitle + "_整单入库";
                        ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(this.BizObjID, 1011806, dtParam, "", "", strModuleLog, strOperationLog,
                            (string)RecordLogKeyFieldName, (DataTable)GetResultConfigData(), (string)PKey, out dsReturn, out dvReturn);

                        // Requeries so the grid shows the new in-stock status.
                        PerformQuery();
                        return;

                        #endregion
                    }

                // Sends in-stock SMS messages for the selected details, but only when automatic
                // SMS is switched on and only for details that are fully stocked in.
                case "InStock":
                    {
                        #region 入库短信

                        if (lstSelect.Count <= 0)
                            return;

                        //未填写本次入库数的生产单
                        string strCustomBrands = "";
                        // Collects the CustomBrand of every row whose CurrentInStockedQty is
                        // DBNull or blank, so the user can confirm them as one list.
                        foreach (DataRow dr in lstSelect)
                        {
                            if (dr["CurrentInStockedQty"] != DBNull.Value && dr["CurrentInStockedQty"].ToString().TrimEnd() != "")
                                continue;

                            if (strCustomBrands != "")
                                strCustomBrands += ",";
                            strCustomBrands += dr["CustomBrand"].ToString().TrimEnd();
                        }

                        if (strCustomBrands != "")
                        {
                            if (WinFunction.ShowConfirmMessage("以下生产单未填写本次入库数，系统将设置为完全入库，是否继续？\n" + strCustomBrands) != DialogResult.Yes)
                                return;
                        }

                        int sessionID = 0;
                        enDataProxyError dataProxyError = default(enDataProxyError);
                        string strInfo = "";
                        // Reads the SMS settings filtered by OrderType = 1. If no settings row
                        // comes back, or SMSAuto is 0, the action ends silently.
                        DataView dvSMSAuto = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1009801, "OrderType = 1",
                            ref sessionID, ref dataProxyError, ref strInfo);
                        WinFunction.ParseDBReturn(sessionID, dataProxyError, strInfo);
                        DataTable dtSMSAuto = dvSMSAuto.ToTable();

                        if (dtSMSAuto.Rows.Count <= 0)
                            return;

                        //非自动发送短信
                        if (Convert.ToInt32(dtSMSAuto.Rows[0]["SMSAuto"]) == 0)
                            return;

                        string strInvoiceDetailIDs = "";
                        foreach (DataRow dr in lstSelect)
                        {
                            if (strInvoiceDetailIDs != "")
                                strInvoiceDetailIDs += ",";
                            strInvoiceDetailIDs += dr["InvoiceDetailID"].ToString().TrimEnd();
                        }

                        sessionID = 0;
                        dataProxyError = default(enDataProxyError);
                        strInfo = "";
                        // Re-reads only the selected details with InStockStatus 2. Rows not fully
                        // stocked in drop out of the lists that follow.
                        DataView dvInStock = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1000000, "InStockStatus = 2 and InvoiceDetailID in (" + strInvoiceDetailIDs + ")",
                            ref sessionID, ref dataProxyError, ref strInfo);
                        WinFunction.ParseDBReturn(sessionID, dataProxyError, strInfo);
                        DataTable dtInStock = dvInStock.ToTable();

                        string strInvoiceNos = "", strCustomerNCodeIDs = "";
                        // The detail ID list is rebuilt from the fully stocked-in rows only. If
                        // none qualify, all three lists are empty and the page still opens.
                        strInvoiceDetailIDs = "";
                        for (int i = 0; i < dtInStock.Rows.Count; i++)
                        {
                            DataRow dr = dtInStock.Rows[i];

                            if (strInvoiceNos != "")
                                strInvoiceNos += ",";
                            strInvoiceNos += dr["InvoiceNo"].ToString().TrimEnd();

                            if (strCustomerNCodeIDs != "")
                                strCustomerNCodeIDs += ",";
                            strCustomerNCodeIDs += dr["CustomerNCodeID"].ToString().TrimEnd();

                            if (strInvoiceDetailIDs != "")
                                strInvoiceDetailIDs += ",";
                            strInvoiceDetailIDs += dr["InvoiceDetailID"].ToString().TrimEnd();
                        }

                        // Unlike the payment-collection SMS, no _ModuleLog value is passed to the
                        // page here.
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30019?_BizObjID=10040&SendMsgType=ReceiveAll&InvoiceNostr=" + strInvoiceNos
                            + "&InvoiceDetailIDstr=" + strInvoiceDetailIDs + "&CustomerNCodeIDStr=" + strCustomerNCodeIDs));
                        return;

                        #endregion
                    }

                // Opens the work-process page filtered to the CustomBrand values of the selected
                // rows.
                case "btnWorkProcess":
                    {
                        #region 启动工序

                        if (lstSelect.Count <= 0)
                            return;

                        string strCustomBrands = "";
                        foreach (DataRow dr in lstSelect)
                        {
                            if (strCustomBrands != "")
                                strCustomBrands += ",";
                            // Each brand becomes a quoted literal with its single quotes doubled;
                            // e.g. brands X1 and Y'2 give 'X1','Y''2'.
                            strCustomBrands = strCustomBrands + "'" + dr["CustomBrand"].ToString().TrimEnd().Replace("'", "''") + "'";
                        }

                        string strCustomCriteria = "CustomBrand in (" + strCustomBrands + ") ";

                        Control ctlPage = RequestPage.GetPageByURLParams(new string[] { "30027", "_BizObjID", "10123", "CustomCriteria", strCustomCriteria }) as Control;
                        Rectangle rectWorkingArea = Screen.PrimaryScreen.WorkingArea;
                        // The dialog is sized from the primary screen's working area; e.g. a
                        // 1920x1040 area gives 1824x936.
                        ctlPage.Size = new Size((int)(rectWorkingArea.Width * 0.95), (int)(rectWorkingArea.Height * 0.9));

                        IPageApp pageApp = ctlPage as IPageApp;
                        pageApp.DialogSizeAuto = true;
                        RequestPage.ShowDialogPage(pageApp);
                        return;

                        #endregion
                    }

                // Opens the invoice edit page for the first selected row only; any other selected
                // rows are ignored.
                case "OpenView":
                    {
                        #region 打开订单编辑界面

                        if (lstSelect.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // A blank invoice number on the first row is rejected the same way as an
                        // empty selection.
                        string strInvoiceNo = lstSelect[0]["InvoiceNo"].ToString().TrimEnd();
                        if (strInvoiceNo == "")
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + strInvoiceNo + "&_PageStatus=_Edit"));
                        return;

                        #endregion
                    }

                // With App_SNManager, opens the barcode in-stock page for the first selected
                // detail. Without it, opens the manual-number in-stock form.
                case "btnInStockByNo":
                    {
                        #region 手工条码入库

                        if (ZalveZa.AppShop.ApplicationPermission.App_SNManager)
                        {
                            string strInvoiceDetailID = "";
                            // The detail ID is passed only when a row is selected and its ID is
                            // not DBNull; otherwise an empty value is sent.
                            if (lstSelect.Count > 0 && lstSelect[0]["InvoiceDetailID"] != DBNull.Value)
                                strInvoiceDetailID = lstSelect[0]["InvoiceDetailID"].ToString();

                            strModuleLog += "_条码手工入库";

                            IPageApp pageApp = (IPageApp)RequestPage.GetPageByURLParams(new string[] { "37007", "_ModuleLog", strModuleLog, "InvoiceDetailID", strInvoiceDetailID });
                            RequestPage.ShowDialogPage(pageApp);

                            // Requeries only when the page reports changed data.
                            if (pageApp.IsDataDirty)
                                PerformQuery();
                            return;
                        }
                        else
                        {
                            strOperationLog = this.PageTitle + "_手工条码入库";
                            // The {0} placeholder is not formatted here; the template reaches the
                            // form unchanged inside mstrLogInfo.
                            string strContent = "订单流程生产入库界面【生产单号】为{0}的订单进行手工条码入库操作";
                            string strLogInfo = "_ModuleLog=" + strModuleLog + "\r_OperationLog=" + strOperationLog + "\r" + strContent;

                            SNInStockBillWithNo frmbusiness = new SNInStockBillWithNo()
                            {
                                mBizObjID = this.BizObjID,
                                mstrLogInfo = strLogInfo
                            };

                            RequestPage.ShowDialogPage((IPageApp)frmbusiness);

                            // Requeries only when the form reports that an in-stock was performed.
                            if (frmbusiness.IsPerformInStock)
                                PerformQuery();
                            return;
                        }

                        #endregion
                    }
            }
        }

        #endregion

        #region 逐行执行

        /// <summary>
        /// 将参数表逐行提交执行
        /// </summary>
        /// <param name="dtParam">参数表</param>
        /// <param name="nExecuteID">执行编号</param>
        private void ExecuteEachRow(DataTable dtParam, int nExecuteID)
        {
            // These outputs are shared by all iterations, and each execute overwrites them.
            DataView dvReturn = null;
            DataSet dsReturn = null;

            int nRowCount = dtParam.Rows.Count;
            for (int i = 0; i < nRowCount; i++)
            {
                DataRow drSource = dtParam.Rows[i];
                // Each row is copied into a one-row clone of the table, so every Execute call
                // receives exactly one detail. ItemArray copies the values column by column.
                DataTable dtRow = dtParam.Clone();
                DataRow drNewRow = dtRow.NewRow();
                drNewRow.ItemArray = drSource.ItemArray;
                dtRow.Rows.Add(drNewRow);
                dtRow.AcceptChanges();

                int sessionID = 0;
                enDataProxyError dataProxyError = default(enDataProxyError);
                string strInfo = "";
                int nCount = 0;

                ZalveZa.Data.WSSynCaller.Execute(nExecuteID, dtRow, "", ref dvReturn, ref dsReturn, ref sessionID, ref dataProxyError, ref strInfo, ref nCount);
                // The return of each row is processed right after its own call, before the next
                // row is sent.
                WinFunction.ParseDBReturn(sessionID, dataProxyError, strInfo);
            }
        }

        /// <summary>
        /// 取得去掉尾部空白的列值，空值时返回"0"
        /// </summary>
        private static string GetValueOrZero(DataRow dr, string strColumnName)
        {
            // Only trailing whitespace is trimmed; e.g. "12  " gives "12", while DBNull or "   "
            // gives "0".
            if (dr[strColumnName] == DBNull.Value || dr[strColumnName].ToString().TrimEnd() == "")
                return "0";
            return dr[strColumnName].ToString().TrimEnd();
        }

        #endregion

        #region 读取数据完毕后的处理

        /// <summary>
        /// 读取数据完毕后的处理
        /// </summary>
        /// <param name="args"></param>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // With no data source the shaping below is skipped, but the base handling and
            // SetPrintArgs still run.
            if (args.DataSource != null)
            {
                DataTable dtResult = ((DataSet)args.DataSource).Tables[0];

                #region 只保留选择的数据行

                DataView dvResult = new DataView(dtResult);
                // Keeps rows with Z_Select = 1. If no row is selected, the table is left untouched
                // and every row is printed.
                dvResult.RowFilter = "Z_Select = 1";
                DataTable dtSelectedResult = ((DataSet)args.DataSource).Tables[0].Clone();

                foreach (DataRowView drv in dvResult)
                {
                    dtSelectedResult.ImportRow(drv.Row);
                }

                if (dtSelectedResult.Rows.Count != 0)
                {
                    // The original table is cleared and refilled, so the DataSet passed to the
                    // report holds only the selected rows.
                    dtResult.Clear();
                    foreach (DataRow dr in dtSelectedResult.Rows)
                    {
                        dtResult.ImportRow(dr);
                    }
                }

                #endregion

                // Adds the two extra columns that the per-page summary below writes into.
                if (!dtResult.Columns.Contains("DetailDescription_PageTotal"))
                    dtResult.Columns.Add("DetailDescription_PageTotal", typeof(string));

                if (!dtResult.Columns.Contains("isDisplayInReport"))
                    dtResult.Columns.Add("isDisplayInReport", typeof(byte));

                DataRow drTemplateConfig = (DataRow)args.ReportTemplateConfig;

                // Padding and per-page summaries run only when the template config row has a
                // Description column; its value is read as the number of rows per page.
                if (drTemplateConfig != null && drTemplateConfig.Table.Columns.Contains("Description"))
                {
                    #region 补齐空行到整页

                    //每页行数
                    int nPageRows = 23;
                    // If Description is not a number, or is 0 and the modulo throws, the catch
                    // falls back to 23 rows per page. No padding is added then, but the summaries
                    // below still use 23.
                    try
                    {
                        nPageRows = Convert.ToInt32(drTemplateConfig["Description"].ToString().TrimEnd());

                        // Pads the table with blank rows up to the next page boundary; e.g. 50
                        // rows at 23 per page gives 23 - 50 % 23 = 19 blank rows, for 69 in all.
                        // When the count is already a whole number of pages no blank rows are
                        // added.
                        int nBlankRows = (nPageRows - dtResult.Rows.Count % nPageRows) % nPageRows;
                        for (int i = 0; i < nBlankRows; i++)
                        {
                            DataRow drBlank = dtResult.NewRow();
                            dtResult.Rows.Add(drBlank);
                        }
                    }
                    catch
                    {
                        nPageRows = 23;
                    }

                    #endregion

                    #region 汇总每页的明细描述

                    // Collects the descriptions of one page; the text is reset after each page-end
                    // row.
                    string strPageTotal = "";
                    int nRowCount = dtResult.Rows.Count;
                    for (int i = 0; i < nRowCount; i++)
                    {
                        DataRow dr = dtResult.Rows[i];
                        // nMod is 0 on each page's last row; with 23 rows per page that is index
                        // 22, 45, 68 and so on.
                        int nMod = (i + 1) % nPageRows;

                        // Every row's description is added first, so a page's last row is
                        // included before the accumulated text is written out.
                        {
                            string strDetailDescription = dr["DetailDescription"].ToString().TrimEnd();
                            if (strDetailDescription != "")
                            {
                                if (strPageTotal != "")
                                    strPageTotal += "；";
                                // Numbering uses the 1-based position in the whole table and a
                                // full-width semicolon separator; e.g. the first row of page 2 is
                                // written as "24、 text".
                                strPageTotal = strPageTotal + (i + 1) + "、 " + strDetailDescription + " ";
                            }
                        }
                        // A page-end row is marked for display even when its page had no
                        // descriptions; its summary is then empty.
                        if (nMod == 0)
                        {
                            //页末行
                            dtResult.Rows[i]["DetailDescription_PageTotal"] = strPageTotal;
                            dtResult.Rows[i]["isDisplayInReport"] = 1;
                            strPageTotal = "";
                        }

                        // Covers a partial final page, which happens when padding was skipped;
                        // e.g. 30 rows at 23 per page put the summary of rows 24 to 30 on the last
                        // row.
                        if (i == dtResult.Rows.Count - 1 && strPageTotal != "")
                        {
                            //最后一行
                            dtResult.Rows[i]["DetailDescription_PageTotal"] = strPageTotal;
                            dtResult.Rows[i]["isDisplayInReport"] = 1;
                            strPageTotal = "";
                        }
                    }

                    #endregion
                }
            }

            // Runs only after the data has been reshaped, so the base and SetPrintArgs see the
            // filtered, padded table.
            base.OnRequestReportArgsReady(args);
            SetPrintArgs(args, 1);
        }
        #endregion

        #region 处理查询得到的数据

        /// <summary>
        /// 处理查询得到的数据
        /// </summary>
        /// <param name="args"></param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // Adds nothing; the query result is handled only by the base.
            base.OnHandleQueryResult(args);
        }

        #endregion

        #region 处理查询的数据Schema配置

        /// <summary>
        /// 处理查询的数据Schema配置
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            // After the base builds the result schema config, the door parameter helper adjusts
            // it, passing true as its flag.
            base.OnGetResultConfigData(args);

            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        #endregion

        #region 查询明细分页，提取Schema数据

        /// <summary>
        /// 查询明细分页，提取Schema数据
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            // Adds nothing; schema data comes only from the base.
            base.OnRetrieveSchemaDataEvent(e);
        }

        #endregion

        #region 查询明细分页，提取页面数据

        /// <summary>
        /// 查询明细分页，提取页面数据
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            // After the base fills the page table, SetFinishPercent runs on that same table.
            base.OnRetrievePageDataEvent(e);

            SMCommonFunction.SetFinishPercent(e.PageTable);
        }

        #endregion

        #region 查询明细分页，提取全部页面数据

        /// <summary>
        /// 查询明细分页，提取全部页面数据
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            // Same finish-percent step as for a single page, applied here to the table holding all
            // rows.
            base.OnRetrieveAllDataEvent(e);

            DataTable dt = e.ReturnTable;

            SMCommonFunction.SetFinishPercent(dt);
        }

        #endregion

        #region 完成打印报表

        /// <summary>
        /// 完成打印报表
        /// </summary>
        /// <param name="sender">打印按钮</param>
        /// <param name="e"></param>
        protected override void OnEndPrint(Object sender, EventArgs e)
        {
            // After the base finishes printing, the print status is recorded through
            // InsertPrintReportStatus.
            base.OnEndPrint(sender, e);
            InsertPrintReportStatus();
        }

        #endregion

        #region 展开查询条件，主要是形成查询用的查询条件配置信息

        /// <summary>
        /// 展开查询条件，主要是形成查询用的查询条件配置信息
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            // The door parameter helper adjusts the criteria config after the base has built it.
            base.OnGetCriteriaConfigData(args);

            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        #endregion

        #region 展开查询条件，主要是形成查询用的查询条件配置信息

        /// <summary>
        /// 展开查询条件，主要是形成查询用的查询条件配置信息
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            // The door parameter helper adjusts the criteria project data after the base has built
            // it.
            base.OnGetCriteriaProjectData(args);

            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }
        #endregion

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            // Appends CustomerNCodeID with a comma only when fields already exist; e.g. "A,B"
            // becomes "A,B,CustomerNCodeID" and "" becomes "CustomerNCodeID".
            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }
    }
}
