// The constructor of 073's TSColumnFilterSort_New (the column header's filter/sort popup) that PagedGridHelper
// calls; no piece of the class holds it. Built like ColumnFilterPopup's: controls first, then grid and column.
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public partial class TSColumnFilterSort_New
    {
        public TSColumnFilterSort_New(Form ownerForm, TSDataGridView dataGridView, TSDataGridViewTextBoxColumn column)
            : base(ownerForm)
        {
            this.InitializeControls();
            this.grid = dataGridView;
            this.filterColumn = column;
        }
    }
}
