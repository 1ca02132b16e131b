/*
 * Describes one group control to be created and where it sits in a row-and-column layout: its
 * name, its index, its column and row position, and how many columns and rows it spans. It is
 * passed to a CreateGroupControlMethod handler, and every value is fixed at construction and
 * read-only.
 */
namespace ZalveZa.Presentation
{
    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void CreateGroupControlMethod(CreateGroupControlEventArgs e);

    public class CreateGroupControlEventArgs
    {
        private string _strGroupName;
        private int _iGroupIndex;
        private int _iColumn;
        private int _iRow;
        private int _iColumnSpan;
        private int _iRowSpan;

        /// <summary>
        /// No range checks are made, so zero or negative positions and spans are stored as given
        /// and the handler that places the control must cope with them.
        /// </summary>
        public CreateGroupControlEventArgs(string groupName, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            this._strGroupName = groupName;
            this._iGroupIndex = groupIndex;
            this._iColumn = column;
            this._iRow = row;
            this._iColumnSpan = columnSpan;
            this._iRowSpan = rowSpan;
        }

        public string GroupName
        {
            get
            {
                return this._strGroupName;
            }
        }

        public int GroupIndex
        {
            get
            {
                return this._iGroupIndex;
            }
        }

        public int Column
        {
            get
            {
                return this._iColumn;
            }
        }

        public int Row
        {
            get
            {
                return this._iRow;
            }
        }

        public int ColumnSpan
        {
            get
            {
                return this._iColumnSpan;
            }
        }

        public int RowSpan
        {
            get
            {
                return this._iRowSpan;
            }
        }
    }
}
