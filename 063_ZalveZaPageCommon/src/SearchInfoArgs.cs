/*
 * Bundles a search request for passing from a search screen to the code that handles it. The
 * search text, search type and target grid are fixed when the object is built and only readable
 * afterwards. The result count can be written back by the receiver.
 */
namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 検索画面の引き渡し変数クラスです。
    /// </summary>
    public class SearchInfoArgs
    {
        string strSearchText;
        SearchType strSearchType;
        ZalveZa.Controls.TSDataGridViewExt grdMain;

        /// <summary>
        /// Left at zero by the constructor until something sets ResultCount.
        /// </summary>
        int intResultCount;

        /// <summary>
        /// 検索画面の引き渡し変数クラスのコンストラクタです。
        /// </summary>
        public SearchInfoArgs(string strSearchText, SearchType eSearchType, ZalveZa.Controls.TSDataGridViewExt grdMain)
        {
            this.strSearchText = strSearchText;
            this.strSearchType = eSearchType;
            // Stores the grid reference as passed, without a null check, so the receiver works on
            // the caller's own grid.
            this.grdMain = grdMain;
        }


        /// <summary>
        /// 検索条件
        /// </summary>
        public string SearchText
        {
            get { return this.strSearchText; }
        }

        /// <summary>
        /// 検索結果件数				
        /// </summary>
        public int ResultCount
        {
            get { return this.intResultCount; }
            // The only setter, which lets the handler report the number of matches back to the
            // caller holding this object.
            set { this.intResultCount = value; }
        }

        /// <summary>
        /// 検索条件種別				
        /// </summary>
        public SearchType EMSearchType
        {
            get { return this.strSearchType; }
        }

        /// <summary>
        /// グリッド				DataGridView
        /// </summary>
        public ZalveZa.Controls.TSDataGridViewExt GrdMain
        {
            get { return this.grdMain; }
        }
    }
}
