/*
 * Adds the target cell's column and row to the prompt result, which holds the selected row and
 * multi-select table. Both coordinates are fixed at construction.
 */
namespace ZalveZa.UIControl
{
    public class CellPromptReturnArgs : PromptReturnArgs 
    {
        private int m_ColumnIndex;
        private int m_RowIndex;

        /// <summary>
        /// The selected DataRow and the multi-select DataTable go to the base PromptReturnArgs.
        /// Only the cell coordinates are stored here.
        /// </summary>
        public CellPromptReturnArgs(int iColumnIndex, int iRowIndex, System.Data.DataRow selectedDataRow, System.Data.DataTable dtMultiSelect)
            : base(selectedDataRow, dtMultiSelect)
        {
            m_ColumnIndex = iColumnIndex;
            m_RowIndex = iRowIndex;
        }

        public int ColumnIndex
        {
            get { return m_ColumnIndex; }
        }

        public int RowIndex
        {
            get { return m_RowIndex; }
        }

        // Values a prompt provides for other columns of the row, and the row holding them (071 AdapterCriteriaGridBase).
        public System.Data.DataTable InputColumnsProvidedValue { get; set; }
        public System.Data.DataRow InputProvidedRow { get; set; }

        
    }
}
