/*
 * Shows message boxes for errors, information and yes/no questions, and turns a string into a
 * Base64 SHA-384 hash. ShowException passes the exception's message to ShowError, adding the stack
 * trace when SettingDW.DisplayMoreInfo is set. Every method takes object and casts it, so an
 * argument of another type throws InvalidCastException.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace ZENROVIOWin.Register
{
    internal class BaseFunctions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowException(object e)
        {
            string message = ((Exception)e).Message;
            // An exception with an empty message shows no box at all.
            if (message != "")
            {
                ShowError(message + (ZENROVIO.Setting.SettingDW.DisplayMoreInfo ? (Environment.NewLine + "--More Infor --" + Environment.NewLine + ((Exception)e).StackTrace) : ""));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowInfo(object e)
        {
            MessageBox.Show((string)e, "自动注册", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowError(object e)
        {
            string text = (string)e;
            // Long text is cut to 1200 characters, so a 1500-character message shows its first
            // 1200 followed by "(...)".
            if (text.Length > 1200)
                text = text.Substring(0, 1200) + "(...)";
            MessageBox.Show(text, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DialogResult Confirm(object e)
        {
            // The second button (No) is the default, so pressing Enter declines.
            return MessageBox.Show((string)e, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ComputeHash(object e)
        {
            // Hashes the UTF-16 bytes, two per character, so the result differs from a UTF-8 hash
            // of the same text; the 48-byte digest becomes 64 Base64 characters.
            byte[] bytes = Encoding.Unicode.GetBytes((string)e);
            return Convert.ToBase64String(new SHA384Managed().ComputeHash(bytes));
        }
    }
}
