// State of the connection to the server that the helpers read: RaiseSessionError is set when the server answers
// that the session is gone (WinFunction.DealWithError then asks the user to log in again).
namespace ZalveZa.Data
{
    public static class WSObject
    {
        public static bool RaiseSessionError;

        /// <summary>The pages that show a progress window during server calls subscribe here (the raising side is not in the repository).</summary>
        public static event System.EventHandler WSProcess;
    }
}
