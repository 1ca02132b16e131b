/*
 * Restart URL kinds, valued 0 to 3 by default, with Count last at 3.
 */
namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 重启Url类型
    /// </summary>
    public enum StartupUrl
    {
        None,
        FirstInstall,
        UpdateInstall,
        Count
    }
}
