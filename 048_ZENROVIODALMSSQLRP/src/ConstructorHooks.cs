// Obfuscator hooks the DAL classes of this part call in their constructors (static set-up calls and
// per-class hooks given the instance); their bodies are in no file, so they do nothing here.
namespace c
{
    internal static class h
    {
        internal static void dr() { }
    }
}

namespace ZENROVIO.DALMSSQLRP
{
    public partial class DALRPInvoiceDetail
    {
        private static void RegisterInstance(DALRPInvoiceDetail instance) { }
    }

    public partial class DALRPOtherPaymentHeader
    {
        private static void _CreateObject(DALRPOtherPaymentHeader instance) { }
    }
}
