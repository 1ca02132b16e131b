// Construction hooks the part's classes call on themselves and no file declares; nothing in the files
// shows what they do beyond being called first.
namespace ZENROVIO.BLLSBBase.Factory
{
    public partial class AssemblyStart
    {
        private static void InitializeInstance(object instance) { }
    }
}

namespace ZENROVIO.BLLSBBase.AutoUpdate
{
    public partial class IniClass
    {
        private static void InitializeInstance(object instance) { }
    }
}
