// The design-time dialog of 073's RtfTextEditor: edits a rich-text value (Value, as RTF) in a RichTextBox, with OK and Cancel.
using System.Windows.Forms;

namespace ZalveZa.UIControl.Design
{
    public class TSRichTextBoxRtfEditorForm : Form
    {
        private readonly RichTextBox editor = new RichTextBox();

        public TSRichTextBoxRtfEditorForm()
        {
            Text = "RTF";
            Width = 600;
            Height = 400;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            editor.Dock = DockStyle.Fill;
            Controls.Add(editor);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Value
        {
            get { return editor.Rtf; }
            set { editor.Rtf = value; }
        }
    }
}
