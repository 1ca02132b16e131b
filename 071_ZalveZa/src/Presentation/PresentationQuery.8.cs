/*
 * Loads query results for a paged data control through four retrieval handlers (overview, schema,
 * all data, more fields). Each one casts the event's Tag to a TSRetrieveArgsExt, calls
 * _obj.GetPage with its own field list and condition, and returns the view's table, or a filtered
 * copy of it, in e.ReturnTable. The overview and schema handlers turn exceptions into a
 * HandledError on the args. The all-data and more-fields paths send GetPage's error results to
 * ParseDBReturn and have no catch. Helper methods build the comma-separated select list from
 * result configuration rows, append report fields in prompt mode, and add a footer total row.
 * Virtual hooks and the _PluginQuery object get the results after each load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;


namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        #region 事件处理

        /// <summary>
        ///   刷新数据处理
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DataPage_GetOverviewData(object sender, TSGetOverviewDataEventArgs e)
        {
            // Any exception from the load is caught here and reported through the args object, so
            // it does not propagate out of this event handler.
            try
            {   
                OnRetrieveOverviewDataEvent(e);
            }
            catch (System.Exception eb)
            {
                // The event's Tag must hold a TSRetrieveArgsExt, since this cast has no type
                // check.
                Controls.TSRetrieveArgsExt _rsArgs = (Controls.TSRetrieveArgsExt)e.Tag;
                // Resetting LocateRow to 0 and setting HandledError lets whoever reads the args
                // see a failed load, even though no exception escapes.
                _rsArgs.LocateRow = 0;
                _rsArgs.ExecuteError = CYSAREX.Data.Contants.enDataProxyError.HandledError;
                // The stack trace is appended on a new line only when Settings.DisplayMoreInfo is
                // true; otherwise the message is the exception text alone.
                string sErrMsg = eb.Message + (AppConfig.Settings.DisplayMoreInfo ? Environment.NewLine + eb.StackTrace : "");
                _rsArgs.ExecuteErrorMessage = sErrMsg;
            }
        }


        /// <summary>
        /// 刷新数据处理
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnRetrieveOverviewDataEvent(TSGetOverviewDataEventArgs e)
        {
            Controls.TSRetrieveArgsExt _rsArgs;
            int _locateRow;
            CYSAREX.Data.Contants.enDataProxyError _errType;
            string _errMessage;
            int _outTotalCount;
            string _showCols;
            System.Collections.Generic.List<DataColumn> _tempDataColset;
            GetOverviewFieldsEventArgs _fieldsArgs;
            string _selectFields;
            System.Data.DataView _viewData;

            // Results other than the table are returned by writing them onto this same args
            // object.
            _rsArgs = (Controls.TSRetrieveArgsExt)e.Tag;
            // These start at neutral values because GetPage receives them by ref and they are
            // copied onto the args afterwards whatever GetPage does with them.
            _locateRow = 0;
            _errType = enDataProxyError.None;
            _errMessage = "";

            // The overview field list comes from passing the schema table and the fields to sum to
            // OnGetOverviewFields, then reading SelectFields back from those args, so an override
            // can change the list there.
            _fieldsArgs = new GetOverviewFieldsEventArgs((DataTable)e.SchemaDataTable, _rsArgs.NeedSumFields, "");
            OnGetOverviewFields(_fieldsArgs);
            _selectFields = (string)_fieldsArgs.SelectFields;

            // The overview passes Settings.QueryPageSize in both size positions, where the
            // all-data load passes Settings.QueryPageSize and -1. Prompt use is requested only
            // when _obj.IsSupportPrompt and IsPromptMode are both true.
            _viewData = _obj.GetPage(OperationBizObjID, OperationNCodeClassID, false,
                _obj.IsSupportPrompt && IsPromptMode, _rsArgs.PromptCond, Settings.QueryPageSize, Settings.QueryPageSize, 1, true, false, "", _selectFields,
                (string)_rsArgs.QueryCondition, _rsArgs.IsUseSP, (string)_rsArgs.SpName, (string[])_rsArgs.SpParam, out _outTotalCount, out _showCols, out _tempDataColset, ref _locateRow, ref _errType, ref _errMessage);

            // Of the handlers here, only the overview copies the total count onto the args; the
            // schema and all-data loads leave TotalCount as it was.
            _rsArgs.ShowCols = _showCols;
            _rsArgs.TotalCount = _outTotalCount;
            _rsArgs.AggregateAddColumns = _tempDataColset;
            _rsArgs.LocateRow = _locateRow;
            _rsArgs.ExecuteError = _errType;
            _rsArgs.ExecuteErrorMessage = _errMessage;

            // A null view leaves e.ReturnTable unset, while the error fields above are still
            // filled in.
            if (_viewData != null)
            {
                // With no row filter, the view's underlying table is returned as is. With a
                // filter, ToTable builds a new table holding only the rows the view exposes,
                // because Table would still contain the filtered-out rows.
                if (_viewData.RowFilter == "")
                {
                    e.ReturnTable = _viewData.Table;
                }
                else
                {
                    e.ReturnTable = _viewData.ToTable();
                }
            }

            // The plugin, when present, gets the event last, after ReturnTable and the args fields
            // are filled in.
            if (_PluginQuery != null)
            {
                _PluginQuery.gfh(e);
            }
        }

        /// <summary>
        /// 调用概览页面刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DataPage_GetSchemaData(object sender, TSGetDataEventArgs e)
        {
            // Converts exceptions into a HandledError on the args the same way the overview
            // handler does, building the message inline.
            try
            {   
                OnRetrieveSchemaDataEvent(e);
            }
            catch (System.Exception eb)
            {
                Controls.TSRetrieveArgsExt _rsArgs = (Controls.TSRetrieveArgsExt)e.Tag;
                _rsArgs.LocateRow = 0;
                _rsArgs.ExecuteError = CYSAREX.Data.Contants.enDataProxyError.HandledError;
                _rsArgs.ExecuteErrorMessage = eb.Message + (AppConfig.Settings.DisplayMoreInfo ? Environment.NewLine + eb.StackTrace : "");
            }
        }

        /// <summary>
        /// 调用概览页面刷新
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            Controls.TSRetrieveArgsExt _rsArgs;
            int _locateRow;
            CYSAREX.Data.Contants.enDataProxyError _errType;
            string _errMessage;
            int _outTotalCount;
            string _showCols;
            System.Data.DataView _viewData = null;
            System.Collections.Generic.List<DataColumn> _tempDataColset = null;

            _rsArgs = (Controls.TSRetrieveArgsExt)e.Tag;

            _locateRow = 0;
            _errType = enDataProxyError.None;
            _errMessage = "";

            //数据获取：从数据库中获取符合条件的数据列
            _viewData = _obj.GetPage(OperationBizObjID, OperationNCodeClassID, false, false, _rsArgs.PromptCond, -1, -1, 1, true, false, "", (string)_rsArgs.SelectFields, 
                "0=1",/*获取表结构是不需要返回数据的*/ false, "",
                null, out _outTotalCount, out _showCols, out _tempDataColset, ref _locateRow, ref _errType, ref _errMessage);

            // Only column and error information is copied back from this schema load; TotalCount
            // on the args is not touched.
            _rsArgs.ShowCols = _showCols;
            _rsArgs.AggregateAddColumns = _tempDataColset;
            _rsArgs.LocateRow = _locateRow;
            _rsArgs.ExecuteError = _errType;
            _rsArgs.ExecuteErrorMessage = _errMessage;

            // The returned table carries the column layout of the selected fields, since the fixed
            // condition passed to GetPage is meant to return no rows.
            if (_viewData != null)
            {
                if (_viewData.RowFilter == "")
                {
                    e.ReturnTable = _viewData.Table;
                }
                else
                {
                    e.ReturnTable = _viewData.ToTable();
                }
            }

            if (_PluginQuery != null)
            {
                // The plugin sees the schema result through gfi, just as the overview result goes
                // through gfh.
                _PluginQuery.gfi(e);
            }
        }

        /// <summary>
        /// 触发刷新全部数据操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshAllData()
        {
            Controls.TSRetrieveArgsExt _rsArgs;

            // Nothing happens while dwpRD is null or dly is false; CanRequestPage applies the same
            // two checks.
            if (null == dwpRD) return;
            if (!dly) return;

            // A fresh args object from the control supplies ReportNeedFields, the field list
            // passed to the full retrieval.
            _rsArgs = (Controls.TSRetrieveArgsExt)dwpRD.CreateIDataRetrieveArgs();

            dwpRD.RetrieveAllData(_rsArgs.ReportNeedFields);
        }

        /// <summary>
        /// 触发选中数据操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshSelectedData()
        {
            Controls.TSRetrieveArgsExt _rsArgs;

            if (null == dwpRD) return;
            if (!dly) return;

            _rsArgs = (Controls.TSRetrieveArgsExt)dwpRD.CreateIDataRetrieveArgs();

            // A null args object ends the call before the selection retrieval is started.
            if (_rsArgs == null) return;

            // The literal "Z_Select" is passed as given to RetrieveSelectedData, together with the
            // report fields.
            dwpRD.RetrieveSelectedData("Z_Select", _rsArgs.ReportNeedFields);
        }

        /// <summary>
        /// 触发翻页操作是否有效
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool CanRequestPage()
        {
            // Paging is allowed only when the control exists and dly is true, which matches the
            // early exits in both refresh methods.
            if (null == dwpRD) return false;
            if (dly) return true;
            return false;
        }
        
        /// <summary>
        /// 取得数据的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DataPage_GetAllData(object sender, TSGetDataEventArgs e)
        {
            // Unlike the overview and schema loads, this handler has no try/catch, so an exception
            // from the load or from ParseDBReturn reaches the caller.
            OnRetrieveAllDataEvent(e);
        }

        /// <summary>
        /// 取得数据的事件
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            Controls.TSRetrieveArgsExt _rsArgs;
            int _locateRow;
            CYSAREX.Data.Contants.enDataProxyError _errType;
            string _errMessage;
            int _outTotalCount;
            string _showCols;
            System.Data.DataView _viewData = null;//取自数据库的数据
            System.Collections.Generic.List<DataColumn> _tempDataColset = null;
            //增加通用性：赋值一页要获取的字段列表
            string _srtList = null;

            _rsArgs = (Controls.TSRetrieveArgsExt)e.Tag;

            _locateRow = 0;
            _errType = enDataProxyError.None;
            _errMessage = "";

            // In prompt mode the select list gets report fields appended. It becomes an empty
            // string when all columns are selected or plugin mode is on, so GetPage then gets no
            // explicit list.
            _srtList = AppendPromptFields((string)_rsArgs.SelectFields, _rsArgs.IsPromptQuery, _rsArgs.IsUsingPlugInMode, _rsArgs.ReportNeedFields);

            // The second size argument here is -1, where the overview passes
            // Settings.QueryPageSize; the condition and stored-procedure settings come from the
            // args as in the overview.
            _viewData = _obj.GetPage(OperationBizObjID, OperationNCodeClassID, false,
                _obj.IsSupportPrompt && IsPromptMode, _rsArgs.PromptCond, Settings.QueryPageSize, -1, 1, true, false, "", _srtList,
                (string)_rsArgs.QueryCondition, _rsArgs.IsUseSP, (string)_rsArgs.SpName, (string[])_rsArgs.SpParam, out _outTotalCount, out _showCols, out _tempDataColset, ref _locateRow, ref _errType, ref _errMessage);

            // ParseDBReturn sees the ref results before they are copied onto the args; if it
            // throws, the args fields and ReturnTable below are not set.
            ParseDBReturn(_locateRow, _errType, _errMessage);

            _rsArgs.ShowCols = _showCols;
            _rsArgs.AggregateAddColumns = _tempDataColset;
            _rsArgs.LocateRow = _locateRow;
            _rsArgs.ExecuteError = _errType;
            _rsArgs.ExecuteErrorMessage = _errMessage;

            if (_viewData != null)
            {
                //进行聚合操作
                if (dwpRD.ShowAggregateRow)
                {
                    // When the control shows an aggregate row, AggregateQueryResult may replace
                    // the view through ref, adding a footer total row. dnv and dnw go in as its
                    // sum and average prefix arguments.
                    AggregateQueryResult(ref _viewData, (string)_rsArgs.ReportFields, 
                        _rsArgs.IgnoreRepeatFiels, _rsArgs.NeedSumFields, 
                        m_dictionaryGroupField, dnv, dnw);
                }

                // The filter check runs after aggregation, so it applies to whatever view the
                // aggregation left behind.
                if (_viewData.RowFilter == "")
                {
                    e.ReturnTable = _viewData.Table;
                }
                else
                {
                    e.ReturnTable = _viewData.ToTable();
                }
            }

            if (_PluginQuery != null)
            {
                // The plugin gets the finished all-data event through gfj after the table is set.
                _PluginQuery.gfj(e);
            }
        }

        /// <summary>
        /// Loads extra columns for a page. The field list and condition come from the event's
        /// MoreFields and PageCriteria instead of the args, and only the table is handed back: the
        /// out values and ref results are not copied onto the args.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DataPage_GetMoreFieldsData(object sender, TSGetDataMoreFieldsEventArgs e)
        {
            Controls.TSRetrieveArgsExt _rsArgs;
            int _locateRow;
            CYSAREX.Data.Contants.enDataProxyError _errType;
            string _errMessage;
            int _outTotalCount;
            string _showCols;
            System.Collections.Generic.List<DataColumn> _tempDataColset;
            System.Data.DataView _viewData;

            _rsArgs = (Controls.TSRetrieveArgsExt)e.Tag;

            _locateRow = 0;

            _errType = enDataProxyError.None;

            _errMessage = "";
            //数据获取：从数据库中获取符合条件的数据列
            _viewData = _obj.GetPage(OperationBizObjID, OperationNCodeClassID, false,
                _obj.IsSupportPrompt && IsPromptMode, _rsArgs.PromptCond, Settings.QueryPageSize, -1, 1, true, false, "", (string)e.MoreFields,
                (string)e.PageCriteria, _rsArgs.IsUseSP, (string)_rsArgs.SpName, (string[])_rsArgs.SpParam, out _outTotalCount, out _showCols, out _tempDataColset, ref _locateRow, ref _errType, ref _errMessage);

            // Errors reach ParseDBReturn only; there is no try/catch here, so anything it throws
            // goes to the caller of this handler.
            ParseDBReturn(_locateRow, _errType, _errMessage);

            if (_viewData != null)
            {
                if (_viewData.RowFilter == "")
                {
                    e.ReturnTable = _viewData.Table;
                }
                else
                    e.ReturnTable = _viewData.ToTable();
            }
        }

        /// <summary>
        /// 查询 选择字段 提示方式查询时追加报表需要的字段
        /// </summary>
        /// <param name="srtList"></param>
        /// <param name="isPromptMode"></param>
        /// <param name="isUsingPlugInMode"></param>
        /// <param name="extraFields"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string AppendPromptFields(string srtList, bool isPromptMode, bool isUsingPlugInMode, System.Collections.Generic.List<string> extraFields)
        {
            //如果是使用外部录入模式，不进行字段的追加，使用外部录入的条件语句进行数据查询，因为外部条件输入时无法预知查询字段
            if (RequestPage.SelectFieldsMode == RequestPage.enSelectFieldsMode.AllColumns
                || isUsingPlugInMode)
            {
                // An empty string is returned in both cases, so the load sends GetPage no explicit
                // field list.
                return "";
            }

            // Outside prompt mode, or with a null or empty extra list, the incoming list comes
            // back unchanged.
            if (isPromptMode && extraFields != null && extraFields.Count > 0)
            {
                // Sort works in place on the caller's list, so ReportNeedFields on the args is
                // left sorted, and appended fields follow that sorted order.
                extraFields.Sort();
                // Split does not trim, so an entry such as " Amount" with a leading space does not
                // match "Amount" below.
                string[] _newFieldSet = srtList.Split(',');
                List<string> _srcSet = new List<string>();
                _srcSet.AddRange(_newFieldSet);
                foreach (string _fld in extraFields)
                {
                    // The comparison ignores case, so "Amount" already in the list keeps "AMOUNT"
                    // from being appended.
                    if (_srcSet.FindIndex(f => string.Equals(f, _fld, StringComparison.OrdinalIgnoreCase)) < 0)
                    {
                        // A comma is added only before a field that follows existing text. For
                        // example "A,B" with extra fields [b, C] becomes "A,B,C", because b
                        // matches B ignoring case.
                        if (srtList != ""){ srtList += ","; }
                        srtList += _fld;
                        // Recording the appended name keeps a field repeated in extraFields from
                        // being appended twice.
                        _srcSet.Add(_fld);
                    }
                }
            }

            return srtList;
        }

        #endregion

        #region private for events and methods



        /// <summary>
        /// 内部分段显示消息提示触发事件
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnUIQueryPartlyShowMsg(UIQueryPartlyShowMsgEventArgs e)
        {
            // The event is raised only when at least one handler is attached, so an empty delegate
            // is never invoked.
            if (UIQueryPartlyShowMsg != null)
                UIQueryPartlyShowMsg(this, e);
        }

        /// <summary>
        /// 查询结果集后聚合结果集并生成合计行
        /// </summary>
        /// <param name="queryResult">查询结果集</param>
        /// <param name="reportFields">报表需要聚合的字段</param>
        /// <param name="ignoreRepeatFields">忽略的重复记录列,一行重复记录只计算一次总数</param>
        /// <param name="needSumFields">需要聚合的字段</param>
        /// <param name="groupFields">需要分组的字段</param>
        /// <param name="sumFieldPrefix">合计字段前的前缀</param>
        /// <param name="avgFieldPrefix">平均值字段前缀</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AggregateQueryResult(ref System.Data.DataView queryResult, string reportFields,
                                    System.Collections.Generic.List<string> ignoreRepeatFields, 
                                    System.Collections.Generic.List<string> needSumFields,
                                    System.Collections.Generic.Dictionary<WinFunction.GroupFieldType, int> groupFields,

                                    string sumFieldPrefix,string avgFieldPrefix)
        {
            // Each name in needSumFields becomes one Sum aggregate; no other aggregate type is
            // built here.
            System.Collections.Generic.List<WinFunction.AggregateFieldType> _aggregateFields = 
                new System.Collections.Generic.List<WinFunction.AggregateFieldType>();

            WinFunction.AggregateFieldType _field;

            foreach (string fieldName in needSumFields)
            {
                _field = new WinFunction.AggregateFieldType();
                _field.AggregateType = WinFunction.enAggregateType.Sum;
                _field.FieldName = fieldName;

                // This membership test uses List.Contains, which is case-sensitive, unlike the
                // case-insensitive field checks elsewhere in this class.
                if (ignoreRepeatFields.Contains(fieldName))
                {
                    _field.NeedIgnoreRepeatRecord = true;
                }
                else
                {
                    _field.NeedIgnoreRepeatRecord = false;
                }
                _aggregateFields.Add(_field);
            }

            System.Collections.Generic.List<WinFunction.GroupFieldType> _orderedGroupFields = null;

            // A null or empty groupFields leaves _orderedGroupFields null, and it is passed to
            // WinFunction.Aggregate that way.
            if (groupFields != null && groupFields.Count > 0)//按顺序值排列分组字段
            {
                _orderedGroupFields = new System.Collections.Generic.List<WinFunction.GroupFieldType>();
                System.Collections.Generic.Dictionary<WinFunction.GroupFieldType, int> _unpickFields =
                                        new System.Collections.Generic.Dictionary<WinFunction.GroupFieldType, int>();

                foreach (System.Collections.Generic.KeyValuePair<WinFunction.GroupFieldType, int> fieldPair in groupFields)
                {
                    // Copying into a separate dictionary lets picked keys be removed without
                    // changing the caller's groupFields.
                    _unpickFields.Add(fieldPair.Key, fieldPair.Value);
                }

                // Each pass picks the key with the smallest order value and removes it, so {A:2,
                // B:0, C:1} yields B, C, A. With equal values the first key met wins, because the
                // test is strictly less than.
                while (_unpickFields.Count > 0)
                {
                    WinFunction.GroupFieldType minField = null;
                    int minOrderValue = int.MaxValue;
                    foreach (System.Collections.Generic.KeyValuePair<WinFunction.GroupFieldType, int> fieldPair in _unpickFields)
                    {
                        if (fieldPair.Value < minOrderValue)
                        {
                            minOrderValue = fieldPair.Value;
                            minField = fieldPair.Key;
                        }
                    }

                    _orderedGroupFields.Add(minField);

                    _unpickFields.Remove(minField);
                }
            }

            // The sum prefix is used when it is non-empty; otherwise the average prefix is passed,
            // so only one prefix ever reaches WinFunction.Aggregate.
            string _prefix = string.IsNullOrEmpty(sumFieldPrefix) ? avgFieldPrefix : sumFieldPrefix;
            // The total row is placed at the footer, with "合计" passed as the last argument.
            WinFunction.Aggregate(ref queryResult, reportFields, _orderedGroupFields, true, WinFunction.enAggregateRowLocationType.Footer, 
                                                    _aggregateFields, false, "", false, "", _prefix, -1, true, "合计");
        }

        /// <summary>
        /// 计算查询需要的列
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnGetQuerySelectFields(ref string strSelectFields)
        {

        }

        /// <summary>
        /// 获取拼接好的查询数据需要的查询字段列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildQuerySelectFields(ref string selectFields, System.Data.DataTable ctrlFields, System.Collections.Generic.List<string> extraFields)
        {
            //获取查询单据模式，选择哪些字段
            System.Text.StringBuilder _fieldStrSet = new System.Text.StringBuilder();
            // _isFirstField places the commas, so the result has no leading comma, and since blank
            // names are skipped it never has two in a row.
            bool _isFirstField = true;
            // Every pass and the extra fields check this list before writing a name, so each name
            // appears once regardless of case.
            List<string> _existFields = new List<string>();//忽略已经存在的字段

            // Configuration rows are read by the column names Visible, Visibility, AlwaysSelected,
            // MappingName and FieldName, so the table must contain all five.
            DataTable _fields = GetResultConfigData();
            bool _forbidCss = false;
            //首单据管理以及主子单据管理单据不启用根据页面可见性和业务对象可见性字段来设置需求字段
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.HeadBillManage_CS
                || Settings.ClientSoftFlag == Settings.enClientSoftFlag.MainDetailBillManage_CS)
            {
                // With _forbidCss set, visibility alone does not select a field in the first pass.
                // When no control fields are given, the fallback pass below then adds the visible
                // fields instead.
                _forbidCss = true;
            }
            for (int i = 0, iLen = _fields.Rows.Count; i < iLen; i++)
            {
                DataRow _dr = _fields.Rows[i];

                // A DBNull in any of these flag columns counts as false.
                bool _isVisble = _dr["Visible"] != System.DBNull.Value ? Convert.ToBoolean(_dr["Visible"]) : false;
                bool _isVisibleRec = _dr["Visibility"] != DBNull.Value ? Convert.ToBoolean(_dr["Visibility"]) : false;
                bool _bSelected = _dr["AlwaysSelected"] != DBNull.Value ? Convert.ToBoolean(_dr["AlwaysSelected"]) : false;

                bool _isSelect = false;
                // In SysFieldSelected mode only AlwaysSelected decides. In other modes
                // AlwaysSelected wins outright, and visibility counts only while _forbidCss is
                // false.
                if (RequestPage.SelectFieldsMode == RequestPage.enSelectFieldsMode.SysFieldSelected)
                {
                    _isSelect = _bSelected;
                }
                else if (_bSelected)
                {
                    _isSelect = true;
                }
                //最后根据可见性判断
                else if ((_isVisble || _isVisibleRec) && !_forbidCss)
                {
                    _isSelect = true;
                }

                if (_isSelect)
                {
                    // MappingName is preferred. FieldName is used when MappingName is blank after
                    // TrimEnd, which removes trailing spaces only.
                    string _strFld = _dr["MappingName"].ToString().TrimEnd();
                    if (_strFld == "")
                    {
                        _strFld = _dr["FieldName"].ToString().TrimEnd();
                    }

                    if (_strFld != ""
                        && !CheckExistWithSrc(_existFields, _strFld))
                    {
                        if(!_isFirstField)
                        {
                            _fieldStrSet.Append(",");
                        }
                        _fieldStrSet.Append(_strFld);
                        _isFirstField = false;
                        _existFields.Add(_strFld);
                    }
                }
            }

            // Every later source is skipped in SysFieldSelected mode, so that mode yields only
            // AlwaysSelected configuration fields.
            if (RequestPage.SelectFieldsMode != RequestPage.enSelectFieldsMode.SysFieldSelected)
            {
                // Control fields take precedence: when ctrlFields is given, the configuration
                // fallback pass does not run even if _forbidCss is set.
                if (ctrlFields != null)
                {
                    for (int i = 0, iLen = ctrlFields.Rows.Count; i < iLen; i++)
                    {
                        DataRow _dr = ctrlFields.Rows[i];

                        bool _isVisble = _dr["Visible"] != System.DBNull.Value ? Convert.ToBoolean(_dr["Visible"]) : false;

                        if (_isVisble)
                        {
                            // Control rows have no FieldName fallback, so a row with a blank
                            // MappingName adds nothing.
                            string _strFld = _dr["MappingName"].ToString().TrimEnd();

                            if (_strFld != ""
                                && !CheckExistWithSrc(_existFields, _strFld))
                            {
                                if (!_isFirstField)
                                {
                                    _fieldStrSet.Append(",");
                                }
                                _fieldStrSet.Append(_strFld);
                                _isFirstField = false;
                                _existFields.Add(_strFld);
                            }
                        }
                    }
                }
                else if (_forbidCss)
                {
                    // This second pass over the configuration rows adds the visible fields that
                    // the first pass held back because _forbidCss was set.
                    for (int i = 0, iLen = _fields.Rows.Count; i < iLen; i++)
                    {
                        DataRow _dr = _fields.Rows[i];

                        bool _isVisble = _dr["Visible"] != System.DBNull.Value ? Convert.ToBoolean(_dr["Visible"]) : false;
                        bool _isVisibleRec = _dr["Visibility"] != DBNull.Value ? Convert.ToBoolean(_dr["Visibility"]) : false;

                        bool _isSelect = false;
                        if (_isVisble || _isVisibleRec)
                        {
                            _isSelect = true;
                        }

                        if (_isSelect)
                        {
                            string _strFld = _dr["MappingName"].ToString().TrimEnd();
                            if (_strFld == "")
                            {
                                _strFld = _dr["FieldName"].ToString().TrimEnd();
                            }

                            if (_strFld != ""
                                && !CheckExistWithSrc(_existFields, _strFld))
                            {
                                if (!_isFirstField)
                                {
                                    _fieldStrSet.Append(",");
                                }
                                _fieldStrSet.Append(_strFld);
                                _isFirstField = false;
                                _existFields.Add(_strFld);
                            }
                        }
                    }
                }

                // Extra fields come last and only add names not already selected; empty strings
                // are ignored.
                if (extraFields != null)
                {
                    foreach (string _lrFld in extraFields)
                    {
                        if (_lrFld != ""
                            && !CheckExistWithSrc(_existFields, _lrFld))
                        {
                            if (!_isFirstField)
                            {
                                _fieldStrSet.Append(",");
                            }
                            _fieldStrSet.Append(_lrFld);
                            _isFirstField = false;
                            _existFields.Add(_lrFld);
                        }
                    }
                }
            }
            
            // Example: with _forbidCss false, a mode other than SysFieldSelected and no control
            // fields, config rows X (AlwaysSelected) and Y (Visible) plus extra fields ["x", "Z"]
            // give "X,Y,Z".
            selectFields = _fieldStrSet.ToString();
        }

        /// <summary>
        /// A linear, case-insensitive search using the current culture, so each call costs time in
        /// proportion to the names already collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CheckExistWithSrc(List<string> src, string str)
        {
            foreach (string strSrc in src)
            {
                if (strSrc.Equals(str, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 触发查询数据的处理结果外部扩展分离方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaiseHandleQueryResult(ref System.Data.DataView resultData, ref System.Data.DataView spOutData, ref int toPageIndex, ref int pageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> aggregateColumns)
        {
            // The args carry the four values in. The override runs first and the plugin second,
            // and whatever they leave in the args is written back through the ref parameters.
            HandleQueryResultEventArgs _args = new HandleQueryResultEventArgs(resultData, spOutData, toPageIndex, pageTotalCount, aggregateColumns);
            OnHandleQueryResult(_args);

            if (_PluginQuery != null)
            {
                _PluginQuery.gfr(_args);
            }

            // The values are copied back only after both hooks, so the plugin's values win when
            // both set the same property. aggregateColumns is not written back because it is not a
            // ref parameter.
            resultData = _args.ResultData;
            spOutData = _args.SPOutData;
            toPageIndex = _args.ToPageIndex;
            pageTotalCount = _args.PageTotalCount;
        }

        /// <summary>
        /// 处理请求的查询数据
        /// </summary>
        /// <param name="args">查询处理参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
        }

        /// <summary>
        /// 查询结果完成数据处理后，控件数据展示绑定完成后事件
        /// </summary>
        /// <param name="args"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnUIResultBinded(EventArgs args)
        {
            if (UIResultBinded != null)
                UIResultBinded(this, args);
        }

        /// <summary>
        /// 获得当前查询窗体功能点在执行过程中是使用表值函数进行数据查询还是使用存储过程进行数据查询
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnGetQuerySelectOrSPType(GetQuerySelectOrSPTypeEventArgs e)
        {
            // Without a plugin the base implementation leaves e untouched; a subclass can override
            // this to answer the query type itself.
            if (_PluginQuery != null)
            {
                _PluginQuery.gfg(e);
            }
        }
        #endregion
    }
}
