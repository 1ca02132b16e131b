/*
 * A user control that hosts a TSSwitch set to a tab count of 2, keeps it pinned to the
 * bottom-right corner, and swaps its own background image when the switch reports a new selected
 * tab. The constructor builds the switch, subscribes to its tab-change event and to this control's
 * resize, and starts on the head image. Index 0 selects the head image and index 1 selects the
 * default image; any other index leaves the background unchanged.
 */
namespace ZENROVIOWin.Register
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class TSPanelSwitch : UserControl
    {
        private Image headImage;
        private Image defaultImage;
        private Image currentImage;
        private IContainer components;
        private TSSwitch tsSwitch;

        public TSPanelSwitch()
        {
            this.InitializeComponent();
            this.headImage = Properties.Resources.HeadMenuBack;
            this.defaultImage = Properties.Resources.DefaultBack;
            this.currentImage = this.headImage;
            // This subscription must come after InitializeComponent, because tsSwitch is only
            // created there and would still be null before it.
            this.tsSwitch.TSSelectTabIndexChanged += new TSSelectTabIndexHandler(this.OnSelectTabIndexChanged);
            base.SizeChanged += new EventHandler(this.OnPanelSizeChanged);
            this.BackgroundImage = this.headImage;
        }

        private void OnPanelSizeChanged(object e, EventArgs o)
        {
            // Anchors the switch to the bottom-right corner. For example, at the designer size of
            // 300x245 with the 49x26 switch, it moves to (251, 219).
            this.tsSwitch.Location = new Point(this.Width - this.tsSwitch.Width, base.Height - this.tsSwitch.Height);
        }

        private void OnSelectTabIndexChanged(object e, TSSelectTabIndexArgs o)
        {
            this.Invalidate();
            if (o.SelectIndex == 0)
            {
                this.currentImage = this.headImage;
                this.BackgroundImage = this.headImage;
            }
            else if (o.SelectIndex == 1)
            {
                this.currentImage = this.defaultImage;
                this.BackgroundImage = this.defaultImage;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(TSPanelSwitch));
            this.tsSwitch = new TSSwitch();
            base.SuspendLayout();
            this.tsSwitch.BackgroundImage = (Image) manager.GetObject("tsSwitch1.BackgroundImage");
            this.tsSwitch.Location = new Point(180, 216);
            this.tsSwitch.Name = "tsSwitch1";
            this.tsSwitch.Size = new Size(49, 26);
            this.tsSwitch.TabIndex = 0;
            this.tsSwitch.TSTabCount = 2;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tsSwitch);
            base.Name = "TSPanelSwitch";
            base.Size = new Size(300, 245);
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Event data passed to OnSelectTabIndexChanged, where only the SelectIndex values 0 and 1 are
    /// handled.
    /// </summary>
    public class TSSelectTabIndexArgs
    {
        public int SelectIndex;

        public TSSelectTabIndexArgs(int SelectIndex)
        {
            this.SelectIndex = SelectIndex;
        }
    }
}
