/*
 * Lets before-save handlers flag an error by setting IsError, which starts false.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSBeforeSaveArgs
    {
        public bool IsError;
        public TSBeforeSaveArgs()
        {
            this.IsError = false;
        }
    }
}
