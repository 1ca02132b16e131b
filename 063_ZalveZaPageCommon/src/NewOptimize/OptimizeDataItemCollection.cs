/*
 * A plain list of OptimizeDataItem, used as the value type of every OptimizeDataNew dictionary.
 */
using System.Collections.Generic;

namespace ZalveZa.PageCommon.NewOptimize
{
    /// <summary>
    /// 实体列表类
    /// </summary>
    public class OptimizeDataItemCollection : List<OptimizeDataItem>
    {
        public OptimizeDataItemCollection()
        {
        }
    }
}
