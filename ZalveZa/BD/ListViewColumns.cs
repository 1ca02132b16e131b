// A column of 058's CustomerListView (lost with its other files): the caption, width and alignment the list's
// header takes, and the field of the rows that fills it. 068's ListViewColumns names them otherwise (Alignment, ColumnKey).
using System.Windows.Forms;

namespace ZalveZa.BD
{
    public class ListViewColumns
    {
        public string ColumnName { get; set; }
        public int Width { get; set; }
        public HorizontalAlignment TextAlign { get; set; }
        public string DataFieldName { get; set; }
    }
}
