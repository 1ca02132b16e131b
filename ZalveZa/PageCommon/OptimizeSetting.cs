using System.Windows.Forms;

namespace ZalveZa.PageCommon.MTOptimize
{
    /// <summary>
    /// The cutting settings panel of the optimisation forms (frmSDOptimize, frmMTOptimize), whose own files
    /// are lost: saw width, head/tail loss, the bar lengths to cut from, the fixed-length step, the measure
    /// range, and whether to cut fixed lengths and to use stock. Written from the properties the forms set
    /// and read; each is an editor on the panel.
    /// </summary>
    public class OptimizeSetting : UserControl
    {
        private readonly NumericUpDown numCuttingSew = Number();
        private readonly NumericUpDown numRejectLenght = Number();
        private readonly NumericUpDown numRegularRuler = Number();
        private readonly TextBox txtOptimizeRange = new TextBox();
        private readonly TextBox txtMeasureRange = new TextBox();
        private readonly CheckBox chkConsiderLenStep = new CheckBox { Text = "定尺优化", AutoSize = true };
        private readonly CheckBox chkConsiderStock = new CheckBox { Text = "考虑库存", AutoSize = true };

        public OptimizeSetting()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoSize = true };
            Add(table, "锯缝", numCuttingSew);
            Add(table, "头尾损耗", numRejectLenght);
            Add(table, "下料长度", txtOptimizeRange);
            Add(table, "定尺步长", numRegularRuler);
            Add(table, "量尺范围", txtMeasureRange);
            table.Controls.Add(chkConsiderLenStep);
            table.Controls.Add(chkConsiderStock);
            this.Controls.Add(table);
        }

        private static NumericUpDown Number()
        {
            return new NumericUpDown { Maximum = 100000 };
        }

        private static void Add(TableLayoutPanel table, string caption, Control editor)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(editor);
        }

        public int CuttingSew { get { return (int)numCuttingSew.Value; } set { numCuttingSew.Value = value; } }

        public int RejectLenght { get { return (int)numRejectLenght.Value; } set { numRejectLenght.Value = value; } }

        public int RegularRuler { get { return (int)numRegularRuler.Value; } set { numRegularRuler.Value = value; } }

        public string OptimizeRange { get { return txtOptimizeRange.Text; } set { txtOptimizeRange.Text = value; } }

        public string MeasureRange { get { return txtMeasureRange.Text; } set { txtMeasureRange.Text = value; } }

        public bool ConsiderLenStep { get { return chkConsiderLenStep.Checked; } set { chkConsiderLenStep.Checked = value; } }

        public bool ConsiderStock { get { return chkConsiderStock.Checked; } set { chkConsiderStock.Checked = value; } }
    }
}
