// The exception types the WP controls catch in their event handlers (TSGlobalClass, in no file), written
// from their use: an exception the program raises itself is processed, any other is processed with a log
// line; both go to the client's error handler (WinFunction.DealWithError), as the other modules' handlers do.
using System;

namespace TSGlobalClass
{
    public class TSException : Exception
    {
        public void Process()
        {
            ZalveZa.Helper.WinFunction.DealWithError(this);
        }
    }

    public static class ExceptionProcess
    {
        public static void ProcessWithLog(Exception ex)
        {
            ZalveZa.Helper.WinFunction.DealWithError(ex);
        }
    }
}
