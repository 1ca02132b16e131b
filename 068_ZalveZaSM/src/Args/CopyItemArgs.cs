/*
 * Wraps a single item id that is set once by the constructor and is read-only afterwards.
 */
namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 复制部品时使用
    /// </summary>
    public class CopyItemArgs
    {
        /// <summary>
        /// NCodeItem表的GUID主健
        /// </summary>
        private long lNCodeItemID;
        /// <summary>
        /// NCodeItem表的GUID主健
        /// </summary>
        public long NCodeItemID
        {
            get { return lNCodeItemID; }
            
        }

        public CopyItemArgs(long NCodeItemID)
        {
            // The id is stored unchecked, so zero or negative values pass through.
            this.lNCodeItemID = NCodeItemID;
        }
    }
}
