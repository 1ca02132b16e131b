/*
 * Gives a handler three DataViews over project, criteria and result data, plus a default project
 * name. The view references are read-only. DefaultProjectName has a setter, so it is the one
 * member through which a handler can hand back a different value.
 */
using System.Data;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 创建节点列表参数的Args
    /// </summary>
    public class CreateCriteriaProjectEventArgs
    {
        private DataView fCSTProjectData;
        private DataView fCSTCriteriaData;
        private DataView fCSTResultData;
        /// <summary>
        /// Holds the constructor's value until a handler assigns another; null is allowed.
        /// </summary>
        private string fDefaultProjectName;
        /// <summary>
        /// 用于创建节点列表参数的DataView 如果不存在 可以添加
        /// </summary>
        public DataView CSTProjectData
        {
            get
            {
                return fCSTProjectData;
            }
        }

        /// <summary>
        /// 用于创建节点列表参数的DataView 如果不存在 可以添加
        /// </summary>
        public DataView CSTCriteriaData
        {
            get
            {
                return fCSTCriteriaData;
            }
        }

        /// <summary>
        /// 用于创建节点列表参数的DataView 如果不存在 可以添加
        /// </summary>
        public DataView CSTResultData
        {
            get
            {
                return fCSTResultData;
            }
        }

        /// <summary>
        /// 返回的新的方案名称
        /// </summary>
        public string DefaultProjectName
        {
            get
            {
                return fDefaultProjectName;
            }
            set
            {
                fDefaultProjectName = value;
            }
        }

        /// <summary>
        /// Keeps the caller's DataView references rather than copies, so rows a handler adds
        /// through them appear in the caller's views.
        /// </summary>
        public CreateCriteriaProjectEventArgs(DataView dvCSTProject, DataView dvCSTCriteria, DataView dvCSTResult, string strDefaultProjectName)
        {
            fCSTProjectData = dvCSTProject;
            fCSTCriteriaData = dvCSTCriteria;
            fCSTResultData = dvCSTResult;
            fDefaultProjectName = strDefaultProjectName;
        }
    }
}
