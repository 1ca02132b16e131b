// Page 232 (the login user's password change; the menus open it in a dialog): an edit page of the framework's
// UIDefine whose fields are laid out by LoginPwdChange_Field (current login name shown, passwords masked and
// hashed as the login hashes them).
using System;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Adapter;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    public class LoginPwdChange : UIDefine
    {
        public LoginPwdChange(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(LoginPwdChange_Field); }
        }
    }
}
