// State of the connection to the server that the helpers read: RaiseSessionError is set when the server answers
// that the session is gone (WinFunction.DealWithError then asks the user to log in again).
namespace ZalveZa.Data
{
    public static class WSObject
    {
        public static bool RaiseSessionError;
    }
}
