/*
 * Holds a control with its row index, column index and width fraction, the same four values as the
 * panel's table rows.
 */
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.Layout
{
	internal class CellLayout
	{
		public object Control;
		public int RowIndex;
		public int ColumnIndex;
		public float WidthRate;

        public CellLayout(System.Windows.Forms.Control control, int rowIndex, int columnIndex, float widthRate)
		{
			this.Control = control;
			RowIndex = rowIndex;
			ColumnIndex = columnIndex;
			WidthRate = widthRate;
		}

	}
}
