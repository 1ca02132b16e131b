using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.UIControl
{
    public partial class TSContextMenuStrip : ContextMenuStrip
    {
        public TSContextMenuStrip()
        {
            InitializeStrip(this);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            try
            {
                using (Graphics graphics = CreateGraphics())
                {
                    int maxWidth = 0;

                    int maxHeight = 0;

                    for (int i = 0; i < Items.Count; i++)
                    {
                        SizeF fsize = graphics.MeasureString(Items[i].Text, Font);

                        maxWidth = (int)fsize.Width > maxWidth ? (int)fsize.Width : maxWidth;

                        // Spacing of 3 is added for every visible entry only, so a hidden
                        // entry adds nothing to the height; e.g. two visible 22-high
                        // entries and one hidden give 25+25=50, plus 3 is 53.
                        maxHeight += Items[i].Visible ? Items[i].Height + 3 : 0;
                    }

                    this.AutoSize = false;

                    // AutoSize is switched off first so the strip keeps this size; width is widest
                    // label plus 60.
                    this.Size = new Size(maxWidth + 60, maxHeight + 3);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a measuring error, goes to the shared handler instead of
                // being thrown from the event.
                CommonFuntion.ShowError(this, ex);
            }
        }
    }
}
