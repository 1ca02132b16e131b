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

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        // lost static fields behind CommonHelper's properties and caches (set in its static constructor, CommonHelper.8)
        private static System.Data.DataView baj;
        private static System.Collections.Generic.Dictionary<int, string> bak;
        private static System.Collections.Generic.Dictionary<string, ItemAttribConfig> bal;
        private static System.Data.DataTable bam;
        private static string ban;
        private static bool bao;
        private static bool bap;
        private static string baq;
        private static bool bar;
        private static bool bas;
        private static string bat;
        private static bool bau;
        private static bool bav;
        private static string baw;
        private static bool bax;
        private static bool bay;
    }
}
