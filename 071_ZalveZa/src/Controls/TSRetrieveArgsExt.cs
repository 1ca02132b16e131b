using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.UIControl;

namespace ZalveZa.Controls
{
	/// <summary>
	/// 用于提供DataManager.Retrieve事件的参数,此事件主要作用是
	/// SELECT要检索的内容，然后将符合条件的内容绑定于数据表(／grid)上
	/// </summary>
    public class TSRetrieveArgsExt
	{
		#region 属性
		/// <summary>
		/// SelectType, GridCustomer, the field criteria, ordering and totals settings have getters
		/// only, so they stay as given to the constructor for the life of the object.
		/// </summary>
		int _iSelectType;
		/// <summary>
		/// 标志报表的类型，200-新增；202-FetchRow；201-修改；203-删除
		/// </summary>
		public int SelectType
		{
			get { return _iSelectType; }
		}

		string _strGridCustomer;
		/// <summary>
		/// 客户化名称标志
		/// </summary>
        public string GridCustomer
		{
			get { return _strGridCustomer; }
		}

		bool _bBuildFieldsCriteria;
		/// <summary>
		/// 指示是否要构造弹出框的字段
		/// </summary>
		public bool BuildFieldsCriteria
		{
			get { return _bBuildFieldsCriteria; }
		}

		string _strFieldsCriteria;
		/// <summary>
		/// 弹出框的字段
		/// </summary>
		public string FieldsCriteria
		{
			get { return _strFieldsCriteria; }
		}

		string[] _strOrderBy;
		/// <summary>
		/// 排序的字段
		/// </summary>
		public string[] OrderBy
		{
			get { return _strOrderBy; }
		}

		List<string> _lstNeedSumFields;
		/// <summary>
		/// 需要累加的字段（合计）的集合
		/// </summary>
		public List<string> NeedSumFields
		{
			get { return _lstNeedSumFields; }
		}

		List<string> _lstIgnoreRepeatFiels;
		/// <summary>
		/// 需要排除重复的字段（如乘坐航班旅客记录切片按RPT_ID去除重复）
		/// </summary>
		public List<string> IgnoreRepeatFiels
		{
			get { return _lstIgnoreRepeatFiels; }
		}

		/// <summary>
		/// Used together with NeedSumFields when GridCustomer is "M": a totals row is inserted each
		/// time this column's value changes between consecutive rows.
		/// </summary>
		string _strAlternatingColumnName;
		/// <summary>
		/// 构造Grid的样式（ 指定的栏位的值发生变化是，交替行变色，
		/// 从而形成在同一条记录中明细与合计的不同表示）
		/// </summary>
		public string AlternatingColumnName
		{
			get { return _strAlternatingColumnName; }
		}

		string _strPKey;
		/// <summary>
		/// 主键
		/// </summary>
		public string PKey
		{
			get { return _strPKey; }
			set { _strPKey = value; }
		}

		/// <summary>
		/// Starts as an empty string rather than null when the object is built without the
		/// constructor assigning it.
		/// </summary>
		string _strSelectFields = "";
		/// <summary>
		/// select中的栏位
		/// </summary>
		public string SelectFields
		{
			get { return _strSelectFields; }
			set { _strSelectFields = value; }
		}

		List<DataColumn> _lstAggregateAddColumns;
		/// <summary>
		/// 加载主键之外栏位时，需要加载外键栏位
		/// </summary>
		public List<DataColumn> AggregateAddColumns
		{
			get { return _lstAggregateAddColumns; }
			set { _lstAggregateAddColumns = value; }
		}

		/// <summary>
		/// Database errors and data proxy errors are reported through separate fields, so a caller
		/// checking for failure has to look at both.
		/// </summary>
		int _iErrorDataBase;
		/// <summary>
		/// 数据库操作引起的系统错误
		/// </summary>
		public int ErrorDataBase
		{
			get { return _iErrorDataBase; }
			set { _iErrorDataBase = value; }
		}

		enDataProxyError _enErrorDataProxy;
		/// <summary>
		/// 取得/设置加载数据操作时,系统出现的错误代码
		/// </summary>
		public enDataProxyError ErrorDataProxy
		{
			get { return _enErrorDataProxy; }
			set { _enErrorDataProxy = value; }
		}

		string _strErrorDescription;
		/// <summary>
		/// 取得/设置加载数据操作时的错误描述
		/// </summary>
		public string ErrorDescription
		{
			get { return _strErrorDescription; }
			set { _strErrorDescription = value; }
		}

		DataTable _dtResultTable;
		/// <summary>
		/// 设置Retrieve的数据
		/// </summary>
		public DataTable ResultTable
		{
			get { return _dtResultTable; }
			set { _dtResultTable = value; }
		}

		/// <summary>
		/// Kept apart from ResultTable so a count can be reported that need not match the number of
		/// rows in the table.
		/// </summary>
		int _iTotalRecordCount;
		/// <summary>
		/// 设置加载记录总数
		/// </summary>
		public int TotalRecordCount
		{
			get { return _iTotalRecordCount; }
			set { _iTotalRecordCount = value; }
		}

		List<string> _lstReportNeedFields;
		/// <summary>
		/// 设置报表需增加的字段集合（导致设置SelctFields生效）
		/// </summary>
		public List<string> ReportNeedFields
		{
			get { return _lstReportNeedFields; }
			set { _lstReportNeedFields = value; }
		}

		/// <summary>
		/// Both flags default to false, so report updating and querying from a report happen only
		/// when a caller sets them.
		/// </summary>
		bool _bReportNeedUpdate = false;
		/// <summary>
		/// 设置查询前是否更新报表
		/// </summary>
		public bool ReportNeedUpdate
		{
			get { return _bReportNeedUpdate; }
			set { _bReportNeedUpdate = value; }
		}

