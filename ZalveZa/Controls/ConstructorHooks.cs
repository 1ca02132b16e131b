// Constructor hooks that 072 control classes call first thing in their constructors (the obfuscator's init
// calls, renamed); their bodies are in no file, so they do nothing here.

namespace App.Views.Backgrounds
{
    partial class BackgroundPanel
    {
        private static void cwc(BackgroundPanel target) { }
    }
}

namespace App.Views.Images
{
    partial class ScalablePanel
    {
        private static void cwz(ScalablePanel target) { }
    }
}

namespace App.Views.Layouts
{
    partial class SizedPanel
    {
        private static void cxx(SizedPanel target) { }
    }
}

namespace App.Views.Sizing
{
    partial class ImagePanel
    {
        private static void cwn(ImagePanel target) { }
    }
}

namespace App.Views.Themes
{
    partial class ThemedPanel
    {
        private static void cxl(ThemedPanel target) { }
    }
}

namespace App.Imaging
{
    partial class FillImageControl
    {
        private static void PrepareControl(FillImageControl target) { }
    }
}

namespace App.Scaling
{
    partial class ScaledBackdropPanel
    {
        private static void PrepareScaledBackdrop(ScaledBackdropPanel target) { }
    }
}

namespace App.Sizing
{
    partial class SizedBackdropPanel
    {
        private static void PrepareSizedBackdrop(SizedBackdropPanel target) { }
    }
}

namespace Docking.Panels
{
    partial class DoubleBufferedPanel
    {
        private static void ApplyPanelDefaults(DoubleBufferedPanel target) { }
    }
}

namespace ZalveZa.Controls
{
    partial class TSTailTextBox
    {
        private static void PrepareHost(TSTailTextBox target) { }
    }
}

namespace App.Backdrops
{
    partial class ImageBackdropPanel
    {
        private static void PrepareBackdrop(ImageBackdropPanel target) { }
    }
}

namespace Controls
{
    partial class TabHeader
    {
        private static void Register(TabHeader target) { }
    }
}

namespace ZalveZa.Controls
{
    partial class TSImageButtonNew
    {
        private static void fuq(TSImageButtonNew target) { }
    }
}

namespace App.Panels
{
    partial class CollectionHostPanel
    {
        /// <summary>The designer piece of the panel is lost; it holds no child controls of its own.</summary>
        private void InitializeComponent() { }
    }
}
