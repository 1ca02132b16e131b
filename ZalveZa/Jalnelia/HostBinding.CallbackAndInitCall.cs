// The callback the docking pieces hand around (DockContainer's collapse/expand of a strip item, HostBinding's
// host), and HostBinding's obfuscator start-up hook, which does nothing here (as ZalveZa/UIBase/StartupHooks.cs).
namespace Callbacks
{
    internal delegate void VoidCallback();
}

namespace Hosting
{
    internal partial class HostBinding
    {
        private static void Register(HostBinding target) { }
    }
}
