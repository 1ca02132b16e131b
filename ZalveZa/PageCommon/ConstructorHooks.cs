// Obfuscator init calls that 063 classes make first thing in their constructors (t.aw.ixj() and the
// per-class hooks doc/hfv, renamed); their bodies are in no file, so they do nothing here.
namespace t
{
    internal static class aw
    {
        internal static void ixj() { }
    }
}

namespace c
{
    partial class z
    {
        private static void doc(z target) { }
    }
}

namespace q
{
    partial class ao
    {
        private static void hfv(ao target) { }
    }
}

namespace ZalveZa.PageCommon
{
    partial class frmExecuteProgress
    {
        // the form's style call before InitializeComponent (a lost piece); no style is shown in the files
        private static void ApplyFormStyle(System.Windows.Forms.Form form) { }
    }
}
