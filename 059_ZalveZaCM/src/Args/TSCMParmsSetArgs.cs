/*
 * Carries a single NCodeItemID long to a handler; the constructor sets it, and it stays read-only
 * afterwards.
 */
namespace ZalveZa.CM.Args
{
    public class TSCMParmsSetArgs
    {
        private long _NCodeItemID;
        public long NCodeItemID
        {
            get { return _NCodeItemID; }
        }

        public TSCMParmsSetArgs(long lNCodeItemID)
        {
            this._NCodeItemID = lNCodeItemID;
        }
    }
}
