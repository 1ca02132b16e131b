// The report preparations' start-up call (069 calls Startup.ReportInitializer.Initialize / gpj before their work).
// Declared from that use: the files show no work done in it, so it does none.
namespace Startup
{
    internal static class ReportInitializer
    {
        internal static void Initialize()
        {
        }

        internal static void gpj()
        {
            Initialize();
        }
    }
}
