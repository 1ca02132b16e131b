// WPFactorySeriesStructDetail_Result's lost designer piece: its InitializeComponent (nothing of it is known;
// the cell handlers the file holds are empty) and Detail, the detail rows GetDetail hands out: the grid's bound view.
using System.Data;

namespace ZalveZa.WP.Adapter
{
    partial class WPFactorySeriesStructDetail_Result
    {
        private void InitializeComponent()
        {
        }

        /// <summary>The detail rows the grid shows (its bound view; null before a query).</summary>
        private DataView Detail
        {
            get { return grdMain.DataSource; }
        }
    }
}
