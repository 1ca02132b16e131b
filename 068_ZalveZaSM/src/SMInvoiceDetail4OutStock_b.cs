/*
 * Sets up a bill screen whose base class builds its parts from the types returned here. A field
 * adapter and a bill presentation serve the main record, and a query presentation with a result
 * adapter bound to the child grid serves the detail rows. Dispose releases the designer container,
 * and InitializeComponent sizes and places the inherited panels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;


namespace ZalveZa.SM
{
    public partial class SMInvoiceDetail4OutStock_b : ZalveZa.UIBase.UIBill
    {
        # region 重载生成对象

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceDetail4OutStock_Field); }
        }

        protected override Type PresentationEditType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceDetail4OutStock_Bill); }
        }

        protected override ZalveZa.IAdapter.IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e)
        {
            // Only the child grid is passed to the result adapter, so the child query's results
            // are shown in grdChild.
            return new ZalveZa.SM.Adapter.SMInvoiceDetail4OutStock_Result(this.grdChild);
        }

        protected override Type PresentationChildType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceDetail4OutStock_Query); }
        }

        #endregion Adapter and Presentation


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

        #region Windows Form Designer generated code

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
            this.pnlButton.Size = new System.Drawing.Size(901, 40);

            // 
            // pnlFields
            // 
            this.pnlFields.Size = new System.Drawing.Size(885, 25);

            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(901, 44);

            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(400, 12);

            // 
            // pnlPage
            // 
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(901, 602);

            // 
            // lblMiddle
            //
            this.lblMiddle.Size = new System.Drawing.Size(885, 5);

            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(430, 0);

            // 
            // SMInvoiceDetail4OutStock_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SMInvoiceDetail4OutStock_b";
            this.Size = new System.Drawing.Size(901, 686);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
