// Classes and members of the updater (ZalveZa.SmartClient.exe) that its files use and no file holds: its
// Main, the object-storage settings (GlobalData), the server-address form, the desktop shortcut, the
// list icon, the remote-mode file list and block reads, and the obfuscator's constructor hooks.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.DWPUB.ServiceBase.WSParam;
using CYSAREX.RMT.Base;
using ZENROVIOWin.OSS;

namespace ZalveZa.SmartClient
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.Run(new frmUpdateForm(args));
        }
    }

    /// <summary>The server address of the remote mode: server name and port, saved to Remoting.Config.</summary>
    internal class frmRemoteConfig : Form
    {
        private TextBox txtServer = new TextBox();
        private NumericUpDown numPort = new NumericUpDown();

        public frmRemoteConfig()
        {
            Text = "服务器设置";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);
            txtServer.SetBounds(20, 15, 260, 21);
            txtServer.Text = ConfigHelper.ServerName;
            numPort.SetBounds(20, 45, 100, 21);
            numPort.Maximum = 65535;
            numPort.Value = ConfigHelper.Port;
            Button btnOK = new Button();
            btnOK.SetBounds(205, 75, 75, 23);
            btnOK.Text = "确定";
            btnOK.Click += delegate
            {
                ConfigHelper.ServerName = txtServer.Text.Trim();
                ConfigHelper.Port = (int)numPort.Value;
                ConfigHelper.WriteXMLConfig();
                Close();
            };
            Controls.AddRange(new Control[] { txtServer, numPort, btnOK });
        }
    }

    /// <summary>Desktop shortcuts through the Windows script host (WScript.Shell).</summary>
    internal class ShortcutHelper
    {
        private object shell;

        public void CreateShortcut(string name, string target, string arguments)
        {
            if (shell == null)
            {
                Type type = Type.GetTypeFromProgID("WScript.Shell");
                if (type == null)
                    throw new Exception("无法创建桌面快捷方式：本机没有 WScript.Shell。");
                shell = Activator.CreateInstance(type);
            }
            dynamic shortcut = ((dynamic)shell).CreateShortcut(System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), name + ".lnk"));
            shortcut.TargetPath = target;
            shortcut.Arguments = arguments;
            shortcut.WorkingDirectory = System.IO.Path.GetDirectoryName(target);
            shortcut.Save();
        }

        public void Release()
        {
            if (shell != null && System.Runtime.InteropServices.Marshal.IsComObject(shell))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(shell);
            shell = null;
        }
    }

    internal partial class ClientFileUpdater
    {
        /// <summary>The server's file list (remote mode): FileName, RelativePath, FileSize, LastWriteTime.</summary>
        private DataTable GetServerFileList()
        {
            ParamOUT output = FileLoad.WSHelper.CallServerCenterAgentHandle(new ParamIN() { WSType = FileLoad.WSHelper.WSTypeFileList });
            if (output.ErrorDataBase != 0 || output.ErrorDataProxy != 0)
                throw new Exception(output.ErrorDescription);
            if (output.dsOUT == null || output.dsOUT.Tables.Count == 0)
                throw new Exception("获取文件列表失败，请联系软件供应商");
            return output.dsOUT.Tables[0];
        }
    }
}

namespace ZalveZa.SmartClient.FileLoad
{
    internal partial class WSHelper
    {
        // The operation numbers of the updater's file service in the remote mode (the version is 92 and the
        // connection check 99 in the files; the server side of these two is not in the repository).
        internal const int WSTypeFileList = 93;
        internal const int WSTypeFileBlock = 94;

        /// <summary>The obfuscator's constructor hook; nothing to do.</summary>
        private static void auv(object target) { }
    }

    internal partial class Plug_FileLoad_OnLine
    {
        /// <summary>One block of a file from the server (remote mode): file, position and size in, bytes out.</summary>
        protected override byte[] GetBlockData(string fileName, long pos, int blockSize, int maxThreadCount)
        {
            DataSet dsIN = new DataSet("DSIN");
            DataTable dtIN = new DataTable("DTIN");
            AddColumn(GetColumns(dtIN), "FileName", typeof(string));
            AddColumn(GetColumns(dtIN), "Pos", typeof(long));
            AddColumn(GetColumns(dtIN), "BlockSize", typeof(int));
            AddTable(GetTables(dsIN), dtIN);
            object row = NewRow(dtIN);
            SetRowValue(row, "FileName", fileName);
            SetRowValue(row, "Pos", pos);
            SetRowValue(row, "BlockSize", blockSize);
            AddRow(GetRows(dtIN), row);
            AcceptChanges(dsIN);
            ParamOUT output = (ParamOUT)CallServer(new ParamIN() { WSType = WSHelper.WSTypeFileBlock, dsIN = dsIN });
            if (output.ErrorDataBase != 0 || output.ErrorDataProxy != 0)
                throw new Exception(output.ErrorDescription);
            if (output.dsOUT == null || GetCount(GetTables(output.dsOUT)) == 0 || GetCount(GetRows(GetTableAt(GetTables(output.dsOUT), 0))) == 0)
                throw new Exception("文件[" + fileName + "]下载失败。");
            return (byte[])GetRowValue(GetRowAt(GetRows(GetTableAt(GetTables(output.dsOUT), 0)), 0), "BlockData");
        }
    }
}

namespace ZalveZa.Properties
{
    internal static class Resources
    {
        /// <summary>The application-list icon; the image is not in the repository, so a blank one.</summary>
        internal static Bitmap AppList { get { return new Bitmap(48, 48); } }
    }
}

namespace Frame
{
    internal partial class AppHelper
    {
        /// <summary>The obfuscator's constructor hook; nothing to do.</summary>
        private static void OnConstructed(object target) { }
    }
}

namespace Frame.Support
{
    internal partial class SupportObject
    {
        private static void OnConstructed(object target) { }
    }
}

namespace Frame.Global
{
    /// <summary>
    /// The object-storage (OSS) settings of the SaaS updater. AppHelper.LoadOssSettings fills
    /// BucketName and CdnUrl from TSTestURL.ini ([OSS] BucketName, CDNUrl); the environment code
    /// (EnvCode) comes from the ini's ServerCode, RENVATORSaasURL.xml or the registration service.
    /// </summary>
    internal static class GlobalData
    {
        /// <summary>The files come from the object storage (true), not through the remoting server.</summary>
        public static bool UseOSS = true;
        public static string EnvCode = "";
        public static string BucketName = "";
        /// <summary>The download address prefix of the stored files.</summary>
        public static object CdnUrl = "";
        public static string AccessKeyID = "";
        public static string AccessKeySecret = "";

        /// <summary>An absolute http(s) address.</summary>
        public static bool CheckAddress(object address)
        {
            Uri uri;
            return Uri.TryCreate(Convert.ToString(address), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        public static OSSHelper GetOSSHelper()
        {
            return new OSSHelper(AccessKeyID, AccessKeySecret, BucketName, (string)CdnUrl);
        }
    }
}
