/*
 * Lists the page status values, which are stored under the parameter named by KeyName,
 * "_PageStatus"; each value, like the key, starts with an underscore.
 */
namespace ZalveZa.Constants
{
    /// <summary>
    /// 页面状态设置的几个值
    /// </summary>
    public class PageStatusType
    {
        /// <summary>
        /// PageStatus字段名
        /// </summary>
        public const string KeyName = "_PageStatus";

        /// <summary>
        /// Add, Edit and View are editing modes; the remaining values are record states.
        /// </summary>
        public const string Add = "_Add";

        public const string Edit = "_Edit";

        public const string View = "_View";

        public const string VersionDone = "_VersionDone";

        public const string Approved = "_Approved";

        public const string Completed = "_Completed";

        public const string Canceled = "_Canceled";
    }
}
