// SM page 30024, the advance receipt bill (SMInvoiceReceiveAdvance_b), which the page factory names and no file held:
// written from its built siblings (SMInvoiceReceiveAmount_b 30009, SMInvoiceRefund_b 30044) in their pattern. The base
// bill creates its presentation and adapters by reflection from the types named here: the advance receipt's header
// (SMInvoiceReceiveAdvance_Bill / _Field), its toolbar (_Button) and its lines (_Result, the first child, in grdChild);
// the lines' source details (objects 10267 / 10279, the second child the toolbar and the lines read) in pnlChild.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    public partial class SMInvoiceReceiveAdvance_b : UIBillPerm
    {
        private IContainer components;

        /// <summary>The grid the source details (the bill's second child) render into, below the lines' grid.</summary>
        private ZalveZa.Controls.TSDataGridViewExt pnlChild;

        public SMInvoiceReceiveAdvance_b(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            pnlChild = new ZalveZa.Controls.TSDataGridViewExt { Name = "pnlChild", Dock = DockStyle.Bottom, Height = 120 };
            pnlPage.Controls.Add(pnlChild);
        }

        protected override Type AdapterFieldType => typeof(ZalveZa.SM.Adapter.SMInvoiceReceiveAdvance_Field);

        // 表现层
        protected override Type PresentationEditType => typeof(ZalveZa.SM.Presentation.SMInvoiceReceiveAdvance_Bill);

        protected override Type AdapterButtonType => typeof(ZalveZa.SM.Adapter.SMInvoiceReceiveAdvance_Button);

        // 子页面结果类型
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            if (e.BizObjID == 10267 || e.BizObjID == 10279)
            {
                return typeof(SMInvoiceReceiveDetailSourceDetail_Result);
            }
            return typeof(ZalveZa.SM.Adapter.SMInvoiceReceiveAdvance_Result);
        }

        // 子页面
        protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            PresentationQuery ppq = (PresentationQuery)base.OnGetPresentationChild(e);
            if ((e.BizObjID == 10267 || e.BizObjID == 10279) && Settings.AllowDevConfig)
            {
                ppq.CreateDevConfigMenu(new Control[] { pnlChild });
            }
            return ppq;
        }

        // 子页面结果
        protected override IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e)
        {
            if (e.BizObjID == 10267 || e.BizObjID == 10279)
            {
                return new SMInvoiceReceiveDetailSourceDetail_Result(pnlChild);
            }
            return base.OnGetChildAdapterResult(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 系统绘制
        private void InitializeComponent()
        {
            this.pnlTitle.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            this.pnlButton.Size = new System.Drawing.Size(900, 40);
            this.pnlFields.Size = new System.Drawing.Size(884, 25);
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(900, 44);
            this.lblTitle.Location = new System.Drawing.Point(400, 12);
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(900, 436);
            this.lblMiddle.Size = new System.Drawing.Size(884, 5);
            this.picStatus.Location = new System.Drawing.Point(430, 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SMInvoiceReceiveAdvance_b";
            this.Size = new System.Drawing.Size(900, 520);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
