// Obfuscator hooks the DAL classes of this part call in their constructors (static set-up calls and
// per-class hooks given the instance); their bodies are in no file, so they do nothing here.
namespace c
{
    internal static class h
    {
        internal static void qg() { }
    }
}

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMAdjustPriceBOMDoorDetail
    {
        private static void ae(DALMMAdjustPriceBOMDoorDetail instance) { }
    }

    public partial class DALMMAdjustPriceBillParm
    {
        private static void x(DALMMAdjustPriceBillParm instance) { }
    }

    public partial class DALMMBOMDoorSNFormula
    {
        private void InitPartialData() { }
        private static void AfterInitialize(DALMMBOMDoorSNFormula instance) { }
    }

    public partial class DALMMBOMHeaderAndPram
    {
        private void OnCreated() { }
    }
}
