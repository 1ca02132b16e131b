/*
 * Edits a user record: it binds password, confirmation, app-user flag, linked customer and user ID
 * editors, and decrypts the stored password for display. It also keeps the confirmation matching
 * and lets the app-user box stay checked only when no other user of the same customer holds it.
 * The framework calls OnEditorCreated first to capture the editors, then OnSetFieldsValue to load
 * a row, and OnValidateFields and OnReadFieldsValue when saving. The editor fields and the static
 * key and IV are shared across these steps.
 */
using System;
using ZalveZa.Presentation;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using ZalveZa.UIControl;
using System.Text;
using ZalveZa.Adapter;
using ZalveZa.Data;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    internal partial class T6UserEdit : AdapterFieldPanel
    {
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            _FPassword = GetEditor("Password"); 
            _FPasswordSure = GetEditor("PasswordSure"); 
            _FIsAppUser = GetEditor("IsAppUser"); 
            _FCustomerNCodeID = GetEditor("CustomerNCodeID"); 
            _FUserID = GetEditor("UserID"); 

            // GetEditor may return null for a field the layout lacks, so each later use of an
            // editor checks for null first.
            if (_FPassword != null)
                _FPassword.PasswordChar = '*';
            if (_FPasswordSure != null)
                _FPasswordSure.PasswordChar = '*';

            _FIsAppUser.ValueChangedByEdit += new EventHandler(EventCheckApp);
        }

        private void EventCheckApp(object s, EventArgs e)
        {
            // Unchecking needs no test, so only a newly checked box goes on.
            if(_FIsAppUser == null || !_FIsAppUser.Checked)
                return;

            if(_FCustomerNCodeID == null
                || _FCustomerNCodeID.Value4DB == DBNull.Value
                || _FCustomerNCodeID.Value4DB.ToString() == "")
            {
                WinFunction.ShowNormalMessage("请先输入关联客户.");
                _FIsAppUser.Checked = false;
                if (_FCustomerNCodeID != null)
                    _FCustomerNCodeID.Focus();
                return;
            }

            string sCustID = _FCustomerNCodeID.Value4DB.ToString();
            // A blank UserID becomes "0", so every existing app user of the customer is counted
            // against a record that is not yet saved.
            string sUserID = _FUserID.Value4DB.ToString().Trim() == "" ? "0" : _FUserID.Value4DB.ToString();
            // On a conflict the box is turned back off so the flag never reaches the row.
            if(!IsCheckUserHaveApp(sCustID, sUserID))
            {
                WinFunction.ShowNormalMessage("该客户已关联一个APP用户.");
                _FIsAppUser.Checked = false;
            }
        }
        internal void TieRenUserEditHasApp(bool bHasApp)
        {
            string sEditorName="";
            ITSEditor editor = null;
            // A null name list means nothing is changed, and names with no matching editor are
            // skipped.
            string[] asEditorName = _asEditorNameWillBeChange ?? new string[0];
            foreach (string w in asEditorName)
            {
                sEditorName = w;
                editor = GetEditor(sEditorName) as ITSEditor;
                if (editor == null)
                    continue;

                editor.Checked = bHasApp;
            }
        }
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            DataRow row = (DataRow)e.DataRecord;
            if (row != null)
            {
                // The confirmation column is added to the row so the PasswordSure editor has a
                // value to bind.
                if (!row.Table.Columns.Contains("PasswordSure"))
                    row.Table.Columns.Add("PasswordSure", typeof(string));
                // TrimEnd with an empty array trims trailing whitespace. The decrypted text goes
                // into both columns, so both editors start out equal and pass the match check.
                string s = row["Password"].ToString().TrimEnd(new char[0]);
                s = DeCrypto(s, CryptKey);
                row["PasswordSure"] = s;
                row["Password"] = s;
            }

            base.OnSetFieldsValue(e); //绑定数据到编辑框									
        }

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {            
            // The base call copies editor values into the row first, so the values set below
            // overwrite any bound ones.
            base.OnReadFieldsValue(e); //把编辑框中的数据保存到缓冲区
            DataRow row = (DataRow)e.DataRecord;
            if (row != null)
            {
                if (!row.Table.Columns.Contains("T3UserID"))
                    row.Table.Columns.Add("T3UserID", typeof(long));
                if (!row.Table.Columns.Contains("Description"))
                    row.Table.Columns.Add("Description", typeof(string));
                if (!row.Table.Columns.Contains("Status"))
                    row.Table.Columns.Add("Status", typeof(bool));
                // The linked customer is copied into T3UserID, the column IsCheckUserHaveApp
                // filters on.
                row["T3UserID"] = row["CustomerNCodeID"];
            }
        }
        //以下代码为手工增加      
        protected override void OnValidateFields(ValidateFieldsEventArgs e) //业务校验,看新密码和确认密码是否一致
        {
            base.OnValidateFields(e);

            // The passwords are compared only when base validation has already passed.
            if (!e.PassValidation)
                return;

            if (_FPassword == null || _FPasswordSure == null)
                return;

            if (_FPassword.Text != _FPasswordSure.Text)
            {
                WinFunction.ShowNormalMessage("两次输入密码不相符!");
                e.PassValidation = false;
            }
        }

        /// <summary>
        /// Returns true when no other user of the customer is an app user. With custID 15 and
        /// userID 0, any row for customer 15 with IsAppUser = 1 gives false. Text that is not a
        /// number also gives false.
        /// </summary>
        private bool IsCheckUserHaveApp(string sCustID,string sUserID)
        {
            long custID, userID;
            if (!long.TryParse(sCustID, out custID) || !long.TryParse(sUserID, out userID))
                return false;

            CYSAREX.Data.Contants.enDataProxyError error = default(CYSAREX.Data.Contants.enDataProxyError);
            string exMessage = "";
            int rowsAffected = 0;
            int totalCount = 0;
            int iRetu = WSSynCaller.DirectQuery(string.Format(@"
select 1 from WEBOrderUser 
where T3UserID={0} and IsAppUser = 1 and UserID <> {1}
",custID, userID), "", ref rowsAffected, ref error, ref exMessage, ref totalCount).Table.Rows.Count;

            // Any returned row means another app user already exists.
            return iRetu < 1;
        }

        string[] _asEditorNameWillBeChange;

        //密码相关
        ZalveZa.UIControl.ITSEditor _FPassword;
        ZalveZa.UIControl.ITSEditor _FPasswordSure;
        ZalveZa.UIControl.ITSEditor _FIsAppUser;
        ZalveZa.UIControl.ITSEditor _FCustomerNCodeID;
        ZalveZa.UIControl.ITSEditor _FUserID;
        static string CryptKey;
        static string IV;

        /// <summary>
        /// DES-decrypts Base64 text with the given key and the static IV, and decodes the result as
        /// UTF-8.
        /// </summary>
        internal static string DeCrypto(object xString, object YKey)
        {
            byte[] key = Encoding.Default.GetBytes(YKey.ToString());
            byte[] iv = Encoding.Default.GetBytes(IV);
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            // Spaces become '+' so Base64 text whose '+' signs were turned into spaces still
            // decodes.
            xString = xString.ToString().Replace(" ", "+");
            using (MemoryStream stream = new MemoryStream())
            {
                try
                {
                    byte[] buffer = Convert.FromBase64String(xString.ToString());
                    using (CryptoStream stream2 = new CryptoStream(stream, provider.CreateDecryptor(key, iv), CryptoStreamMode.Write))
                    {
                        stream2.Write(buffer, 0, buffer.Length);
                        stream2.FlushFinalBlock();
                    }
                    return Encoding.UTF8.GetString(stream.ToArray());
                }
                catch
                {
                    // Any failure, whether bad Base64, a bad key or IV length, or bad padding,
                    // returns the input text unchanged.
                    return xString.ToString();
                }
            }
        }

        /// <summary>
        /// Sets the key and IV once, before any call to DeCrypto.
        /// </summary>
        static T6UserEdit()
        {
            CryptKey = "CHANGEME";
            IV = "12345678";
        }
    }
}
