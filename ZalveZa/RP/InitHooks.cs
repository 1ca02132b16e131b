// The construction hooks that RP's (066) factory and page router run first: declared from their calls; the
// files show nothing they set up.
namespace ZalveZa.RP.Factory
{
    public partial class AssemblyStart
    {
        private static void InitializeInstance(object instance) { }
    }
}

namespace PageRouting
{
    internal partial class PageRequestRouter
    {
        private static void InitializeInstance(object instance) { }
    }
}

namespace ZalveZa.RP.Controls
{
    public partial class RPPaymentManagerFilter
    {
        private static void PrepareControl(object control) { }
    }
}
