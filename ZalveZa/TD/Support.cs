// Obfuscation leftovers that part 070 calls and nothing declares (a start-up hook called from constructors,
// and BuildBase's post-construction hooks evj/evn): declared from their use; the files show no behaviour
// for them, so they do nothing.
namespace Support
{
    internal static class StartupHelper
    {
        internal static void maj() { }
        internal static void InitializeDomain() { }
        internal static void Init() { }
    }
}

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildBase
    {
        static void evj(BuildBase item) { }

        internal partial class RefInfo
        {
            static void evn(RefInfo info) { }
        }
    }
}

// Post-construction hooks of the 3-D door builders (obfuscation leftovers, each called once from its class's
// constructor with the new instance, or with nothing); the files show no behaviour for them.
namespace App.DoorBuilding
{
    internal partial class FrameBuilder { static void ddz(FrameBuilder b) { } }
}

namespace DoorFanImport
{
    internal partial class CasementFanConverter { static void cmo(CasementFanConverter c) { } }
}

namespace DoorItemBuilders
{
    internal partial class DoorItemBuilder { static void cph(DoorItemBuilder b) { } }
}

namespace DoorItemExport
{
    internal partial class DoorLabelConverter { static void RegisterInstance(DoorLabelConverter c) { } }
}

namespace SlidingDoorDrawing
{
    internal partial class SlidingDoorImporter { static void dhh(SlidingDoorImporter i) { } }
}

namespace ZalveZa.TD
{
    public partial class ModelProcess { static void InitializeProcess(ModelProcess p) { } }
}

namespace DoorModeling
{
    // Called first from the constructor; nothing reads ColorValueList, so the files show no behaviour for it.
    partial class DoorFillerExporter { void SetColorValue() { } }
}

namespace ZalveZa.TD.BuildDesigner
{
    // Called first from the constructor with the form; the files show no behaviour for it.
    public partial class frmEditTopFace { static void ApplyFormSettings(frmEditTopFace form) { } }
}

namespace ZalveZa.TD
{
    // Called from the constructor after the start-up hook; the files show no behaviour for it.
    public partial class DxfControl { static void afd(DxfControl c) { } }
}
