// The rich-text editor under 073's TSRichTextBox: a RichTextBox with the caption label the editors of a field
// panel carry, placed left of the box in the same parent. Written from TSRichTextBox's use.
using System;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TSRichTextBoxBase : RichTextBox
    {
        private readonly Label captionLabel = new Label();

        public TSRichTextBoxBase()
        {
            captionLabel.AutoSize = true;
        }

        /// <summary>The caption shown beside the editor.</summary>
        protected Label CaptionLabel { get { return captionLabel; } }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (captionLabel.Parent != Parent)
            {
                if (captionLabel.Parent != null)
                    captionLabel.Parent.Controls.Remove(captionLabel);
                if (Parent != null)
                    Parent.Controls.Add(captionLabel);
            }
            PlaceCaption();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            PlaceCaption();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            captionLabel.Visible = Visible;
        }

        private void PlaceCaption()
        {
            captionLabel.Location = new System.Drawing.Point(Math.Max(0, Left - captionLabel.PreferredWidth - 4), Top + 3);
        }
    }
}
