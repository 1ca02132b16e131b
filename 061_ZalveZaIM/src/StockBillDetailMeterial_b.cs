/*
 * Specializes the stock bill detail editor for material lines. It inherits StockBillDetail_b and
 * overrides the field, edit-presentation, child-presentation and child-result types, so the
 * inherited UIBill logic loads the material variants. The button type stays the same detail button
 * type the parent returns. The designer code only sizes and places panels inherited from the base
 * and sets this control's own size and scaling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.BaseControl;
using ZalveZa.UIControl;

namespace ZalveZa.IM
{
    public class StockBillDetailMeterial_b : StockBillDetail_b
    {
        public StockBillDetailMeterial_b(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockBillDetailMeterial_Field); }
        }

        protected override Type PresentationEditType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.StockBillMeterialDetail_Bill);
            }
        }

        /// <summary>
        /// The event args are ignored; every child result opens as the material result type.
        /// </summary>
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.IM.Adapter.StockBillDetailMeterial_Result);
        }

        /// <summary>
        /// Returns the same button type as the parent, so material and plain detail screens share
        /// their buttons.
        /// </summary>
        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockBillDetail_Button); }
        }


        #region UIEditBill Members

        protected override Type PresentationChildType
        {
            get
            {
                // Material query presentation used for the child list; OnGetPresentationChild
                // builds from this type.
                return typeof(ZalveZa.IM.Presentation.StockBillDetailMeterial_Query);
            }
        }

        /// <summary>
        /// Narrows the base result with an explicit cast, which throws InvalidCastException if the
        /// base returns an object that is not a PresentationQuery.
        /// </summary>
        protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            return (PresentationQuery)base.OnGetPresentationChild(e);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFields
            // 
            this.pnlFields.Size = new System.Drawing.Size(918, 25);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(934, 44);
            // 
            // pnlPage
            // 
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(934, 636);
            // 
            // lblMiddle
            // 
            this.lblMiddle.Size = new System.Drawing.Size(918, 5);
            // 
            // StockBillDetailMeterial_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StockBillDetailMeterial_b";
            this.Size = new System.Drawing.Size(934, 620);
            this.pnlPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
