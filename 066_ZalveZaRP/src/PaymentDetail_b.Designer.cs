namespace ZalveZa.RP
{
    partial class PaymentDetail_b
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(978, 40);
            // 
            // pnlFields
            // 
            this.pnlFields.Size = new System.Drawing.Size(962, 25);
            // 
            // pnlPage
            //
            this.pnlPage.Location = new System.Drawing.Point(0, 40+44);
            this.pnlPage.Size = new System.Drawing.Size(978, 547);
            // 
            // lblMiddle
            // 
            this.lblMiddle.Size = new System.Drawing.Size(962, 5);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(439, 12);

            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(978, 44);
            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(469, 0);
            // 
            // PaymentDetail_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PaymentDetail_b";
            this.Size = new System.Drawing.Size(978, 631);
            
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);

        }

        protected override System.Type PresentationEditType
        {
            get { return typeof(ZalveZa.RP.Presentation.PaymentDetail_Bill); }
        }

        protected override System.Type AdapterButtonType
        {
            get
            {
                return typeof(ZalveZa.RP.Adapter.PaymentDetail_Button);
            }
        }
        protected override System.Type AdapterFieldType
        {
            get
            {
                return typeof(ZalveZa.RP.Adapter.PaymentDetail_Field);
            }
        }

        protected override System.Type OnGetChildAdapterResultType(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.RP.Adapter.PaymentDetail_Result);
        }
    }
}
