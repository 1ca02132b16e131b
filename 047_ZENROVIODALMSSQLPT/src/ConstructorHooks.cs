// Obfuscator hooks the DAL classes of this part call in their constructors (static set-up calls and
// per-class hooks given the instance); their bodies are in no file, so they do nothing here.
namespace ZENROVIO.DALMSSQLPT
{
    internal static class DALCacheHelper
    {
        internal static void LoadModel(object instance) { }
    }

    public partial class DALPTOuterFlowDetail
    {
        private static void setLMSDBProName(DALPTOuterFlowDetail instance) { }
    }
}
