// Obfuscator hook the DALSMInvoiceDetail piece ZENROVIO.DALMSSQLTradingSM_standalone calls; its body is in
// no file, so it does nothing here.
namespace c
{
    internal static class h
    {
        internal static void mk() { }
    }
}

namespace ZENROVIO.DALFactory
{
    internal static class DALFactoryUtility
    {
        /// <summary>The licence check DALSMInvoiceDetail.GetParmTemplate asks for a feature code; no licence
        /// is had here, so it always refuses.</summary>
        internal static class LG
        {
            internal static bool g(string featureCode) { return false; }
        }
    }
}
