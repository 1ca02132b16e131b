// The point value box TSSketch lays over its picture (the class is in no file): written from TSSketch's use,
// a text box that tells when Enter is pressed in it (focus goes to the next box) and when its text changes
// (TSSketch stores the value when it differs). TSSketch's designer piece is lost too: it adds nothing.
using System;
using System.Windows.Forms;

namespace ZalveZa.PageCommon
{
    internal class SketchTextBox : TextBox
    {
        public event EventHandler EnterPressed;
        public event EventHandler ValueChanged;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && EnterPressed != null)
                EnterPressed(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (ValueChanged != null)
                ValueChanged(this, e);
        }
    }

    partial class TSSketch
    {
        private void InitializeComponent() { }
    }
}
