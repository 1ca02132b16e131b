/*
 * Read-only event data pairing a paging action type with a page index. The constructor stores both
 * values exactly as given, so any int, negatives included, reaches PageIndex unchanged.
 */
namespace ZalveZa.UIControl
{
    public class TSPagingEventArgs
    {
        private enTSPagingType pagingType;
        private int pageIndex;

        /// <summary>
        /// 動作類型
        /// </summary>
        public enTSPagingType PagingType
        {
            get { return this.pagingType; }
        }
        
        public int PageIndex
        {
            get { return this.pageIndex; }
        }

        public TSPagingEventArgs(enTSPagingType pagingType, int pageIndex)
        {
            this.pagingType = pagingType;
            this.pageIndex = pageIndex;
        }
    }
}
