/*
 * A bill form built on UIBillPerm that hands its base the field, button and bill presentation
 * types and picks the child-grid adapter by business object ID. For ID 10268, each open builds a
 * new SMInvoiceReceiveDetailSourceDetail_Result on grdChild, and the child query gets a dev config
 * menu when Settings.AllowDevConfig is set. Any other ID reuses one cached SMInvoiceRefund_Result
 * with ReceiveType 9. The constructor applies a fixed designer layout and turns off automatic
 * dialog sizing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase ;
using ZalveZa.AppConfig ;


namespace ZalveZa.SM
{
    public partial class SMInvoiceRefund_b : UIBillPerm
    {
        #region 生成的代码
        protected override System.Type AdapterFieldType { get  { return typeof(ZalveZa.SM.Adapter.SMInvoiceRefund_Field); } }
        protected override Type PresentationEditType { get { return typeof(ZalveZa.SM.Presentation.SMInvoiceRefund_Bill); } }
        protected override System.Type AdapterButtonType { get { return typeof(ZalveZa.SM.Adapter.SMInvoiceRefund_Button); } }
        #endregion

        #region Child

        /// <summary>
        /// Created on the first child open whose ID is not 10268 and reused after that, so
        /// ReceiveType is set only once.
        /// </summary>
        private ZalveZa.SM.Adapter.SMInvoiceRefund_Result _child;

        /// <summary>
        /// Uses the same ID test as OnGetChildAdapterResult, so the reported type matches the
        /// instance built there for that ID.
        /// </summary>
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            if (e.BizObjID == 10268)
            {
                return typeof(SMInvoiceReceiveDetailSourceDetail_Result);
            }
            return typeof(ZalveZa.SM.Adapter.SMInvoiceRefund_Result);
        }
        /// <summary>
        /// 创建子级查询
        /// </summary> 
        protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            PresentationQuery result;

            // Both branches build the query through the base class, and only ID 10268 may add the
            // dev config menu.
            if (e.BizObjID != 10268)
            {
                result = (PresentationQuery)base.OnGetPresentationChild(e);
            }
            else
            {
                result = (PresentationQuery)base.OnGetPresentationChild(e);
                if (Settings.AllowDevConfig)
                {
                    result.CreateDevConfigMenu(new System.Windows.Forms.Control[] { grdChild });
                }
            }
            return result;
        }


        /// <summary>
        /// 创建适配器结果
        /// </summary> 
        protected override IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e)
        {
            if (e.BizObjID == 10268)
            {
                return new SMInvoiceReceiveDetailSourceDetail_Result(grdChild); //实际收款单
            }
            // Lazy creation keeps one instance for every non-10268 open.
            if (_child == null)
            {
                _child = new ZalveZa.SM.Adapter.SMInvoiceRefund_Result(grdChild); //发票
                _child.ReceiveType = 9;
            }
            return _child;
        }
        #endregion
 
        #region 窗体代码

        private System.ComponentModel.IContainer components = null;

        public SMInvoiceRefund_b()
        {
            InitializeComponent();
            // Runs after InitializeComponent has applied the 900 by 507 layout.
            this.DialogSizeAuto = false;
        }
        /// <summary>
        /// 释放资源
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
        /// The panels stack vertically: buttons take 0–40, the title 40–84, and the page starts at
        /// 84 with a height of 423, which ends at the form height of 507.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            this.pnlButton.Size = new Size(900, 40);
            this.pnlFields.Size = new Size(884, 25);
            this.pnlTitle.Location = new Point(0, 40);
            this.pnlTitle.Size = new Size(900, 44);
            this.lblTitle.Location = new Point(400, 12);
            this.pnlPage.Location = new Point(0, 84);
            this.pnlPage.Size = new Size(900, 423);
            this.lblMiddle.Size = new Size(884, 5);
            this.picStatus.Location = new Point(430, 0);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SMInvoiceRefund_b";
            this.Size = new Size(900, 507);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
