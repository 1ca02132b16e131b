// The designer piece of frmShowProduceImageMax (the larger view of a produce picture), lost: the picture box its code fills, over the whole page.
namespace ZalveZa.WP.Controls.WPProduce
{
    partial class frmShowProduceImageMax
    {
        private System.Windows.Forms.PictureBox picProduceImageMax;

        private void InitializeComponent()
        {
            this.picProduceImageMax = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picProduceImageMax)).BeginInit();
            this.SuspendLayout();
            this.picProduceImageMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picProduceImageMax.Name = "picProduceImageMax";
            this.picProduceImageMax.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Controls.Add(this.picProduceImageMax);
            this.Name = "frmShowProduceImageMax";
            ((System.ComponentModel.ISupportInitialize)(this.picProduceImageMax)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
