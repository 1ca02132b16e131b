using System.Diagnostics;

namespace UpdateCom.Helpers
{
    /// <summary>
    /// The updater's log: lines go to the trace listeners of the host process.
    /// </summary>
    internal static class LogHelper
    {
        internal static void WriteLog(string log)
        {
            Trace.WriteLine(log);
        }
    }
}
