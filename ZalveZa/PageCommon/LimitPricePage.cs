// The limit-price page's lost pieces that 063 LimitPriceVerify and LimitPrice_Result name: the query page
// (created by the page factory as LimitPrice_q) shows through LimitPrice_Result and LimitPrice_Button the
// limit-price rows that LimitPriceVerify registers with its presentation, and the approval-password box
// that checks the password the setting holds.
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.PageCommon
{
    public partial class LimitPrice_q
    {
        protected override Type PresentationQueryType
        {
            get { return typeof(LimitPrice_Presentation); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.PageCommon.Adapter.LimitPrice_Result); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.PageCommon.Adapter.LimitPrice_Button); }
        }
    }

    public class LimitPrice_Presentation : PresentationQuery
    {
        public LimitPrice_Presentation(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>The limit-price rows registered with the page.</summary>
        public DataView GetResultView()
        {
            return RegisteredPresentationData;
        }
    }

    public class frmLimitPriceApprovePassword : Form
    {
        private readonly string strPassword;
        private readonly TextBox txtPassword = new TextBox();

        public bool IsPasswordCorrect { get; private set; }

        public frmLimitPriceApprovePassword(string strApprovePassword)
        {
            strPassword = strApprovePassword;
            Text = "限价审批密码";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(260, 70);
            txtPassword.PasswordChar = '*';
            txtPassword.SetBounds(12, 12, 236, 20);
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.SetBounds(92, 40, 75, 23);
            btnOK.Click += BtnOK_Click;
            Controls.Add(txtPassword);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            IsPasswordCorrect = txtPassword.Text == strPassword;
            DialogResult = IsPasswordCorrect ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
