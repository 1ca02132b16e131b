// Start-up hooks that the de-obfuscated constructors call first. Their bodies are not in any file; the
// calls do nothing that the files show, so these do nothing.
namespace Bootstrap
{
    internal static class Bootstrapper
    {
        internal static void Initialize() { }
    }

    internal static class ModuleInitializer
    {
        internal static void Initialize() { }
    }

    internal static class StartupGuard
    {
        internal static void NoOp() { }
    }

    internal static class BootstrapHelper
    {
        internal static void Initialize() { }
    }
}
