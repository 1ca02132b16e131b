// The obfuscated type h.ab of 058's CustomerListView: its criteria panel apnlCriteria, placing the search box
// and button by row, column and spans (sn) as BD's AutoPanel.AddControl does; declared as that panel.
using System.Windows.Forms;

namespace h
{
    internal class ab : ZalveZa.BD.AutoPanel
    {
        public void sn(Control control, int row, int column, int columnSpan, int rowSpan)
        {
            AddControl(control, row, column, columnSpan, rowSpan);
        }
    }
}
