/*
 * Describes one list-view column: a key fixed at construction, plus a name, width and alignment
 * that start as empty, 60 and left and can be changed later.
 */
using System.Windows.Forms;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public class ListViewColumns
    {
        private string _ColumnKey;
        private string _ColumnName;
        private int _Width;
        private HorizontalAlignment _alignment;

        /// <summary>
        /// The key has no setter, so it never changes after construction; all four properties are
        /// internal, so only this assembly can read them.
        /// </summary>
        internal string ColumnKey
        {
            get { return _ColumnKey; }
        } 
        internal string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }
        internal int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        internal HorizontalAlignment Alignment
        {
            get { return _alignment; }
            set { _alignment = value; }
        }

        public ListViewColumns(string strKey)
        {
            _ColumnKey = strKey;
            _ColumnName = "";
            _Width = 60;
            _alignment = HorizontalAlignment.Left;
        }
    }
}
