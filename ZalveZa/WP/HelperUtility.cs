// The WP trace line its program-subject result grid writes at each grid step (HelperUtility.Log, its only use):
// the text goes to the trace listeners.
namespace ZalveZa.WP
{
    internal static class HelperUtility
    {
        internal static void Log(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
