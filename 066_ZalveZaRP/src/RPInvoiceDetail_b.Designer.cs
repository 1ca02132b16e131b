using System;

namespace ZalveZa.RP
{
    using System.Drawing;
    partial class RPInvoiceDetail_b
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.pnlPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFields
            // 
            this.pnlFields.Size = new System.Drawing.Size(777, 25);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(793, 44);
            // 
            // pnlPage
            //
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(793, 539);
            // 
            // lblMiddle
            // 
            this.lblMiddle.Size = new System.Drawing.Size(777, 5);
            // 
            // RPInvoiceDetail_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RPInvoiceDetail_b";
            this.Size = new System.Drawing.Size(793, 623);

            this.pnlPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.RP.Adapter.RPInvoiceDetail_Field); }
        }
        protected override Type OnGetChildAdapterResultType(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.RP.Adapter.RPInvoiceDetail_Result);
        }
        protected override System.Type PresentationEditType
        {
            get { return typeof(ZalveZa.RP.Presentation.RPInvoiceDetail_Bill); }
        }

        protected override System.Type AdapterButtonType
        {
            get
            {
                return base.AdapterButtonType;
            }
        }
    }
}
