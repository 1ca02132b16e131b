/*
 * Detail bill screen for glass lines built on StockBillDetail_b. It overrides the adapter field
 * and child result types and the presentation edit and child query types, and it reuses
 * StockBillDetail_Button for its buttons. Its panels are 934 pixels wide.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.IM
{
    public class StockBillDetailGlass_b : StockBillDetail_b
    {
        private System.ComponentModel.IContainer components = null;

        public StockBillDetailGlass_b(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        protected override Type AdapterFieldType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.StockBillDetailGlass_Field);
            }
        }
        protected override Type PresentationEditType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.StockBillGlassDetail_Bill);
            }
        }
        /// <summary>
        /// Returns the glass result type whatever the event arguments hold.
        /// </summary>
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.IM.Adapter.StockBillDetailGlass_Result);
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
                return typeof(ZalveZa.IM.Presentation.StockBillDetailGlass_Query);
            }
        }
        /// <summary>
        /// Defers entirely to the base implementation.
        /// </summary>
        protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            return base.OnGetPresentationChild(e);
        }
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Sets the 934-wide layout while layout is suspended: the field area and middle label are
        /// 918 wide, 16 less than the page, and pnlPage starts at y 84, right under pnlTitle (40 +
        /// 44).
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMiddle
            // 
            this.lblMiddle.Size = new System.Drawing.Size(918, 5);
            // 
            // pnlFields
            // 
            this.pnlFields.Size = new System.Drawing.Size(918, 25);
            // 
            // pnlPage
            // 
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(934, 636);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(934, 44);
            // 
            // StockBillDetailGlass_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StockBillDetailGlass_b";
            this.Size = new System.Drawing.Size(934, 620);
            this.pnlPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
