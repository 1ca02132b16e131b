// Start-up calls of the obfuscator's runtime that 071's classes make (q.bc.lke(), and per-class init hooks); the
// runtime is not part of the project, so they do nothing here.
namespace q
{
    internal static class bc
    {
        internal static void lke() { }
    }
}

namespace bc
{
    internal static class bc
    {
        internal static void lke() { }
    }
}

namespace ZalveZa.UIBase
{
    public partial class frmProcess
    {
        private static void vn(frmProcess target) { }
    }

    internal partial class ViewScriptBuilder
    {
        private static void etu(ViewScriptBuilder target) { }
    }

    internal partial class CommonCodeBehindGlobalVariablese
    {
        private static void grz(CommonCodeBehindGlobalVariablese target) { }
    }
}

namespace ZalveZa.Controls
{
    public partial class ControlRectangle
    {
        private static void gsb(ControlRectangle target) { }
    }

}

namespace ZalveZa.Plugin
{
    public partial class GetMultiInputLogMoreInfoEventArgs
    {
        private static void fvd(GetMultiInputLogMoreInfoEventArgs target) { }
    }
}
