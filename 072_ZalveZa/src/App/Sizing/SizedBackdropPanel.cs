/*
 * A 29-by-29 control whose background is an image from its own resources, drawn at its natural
 * size from the top-left corner.
 */
namespace App.Sizing
{
    using Bootstrap;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class SizedBackdropPanel : Control
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SizedBackdropPanel()
        {
            // Bootstrapper.Initialize and PrepareSizedBackdrop both run before
            // InitializeComponent, so neither sees the background image.
            Bootstrapper.Initialize();
            PrepareSizedBackdrop(this);
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(SizedBackdropPanel));
            this.SuspendLayout();
            this.BackgroundImage = (Image)manager.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(0x1d, 0x1d);
            this.ResumeLayout(false);
        }
    }
}
