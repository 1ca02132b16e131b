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

namespace ZalveZa.IM
{
    partial class FiscalPeriodOperation
    {
        private static void OnCreateUIStyle(System.Windows.Forms.Control page) { }
    }
}

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// The procedure codes FiscalPeriodOperation_Presentation calls by their procedure names: the server's
    /// fiscal-period codes whose inputs and outputs they match (current period 32113, period of a date 32101).
    /// </summary>
    internal static class enProc
    {
        internal const int usp_TSSYCommon_IM_FiscalPeriod_Query = 32113;
        internal const int usp_TSSYCommon_IM_LastFiscalPeriod_Query = 32101;
    }
}
