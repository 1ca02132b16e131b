/*
 * Carries a cell's column index, row index and a source DataRow to an event handler. All three are
 * fixed at construction and read-only, and the handler answers through the writable IsCancel and
 * ContinueOnNextRow flags.
 */
using System.Data;

namespace ZalveZa.Controls
{
    public class CellCopyDataFromExcelArgs
    {
        int columnIndex, rowIndex;
        bool isCancel;
        DataRow sourceRow;
        public CellCopyDataFromExcelArgs(int ColumnIndex, int RowIndex, DataRow _drNCodeSource)
        {
            columnIndex = ColumnIndex;
            rowIndex = RowIndex;
            sourceRow = _drNCodeSource;
        }

        public DataRow drNCodeSource
        {
            get
            {
                return sourceRow;
            }
        }

        public int ColumnIndex
        {
            get
            {
                return columnIndex;
            }
        }

        public int RowIndex
        {
            get
            {
                return rowIndex;
            }
        }

        /// <summary>
        /// Starts false and changes only when a handler sets it.
        /// </summary>
        public bool IsCancel
        {
            get { return isCancel; }
            set { isCancel = value; }
        }

        /// <summary>
        /// A handler sets this to have the pasted value go on into the next row as well.
        /// </summary>
        public bool ContinueOnNextRow { get; set; }
    }
}
