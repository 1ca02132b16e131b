/*
 * Bundles, for one query request, the delegate that loads interface data, the QueryMethodParms
 * instance it works on and the fixed part of a waiting message. The constructor sets all three and
 * only getters follow, so a receiver can read them but not replace them.
 */
namespace ZalveZa.Presentation
{
    /// <summary>
    /// 受理随后用户界面查询请求抽象方法的处理程序执行后引发的事件.
    /// </summary>
    public class QueryInThreadEventArgs
    {
        private QueryMethodHandler queryMethod = null;
        /// <summary>
        /// 查询界面数据的方法.
        /// </summary>
        public QueryMethodHandler QueryMethod
        {
            get
            { return this.queryMethod; }
        }

        private QueryMethodParms parms = null;

      
        /// <summary>
        /// 当前用户界面查询请求的参数.
        /// </summary>
        public QueryMethodParms Parms
        {
            get
            { return this.parms; }
        }

        /// <summary>
        /// The constructor always overwrites this empty initializer, so a null argument leaves the
        /// property null, not empty.
        /// </summary>
        private string partlyMsg = "";
        /// <summary>
        /// "正在查询...,请稍等..."提示消息部分固定消息:"正在查询...,请稍等...".
        /// </summary>
        public string PartlyMsg
        {
            get
            { return this.partlyMsg; }
        }

        

        /// <summary>
        /// 初始化<see cref="QueryInThreadEventArgs"/>实例.
        /// </summary>
        /// <param name="queryMethod">查询界面数据的方法.</param>
        /// <param name="parms">当前用户界面查询请求的参数.</param>
        /// <param name="strPartlyMsg">"正在查询...,请稍等..."提示消息部分固定消息:"正在查询...,请稍等...".</param>
        public QueryInThreadEventArgs(QueryMethodHandler queryMethod, QueryMethodParms parms, string strPartlyMsg)
        {
            // All three values are stored as passed, with no null check.
            this.queryMethod = queryMethod;
            this.parms = parms;
            this.partlyMsg = strPartlyMsg;
        }
    }
}
