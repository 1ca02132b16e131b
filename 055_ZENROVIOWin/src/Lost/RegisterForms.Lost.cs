// Helpers the registration forms call and no file holds: message boxes, the log, the SOAP proxy of the
// auto-register service, the disk serial and the images whose resources are gone (blank placeholders).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIO.Setting;

namespace ZENROVIOWin.Properties
{
    internal partial class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(1, 1);
        }

        internal static Bitmap RegisterBackground { get { return Blank(); } }
        internal static Bitmap ButtonBackground { get { return Blank(); } }
        internal static Bitmap CancelButtonBackground { get { return Blank(); } }
        internal static Bitmap CloseButton { get { return Blank(); } }
        internal static Bitmap CloseIcon { get { return Blank(); } }
        internal static Bitmap MinimizeButton { get { return Blank(); } }
        internal static Bitmap LinkButton { get { return Blank(); } }
        internal static Bitmap AutoRegisterBackground { get { return Blank(); } }
        internal static Bitmap ExpireBackground { get { return Blank(); } }
        internal static Bitmap HeadMenuBack { get { return Blank(); } }
        internal static Bitmap DefaultBack { get { return Blank(); } }
        internal static Bitmap TSBackColor { get { return Blank(); } }
        internal static Icon AppIcon { get { return SystemIcons.Application; } }
        internal static Bitmap fc() { return Blank(); }
        internal static Bitmap ex() { return Blank(); }
        internal static Bitmap et() { return Blank(); }
        internal static Bitmap er() { return Blank(); }
        internal static Bitmap ez() { return Blank(); }
    }
}

namespace ZENROVIOWin.Register
{
    public delegate void TSSelectTabIndexHandler(object sender, TSSelectTabIndexArgs e);

    /// <summary>Message boxes of the registration forms.</summary>
    internal static class ERPMessageBox
    {
        internal static DialogResult Show(string msg)
        {
            return MessageBox.Show(msg, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        internal static void ShowExceptionMessage(Exception ex)
        {
            RegHelper.ShowExceptionMessage(ex);
        }

        internal static void ShowErrorMessage(string msg)
        {
            RegHelper.ShowExceptionMessage(msg);
        }

        internal static void ShowWarningMessage(string msg)
        {
            MessageBox.Show(msg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal static void ShowError(Exception ex) { RegHelper.ShowExceptionMessage(ex); }
        internal static void ShowError(string msg) { RegHelper.ShowExceptionMessage(msg); }
        internal static void ShowInfo(string msg) { RegHelper.ShowSucceedMessage(msg); }
    }

    internal static class MessageCommon
    {
        internal static void ContractDebug(string place, string msg) { RegHelper.WriteErrorLog(place, msg); }
        internal static void ShowException(Exception ex) { RegHelper.ShowExceptionMessage(ex); }
        internal static void ShowMessage(string msg) { MessageBox.Show(msg, "提示信息"); }
        internal static void ShowMessageOK(string msg) { RegHelper.ShowSucceedMessage(msg); }
        internal static DialogResult ShowMessagequestion(string msg) { return RegHelper.ShowQuestionMessage(msg); }
    }

    internal static class TSLog4Net
    {
        internal static void Info(string name, object value) { RegHelper.WriteErrorLog(name, Convert.ToString(value)); }
        internal static void Error(Exception ex) { RegHelper.WriteErrorLog("Error", ex.ToString()); }
        internal static void ShowError(string msg) { RegHelper.ShowExceptionMessage(msg); }
        internal static void ShowMessage(string msg) { MessageBox.Show(msg, "提示信息"); }
    }

    /// <summary>The registration log and the company details kept for the next registration (FactoryAccount.ini).</summary>
    internal static class ERPInfo
    {
        internal static void WriteToLog(string place, string msg) { RegHelper.WriteErrorLog(place, msg); }

        internal static void SaveFactoryAccountInfo(string company, string fax, string managerName, string managerMobile, string serialCode, string address)
        {
            ZENROVIO.Setting.IniClass ini = new ZENROVIO.Setting.IniClass(System.IO.Path.Combine(Application.StartupPath, "FactoryAccount.ini"));
            ini.IniWriteValue("FactoryAccount", "TSCompany", company);
            ini.IniWriteValue("FactoryAccount", "TSFax", fax);
            ini.IniWriteValue("FactoryAccount", "TSManagerName", managerName);
            ini.IniWriteValue("FactoryAccount", "TSManagerMobile", managerMobile);
            ini.IniWriteValue("FactoryAccount", "TSSerialCode", serialCode);
            ini.IniWriteValue("FactoryAccount", "TSAddress", address);
        }
    }

    internal static class AutoRegisterConnectServer
    {
        /// <summary>The company details saved by the last registration on this machine, or null.</summary>
        internal static DataTable GetFactoryAccountInfo()
        {
            string path = System.IO.Path.Combine(Application.StartupPath, "FactoryAccount.ini");
            if (!System.IO.File.Exists(path)) return null;
            ZENROVIO.Setting.IniClass ini = new ZENROVIO.Setting.IniClass(path);
            DataTable table = new DataTable("FactoryAccount");
            string[] names = { "TSCompany", "TSFax", "TSManagerName", "TSManagerMobile", "TSSerialCode", "TSAddress" };
            DataRow row = table.NewRow();
            foreach (string name in names)
            {
                table.Columns.Add(name);
                row[name] = ini.IniReadValue("FactoryAccount", name);
            }
            table.Rows.Add(row);
            return table;
        }
    }

    internal static class LoginPassword
    {
        internal static string GetHashString(string text) { return c.p.db(text); }
    }

    internal static class Encode
    {
        /// <summary>Signature of the SOAP header, as b.n.cj.</summary>
        internal static string DESEncrypt(string userName, string passWord) { return b.n.cj(userName, passWord); }
    }

    internal static class PubStaticFun
    {
        internal static string Md5(string userName, string passWord) { return b.n.cj(userName, passWord); }
    }

    internal static class RegisterConfig
    {
        internal static string GetWSServerAddress() { return d.q.dx(); }
        internal static string GetBuyUrl() { return d.q.dx(); }
    }
}

namespace ZalveZa.Encryptor
{
    internal static class RegDBTools
    {
        /// <summary>This computer's disk serial: the machine serial of SettingHelper.GetSerial.</summary>
        internal static string GetDiskID()
        {
            string serial;
            bool rockey;
            SettingHelper.GetSerial(out serial, out rockey);
            return serial;
        }

        /// <summary>Whether a registration key fits this computer's special code. The check decodes the key with
        /// the product's own encryptor, which is not in the repository: no key is accepted.</summary>
        internal static bool CheckReg(string regKey, string specialCode)
        {
            return false;
        }

        /// <summary>Stores a key that CheckReg accepted, encrypted by the same missing encryptor.</summary>
        internal static void WriteRegKey(string regKey, string specialCode)
        {
            throw new NotSupportedException("The registration-key encryptor is not in the repository.");
        }
    }
}

namespace ERP.Win.Encryptor
{
    internal static class EncryptorNamespace { }
}
