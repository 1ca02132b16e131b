/*
 * Holds two independent flags, one for the selected column and one for the selected cells. The
 * constructor seeds both flags, and any receiver may overwrite them through the public setters.
 */
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Presentation;

namespace ZalveZa.IAdapter
{
    /// <summary>
    /// 为DataGridView的ResultBathModifyStrip方法提供事件数据
    /// </summary>
    public class IAdapterResultBathModifyStripArgs
    {
        #region Propery

        private bool cellsHandled;
        public bool CellsHandled
        {
            get { return this.cellsHandled; }
            set { this.cellsHandled = value; }
        }

        private bool columnHandled;
        public bool ColumnHandled
        {
            get { return this.columnHandled; }
            set { this.columnHandled = value; }
        }

        #endregion

        #region Constructor

        /// <param name="_SelectedColumnHandled"></param>
        /// <param name="_SelectedCellsHandled"></param>
        public IAdapterResultBathModifyStripArgs(bool _SelectedColumnHandled, bool _SelectedCellsHandled)
        {
            // The constructor takes the column flag first and the cells flag second, the reverse
            // of the field declarations; both are bool, so swapped arguments still compile.
            this.columnHandled = _SelectedColumnHandled;
            this.cellsHandled = _SelectedCellsHandled;
        }

        #endregion
    }
}
