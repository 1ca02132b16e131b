// The client's grid styles, written from the grid's calls (TSDataGridViewExt): its background, read-only
// column, alternating-row and header colours. The theme's own values are not in the repository; these use
// the system colours.
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.StyleResource
{
    public static class StyleHelper
    {
        public static Color GetGridBackgroundColor() { return SystemColors.Window; }

        public static Color GetReadOnlyColumnBackColor() { return SystemColors.Control; }

        public static DataGridViewCellStyle GetAlternatingRowsCellStyle()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = Color.FromArgb(245, 245, 245);
            return style;
        }

        public static DataGridViewCellStyle GetHeaderCellStyle()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = SystemColors.Control;
            style.ForeColor = SystemColors.ControlText;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            return style;
        }

        // Called by SM (068) TSHistoryPriceEditor on itself before it lays out; the theme's own values are not in the
        // repository, so the control keeps its system look.
        public static void InitialForm(System.Windows.Forms.Control control) { }
    }
}
