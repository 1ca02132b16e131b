// Run-time switches of the client framework: IsDebug makes developer errors (WinFunction.DevErrorPrompt) ask
// whether to go on. Off unless the host sets it.
namespace TSFramework.Common
{
    public static class Var
    {
        public static bool IsDebug;
    }
}
