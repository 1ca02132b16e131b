/*
 * Designer setup for the SN code query form, with font scaling and a 393×318 size.
 */
namespace ZalveZa.SM.SNForm
{
    partial class SNCode_q
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SNCode_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EditSNCode";
            this.Size = new System.Drawing.Size(393, 318);
            this.ResumeLayout(false);
        }


    }
}
