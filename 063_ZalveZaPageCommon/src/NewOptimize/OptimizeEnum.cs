/*
 * Holds eOptimizeMode, the two optimize modes. Used_Priority is 0, so it is the default.
 */
using System.Runtime;

namespace ZalveZa.PageCommon.NewOptimize
{
    public class OptimizeEnum
    {
        public OptimizeEnum()
        {
        }

        /// <summary>
        /// 优化模式
        /// </summary>
        public enum eOptimizeMode
        {
            Used_Priority = 0,
            Work_Priority = 1
        }
    }
}
