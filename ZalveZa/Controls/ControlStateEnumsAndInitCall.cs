// Short-named members the 071 controls use and no file declares (the obfuscator's names), declared from their use.
using ZalveZa.UIControl;

namespace ZalveZa.Controls
{
    internal partial class MandatoryEditor : TSEditor
    {
        /// <summary>
        /// The editor's mandatory state: NONE paints the caption black, SHOW_ALWAYS blue, REQUIRED red.
        /// </summary>
        internal static class i
        {
            internal enum al
            {
                NONE,
                SHOW_ALWAYS,
                REQUIRED
            }
        }
    }

    public partial class SMParamDetail_d
    {
        /// <summary>
        /// Whether the page saves a new parameter (append, until the save returns its id) or an existing one.
        /// </summary>
        private enum ap
        {
            append,
            edit
        }
    }

    public partial class frmGridFind
    {
        /// <summary>
        /// The obfuscator's init call the constructor makes first; its body is in no file.
        /// </summary>
        private static void gvu(frmGridFind target) { }
    }
}
