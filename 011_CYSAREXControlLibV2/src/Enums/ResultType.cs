/*
 * Load outcome: success, failure, or none.
 */
using System.Collections.Concurrent;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 加载的状态
    /// </summary>
    public enum ResultType
    {
        Success,
        Failed,
        None
    }
}
