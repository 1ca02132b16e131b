// Lost pieces of 015: the counter that ZalveZa.Report's column-grouping, corner and connection classes bump
// (EgScreen.TracingTrackingStatistics.Increase()), and the namespaces that 015 files import without using
// any of their types (Efc, ZalveZa.Report.Query, CYSAREX.CoolCode).
namespace ZalveZa.Report
{
    internal static class EgScreen
    {
        internal static class TracingTrackingStatistics
        {
            private static int count;
            public static int Count { get { return count; } }
            public static void Increase() { System.Threading.Interlocked.Increment(ref count); }
        }
    }
    namespace Query { }
}
namespace Efc { }
namespace CYSAREX.CoolCode { }
