/*
 * Carries a single NCodeItemID long to a handler; the constructor sets it, and no setter exists
 * afterwards.
 */
namespace ZalveZa.CM.Args
{
    public class TSCMNCodeItemArgs
    {
        private long _NCodeItemID;
        public long NCodeItemID
        {
            get { return _NCodeItemID; }
        }

        public TSCMNCodeItemArgs(long NCodeItemID)
        {
            this._NCodeItemID = NCodeItemID;
        }
    }
}