		bool _bQueryFromReport = false;
		/// <summary>
		/// 标志本次是否从报表里查询
		/// </summary>
		public bool QueryFromReport
		{
			get { return _bQueryFromReport; }
			set { _bQueryFromReport = value; }
		}

		#endregion

		#region 调用方所用的名称
		/// <summary>
		/// The presentations read and write the values above under these names, placed where the
		/// data layer's GetPage takes them: the select type, the grid criteria, whether to build the
		/// field criteria, the field criteria, the ordering, the key/column list it returns, the
		/// record count and the three error outputs.
		/// </summary>
		public int RetrieveArgs { get { return _iSelectType; } }
		public int PromptCond { get { return _iSelectType; } }
		public string QueryCondition { get { return _strGridCustomer; } }
		public bool IsUseSP { get { return _bBuildFieldsCriteria; } }
		public string SpName { get { return _strFieldsCriteria; } }
		public string[] SpParam { get { return _strOrderBy; } }
		public string NeedFields { get { return _strSelectFields; } }
		public List<string> SumFields { get { return _lstNeedSumFields; } }
		public string GridSelect { get { return _strPKey; } set { _strPKey = value; } }
		public string ShowCols { get { return _strPKey; } set { _strPKey = value; } }
		public int RecordCount { get { return _iTotalRecordCount; } set { _iTotalRecordCount = value; } }
		public int TotalCount { get { return _iTotalRecordCount; } set { _iTotalRecordCount = value; } }
		public int ReturnValue { get { return _iErrorDataBase; } set { _iErrorDataBase = value; } }
		public int LocateRow { get { return _iErrorDataBase; } set { _iErrorDataBase = value; } }
		public int TotalRows { get { return _iErrorDataBase; } set { _iErrorDataBase = value; } }
		public enDataProxyError ProxyError { get { return _enErrorDataProxy; } set { _enErrorDataProxy = value; } }
		public enDataProxyError ExecuteError { get { return _enErrorDataProxy; } set { _enErrorDataProxy = value; } }
		public enDataProxyError ErrorResult { get { return _enErrorDataProxy; } set { _enErrorDataProxy = value; } }
		public string Message { get { return _strErrorDescription; } set { _strErrorDescription = value; } }
		public string ExecuteErrorMessage { get { return _strErrorDescription; } set { _strErrorDescription = value; } }
		public string ErrorMessage { get { return _strErrorDescription; } set { _strErrorDescription = value; } }

		/// <summary>
		/// Flags and the report's field list that the presentations set or read; each starts false
		/// or null until a caller sets it.
		/// </summary>
		public bool IsReportTemplate { get; set; }
		public bool IsLimitReportFields { get; set; }
		public bool IsPromptQuery { get; set; }
		public bool IsUsingPlugInMode { get; set; }
		public bool IsSumField { get; set; }
		public string ReportFields { get; set; }
		#endregion

		#region 构造方法
		/// <summary>
		/// 检索的参数初始化
		/// </summary>
        /// <param name="iSelectType">
		/// 检索的类型,
		/// 200－增加查询（不检索，传回结构）、
		/// 202－FetchRow查询（不检索，传回结构）、
		/// 201－修改查询（检索）、
		/// 203－删除查询（不检索，传回结构）
		/// </param>
        /// <param name="selectFields">select的内容</param>
		/// <param name="strGridCustomer">
		/// 指示Grid（TSDataGridView或TSDGrid)加载数据后显示的形式：
		/// ""表示TSDataGridView，
		/// "M" 为 TSDataGridView的客户化合计（需要设置：
		/// AlternatingColumnName：是什么栏位的值交替,
		/// NeedSumFields:哪些栏位需要参与构成合计行。
		/// 实质上是加载后,更据AlternatingColumnName的变化在记录集合的相应部位添加合计行，
		/// "M"+<父表的名称（即AlternatingColumnName栏位的值）>
		/// 为TSDGrid的客户化
		/// </param>
		/// <param name="bBuildFieldsCriteria">
		/// 指示是否构造弹出框的栏位 FieldsCriteria
		/// </param>
		/// <param name="strFieldsCriteria">弹出框的栏位字符串（前端显示的列名为可表达的列名)</param>
		/// <param name="aryOrderBy">排序的栏位字符集合</param>
		/// <param name="lstNeedSumFields">
		/// 指示TSDataGridView加载之前需要参与构成合计行的栏位
		/// </param>
		/// <param name="strAlternatingColumnName">指定产生合计行的栏位</param>
		public TSRetrieveArgsExt(int iSelectType, string selectFields, string strGridCustomer, bool bBuildFieldsCriteria, string strFieldsCriteria, string[] aryOrderBy, List<string> lstNeedSumFields, string strAlternatingColumnName, List<string> lstIgnoreRepeatFiels)
		{
			// Only the values fixed at construction are taken here; the settable properties keep
			// their defaults until the data layer or caller assigns them, so SelectFields starts
			// as the passed value, which may be null despite the "" initializer.
			_iSelectType = iSelectType;
			_strSelectFields = selectFields;
			_strGridCustomer = strGridCustomer;
			// The array and lists are stored by reference, not copied, so changes the caller makes
			// to them later are visible through OrderBy, NeedSumFields and IgnoreRepeatFiels.
			_strOrderBy = aryOrderBy;
			_lstNeedSumFields = lstNeedSumFields;
			_bBuildFieldsCriteria = bBuildFieldsCriteria;
			_strFieldsCriteria = strFieldsCriteria;
			_lstIgnoreRepeatFiels = lstIgnoreRepeatFiels;
			_strAlternatingColumnName = strAlternatingColumnName;
		}
		#endregion
	}
}
