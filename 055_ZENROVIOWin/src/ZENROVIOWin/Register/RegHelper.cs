/*
 * Shows registration messages in Windows Forms message boxes and appends diagnostic lines to
 * RegistErrorLog.txt in the startup folder. The log is written only when Ini4TSTestURL reports
 * USENEWLOG=1.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZENROVIO.Setting;

namespace ZENROVIOWin.Register
{
    internal class RegHelper
    {
        private static bool NeedShowErrorLog()
        {
            // Builds a new Ini4TSTestURL on each call, so the ini file is read again for every log
            // line.
            return new IniFileHelp.Ini4TSTestURL().NeedLog;
        }

        public static void ShowExceptionMessage(Exception e)
        {
            if (e.Message != "")
            {
                // An empty message shows nothing. When SettingDW.DisplayMoreInfo is set, the stack
                // trace is added below a separator.
                ShowExceptionMessage(e.Message + (SettingDW.DisplayMoreInfo ? Environment.NewLine + "--More Infor --" + Environment.NewLine + e.StackTrace : ""));
            }
        }

        public static void ShowSucceedMessage(string succeedMsg)
        {
            MessageBox.Show(succeedMsg, "自动注册", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void ShowExceptionMessage(string e)
        {
            // Long messages are cut: a 1500-character text shows its first 1200 characters plus
            // "(...)", 1205 characters in all.
            if (e.Length > 1200)
            {
                e = e.Substring(0, 1200) + "(...)";
            }
            MessageBox.Show(e, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ShowQuestionMessage(string e)
        {
            // Button2 makes No the default button.
            return MessageBox.Show(e, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
        }

        public static void WriteErrorLog(string e, string msg)
        {
            if (NeedShowErrorLog())
            {
                try
                {
                    using (StreamWriter writer = new StreamWriter(Application.StartupPath + @"\RegistErrorLog.txt", true, Encoding.Default))
                    {
                        // Null or blank messages are written as an empty string, giving a line
                        // like "name : ".
                        if (string.IsNullOrWhiteSpace(msg))
                        {
                            msg = string.Empty;
                        }
                        writer.Flush();
                        writer.WriteLine("{0} : {1}", e, msg);
                        writer.Close();
                    }
                }
                catch (Exception exception)
                {
                    // A write failure is shown to the user and then rethrown as a new Exception
                    // whose message is the full failure text.
                    ShowExceptionMessage(exception.ToString());
                    throw new Exception(exception.ToString());
                }
            }
        }
    }
}
