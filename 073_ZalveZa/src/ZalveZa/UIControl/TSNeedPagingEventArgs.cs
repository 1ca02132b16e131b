/*
 * Carries the row index that paging should move to, read-only: the constructor stores it once and
 * ToRowIndex returns it unchanged.
 */
namespace ZalveZa.UIControl
{
    public class TSNeedPagingEventArgs
    {
        private int rowIndex;

        /// <summary>
        /// 需要翻頁至的RowIndex
        /// </summary>
        public int ToRowIndex
        {
            get { return this.rowIndex; }
        }

        public TSNeedPagingEventArgs(int toRowIndex)
        {
            this.rowIndex = toRowIndex;
        }
    }
}
