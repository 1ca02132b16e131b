/*
 * Carries one integer progress value, ReadPercent, which starts at zero.
 */
namespace ZalveZa.PageCommon.HelperCenter
{
    public class FileBlockStreamReaderEventArgs
    {
        public int ReadPercent = 0;
    }
}
