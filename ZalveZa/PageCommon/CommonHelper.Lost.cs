// Lost pieces of 063 CommonHelper that its other pieces call: the login name the records are written
// under, and opening a page (by code and name/value parameters) as a dialog.
using ZalveZa.BaseType;

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        public static string GetLogin()
        {
            return ZalveZa.AppConfig.Settings.LoginName;
        }

        public static void OpenOCX(params string[] strURLParams)
        {
            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(strURLParams));
        }
    }
}

