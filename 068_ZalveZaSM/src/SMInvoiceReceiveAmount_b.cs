/*
 * Invoice-receive-amount bill page that plugs its adapter field, button and presentation types
 * into the UIBillPerm base. Child pages opened for business objects 10267 or 10279 get a
 * source-detail result shown in pnlChild, plus a dev-config menu when Settings.AllowDevConfig is
 * on. It also shows or hides an audit status picture depending on whether its text is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;

namespace ZalveZa.SM
{
    public partial class SMInvoiceReceiveAmount_b : UIBillPerm
    {
        protected override System.Type AdapterFieldType => typeof(ZalveZa.SM.Adapter.SMInvoiceReceiveAmount_Field);

        // 表现层
        protected override Type PresentationEditType => typeof(ZalveZa.SM.Presentation.SMInvoiceReceiveAmount_Bill);// 主表


        // 表现层
        protected override PresentationEdit OnGetPresentationEdit()
        {
            // The presentation built by the base gets a back reference to this page through mPage
            // before it is returned.
            Presentation.SMInvoiceReceiveAmount_Bill editPre = base.OnGetPresentationEdit() as Presentation.SMInvoiceReceiveAmount_Bill;//主表有子表
            editPre.mPage = this;
            return editPre;
        }

        protected override Type AdapterButtonType => typeof(Adapter.SMInvoiceReceiveAmount_Button);

        // 子页面结果类型
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            // The ids 10267 and 10279 must match the checks in OnGetPresentationChild and
            // OnGetChildAdapterResult, so that the result type agrees with the result object built
            // for pnlChild.
            if (e.BizObjID == 10267 || e.BizObjID == 10279)
            {
                return typeof(SMInvoiceReceiveDetailSourceDetail_Result);
            }
            return typeof(Adapter.SMInvoiceReceiveAmount_Result);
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
            if (e.BizObjID == 10267 || e.BizObjID==10279)
            {
                return new SMInvoiceReceiveDetailSourceDetail_Result(pnlChild);
            }
            return base.OnGetChildAdapterResult(e); 
        }

        //审核 反审核
        public void DisplayStatusImage(string strText)
        {
            // 审核
            if (strText != "")
            {
                // Non-empty text is drawn into an image at size 15 and shown; empty text falls
                // through to hide the picture.
                Image image = BillImage.CreateImage(strText, 15);
                picStatus.Image = image;
                picStatus.Visible = true;
                return;
            }

            // 反审核
            picStatus.Visible = false;
        }

        /// <summary>
        /// Owned components are released only on an explicit dispose, and then the base class
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ================= 下面是系统绘制区 =================

        #region 系统绘制
        private void InitializeComponent()
        {
            this.pnlTitle.SuspendLayout();//自动生成
            this.pnlPage.SuspendLayout();//自动生成
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();//自动生成
            this.SuspendLayout();//自动生成
            this.pnlButton.Size = new System.Drawing.Size(900, 40);//自动生成

            // 表头
            this.pnlFields.Size = new System.Drawing.Size(884, 25);//自动生成

            // 标题
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);//自动生成
            this.pnlTitle.Size = new System.Drawing.Size(900, 44);//自动生成
            this.lblTitle.Location = new System.Drawing.Point(400, 12);//自动生成

            this.pnlPage.Location = new System.Drawing.Point(0, 84);//自动生成
            this.pnlPage.Size = new System.Drawing.Size(900, 436);//自动生成
            this.lblMiddle.Size = new System.Drawing.Size(884, 5);//自动生成
            this.picStatus.Location = new System.Drawing.Point(430, 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);//自动生成
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;//自动生成
            this.Name = "SMInvoiceReceiveAmount_b";//自动生成
            this.Size = new System.Drawing.Size(900, 520);//自动生成
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();//自动生成
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();//自动生成
            this.ResumeLayout(false);
        }
        #endregion
    }
}
