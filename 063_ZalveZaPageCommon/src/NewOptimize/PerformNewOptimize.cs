/*
 * Offers the static StartOptimize entry point, which takes an OptimizeConfigNew and an
 * OptimizeDataNew together.
 */
using System.Runtime;

namespace ZalveZa.PageCommon.NewOptimize
{
    /// <summary>
    /// 优化器算法类
    /// </summary>
    public class PerformNewOptimize
    {
        #region 构造函数&方法
        public static void StartOptimize(OptimizeConfigNew optimizeConfig, OptimizeDataNew optimizeData)
        {
        }
        #endregion
    }
}
