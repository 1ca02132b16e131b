/*
 * Event argument carrying one query condition string, set in the constructor and exposed
 * read-only.
 */
namespace ZalveZa.PM.IEventArgs
{
    /// <summary>
    /// 查询条件
    /// </summary>
    public class QueryCirterialEventArgs
    {
        public QueryCirterialEventArgs(string strCirterial)
        {
            m_QueryCirterial = strCirterial;
        }
        private string m_QueryCirterial;
        /// <summary>
        /// 查询条件
        /// </summary>
        public string QueryCirterial { get { return m_QueryCirterial; } }
    }
}
