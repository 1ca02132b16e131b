/*
 * Specialises UIBill by overriding three type hooks: the toolbar button adapter, the edit
 * presentation and the child adapter result type. It also disposes designer components and sets
 * fixed layout sizes. pnlTitle spans y 40 to 84 and pnlPage starts at 84, so the 412-pixel page
 * fills the 496-pixel height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.AppShop;
using ZalveZa.Adapter;
using ZalveZa.StyleResource;
using ZalveZa.BaseType;
using ZalveZa.PERef;

namespace ZalveZa.UIBase_Perm
{
    public partial class UIBillPerm : UIBill
    {
        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(AdapterButtonToolStripPerm);
            }
        }

        protected override Type PresentationEditType
        {
            get
            {
                return typeof(PresentationEditPerm);
            }
        }

        /// <summary>
        /// The event arguments are ignored, so every child open maps to
        /// ItemWithAttributePage_PermResult.
        /// </summary>
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ItemWithAttributePage_PermResult);
        }

        /// <summary>
        /// Components are disposed only on explicit disposal. The base call runs in both cases so
        /// UIBill can release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPage.SuspendLayout();
            this.SuspendLayout();
            // pnlPage
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(635, 412);
            // pnlTitle
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(635, 44);
            // pnlFields
            this.pnlFields.Size = new System.Drawing.Size(619, 25);
            // lblMiddle
            this.lblMiddle.Size = new System.Drawing.Size(619, 5);
            // UIBillPerm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UIBillPerm";
            this.Size = new System.Drawing.Size(635, 496);
            this.pnlPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
