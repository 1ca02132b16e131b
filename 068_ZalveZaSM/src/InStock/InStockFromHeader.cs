/*
 * Designer layout for the inbound-stock header query form: fits the title and button panels to its
 * 960-pixel width, and disposes designer components.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.Helper;

namespace ZalveZa.SM.InStock
{
    public partial class InStockFromHeader : UIQueryPerm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pnlTitle.Size = new System.Drawing.Size(960, 44);
            this.pnlButton.Size = new System.Drawing.Size(960, 40);
            // 
            // InStockFromHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InStockFromHeader";
            this.Size = new System.Drawing.Size(960, 404);
            this.ResumeLayout(false);
        }
    }
}
