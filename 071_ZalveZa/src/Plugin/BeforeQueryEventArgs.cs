/*
 * Query settings handed to a handler. The two criteria strings have setters, so a handler can
 * replace them. The target page index and the first-page and last-page flags are fixed at
 * construction.
 */
namespace ZalveZa.Plugin
{
    public class BeforeQueryEventArgs
    {
        private string fFieldsCriteria;
        private string fGridCriteria;
        private int fToPageIndex;
        private bool fToFirstPage;
        private bool fToLastPage;

        public string FieldsCriteria //固定条件
        {
            get
            {
                return fFieldsCriteria;
            }
            set
            {
                fFieldsCriteria = value;
            }
        }

        public string GridCriteria //其他查询条件
        {
            get
            {
                return fGridCriteria;
            }
            set
            {
                fGridCriteria = value;
            }
        }

        /// <summary>
        /// Read-only, so a handler can change what is queried but not which page is shown
        /// afterwards.
        /// </summary>
        public int ToPageIndex //刷新后要切换到的主表记录页码的Index
        {
            get
            {
                return fToPageIndex;
            }
        }

        public bool ToFirstPage //刷新后切换到第一页
        {
            get
            {
                return fToFirstPage;
            }
        }

        public bool ToLastPage //刷新后切换到最后一页
        {
            get
            {
                return fToLastPage;
            }
        }


        /// <summary>
        /// Stores every argument unchanged, with no range check on the index and no check between
        /// the two page flags.
        /// </summary>
        public BeforeQueryEventArgs(string strFieldsCriteria, string strGridCriteria, int iToPageIndex,
            bool bToFirstPage, bool bToLastPage)
        {
            fFieldsCriteria = strFieldsCriteria;
            fGridCriteria = strGridCriteria;
            fToPageIndex = iToPageIndex;
            fToFirstPage = bToFirstPage;
            fToLastPage = bToLastPage;
        }

    }
}
