/*
 * Main turns the command-line arguments into key=value pairs and checks them. It requires a
 * SoftWareType of 0 or 3, and a RegisterID that equals the value stored in Register.ini. It then
 * either opens frmRegDBTools alone or runs frmVerifyRegister. After verification it first tries
 * WriteRegModuleInfos, which fetches EncryptionTxt rows from WebRegister and saves them through
 * SettingHelper. If that fails, a registered result goes through RegisterManager and an
 * unregistered one runs frmSelectRegister. The outcome is recorded as the IsReged and IsVerify
 * keys of the RegesterTask section in Register.ini, and CurrentSoftWareType must be set by Main
 * before any later step reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENROVIOWin.Register;
using ZENROVIOWin.WebReference;
using ZENROVIOWin.IniFileHelp;
using System.Data;
using System.IO;
using Runtime = System.Runtime.CompilerServices.MethodImplAttribute;
using O = System.Runtime.CompilerServices.MethodImplOptions;
using System.Runtime.CompilerServices;
using ZENROVIO.Setting;
using ZalveZa.MainForm;

namespace RegisterLauncher
{
    internal static class Program
    {
        /// <summary>
        /// Set only by Main, from SoftWareType 0 or 3. It is passed to the forms, and
        /// WriteRegModuleInfos casts it to a number for the WebRegister calls and the software-type
        /// ini.
        /// </summary>
        public static eSoftWareType CurrentSoftWareType;
        #region public Method

        /// <summary>
        /// Windows Forms dialogs need the single-threaded apartment set here.
        /// </summary>
        [STAThread]
        [Runtime(O.NoInlining)]
        private static void Main(string[] args)
        {
            Dictionary<string, string> arguments;
            string registerID;
            Ini4Register registerIni;
            string softRegType;
            string[] pair;
            int softTypeValue;
            frmRegDBTools regDBTools;
            frmVerifyRegister verifyRegister;

            f.r.bip("Register.exe -> Main()", "Start");
            // Without arguments nothing is parsed; the program shows the message and leaves before
            // any ini file is touched.
            if (args.Length == 0)
            {
                f.r.bim("无法自行启动该程序！");
                Application.Exit();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            l.z.chi();

            arguments = new Dictionary<string, string>();
            // Each argument is split on '='. Only exactly two parts give a key and value, so
            // "RegisterID=42" gives ("RegisterID","42") and "Flag" or "a=b=c" keep only the first
            // part with an empty value. A repeated key makes Dictionary.Add throw, and nothing
            // here catches it.
            for (int i = 0; i < args.Length; i++)
            {
                pair = args[i].Split('=');
                if (pair.Length != 2)
                    arguments.Add(pair[0], "");
                else
                    arguments.Add(pair[0], pair[1]);
            }

            // An absent RegisterID leaves this empty, so the comparison with Register.ini below
            // passes only if the stored value is also empty. A present but empty RegisterID exits
            // at once.
            registerID = "";
            if (arguments.ContainsKey("RegisterID"))
            {
                registerID = arguments["RegisterID"];
                if (registerID == "")
                {
                    f.r.bim("无法自行启动该程序！");
                    Application.Exit();
                    return;
                }
            }

            if (!arguments.ContainsKey("SoftWareType"))
            {
                f.r.bim("软件类型不存在，请与客服人员联系！");
                Application.Exit();
                return;
            }

            // A blank value becomes -1 and is rejected below. A non-numeric value makes
            // Convert.ToInt32 throw a FormatException, which this method does not catch.
            softTypeValue = string.IsNullOrWhiteSpace(arguments["SoftWareType"]) ? -1 : Convert.ToInt32(arguments["SoftWareType"]);
            // Only 0 (SOLRELIA) and 3 (RENVATOR) are accepted. Every other number exits after showing the
            // same message as a missing type.
            if (softTypeValue == 0)
            {
                CurrentSoftWareType = eSoftWareType.SOLRELIA;
            }
            else if (softTypeValue == 3)
            {
                CurrentSoftWareType = eSoftWareType.RENVATOR;
            }
            else
            {
                f.r.bim("软件类型不存在，请与客服人员联系！");
                Application.Exit();
                return;
            }

            f.r.bip("Register.exe -> Main()", "Read Register.ini");
            // Ini4Register is used for Register.ini; if its file is missing the program exits
            // without writing any flags.
            registerIni = new Ini4Register();
            if (!registerIni.ExistIniFile)
            {
                f.r.bip("系统不存在文件", "Register.ini");
                Application.Exit();
                return;
            }

            // A mismatched RegisterID records "not registered, verification done" (IsReged 0,
            // IsVerify 1) before exiting, so whatever reads these flags sees a finished, failed
            // check.
            if (registerIni.IniReadValue("RegisterID", "RegesterTask") != registerID)
            {
                registerIni.IniWriteValue("IsReged", "0", "RegesterTask");
                registerIni.IniWriteValue("IsVerify", "1", "RegesterTask");
                Application.Exit();
                return;
            }

            softRegType = "";
            try
            {
                if (arguments.ContainsKey("SoftRegType"))
                    softRegType = arguments["SoftRegType"];
                else
                    softRegType = "";
            }
            catch (Exception ex)
            {
                f.r.bip("Throw Exception", ex.ToString());
            }

            // The RegDBTools mode shows only that dialog and exits. It skips verification, the web
            // service and every Register.ini write.
            if (softRegType == "RegDBTools")
            {
                regDBTools = new frmRegDBTools();
                try
                {
                    regDBTools.ShowDialog();
                }
                finally
                {
                    // Disposal is in finally so the dialog is released even if ShowDialog throws.
                    if (regDBTools != null)
                    {
                        regDBTools.Dispose();
                    }
                }
                Application.Exit();
                return;
            }

            f.r.bip("Register.exe -> Main()", "Start frmVerifyRegister()");
            // The verify form receives the current software type, and its IsReged result after
            // closing picks the branch below.
            verifyRegister = new frmVerifyRegister(CurrentSoftWareType);
            try
            {
                verifyRegister.ShowDialog();
                // Both branches first try WriteRegModuleInfos with zero IDs and no client, so it
                // builds its own service client. True means module data were saved and IsReged was
                // set to 1.
                if (verifyRegister.IsReged)
                {
                    string message;
                    f.r.bip("Register.exe -> WriteRegModuleInfos()", "Start WriteRegModuleInfos()");
                    bool written = WriteRegModuleInfos(0L, 0L, out message, null);
                    f.r.bip("Register.exe -> WriteRegModuleInfos()", "End WriteRegModuleInfos()");
                    if (!written)
                    {
                        f.r.bip("Register.exe -> Main()", "Start RegisterManger()");
                        // A registered user whose module data could not be fetched goes through
                        // the fuller RegisterManager sequence.
                        RegisterManager();
                        f.r.bip("Register.exe -> Main()", "End RegisterManger()");
                    }
                    Application.Exit();
                }
                else
                {
                    string message;
                    f.r.bip("Register.exe -> WriteRegModuleInfos()", "Start WriteRegModuleInfos()");
                    bool written = WriteRegModuleInfos(0L, 0L, out message, null);
                    f.r.bip("Register.exe -> WriteRegModuleInfos()", "End WriteRegModuleInfos()");
                    if (!written)
                    {
                        f.r.bip("Register.exe -> Main()", "Start frmSelectRegister()");
                        // An unregistered user with no module data gets the selection form.
                        // Application.Run blocks until that form closes.
                        frmSelectRegister selectRegister = new frmSelectRegister(CurrentSoftWareType);
                        f.r.bip("Register.exe -> Main()", "End frmSelectRegister()");
                        Application.Run(selectRegister);
                    }
                    Application.Exit();
                }
            }
            finally
            {
                // Disposed in finally so the form is released even when a nested form or
                // WriteRegModuleInfos throws.
                if (verifyRegister != null)
                {
                    verifyRegister.Dispose();
                }
            }
            f.r.bip("Register.exe -> Main()", "End frmReguster()");
        }

        /// <summary>
        /// If the module registration file is valid, encryption text is requested again through
        /// GetEncryptionTxt; otherwise the AutoRegister form runs until closed. VerifyRegistration
        /// runs in both cases to write the final flags, and any exception is caught and forwarded
        /// to WriteErrorLog so Main still reaches Application.Exit.
        /// </summary>
        [Runtime(O.NoInlining)]
        public static void RegisterManager()
        {
            try
            {
                ReadAllSetting();
                if (IsModuleRegFileValid())
                {
                    FetchEncryptionTxt();
                }
                else
                {
                    RunForm(new AutoRegister(false, CurrentSoftWareType));
                }
                RunVerifyRegistration();
            }
            catch (Exception e)
            {
                WriteErrorLog("RegisterManger() Throw Exception", e.ToString());
            }
        }

        #endregion

        #region private Method

        /// <summary>
        /// Reads company and agent details from strSoftWareType.ini and TSAgentSetting.ini and
        /// checks them with CheckRegInfo_Agent. On success it calls WriteRegModuleInfos with the
        /// IDs the service returned. Any exception, including a non-numeric AgentID, is caught at
        /// the end and forwarded to WriteErrorLog.
        /// </summary>
        [Runtime(O.NoInlining)]
        private static void GetEncryptionTxt()
        {
            try
            {
                ReadAllSetting();
                IniClass softWareIni = new IniClass((string)Concat(GetStartupPath(), "\\strSoftWareType.ini"));
                ReadIni(softWareIni, "SoftWareType", "TSFactoryAccountName");
                WebRegister webRegister = new WebRegister();
                MySoapHeader header = new MySoapHeader();
                SetHeaderUserName(header, "YOUR_SOAP_USER");
                SetHeaderPassword(header, "YOUR_SOAP_PASSWORD");
                // The signature is computed from the user name and password read back from the
                // header, so both setters must run before this line.
                SetHeaderSignature(header, ComputeSignature(GetHeaderUserName(header), GetHeaderPassword(header)));
                SetSoapHeader(webRegister, header);
                SetServiceUrl(webRegister, GetServiceUrl());
                ReadIni(softWareIni, "SoftWareType", "ProductUserFactoryID");
                long userFactoryID = 0;
                ReadIni(softWareIni, "SoftWareType", "TSFactoryAccountID");
                long factoryAccountID = 0;
                string factoryAccountName = (string)ReadIni(softWareIni, "SoftWareType", "TSFactoryAccountName");
                string factoryAddress = (string)ReadIni(softWareIni, "SoftWareType", "TSFAE_Address");
                string factoryRegisterMan = (string)ReadIni(softWareIni, "SoftWareType", "TSFactoryRegisterMan");
                string userName = (string)ReadIni(softWareIni, "SoftWareType", "UserName");
                string emptyArg3 = "";
                string contactName = userName;
                string emptyArg1 = "";
                long registerResult = 0;
                string result = "";
                short reservedFlag = 0;
                string emptyArg2 = "";
                // The serial code is stored in strSoftWareType.ini before the service call, so it
                // stays recorded even if the call fails.
                WriteIni(softWareIni, "SoftWareType", "SoftWareSerialCode", GetSoftWareSerialCode());

                // The key type sent is 1 only when SettingDW.RegKeyType is 1; every other setting
                // sends 0.
                short regKeyType = 0;
                if (SettingDW.RegKeyType == 1)
                {
                    regKeyType = 1;
                }

                IniClass agentIni = new IniClass((string)Concat(GetStartupPath(), "\\TSAgentSetting.ini"));
                long agentID;
                // A blank or missing AgentID becomes 0; otherwise the text is parsed, and a
                // non-numeric value throws into the catch below.
                if (IsNullOrWhiteSpace(ReadIni(agentIni, "TSClientSet", "AgentID")))
                {
                    agentID = 0;
                }
                else
                {
                    agentID = ParseInt64(ReadIni(agentIni, "TSClientSet", "AgentID"));
                }

                // The service fills the register result, account ID and user factory ID through
                // out parameters. An empty returned string means success, and any other text is
                // shown to the user.
                result = webRegister.CheckRegInfo_Agent(factoryAccountName, emptyArg1, factoryAddress, factoryRegisterMan, userName, emptyArg2, contactName, emptyArg3, (string)GetSoftWareSerialCode(), regKeyType, reservedFlag, GetCustomerID(), agentID, out registerResult, out factoryAccountID, out userFactoryID);
                if (NotEqual(result, ""))
                {
                    ShowNotice(result);
                    return;
                }
                // The configured client is passed on, so WriteRegModuleInfos reuses it and skips
                // building its own header and URL.
                WriteRegModuleInfos(ToInt64(userFactoryID), ToInt64(factoryAccountID), out result, webRegister);
            }
            catch (Exception ex)
            {
                WriteErrorLog("GetEncryptionTxt() Throw Exception", ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Sets IsReged in Register.ini from the module registration file's validity, with IsVerify
        /// 1 either way. An empty TSFactoryAccountName then forces IsReged back to 0. It has no try
        /// of its own and relies on RegisterManager's catch.
        /// </summary>
        [Runtime(O.NoInlining)]
        private static void VerifyRegistration()
        {
            IniClass registerIni;
            ReadAllSetting();
            registerIni = new IniClass((string)Concat(GetStartupPath(), "\\Register.ini"));
            if (IsModuleRegFileValid())
            {
                WriteIni(registerIni, "RegesterTask", "IsReged", "1");
                WriteIni(registerIni, "RegesterTask", "IsVerify", "1");
            }
            else
            {
                ShowMessage("注册码无效或者未检测到加密锁，无法登录！");
                WriteIni(registerIni, "RegesterTask", "IsReged", "0");
                WriteIni(registerIni, "RegesterTask", "IsVerify", "1");
            }

            // This check must come after the validity branch, because its write is meant to
            // override an IsReged of 1 written above.
            if (AreEqual(ReadIni(new IniClass((string)Concat(GetStartupPath(), "\\strSoftWareType.ini")), "SoftWareType", "TSFactoryAccountName"), ""))
            {
                WriteIni(registerIni, "RegesterTask", "IsReged", "0");
                WriteIni(registerIni, "RegesterTask", "IsVerify", "1");
            }
        }

        /// <summary>
        /// Returns true only when the service returns a table with at least one row. In that case
        /// the module texts are saved and IsReged becomes 1; any other outcome writes IsReged 0 and
        /// returns false. The message holds the last service text.
        /// </summary>
        [Runtime(O.NoInlining)]
        private static bool WriteRegModuleInfos(long userFactoryID, long factoryAccountID, out string message, WebRegister webRegister = null)
        {
            Ini4Register registerIni;
            bool written;
            DataTable encryptionTable;
            MySoapHeader header;
            List<string> moduleInfos;
            IEnumerator rowEnumerator;

            registerIni = new Ini4Register();
            message = string.Empty;
            written = false;

            // With no client supplied, one is built and signed here. The current software type and
            // serial code are also set on Ini4strSoftWareType; a supplied client skips all of
            // this.
            if (webRegister == null)
            {
                webRegister = new WebRegister();
                header = new MySoapHeader();
                SetHeaderUserName(header, "YOUR_SOAP_USER");
                SetHeaderPassword(header, "YOUR_SOAP_PASSWORD");
                SetHeaderSignature(header, ComputeSignature(GetHeaderUserName(header), GetHeaderPassword(header)));
                SetSoapHeader(webRegister, header);
                SetServiceUrl(webRegister, GetServiceUrl());
                Ini4strSoftWareType softWareTypeIni = new Ini4strSoftWareType();
                int softWareType = (int)CurrentSoftWareType;
                SetSoftWareType(softWareTypeIni, softWareType.ToString());
                SetSoftWareSerialCode(softWareTypeIni, GetSoftWareSerialCode());
            }

            encryptionTable = webRegister.GetEncryptionTxt((short)CurrentSoftWareType, (string)GetSoftWareSerialCode(), userFactoryID, factoryAccountID, ToInt16(0), out message);
            // A null table and an empty table (checked next) lead to the same result: IsReged 0,
            // IsVerify 1, return false.
            if (encryptionTable == null)
            {
                registerIni.IniWriteValue("IsReged", "0", "RegesterTask");
                registerIni.IniWriteValue("IsVerify", "1", "RegesterTask");
                written = false;
                return written;
            }

            if (GetRowCount(GetRows(encryptionTable)) <= 0)
            {
                registerIni.IniWriteValue("IsReged", "0", "RegesterTask");
                registerIni.IniWriteValue("IsVerify", "1", "RegesterTask");
                written = false;
                return written;
            }

            moduleInfos = new List<string>();
            // Collects the EncryptionTxt column of every row as a string in row order. A DBNull
            // value becomes an empty string, and a missing column throws.
            rowEnumerator = (IEnumerator)GetRowEnumerator(GetRows(encryptionTable));
            try
            {
                while (MoveNext(rowEnumerator))
                {
                    DataRow row = (DataRow)GetCurrent(rowEnumerator);
                    moduleInfos.Add(GetField(row, "EncryptionTxt").ToString());
                }
            }
            finally
            {
                // The enumerator is disposed only if it implements IDisposable.
                IDisposable disposable = rowEnumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }

            // Any existing DBModules.tsr is deleted before the new module list is saved.
            if (FileExists(Concat(GetStartupPath(), "\\DBModules.tsr")))
            {
                DeleteFile(Concat(GetStartupPath(), "\\DBModules.tsr"));
            }
            // This call overwrites message, so on success the caller sees the text from
            // UpdateIsChange, not from GetEncryptionTxt.
            webRegister.UpdateIsChange((short)CurrentSoftWareType, (string)GetSoftWareSerialCode(), userFactoryID, out message);
            SettingHelper.WriteRegModuleInfos(moduleInfos);
            registerIni.IniWriteValue("IsReged", "1", "RegesterTask");
            registerIni.IniWriteValue("IsVerify", "1", "RegesterTask");
            written = true;
            // The success line also goes through WriteErrorLog, the same path used for exceptions.
            WriteErrorLog("WriteRegModuleInfos() ", "获取密文成功(重新安装)");
            return written;
        }

        #region Act


        public static object LastMessage = "";

        [Runtime(O.NoInlining)]
        internal static void ReadAllSetting()
        {
            SettingHelper.ReadAllSetting();
        }

        [Runtime(O.NoInlining)]
        internal static bool IsModuleRegFileValid()
        {
            return SettingHelper.GetModuleRegFileIsValid();
        }

        /// <summary>
        /// The argument must be a Form, or the cast throws. Application.Run blocks until that form
        /// closes.
        /// </summary>
        [Runtime(O.NoInlining)]
        internal static void RunForm(object e)
        {
            Application.Run((Form)e);
        }

        [Runtime(O.NoInlining)]
        internal static void FetchEncryptionTxt()
        {
            GetEncryptionTxt();
        }

        [Runtime(O.NoInlining)]
        internal static void RunVerifyRegistration()
        {
            VerifyRegistration();
        }

        [Runtime(O.NoInlining)]
        internal static void WriteErrorLog(object e, object o)
        {
            // Forwards both values unchanged to f.r.bip.
            f.r.bip(e, o);
        }

        [Runtime(O.NoInlining)]
        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        [Runtime(O.NoInlining)]
        internal static object Concat(object e, object o)
        {
            // Both values must be strings; a null string is concatenated as empty.
            return string.Concat((string)e, (string)o);
        }

        [Runtime(O.NoInlining)]
        internal static object ReadIni(object e, object o, object key)
        {
            // The arguments are section, then key, as in ReadIni(ini, "SoftWareType", "UserName").
            return ((IniClass)e).IniReadValue((string)o, (string)key);
        }

        [Runtime(O.NoInlining)]
        internal static void SetHeaderUserName(object e, object o)
        {
            ((MySoapHeader)e).UserName = (string)o;
        }

        [Runtime(O.NoInlining)]
        internal static void SetHeaderPassword(object e, object o)
        {
            ((MySoapHeader)e).PassWord = (string)o;
        }

        [Runtime(O.NoInlining)]
        internal static object GetHeaderUserName(object e)
        {
            return ((MySoapHeader)e).UserName;
        }

        [Runtime(O.NoInlining)]
        internal static object GetHeaderPassword(object e)
        {
            return ((MySoapHeader)e).PassWord;
        }

        [Runtime(O.NoInlining)]
        internal static object ComputeSignature(object e, object o)
        {
            // Returns the value of b.n.cj for the user name and password; it becomes the header
            // signature.
            return b.n.cj(e, o);
        }

        [Runtime(O.NoInlining)]
        internal static void SetHeaderSignature(object e, object o)
        {
            ((MySoapHeader)e).Signature = (string)o;
        }

        [Runtime(O.NoInlining)]
        internal static void SetSoapHeader(object e, object o)
        {
            ((WebRegister)e).MySoapHeaderValue = (MySoapHeader)o;
        }

        [Runtime(O.NoInlining)]
        internal static object GetServiceUrl()
        {
            return d.q.dx();
        }

        [Runtime(O.NoInlining)]
        internal static void SetServiceUrl(object e, object o)
        {
            ((WebRegister)e).Url = (string)o;
        }

        [Runtime(O.NoInlining)]
        internal static object GetSoftWareSerialCode()
        {
            return Helper4RegistInfo.SoftWareSerialCode;
        }

        [Runtime(O.NoInlining)]
        internal static void WriteIni(object e, object o, object key, object value)
        {
            ((IniClass)e).IniWriteValue((string)o, (string)key, (string)value);
        }

        [Runtime(O.NoInlining)]
        internal static bool IsNullOrWhiteSpace(object e)
        {
            // Casts to string first, so a non-string value throws rather than counting as empty.
            return string.IsNullOrWhiteSpace((string)e);
        }

        [Runtime(O.NoInlining)]
        internal static long ParseInt64(object e)
        {
            // A null string yields 0 through Convert.ToInt64; text that is not a number throws a
            // FormatException.
            return Convert.ToInt64((string)e);
        }

        [Runtime(O.NoInlining)]
        internal static int GetCustomerID()
        {
            return Helper4RegistInfo.CustomerID;
        }

        [Runtime(O.NoInlining)]
        internal static bool NotEqual(object e, object o)
        {
            // Compares by string value, so null and "" count as different.
            return (string)e != (string)o;
        }

        [Runtime(O.NoInlining)]
        internal static void ShowNotice(object e)
        {
            f.r.bin(e);
        }

        [Runtime(O.NoInlining)]
        internal static long ToInt64(long e)
        {
            // Returns its argument unchanged.
            return Convert.ToInt64(e);
        }

        [Runtime(O.NoInlining)]
        internal static void ShowMessage(object e)
        {
            f.r.bim(e);
        }

        [Runtime(O.NoInlining)]
        internal static bool AreEqual(object e, object o)
        {
            // String value equality; a null ini value does not equal "".
            return (string)e == (string)o;
        }

        [Runtime(O.NoInlining)]
        internal static void SetSoftWareType(object e, object o)
        {
            ((Ini4strSoftWareType)e).SoftWareType = (string)o;
        }

        [Runtime(O.NoInlining)]
        internal static void SetSoftWareSerialCode(object e, object o)
        {
            ((Ini4strSoftWareType)e).SoftWareSerialCode = (string)o;
        }

        [Runtime(O.NoInlining)]
        internal static short ToInt16(int e)
        {
            // Values outside the short range make Convert.ToInt16 throw an OverflowException.
            return Convert.ToInt16(e);
        }

        [Runtime(O.NoInlining)]
        internal static object GetRows(object e)
        {
            return ((DataTable)e).Rows;
        }

        [Runtime(O.NoInlining)]
        internal static int GetRowCount(object e)
        {
            // DataTable.Rows is a DataRowCollection, which derives from
            // InternalDataCollectionBase, so this cast gives the row count.
            return ((InternalDataCollectionBase)e).Count;
        }

        [Runtime(O.NoInlining)]
        internal static object GetRowEnumerator(object e)
        {
            // The enumerator is returned as object; WriteRegModuleInfos casts it back and disposes
            // it when done.
            return ((InternalDataCollectionBase)e).GetEnumerator();
        }

        [Runtime(O.NoInlining)]
        internal static object GetCurrent(object e)
        {
            return ((IEnumerator)e).Current;
        }

        [Runtime(O.NoInlining)]
        internal static object GetField(object e, object o)
        {
            // Indexes the row by column name; an unknown name throws an ArgumentException.
            return ((DataRow)e)[(string)o];
        }

        [Runtime(O.NoInlining)]
        internal static bool MoveNext(object e)
        {
            return ((IEnumerator)e).MoveNext();
        }

        [Runtime(O.NoInlining)]
        internal static void DisposeObject(object e)
        {
            ((IDisposable)e).Dispose();
        }

        [Runtime(O.NoInlining)]
        internal static bool FileExists(object e)
        {
            // File.Exists returns false for a null or invalid path instead of throwing.
            return File.Exists((string)e);
        }

        [Runtime(O.NoInlining)]
        internal static void DeleteFile(object e)
        {
            // File.Delete does nothing when the file is already gone; WriteRegModuleInfos checks
            // for the file first anyway.
            File.Delete((string)e);
        }

        #endregion
    }
}
