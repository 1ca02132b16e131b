// Obfuscation leftovers that part 070 calls and nothing declares (a start-up hook called from constructors,
// and BuildBase's post-construction hooks evj/evn): declared from their use; the files show no behaviour
// for them, so they do nothing.
namespace Support
{
    internal static class StartupHelper
    {
        internal static void maj() { }
        internal static void InitializeDomain() { }
        internal static void Init() { }
    }
}

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildBase
    {
        static void evj(BuildBase item) { }

        internal partial class RefInfo
        {
            static void evn(RefInfo info) { }
        }
    }
}
