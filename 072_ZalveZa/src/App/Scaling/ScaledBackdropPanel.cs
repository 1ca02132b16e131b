/*
 * A 29-by-29 control whose background is an image from its own resources, drawn at its natural
 * size from the top-left corner.
 */
namespace App.Scaling
{
    using Bootstrap;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class ScaledBackdropPanel : Control
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScaledBackdropPanel()
        {
            // Bootstrapper.Initialize and PrepareScaledBackdrop both run before
            // InitializeComponent, so neither sees the background image.
            Bootstrapper.Initialize();
            PrepareScaledBackdrop(this);
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ScaledBackdropPanel));
            this.SuspendLayout();
            this.BackgroundImage = (Image)manager.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(0x1d, 0x1d);
            this.ResumeLayout(false);
        }
    }
}
