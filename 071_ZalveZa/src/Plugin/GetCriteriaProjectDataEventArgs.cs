/*
 * Exchanges three DataViews and a default sort string with a handler. Unlike
 * CreateCriteriaProjectEventArgs, every member here has a setter, so a handler may swap in whole
 * new views, not only edit rows. Each view is reachable under two property names backed by one
 * field.
 */
using System.Data;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 创建或修改节点列表参数的Args
    /// </summary>
    public class GetCriteriaProjectDataEventArgs
    {
        private DataView fCSTProjectData;
        private DataView fCSTCriteriaData;
        private DataView fCSTResultData;
        /// <summary>
        /// Sort field string a handler may overwrite; it is stored as given, null included.
        /// </summary>
        private string fDefaultOrderBy;
        /// <summary>
        /// 用于创建或修改节点列表参数的DataView。CSTProject为Project表的结构+CSTProjectDataID字段
        /// </summary>
        public DataView CSTProjectData
        {
            get
            {
                return fCSTProjectData;
            }
            set
            {
                fCSTProjectData = value;
            }
        }

        /// <summary>
        /// 用于创建或修改节点列表参数的DataView。CSTCriteria为Criteria表的结构
        /// </summary>
        public DataView CSTCriteriaData
        {
            get
            {
                return fCSTCriteriaData;
            }
            set
            {
                fCSTCriteriaData = value;
            }
        }

        /// <summary>
        /// 用于创建或修改节点列表参数的DataView。CSTResult为Result表的结构
        /// </summary>
        public DataView CSTResultData
        {
            get
            {
                return fCSTResultData;
            }
            set
            {
                fCSTResultData = value;
            }
        }

        /// <summary>The same three views under the names the query presentation reads them by.</summary>
        public DataView CSTProject { get { return fCSTProjectData; } set { fCSTProjectData = value; } }
        /// <summary>
        /// Shares fCSTCriteriaData with CSTCriteriaData, so assigning a view to CSTCriteria makes
        /// CSTCriteriaData return that same view.
        /// </summary>
        public DataView CSTCriteria { get { return fCSTCriteriaData; } set { fCSTCriteriaData = value; } }
        /// <summary>
        /// Shares fCSTResultData with CSTResultData in the same way, so a handler may read or
        /// assign through either name.
        /// </summary>
        public DataView CSTResult { get { return fCSTResultData; } set { fCSTResultData = value; } }

        /// <summary>
        /// 返回的排序字段
        /// </summary>
        public string DefaultOrderBy
        {
            get
            {
                return fDefaultOrderBy;
            }
            set
            {
                fDefaultOrderBy = value;
            }
        }


        /// <summary>
        /// Keeps the caller's references, not copies, so edits made through the views show up
        /// wherever those views are shared.
        /// </summary>
        public GetCriteriaProjectDataEventArgs(DataView dvCSTProject, DataView dvCSTCriteria,
            DataView dvCSTResult, string strDefaultOrderBy)
        {
            fCSTProjectData = dvCSTProject;
            fCSTCriteriaData = dvCSTCriteria;
            fCSTResultData = dvCSTResult;
            fDefaultOrderBy = strDefaultOrderBy;
        }

    }
}
