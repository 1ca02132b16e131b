/*
 * Carries one interface query request in both directions. Constructor arguments fix how data is to
 * be selected: query mode, operation class, stored-procedure type and parameter table, DAO result
 * type, paging, filter strings, ordering, and summary and striping columns. Settable properties
 * receive what processing produces, such as the result view, stored-procedure output, total row
 * count, error codes and the handled flag. The three public constructors all forward to one
 * private constructor and fill the arguments they do not take with fixed defaults, so every
 * instance goes through the same assignment list. Inputs have getters only and cannot change after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 用户界面查询请求的参数.
    /// </summary>
    public class QueryMethodParms
    {

        #region Instance construction function
        /// <summary>
        /// 初始化<see cref="QueryMethodParms"/>实例.
        /// </summary>
        /// <param name="queryMode">用户界面查询请求的方式码.</param>
        /// <param name="operationNCodeClassID">用户界面提交的数据操作类型的ClassID.</param>
        /// <param name="spType">存储过程的类型.</param>
        /// <param name="dtQueryBySPParm">传给存储过程的参数.</param>
        public QueryMethodParms(enQueryMode queryMode, int operationNCodeClassID, int spType, DataTable dtQueryBySPParm)
            : this(queryMode, operationNCodeClassID, false, spType, dtQueryBySPParm,-1,false, -1, -1, -1, true,false,"","", false, "",null,null,null, "")
        { 
        
        }

        /// <summary>
        /// 初始化<see cref="QueryMethodParms"/>实例.
        /// </summary>
        /// <param name="queryMode">用户界面查询请求的方式码.</param>
        /// <param name="selectType">从DAO取得的数据的类型.ADONET.DataTable、ADONET.DataSet等</param>
        /// <param name="selectFields">传给DAO进行条件过滤的SQL语句，默认为空.就是传给DAO对应的Select*都不可为空(a*, a.*,*)
        /// <param name="gridCriteria">查询界面查询面板中的查询条件，该参数与buildFieldsCriteria互斥，默认为空.</param>
        /// <param name="buildFieldsCriteria">标识是否根据IClientBizObject.HeadUserControlConfigData生成查询条件，默认为空.</param>
        /// <param name="fieldsCriteria">用于生成fieldsCriteria过滤条件的Hashtable，key：字段名；value：结构和要查询的值，如“^Like:NA250” 代表 “Like 'NA250%'”类型的查询，其中：Like为QueryOper枚举值，表示Like查询。根据“IClientBizObject.HeadUserControlConfigData定义说明.doc”中字段Query列定义的查询操作类型ID构造QueryOper枚举值中相应的类型。NA250为查询值.
        /// <param name="orderBy">利用SQL搜索排序字段（不要输入"order by"关键词）（可以是多个字段）.
        /// <param name="lstNeedSumFields">汇总字段列表，该参数与aggregateAddColumns互斥，默认为空.</param>
        /// <param name="lstIgnoreRepeatFiels">忽略重复的汇总字段列表，该参数与aggregateAddColumns互斥，明细数据需要忽略重复的字段，部分字段至于明细表时无需参与汇总，例如：对于描述+实体的CST对象，实体字段部分需要忽略。默认为空.</param>
        /// <param name="strAlternatingColumnName">作为斑马纹标识的列.</param>
        
        public QueryMethodParms(enQueryMode queryMode, int selectType, string selectFields, string gridCriteria, bool buildFieldsCriteria, string fieldsCriteria, string[] orderBy,List<string> lstNeedSumFields, List<string> lstIgnoreRepeatFiels, string strAlternatingColumnName)
        
            :this(queryMode, -1, false,-1, null, selectType, false, -1, -1, -1, true, false, selectFields, gridCriteria, buildFieldsCriteria, fieldsCriteria, orderBy, lstNeedSumFields, lstIgnoreRepeatFiels, strAlternatingColumnName)
        {
            
        }

        /// <summary>
        /// 初始化<see cref="QueryMethodParms"/>实例.
        /// </summary>
        /// <param name="queryMode">用户界面查询请求的方式码.</param>
        /// <param name="operationNCodeClassID">用户界面提交的数据操作类型的ClassID.</param>
        /// <param name="selectType">从DAO取得的数据的类型.TSystem.NETFramework.ADONET.DataTable、ADONET.DataSet等</param>
        /// <param name="tryCache">如果当前需要的数据为简单的分页查询（查询条件都来自查询主表），则先尝试到缓存中查找是否已获取、可满足需要的数据.</param>
        /// <param name="topRowCount">需要查找的最多记录数量,没有传入时传-1,默认为-1,自动计算TopRowCount.</param>
        /// <param name="recordCountPerPage">每页显示的数据行数, 用户界面会被输入该参数, 没有传入时传0,默认按10行计算.</param>
        /// <param name="toPageIndex">查找的页码，第一次查看：0，跟踪滚动：非0正数，如果不为0并且需要的数据行没有被获取到则先执行查找，默认为-1，自动计算ToPageIndex.</param>
        /// <param name="fromFirstPage">是否从首行开始找.</param>
        /// <param name="fromLastPage">是否从最后一行开始找.</param>
        /// <param name="selectFields">传给DAO进行条件过滤的SQL语句，默认为空.就是传给DAO对应的Select*都不可为空(a*, a.*,*)
        /// <param name="gridCriteria">查询界面查询面板中的查询条件，该参数与buildFieldsCriteria互斥，默认为空.</param>
        /// <param name="buildFieldsCriteria">标识是否根据IClientBizObject.HeadUserControlConfigData生成查询条件，默认为空.</param>
        /// <param name="fieldsCriteria">用于生成fieldsCriteria过滤条件的Hashtable，key：字段名；value：结构和要查询的值，如“^Like:NA250” 代表 “Like 'NA250%'”类型的查询，其中：Like为QueryOper枚举值，表示Like查询。根据“IClientBizObject.HeadUserControlConfigData定义说明.doc”中字段Query列定义的查询操作类型ID构造QueryOper枚举值中相应的类型。NA250为查询值.
        /// <param name="orderBy">利用SQL搜索排序字段（不要输入"order by"关键词）（可以是多个字段）.
        /// <param name="strAlternatingColumnName">作为斑马纹标识的列.</param>
        
        public QueryMethodParms(enQueryMode queryMode, int operationNCodeClassID, int selectType, bool tryCache, int topRowCount,int recordCountPerPage,int toPageIndex,bool fromFirstPage,bool fromLastPage, string selectFields, string gridCriteria, bool buildFieldsCriteria, string fieldsCriteria, string[] orderBy, string strAlternatingColumnName)
            : this(queryMode,  operationNCodeClassID, false, -1, null, selectType, tryCache, topRowCount, recordCountPerPage, toPageIndex, fromFirstPage, fromLastPage, selectFields, gridCriteria, buildFieldsCriteria, fieldsCriteria, orderBy,null ,null, strAlternatingColumnName)
        {
            
        }

        /// <summary>
        /// This is the only place where the input fields are set. The stored-procedure constructor
        /// passes selectType -1 and tryCache false; topRowCount, recordCountPerPage and toPageIndex
        /// -1; fromFirstPage true and fromLastPage false; empty strings for selectFields,
        /// gridCriteria, fieldsCriteria and alternatingColumnName; and null for orderBy and both
        /// field lists. The other two constructors pass spType -1 and a null parameter table, and
        /// the summary constructor also passes operationNCodeClassID -1. All three pass
        /// operationNotCheck false.
        /// </summary>
        private QueryMethodParms(enQueryMode queryMode, int operationNCodeClassID, bool operationNotCheck, int spType, DataTable dtQueryBySPParm, int selectType, bool tryCache, int topRowCount, int recordCountPerPage, int toPageIndex, bool fromFirstPage, bool fromLastPage, string selectFields, string gridCriteria, bool buildFieldsCriteria, string fieldsCriteria, string[] orderBy, List<string> lstNeedSumFields, List<string> lstIgnoreRepeatFiels, string strAlternatingColumnName)
 
        {
            
            this.queryMode = queryMode;
            this.operationNCodeClassID = operationNCodeClassID;
            this.operationNotCheck=operationNotCheck;
            this.spType = spType;
            // Stores the caller's DataTable reference, not a copy, so rows the caller adds or
            // changes after construction are what the request carries.
            this.queryBySPParm = dtQueryBySPParm;
            this.selectType = selectType;   
            this.tryCache = tryCache;
            this.topRowCount = topRowCount;
            this.recordCountPerPage = recordCountPerPage;
            this.toPageIndex = toPageIndex;
            this.fromFirstPage = fromFirstPage;
            this.fromLastPage = fromLastPage;
            this.selectFields = selectFields;	
            this.gridCriteria = gridCriteria;
            this.buildFieldsCriteria = buildFieldsCriteria;
            this.fieldsCriteria = fieldsCriteria;
            // The order array and the two field lists below are also stored by reference, so
            // changing their elements later changes what OrderBy, NeedSumFields and
            // IgnoreRepeatFiels return.
            this.orderBy = orderBy;
            this.needSumFields = lstNeedSumFields;
            this.ignoreRepeatFiels = lstIgnoreRepeatFiels;
            this.alternatingColumnName = strAlternatingColumnName;
            
            

        }

        #endregion



        #region Instance attribute
        
        /// <summary>
        /// Every public constructor requires this value, so it has no default.
        /// </summary>
        private enQueryMode queryMode;
        /// <summary>
        /// 用户界面查询请求的方式码.
        /// </summary>
        public enQueryMode QueryMode
        {
            get { return queryMode; }
        }

        /// <summary>
        /// Set to -1 when the instance is built through the constructor that takes only filter and
        /// summary settings.
        /// </summary>
        private int	operationNCodeClassID;
        /// <summary>
        /// 用户界面提交的数据操作类型的ClassID.
        /// </summary>
        public int OperationNCodeClassID
        {
            get
            { return this.operationNCodeClassID; }
        }

        /// <summary>
        /// The constructor overwrites this initializer, and every public constructor passes false,
        /// so OperationNotCheck reads false for any instance.
        /// </summary>
        private bool operationNotCheck = false;
        /// <summary>
        /// 用户界面提交的数据是否检查操作类型.
        /// </summary>
        public bool OperationNotCheck
        {
            get
            { return this.operationNotCheck; }
        }

        /// <summary>
        /// Set to -1 unless the instance is built through the stored-procedure constructor, which
        /// passes the caller's value.
        /// </summary>
        private int spType;

        /// <summary>
        /// 存储过程的类型.
        /// </summary>
        public int SPType
        {
            get
            { return this.spType; }
        } 
 
 
        /// <summary>
        /// Null unless the instance is built through the stored-procedure constructor, so a reader
        /// must test for null before using it.
        /// </summary>
        private DataTable queryBySPParm;

        /// <summary>
        /// 传给存储过程的参数.
        /// </summary>
        public DataTable QueryBySPParm
        {
            get
            { return this.queryBySPParm; }
        }

 

        /// <summary>
        /// An output slot with no constructor argument; it stays null until a handler assigns the
        /// view.
        /// </summary>
        private DataView queryBySPOut;

        /// <summary>
        /// 返回存储过程的输出
        /// </summary>
        public DataView QueryBySPOut
        {
            get { return queryBySPOut; }
            set { queryBySPOut = value; }
        }
     
        
        /// <summary>
        /// Set to -1 by the stored-procedure constructor; the other two constructors take it from
        /// the caller.
        /// </summary>
        private int selectType;
        /// <summary>
        /// 从DAO取得的数据的类型.ADONET.DataTable、ADONET.DataSet等
        /// </summary>
        public int SelectType
        {
            get { return this.selectType; }
        }

        /// <summary>
        /// Only the paging constructor can set this to true; the other two pass false.
        /// </summary>
        private bool tryCache;
        /// <summary>
        /// 如果当前需要的数据为简单的分页查询（查询条件都来自查询主表），则先尝试到缓存中查找是否已获取、可满足需要的数据.
        /// </summary>
        public bool TryCache
        {
            get
            { return this.tryCache; }
        }

        /// <summary>
        /// The first two constructors pass -1; the paging constructor stores the caller's value
        /// with no range check.
        /// </summary>
        private int topRowCount;
        /// <summary>
        /// 需要查找的最多记录数量,没有传入时传-1,默认为-1,自动计算TopRowCount.
        /// </summary>
        public int TopRowCount
        {
            get
            {
                return this.topRowCount;
            }
        }

        /// <summary>
        /// The first two constructors pass -1; only the paging constructor supplies a caller's
        /// value, stored unchecked.
        /// </summary>
        private int recordCountPerPage;
        /// <summary>
        /// 每页显示的数据行数, 用户界面会被输入该参数, 没有传入时传0,默认按10行计算.
        /// </summary>
        public int RecordCountPerPage
        {
            get
            { return this.recordCountPerPage; }
        }

        /// <summary>
        /// The first two constructors pass -1; the paging constructor stores the caller's page
        /// index as given, for example 0 for a first view or a positive page while scrolling.
        /// </summary>
        private int toPageIndex;
        /// <summary>
        /// 查找的页码，第一次查看：0，跟踪滚动：非0正数，如果不为0并且需要的数据行没有被获取到则先执行查找，默认为-1，自动计算ToPageIndex.
        /// </summary>
        public int ToPageIndex
        {
            get
            { return this.toPageIndex; }
        }

        /// <summary>
        /// The first two constructors pass true here and false for fromLastPage, so those
        /// constructors never set both flags. The paging constructor takes both flags from the
        /// caller and does nothing to stop both from being true.
        /// </summary>
        private bool fromFirstPage = false;

        /// <summary>
        /// 是否从首行开始找。
        /// </summary>
        public bool FromFirstPage
        {
            get { return fromFirstPage; }
        }

        private bool fromLastPage = false;

        /// <summary>
        /// 是否从最后一行开始找。
        /// </summary>
        public bool FromLastPage
        {
            get { return fromLastPage; }
        }

        /// <summary>
        /// An empty string from the stored-procedure constructor; otherwise the caller's text,
        /// stored without checking.
        /// </summary>
        private string selectFields;
        /// <summary>
        /// 传给DAO进行条件过滤的SQL语句，默认为空.就是传给DAO对应的Select*都不可为空(a*, a.*,*)
        /// </summary>
        public string SelectFields
        {
            get
            { return this.selectFields; }
 
        }

        /// <summary>
        /// The constructor does not enforce the stated exclusion with buildFieldsCriteria, so
        /// callers must keep it themselves.
        /// </summary>
        private string gridCriteria;
        /// <summary>
        /// 查询界面查询面板中的查询条件，该参数与buildFieldsCriteria互斥，默认为空.
        /// </summary>
        public string GridCriteria
        {
            get
            { return this.gridCriteria; }

        }

        private bool buildFieldsCriteria;
        /// <summary>
        /// 标识是否根据IClientBizObject.HeadUserControlConfigData生成查询条件，默认为空.
        /// </summary>
        public bool BuildFieldsCriteria
        {
            get
            { return this.buildFieldsCriteria; }
 
        }

        /// <summary>
        /// Held as a single string; the stored-procedure constructor sets it to an empty string.
        /// </summary>
        private string fieldsCriteria;
        /// <summary>
        /// 用于生成fieldsCriteria过滤条件的Hashtable，key：字段名；value：结构和要查询的值，如“^Like:NA250” 代表 “Like 'NA250%'”类型的查询，其中：Like为QueryOper枚举值，表示Like查询。根据“IClientBizObject.HeadUserControlConfigData定义说明.doc”中字段Query列定义的查询操作类型ID构造QueryOper枚举值中相应的类型。NA250为查询值.
        /// </summary>
        public string FieldsCriteria
        {
            get
            { return this.fieldsCriteria; }
 
        }

        /// <summary>
        /// Null from the stored-procedure constructor, so readers must allow for a missing array as
        /// well as an empty one.
        /// </summary>
        private string[] orderBy;
        /// <summary>
        /// 利用SQL搜索排序字段（不要输入"order by"关键词）（可以是多个字段）.
        /// </summary>
        public string[] OrderBy
        {
            get
            { return this.orderBy; }
 
        }

        /// <summary>
        /// Stays -1 until a handler sets the count, which lets a reader tell "not yet counted" from
        /// zero rows. Convert.ToInt32 on an int returns the value unchanged.
        /// </summary>
        private int totalRecordCount = -1;
        /// <summary> 查询的总行数。 </summary>
        public Int32 TotalRecordCount
        {
            get { return Convert.ToInt32(totalRecordCount); }
            set { totalRecordCount = value; }
        }      

        /// <summary>
        /// No constructor takes this value, so it stays null until assigned.
        /// </summary>
        private string pKey;
        /// <summary>
        /// 要查询的描述对象PKey.
        /// </summary>
        public string PKey
        {
            get { return pKey; }
            set { pKey = value; }
        }

        private string[] spOrderBy;
        /// <summary>
        /// 利用SQL搜索排序字段,传入存储过程的排序字段
        /// </summary>
        public string[] SPOrderBy
        {
            get { return spOrderBy; }
            
        }
       
        /// <summary>
        /// Has no constructor argument and stays null until set. The property hands out the list
        /// itself, so every caller shares one instance.
        /// </summary>
        private List<DataColumn> aggregateAddColumns = null;

        public List<DataColumn> AggregateAddColumns
        {
            get { return aggregateAddColumns; }
            set { aggregateAddColumns = value; }
        }

        /// <summary>
        /// Only the constructor that takes summary lists supplies this; the other two leave it
        /// null.
        /// </summary>
        private List<string> needSumFields;

        /// <summary>
        /// 需要汇总的字段
        /// </summary>
        public List<string> NeedSumFields
        {
            get { return needSumFields; }
            
        }

        /// <summary>
        /// Like needSumFields, this stays null unless given to the summary constructor.
        /// </summary>
        private List<string> ignoreRepeatFiels;

        /// <summary>
        /// 需要忽略重复的字段
        /// </summary>
        public List<string> IgnoreRepeatFiels
        {
            get { return ignoreRepeatFiels; }
            
        }



        /// <summary>
        /// An empty string from the stored-procedure constructor; the caller's value from the other
        /// two.
        /// </summary>
        private string alternatingColumnName;

        /// <summary>
        /// 作为斑马纹标识的列。
        /// </summary>
        public string AlternatingColumnName
        {
            get { return alternatingColumnName; }

        }

       
        /// <summary>
        /// Starts at 0 and changes only through its setter.
        /// </summary>
        private int errorDataBase = 0;

        /// <summary>
        /// 数据库端错误。
        /// </summary>
        public int ErrorDataBase
        {
            get { return errorDataBase; }
            set
            {
                errorDataBase = value;
            }
        }

        /// <summary>
        /// Starts at enDataProxyError.None and, like the other error fields, is written only
        /// through its setter after construction.
        /// </summary>
        private enDataProxyError errorDataproxy = enDataProxyError.None;

        /// <summary>
        /// 中间件端错误。
        /// </summary>
        public enDataProxyError ErrorDataProxy
        {
            get { return errorDataproxy; }
            set
            {
                errorDataproxy = value;
            }
        }

        /// <summary>
        /// Starts empty rather than null, so reading it before any error is recorded needs no null
        /// check.
        /// </summary>
        private string errorDesption = string.Empty;

        /// <summary>
        /// 错误文本描述。
        /// </summary>
        public string ErrorDescription
        {
            get { return errorDesption; }
            set
            {
                errorDesption = value;
            }
        }

        /// <summary>
        /// Has no access modifier, so it is private like the other fields, and it stays null until
        /// a result view is assigned.
        /// </summary>
        DataView selectResult;
        /// <summary>
        /// 存放查询界面数据的结果.
        /// </summary>
        public DataView SelectResult
        {
            get { return this.selectResult; }
            set { this.selectResult = value; }
        }

        private string gridSelect;
        /// <summary>
        /// The grid select text the query returned (PresentationQuery.OnQueryData fills it).
        /// </summary>
        public string GridSelect
        {
            get { return gridSelect; }
            set { gridSelect = value; }
        }

        /// <summary>
        /// Starts false and changes only through its setter.
        /// </summary>
        private bool isHandled=false;
        /// <summary>
        /// 是否已处理.
        /// </summary>
        public bool IsHandled
        {
            get
            { return this.isHandled; }
            set
            {
                this.isHandled = value;
            }
        }

 
 

   
        #endregion





        

    }
}
