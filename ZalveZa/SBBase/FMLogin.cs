// The login page (page 801 of 067's PageFactory), written from its callers: the factory's (StringDict)
// constructor, FMLogin_Button's default Cancel on ESC, the session values of Settings that the pages read
// (LoginName, SessionID, LoginUserID, DataBaseName), the password hashed as LoginPwdChange_Field hashes it,
// and the permitted main menus (the BLL's spMainMenuVerify) that the module menus read from
// CommonHelper.DVPermissionMenu.
using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.BLL;
using ERP.Win.Encryptor;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.UIBase;
using WSType = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace ZalveZa.SBBase
{
    public class FMLogin : UIPageBase
    {
        private readonly TextBox txtLoginName = new TextBox();
        private readonly TextBox txtUserPassword = new TextBox();
        private readonly Label lblMessage = new Label();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>The main menus the logged-in user may open (rows of SBMenu), as the last login read them.</summary>
        public static DataView PermissionMenu;

        public FMLogin(StringDict pageParms)
        {
            PageTitle = "用户登录";
            Size = new Size(320, 170);
            AddRow("用户名", txtLoginName, 20);
            AddRow("密码", txtUserPassword, 55);
            txtUserPassword.PasswordChar = '*';
            lblMessage.SetBounds(20, 90, 280, 20);
            lblMessage.ForeColor = Color.Red;
            btnOK.Text = "确定";
            btnOK.SetBounds(130, 120, 80, 26);
            btnCancel.Text = "取消";
            btnCancel.SetBounds(220, 120, 80, 26);
            btnOK.Click += delegate { Login(); };
            btnCancel.Click += delegate { CloseWith(DialogResult.Cancel); };
            Controls.AddRange(new Control[] { lblMessage, btnOK, btnCancel });
            string loginName;
            if (pageParms != null && pageParms.TryGetValue("LoginName", out loginName))
                txtLoginName.Text = loginName;
            else
                txtLoginName.Text = Settings.LoginName;
        }

        private void AddRow(string caption, TextBox box, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(20, top + 3, 70, 20);
            box.SetBounds(100, top, 200, 22);
            Controls.Add(label);
            Controls.Add(box);
        }

        /// <summary>The page is ready at once; its host (a dialog) shows it.</summary>
        public override void PreShowPage()
        {
            OnPageReady(new UIReadyEventArgs());
        }

        public override void ShortcutProcess(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                btnCancel.PerformClick();
            else if (e.KeyCode == Keys.Enter)
                btnOK.PerformClick();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape || keyData == Keys.Enter)
            {
                ShortcutProcess(new KeyEventArgs(keyData));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>The text the page shows under the fields (the server's refusal or error).</summary>
        public string LoginMessage
        {
            get { return lblMessage.Text; }
        }

        /// <summary>Sends the login; on success fills the session and the permitted menus and closes the page with OK.</summary>
        public bool Login()
        {
            return Login(txtLoginName.Text.TrimEnd(), txtUserPassword.Text);
        }

        public bool Login(string loginName, string password)
        {
            txtLoginName.Text = loginName;
            txtUserPassword.Text = password;
            int errorDataBase, errorRowIndex;
            enDataProxyError errorDataProxy;
            string errorDescription;
            DataSet answer = WSSynCaller.Call(WSType.WS_Login, WSSynCaller.CreateRequest(new object[] {
                "LoginName", loginName,
                "UserPassword", LoginPassword.GetHashString(password.TrimEnd(new char[] { })),
                "ClientIP", ClientIP() }), out errorDataBase, out errorDataProxy, out errorDescription, out errorRowIndex);
            if (answer == null || !answer.Tables.Contains("Result") || answer.Tables["Result"].Rows.Count == 0)
            {
                lblMessage.Text = errorDataProxy == enDataProxyError.eError_AccountNotMatch ? "用户名或密码错误。" : errorDescription;
                return false;
            }
            DataRow row = answer.Tables["Result"].Rows[0];
            Settings.SessionID = Convert.ToInt64(row["SessionID"]);
            Settings.LoginUserID = Convert.ToInt32(row["LoginUserID"]);
            Settings.LoginName = row["LoginName"].ToString().TrimEnd();
            Settings.DataBaseName = row["DataBaseName"].ToString().TrimEnd();

            // The main menus this user may open.
            DataTable dtIN = new DataTable("IN");
            dtIN.Columns.Add("LoginName", typeof(string));
            dtIN.Rows.Add(Settings.LoginName);
            DataView dvOutParm = null;
            DataSet dsResult = null;
            errorDataBase = 0;
            errorDataProxy = enDataProxyError.None;
            errorDescription = "";
            errorRowIndex = 0;
            DataView menu = WSSynCaller.Execute((int)SPType.spMainMenuVerify, dtIN, "", ref dvOutParm, ref dsResult,
                ref errorDataBase, ref errorDataProxy, ref errorDescription, ref errorRowIndex);
            if (menu == null)
            {
                RequestPage.ShowStatusMessage(errorDescription, StatusMessageType.Normal);
                DataTable empty = new DataTable("Menu");
                empty.Columns.Add("MenuID", typeof(int));
                empty.Columns.Add("MenuName", typeof(string));
                empty.Columns.Add("PageURL", typeof(string));
                menu = empty.DefaultView;
            }
            PermissionMenu = menu;
            // 063's CommonHelper holds it for the module menus.
            ZalveZa.PageCommon.CommonHelper.DVPermissionMenu = menu;
            lblMessage.Text = "";
            CloseWith(DialogResult.OK);
            return true;
        }

        private static string ClientIP()
        {
            try
            {
                foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
                    if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return address.ToString();
            }
            catch (System.Net.Sockets.SocketException)
            {
            }
            return "127.0.0.1";
        }

        private void CloseWith(DialogResult result)
        {
            Form host = FindForm();
            if (host != null && host != RequestPage.AppMainForm)
                host.DialogResult = result;
        }
    }
}

namespace ERP.Win.Encryptor
{
    /// <summary>The login password as the client sends and the server stores it: MD5 of the text, upper-case hex.</summary>
    public static class LoginPassword
    {
        public static string GetHashString(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text ?? ""))).Replace("-", "");
        }
    }
}
