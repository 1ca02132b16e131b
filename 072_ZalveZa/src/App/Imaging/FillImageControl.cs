/*
 * A 42-by-42 control with its corners cut off and a yellow backdrop, showing a resource image
 * centred on it. The constructor builds the child picture box, clips the control to an octagon,
 * then recentres the picture. The accessors read or change that child.
 */
namespace App.Imaging
{
    using Bootstrap;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class FillImageControl : Control
    {
        private bool _fillImageVisible;
        private PictureBox _fillImage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FillImageControl()
        {
            Bootstrapper.Initialize();
            PrepareControl(this);
            this.InitializeComponent();
            // The four segments join into one closed figure: an octagon over 0..41 with 6-pixel
            // diagonal corner cuts. Disposing the path afterwards is fine because the Region holds
            // its own copy of the shape.
            GraphicsPath path = new GraphicsPath();
            try
            {
                path.AddLine(0, 6, 6, 0);
                path.AddLine(0x23, 0, 0x29, 6);
                path.AddLine(0x29, 0x23, 0x23, 0x29);
                path.AddLine(6, 0x29, 0, 0x23);
                Region region = new Region(path);
                this.Region = region;
            }
            finally
            {
                if (path != null)
                {
                    path.Dispose();
                }
            }
            // AutoSize resizes the picture box to its image, so it is centred again here. For a
            // 24-pixel image, (42 - 24) / 2 = 9, which matches the designer location. An odd
            // difference rounds down.
            this._fillImage.Left = (base.Width - this._fillImage.Width) / 2;
            this._fillImage.Top = (base.Height - this._fillImage.Height) / 2;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public bool GetVisible()
        {
            // Returns the stored flag, not PictureBox.Visible, which also reads false while a
            // parent is hidden.
            return this._fillImageVisible;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetVisible(bool A_1)
        {
            this._fillImageVisible = A_1;
            this._fillImage.Visible = A_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public Size GetSize()
        {
            return this._fillImage.Size;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public Rectangle GetBounds()
        {
            return this._fillImage.Bounds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FillImageControl));
            this._fillImage = new PictureBox();
            ((ISupportInitialize)this._fillImage).BeginInit();
            this.SuspendLayout();
            this._fillImage.Image = (Image)manager.GetObject("_fillImage.Image");
            this._fillImage.Location = new Point(9, 9);
            this._fillImage.Name = "_fillImage";
            this._fillImage.Size = new Size(0x18, 0x18);
            this._fillImage.SizeMode = PictureBoxSizeMode.AutoSize;
            this._fillImage.TabIndex = 0;
            this._fillImage.TabStop = false;
            this.BackColor = Color.FromArgb(0xff, 0xff, 0);
            this.BackgroundImage = (Image)manager.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(0x2a, 0x2a);
            this.Controls.Add(this._fillImage);
            ((ISupportInitialize)this._fillImage).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
