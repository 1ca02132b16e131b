// The lost piece of 058's AutoPanel: the obfuscated sw(this) its constructor calls in the place of its designer
// set-up, which nothing else calls: it runs the panel's InitializeComponent.
namespace ZalveZa.BD
{
    internal partial class AutoPanel
    {
        private static void sw(AutoPanel panel) { panel.InitializeComponent(); }
    }
}
