/*
 * Carries one query request: two criteria strings, which a handler may rewrite through their
 * setters, and a paging target. The target is given either as a page index or as jump-to-first and
 * jump-to-last flags.
 */
namespace ZalveZa.Presentation
{
    public class PerformQueryEventArgs
    {
        private string _strFieldsCriteria;
        private string _strGridCriteria;
        private int _iToPageIndex;
        private bool _bToFirstPage;
        private bool _bToLastPage;

        /// <summary>
        /// The paging values are read-only and never cross-checked, so both flags may be true at
        /// once and the index is kept even when a flag is set; which one wins is left to the code
        /// that reads them.
        /// </summary>
        public PerformQueryEventArgs(string strFieldsCriteria, string strGridCriteria, int iToPageIndex, bool bToFirstPage, bool bToLastPage)
        {
            this._iToPageIndex = iToPageIndex;
            this._bToLastPage = bToLastPage;
            this._bToFirstPage = bToFirstPage;
            this._strFieldsCriteria = strFieldsCriteria;
            this._strGridCriteria = strGridCriteria;
        }

        public string FieldsCriteria
        {
            get
            {
                return this._strFieldsCriteria;
            }
            set
            {
                this._strFieldsCriteria = value;
            }
        }

        public string GridCriteria
        {
            get
            {
                return this._strGridCriteria;
            }
            set
            {
                this._strGridCriteria = value;
            }
        }

        public int ToPageIndex
        {
            get
            {
                return this._iToPageIndex;
            }
        }

        public bool ToFirstPage
        {
            get
            {
                return this._bToFirstPage;
            }
        }

        public bool ToLastPage
        {
            get
            {
                return this._bToLastPage;
            }
        }
    }
}
