using System.Data;
using ZalveZa.PERef;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 查询结果集.
    /// </summary>
    public class QueryResultInfo
    {
        /// <summary>
        /// 初始化<see cref="QueryResultInfo"/>实例.
        /// </summary>
        /// <param name="query">查询环境.</param>
        /// <param name="dvCSTProject">用户界面投影后的数据.</param>
        /// <param name="dvCSTResult">DAO返回给用户界面的数据.</param>
        /// <param name="strDefaultOrderBy">设置默认排序字段.</param>
        public QueryResultInfo(PresentationQuery query, DataView dvCSTProject, DataView dvCSTResult,string strDefaultOrderBy)
        {
            // Dereferences query straight away, so a null query throws a NullReferenceException
            // here. bizObjID is copied once and does not follow later changes to Query.
            this.bizObjID = query.BizObjID;
            this.cstProjectDataView = dvCSTProject ;
            this.cstResultDataView = dvCSTResult ;
            this.query = query;
            this.defaultOrderBy = strDefaultOrderBy;
        }

        /// <summary>
        /// The constructor always overwrites this initializer, so a null strDefaultOrderBy gives
        /// null here, not an empty string.
        /// </summary>
        private string defaultOrderBy = "";

        /// <summary>
        /// 设置默认排序字段。
        /// </summary>
        public string DefaultOrderBy
        {
            get { return defaultOrderBy; }
            set { defaultOrderBy = value; }
        }




        private PresentationQuery query;

        /// <summary>
        /// 查询环境。
        /// </summary>
        public PresentationQuery Query
        {
            get { return query; }
            set { query = value; }
        }

        int bizObjID;

        /// <summary>
        /// 返回主业务对象ID.
        /// </summary>
        public int BizObjID
        {
            get { return this.bizObjID; }
        }

        DataView cstResultDataView;
        /// <summary>
        /// DAO返回给用户界面的数据.
        /// </summary>
        public DataView CSTResultDataView
        {
            get { return this.cstResultDataView; }
        }

        DataView cstProjectDataView;
        /// <summary>
        /// 用户界面投影后的数据.
        /// </summary>
        public DataView CSTProjectDataView
        {
            get { return this.cstProjectDataView; }
        }

        /// <summary>
        /// 当前数据对应投影后的类型的配置数据.
        /// </summary>
        public DataTable ResultConfigData
        {
            get
            {
                // Evaluated on every read against the current Query, which can be replaced through
                // the setter. The cast throws if the returned object is not a DataTable.
                return (DataTable)this.query.GetResultConfigData();
            }
        }




        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public DataView ListProject { get { return this.CSTProjectDataView; } }
        public DataView ShowProject { get { return this.CSTResultDataView; } }
        public string OrderBy { get { return this.DefaultOrderBy; } set { this.DefaultOrderBy = value; } }
        public DataView DataView { get { return this.CSTProjectDataView; } }
        public DataView BasicInfoDataView { get { return this.CSTResultDataView; } }
        public string BasicTableAlias { get { return this.DefaultOrderBy; } }
        public DataTable ResultTable { get { return this.ResultConfigData; } }
        public DataView QueryFormSchema { get { return this.CSTProjectDataView; } }
        public DataView ListSchema { get { return this.CSTResultDataView; } }
        public int ReportID { get { return this.BizObjID; } }
        public DataTable FieldTable { get { return this.CSTProjectDataView.Table; } }
        public DataTable FieldsTable { get { return this.CSTProjectDataView.Table; } }
        /// <summary>The query whose result grid the configuration dialog changes.</summary>
        public PresentationQuery ResultControl { get { return this.query; } }
        /// <summary>After the configuration was saved the query's result grid takes it again.</summary>
        public void ResetResultView() { this.query.ReloadConfig(); }
    }
}
