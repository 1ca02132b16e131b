// The construction hooks that 056's constructors run first (InitializeBase/InitializeInstance): declared from
// their calls; the files show nothing they set up.
namespace Rendering
{
    internal partial class EllipseRenderer
    {
        internal static void InitializeBase(object instance) { }
    }
}

namespace ZalveZa.AM.FollowBill
{
    public partial class FieldObject
    {
        private static void InitializeBase(object instance) { }
    }

    public partial class InvoiceHeaderField
    {
        private static void InitializeBase(object instance) { }
    }

    public partial class DetailStatusMain
    {
        private static void InitializeInstance(object instance) { }
    }
}

// A namespace 056's current-account button adapters import without using any of its types.
namespace CYSAREX.Framework.Adapter.PublicDefine { }
