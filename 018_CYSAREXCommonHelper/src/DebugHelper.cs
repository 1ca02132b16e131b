/*
 * WriteTime has an empty body, so calling it has no effect.
 */
namespace CYSAREX.Common.Helper
{
    public static class DebugHelper
    {
        public static void WriteTime(string descprition = "Now")
        {
        }
    }
}
