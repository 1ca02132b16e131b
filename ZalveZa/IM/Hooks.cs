// Obfuscator init calls that 061 classes make in their constructors (t.bd.kvn() and the per-class hooks
// clv/kvj/kvo, renamed), and the style call its forms make before InitializeComponent; their bodies are in
// no file, so they do nothing here.
namespace t
{
    internal static class bd
    {
        internal static void kvn() { }
    }
}

namespace CYSAREX
{
    partial class DelegateBinder
    {
        private static void kvj(DelegateBinder target) { }
    }

    partial class RuntimeGuard
    {
        private static void kvo(RuntimeGuard target) { }
    }
}

namespace ZalveZa.IM.PMC
{
    partial class PMCData
    {
        private static void clv(PMCData target) { }
    }
}

namespace ZalveZa.IM
{
    partial class frmRightInTransit
    {
        private static void ApplyStyle(System.Windows.Forms.Form form) { }
    }
}
