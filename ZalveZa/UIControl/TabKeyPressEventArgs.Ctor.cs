// Constructor hook of TabKeyPressEventArgs that its constructor calls; its body is in no file.
namespace ZalveZa.UIControl
{
    public partial class TabKeyPressEventArgs
    {
        private static void dfu(TabKeyPressEventArgs args) { }
    }
}
