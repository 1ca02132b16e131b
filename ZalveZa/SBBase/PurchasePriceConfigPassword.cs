// Page 234: the limit-price approval password box the purchase price settings (PurchasePriceConfig) and the
// system settings (SBConfig_Result) open in a dialog. The password typed twice alike goes into the caller's list
// (ReturnValue: the list the caller reads the new setting value from), as the setting stores it
// and the approval box (frmLimitPriceApprovePassword) compares it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    public class PurchasePriceConfigPassword : UIPageBase
    {
        private readonly TextBox txtPassword = new TextBox();
        private readonly TextBox txtConfirm = new TextBox();

        /// <summary>The caller's list; the confirmed password is added to it.</summary>
        public List<string> ReturnValue { get; set; }

        public PurchasePriceConfigPassword(StringDict pageParms)
        {
            this.DialogSizeAuto = true;
            this.PageTitle = "限价审批密码";
            this.Size = new System.Drawing.Size(280, 110);
            Label lblPassword = new Label();
            lblPassword.Text = "密码";
            lblPassword.SetBounds(12, 15, 60, 20);
            Label lblConfirm = new Label();
            lblConfirm.Text = "确认密码";
            lblConfirm.SetBounds(12, 43, 60, 20);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.SetBounds(76, 12, 190, 20);
            txtConfirm.Name = "txtConfirm";
            txtConfirm.PasswordChar = '*';
            txtConfirm.SetBounds(76, 40, 190, 20);
            Button btnConfirm = new Button();
            btnConfirm.Name = "btnConfirm";
            btnConfirm.Text = "确定";
            btnConfirm.SetBounds(110, 72, 75, 23);
            btnConfirm.Click += new EventHandler(btnConfirm_Click);
            Button btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "取消";
            btnCancel.SetBounds(191, 72, 75, 23);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblPassword, txtPassword, lblConfirm, txtConfirm, btnConfirm, btnCancel });
        }

        // shown as a dialog, the page is ready once prepared (RequestPage.ShowDialogPage waits for it)
        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (txtPassword.Text != txtConfirm.Text)
            {
                WinFunction.ShowErrorMessage("两次输入的密码不一致。");
                return;
            }
            if (ReturnValue != null)
            {
                ReturnValue.Add(txtPassword.Text);
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
