using System.Windows.Forms;

namespace CYSAREX.Framework.Winform.Utils
{
    /// <summary>
    /// The control set-up hook ProduceStatusMain's constructor runs first: declared from that call; the files
    /// show nothing it sets up.
    /// </summary>
    internal static class UIHelper
    {
        internal static void InitializeControl(Control control) { }
    }
}
