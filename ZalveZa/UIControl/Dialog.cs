// Error dialog of the client's controls: shows an exception over the form it happened in (through CommonFuntion.ShowError).
using System;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public static class Dialog
    {
        public static void ShowErrorMessage(Exception ex, Form owner)
        {
            CommonFuntion.ShowError(owner, ex);
        }
    }
}
