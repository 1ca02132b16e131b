// The SN stock-in forms' prompt box: shows the fixed prompt text that PageCommon's MessageBoxConstants
// holds for a prompt name (MB_...), after the text the caller passes ("" in every call).
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.SM
{
    internal static class TSShowMessageBox
    {
        internal static void Show(string text, string mbName)
        {
            WinFunction.ShowNormalMessage(text + MessageBoxConstants.GetMessage(mbName));
        }
    }
}
