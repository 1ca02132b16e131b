// Start-up calls of the obfuscator's runtime that 067's forms make first in their constructors
// (PrepareForm(this)); the runtime is not part of the project, so they do nothing here.
namespace ZalveZa.SBBase
{
    public partial class frmPermissionListFilter
    {
        private static void PrepareForm(frmPermissionListFilter target) { }
    }
}

namespace ZalveZa.SBBase
{
    internal partial class BillDataProcessor
    {
        private static void at(BillDataProcessor target) { }
    }
}

namespace k
{
    // The obfuscator runtime's start-up call BillDataProcessor.InitializeRuntime makes.
    internal static class z
    {
        internal static void jtl() { }
    }
}
