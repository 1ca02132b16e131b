// The tip window the grid (073 TSDataGridView) shows under a cell with the cell's full text. Written from its callers.
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace Prompts
{
    public class BalloonTip : Form, ITSPromptForm
    {
        private readonly Label label = new Label();

        public BalloonTip(Control owner, string text)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            BackColor = SystemColors.Info;
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(4);
            Controls.Add(label);
            Size = new Size(owner == null ? 200 : System.Math.Max(owner.Width, 120), 60);
            TipText = text;
        }

        protected override bool ShowWithoutActivation { get { return true; } }

        public event PromptReturnEventHandler PromptReturn;

        public Point PromptCellAddress { get; set; }

        public string TipText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }
    }
}
