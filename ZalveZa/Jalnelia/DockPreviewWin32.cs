// The Win32 argument types of the dock preview window's user32 calls (072 Docking.Windows): the SetWindowPos
// flags it passes (values of the Windows API) and ShowWindow's command type; and the window's obfuscator
// start-up hook, which does nothing here (as ZalveZa/UIBase/StartupHooks.cs).
using System;

namespace Docking.Windows
{
    [Flags]
    internal enum WindowPosFlags : uint
    {
        SWP_NOACTIVATE = 0x0010,
        SWP_SHOWWINDOW = 0x0040
    }

    internal enum WindowShowCommand
    {
    }

    internal partial class DockPreviewForm
    {
        private static void PrepareForm(DockPreviewForm target) { }
    }
}
