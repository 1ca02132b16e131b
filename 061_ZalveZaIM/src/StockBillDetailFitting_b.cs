/*
 * Detail bill screen for fitting lines built on StockBillDetail_b. Through overrides it supplies
 * its adapter field, button and child result types, and its presentation edit and child query
 * types. Base construction with the page parameters finishes before InitializeComponent resizes
 * the inherited panels.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;



namespace ZalveZa.IM
{
    public class StockBillDetailFitting_b : StockBillDetail_b
    {
        private System.ComponentModel.IContainer components = null;

        public StockBillDetailFitting_b(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        protected override System.Type AdapterFieldType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.StockBillDetailFitting_Field);
            }
        }
        protected override System.Type PresentationEditType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.StockBillFittingDetail_Bill);
            }
        }
        /// <summary>
        /// Always returns the same result type, whatever the event arguments hold.
        /// </summary>
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.IM.Adapter.StockBillDetailFitting_Result);
        }
        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.StockBillDetail_Button);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override Type PresentationChildType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.StockBillDetailFitting_Query);
            }
        }
        protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            return base.OnGetPresentationChild(e);
        }
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Resizes inherited panels while layout is suspended, then resumes with false so that no
        /// layout pass is forced; pnlPage begins at y 84 because pnlTitle starts at 40 and is 44
        /// high.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMiddle
            // 
            this.lblMiddle.Size = new System.Drawing.Size(784, 5);
            // 
            // pnlFields
            // 
            this.pnlFields.Size = new System.Drawing.Size(784, 25);
            // 
            // pnlPage
            // 
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(800, 636);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(800, 44);
            // 
            // StockBillDetailFitting_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StockBillDetailFitting_b";
            this.Size = new System.Drawing.Size(800, 620);
            this.pnlPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
