// Classes of Register.exe that its files use and no file holds: the ini files it keeps beside the exe,
// the registration-code form, and the few ZENROVIO.Base helpers the forms call.
using System;
using System.IO;
using System.Windows.Forms;
using ZENROVIO.Setting;

namespace ZENROVIOWin.IniFileHelp
{
    /// <summary>An ini file in the startup folder; key first, section last.</summary>
    public class IniFileBase
    {
        protected readonly IniClass ini;

        protected IniFileBase(string fileName)
        {
            this.ini = new IniClass(Path.Combine(Application.StartupPath, fileName));
        }

        public bool ExistIniFile
        {
            get { return this.ini.ExistIniFile(); }
        }

        public string IniReadValue(string key, string section)
        {
            return this.ini.IniReadValue(section, key);
        }

        public void IniWriteValue(string key, string value, string section)
        {
            this.ini.IniWriteValue(section, key, value);
        }
    }

    /// <summary>Register.ini: the task the calling program hands over ([RegesterTask] RegisterID) and its result (IsReged, IsVerify).</summary>
    public class Ini4Register : IniFileBase
    {
        public Ini4Register() : base("Register.ini") { }
    }

    /// <summary>strSoftWareType.ini, section [SoftWareType].</summary>
    public class Ini4strSoftWareType : IniFileBase
    {
        public Ini4strSoftWareType() : base("strSoftWareType.ini") { }

        public string SoftWareType
        {
            get { return IniReadValue("SoftWareType", "SoftWareType"); }
            set { IniWriteValue("SoftWareType", value, "SoftWareType"); }
        }

        public string SoftWareSerialCode
        {
            get { return IniReadValue("SoftWareSerialCode", "SoftWareType"); }
            set { IniWriteValue("SoftWareSerialCode", value, "SoftWareType"); }
        }
    }
}

namespace ZENROVIOWin.Register
{
    /// <summary>The form for entering a registration code (SoftRegType=RegDBTools); its controls are not in the repository.</summary>
    public class frmRegDBTools : Form
    {
        public frmRegDBTools()
        {
            this.Text = "注册";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}

namespace ZENROVIO.Base
{
    /// <summary>The product this installation runs as: strSoftWareType.ini's SoftWareType, SOLRELIA when unset.</summary>
    internal static class SoftwareContext
    {
        internal static eSoftWareType SoftWareCode
        {
            get
            {
                int type;
                return int.TryParse(new ZENROVIOWin.IniFileHelp.Ini4strSoftWareType().SoftWareType, out type) ? (eSoftWareType)type : eSoftWareType.SOLRELIA;
            }
        }
    }
}

namespace ZENROVIO.Base.Utility
{
    internal static class UtilityNamespace { }
}

namespace ZENROVIO.Base.Aop
{
    internal static class Log
    {
        internal static void WriteError(Exception ex)
        {
            f.r.bip("Error", ex.ToString());
        }
    }
}

namespace ZENROVIO.Base.Service
{
    internal static class MessageBoxHelper
    {
        internal static DialogResult ShowQuestion(string msg)
        {
            return MessageBox.Show(msg, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        internal static void ShowError(string msg)
        {
            MessageBox.Show(msg, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}

namespace com.windows
{
    /// <summary>The log the ERP service helper writes to: the registration error log.</summary>
    internal static class Log4Helper
    {
        internal static void Error(string msg)
        {
            ZENROVIOWin.Register.RegHelper.WriteErrorLog("Error", msg);
        }
    }
}

// Namespaces the service helper imports and uses nothing from.
namespace ZENROVIOWin.Model { }
namespace ZENROVIOWin.DAO { }
namespace CYSAREX.RMT.Base.Model { }
