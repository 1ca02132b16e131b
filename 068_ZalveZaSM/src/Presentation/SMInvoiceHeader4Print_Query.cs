/*
 * Runs an order-dispatch query page: it builds the grid filter before handing paging to the base
 * query, runs the toolbar actions on the checked rows, and post-processes report data around
 * printing. OnPerformQuery adds customer and time-limit conditions, each joined with " And ", to
 * the grid criteria. BeforePerformAction only inspects "Planned" and reports a refusal through
 * IsCancel. CustomAction then branches on the action name. Most branches open dialogs or run
 * logged operations through ExecuteOperationLog, and several re-query while keeping the selection.
 * OnRequestReportArgsReady stores the report arguments in requestReportArgs, and OnEndPrint reads
 * them, so it depends on that call having happened first.
 */
namespace ZalveZa.SM.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.AppConfig;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.Helper;
    using ZalveZa.IUI;
    using ZalveZa.PageCommon;
    using ZalveZa.Plugin;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    using ZalveZa.SM.Controls;
    using ZalveZa.SM.SNForm;

    public partial class SMInvoiceHeader4Print_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4Print_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        private string strCustomerCriterial;
        /// <summary>
        /// Cached typed view of AdapterResult, filled on first use by OnPerformQuery,
        /// BeforePerformAction or CustomAction. The `as` cast leaves it null if the adapter is of
        /// another type.
        /// </summary>
        private SMInvoiceHeader4Print_Result adapterResult;
        /// <summary>
        /// Typed view of AdapterCriteria, cached on the first query. The time-limit check reads
        /// this.AdapterCriteria directly instead.
        /// </summary>
        private AdapterCriteriaGrid adapterCriteria;
        /// <summary>
        /// Set at the end of OnRequestReportArgsReady. OnEndPrint reads its ReportTemplateTypeID
        /// and DataSource, so printing must first pass through that method.
        /// </summary>
        private RequestReportArgs requestReportArgs;
        /// <summary>
        /// Reset to empty at the start of every CustomAction call. Branches append each row's raw
        /// InvoiceName followed by "、", so two rows of order A give "A、A、"; the merge-label log
        /// message embeds this text.
        /// </summary>
        private string strInvoiceNames;

        public string CustomerCriterial { set { strCustomerCriterial = value; } }

        #region 检索数据
        /// <summary>
        /// Starts from the grid criteria of the incoming event and appends the customer filter and
        /// the time-limit filter. For a PMC manager it then rewrites the allow-produce condition.
        /// The result goes to the base query in new event args that carry the original field
        /// criteria and paging flags unchanged.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFieldsCriteria = e.FieldsCriteria;
            string strFilterSmInvoice = e.GridCriteria;
            int toCurrentPage = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool eToLastPage = e.ToLastPage;

            if (adapterResult == null)
            {
                adapterResult = this.AdapterResult as SMInvoiceHeader4Print_Result;
            }
            if (adapterCriteria == null)
            {
                adapterCriteria = this.AdapterCriteria as AdapterCriteriaGrid;
            }

            #region 客户对趟排版订单 选择客户
            // A customer filter held by the result adapter takes precedence. Only when it is null
            // or empty does the customer list view model's arrange-bill filter apply.
            string strCustomerCriteria = adapterResult.CustomerListViewCriteria;
            if (string.IsNullOrEmpty(strCustomerCriteria))
            {
                strCustomerCriteria = Controls.CustomerListViewModel.QueryFilterString.Filter4ArrangeBill;
            }
            // Joins onto whatever filter already exists. For example, grid criteria "A=1" plus
            // customer criteria "CustomerID=5" become "A=1 And CustomerID=5", and an empty grid
            // criteria yields the customer criteria alone.
            if (strCustomerCriteria != "")
            {
                if (strFilterSmInvoice != "")
                {
                    strFilterSmInvoice += " And ";
                }
                strFilterSmInvoice += strCustomerCriteria;
            }
            #endregion

            #region 限时订单
            // IsOvertime: 0 keeps orders within their limit, 1 keeps orders beyond it, and any
            // other value adds no restriction. In-stock orders (status 2) are measured up to their
            // stock-in time, and the rest up to now. A day count equal to LimitTime counts as
            // within the limit (0).
            if (this.AdapterCriteria.GetEditorValue("IsOvertime") != DBNull.Value)
            {
                // A DBNull editor value skips this whole block. Any other value goes through
                // Convert.ToInt32 and then selects one of the three branches below.
                int iFilterLimit = Convert.ToInt32(this.AdapterCriteria.GetEditorValue("IsOvertime"));
                string strFilterLimit;
                if (iFilterLimit == 0)
                {
                    //限时
                    strFilterLimit = "( \r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))\r\n                                        )";
                }
                else if (iFilterLimit == 1)
                {
                    //不限时
                    strFilterLimit = "(\r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))\r\n                                        )";
                }
                else
                {
                    // A neutral condition, so the " And " join below still produces valid filter
                    // text.
                    strFilterLimit = "1=1";
                }

                // Same join rule as the customer filter: " And " is added only when something
                // precedes it.
                if (strFilterSmInvoice != "")
                {
                    strFilterSmInvoice += " And ";
                }
                strFilterSmInvoice += strFilterLimit;
            }
            #endregion

            // The PMC manager sees production as allowed only when both flags are set. The plain
            // condition is swapped for one that treats a null IsAllowProduce as 0 and also
            // requires IsAllowProduce2=1.
            if (ApplicationPermission.App_PMCManager)
            {
                // This is a literal text replacement, so only the exact spelling "IsAllowProduce =
                // 1" with those spaces is rewritten. Other spellings pass through unchanged.
                strFilterSmInvoice = strFilterSmInvoice.Replace("IsAllowProduce = 1", "(isnull(IsAllowProduce,0) = 1 and IsAllowProduce2=1)");
            }

            // The paging values are forwarded untouched, so only the grid criteria differs from
            // the incoming event.
            base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strFilterSmInvoice, toCurrentPage, toFirstPage, eToLastPage));
        }
        #endregion

        #region 自定义行为

        /// <summary>
        /// Runs the base checks first, then adds dispatch checks only for "Planned". Which check
        /// runs depends on App_SNManager: barcode and material-calculation checks, or a label-count
        /// check. A detail-line completeness check follows when PTBillPrintLeave is on. Every
        /// refusal sets IsCancel to true and returns at once. Passing a check leaves IsCancel as
        /// the base set it.
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            base.BeforePerformAction(strAction, out IsCancel);
            if (!strAction.Equals("Planned"))
            {
                return;
            }

            if (adapterResult == null)
            {
                adapterResult = this.AdapterResult as SMInvoiceHeader4Print_Result;
            }
            // The checked rows (check boxes) form the dispatch set for every check below, not the
            // highlighted grid line.
            List<DataRow> data = ((AdapterResultGrid)adapterResult).ReadSelectedCheckBox();

            if (ApplicationPermission.App_SNManager)
            {
                #region 条码与算料检查
                // Two comma lists of trimmed CustomBrand values, one for rows without barcodes and
                // one for rows that are not material-calculated.
                string strNoSNBrand = "";
                string strNoCalculateBrand = "";
                if (adapterResult == null)
                {
                    adapterResult = this.AdapterResult as SMInvoiceHeader4Print_Result;
                }

                // Rows with no InvoiceDetailID are skipped by both loops and never appear in a
                // warning.
                foreach (DataRow dr in data)
                {
                    if (dr["InvoiceDetailID"] == DBNull.Value)
                    {
                        continue;
                    }
                    // A null IsCreateSN counts as false, so that row's brand is listed as lacking
                    // barcodes.
                    bool isCreateSN = dr["IsCreateSN"] == DBNull.Value ? false : Convert.ToBoolean(dr["IsCreateSN"]);
                    string customBrand = dr["CustomBrand"].ToString().TrimEnd();
                    if (isCreateSN)
                    {
                        continue;
                    }
                    AppendWithComma(ref strNoSNBrand, customBrand);
                }

                foreach (DataRow dr in data)
                {
                    if (dr["InvoiceDetailID"] == DBNull.Value)
                    {
                        continue;
                    }
                    // Only the exact text "1" counts as calculated. A null value turns into "" and
                    // is therefore listed.
                    string isCalculateMeterial = dr["IsCalculateMeterial"].ToString();
                    string customBrand = dr["CustomBrand"].ToString().TrimEnd();
                    if (isCalculateMeterial == "1")
                    {
                        continue;
                    }
                    AppendWithComma(ref strNoCalculateBrand, customBrand);
                }

                bool isNotGenerateBarCode = false;
                // When NotGenerateBarCode is on, any missing barcode blocks dispatch outright,
                // with no choice offered.
                Settings.GetConfigValue("NotGenerateBarCode", ref isNotGenerateBarCode);
                if (strNoSNBrand != "" && isNotGenerateBarCode)
                {
                    WinFunction.ShowNormalMessage("存在单据没有生成条码，不允许派单");
                    IsCancel = true;
                    return;
                }

                // Otherwise the user may confirm and continue. The calculation prompt is in an
                // else branch, so it appears only when no barcode gap was found; with both gaps,
                // only the barcode list is shown.
                if (strNoSNBrand != "")
                {
                    if (WinFunction.ShowConfirmMessage("以下生产单未生成条码，是否继续派单？\n" + strNoSNBrand) != DialogResult.Yes)
                    {
                        IsCancel = true;
                        return;
                    }
                }
                else if (strNoCalculateBrand != "")
                {
                    if (WinFunction.ShowConfirmMessage("以下生产单未算料，是否继续派单？\n" + strNoCalculateBrand) != DialogResult.Yes)
                    {
                        IsCancel = true;
                        return;
                    }
                }
                #endregion
            }
            else
            {
                #region 标签数检查
                // Without SN management, a row counts as unlabelled when its SNQty is zero. Unlike
                // the SN branch, rows without an InvoiceDetailID are included here.
                string strNoSNQtyBrand = "";
                foreach (DataRow dr in data)
                {
                    string customBrand = dr["CustomBrand"].ToString().TrimEnd();
                    // SNQty is rounded to a whole number through the "0" format before the
                    // comparison, and a null becomes 0. For example, 0.4 formats as "0" and is
                    // listed, while 2.7 formats as "3" and passes.
                    int snQty = dr["SNQty"] == DBNull.Value ? 0 : Convert.ToInt32(Convert.ToDecimal(dr["SNQty"]).ToString("0"));
                    if (snQty != 0)
                    {
                        continue;
                    }
                    AppendWithComma(ref strNoSNQtyBrand, customBrand);
                }

                if (strNoSNQtyBrand != "")
                {
                    string strMessage = "以下生产单未生成标签数，可选择算料自动生成或者手工编辑标签数！\n" + strNoSNQtyBrand + "\n";
                    if (WinFunction.ShowConfirmMessage(strMessage + "\n是否继续执行派单操作？") != DialogResult.Yes)
                    {
                        IsCancel = true;
                        return;
                    }
                }
                #endregion
            }

            #region 明细行数检查
            bool isPrintLeave = false;
            // The detail-line check runs only when PTBillPrintLeave is on. Otherwise the method
            // ends here with the earlier outcome.
            Settings.GetConfigValue("PTBillPrintLeave", ref isPrintLeave);
            if (!isPrintLeave)
            {
                return;
            }

            // All three dictionaries are keyed by InvoiceNo. dicSelectCount counts the checked
            // rows per order, and the name comes from the first checked row of each order.
            Dictionary<long, string> dicInvoiceName = new Dictionary<long, string>();
            Dictionary<long, int> dicSelectCount = new Dictionary<long, int>();
            Dictionary<long, int> dicTotalDetailCount = new Dictionary<long, int>();
            string strInvoiceNos = "";
            foreach (DataRow dr in data)
            {
                if (dr["InvoiceNo"] == DBNull.Value)
                {
                    continue;
                }
                // Rows without an InvoiceNo are ignored. For example, three checked rows of order
                // 101 leave dicSelectCount[101] = 3, and 101 appears in strInvoiceNos once.
                long invoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                int totalDetailCount = Convert.ToInt32(dr["TotalDetailCount"]);
                if (dicSelectCount.ContainsKey(invoiceNo))
                {
                    dicSelectCount[invoiceNo]++;
                    continue;
                }
                dicSelectCount.Add(invoiceNo, 1);
                // Each order number enters this comma list once and becomes the IN list of the
                // count query below.
                AppendWithComma(ref strInvoiceNos, invoiceNo.ToString());
                dicTotalDetailCount.Add(invoiceNo, totalDetailCount);
                dicInvoiceName.Add(invoiceNo, dr["InvoiceName"].ToString().TrimEnd());
            }

            string strMsg = "";
            // Counts each listed order's detail rows in the database, grouped per order. The check
            // needs these totals because the grid holds only the checked rows.
            string strSql = string.Format("\r\nselect sh.InvoiceNo,count(*) as DetailCount\r\nfrom dbo.SMInvoiceHeader sh\r\n    inner join dbo.SMInvoiceDetail sd on sh.InvoiceNo=sd.InvoiceNo\r\nwhere sh.InvoiceNo in ({0})\r\ngroup by sh.InvoiceNo\r\n", strInvoiceNos);
            // With no orders collected the method returns before running the query, so an empty IN
            // list never reaches the database.
            if (strInvoiceNos == "")
            {
                return;
            }

            DataTable dtDetailCount = ((DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectSQL(strSql)).Table;
            foreach (KeyValuePair<long, int> item in dicSelectCount)
            {
                // An order that the query did not return is skipped without a message.
                DataRow[] rows = dtDetailCount.Select(string.Format("InvoiceNo ={0}", item.Key));
                if (rows.Length == 0)
                {
                    continue;
                }
                // An equal count means every detail of the order is being dispatched, so no
                // warning is added. For example, 5 details with 3 checked produces a line stating
                // 5 and 3 for that order.
                if (item.Value == Convert.ToInt32(rows[0]["DetailCount"]))
                {
                    continue;
                }
                if (strMsg != "")
                {
                    strMsg += "\n";
                }
                strMsg = string.Concat(new object[] { strMsg, "订单【", dicInvoiceName[item.Key], "】有【", rows[0]["DetailCount"], "】行明细，现只派单【", item.Value, "】行。" });
            }

            if (strMsg == "")
            {
                return;
            }
            strMsg += "\n是否继续执行派单？";
            // All short orders share one confirmation, and any answer other than Yes cancels the
            // dispatch.
            if (WinFunction.ShowConfirmMessage(strMsg) != DialogResult.Yes)
            {
                IsCancel = true;
            }
            #endregion
        }

        /// <summary>
        /// Runs the base action first, then resets strInvoiceNames and branches on the action name.
        /// Two row sets are read: selectedLines holds the highlighted grid lines and is used by
        /// OpenView1 and by the empty check when cancelling a plan, while data holds the checked
        /// rows and feeds the other branches. plannedTime starts as the current time and changes
        /// only when the dispatch date prompt is confirmed.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            DateTime plannedTime = DateTime.Now;
            strInvoiceNames = "";
            if (adapterResult == null)
            {
                adapterResult = this.AdapterResult as SMInvoiceHeader4Print_Result;
            }
            List<DataRow> selectedLines = ((AdapterResultGrid)adapterResult).ReadSelectedLine();
            List<DataRow> data = ((AdapterResultGrid)adapterResult).ReadSelectedCheckBox();

            // The cast requires PageParms to be a Dictionary<string, string>. moduleLog comes from
            // the "_ModuleLog" parameter when present, else a default, and some branches append
            // their own suffix before opening a page or logging.
            Dictionary<string, string> pageParms = (Dictionary<string, string>)this.PageParms;
            string moduleLog = pageParms.ContainsKey("_ModuleLog") ? pageParms["_ModuleLog"] : "订单流程_算料派单";
            string operationLog = string.Empty;
            // Branches that re-query read the selected row IDs first, re-run the query, and then
            // reselect those IDs, so the user's selection survives the refresh.
            List<long> selectRowIDs;

            switch (strAction)
            {
                // Four list buttons share this branch. The button name travels on as the "Action"
                // parameter, so the opened page receives which list was asked for.
                case "btnFittingList":
                case "btnGlassList":
                case "btnMaterialList":
                case "btnMeterial":
                    {
                        #region 材料清单
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        string bomHeaderIDs = "";
                        string invoiceDetailIDs = "";
                        foreach (DataRow dr in data)
                        {
                            // Both lists take a value for every checked row, including empty ones.
                            // The optimize branches below skip empty values instead.
                            AppendWithComma(ref bomHeaderIDs, dr["BOMHeaderID"].ToString().TrimEnd());
                            AppendWithComma(ref invoiceDetailIDs, dr["InvoiceDetailID"].ToString().TrimEnd());
                        }
                        moduleLog += "_材料清单";
                        // The array holds a page identifier followed by alternating parameter
                        // names and values.
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { "30018", "_BizObjID", "10039", "_ModuleLog", moduleLog, "BOMHeaderIDStr", bomHeaderIDs, "InvoiceDetailIDStr", invoiceDetailIDs, "Action", strAction }));
                        #endregion
                        break;
                    }
                case "btnUnAllowProduce":
                    {
                        #region 取消允许生产
                        bool oneKeyAllowProduce = false;
                        // OneKeyAllowProduce selects which operation type ID this cancellation
                        // runs under.
                        Settings.GetConfigValue("OneKeyAllowProduce", ref oneKeyAllowProduce);
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // Clone copies only the schema of the grid table, and ImportRow then
                        // copies each checked row with its values, so the operation receives rows
                        // in the grid's own layout.
                        DataTable ptUnProduceDT = data[0].Table.Clone();
                        foreach (DataRow dr in data)
                        {
                            ptUnProduceDT.ImportRow(dr);
                        }
                        operationLog = this.PageTitle + "_取消允许生产";
                        if (!oneKeyAllowProduce)
                        {
                            ExecuteOperationLog(this.BizObjID, 1000007, ptUnProduceDT, moduleLog, operationLog);
                        }
                        else
                        {
                            ExecuteOperationLog(this.BizObjID, 1000036, ptUnProduceDT, moduleLog, operationLog);
                        }
                        #endregion
                        break;
                    }
                // Same flow as btnUnAllowProduce with a different operation ID when one-key mode
                // is off. With one-key mode on, both branches run the same ID.
                case "btnUnAllowProduce2":
                    {
                        #region 取消允许生产
                        bool oneKeyAllowProduce = false;
                        Settings.GetConfigValue("OneKeyAllowProduce", ref oneKeyAllowProduce);
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        DataTable ptProduceDT = data[0].Table.Clone();
                        foreach (DataRow dr in data)
                        {
                            ptProduceDT.ImportRow(dr);
                        }
                        operationLog = this.PageTitle + "_取消允许生产";
                        if (!oneKeyAllowProduce)
                        {
                            ExecuteOperationLog(this.BizObjID, 1000142, ptProduceDT, moduleLog, operationLog);
                        }
                        else
                        {
                            ExecuteOperationLog(this.BizObjID, 1000036, ptProduceDT, moduleLog, operationLog);
                        }
                        #endregion
                        break;
                    }
                // Routes to the second cancellation for PMC managers and to the first otherwise,
                // matching the stricter IsAllowProduce2 condition that OnPerformQuery builds for
                // the same role.
                case "btnCanCelPro":
                    if (ApplicationPermission.App_PMCManager)
                    {
                        this.PerformAction("btnUnAllowProduce2");
                    }
                    else
                    {
                        this.PerformAction("btnUnAllowProduce");
                    }
                    break;
                // Merge labels: gathers the checked rows of a single order into a seven-column
                // table named "IN" and opens the label dialog with it. Any exception in this
                // branch goes to WinFunction.DealWithError instead of escaping.
                case "btnCombiaoqian":
                    {
                        #region 合并标签
                        try
                        {
                            DataTable dtInvoiceNo = new DataTable("IN");
                            if (!dtInvoiceNo.Columns.Contains("InvoiceDetailID"))
                                dtInvoiceNo.Columns.Add("InvoiceDetailID", typeof(long));
                            if (!dtInvoiceNo.Columns.Contains("InvoiceName"))
                                dtInvoiceNo.Columns.Add("InvoiceName", typeof(string));
                            if (!dtInvoiceNo.Columns.Contains("CustomerNCodeName"))
                                dtInvoiceNo.Columns.Add("CustomerNCodeName", typeof(string));
                            if (!dtInvoiceNo.Columns.Contains("CustomBrand"))
                                dtInvoiceNo.Columns.Add("CustomBrand", typeof(string));
                            if (!dtInvoiceNo.Columns.Contains("ItemNCodeName"))
                                dtInvoiceNo.Columns.Add("ItemNCodeName", typeof(string));
                            if (!dtInvoiceNo.Columns.Contains("ItemPropertyName01"))
                                dtInvoiceNo.Columns.Add("ItemPropertyName01", typeof(string));
                            if (!dtInvoiceNo.Columns.Contains("ItemNCodeID"))
                                dtInvoiceNo.Columns.Add("ItemNCodeID", typeof(string));

                            //生产单号必须是同一单号
                            string strPreInvoiceName = "";
                            // Compares trimmed names, with a null or blank name read as "0". The
                            // first name that differs from the previous row shows an error and
                            // stops before any row is built.
                            foreach (DataRow dr in data)
                            {
                                string strInvoiceName = Convert.ToString(GetTrimmedOrZero(dr, "InvoiceName"));
                                if (strPreInvoiceName != "" && strPreInvoiceName != strInvoiceName)
                                {
                                    WinFunction.ShowErrorMessage("请选择同一单号！");
                                    return;
                                }
                                strPreInvoiceName = strInvoiceName;
                            }

                            foreach (DataRow dr in data)
                            {
                                DataRow row = dtInvoiceNo.NewRow();
                                // GetTrimmedOrZero turns a null or blank cell into "0", so the
                                // Int64 conversion yields 0 instead of failing, and text columns
                                // hold "0" for blanks.
                                row["InvoiceDetailID"] = Convert.ToInt64(GetTrimmedOrZero(dr, "InvoiceDetailID"));
                                row["InvoiceName"] = Convert.ToString(GetTrimmedOrZero(dr, "InvoiceName"));
                                row["CustomBrand"] = Convert.ToString(GetTrimmedOrZero(dr, "CustomBrand"));
                                row["CustomerNCodeName"] = Convert.ToString(GetTrimmedOrZero(dr, "CustomerNCodeName"));
                                row["ItemNCodeName"] = Convert.ToString(GetTrimmedOrZero(dr, "ItemNCodeName"));
                                row["ItemPropertyName01"] = Convert.ToString(GetTrimmedOrZero(dr, "ItemPropertyName01"));
                                row["ItemNCodeID"] = Convert.ToString(GetTrimmedOrZero(dr, "ItemNCodeID"));
                                dtInvoiceNo.Rows.Add(row);
                                // Uses the raw, untrimmed InvoiceName for the log text.
                                strInvoiceNames = strInvoiceNames + dr["InvoiceName"].ToString() + "、";
                            }

                            dtInvoiceNo.AcceptChanges();
                            // With no checked rows, both loops do nothing and the empty table ends
                            // the branch here.
                            if (dtInvoiceNo.Rows.Count <= 0)
                            {
                                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                                return;
                            }

                            string caption = "算料派单";
                            string ctl = "操作";
                            string formname = "订单流程_算料派单_合并标签";
                            string message = string.Format("订单流程算料派单中选择【订单编号】为{0}的合并标签操作", strInvoiceNames);
                            // Writes the system log entry before the dialog opens, naming the
                            // orders involved.
                            CommonHelper.SysLog(caption, ctl, formname, message);
                            SMInvoiceHeader4CLable sminvoiceheader4clable = new SMInvoiceHeader4CLable(dtInvoiceNo);
                            RequestPage.ShowDialogPage(sminvoiceheader4clable);
                            sminvoiceheader4clable.Show();
                        }
                        catch (Exception ex)
                        {
                            WinFunction.DealWithError(ex);   //对异常的进行处理
                        }
                        #endregion
                        break;
                    }
                case "btnBuildSN":
                    {
                        #region 生成条码
                        // Names are collected before the planned rows are removed, so the list
                        // still includes rows that are later skipped.
                        foreach (DataRow dr in data)
                        {
                            strInvoiceNames = strInvoiceNames + dr["InvoiceName"].ToString() + "、";
                        }

                        //已派单的不能生成条码
                        string strPlannedBrand = "";
                        // Removes dispatched rows from data in place. The i-- step keeps the next
                        // row from being skipped: with rows [A planned, B], index 0 removes A, i
                        // becomes -1 and then 0, and B is checked.
                        for (int i = 0; i < data.Count; i++)
                        {
                            if (data[i]["InvoiceDetailID"] == DBNull.Value || !Convert.ToBoolean(data[i]["IsPlanned"]))
                            {
                                continue;
                            }
                            AppendWithComma(ref strPlannedBrand, data[i]["CustomBrand"].ToString());
                            data.RemoveAt(i);
                            i--;
                        }

                        if (strPlannedBrand != "")
                        {
                            // This message is only informational. The remaining rows still go on
                            // to barcode generation.
                            WinFunction.ShowNormalMessage("以下生产单已派单，无法生成条码！\n" + strPlannedBrand);
                        }
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }

                        // The progress dialog receives only the rows that were not yet dispatched,
                        // and the grid is refreshed after it closes with the selection kept.
                        frmBuildSNCodeProcess frmBuildProcess = new frmBuildSNCodeProcess(data)
                        {
                            BizObjID = this.BizObjID,
                            AbortMsg = ""
                        };
                        frmBuildProcess.ShowDialog();

                        adapterResult.ReadSelectRows(out selectRowIDs);
                        this.PerformQuery();
                        adapterResult.SetOriginalRowsSelected(selectRowIDs);
                        #endregion
                        break;
                    }
                case "btnCalculate":
                    {
                        #region 算料
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        // The batch calculation dialog carries this page's logging context:
                        // business object, key field, result configuration and module and
                        // operation names. The refresh that follows keeps the selection.
                        RequestPage.ShowDialogPage(new SMBatchCalculate(data, false, 271505)
                        {
                            LogArgs = new SMBatchCalculate.LogInfo()
                            {
                                BizObjID = this.BizObjID,
                                PKey = this.PKey,
                                ResultConfigData = this.GetResultConfigData(),
                                RecordLogKeyFieldName = this.RecordLogKeyFieldName,
                                ModuleLog = moduleLog,
                                OperationLog = this.PageTitle + "_算料"
                            }
                        });

                        adapterResult.ReadSelectRows(out selectRowIDs);
                        this.PerformQuery();
                        adapterResult.SetOriginalRowsSelected(selectRowIDs);
                        #endregion
                        break;
                    }
                case "btnMeterialOptimize":
                    {
                        #region 型材优化
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        string bomHeaderIDs = "";
                        string cfBomHeaderIDs = "";
                        string invoiceDetailIDs = "";
                        // Empty IDs are skipped per list, so the three lists may differ in length
                        // and their positions need not line up row by row.
                        foreach (DataRow dr in data)
                        {
                            string bomHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                            if (bomHeaderID != "")
                            {
                                AppendWithComma(ref bomHeaderIDs, bomHeaderID);
                            }
                            string cfBomHeaderID = dr["CFBOMHeaderID"].ToString().TrimEnd();
                            if (cfBomHeaderID != "")
                            {
                                AppendWithComma(ref cfBomHeaderIDs, cfBomHeaderID);
                            }
                            string invoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                            if (invoiceDetailID != "")
                            {
                                AppendWithComma(ref invoiceDetailIDs, invoiceDetailID);
                            }
                            strInvoiceNames = strInvoiceNames + dr["InvoiceName"].ToString() + "、";
                        }
                        moduleLog += "_型材优化";
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { "36005", "_BizObjID", "10248", "_ModuleLog", moduleLog, "BOMHeaderIDStr", bomHeaderIDs, "CFBOMHeaderIDStr", cfBomHeaderIDs, "InvoiceDetailIDStr", invoiceDetailIDs }));
                        #endregion
                        break;
                    }
                case "btnMeterialOptimize2":
                    {
                        #region 型材优化(锁库存类)
                        // Builds the same three ID lists as btnMeterialOptimize. Unlike that
                        // branch, it passes no module log and collects no invoice names.
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        string bomHeaderIDs = "";
                        string cfBomHeaderIDs = "";
                        string invoiceDetailIDs = "";
                        foreach (DataRow dr in data)
                        {
                            string bomHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                            if (bomHeaderID != "")
                            {
                                AppendWithComma(ref bomHeaderIDs, bomHeaderID);
                            }
                            string cfBomHeaderID = dr["CFBOMHeaderID"].ToString().TrimEnd();
                            if (cfBomHeaderID != "")
                            {
                                AppendWithComma(ref cfBomHeaderIDs, cfBomHeaderID);
                            }
                            string invoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                            if (invoiceDetailID != "")
                            {
                                AppendWithComma(ref invoiceDetailIDs, invoiceDetailID);
                            }
                        }
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { "36006", "_BizObjID", "10270", "BOMHeaderIDStr", bomHeaderIDs, "CFBOMHeaderIDStr", cfBomHeaderIDs, "InvoiceDetailIDStr", invoiceDetailIDs }));
                        #endregion
                        break;
                    }
                case "btnMeterialOptimizeInventory":
                    // Needs no selection; it opens the optimization result list with only the
                    // module log.
                    moduleLog += "_型材优化结果清单";
                    RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { "36017", "_BizObjID", "20077", "_ModuleLog", moduleLog }));
                    break;
                case "Planned":
                    {
                        #region 派单
                        // Dispatch: copies the checked rows, without duplicates, into a table and
                        // either hands that table to the production-task start-time dialog or runs
                        // the dispatch operation with logging.
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        bool isAppointedDay = false;
                        Settings.GetConfigValue("TSAppointedDay", ref isAppointedDay);
                        bool isPTUsingProductionTask = false;
                        Settings.GetConfigValue("PTUsingProductionTask", ref isPTUsingProductionTask);

                        //设置订单派单日期
                        if (isAppointedDay && !isPTUsingProductionTask)
                        {
                            SetTimer frmTimer = new SetTimer("派单日期");
                            RequestPage.ShowDialogPage(frmTimer);
                            // The chosen time is read before the confirmation check, but it is
                            // used only when the prompt was confirmed.
                            plannedTime = frmTimer.GetSelectedTime();
                            if (!frmTimer.IsConfirmed())
                            {
                                return;
                            }
                        }

                        DataTable dtPlanned = data[0].Table.Clone();
                        // When the appointed-day setting is on, the PlannedTime column is added to
                        // the copied schema. With production tasks also on, no date is asked, so
                        // rows are stamped with the DateTime.Now taken at the start of
                        // CustomAction.
                        if (isAppointedDay && !dtPlanned.Columns.Contains("PlannedTime"))
                        {
                            dtPlanned.Columns.Add("PlannedTime", typeof(DateTime));
                        }

                        //明细去重
                        List<long> lstDetailID = new List<long>();
                        foreach (DataRow dr in data)
                        {
                            DataRow ctlrow = dtPlanned.NewRow();
                            // A missing InvoiceDetailID becomes 0, and 0 never counts as a
                            // duplicate. For example, IDs 7, 7, null, null keep one 7 row and both
                            // null rows.
                            long detailID = dr["InvoiceDetailID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["InvoiceDetailID"]);
                            if (detailID != 0 && lstDetailID.Contains(detailID))
                            {
                                continue;
                            }
                            lstDetailID.Add(detailID);
                            // Copies the grid row's values into the leading columns. The extra
                            // PlannedTime column sits at the end and is filled separately.
                            ctlrow.ItemArray = dr.ItemArray;
                            dtPlanned.Rows.Add(ctlrow);
                            if (isAppointedDay)
                            {
                                ctlrow["PlannedTime"] = plannedTime;
                            }
                        }

                        // With production tasks on, the start-time dialog takes over the table and
                        // no dispatch operation is logged here.
                        if (isPTUsingProductionTask)
                        {
                            RequestPage.ShowDialogPage(new frmSetStartPlanTime(dtPlanned));
                            return;
                        }

                        operationLog = this.PageTitle + "_派单";
                        ExecuteOperationLog(this.BizObjID, 1000600, dtPlanned, moduleLog, operationLog);
                        #endregion
                        break;
                    }
                case "btnReplenishSNCode":
                    {
                        #region 补条码
                        string customBrands = "";
                        foreach (DataRow dr in data)
                        {
                            AppendWithComma(ref customBrands, dr["CustomBrand"].ToString());
                            strInvoiceNames = strInvoiceNames + dr["InvoiceName"].ToString() + "、";
                        }
                        moduleLog += "_补充条码";
                        // The brand list, with untrimmed values, and moduleLog are concatenated
                        // straight into the page URL's query string. The grid is refreshed
                        // afterwards with the selection kept.
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("37006?_BizObjID=10230&CustomBrandStr=" + customBrands + "&_ModuleLog=" + moduleLog));

                        adapterResult.ReadSelectRows(out selectRowIDs);
                        this.PerformQuery();
                        adapterResult.SetOriginalRowsSelected(selectRowIDs);
                        #endregion
                        break;
                    }
                case "btnCancelPlan":
                    {
                        #region 取消派单
                        bool isPTUsingProductionTask = false;
                        Settings.GetConfigValue("PTUsingProductionTask", ref isPTUsingProductionTask);
                        // In production-task mode the checked rows are sent as they are to a
                        // cancellation operation under a fixed business object ID. operationLog is
                        // still empty on this path, because nothing has assigned it yet.
                        if (isPTUsingProductionTask)
                        {
                            if (data.Count <= 0)
                            {
                                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                                return;
                            }
                            DataTable ptCancelDT = data[0].Table.Clone();
                            foreach (DataRow dr in data)
                            {
                                ptCancelDT.ImportRow(dr);
                            }
                            ExecuteOperationLog(10007, 1000602, ptCancelDT, moduleLog, operationLog);
                            return;
                        }

                        // In normal mode each remaining row is reduced to session, login, user,
                        // detail and order columns before the cancel operation runs.
                        bool isCancelPlan = true;
                        DataTable ptCancelPlan = new DataTable("IN");
                        if (!ptCancelPlan.Columns.Contains("SessionID")) ptCancelPlan.Columns.Add("SessionID", typeof(long));
                        if (!ptCancelPlan.Columns.Contains("LoginName")) ptCancelPlan.Columns.Add("LoginName", typeof(string));
                        if (!ptCancelPlan.Columns.Contains("LockerID")) ptCancelPlan.Columns.Add("LockerID", typeof(long));
                        if (!ptCancelPlan.Columns.Contains("InvoiceDetailID")) ptCancelPlan.Columns.Add("InvoiceDetailID", typeof(long));
                        if (!ptCancelPlan.Columns.Contains("InvoiceNo")) ptCancelPlan.Columns.Add("InvoiceNo", typeof(long));

                        // The empty check looks at the highlighted lines, while the rows processed
                        // below come from the checked rows.
                        if (selectedLines.Count <= 0)
                        {
                            WinFunction.ShowNormalMessage("请选择有效的数据行！");
                            return;
                        }

                        string strNotPlannedBrand = "";
                        string strInStockBrand = "";
                        string strOutStockBrand = "";
                        List<DataRow> lstRemoveRows = new List<DataRow>();
                        // Rows are tested in order: not dispatched, then in stock but not shipped,
                        // then shipped, with null or blank values read as 0. For example,
                        // IsPlanned 1, InStockStatus 2 and OutStockStatus 0 puts the row on the
                        // in-stock warning list and keeps it, because its cancellation also
                        // reverses the stock-in.
                        foreach (DataRow dr in data)
                        {
                            string customBrand = dr["CustomBrand"].ToString().TrimEnd();
                            int isPlanned = Convert.ToInt32(GetTrimmedOrZero(dr, "IsPlanned"));
                            int inStockStatus = Convert.ToInt32(GetTrimmedOrZero(dr, "InStockStatus"));
                            int outStockStatus = Convert.ToInt32(GetTrimmedOrZero(dr, "OutStockStatus"));
                            if (isPlanned == 0)
                            {
                                lstRemoveRows.Add(dr);
                                AppendWithComma(ref strNotPlannedBrand, customBrand);
                            }
                            else if (inStockStatus > 0 && outStockStatus <= 0)
                            {
                                AppendWithComma(ref strInStockBrand, customBrand);
                            }
                            else if (outStockStatus > 0)
                            {
                                lstRemoveRows.Add(dr);
                                AppendWithComma(ref strOutStockBrand, customBrand);
                            }
                        }
                        // Rows are removed after the loop, because removing from a list while a
                        // foreach runs over it throws an exception.
                        foreach (DataRow dr in lstRemoveRows)
                        {
                            data.Remove(dr);
                        }

                        string strMessage = "";
                        // All three lists share one confirmation, and any answer other than Yes
                        // sets isCancelPlan to false so no row is sent.
                        if (strNotPlannedBrand != "" || strInStockBrand != "" || strOutStockBrand != "")
                        {
                            if (strNotPlannedBrand != "")
                            {
                                strMessage = "以下生产单未派单，无法取消派单！\n" + strNotPlannedBrand + "\n";
                            }
                            if (strInStockBrand != "")
                            {
                                if (strMessage != "")
                                {
                                    strMessage += "\n";
                                }
                                strMessage += "以下生产单已入库，如进行取消派单，则系统将自动对该单进行取消入库！\n" + strInStockBrand + "\n";
                            }
                            if (strOutStockBrand != "")
                            {
                                if (strMessage != "")
                                {
                                    strMessage += "\n";
                                }
                                strMessage += "以下生产单已发货，无法取消派单！！\n" + strOutStockBrand + "\n";
                            }
                            if (WinFunction.ShowConfirmMessage(strMessage + "\n是否继续执行取消派单操作？") != DialogResult.Yes)
                            {
                                isCancelPlan = false;
                            }
                        }

                        if (isCancelPlan)
                        {
                            foreach (DataRow dr in data)
                            {
                                DataRow ctlrow = ptCancelPlan.NewRow();
                                // Every row is stamped with the current session, login name and
                                // user ID as its locker.
                                ctlrow["SessionID"] = Settings.SessionID;
                                ctlrow["LoginName"] = Settings.LoginName;
                                ctlrow["LockerID"] = Settings.LoginUserID;
                                ctlrow["InvoiceDetailID"] = Convert.ToInt64(GetTrimmedOrZero(dr, "InvoiceDetailID"));
                                ctlrow["InvoiceNo"] = dr["InvoiceNo"];
                                ptCancelPlan.Rows.Add(ctlrow);
                            }
                            ptCancelPlan.AcceptChanges();
                            operationLog = this.PageTitle + "_取消派单";
                            ExecuteOperationLog(this.BizObjID, 1000107, ptCancelPlan, moduleLog, operationLog);
                        }
                        // The grid is re-queried whether or not the cancellation ran. Unlike the
                        // barcode branches, this refresh does not restore the selection.
                        this.PerformQuery();
                        #endregion
                        break;
                    }
                case "btnBuildCoding":
                    {
                        #region 生成生产单号
                        if (data.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        int builtCount = 0;
                        int unbuiltCount = 0;
                        DataTable ptBuildCoding = new DataTable();
                        ptBuildCoding.Columns.Add("InvoiceDetailID", typeof(long));
                        ptBuildCoding.Columns.Add("CustomBrand", typeof(string));
                        ptBuildCoding.Columns.Add("InvoiceNo", typeof(long));
                        // Rows without an InvoiceDetailID are ignored. A non-empty CustomBrand
                        // counts as already numbered and is not sent. Only rows with an empty
                        // CustomBrand go into the table, and their CustomBrand column is left
                        // empty.
                        foreach (DataRow dr in data)
                        {
                            string customBrand = dr["CustomBrand"].ToString().TrimEnd();
                            if (dr["InvoiceDetailID"] == DBNull.Value)
                            {
                                continue;
                            }
                            if (customBrand != "")
                            {
                                builtCount++;
                                continue;
                            }
                            unbuiltCount++;
                            DataRow newRow = ptBuildCoding.NewRow();
                            newRow["InvoiceDetailID"] = dr["InvoiceDetailID"];
                            newRow["InvoiceNo"] = dr["InvoiceNo"];
                            ptBuildCoding.Rows.Add(newRow);
                        }

                        Dictionary<long, string> dicCustomBrand = new Dictionary<long, string>();
                        operationLog = this.PageTitle + "_生成生产单号";
                        DataSet dsResult = null;
                        // If some rows are numbered and none are unnumbered, a message ends the
                        // branch. If both kinds exist, the user must confirm; for example, 2
                        // numbered and 3 unnumbered rows produce a prompt naming 2 and 3. If only
                        // unnumbered rows exist, the operation runs directly. With neither,
                        // nothing runs.
                        if (builtCount > 0)
                        {
                            if (unbuiltCount <= 0)
                            {
                                WinFunction.ShowNormalMessage("所选中行全部已生成生产单号，无法重新生成！");
                                return;
                            }
                            if (WinFunction.ShowConfirmMessage(string.Concat(new object[] { "所选中行存在", builtCount, "行明细行已生成生产单号，无法重新生成\n存在", unbuiltCount, "行明细行可生成生产单号，是否继续生成？" })) == DialogResult.Yes)
                            {
                                dsResult = ExecuteOperationLog(this.BizObjID, 1000143, ptBuildCoding, moduleLog, operationLog);
                            }
                        }
                        else if (unbuiltCount > 0)
                        {
                            dsResult = ExecuteOperationLog(this.BizObjID, 1000143, ptBuildCoding, moduleLog, operationLog);
                        }

                        // Each returned table's first row supplies an "@InvoiceDetailID" and
                        // "@CustomBrand" pair. The first pair seen for an ID is kept and later
                        // duplicates are ignored.
                        if (dsResult != null && dsResult.Tables.Count > 0)
                        {
                            foreach (DataTable dtResult in dsResult.Tables)
                            {
                                if (dtResult.Rows.Count <= 0)
                                {
                                    continue;
                                }
                                long invoiceDetailID = Convert.ToInt64(dtResult.Rows[0]["@InvoiceDetailID"]);
                                string customBrand = dtResult.Rows[0]["@CustomBrand"].ToString().TrimEnd();
                                if (dicCustomBrand.ContainsKey(invoiceDetailID))
                                {
                                    continue;
                                }
                                dicCustomBrand.Add(invoiceDetailID, customBrand);
                            }
                        }

                        if (dicCustomBrand.Keys.Count > 0)
                        {
                            // The new numbers are written into the grid through the result
                            // adapter, without re-querying.
                            adapterResult.SetCustomBrand(dicCustomBrand);
                        }
                        #endregion
                        break;
                    }
                // Opens the order of the first highlighted line and passes the distinct order
                // numbers of the whole result view along with that order's position in the list.
                case "OpenView1":
                    {
                        #region 打开订单
                        if (selectedLines.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        string strInvoiceNo = selectedLines[0]["InvoiceNo"].ToString().TrimEnd();
                        DataView dvResult = (DataView)this.AdapterResult.ReadDataSource();
                        string strInvoiceNoSeq = "";
                        int seqIndex = 0;
                        List<string> lstInvoiceNo = new List<string>();
                        int index = 0;
                        // Walks every row of the result view, not just the selected ones, and
                        // keeps the first occurrence of each non-empty InvoiceNo. For example,
                        // with 5, 5, 8, 9 and order 8 selected, the sequence is "5,8,9" and the
                        // index is 1.
                        for (int i = 0; i < dvResult.Count; i++)
                        {
                            string invoiceNo = dvResult[i]["InvoiceNo"].ToString();
                            if (invoiceNo == "" || lstInvoiceNo.Contains(invoiceNo))
                            {
                                continue;
                            }
                            lstInvoiceNo.Add(invoiceNo);
                            AppendWithComma(ref strInvoiceNoSeq, invoiceNo);
                            if (strInvoiceNo.Equals(invoiceNo))
                            {
                                // If the selected order does not appear in the view, seqIndex
                                // stays 0.
                                seqIndex = index;
                            }
                            index++;
                        }

                        // An empty InvoiceNo is rejected only after the loop. A blank order number
                        // never enters the sequence, so the loop has no effect in that case.
                        if (strInvoiceNo == "")
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL(string.Concat(new string[] { "30002?_BizObjID=10000&_PKeyValue=", strInvoiceNo, "&_PageStatus=_Edit&_MTPageStatus=_PrintBill&_PKeyValueSeq=", strInvoiceNoSeq, "&_PKeyValueSeqIndex=", seqIndex.ToString() })));
                        #endregion
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// Adds a comma only when target already holds text. For example, "" then "A" then "B"
        /// gives "A,B". An empty value added to an empty target leaves it empty, so the next value
        /// gets no leading comma.
        /// </summary>
        private static void AppendWithComma(ref string target, string value)
        {
            if (target != "")
            {
                target += ",";
            }
            target += value;
        }

        /// <summary>
        /// Returns "0" for DBNull, empty or trailing-whitespace-only cells, and otherwise the text
        /// with trailing spaces trimmed. This lets callers convert to numbers without handling
        /// blanks themselves.
        /// </summary>
        private static string GetTrimmedOrZero(DataRow row, string columnName)
        {
            if (row[columnName] == DBNull.Value)
            {
                return "0";
            }
            string value = row[columnName].ToString().TrimEnd();
            return value == "" ? "0" : value;
        }

        /// <summary>
        /// Runs a logged operation through ExecuteProgress.ExecuteNewLog, filling in this page's
        /// key field, result configuration and PKey and passing two empty strings. Only the DataSet
        /// result is returned; btnBuildCoding reads it and the other callers ignore it.
        /// </summary>
        private DataSet ExecuteOperationLog(int bizObjID, int logTypeID, DataTable logData, string moduleLog, string operationLog)
        {
            DataSet dsLog = null;
            DataView dvLog = null;
            ExecuteProgress.ExecuteNewLog(bizObjID, logTypeID, logData, "", "", moduleLog, operationLog, this.RecordLogKeyFieldName, this.GetResultConfigData(),
                this.PKey, out dsLog, out dvLog);
            return dsLog;
        }

        /// <summary>
        /// After the base handler and the print-status insert, the stored report template type
        /// decides which follow-up procedure receives the checked rows (Z_Select=1) of the printed
        /// data. Other type IDs trigger nothing beyond the status insert.
        /// </summary>
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            this.InsertPrintReportStatus();

            if (requestReportArgs.ReportTemplateTypeID == 102)
            {
                DataSet dsBoard = (DataSet)requestReportArgs.DataSource;
                if (dsBoard != null && dsBoard.Tables.Count > 0)
                {
                    using (DataView dv = dsBoard.Tables[0].DefaultView)
                    {
                        dv.RowFilter = "Z_Select=1";
                        if (dv.Count > 0)
                        {
                            // The board procedure receives a single row whose DTDetail cell holds
                            // the whole filtered table.
                            DataTable ptBoard = new DataTable();
                            ptBoard.Columns.Add("DTDetail", typeof(DataTable));
                            DataRow drBoard = ptBoard.NewRow();
                            drBoard["DTDetail"] = dv.ToTable();
                            ptBoard.Rows.Add(drBoard);
                            ptBoard.AcceptChanges();
                            DataView dvResult = null;
                            DataSet dsResult = null;
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000135, ptBoard, ref dvResult, ref dsResult);
                        }
                    }
                }
            }

            if (requestReportArgs.ReportTemplateTypeID == 111)
            {
                #region 登记条码打印次数
                // Collects the InvoiceDetailIDs of the checked rows, looks up their serial-number
                // rows, and sends each SNID with a PrintCount of 1. For example, two checked
                // details with three serial numbers between them send three rows.
                DataSet dsPrint = (DataSet)requestReportArgs.DataSource;
                if (dsPrint != null && dsPrint.Tables.Count > 0)
                {
                    using (DataView dvPrint = dsPrint.Tables[0].DefaultView)
                    {
                        dvPrint.RowFilter = "Z_Select=1";
                        string strInvoiceDetailIDs = "";
                        foreach (DataRowView drv in dvPrint)
                        {
                            AppendWithComma(ref strInvoiceDetailIDs, drv["InvoiceDetailID"].ToString());
                        }
                        // With no checked rows, the ID list stays empty and neither the lookup nor
                        // the procedure runs.
                        if (strInvoiceDetailIDs != "")
                        {
                            DataView dvSN = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID in (" + strInvoiceDetailIDs + ")");
                            DataTable ptPrintCount = new DataTable();
                            ptPrintCount.Columns.Add("SNID", typeof(long));
                            ptPrintCount.Columns.Add("PrintCount", typeof(int));
                            foreach (DataRowView drv in dvSN)
                            {
                                DataRow row = ptPrintCount.NewRow();
                                row["SNID"] = drv["SNID"];
                                row["PrintCount"] = 1;
                                ptPrintCount.Rows.Add(row);
                            }
                            ptPrintCount.AcceptChanges();
                            DataView dvResult = null;
                            DataSet dsResult = null;
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1013305, ptPrintCount, ref dvResult, ref dsResult);
                        }
                    }
                }
                #endregion
            }

            if (requestReportArgs.ReportTemplateTypeID == 105 || requestReportArgs.ReportTemplateTypeID == 106 || requestReportArgs.ReportTemplateTypeID == 107)
            {
                DataSet dsDetail = (DataSet)requestReportArgs.DataSource;
                if (dsDetail != null && dsDetail.Tables.Count > 0)
                {
                    using (DataView dvDetail = dsDetail.Tables[0].DefaultView)
                    {
                        dvDetail.RowFilter = "Z_Select=1";
                        // One row per checked detail, holding only its InvoiceDetailID. This
                        // procedure runs even when no row is checked, and then it receives an
                        // empty table.
                        DataTable ptNotGenerateBarCode = new DataTable();
                        ptNotGenerateBarCode.Columns.Add("InvoiceDetailID", typeof(long));
                        foreach (DataRowView param in dvDetail)
                        {
                            DataRow ctlRow = ptNotGenerateBarCode.NewRow();
                            ctlRow["InvoiceDetailID"] = param["InvoiceDetailID"];
                            ptNotGenerateBarCode.Rows.Add(ctlRow);
                        }
                        DataView dvResult = null;
                        DataSet dsResult = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000182, ptNotGenerateBarCode, ref dvResult, ref dsResult);
                    }
                }
            }
        }

        #region 描述：打印类报表按页汇总明细描述
        /// <summary>
        /// Prepares print data: narrows the first table to the checked rows in place, pads it with
        /// blank rows to a whole number of pages, and writes each page's collected detail
        /// descriptions into that page's last row. It then calls the base handler, stores the args
        /// for OnEndPrint and applies the print settings.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            if (args.DataSource != null)
            {
                DataTable dtInvoiceDetail = ((DataSet)args.DataSource).Tables[0];

                //只打印勾选的行
                DataView dvSelected = new DataView(dtInvoiceDetail);
                dvSelected.RowFilter = "Z_Select = 1";
                DataTable dtSelected = ((DataSet)args.DataSource).Tables[0].Clone();
                foreach (DataRowView drv in dvSelected)
                {
                    dtSelected.ImportRow(drv.Row);
                }
                // If no row is checked, the table keeps all its rows and the whole result is
                // printed.
                if (dtSelected.Rows.Count > 0)
                {
                    // Clear followed by ImportRow replaces the contents of the same table object,
                    // so args.DataSource still points to the narrowed data.
                    dtInvoiceDetail.Clear();
                    foreach (DataRow dr in dtSelected.Rows)
                    {
                        dtInvoiceDetail.ImportRow(dr);
                    }
                }

                if (!dtInvoiceDetail.Columns.Contains("DetailDescription_PageTotal"))
                {
                    dtInvoiceDetail.Columns.Add("DetailDescription_PageTotal", typeof(string));
                }
                if (!dtInvoiceDetail.Columns.Contains("isDisplayInReport"))
                {
                    dtInvoiceDetail.Columns.Add("isDisplayInReport", typeof(byte));
                }

                // The template's Description column supplies the number of lines per page. Without
                // that column, neither padding nor page totals are applied.
                DataRow drTemplateConfig = (DataRow)args.ReportTemplateConfig;
                if (drTemplateConfig != null && drTemplateConfig.Table.Columns.Contains("Description"))
                {
                    int forthPageDescriptionLineCount = 23;
                    try
                    {
                        // The padding formula is (n - rows % n) % n. For example, 23 lines and 30
                        // rows gives (23 - 7) % 23 = 16 blank rows, 46 in total, while 46 rows
                        // gives 0. A Description that fails to parse, or a 0 that throws on the
                        // modulo, falls back to 23 with no padding.
                        forthPageDescriptionLineCount = Convert.ToInt32(drTemplateConfig["Description"].ToString().TrimEnd());
                        //描述补齐空行
                        int count = (forthPageDescriptionLineCount - dtInvoiceDetail.Rows.Count % forthPageDescriptionLineCount) % forthPageDescriptionLineCount;
                        for (int i = 0; i < count; i++)
                        {
                            DataRow dr = dtInvoiceDetail.NewRow();
                            dtInvoiceDetail.Rows.Add(dr);
                        }
                    }
                    catch
                    {
                        forthPageDescriptionLineCount = 23;
                    }

                    string strDescriptionMessage = "";
                    // The count includes the padded rows. Their DetailDescription is empty, so
                    // they add no text.
                    int rowCount = dtInvoiceDetail.Rows.Count;
                    for (int totalLine = 0; totalLine < rowCount; totalLine++)
                    {
                        DataRow drInvoiceDetail = dtInvoiceDetail.Rows[totalLine];
                        // Every row adds its DetailDescription to the running text as "n、 text",
                        // where n is the 1-based row number. The page's last row then receives
                        // the collected text for the whole page.
                        {
                            // Numbering runs across the whole table, not per page, and entries are
                            // joined with "；". For example, the first row of page two under 23
                            // lines is numbered 24.
                            string strDetailDescriptionTemp = drInvoiceDetail["DetailDescription"].ToString().TrimEnd();
                            if (strDetailDescriptionTemp != "")
                            {
                                if (strDescriptionMessage != "")
                                {
                                    strDescriptionMessage += "；";
                                }
                                strDescriptionMessage = string.Concat(new object[] { strDescriptionMessage, totalLine + 1, "、 ", strDetailDescriptionTemp, " " });
                            }
                        }
                        // The row at index n-1 of each page closes it. For example, with 23 lines,
                        // index 22 receives page one's text and the running text starts again.
                        if ((totalLine + 1) % forthPageDescriptionLineCount == 0)
                        {
                            dtInvoiceDetail.Rows[totalLine]["DetailDescription_PageTotal"] = strDescriptionMessage;
                            dtInvoiceDetail.Rows[totalLine]["isDisplayInReport"] = 1;
                            strDescriptionMessage = "";
                        }

                        // Flushes a final partial page. After padding the last row always ends a
                        // page, so this applies only when padding did not run.
                        if (totalLine == dtInvoiceDetail.Rows.Count - 1 && strDescriptionMessage != "")
                        {
                            dtInvoiceDetail.Rows[totalLine]["DetailDescription_PageTotal"] = strDescriptionMessage;
                            dtInvoiceDetail.Rows[totalLine]["isDisplayInReport"] = 1;
                            strDescriptionMessage = "";
                        }
                    }
                }
            }

            base.OnRequestReportArgsReady(args);
            // Stored after the base handler runs, and OnEndPrint later reads these args.
            requestReportArgs = args;
            SetPrintArgs(args, 1);
        }
        #endregion

        #region 描述版本定义
        #region 界面数据源结果配置
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            // Adds door parameter columns to the result configuration through the shared helper,
            // after the base configuration is built.
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }
        #endregion
        #region 界面检索条件配置
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            // The criteria configuration gets the same door parameter treatment after the base
            // call.
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        #endregion
        #region 检索条件表格项目配置
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);

            // Door parameter entries are added to the criteria project list after the base list is
            // built.
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }
        #endregion

        #region 双击控件时获取概览字段
        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            string strOverviewFields = e.OverviewFields;
            // Appends CustomerNCodeID to the comma list of overview fields. For example, "A,B"
            // becomes "A,B,CustomerNCodeID", and an empty list becomes "CustomerNCodeID".
            e.OverviewFields = String.Concat(strOverviewFields, strOverviewFields == "" ? "" : ",", "CustomerNCodeID");
        }
        #endregion
        #endregion

        /// <summary>
        /// Public entry point that applies the same print settings as OnRequestReportArgsReady. It
        /// does not store the args, so OnEndPrint keeps using the last args stored there.
        /// </summary>
        public void SetPrintArgsInfo(RequestReportArgs args)
        {
            SetPrintArgs(args, 1);
        }
    }
}
