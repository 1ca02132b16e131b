/*
 * Carries one progress message string, set through the constructor, about the optimize process.
 */
namespace ZalveZa.PageCommon.NewOptimize
{
    /// <summary>
    /// 优化过程消息设置
    /// </summary>
    public class OptimizeProcessMessageArgs
    {
        public OptimizeProcessMessageArgs(string strMsg)
        {
            this.ProcessMsg = strMsg;
        }

        public string ProcessMsg;
    }
}
