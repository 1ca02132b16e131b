/*
 * Internal keys, one per message kind, from success, fatal and error through ask, warning and
 * info.
 */
using System.Security.Policy;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 通知级别
    /// </summary>
    internal enum GeometryKey
    {
        SuccessGeometry,

        FatalGeometry,

        ErrorGeometry,

        AskGeometry,

        WarningGeometry,
  
        InfoGeometry,
    }
}
