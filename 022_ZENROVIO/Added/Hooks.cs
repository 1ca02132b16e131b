// Construction hooks the IM business objects call first in their constructors; their bodies are in no
// file, so they do nothing here.
namespace Bootstrap
{
    internal static class Initializer
    {
        internal static void Warmup() { }
    }
}

namespace ZENROVIO.BLLIM
{
    internal static class BLLConfigCommon
    {
        internal static void InitializeFactoryGeneral(object instance) { }
    }
}
