/*
 * Holds the app's static helpers: message boxes, a daily log writer, reading logging and OSS
 * settings from an INI file beside the executable, and a lazily built SOAP client for the register
 * service. Logging stays off until LoadOssSettings reads NeedLog. ShowError and LogError gather
 * message, stack trace and inner exceptions and pass them to WriteLog. GetSaasServer and
 * TestWebConnection build the client on first use and turn failures into a logged error and a null
 * or false result.
 */
namespace Frame
{

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZENROVIO.Setting;
    using Frame.Global;
    using Newtonsoft.Json;
    using ZalveZa.ProductRegister;

    internal partial class AppHelper
    {
        private static IniClass configFile = null;
        /// <summary>
        /// Stays false until LoadOssSettings parses NeedLog from the INI file, and every logging
        /// path checks it first.
        /// </summary>
        private static bool needLog = false;
        /// <summary>
        /// WriteLog holds this lock while it touches the log file. The field is public, so outside
        /// code that holds it also delays logging.
        /// </summary>
        public static object SyncRoot = new object();
        /// <summary>
        /// InitRegisterService may replace this with a fallback or an INI value. It is cast to
        /// string when given to the client.
        /// </summary>
        internal static object ServiceUrl = "http://register-a.example:8012/NewWebRegister.asmx";
        private static NewWebRegister registerService = null;
        private static Assembly ossAssembly = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppHelper()
        {
            OnConstructed(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowError(object e)
        {
            // An argument that is not an Exception throws InvalidCastException here, and null
            // fails when Message is read.
            Exception ex = (Exception)e;
            string message = ex.Message;
            if (message == "")
                return;

            MessageBox.Show(message, "杜特提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            if (!needLog)
                return;

            // The log text keeps the stack trace that the dialog hides, followed by any inner
            // exceptions.
            message = message + Environment.NewLine + "-- More Info --" + Environment.NewLine + ex.StackTrace;
            AppendInnerException(ref message, ex);
            WriteLog("Error", message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogError(object e)
        {
            if (!needLog)
                return;

            Exception ex = (Exception)e;
            string message = ex.Message + Environment.NewLine + "-- More Info --" + Environment.NewLine + ex.StackTrace;
            AppendInnerException(ref message, ex);
            WriteLog("Error", message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AppendInnerException(ref string message, object e)
        {
            // Recurses down the InnerException chain and stops at the first inner exception with
            // an empty message. For outer, A with text, B empty, then C, only A is added.
            Exception inner = ((Exception)e).InnerException;
            if (inner == null)
                return;

            if (inner.Message != "")
            {
                message = message + Environment.NewLine + inner.Message + Environment.NewLine
                    + "-- More Info --" + Environment.NewLine + inner.StackTrace;
                AppendInnerException(ref message, inner);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowInfo(object e)
        {
            MessageBox.Show((string)e, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowConfirm(object e)
        {
            // Button2 makes No the default, so pressing Enter declines and callers see a result
            // other than DialogResult.Yes.
            return MessageBox.Show((string)e, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadOssSettings()
        {
            // Without the INI file, needLog, BucketName and CdnUrl keep their current values.
            if (!ConfigFile.ExistIniFile())
                return;

            // A missing or unparsable value sets needLog to false, so the WriteLog calls below
            // write only when the flag is true.
            bool.TryParse(ConfigFile.IniReadValue("webservice", "NeedLog"), out needLog);

            string bucketName = ConfigFile.IniReadValue("OSS", "BucketName");
            if (bucketName != "")
                GlobalData.BucketName = bucketName;
            WriteLog("", GlobalData.BucketName);

            // The CDN address is chosen in this order: a non-empty INI CDNUrl wins, else the
            // current GlobalData value if CheckAddress accepts it, else the fallback constant.
            string cdnUrl = (string)GlobalData.CdnUrl;
            if (!GlobalData.CheckAddress(cdnUrl))
                cdnUrl = "http://cdn.example";

            if (ConfigFile.IniReadValue("OSS", "CDNUrl") != "")
                cdnUrl = ConfigFile.IniReadValue("OSS", "CDNUrl");

            if (cdnUrl != "")
                GlobalData.CdnUrl = cdnUrl;

            WriteLog("", "Read-CDNUrl:" + (string)GlobalData.CdnUrl);
        }

        public static IniClass ConfigFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The path is fixed beside the executable. The file need not exist, because
                // callers check ExistIniFile.
                if (configFile == null)
                    configFile = new IniClass(Path.Combine(Application.StartupPath, "TSTestURL.ini"));

                return configFile;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(object logType, object message)
        {
            if (!needLog)
                return;

            lock (SyncRoot)
            {
                FileStream fs = null;
                StreamWriter sw = null;

                // Any failure in here is swallowed, including directory creation or a non-string
                // message, so logging does not throw to the caller.
                try
                {
                    string path = Path.Combine(Application.StartupPath, "Log");

                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);

                    // There is one file per log type per day. Type Error gives ErrorLog plus the
                    // yyyyMMdd date, and an empty type gives only Log plus the date.
                    string fileName = Path.Combine(path, string.Format("{0}Log{1}.log", logType, DateTime.Today.ToString("yyyyMMdd")));

                    message = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "   " + (string)message;

                    if (!File.Exists(fileName))
                    {
                        using (fs = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write))
                        using (sw = new StreamWriter(fs))
                        {
                            sw.WriteLine((string)message);
                        }
                        return;
                    }

                    using (fs = new FileStream(fileName, FileMode.Append, FileAccess.Write))
                    using (sw = new StreamWriter(fs))
                    {
                        sw.WriteLine((string)message);
                    }
                }
                catch
                {
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                        sw.Dispose();
                    }

                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitRegisterService()
        {
            // If the current URL fails CheckAddress, the next constant is tried, then a third. A
            // non-empty INI NewWebRegister value then overrides whichever was kept, without being
            // checked.
            if (!GlobalData.CheckAddress(ServiceUrl))
                ServiceUrl = "http://203.0.113.10:8012/NewWebRegister.asmx";

            if (!GlobalData.CheckAddress(ServiceUrl))
                ServiceUrl = "http://register-b.example:8012/NewWebRegister.asmx";

            if (ConfigFile.ExistIniFile())
            {
                string url = ConfigFile.IniReadValue("webservice", "NewWebRegister");
                if (url != "")
                    ServiceUrl = url;
            }

            registerService = new NewWebRegister();
            registerService.Url = (string)ServiceUrl;

            MySoapHeader header = new MySoapHeader();
            header.SoftWareForm = "AlteFen_RENVATORSaas";
            registerService.MySoapHeaderValue = header;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetSaasServer(int customerType)
        {
            DataTable table = null;

            try
            {
                if (registerService == null)
                    InitRegisterService();

                // The reply is a JSON object whose data entry holds table text, parsed into a
                // DataTable. A missing key, an empty value or any exception leaves the result
                // null.
                var result = JsonConvert.DeserializeObject<Dictionary<string, object>>((string)registerService.GetSaasServerIPAndPortByCustomerType(customerType));

                if (result.ContainsKey("data"))
                {
                    if (result["data"].ToString() != "")
                        table = JsonConvert.DeserializeObject<DataTable>(result["data"].ToString());
                }
            }
            catch (Exception e)
            {
                LogError(e);
            }

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TestWebConnection()
        {
            string result = "";
            bool connected = false;

            try
            {
                if (registerService == null)
                    InitRegisterService();

                // Any non-empty reply counts as connected without its content being read. An empty
                // reply or an exception returns false.
                result = (string)registerService.GetWebConnection();

                WriteLog("", "GetWebConnection_ResultJson:" + result);

                if (result != "")
                    connected = true;
            }
            catch (Exception e)
            {
                LogError(e);
            }

            return connected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadOssAssembly(object state)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Aliyun.OSS.dll");
            if (!File.Exists(path))
                return;

            // The assembly is loaded once from a byte array, so the DLL file is not held open, and
            // cached for later calls.
            if (ossAssembly == null)
                ossAssembly = Assembly.Load(File.ReadAllBytes(path));

            ossAssembly.GetType("Aliyun.OSS.Common.OssException");
        }

        public delegate void SimpleHandler();
    }
}
