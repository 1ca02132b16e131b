// Members with obfuscated names that this part's files call and no file declares, declared from their use
// with no behaviour the files do not show.
namespace q
{
    internal static class ap
    {
        /// <summary>The runtime hook the classes call first in their constructors.</summary>
        internal static void cnl() { }
    }
}

namespace ZENROVIO.BLLSBBase.Alarm
{
    public partial class DBInfo
    {
        private static void cjv(object instance) { }
    }

    /// <summary>The work-log call of TSAutoUpdate (ef.dFile(message)).</summary>
    internal static class ef
    {
        internal static void dFile(string message) { }
    }
}

namespace ZENROVIO.BLLSBBase
{
    internal partial class DBAccount
    {
        private static void cjo(object instance) { }
    }

    internal partial class BillCache
    {
        private static void ced(object instance) { }
    }
}

namespace ZENROVIO.BLLSBBase
{
    internal partial class BillInfoLoader
    {
        private static void chp(object instance) { }
    }
}

namespace i
{
    internal static class ag
    {
        /// <summary>The flag BillInfoLoader.Run checks first (it loads nothing while the flag is off); nothing in the files sets it.</summary>
        internal static bool cag;
    }
}
