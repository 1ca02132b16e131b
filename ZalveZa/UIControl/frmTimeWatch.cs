// The timing window of 073 TimeWatch: the time stamps taken and the measured watches, each in a read-only grid.
// Written from its caller.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class frmTimeWatch : Form
    {
        public frmTimeWatch(DataTable dtStamps, DataTable dtWatches)
        {
            Text = "TimeWatch";
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(Grid(dtStamps));
            split.Panel2.Controls.Add(Grid(dtWatches));
            Controls.Add(split);
        }

        private static DataGridView Grid(DataTable table)
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                DataSource = table
            };
        }
    }
}
