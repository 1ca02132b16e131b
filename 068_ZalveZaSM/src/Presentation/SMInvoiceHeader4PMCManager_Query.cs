/*
 * Drives a query page over invoice detail rows for PMC management: it narrows every query with a
 * customer-list filter and an optional overtime filter, and turns toolbar actions on the checked
 * grid rows into stored-procedure calls, dialogs or other pages. The checked rows
 * (ReadSelectedCheckBox) feed most actions, while the focused lines (ReadSelectedLine) are used
 * only for cancelling dispatch and opening the invoice view. Printing runs in two steps that must
 * come in order: OnRequestReportArgsReady trims and pads the print table and keeps the arguments
 * in reportArgs, and OnEndPrint later reads them back to record print results by template type.
 * The result adapter is cached on first use and shared by every handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.Helper;
using ZalveZa.Plugin;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;


namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4PMCManager_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4PMCManager_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Cached from AdapterResult the first time any handler needs it, so each handler checks
        /// for null before using it.
        /// </summary>
        private SMInvoiceHeader4PMCManager_Result resultAdapter;
        private AdapterCriteriaGrid criteriaGrid;
        /// <summary>
        /// Set at the end of OnRequestReportArgsReady and read by OnEndPrint, so OnEndPrint relies
        /// on the request step having run first for the same print job.
        /// </summary>
        private RequestReportArgs reportArgs;
        private string logModule;
        private string logOperation;
        private string logAction;
        private string logDetail;
        /// <summary>
        /// Reset to empty at the start of each CustomAction, then filled with the checked rows'
        /// InvoiceName values, each followed by "、".
        /// </summary>
        private string invoiceNames;
        private string customerCriterial;

        /// <summary>
        /// Builds the final grid filter by appending, with " And ", first the customer-list
        /// criteria and then the overtime criteria to whatever the grid already supplied, and hands
        /// a new argument object carrying it to the base query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string FieldsCriteria = (string)e.FieldsCriteria;
            string GridCriteria = (string)e.GridCriteria;
            int ToPageIndex = e.ToPageIndex;
            bool ToFirstPage = e.ToFirstPage;
            bool ToLastPage = e.ToLastPage;
            string criteria = "";

            if (resultAdapter == null)
            {
                resultAdapter = this.AdapterResult as SMInvoiceHeader4PMCManager_Result;
            }
            if (criteriaGrid == null)
            {
                criteriaGrid = this.AdapterCriteria as AdapterCriteriaGrid;
            }

            // The adapter's own customer-list criteria win; the shared PMC bill filter is only the
            // fallback when the adapter has none.
            criteria = resultAdapter.CustomerListViewCriteria;
            if (criteria == null || criteria == "")
            {
                criteria = Controls.CustomerListViewModel.QueryFilterString.Filter4PMCBill;
            }

            // The same empty check decides between starting the filter and joining it, so an empty
            // grid filter never gets a leading " And ".
            if (criteria != "")
            {
                if (GridCriteria == "")
                {
                    GridCriteria = criteria;
                }
                else
                {
                    GridCriteria = GridCriteria + " And " + criteria;
                }
            }

            // A DBNull editor value means no overtime choice was made, and then no overtime
            // condition is added at all.
            if (this.AdapterCriteria.GetEditorValue("IsOvertime") != System.DBNull.Value)
            {
                // The variable that held the customer criteria is reused here; the customer part
                // has already been merged into GridCriteria above, so overwriting it loses
                // nothing.
                int isOvertime = Convert.ToInt32(this.AdapterCriteria.GetEditorValue("IsOvertime"));
                if (isOvertime == 0)
                {
                    // Within-limit rows: days from VersionDoneTime to InvoiceInStockTime when
                    // InStockStatus is 2, or to today otherwise, must not exceed LimitTime, with a
                    // null LimitTime read as 0. Example: done Monday, stocked Thursday, LimitTime
                    // 5 gives 3 days, which is not over 5, so the row matches.
                    criteria = "( \r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))\r\n                                        )";
                }
                else if (isOvertime == 1)
                {
                    // The exact opposite of the within-limit test, using > instead of <=, so
                    // together the two filters split the rows with no overlap.
                    criteria = "(\r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))\r\n                                        )";
                }
                else
                {
                    // Any other value yields an always-true condition, which still gets appended
                    // but does not remove rows.
                    criteria = "1=1";
                }

                if (GridCriteria == "")
                {
                    GridCriteria = criteria;
                }
                else
                {
                    GridCriteria = GridCriteria + " And " + criteria;
                }
            }

            PerformQueryEventArgs pqe = new PerformQueryEventArgs(FieldsCriteria, GridCriteria, ToPageIndex, ToFirstPage, ToLastPage);
            base.OnPerformQuery(pqe);

        }

        /// <summary>
        /// Runs the base check first, then adds a confirmation only for the "Planned" action;
        /// answering anything but Yes sets IsCancel so the dispatch does not run.
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            base.BeforePerformAction(strAction, out IsCancel);
            if (!strAction.Equals("Planned"))
            {
                return;
            }

            List<DataRow> drs = new List<DataRow>();
            // With the SN manager permission the check is on whether barcodes were created;
            // without it the check is on the label count, SNQty.
            if (AppShop.ApplicationPermission.App_SNManager)
            {
                if (resultAdapter == null)
                {
                    resultAdapter = this.AdapterResult as SMInvoiceHeader4PMCManager_Result;
                }
                drs = ((AdapterResultGrid)resultAdapter).ReadSelectedCheckBox();

                string strNoSNString = "";
                foreach (DataRow dr in drs)
                {
                    // Rows with no InvoiceDetailID are skipped, so they never appear in the
                    // warning.
                    if (dr["InvoiceDetailID"] == System.DBNull.Value)
                    {
                        continue;
                    }
                    // A null IsCreateSN counts as not created, so such rows are listed.
                    bool isCreateSN = dr["IsCreateSN"] == System.DBNull.Value ? false : Convert.ToBoolean(dr["IsCreateSN"]);
                    string customBrand = dr["CustomBrand"].ToString().TrimEnd();
                    if (isCreateSN)
                    {
                        continue;
                    }
                    if (strNoSNString != "")
                    {
                        strNoSNString += ",";
                    }
                    strNoSNString += customBrand;
                }

                // If every checked row passes, the method returns with IsCancel as the base left
                // it, and no prompt appears.
                if (strNoSNString == "")
                {
                    return;
                }
                if (WinFunction.ShowConfirmMessage("以下生产单未生成条码，是否继续派单？\n" + strNoSNString) != DialogResult.Yes)
                {
                    IsCancel = true;
                }
            }
            else
            {
                // Unlike the branch above, rows without an InvoiceDetailID are not skipped here,
                // so they are listed when their SNQty is null or zero.
                drs = ((AdapterResultGrid)resultAdapter).ReadSelectedCheckBox();

                string strNoSNQtyString = "";
                foreach (DataRow dr in drs)
                {
                    string customBrand = dr["CustomBrand"].ToString().TrimEnd();
                    int snQty = 0;
                    if (dr["SNQty"] != System.DBNull.Value)
                    {
                        decimal qty = Convert.ToDecimal(dr["SNQty"]);
                        // The decimal is rounded through the "0" format before the int conversion.
                        // Example: 0.4 becomes 0 and the row is listed, while 2.7 becomes 3 and
                        // the row passes.
                        snQty = Convert.ToInt32(qty.ToString("0"));
                    }
                    if (snQty != 0)
                    {
                        continue;
                    }
                    if (strNoSNQtyString != "")
                    {
                        strNoSNQtyString += ",";
                    }
                    strNoSNQtyString += customBrand;
                }

                if (strNoSNQtyString == "")
                {
                    return;
                }
                // The prompt asks the user to either let material calculation generate the label
                // counts or edit them by hand, and then whether to go on dispatching.
                string strMessage = "以下生产单未生成标签数，可选择算料自动生成或者手工编辑标签数！\n" + strNoSNQtyString + "\n";
                if (WinFunction.ShowConfirmMessage(strMessage + "\n是否继续执行派单操作？") != DialogResult.Yes)
                {
                    IsCancel = true;
                }
            }
        }

        /// <summary>
        /// Dispatches a toolbar action by name after the base handling, working on the checked rows
        /// (drs) or, for some actions, the focused lines; several actions save the selection,
        /// requery and restore it so the user keeps the same checked rows after the data changes.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            DateTime allowProduceTime2 = DateTime.Now;
            string logTitle = string.Empty;
            invoiceNames = "";

            if (resultAdapter == null)
            {
                resultAdapter = this.AdapterResult as SMInvoiceHeader4PMCManager_Result;
            }

            // Focused lines and checked rows are read separately; cancelling dispatch and opening
            // the invoice view test the focused lines, the rest test the checked rows.
            List<DataRow> lines = ((AdapterResultGrid)resultAdapter).ReadSelectedLine();
            List<DataRow> drs = ((AdapterResultGrid)resultAdapter).ReadSelectedCheckBox();

            string strModuleLog;
            // A caller can supply its own log module name through the page parameter; otherwise
            // the default PMC process name is used, and some actions append a suffix to it.
            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                strModuleLog = this.PageParms["_ModuleLog"];
            }
            else
            {
                strModuleLog = "订单流程_PMC管理";
            }

            List<long> selectedRows;
            DataSet curDataSet = null;
            DataView queryDataView = null;

            switch (strAction)
            {
                case "Planned":
                    {
                        if (drs.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // Clone copies only the schema, and ImportRow then copies each checked row
                        // into it, so the procedure gets a standalone table with all of the grid's
                        // columns.
                        DataTable dtPlanned = drs[0].Table.Clone();
                        foreach (DataRow dr in drs)
                        {
                            dtPlanned.ImportRow(dr);
                        }
                        ZalveZa.PageCommon.ExecuteProgress.Execute(1000600, dtPlanned, "CustomBrand", "", out curDataSet, out queryDataView);
                        break;
                    }

                case "btnReplenishSNCode":
                    {
                        string strCustomBrand = "";
                        // Builds a comma-separated CustomBrand list for the page URL, and collects
                        // invoice names into invoiceNames, which this case does not read
                        // afterwards.
                        foreach (DataRow dr in drs)
                        {
                            if (strCustomBrand != "")
                            {
                                strCustomBrand += ",";
                            }
                            strCustomBrand += dr["CustomBrand"].ToString();
                            invoiceNames = invoiceNames + dr["InvoiceName"].ToString() + "、";
                        }
                        strModuleLog += "_补充条码";
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURL("37006?_BizObjID=10230&CustomBrandStr=" + strCustomBrand + "&_ModuleLog=" + strModuleLog));

                        // Reading the selected row keys before PerformQuery and restoring them
                        // after keeps the same rows checked once the grid reloads.
                        resultAdapter.ReadSelectRows(out selectedRows);
                        this.PerformQuery();
                        resultAdapter.SetOriginalRowsSelected(selectedRows);
                        break;
                    }

                case "btnCancelPlan":
                    {
                        #region 取消派单
                        bool isContinue = true;
                        // Each row of this table carries the current session, login and user id
                        // with one InvoiceDetailID, and the whole table is the input to the cancel
                        // procedure.
                        DataTable dtCancel = new DataTable("IN");
                        if (!dtCancel.Columns.Contains("SessionID"))
                        {
                            dtCancel.Columns.Add("SessionID", typeof(long));
                        }
                        if (!dtCancel.Columns.Contains("LoginName"))
                        {
                            dtCancel.Columns.Add("LoginName", typeof(string));
                        }
                        if (!dtCancel.Columns.Contains("LockerID"))
                        {
                            dtCancel.Columns.Add("LockerID", typeof(long));
                        }
                        if (!dtCancel.Columns.Contains("InvoiceDetailID"))
                        {
                            dtCancel.Columns.Add("InvoiceDetailID", typeof(long));
                        }

                        // The guard tests the focused lines, while the loops below work on the
                        // checked rows.
                        if (lines.Count <= 0)
                        {
                            WinFunction.ShowNormalMessage("请选择有效的数据行！");
                            return;
                        }

                        string notPlannedInvoiceDetailID = "";
                        string inStockInvoiceDetailID = "";
                        string outStockInvoiceDetailID = "";
                        // Rows to drop are gathered first and removed after the loop, because
                        // removing from drs inside its own foreach would throw
                        // InvalidOperationException.
                        List<DataRow> removeRows = new List<DataRow>();
                        foreach (DataRow dr in drs)
                        {
                            string strCustomBrand = dr["CustomBrand"].ToString().TrimEnd();
                            // GetTrimmedValue turns null or blank values into "0", so these
                            // conversions treat missing flags as not planned and not in or out of
                            // stock.
                            int isPlanned = Convert.ToInt32(GetTrimmedValue(dr, "IsPlanned"));
                            int inStockStatus = Convert.ToInt32(GetTrimmedValue(dr, "InStockStatus"));
                            int outStockStatus = Convert.ToInt32(GetTrimmedValue(dr, "OutStockStatus"));
                            if (isPlanned == 0)
                            {
                                removeRows.Add(dr);
                                if (notPlannedInvoiceDetailID != "")
                                {
                                    notPlannedInvoiceDetailID += ",";
                                }
                                notPlannedInvoiceDetailID += strCustomBrand;
                            }
                            else if (inStockStatus > 0)
                            {
                                // In-stock rows stay in drs; the message warns that cancelling
                                // dispatch will also reverse their stock entry automatically.
                                if (inStockInvoiceDetailID != "")
                                {
                                    inStockInvoiceDetailID += ",";
                                }
                                inStockInvoiceDetailID += strCustomBrand;
                            }
                            else if (outStockStatus > 0)
                            {
                                removeRows.Add(dr);
                                if (outStockInvoiceDetailID != "")
                                {
                                    outStockInvoiceDetailID += ",";
                                }
                                outStockInvoiceDetailID += strCustomBrand;
                            }
                        }
                        foreach (DataRow dr in removeRows)
                        {
                            drs.Remove(dr);
                        }

                        // The message gathers up to three blocks, one each for not-dispatched,
                        // in-stock and shipped rows, separated by blank lines; with none of them
                        // the cancel goes ahead with no prompt.
                        string strMessage = "";
                        if (notPlannedInvoiceDetailID != "" || inStockInvoiceDetailID != "" || outStockInvoiceDetailID != "")
                        {
                            if (notPlannedInvoiceDetailID != "")
                            {
                                strMessage = "以下生产单未派单，无法取消派单！\n" + notPlannedInvoiceDetailID + "\n";
                            }
                            if (inStockInvoiceDetailID != "")
                            {
                                if (strMessage != "")
                                {
                                    strMessage += "\n";
                                }
                                strMessage += "以下生产单已入库，如进行取消派单，则系统将自动对该单进行取消入库！\n" + inStockInvoiceDetailID + "\n";
                            }
                            if (outStockInvoiceDetailID != "")
                            {
                                if (strMessage != "")
                                {
                                    strMessage += "\n";
                                }
                                strMessage += "以下生产单已发货，无法取消派单！！\n" + outStockInvoiceDetailID + "\n";
                            }
                            if (WinFunction.ShowConfirmMessage(strMessage + "\n是否继续执行取消派单操作？") != DialogResult.Yes)
                            {
                                isContinue = false;
                            }
                        }

                        if (!isContinue)
                        {
                            return;
                        }

                        // Only rows left after filtering reach the cancel table: planned rows that
                        // are in stock, or that are neither in stock nor shipped.
                        foreach (DataRow dr in drs)
                        {
                            DataRow drNew = dtCancel.NewRow();
                            drNew["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                            drNew["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                            drNew["LockerID"] = ZalveZa.AppConfig.Settings.LoginUserID;
                            long invoiceDetailID = Convert.ToInt64(GetTrimmedValue(dr, "InvoiceDetailID"));
                            drNew["InvoiceDetailID"] = invoiceDetailID;
                            dtCancel.Rows.Add(drNew);
                        }
                        dtCancel.AcceptChanges();
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000107, dtCancel, ref queryDataView, ref curDataSet);
                        // Requeries without saving the selection, unlike the barcode and
                        // calculation actions, so the checked rows are not restored.
                        this.PerformQuery();
                        #endregion
                        break;
                    }

                case "btnBuildSN":
                    {
                        foreach (DataRow dr in drs)
                        {
                            invoiceNames = invoiceNames + dr["InvoiceName"].ToString() + "、";
                        }
                        // The log entry is written before the planned rows are filtered out, so it
                        // covers every checked row.
                        logModule = "PMC管理";
                        logOperation = "操作";
                        logAction = "订单流程_PMC管理_生成条码";
                        logDetail = string.Format("", invoiceNames);
                        CommonHelper.SysLog(logModule, logOperation, logAction, logDetail);

                        string plannedCustomBrand = "";
                        // Rows without an InvoiceDetailID are kept; planned rows are removed, and
                        // i is stepped back after each RemoveAt so the row that moves into slot i
                        // is not skipped.
                        for (int i = 0; i < drs.Count; i++)
                        {
                            if (drs[i]["InvoiceDetailID"] == System.DBNull.Value)
                            {
                                continue;
                            }
                            // IsPlanned is converted directly, not through GetTrimmedValue, so
                            // this conversion gets the raw field value.
                            if (!Convert.ToBoolean(drs[i]["IsPlanned"]))
                            {
                                continue;
                            }
                            if (plannedCustomBrand != "")
                            {
                                plannedCustomBrand += ",";
                            }
                            plannedCustomBrand += drs[i]["CustomBrand"].ToString();
                            drs.RemoveAt(i);
                            i--;
                        }

                        // Dispatched rows are reported first; the dialog still opens for whatever
                        // rows remain.
                        if (plannedCustomBrand != "")
                        {
                            WinFunction.ShowNormalMessage("以下生产单已派单，无法生成条码！\n" + plannedCustomBrand);
                        }

                        if (drs.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        new ZalveZa.SM.SNForm.frmBuildSNCodeProcess(drs).ShowDialog();
                        resultAdapter.ReadSelectRows(out selectedRows);
                        this.PerformQuery();
                        resultAdapter.SetOriginalRowsSelected(selectedRows);
                        break;
                    }

                case "btnCombiaoqian":
                    {
                        try
                        {
                            // The table named "IN" copies seven trimmed fields per checked row and
                            // is passed to the merged-label page.
                            DataTable dt1 = new DataTable("IN");
                            if (!dt1.Columns.Contains("InvoiceDetailID"))
                            {
                                dt1.Columns.Add("InvoiceDetailID", typeof(long));
                            }
                            if (!dt1.Columns.Contains("InvoiceName"))
                            {
                                dt1.Columns.Add("InvoiceName", typeof(string));
                            }
                            if (!dt1.Columns.Contains("CustomerNCodeName"))
                            {
                                dt1.Columns.Add("CustomerNCodeName", typeof(string));
                            }
                            if (!dt1.Columns.Contains("CustomBrand"))
                            {
                                dt1.Columns.Add("CustomBrand", typeof(string));
                            }
                            if (!dt1.Columns.Contains("ItemNCodeName"))
                            {
                                dt1.Columns.Add("ItemNCodeName", typeof(string));
                            }
                            if (!dt1.Columns.Contains("ItemPropertyName01"))
                            {
                                dt1.Columns.Add("ItemPropertyName01", typeof(string));
                            }
                            if (!dt1.Columns.Contains("ItemNCodeID"))
                            {
                                dt1.Columns.Add("ItemNCodeID", typeof(string));
                            }

                            string InvoiceName1 = "";
                            string tempInvoiceName = "";
                            // All checked rows must share one trimmed InvoiceName. Example: A, A,
                            // B stops at B with the "same order number" error; blank names become
                            // "0" through GetTrimmedValue and so count as equal to each other.
                            foreach (DataRow dr in drs)
                            {
                                tempInvoiceName = GetTrimmedValue(dr, "InvoiceName");
                                if (InvoiceName1 != "" && InvoiceName1 != tempInvoiceName)
                                {
                                    WinFunction.ShowErrorMessage("请选择同一单号！");
                                    return;
                                }
                                InvoiceName1 = GetTrimmedValue(dr, "InvoiceName");
                            }

                            foreach (DataRow dr in drs)
                            {
                                DataRow dr1 = dt1.NewRow();
                                // A blank InvoiceDetailID becomes 0 through GetTrimmedValue
                                // instead of failing the conversion.
                                dr1["InvoiceDetailID"] = Convert.ToInt64(GetTrimmedValue(dr, "InvoiceDetailID"));
                                dr1["InvoiceName"] = GetTrimmedValue(dr, "InvoiceName");
                                dr1["CustomBrand"] = GetTrimmedValue(dr, "CustomBrand");
                                dr1["CustomerNCodeName"] = GetTrimmedValue(dr, "CustomerNCodeName");
                                dr1["ItemNCodeName"] = GetTrimmedValue(dr, "ItemNCodeName");
                                dr1["ItemPropertyName01"] = GetTrimmedValue(dr, "ItemPropertyName01");
                                dr1["ItemNCodeID"] = GetTrimmedValue(dr, "ItemNCodeID");
                                dt1.Rows.Add(dr1);
                                invoiceNames = invoiceNames + dr["InvoiceName"].ToString() + "、";
                            }
                            dt1.AcceptChanges();

                            // This is reached with zero rows only when nothing was checked, since
                            // every checked row adds one row above.
                            if (dt1.Rows.Count <= 0)
                            {
                                WinFunction.ShowNormalMessage("请选择有效的数据行！");
                                return;
                            }

                            logModule = "PMC管理";
                            logOperation = "操作";
                            logAction = "订单流程_PMC管理_合并标签";
                            logDetail = string.Format("", invoiceNames);
                            CommonHelper.SysLog(logModule, logOperation, logAction, logDetail);

                            SMInvoiceHeader4CLable form = new SMInvoiceHeader4CLable(dt1);
                            RequestPage.ShowDialogPage(form);
                            form.Show();
                        }
                        catch (Exception ex)
                        {
                            WinFunction.DealWithError(ex);
                        }
                        break;
                    }

                case "btnCalculate":
                    {
                        if (drs.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // The batch calculation dialog gets the checked rows themselves, and the
                        // grid is requeried afterwards with the selection restored.
                        RequestPage.ShowDialogPage(new SMBatchCalculate(drs, false, 271505));
                        resultAdapter.ReadSelectRows(out selectedRows);
                        this.PerformQuery();
                        resultAdapter.SetOriginalRowsSelected(selectedRows);
                        break;
                    }

                // This action adds nothing to the base handling.
                case "btnCanCelPro":
                    break;

                case "btnMeterialOptimize":
                    {
                        if (drs.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        string strBOMHeaderIDString = "";
                        string strCFBOMHeaderIDString = "";
                        string strDetailString = "";
                        // BOMHeaderID and CFBOMHeaderID are added for every row, blanks included,
                        // but blank InvoiceDetailIDs are skipped. Example: rows with detail ids 5,
                        // blank, 7 give a three-entry BOM list but the detail list "5,7", so
                        // positions in the lists need not line up.
                        foreach (DataRow dr in drs)
                        {
                            string strBOMHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                            if (strBOMHeaderIDString != "")
                            {
                                strBOMHeaderIDString += ",";
                            }
                            strBOMHeaderIDString += strBOMHeaderID;

                            string strCFBOMHeaderID = dr["CFBOMHeaderID"].ToString().TrimEnd();
                            if (strCFBOMHeaderIDString != "")
                            {
                                strCFBOMHeaderIDString += ",";
                            }
                            strCFBOMHeaderIDString += strCFBOMHeaderID;

                            string strInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                            if (strInvoiceDetailID == "")
                            {
                                continue;
                            }
                            if (strDetailString != "")
                            {
                                strDetailString += ",";
                            }
                            strDetailString += strInvoiceDetailID;
                        }
                        strModuleLog += "_型材优化";
                        // The array is the page id followed by name/value pairs, the same
                        // parameters a URL query would carry.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(
                            new string[]{
                                "36005",
                                "_BizObjID",
                                "10248",
                                "_ModuleLog",
                                strModuleLog,
                                "BOMHeaderIDStr",
                                strBOMHeaderIDString,
                                "CFBOMHeaderIDStr",
                                strCFBOMHeaderIDString,
                                "InvoiceDetailIDStr",
                                strDetailString
                                }
                            ));
                        break;
                    }

                case "btnMeterial":
                    {
                        if (drs.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        string strBOMHeaderIDString = "";
                        string strDetailString = "";
                        // Unlike the optimisation action, blank InvoiceDetailIDs are kept here, so
                        // the BOM list and the detail list have one entry per row in the same
                        // order.
                        foreach (DataRow dr in drs)
                        {
                            string strBOMHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                            if (strBOMHeaderIDString != "")
                            {
                                strBOMHeaderIDString += ",";
                            }
                            strBOMHeaderIDString += strBOMHeaderID;

                            string strInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                            if (strDetailString != "")
                            {
                                strDetailString += ",";
                            }
                            strDetailString += strInvoiceDetailID;
                        }
                        strModuleLog += "_材料清单";
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(
                            new string[]{
                                "30018",
                                "_BizObjID",
                                "10039",
                                "_ModuleLog",
                                strModuleLog,
                                "BOMHeaderIDStr",
                                strBOMHeaderIDString,
                                "InvoiceDetailIDStr",
                                strDetailString
                                }
                            ));
                        break;
                    }

                case "OpenView1":
                    {
                        if (lines.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // The invoice to open comes from the first focused line, not from the
                        // checked rows.
                        string strInvoiceNo = lines[0]["InvoiceNo"].ToString().TrimEnd();
                        DataView dvResult = (DataView)this.AdapterResult.ReadDataSource();
                        string strInvoiceNoSeq = "";
                        int seqIndex = 0;
                        List<string> invoiceNoList = new List<string>();
                        int index = 0;
                        // Collects the distinct non-empty InvoiceNo values of the whole result
                        // view in view order and records where the focused invoice falls. Example:
                        // view rows A, A, B, C, B with B focused give "A,B,C" and index 1; an
                        // invoice not found leaves the index at 0.
                        for (int i = 0; i < dvResult.Count; i++)
                        {
                            string invoiceNo = dvResult[i]["InvoiceNo"].ToString();
                            if (invoiceNo == "" || invoiceNoList.Contains(invoiceNo))
                            {
                                continue;
                            }
                            invoiceNoList.Add(invoiceNo);
                            if (strInvoiceNoSeq != "")
                            {
                                strInvoiceNoSeq += ",";
                            }
                            strInvoiceNoSeq += invoiceNo;
                            if (strInvoiceNo.Equals(invoiceNo))
                            {
                                seqIndex = index;
                            }
                            index++;
                        }

                        if (strInvoiceNo == "")
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // The sequence and index let the opened page step through the neighbouring
                        // invoices of the current result.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + strInvoiceNo + "&_PageStatus=_Edit&_MTPageStatus=_PrintBill&_PKeyValueSeq=" + strInvoiceNoSeq + "&_PKeyValueSeqIndex=" + seqIndex.ToString()));
                        break;
                    }

                case "AllowProduce":
                    {
                        if (drs.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        bool isAppointedDay = false;
                        // When the TSAppointedDay setting is on, the user picks a date first;
                        // closing the picker without confirming ends the action with nothing sent.
                        ZalveZa.AppConfig.Settings.GetConfigValue("TSAppointedDay", ref isAppointedDay);
                        if (isAppointedDay)
                        {
                            SetTimer timer = new SetTimer("允许生产日期");
                            RequestPage.ShowDialogPage(timer);
                            allowProduceTime2 = timer.GetSelectedTime();
                            if (!timer.IsConfirmed())
                            {
                                return;
                            }
                        }

                        // The cloned schema keeps every grid column, but each new row fills only
                        // InvoiceDetailID and, when a date was picked, AllowProduceTime2.
                        DataTable dt = drs[0].Table.Clone();
                        if (isAppointedDay && !dt.Columns.Contains("AllowProduceTime2"))
                        {
                            dt.Columns.Add("AllowProduceTime2", typeof(DateTime));
                        }
                        List<long> invoiceDetailIDs = new List<long>();
                        foreach (DataRow dr in drs)
                        {
                            DataRow drNew = dt.NewRow();
                            long invoiceDetailID = Convert.ToInt64(dr["InvoiceDetailID"]);
                            // Duplicate InvoiceDetailIDs among the checked rows are sent once, the
                            // first one kept.
                            if (invoiceDetailIDs.Contains(invoiceDetailID))
                            {
                                continue;
                            }
                            invoiceDetailIDs.Add(invoiceDetailID);
                            drNew["InvoiceDetailID"] = invoiceDetailID;
                            dt.Rows.Add(drNew);
                            if (isAppointedDay)
                            {
                                drNew["AllowProduceTime2"] = allowProduceTime2;
                            }
                        }
                        logTitle = this.PageTitle + "_生成生产单号";
                        ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000141, dt, "", "", strModuleLog
                            , logTitle, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out curDataSet, out queryDataView);
                        break;
                    }

                case "btnBuildCoding":
                    {
                        if (drs.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // A row counts as coded when its trimmed CustomBrand is non-empty; rows
                        // without an InvoiceDetailID are not counted either way.
                        int codedCount = 0;
                        int uncodedCount = 0;
                        DataTable dt = new DataTable();
                        dt.Columns.Add("InvoiceDetailID", typeof(long));
                        dt.Columns.Add("CustomBrand", typeof(string));
                        foreach (DataRow dr in drs)
                        {
                            string strCustomBrand = dr["CustomBrand"].ToString().TrimEnd();
                            if (dr["InvoiceDetailID"] == System.DBNull.Value)
                            {
                                continue;
                            }
                            if (strCustomBrand != "")
                            {
                                codedCount++;
                                continue;
                            }
                            uncodedCount++;
                            DataRow drNew = dt.NewRow();
                            drNew["InvoiceDetailID"] = dr["InvoiceDetailID"];
                            dt.Rows.Add(drNew);
                        }

                        Dictionary<long, string> customBrandDictionary = new Dictionary<long, string>();
                        bool isExecuted = false;
                        // With some rows coded, the user must confirm before only the uncoded ones
                        // are sent; with none coded the call runs without a prompt. Example: three
                        // checked rows, one coded, gives a prompt naming 1 coded and 2 codable
                        // rows.
                        if (codedCount > 0)
                        {
                            if (uncodedCount <= 0)
                            {
                                WinFunction.ShowNormalMessage("所选中行全部已生成生产单号，无法重新生成！");
                                return;
                            }
                            if (WinFunction.ShowConfirmMessage("所选中行存在" + codedCount + "行明细行已生成生产单号，无法重新生成\n存在" + uncodedCount + "行明细行可生成生产单号，是否继续生成？") == DialogResult.Yes)
                            {
                                logTitle = this.PageTitle + "_生成生产单号";
                                ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(this.BizObjID, 1000143, dt, "", "", strModuleLog
                                    , logTitle, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out curDataSet, out queryDataView);
                                isExecuted = true;
                            }
                        }
                        else if (uncodedCount > 0)
                        {
                            ZalveZa.PageCommon.ExecuteProgress.Execute(1000143, dt, "InvoiceDetailID", "", out curDataSet, out queryDataView);
                            isExecuted = true;
                        }

                        // isExecuted is checked first because curDataSet stays null when no
                        // procedure ran, and the short-circuit keeps Tables from being read on
                        // null.
                        if (isExecuted && curDataSet.Tables.Count > 0)
                        {
                            // Each returned table's first row pairs an @InvoiceDetailID with its
                            // new @CustomBrand; when an id comes back twice the first value is
                            // kept.
                            foreach (DataTable dtResult in curDataSet.Tables)
                            {
                                if (dtResult.Rows.Count <= 0)
                                {
                                    continue;
                                }
                                long invoiceDetailID = Convert.ToInt64(dtResult.Rows[0]["@InvoiceDetailID"]);
                                string customBrand = dtResult.Rows[0]["@CustomBrand"].ToString().TrimEnd();
                                if (!customBrandDictionary.ContainsKey(invoiceDetailID))
                                {
                                    customBrandDictionary.Add(invoiceDetailID, customBrand);
                                }
                            }
                        }

                        if (customBrandDictionary.Count > 0)
                        {
                            // Writes the new production numbers into the grid rows directly
                            // instead of requerying.
                            resultAdapter.SetCustomBrand(customBrandDictionary);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the value with trailing whitespace trimmed, or "0" when it is DBNull or trims to
        /// empty, so callers can hand it straight to Convert.ToInt32 or Convert.ToInt64 and treat
        /// missing as zero.
        /// </summary>
        private static string GetTrimmedValue(DataRow dr, string columnName)
        {
            if (dr[columnName] == System.DBNull.Value || dr[columnName].ToString().TrimEnd() == "")
            {
                return "0";
            }
            return dr[columnName].ToString().TrimEnd();
        }

        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            // Print status is recorded for every template first, then the template type picks the
            // extra bookkeeping below.
            this.InsertPrintReportStatus();

            // For type 102 the checked print rows are wrapped as one DataTable value in a single
            // DTDetail cell, so the procedure receives all of them in one call.
            if (reportArgs.ReportTemplateTypeID == 102)
            {
                DataSet curDataSet = (DataSet)reportArgs.DataSource;
                if (curDataSet != null && curDataSet.Tables.Count > 0)
                {
                    using (DataView dv = curDataSet.Tables[0].DefaultView)
                    {
                        // Only rows with Z_Select equal to 1 pass; the blank rows added for page
                        // padding have a null Z_Select and are filtered out.
                        dv.RowFilter = "Z_Select=1";
                        if (dv.Count > 0)
                        {
                            DataTable dtPrint = new DataTable();
                            dtPrint.Columns.Add("DTDetail", typeof(DataTable));
                            DataRow drNew = dtPrint.NewRow();
                            drNew["DTDetail"] = dv.ToTable();
                            dtPrint.Rows.Add(drNew);
                            dtPrint.AcceptChanges();
                            DataView resultView = null;
                            DataSet resultSet = null;
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000135, dtPrint, ref resultView, ref resultSet);
                        }
                    }
                }
            }

            //信息流标签
            if (reportArgs.ReportTemplateTypeID == 111)
            {
                DataSet curDataSet = (DataSet)reportArgs.DataSource;
                if (curDataSet != null && curDataSet.Tables.Count > 0)
                {
                    using (DataView dv = curDataSet.Tables[0].DefaultView)
                    {
                        dv.RowFilter = "Z_Select=1";

                        string strInvoiceDetailID = "";
                        foreach (DataRowView drv in dv)
                        {
                            long invoiceDetailID;
                            // Values that do not parse as long are skipped, so the IN list holds
                            // only numbers.
                            if (!long.TryParse(drv["InvoiceDetailID"].ToString(), out invoiceDetailID))
                            {
                                continue;
                            }
                            if (strInvoiceDetailID != "")
                            {
                                strInvoiceDetailID += ",";
                            }
                            strInvoiceDetailID += invoiceDetailID.ToString();
                        }
                        if (strInvoiceDetailID != "")
                        {
                            // Every SN row of the listed detail ids is fetched, and each one is
                            // recorded with a PrintCount of 1.
                            DataView dvSN = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID in (" + strInvoiceDetailID + ")");
                            DataTable dtPirntCount = new DataTable();
                            dtPirntCount.Columns.Add("SNID", typeof(long));
                            dtPirntCount.Columns.Add("PrintCount", typeof(int));
                            foreach (DataRowView drvSN in dvSN)
                            {
                                DataRow drNew = dtPirntCount.NewRow();
                                drNew["SNID"] = drvSN["SNID"];
                                drNew["PrintCount"] = 1;
                                dtPirntCount.Rows.Add(drNew);
                            }
                            dtPirntCount.AcceptChanges();
                            DataView resultView = null;
                            DataSet resultSet = null;
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1013305, dtPirntCount, ref resultView, ref resultSet);
                        }
                    }
                }
            }

            //批量修改合并标签打印数量
            if (reportArgs.ReportTemplateTypeID == 105 || reportArgs.ReportTemplateTypeID == 106 || reportArgs.ReportTemplateTypeID == 107)
            {
                DataSet curDataSet = (DataSet)reportArgs.DataSource;
                if (curDataSet != null && curDataSet.Tables.Count > 0)
                {
                    using (DataView dv = curDataSet.Tables[0].DefaultView)
                    {
                        dv.RowFilter = "Z_Select=1";
                        // Each checked print row contributes its InvoiceDetailID, and the table
                        // goes to the procedure even when no rows are checked.
                        DataTable dtPrint = new DataTable();
                        dtPrint.Columns.Add("InvoiceDetailID", typeof(long));
                        foreach (DataRowView drv in dv)
                        {
                            DataRow drNew = dtPrint.NewRow();
                            drNew["InvoiceDetailID"] = drv["InvoiceDetailID"];
                            dtPrint.Rows.Add(drNew);
                        }
                        DataView resultView = null;
                        DataSet resultSet = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000182, dtPrint, ref resultView, ref resultSet);
                    }
                }
            }
        }

        /// <summary>
        /// Before printing, replaces the print table with its checked rows when any are checked, or
        /// keeps all rows otherwise; then, if the template config has a Description value, pads the
        /// table to whole pages and writes each page's numbered descriptions onto the page's last
        /// row.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            if (args.DataSource != null)
            {
                DataTable dtPrint = ((DataSet)args.DataSource).Tables[0];

                DataView data = new DataView(dtPrint);
                data.RowFilter = "Z_Select = 1";
                DataTable dt = ((DataSet)args.DataSource).Tables[0].Clone();
                foreach (DataRowView dataRow in data)
                {
                    dt.ImportRow(dataRow.Row);
                }

                if (dt.Rows.Count != 0)
                {
                    // Clearing and importing back keeps the same DataTable object inside the
                    // DataSource, so the report and OnEndPrint see the filtered rows.
                    dtPrint.Clear();
                    foreach (DataRow dr in dt.Rows)
                    {
                        dtPrint.ImportRow(dr);
                    }
                }

                if (!dtPrint.Columns.Contains("DetailDescription_PageTotal"))
                {
                    dtPrint.Columns.Add("DetailDescription_PageTotal", typeof(string));
                }
                if (!dtPrint.Columns.Contains("isDisplayInReport"))
                {
                    dtPrint.Columns.Add("isDisplayInReport", typeof(byte));
                }

                DataRow DR = (DataRow)args.ReportTemplateConfig;
                if (DR != null && DR.Table.Columns.Contains("Description"))
                {
                    int LineWrapCount = 23;
                    try
                    {
                        // Description holds the rows per page. The padding tops the count up to a
                        // multiple of it. Example: 23 per page and 50 rows give (23 - 50 % 23) %
                        // 23 = 19 blank rows, 69 in all, while 46 rows need 0. A non-numeric or
                        // zero value throws inside the try, so no padding is added and 23 is used
                        // below.
                        LineWrapCount = Convert.ToInt32(Convert.ToString(DR["Description"]).TrimEnd());
                        int page = (LineWrapCount - dtPrint.Rows.Count % LineWrapCount) % LineWrapCount;
                        for (int i = 0; i < page; i++)
                        {
                            DataRow dr = dtPrint.NewRow();
                            dtPrint.Rows.Add(dr);
                        }
                    }
                    catch
                    {
                        LineWrapCount = 23;
                    }

                    string strValue = "";
                    int rowCount = dtPrint.Rows.Count;
                    // Joins the non-empty DetailDescription values as "n、 text " with "；" between
                    // them, n being the row's position. Example: rows 1 and 3 of a 23-row page
                    // with text A and C put "1、 A ；3、 C " on row 23 and flag it for display.
                    for (int i = 0; i < rowCount; i++)
                    {
                        DataRow iDR = dtPrint.Rows[i];
                        {
                            string strDisplayValue = iDR["DetailDescription"].ToString().TrimEnd();
                            if (strDisplayValue != "")
                            {
                                if (strValue != "")
                                {
                                    strValue += "；";
                                }
                                strValue = strValue + (i + 1) + "、 " + strDisplayValue + " ";
                            }
                        }
                        if ((i + 1) % LineWrapCount == 0)
                        {
                            dtPrint.Rows[i]["DetailDescription_PageTotal"] = strValue;
                            dtPrint.Rows[i]["isDisplayInReport"] = 1;
                            strValue = "";
                        }

                        // A last page shorter than a full page still gets its accumulated text on
                        // the final row.
                        if (i == dtPrint.Rows.Count - 1 && strValue != "")
                        {
                            dtPrint.Rows[i]["DetailDescription_PageTotal"] = strValue;
                            dtPrint.Rows[i]["isDisplayInReport"] = 1;
                            strValue = "";
                        }
                    }
                }
            }

            base.OnRequestReportArgsReady(args);
            // Kept after the base call so OnEndPrint can read the template type and data source of
            // this job.
            reportArgs = args;
            this.SetPrintArgs(args, 1);
        }



        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            // The result, criteria and project config hooks each call the base first, then hand
            // the arguments to the DoorParmColumnHelper method of the same kind.
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            // Appends CustomerNCodeID with a comma only when fields already exist. Example: "A,B"
            // becomes "A,B,CustomerNCodeID", and "" becomes "CustomerNCodeID".
            e.OverviewFields = (e.OverviewFields + ((e.OverviewFields == "" ? "" : ",")) + "CustomerNCodeID");
        }

        public string CustomerCriterial
        {
            set { customerCriterial = value; }
        }

    }
}
