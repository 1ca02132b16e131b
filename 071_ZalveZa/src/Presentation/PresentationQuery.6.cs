/*
 * Runs a query for this presentation and shows the result. OnPerformQuery resolves the lock
 * criteria, the result config, the summed columns and the select list. It then loops over passes:
 * each pass asks OnPerformQueryPartly whether to split, runs ExecuteQueryData (which goes through
 * QueryInThreadEvent when it is set, else straight to OnQueryData), and reads the results back
 * from QueryMethodParms. Each pass's view is then handed to handlers, grid columns and optional
 * row aggregation, and combined across passes. The finally block logs the count of distinct PKey
 * values and the elapsed seconds, even when the query throws.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using static ZalveZa.Helper.WinFunction;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;
#endregion

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        #region PerformQuery

        /// <summary>
        /// 执行查询操作
        /// </summary>          
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Paging and criteria come from the event args; dll keeps the grid criteria as passed
            // in, before any lock criteria are joined to the local copy.
            string strCriteria = e.FieldsCriteria;
            string strGridCriteria = e.GridCriteria;
            int pageIndex = e.ToPageIndex;
            bool queryToFirstPage = e.ToFirstPage;
            bool queryToLastPage = e.ToLastPage;
            dma = true;
            dlm = strCriteria;
            dll = strGridCriteria;

            //锁定过滤条件
            if (dmu)
            {
                // With dmu set, dln and dlo are both cleared, so no lock criteria reach this or
                // later queries.
                dln = "";
                dlo = "";
            }
            else
            {
                // NeedAppendLockCriteria is evaluated before the dmt/dlp check, but its result
                // only matters on the branch that joins dln.
                bool appendLockCriteria = NeedAppendLockCriteria();
                // When dmt is set and dlp is not, the lock criteria are cleared as in the dmu
                // case. Otherwise dln is joined only if appending is allowed and dln has content.
                if (dmt && !dlp)
                {
                    dln = "";
                    dlo = "";
                }
                else if (appendLockCriteria && !string.IsNullOrEmpty(dln))
                {
                    // Example: grid criteria "A=1" and dln "B=2" become "(A=1) and (B=2)". The
                    // parentheses keep an "or" inside either part from binding across the join.
                    // With empty grid criteria, dln is used alone.
                    if (string.IsNullOrEmpty(strGridCriteria))
                        strGridCriteria = dln;
                    else
                        strGridCriteria = "(" + strGridCriteria + ") and (" + dln + ")";
                }
            }

            // dmz is only set here and only cleared in the next block, so it survives between
            // queries until dlp is on and dln is empty.
            if (!dlp && !string.IsNullOrEmpty(dln))
                dmz = true;

            // With dlp and dmz both set, the three second-level caches are emptied before
            // querying.
            if (dlp && dmz)
            {
                m_SecondCacheResult.Clear();
                m_dicSecondDataPermission.Clear();
                m_DicSecondCacheSESSIONID.Clear();
                if (string.IsNullOrEmpty(dln))
                    dmz = false;
            }

            // These hold the outputs of whichever query mode runs; the defaults describe a
            // successful query with no paging.
            int returnValue = 0;
            enDataProxyError proxyError = enDataProxyError.None;
            string resultMsg = "";
            int pageCount = 0;
            // Stored-procedure mode takes priority over the dly scroll mode, which in turn takes
            // priority over view mode.
            bool isBySpType = _obj.IsQueryBySP;
            List<DataColumn> dataColumnsAggr = null;
            DataView dtvSPOut = null;
            DataView dataViewResult = null;
            int spQueryIndex = 0;
            int queryIndex = 0;
            GetQuerySelectOrSPTypeEventArgs querySelectArgs = new GetQuerySelectOrSPTypeEventArgs(isBySpType, spQueryIndex, queryIndex);
            // A handler may override either index. A value of 0 or less falls back to the indexes
            // held by _obj.
            OnGetQuerySelectOrSPType(querySelectArgs);
            spQueryIndex = querySelectArgs.SPType;
            queryIndex = querySelectArgs.SelectType;
            DataTable dtQueryResultAll = null;
            // queryOver ends the loop; partly is rewritten by OnPerformQueryPartly on every pass.
            bool queryOver = false;//是否查询结束
            bool partly = false;//是否需要分成多次查询
            bool hasShowPartlyMsg = false;

            string[] configFields = null;
            DataTable dtUpdateFields = null;
            int resultConfigID = -1;
            // The config comes from _Criteria first, then the parent, then this object. The hook after
            // it may still change all three values.
            if (_Criteria != null)
                _Criteria.GetResultConfig(out resultConfigID, out configFields, out dtUpdateFields);
            else if (ParentPresentation != null)
                ParentPresentation.GetResultConfig(this, out resultConfigID, out configFields, out dtUpdateFields);
            else
                GetResultConfig(out resultConfigID, out configFields, out dtUpdateFields);
            OnGetResultConfigBeforeQuery(ref resultConfigID, ref configFields, ref dtUpdateFields);

            // These outputs, and the column list returned with them, feed both the scroll query
            // and the row aggregation after each pass.
            List<string> ignoreRepeatFields;
            string alternatingField;
            bool sumByDataRow, sumByFooter;
            //根据分析数据集中的列确定列中哪些需要汇总统计显示
            List<string> colsNeedSum = PeparedTotalFields(dtUpdateFields, out ignoreRepeatFields, out alternatingField, out sumByDataRow, out sumByFooter);

            // If no list is built and no handler fills it, the empty string is passed unchanged to
            // the scroll and view queries.
            string strSelectFieldResult = "";
            bool buildSelectFields;
            // ConfigFields always builds a select list and AllFields never does. Other modes
            // follow _obj.SelectAllFields. When no list is built it stays empty unless
            // OnGetQuerySelectFields supplies one.
            if (RequestPage.SelectFieldsMode == RequestPage.enSelectFieldsMode.ConfigFields)
                buildSelectFields = true;
            else if (RequestPage.SelectFieldsMode == RequestPage.enSelectFieldsMode.AllFields)
                buildSelectFields = false;
            else
                buildSelectFields = !_obj.SelectAllFields;
            if (buildSelectFields)
                BuildQuerySelectFields(ref strSelectFieldResult, dtUpdateFields, colsNeedSum);
            // The hook runs whether or not a list was built, so a handler can replace or extend
            // the built list.
            OnGetQuerySelectFields(ref strSelectFieldResult);

            // Only the dly branch assigns this; the max-row check below also requires dly, so the
            // initial -1 never triggers it.
            int rowDataRecordCount = -1;//总记录数
            // Taken before the loop, so the timing covers every partial pass plus result binding.
            DateTime startTime = DateTime.Now;

            try
            {
                //分多次查询
                while (!queryOver)
                {
                    // The base OnPerformQueryPartly reports no split and done, so by default the
                    // loop runs once. An override can rewrite strGridCriteria to select each
                    // slice.
                    string queryPartlyMsg;
                    OnPerformQueryPartly(out partly, out queryOver, out queryPartlyMsg, ref strGridCriteria, pageIndex, queryToFirstPage, queryToLastPage);
                    // When no split is reported, this pass is the last whatever queryOver says.
                    if (!partly)
                        queryOver = true;

                    // The message is shown on every pass; hasShowPartlyMsg lets the finally block
                    // send the closing call (empty text, true flag).
                    OnUIQueryPartlyShowMsg(new UIQueryPartlyShowMsgEventArgs(queryPartlyMsg, false));
                    hasShowPartlyMsg = true;

                    #region 存储过程查询

                    if (isBySpType)
                    {
                        // Stored-procedure results are not paged; this -1 also makes pageCount -1
                        // after the loop.
                        PageIndexModeRowsPerPage = -1;
                        // The parameter table is rebuilt on every pass.
                        DataTable spResultParam = this.MakeListPageBySPParmTable();
                        if (spQueryIndex <= 0)
                            spQueryIndex = _obj.SPQueryIndex;
                        // dtvSPOut is assigned only in this branch; the other modes leave it null
                        // unless a handler sets it.
                        QueryMethodParms parms = new QueryMethodParms(enQueryMode.StoreProcedure, OperationNCodeClassID, spQueryIndex, spResultParam);
                        ExecuteQueryData(parms, queryPartlyMsg);
                        _obj.QueryResult = parms.SelectResult;
                        returnValue = parms.ErrorDataBase;
                        proxyError = parms.ErrorDataProxy;
                        resultMsg = parms.ErrorDescription;
                        dtvSPOut = parms.QueryBySPOut;
                    }
                    #endregion
                    #region 动态增量主表查询
                    else if (dly)
                    {
                        // The scroll branch sends no page index; the total record count it returns
                        // drives the max-row warning.
                        int locateQueryIndex;
                        if (queryIndex > 0)
                            locateQueryIndex = queryIndex;
                        else
                            locateQueryIndex = _obj.QueryIndex;
                        // The summed, repeat-hidden and alternating fields travel in parms so
                        // OnQueryData can pass them into the retrieve args.
                        QueryMethodParms param = new QueryMethodParms(enQueryMode.ScrolPaging, locateQueryIndex, strSelectFieldResult, strGridCriteria, true, strCriteria, configFields, colsNeedSum, ignoreRepeatFields, alternatingField);
                        ExecuteQueryData(param, queryPartlyMsg);
                        _obj.QueryResult = param.SelectResult;
                        dls = param.GridSelect;
                        dataColumnsAggr = param.AggregateAddColumns;
                        returnValue = param.ErrorDataBase;
                        proxyError = param.ErrorDataProxy;
                        resultMsg = param.ErrorDescription;
                        rowDataRecordCount = param.TotalRecordCount;
                    }
                    #endregion
                    #region 视图查询
                    else
                    {
                        // dlq records the requested page before the index is corrected against the
                        // page count below.
                        dlq = pageIndex;
                        int locateQueryIndex;
                        if (queryIndex > 0)
                            locateQueryIndex = queryIndex;
                        else
                            locateQueryIndex = _obj.QueryIndex;
                        // View mode pages by PageIndexModeRowsPerPage rows, starting from
                        // pageIndex or the first or last page.
                        QueryMethodParms param = new QueryMethodParms(enQueryMode.View, OperationNCodeClassID, locateQueryIndex, _obj.IsBillObject && IsPromptMode, -1, PageIndexModeRowsPerPage, pageIndex, queryToFirstPage, queryToLastPage, strSelectFieldResult, strGridCriteria, BuildConfigCriteria, strCriteria, configFields, alternatingField);
                        ExecuteQueryData(param, queryPartlyMsg);
                        _obj.QueryResult = param.SelectResult;
                        dls = param.GridSelect;
                        dataColumnsAggr = param.AggregateAddColumns;
                        returnValue = param.ErrorDataBase;
                        proxyError = param.ErrorDataProxy;
                        resultMsg = param.ErrorDescription;
                        int currentCriteriaCount = param.TotalRecordCount;
                        // Ceiling division: 45 records at 20 per page gives 2 + 1 = 3 pages. A
                        // PageIndexModeRowsPerPage of zero here would throw DivideByZeroException.
                        pageCount = currentCriteriaCount / PageIndexModeRowsPerPage + (currentCriteriaCount % PageIndexModeRowsPerPage > 0 ? 1 : 0);
                        // With 3 pages, going to the last page sets pageIndex to 2, and a
                        // requested index of 5 is also pulled back to 2. With 0 records and index
                        // 0, the pageIndex > 0 guard leaves it at 0.
                        if (queryToLastPage)
                            pageIndex = pageCount - 1;
                        if (pageIndex >= pageCount && pageIndex > 0)
                            pageIndex = pageCount - 1;
                    }
                    #endregion

                    // The database and proxy errors are checked on every pass, before the result
                    // is handed to handlers or the grid.
                    ParseDBReturn(returnValue, proxyError, resultMsg);
                    dataViewResult = _obj.QueryResult;
                    // RaiseHandleQueryResult and CreateGridColumn both receive this list, so it
                    // must not be null even when the query returns no aggregate columns.
                    if (dataColumnsAggr == null)
                    {
                        dataColumnsAggr = new List<DataColumn>();
                    }
                    // Handlers can replace the view, the stored-procedure output view, the page
                    // index and the page count by ref before grid columns are built.
                    RaiseHandleQueryResult(ref dataViewResult, ref dtvSPOut, ref pageIndex, ref pageCount, dataColumnsAggr);
                    IAdapterResultCreateColumnArgs datasetArgs = new IAdapterResultCreateColumnArgs(dataColumnsAggr, dataViewResult, resultConfigID, dtUpdateFields, colsNeedSum, sumByDataRow, sumByFooter);
                    // Columns are built from the view as handlers left it, so a replaced view gets
                    // its own columns.
                    CreateGridColumn(_Result, datasetArgs);
                    // Row-based sums: LoadAggregateFields supplies the sum style and the group
                    // field styles, and AggregateQueryResult may replace dataViewResult with the
                    // aggregated view.
                    if (sumByDataRow)
                    {
                        string sumStyle;
                        Dictionary<ZalveZa.Helper.WinFunction.GroupFieldType, int> groupFieldStyle;
                        LoadAggregateFields(out sumStyle, out groupFieldStyle);
                        AggregateQueryResult(ref dataViewResult, alternatingField, ignoreRepeatFields, colsNeedSum, groupFieldStyle, sumStyle, datasetArgs.FirstStringField);
                        if (dwpRD != null)
                        {
                            // A filtered view is copied to a new table with ToTable, so the footer
                            // is computed only from the visible rows. An unfiltered view passes
                            // its table directly.
                            if (dataViewResult.RowFilter == "")
                            {
                                dwpRD.SetfooterInfos(dataViewResult.Table, true);
                            }
                            else
                            {
                                dataViewResult = dataViewResult.ToTable().DefaultView;
                                dwpRD.SetfooterInfos(dataViewResult.Table, true);
                            }
                            // The group styles, sum style and first string field are kept in these
                            // fields only when dwpRD exists.
                            m_dictionaryGroupField = groupFieldStyle;
                            dnv = sumStyle;
                            dnw = datasetArgs.FirstStringField;
                        }
                    }
                    if (partly)
                    {
                        // Each pass's rows are appended to dtQueryResultAll; after the loop its
                        // default view replaces the last pass's view.
                        OnPerformQueryPartlyCombine(ref dtQueryResultAll, ref dataViewResult, ref dtvSPOut);
                    }
                }
                if (partly)
                    dataViewResult = dtQueryResultAll.DefaultView;
                // Paging is off (for example after the stored-procedure branch set -1), so the
                // grid gets a page count of -1.
                if (PageIndexModeRowsPerPage < 0)
                    pageCount = -1;

                // The result is bound first; OnUIResultBinded fires only after ShowResultData
                // returns.
                _Result.ShowResultData(dataViewResult, pageIndex, pageCount, dataColumnsAggr);
                OnUIResultBinded(EventArgs.Empty);
                DateTime endTime = DateTime.Now;
                //查询时间过长
                bool queryTooLong = false;
                // Without _Criteria there is no jump-directly setting, so the duration check is
                // skipped.
                bool jumpDirectly = _Criteria != null ? GetIsAutoUsed(_Criteria) : false;
                // Duration is only checked when _Criteria reports jump-directly. With dlh at 30, a
                // 31-second query counts as too long.
                if (jumpDirectly && startTime.AddSeconds(dlh) < endTime)
                    queryTooLong = true;
                //超出最大行数
                bool exceedMaxRows = false;
                if (dly && rowDataRecordCount > RequestPage.QueryMaxRows)
                    exceedMaxRows = true;
                // Both flags are already computed, so the non-short-circuit & acts like &&. Only
                // one message is shown, and the combined one wins when both conditions hold.
                if (exceedMaxRows & queryTooLong)
                    MessageBox.Show(string.Format("符合过滤条件的数据共有 {0} 行，\n超出最大行数[{1}]的部分没有读取。\n并且由于查询时间过长，所以将会取消“下次直接以该方案进入”的勾选！", rowDataRecordCount, RequestPage.QueryMaxRows));
                else if (exceedMaxRows)
                    MessageBox.Show(string.Format("符合过滤条件的数据共有 {0} 行，\n超出最大行数[{1}]的部分没有读取。", rowDataRecordCount, RequestPage.QueryMaxRows));
                else if (queryTooLong)
                    MessageBox.Show(string.Format("由于查询时间过长，所以将会取消“下次直接以该方案进入”的勾选！", rowDataRecordCount, RequestPage.QueryMaxRows));
                // A too-long query clears the auto-use setting; otherwise the current jumpDirectly
                // value is saved back unchanged.
                if (_Criteria != null)
                {
                    if (queryTooLong)
                        CancelIsAutoUsed(_Criteria);
                    else
                        SaveIsAutoUsed(_Criteria, jumpDirectly);
                }
            }
            catch (Exception)
            {
                // Any failure clears the auto-use setting, and the bare throw rethrows the
                // exception with its stack intact.
                if (_Criteria != null)
                    CancelIsAutoUsed(_Criteria);
                throw;
            }
            finally
            {
                // The closing message is sent only if at least one pass showed its message, so a
                // failure before the loop sends nothing.
                if (hasShowPartlyMsg)
                {
                    OnUIQueryPartlyShowMsg(new UIQueryPartlyShowMsgEventArgs("", true));
                }
                DateTime stopQueryTime = DateTime.Now;
                // The format keeps one optional decimal: 2.46 seconds becomes "2.5" and 3.0
                // becomes "3".
                String queryDuration = stopQueryTime.Subtract(startTime).TotalSeconds.ToString("0.#");
                // Counts distinct non-empty trimmed PKey values: keys "A", "A ", "" and "B" give
                // 2. When the query failed before a view was set, the logged count is 0.
                Dictionary<String, Int32> dictIndex = new Dictionary<String, Int32>(0);
                if (dataViewResult != null && this.PKey != null && this.PKey != "" && dataViewResult.Table.Columns.Contains(this.PKey))
                {
                    foreach (DataRowView dr in dataViewResult)
                    {
                        String fkstr = dr[this.PKey].ToString().Trim();
                        if (!string.IsNullOrEmpty(fkstr) && !dictIndex.ContainsKey(fkstr))
                            dictIndex.Add(fkstr, 0);
                    }
                }
                //业务统计记录
                this.OperationLogMethod(dictIndex.Count.ToString(), queryDuration);
            }
        }

        /// <summary>
        /// 执行查询（有线程查询处理时交由其处理）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExecuteQueryData(QueryMethodParms parms, string partlyMsg)
        {
            // The results are read back from parms as soon as this call returns in OnPerformQuery,
            // whether or not QueryInThreadEvent handles the query.
            if (QueryInThreadEvent != null)
            {
                // The event receives OnQueryData wrapped as a QueryMethodHandler, together with
                // parms and the partial message; OnQueryData is not called here on this path.
                QueryInThreadEventArgs args = new QueryInThreadEventArgs(new QueryMethodHandler(OnQueryData), parms, partlyMsg);
                QueryInThreadEvent(args);
            }
            else
            {
                // With no handler, the query runs synchronously on the calling thread.
                OnQueryData(parms);
            }
        }

        /// <summary>
        /// 按查询方式读取数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnQueryData(QueryMethodParms parms)
        {
            // mvarQueryMethodParms keeps the latest parms and dlw is reset even for a cancelled query. A cancelled
            // query leaves ResultData and the other outputs untouched.
            mvarQueryMethodParms = parms;
            dlw = false;
            if (parms.IsHandled)
                return;

            switch (parms.QueryMode)
            {
                case enQueryMode.StoreProcedure:
                    {
                        DBActionExecOutParms outParms;
                        // OnPerformQuery has already replaced an index of 0 or less with
                        // _obj.SPQueryIndex, so the overload without an index runs only when that
                        // value is also 0 or less.
                        if (parms.SPType > 0)
                            parms.SelectResult = _obj.ListPageBySP(OperationNCodeClassID, parms.QueryBySPParm, parms.SPType, out outParms);
                        else
                            parms.SelectResult = _obj.ListPageBySP(OperationNCodeClassID, parms.QueryBySPParm, out outParms);
                        // The outputs are copied into parms because the caller reads every result
                        // from parms, not from a return value.
                        parms.ErrorDataBase = outParms.ReturnValue;
                        parms.ErrorDataProxy = outParms.ProxyError;
                        parms.ErrorDescription = outParms.Message;
                        parms.QueryBySPOut = outParms.OutputView;
                        break;
                    }
                case enQueryMode.View:
                    {
                        int returnValue = 0;
                        enDataProxyError proxyError = enDataProxyError.None;
                        string resultMsg = "";
                        int recordCount;
                        string gridSelect;
                        List<DataColumn> aggregateAddColumns;
                        // View mode reads the page size and the prompt flag from this object
                        // rather than from parms, and returns the record count, grid select and
                        // aggregate columns as out values.
                        parms.SelectResult = _obj.GetPage(OperationBizObjID, OperationNCodeClassID, false, _obj.IsBillObject && IsPromptMode, parms.SelectType, -1, PageIndexModeRowsPerPage, parms.ToPageIndex, parms.FromFirstPage, parms.FromLastPage, "", parms.SelectFields, parms.GridCriteria, parms.BuildFieldsCriteria, parms.FieldsCriteria, parms.OrderBy, out recordCount, out gridSelect, out aggregateAddColumns, ref returnValue, ref proxyError, ref resultMsg);
                        parms.TotalRecordCount = recordCount;
                        parms.GridSelect = gridSelect;
                        parms.AggregateAddColumns = aggregateAddColumns;
                        parms.ErrorDataBase = returnValue;
                        parms.ErrorDataProxy = proxyError;
                        parms.ErrorDescription = resultMsg;
                        break;
                    }
                case enQueryMode.ScrolPaging:
                    {
                        TSRetrieveArgsExt retrieveArgs = new TSRetrieveArgsExt(parms.SelectType, parms.SelectFields, parms.GridCriteria, parms.BuildFieldsCriteria, parms.FieldsCriteria, parms.OrderBy, parms.NeedSumFields, parms.AlternatingColumnName, parms.IgnoreRepeatFiels);
                        // Retrieve fills retrieveArgs with the grid select, record count,
                        // aggregate columns and error details, which are then copied into parms.
                        DataTable table = dwpRD.Retrieve(retrieveArgs);
                        parms.GridSelect = retrieveArgs.GridSelect;
                        parms.TotalRecordCount = retrieveArgs.RecordCount;
                        parms.AggregateAddColumns = retrieveArgs.AggregateAddColumns;
                        parms.ErrorDataBase = retrieveArgs.ReturnValue;
                        parms.ErrorDataProxy = retrieveArgs.ProxyError;
                        parms.ErrorDescription = retrieveArgs.Message;
                        // A null table leaves SelectResult at whatever value parms already held.
                        if (table != null)
                            parms.SelectResult = table.DefaultView;
                        break;
                    }
            }
        }

        /// <summary>
        /// 分析是否需要分多次查询
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnPerformQueryPartly(out bool bQueryPartly, out bool bQueryDone, out string strPartlyMsg, ref string strGridCriteria, int iToPageIndex, bool bToFirstPage, bool bToLastPage)
        {
            // Defaults for a single pass that is already done, with a connecting-to-server
            // message.
            bQueryPartly = false;
            bQueryDone = true;
            strPartlyMsg = "正在连接服务器读取数据";
        }

        /// <summary>
        /// 合并分多次查询的数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnPerformQueryPartlyCombine(ref DataTable dtQueryResultAll, ref DataView dvResult, ref DataView dvSPOut)
        {
            // On the first call the schema of the pass's table is cloned, without rows; if there
            // is no view either, nothing is combined.
            if (dtQueryResultAll == null && dvResult != null)
                dtQueryResultAll = dvResult.Table.Clone();
            if (dtQueryResultAll == null)
                return;
            // ImportRow copies each row visible through the view, in the view's sort order and
            // respecting its filter. dvSPOut is not combined.
            for (int i = 0, count = dvResult.Count; i < count; i++)
            {
                dtQueryResultAll.ImportRow(dvResult[i].Row);
            }
        }

        /// <summary>
        /// 根据配置确定需要汇总统计显示的列
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<string> PeparedTotalFields(DataTable dtUpdateFields, out List<string> ignoreRepeatFields, out string alternatingField, out bool sumByDataRow, out bool sumByFooter)
        {
            // All outputs start empty or false, so a config with no summed columns yields empty
            // lists and neither sum flag.
            alternatingField = "";
            List<string> colsNeedSum = new List<string>();
            ignoreRepeatFields = new List<string>();
            sumByDataRow = false;
            sumByFooter = false;
            // Config rows with ColumnNeedSum nonzero supply field names, trimmed at the end; a
            // duplicate name is added only once to each list.
            using (DataView dvConfig = new DataView(GetResultConfigData()))
            {
                dvConfig.RowFilter = "ColumnNeedSum<>0";
                for (int i = 0, count = dvConfig.Count; i < count; i++)
                {
                    DataRowView row = dvConfig[i];
                    string fieldName = row["FieldName"].ToString().TrimEnd();
                    bool sameHide = false;
                    // A null or DBNull AlternatingSameHide counts as false, so that field keeps
                    // repeated values.
                    if (row["AlternatingSameHide"] != null && row["AlternatingSameHide"] != DBNull.Value)
                    {
                        sameHide = Convert.ToBoolean(row["AlternatingSameHide"]);
                    }
                    if (!colsNeedSum.Contains(fieldName))
                    {
                        colsNeedSum.Add(fieldName);
                    }
                    if (sameHide && !ignoreRepeatFields.Contains(fieldName))
                    {
                        ignoreRepeatFields.Add(fieldName);
                    }
                }
                // Only the first config row with IsAlternatingColumn nonzero sets
                // alternatingField; with none it stays empty.
                dvConfig.RowFilter = "IsAlternatingColumn<>0";
                if (dvConfig.Count > 0)
                {
                    alternatingField = dvConfig[0]["FieldName"].ToString().TrimEnd();
                }
                // Summed columns from dtUpdateFields are added by MappingName, and their
                // AlternatingSameHide is looked up in the config by FieldName.
                using (DataView dvFields = new DataView(dtUpdateFields))
                {
                    dvFields.RowFilter = "ColumnNeedSum<>0";
                    for (int i = 0, count = dvFields.Count; i < count; i++)
                    {
                        string mappingName = dvFields[i]["MappingName"].ToString().TrimEnd();
                        bool sameHide = false;
                        // This filter replaces the alternating-column filter, which is no longer
                        // needed once alternatingField is set.
                        dvConfig.RowFilter = "FieldName='" + mappingName + "'";
                        if (dvConfig.Count > 0 && dvConfig[0]["AlternatingSameHide"] != null && dvConfig[0]["AlternatingSameHide"] != DBNull.Value)
                        {
                            sameHide = Convert.ToBoolean(dvConfig[0]["AlternatingSameHide"]);
                        }
                        if (!colsNeedSum.Contains(mappingName))
                        {
                            colsNeedSum.Add(mappingName);
                        }
                        if (sameHide && !ignoreRepeatFields.Contains(mappingName))
                        {
                            ignoreRepeatFields.Add(mappingName);
                        }
                    }
                }
            }
            // Exactly one sum flag is set when any column is summed. Style 0 puts sums in the
            // footer for bill children or grids that allow add, delete or update, and in data rows
            // otherwise. Style 1 always uses the footer, and any other value uses data rows.
            if (colsNeedSum.Count > 0)
            {
                if (_obj.DGSumLineStyle == 0)
                {
                    if (IsBillChild || _obj.DataGridAllowAdd || _obj.DataGridAllowDelete || _obj.DataGridAllowUpdate)
                    {
                        sumByFooter = true;
                    }
                    else
                    {
                        sumByDataRow = true;
                    }
                }
                else if (_obj.DGSumLineStyle == 1)
                {
                    sumByFooter = true;
                }
                else
                {
                    sumByDataRow = true;
                }
            }
            return colsNeedSum;
        }

        #endregion
    }
}
