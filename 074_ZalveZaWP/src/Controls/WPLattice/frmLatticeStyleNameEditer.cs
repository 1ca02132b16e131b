/*
 * Provides a page for entering a style name. Name reads and writes the text box. The OK button
 * sets DialogResult to OK and then asks the host form to close this page.
 */
using System;
using System.Windows.Forms;
using CYSAREX.Drawing.DraftsmanLib.Plugin.WeiPing.FenLanLib.Common;

namespace ZalveZa.WP.Controls.WPLattice
{
    /// <summary>
    /// 编辑样式名称
    /// </summary>
    public partial class frmLatticeStyleNameEditer : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                // Surrounding whitespace is removed on read, so "  abc " returns "abc". The setter
                // stores the value unchanged, so setting and then reading the value can give
                // different text.
                return this.txtName.Text.Trim();
            }

            set
            {
                this.txtName.Text = value;
            }
        }

        /// <summary>
        /// 是否确认
        /// </summary>
        public bool OK
        {
            get { return true; }
        }

        public string Caption
        {
            set {  }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmLatticeStyleNameEditer()
        {
            this.InitializeComponent();           
        }

        public override void PreShowPage()
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set before the host closes the page, so the caller can read it after
            // the close.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
           
            this.HostUIForm.Close(this);
            return;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
