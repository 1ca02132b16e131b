/*
 * Sets up a password-change form panel. It looks up a current-login-name editor and three password
 * editors by field name, and fills the login name from application settings. It masks the password
 * editors with '*' whenever field status changes. When field values are read into the data row,
 * each password column is replaced by the GetHashString result of its trimmed text. The editor
 * references are only assigned in OnEditorCreated, so masking depends on that override having run
 * first.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Presentation;     
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.Adapter
{
    public class LoginPwdChange_Field : AdapterFieldPanel
    {    
        private ITSEditor txtLoginNameCurr;
        private ITSEditor txtUserPasswordOld;
        private ITSEditor txtUserPassword;
        private ITSEditor txtUserPasswordSnd;

        public LoginPwdChange_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            // GetEditor can return null when the panel has no such field, and the null checks
            // below then skip that editor.
            txtLoginNameCurr = (ITSEditor)this.GetEditor("LoginNameCurr");
        
            txtUserPasswordOld = (ITSEditor)this.GetEditor("UserPasswordOld");
            txtUserPassword = (ITSEditor)this.GetEditor("UserPassword");
            txtUserPasswordSnd = (ITSEditor)this.GetEditor("UserPasswordSnd");

            if (txtLoginNameCurr != null)
            {
                txtLoginNameCurr.Text = ZalveZa.AppConfig.Settings.LoginName;
            }
        }

        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);   
        
            if (txtUserPasswordOld != null)
            {
                txtUserPasswordOld.PasswordChar = '*';
            }
            if (txtUserPassword != null)
            {
                txtUserPassword.PasswordChar = '*';
            }
            if (txtUserPasswordSnd != null)
            {
                txtUserPasswordSnd.PasswordChar = '*';
            }
        }

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);

            System.Data.DataRow drEntity = (System.Data.DataRow)e.DataRecord;
            // An empty char array makes TrimEnd strip trailing whitespace, so "abc  " is passed on
            // as "abc" and the column keeps only the GetHashString result, not the typed text.
            drEntity["UserPasswordOld"] = ERP.Win.Encryptor.LoginPassword.GetHashString(drEntity["UserPasswordOld"].ToString().TrimEnd(new char[] { }));
            drEntity["UserPassword"] = ERP.Win.Encryptor.LoginPassword.GetHashString(drEntity["UserPassword"].ToString().TrimEnd(new char[] { }));
            drEntity["UserPasswordSnd"] = ERP.Win.Encryptor.LoginPassword.GetHashString(drEntity["UserPasswordSnd"].ToString().TrimEnd(new char[] { }));
            e.DataRecord = drEntity;
        }
    }   
}
