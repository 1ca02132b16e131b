/*
 * Supports a paged query view in four ways: it reads the group and total settings from the result
 * configuration, serves page data and per-column reference data to a page retriever, and works out
 * which extra fields an overview query must fetch. Page and column requests both go through
 * _obj.GetPage with the same argument layout. Each copies its totals and errors back onto the
 * TSRetrieveArgsExt carried in the event Tag, and each hands the result table back on the event
 * args. Column data is cached per column name in m_SecondCacheResult and checked against the
 * criteria string last stored in m_DicSecondCacheSESSIONID, while m_dicSecondDataPermission marks
 * a column whose fetch is in progress. GetDataTable reads that same cache, and the paging wrappers
 * forward to dwpRD only when it exists and dly is true.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

using CYSAREX.BizObj.Contants;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType.Interface;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIComponents;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;

using DataRow = System.Data.DataRow;
using DataRowView = System.Data.DataRowView;
using StringBuilder = System.Text.StringBuilder;
using System;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        #region 私有方法

        /// <summary>
        /// 获得汇总字段及其启用的行号信息
        /// </summary>
        /// <param name="parentGroupField"></param>
        /// <param name="dictAggregateFields"></param>
        private void LoadAggregateFields(out string parentGroupField, out Dictionary<WinFunction.GroupFieldType, int> dictAggregateFields)
        {
            string strFieldName			 = null;
            string strAggregateTextField = null;
            string strDefaultDisplayText = null;
            string strAggregateText		 = null;
            string strInputDefaultText	 = null;
            string strCarryFields		 = null;
            int groupFieldSeq			 = 0;

            WinFunction.GroupFieldType fieldType = null;
            string[] allCarryFields	 = null;
            int allCarryFieldsLen	 = 0;
            DataView aggregateConfigs = null;
            DataRowView cofigRowView = null;

            // Both out values are set before the view is built, so the caller gets an empty parent
            // field and a null dictionary when no row matches.
            parentGroupField = string.Empty;
            dictAggregateFields = null;
            aggregateConfigs = new DataView(GetResultConfigData());

            try
            {
                //首先筛选出分组字段
                aggregateConfigs.RowFilter = "IsGroupField<>0";
                // The dictionary is created only when at least one group row exists; with none it
                // stays null and the loop below does not run, so callers must test it for null.
                if (aggregateConfigs.Count > 0)
                {
                    dictAggregateFields = new Dictionary<WinFunction.GroupFieldType, int>();
                }

                int rows = aggregateConfigs.Count;
                for (int i = 0; i < rows; i ++)
                {
                    cofigRowView = (DataRowView)aggregateConfigs[i];
                    strFieldName = cofigRowView["FieldName"].ToString().Trim();

                    // Reset on every row so that a DBNull sequence gives 0 instead of the previous
                    // row's value.
                    groupFieldSeq = 0;
                    if (cofigRowView["GroupFieldSeq"] != DBNull.Value)
                    {
                        groupFieldSeq = Convert.ToInt32(cofigRowView["GroupFieldSeq"]);
                    }
                    // DBNull turns into an empty string through ToString, so blank and missing
                    // cells are treated alike and leave the matching GroupFieldType property at
                    // its default.
                    strAggregateText		 = cofigRowView["AggregateText"].ToString().Trim();
                    strAggregateTextField	 = cofigRowView["AggregateTextField"].ToString().Trim();
                    strInputDefaultText		 = cofigRowView["AggregateFieldDefaultText"].ToString().Trim();
                    strDefaultDisplayText	 = cofigRowView["AggregateTextDisplayInField"].ToString().Trim();
                    strCarryFields			 = cofigRowView["GroupCarryFields"].ToString().Trim();
                    fieldType			     = new WinFunction.GroupFieldType();

                    fieldType.GroupFieldName = strFieldName;
                    if (strAggregateText != "")
                    {
                        fieldType.AggregateText = strAggregateText;
                    }
                    if (strAggregateTextField != "")
                    {
                        fieldType.AggregateTextField = strAggregateTextField;
                    }
                    if (strInputDefaultText != "")
                    {
                        fieldType.AggregateFieldDefaultText = strInputDefaultText;
                    }
                    if (strDefaultDisplayText != "")
                    {
                        fieldType.AggregateTextDisplayInField = strDefaultDisplayText;
                    }

                    //将汇总行所携带的汇总字段的列名封装到fieldType对象中
                    if (strCarryFields != "")
                    {
                        // For example "Qty, Amount" splits into "Qty" and " Amount", which are
                        // trimmed to "Qty" and "Amount"; an empty piece such as the middle of
                        // "A,,B" is kept as an empty string, because Split is called without
                        // options.
                        allCarryFields = strCarryFields.Split(',');
                        allCarryFieldsLen	 = allCarryFields.Length;
                        for (int j = 0; j < allCarryFieldsLen; j ++)
                        {
                            fieldType.GroupCarryFields.Add(allCarryFields[j].Trim());
                        }
                    }

                    // A new GroupFieldType object is the key for every row, and the group sequence
                    // is the value, so the same sequence number can appear under several keys.
                    dictAggregateFields.Add(fieldType, groupFieldSeq);
                }

                //合计文本所在的字段
                aggregateConfigs.RowFilter = "IsTotalTextField<>0";
                if (aggregateConfigs.Count > 0)
                {
                    parentGroupField = aggregateConfigs[0]["FieldName"].ToString().Trim();
                }
            }
            finally
            {
                if (aggregateConfigs != null)
                {
                    // Only the view is disposed; the table returned by GetResultConfigData is left
                    // as it is.
                    aggregateConfigs.Dispose();
                }
            }
        }

        /// <summary>
        /// 获取列的引用字段回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RetrieveColumnDataCallbackHandler(object sender, TSGetColumnDataEventArgs e)
        {
            // The flag is cleared on the cache hit and in the finally block below, but the
            // in-progress return further down leaves it as set here.
            e.IsRunning = true;

            //引用字段值发生变化时清除已缓存的数据
            if (m_DicSecondCacheSESSIONID.ContainsKey(e.ColumnName) && m_DicSecondCacheSESSIONID[e.ColumnName] != e.ColumnCriteria)
            {
                // When the criteria differ, for example "A=1" stored and "A=2" now requested, both
                // the cached table and the in-progress marker are dropped, so the steps below
                // fetch again.
                if (m_SecondCacheResult.ContainsKey(e.ColumnName))
                {
                    m_SecondCacheResult.Remove(e.ColumnName);
                }
                if (m_dicSecondDataPermission.ContainsKey(e.ColumnName))
                {
                    m_dicSecondDataPermission.Remove(e.ColumnName);
                }
            }

            // Only a non-null cached table counts as a hit; a stored null entry falls through and
            // triggers a new fetch.
            if (m_SecondCacheResult.ContainsKey(e.ColumnName) && m_SecondCacheResult[e.ColumnName] != null)
            {
                e.ColumnTable = m_SecondCacheResult[e.ColumnName];
                e.IsRunning = false;
                return;
            }

            // An entry in m_dicSecondDataPermission with no cached table means a fetch for this property is already
            // running, so returning here stops a nested callback from starting a second fetch for
            // the same property.
            if (m_dicSecondDataPermission.ContainsKey(e.ColumnName))
            {
                return;
            }

            try
            {
                // The cache and m_DicSecondCacheSESSIONID are updated only after the fetch returns; if it throws,
                // neither is changed, and the marker is removed by the fetch's own finally block.
                OnRetrieveColumnDataEvent(e);

                // If the fetch left ColumnTable null, a null entry is stored here and the hit
                // check above treats it as a miss next time.
                if (m_SecondCacheResult.ContainsKey(e.ColumnName))
                {
                    m_SecondCacheResult[e.ColumnName] = e.ColumnTable;
                }
                else
                {
                    m_SecondCacheResult.Add(e.ColumnName, e.ColumnTable);
                }

                // The criteria are stored together with the table, so later calls compare against
                // the exact criteria this table was fetched with.
                if (m_DicSecondCacheSESSIONID.ContainsKey(e.ColumnName))
                {
                    m_DicSecondCacheSESSIONID[e.ColumnName] = e.ColumnCriteria;
                }
                else
                {
                    m_DicSecondCacheSESSIONID.Add(e.ColumnName, e.ColumnCriteria);
                }
            }
            finally
            {
                e.IsRunning = false;
            }
        }


        /// <summary>
        /// 获取列的引用字段，本方法适用于页数据集方式
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRetrieveColumnDataEvent(TSGetColumnDataEventArgs e)
        {
            TSRetrieveArgsExt tsRetrieveArgs = null;
            List<string> needFields			 = null;
            int tblRows						 = 0;
            int totalRows					 = 0;

            enDataProxyError errorResult;
            string strErrorMsg				 = null;
            string needSumFields			 = null;
            List<DataColumn> summaryColumns	 = null;
            string strNeedFields			 = null;
            DataView dataView = null;
            string[] arrNeedFields			 = null;
            string needFieldName			 = null;

            // The Tag must be a TSRetrieveArgsExt or the cast throws; a null Tag, a false dly or
            // an empty column name ends the call without setting ColumnTable.
            tsRetrieveArgs = (TSRetrieveArgsExt)e.Tag;
            if (tsRetrieveArgs == null)
            {
                return;
            }

            if (!dly)
            {
                return;
            }

            if (string.IsNullOrEmpty(e.ColumnName))
            {
                return;
            }

            try
            {
                // The marker is set before fetching so that a nested callback sees a fetch in
                // progress; the finally block removes it whatever the outcome.
                if (!m_dicSecondDataPermission.ContainsKey(e.ColumnName))
                {
                    m_dicSecondDataPermission.Add(e.ColumnName, true);
                }

                needFields = new List<string>(0);
                // The field list starts from _obj.OtherFieldsList with empty pieces dropped and
                // case-sensitive duplicates removed, and then gets the requested column; for
                // example "A,B,,A" with column "C" gives "A,B,C".
                arrNeedFields = _obj.OtherFieldsList.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrNeedFields.Length; i++)
                {
                    needFieldName = arrNeedFields[i];
                    if (!needFields.Contains(needFieldName))
                    {
                        needFields.Add(needFieldName);
                    }
                }

                if (!needFields.Contains(e.ColumnName))
                {
                    needFields.Add(e.ColumnName);
                }

                totalRows = 0;
                errorResult = enDataProxyError.None;
                strErrorMsg = string.Empty;
                strNeedFields = string.Join(",", needFields.ToArray());

                // The retrieve arguments come from the Tag and the filter is e.ColumnCriteria; row
                // counts, shown columns, summary columns and error details come back through the
                // out and ref parameters.
                dataView = _obj.GetPage(this.OperationBizObjID,
                    OperationNCodeClassID,
                    false,
                    _obj.IsReadOnlyMode && this.IsPromptMode,
                    tsRetrieveArgs.RetrieveArgs,
                    0,
                    -1,
                    1			,
                    true		,
                    false		,
                    string.Empty,
                    strNeedFields,
                    e.ColumnCriteria,
                    false,
                    string.Empty,
                    null,
                    out tblRows, out needSumFields, out summaryColumns,
                    ref totalRows, ref errorResult, ref strErrorMsg);

                ParseDBReturn(totalRows, errorResult, strErrorMsg);

                // Results are copied onto the Tag object, so any code holding the same
                // TSRetrieveArgsExt can read the totals and error details after this call.
                tsRetrieveArgs.ShowCols = needSumFields;
                tsRetrieveArgs.AggregateAddColumns = summaryColumns;
                tsRetrieveArgs.TotalRows = totalRows;
                tsRetrieveArgs.ErrorResult = errorResult;
                tsRetrieveArgs.ErrorMessage = strErrorMsg;

                ParseDBReturn(totalRows, errorResult, strErrorMsg);

                if (dataView != null)
                {
                    // With no row filter the view's own table is handed on; with a filter, ToTable
                    // builds a new table of only the visible rows, so the caller receives exactly
                    // what the view shows.
                    if (dataView.RowFilter == string.Empty)
                    {
                        e.ColumnTable = dataView.Table;
                    }
                    else
                    {
                        e.ColumnTable = dataView.ToTable();
                    }
                }
            }
            finally
            {
                if (m_dicSecondDataPermission.ContainsKey(e.ColumnName))
                {
                    m_dicSecondDataPermission.Remove(e.ColumnName);
                }
            }
        }

        #endregion

        #region protected virtual methods

        /// <summary>
        /// 获取指定列的数据源
        /// </summary>
        /// <param name="propName">属性名</param>
        /// <param name="isCallTime">为真时直接返回分页拉取器获取的列数据</param>
        /// <param name="needRefFormat">出参  True:需要刷新生成</param>
        /// <returns>返回datatable</returns>
        internal DataTable GetDataTable(string propName, bool isCallTime, out bool needRefFormat)
        {
            string columnValues = null;

            needRefFormat = false;

            // Returns null without touching any cache when there is no dwpRD or dly is false.
            if (dwpRD == null)
            {
                return null;
            }

            if (!dly)
            {
                return null;
            }

            columnValues = string.Empty;
            if (isCallTime)
            {
                // In call-time mode the table from dwpRD is returned directly and the second-level
                // cache is neither read nor updated.
                return dwpRD.RetrieveColumnData(propName, true, ref columnValues, ref needRefFormat);
            }

            // Here the return value is ignored; the call is used to fill columnValues with the
            // current criteria and may also set needRefFormat.
            dwpRD.RetrieveColumnData(propName, false, ref columnValues, ref needRefFormat);

            // Applies the same invalidation as the column callback: a change in criteria drops
            // both the cached table and the in-progress marker.
            if (m_DicSecondCacheSESSIONID.ContainsKey(propName) && m_DicSecondCacheSESSIONID[propName] != columnValues)
            {
                if (m_SecondCacheResult.ContainsKey(propName))
                {
                    m_SecondCacheResult.Remove(propName);
                }
                if (m_dicSecondDataPermission.ContainsKey(propName))
                {
                    m_dicSecondDataPermission.Remove(propName);
                }
            }

            if (m_SecondCacheResult.ContainsKey(propName))
            {
                return m_SecondCacheResult[propName];
            }
            // With no cached table but a live marker, a fetch is still running, so needRefFormat
            // is set to ask the caller to refresh later; otherwise null is returned and
            // needRefFormat keeps whatever dwpRD set.
            if (m_dicSecondDataPermission.ContainsKey(propName))
            {
                needRefFormat = true;
            }
            return null;
        }
        /// <summary>
        /// 获取当前拉取状态
        /// </summary>
        /// <returns></returns>
        internal TSDataPageRetrieve.enPageStatus GetDataPageStatus()
        {
            if ((dwpRD != null) && dly)
            {
                // The status comes straight from dwpRD and is not cached here.
                return dwpRD.GetTimePageStatus();
            }

            // Without a page retriever, or when dly is false, paging is reported as absent instead
            // of asking dwpRD.
            return TSDataPageRetrieve.enPageStatus.NoPage;
        }

        /// <summary>
        /// 设置指定的页码
        /// </summary>
        /// <param name="pageSeq"></param>
        internal void SetDataPageSeq(int pageSeq)
        {
            bool hasPageRetrieve = (dwpRD != null);
            if (hasPageRetrieve && dly)
            {
                // The page sequence is dropped without notice when there is no dwpRD or dly is
                // false.
                dwpRD.SetTimePageSeq(pageSeq);
            }
        }

        /// <summary>
        /// 设置每页行数
        /// </summary>
        /// <param name="rowsOfPage"></param>
        /// <param name="pageSeq"></param>
        internal void SetDataPageRowCount(int rowsOfPage, int pageSeq)
        {
            if (this.dwpRD != null)
            {
                if (this.dly)
                {
                    // Both values are passed through unchanged; like the page-sequence setter,
                    // nothing happens without dwpRD or when dly is false.
                    dwpRD.SetTimePageRetrieveRange(rowsOfPage, pageSeq);
                }
            }
        }

        /// <summary>
        /// 拉取数据回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RetrievePageDataCallbackHandler(object sender, TSGetPageDataEventArgs e)
        {
            // Forwards to the virtual method so that a subclass can replace how pages are fetched.
            OnRetrievePageDataEvent(e);
        }

        /// <summary>
        /// 拉取数据
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            TSRetrieveArgsExt tsRetrieveArgsExt	= null;
            int tblRows							= 0;
            int totalRows						= 0;

            enDataProxyError errorResult;
            string strErrorMsg					= null;

            List<System.Data.DataColumn> sumAddColumns = null;
            string needFields					= null;
            string needSumFields				= null;
            DataView dv							= null;

            // Unlike the column path, the Tag is used without a null check, so it must hold a
            // TSRetrieveArgsExt here.
            tsRetrieveArgsExt = (TSRetrieveArgsExt)e.Tag;
            totalRows = 0;
            errorResult = enDataProxyError.None;
            strErrorMsg = string.Empty;

            // The field list is built by GetPageNeedFields from the four field settings carried on
            // the Tag.
            needFields = GetPageNeedFields(tsRetrieveArgsExt.NeedFields, tsRetrieveArgsExt.IsSumField, tsRetrieveArgsExt.SumFields, tsRetrieveArgsExt.ReportNeedFields);

            // This uses the same GetPage argument layout as the column fetch, but with e.PageIndex
            // and e.PageCriteria instead of the fixed page and the column criteria.
            dv = _obj.GetPage(
                this.OperationBizObjID,
                OperationNCodeClassID,
                false,
                _obj.IsReadOnlyMode && this.IsPromptMode,
                tsRetrieveArgsExt.RetrieveArgs,
                e.PageIndex,
                -1,
                1,
                true,
                false,
                string.Empty,
                needFields,
                e.PageCriteria,
                false,
                string.Empty,
                null,
                out tblRows,
                out needSumFields,
                out sumAddColumns,
                ref totalRows,
                ref errorResult,
                ref strErrorMsg);

            ParseDBReturn(totalRows, errorResult, strErrorMsg);

            // As in the column fetch, results are copied onto the Tag object for the caller.
            tsRetrieveArgsExt.ShowCols = needSumFields;
            tsRetrieveArgsExt.AggregateAddColumns = sumAddColumns;
            tsRetrieveArgsExt.TotalRows = totalRows;
            tsRetrieveArgsExt.ErrorResult = errorResult;
            tsRetrieveArgsExt.ErrorMessage = strErrorMsg;

            ParseDBReturn(totalRows, errorResult, strErrorMsg);

            if (dv != null)
            {
                // The unfiltered view's table is handed on as is, while a filtered view is copied
                // so that only its visible rows reach PageTable.
                if (dv.RowFilter == string.Empty)
                {
                    e.PageTable = dv.Table;
                }
                else
                {
                    e.PageTable = dv.ToTable();
                }
            }

            // _PluginQuery, when set, is notified only after e.DataTable has been filled, so it sees the
            // loaded page.
            if (_PluginQuery != null)
            {
                this._PluginQuery.OnGetDataPage(e);
            }
        }

        /// <summary>
        /// 获取不存储在界面上的字段
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            DataTable dataTable							= null;
            List<string> allSumFields					= null;
            StringBuilder needFields					= null;
            List<string> addedFields					= null;
            string [] allNeedFields						= null;
            int index									= 0;
            string needAddedField						= null;
            string mustQueryField						= null;
            GetOverviewFieldsEventArgs overviewArgs		= null;

            dataTable = e.DataTable;
            allSumFields = e.NeedSumFields;
            // The list starts as the full OtherFieldsList text; addedFields holds trimmed
            // upper-case names so that the later checks skip duplicates regardless of case.
            needFields = new StringBuilder(_obj.OtherFieldsList);
            addedFields = new List<string>();

            allNeedFields = _obj.OtherFieldsList.Split(',');
            for (index = 0; index < allNeedFields.Length; ++index)
            {
                mustQueryField = allNeedFields[index];
                addedFields.Add(mustQueryField.Trim().ToUpper());
            }

            // Each dlo field is added only if the table has a column of that name and it is not
            // yet listed; for example with "ID,Name" and dlo "name,Price" and a Price column,
            // "name" is skipped and the result is "ID,Name,Price".
            if (dlo != null && dlo != "")
            {
                allNeedFields = dlo.Split(',');
                for (index = 0; index < allNeedFields.Length; index++)
                {
                    needAddedField = allNeedFields[index];
                    if (dataTable != null && dataTable.Columns.Contains(needAddedField) && !addedFields.Contains(needAddedField.Trim().ToUpper()))
                    {
                        // The name is appended untrimmed after a comma, while its trimmed
                        // upper-case form is what is recorded for the duplicate check.
                        needFields.Append("," + needAddedField);
                        addedFields.Add(needAddedField.Trim().ToUpper());
                    }
                }
            }

            // NeedSumFields must not be null, because a foreach over null throws; sum fields pass
            // the same column and duplicate checks as the dlo fields.
            foreach (string sumField in allSumFields)
            {
                if (dataTable != null && dataTable.Columns.Contains(sumField) && !addedFields.Contains(sumField.Trim().ToUpper()))
                {
                    needFields.Append("," + sumField);
                    addedFields.Add(sumField.Trim().ToUpper());
                }
            }

            // The finished list is written back to the caller's args before the plugin is called,
            // so the plugin cannot change what the caller reads.
            e.NeedQueryFields = needFields.ToString();

            if (_PluginQuery != null)
            {
                // _PluginQuery receives a new argument object built from the finished field list rather
                // than the caller's own one.
                overviewArgs = new GetOverviewFieldsEventArgs(dataTable, allSumFields, e.NeedQueryFields);
                this._PluginQuery.OnGetOverviewFields(overviewArgs);
            }
        }
        #endregion
    }

}
