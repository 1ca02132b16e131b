/*
 * Serves auto-update and advert requests: OnGetSPTypeMethod maps each SPType value to the name of
 * a public method, and those methods return their results through typed out parameters. The
 * version check hands off to TSAutoUpdate and logs what it returns. Starting an update writes the
 * chosen databases to an XML task file, copies program files into a backup folder and launches a
 * separate updater process, with both folders named by a timestamp task number. The advert path
 * reads an ini file to see whether the user acknowledged the advert in the last five days,
 * refreshes a cached advert file from a web service, and reads name/value rows out of it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using ZENROVIO.BLLSBBase.AutoUpdate;

using CYSAREX.DWPUB.BLL;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using System.IO;
using System.Windows.Forms;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// Has no fields, so each call builds what it needs from static settings, the startup folder
    /// and services.
    /// </summary>
    public class BLLAutoUpdate : BLLObjectBase
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLAutoUpdate()
        {
        }
        #endregion


        #region BasePropDelegate Members

        /// <summary>
        /// OnGetSPTypeMethod
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Each case returns a string identical to one of the public method names in this
            // class; any value without a case yields an empty string.
            string strReturn = "";
            switch (iSPType)
            {
                case (int)SPType.VerifyVersion:
                    strReturn = "VerifyVersion";
                    break;
                case (int)SPType.BeginUpdate:
                    strReturn = "BeginUpdate";
                    break;
                case (int)SPType.TestConnectServer:
                    strReturn = "TestConnectServer";
                    break;
                case (int)SPType.TestConnectSQL:
                    strReturn = "TestConnectSQL";
                    break;
                case (int)SPType.GetAdvert:
                    strReturn = "GetAdvert";
                    break;
                case (int)SPType.CustomAdvertKnow:
                    strReturn = "CustomAdvertKnow";
                    break;
                case (int)SPType.BLLAutoUpdate_GetSerial:
                    strReturn = "BLLAutoUpdate_GetSerial";
                    break;
                default:
                    strReturn = "";
                    break;
            }
            return strReturn;
        }

        #endregion

        #region VerifyVersion:校验监测版本

        /// <summary>
        /// VerifyVersion:校验监测版本
        /// </summary>
        /// <param name="args"></param>
        /// <param name="DLLVersionIsNew"></param>
        /// <param name="DBVersionIsNew"></param>
        /// <param name="DTDBVersion"></param>
        /// <param name="UpdateDescription"></param>
        /// <param name="ClientVersion"></param>
        /// <param name="ServerVersion"></param>
        public void VerifyVersion(DALExecuteArgs args, out t_Bool DLLVersionIsNew, out t_Bool DBVersionIsNew, out t_Table DTDBVersion, out t_nDesc UpdateDescription, out t_nDesc ClientVersion, out t_nDesc ServerVersion, t_ID UpdateType)
        {
            bool blnClientIsNeedUpdate = false, blnDBIsNeedUpdate = false;
            DataTable dtUpdateDB = null;
            string strUpdateDescription = null, strClientVersion = null, strServerVersion = null;
            // The update type defaults to 4 and is replaced only when the caller's UpdateType
            // holds a value; BeginUpdate applies the same default.
            int iUpdateType = 4;

            // Both flags start at 1 and are overwritten with StartVerify's answers once it
            // returns.
            DLLVersionIsNew = new t_Bool(1);
            DBVersionIsNew = new t_Bool(1);
            DTDBVersion = new t_Table();
            UpdateDescription = new t_nDesc();
            ClientVersion = new t_nDesc();
            ServerVersion = new t_nDesc();

            InfoShow("-------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "-------");
            InfoShow("正在调用WebService查询版本号");

            TSAutoUpdate autoUpdate = new TSAutoUpdate();
            if (UpdateType.Value.HasValue)
            {
                iUpdateType = UpdateType.Value.Value;
            }
            autoUpdate.StartVerify(out blnClientIsNeedUpdate, out blnDBIsNeedUpdate, out dtUpdateDB, out strUpdateDescription, out strClientVersion, out strServerVersion, iUpdateType);
            // Reading dtUpdateDB.Rows.Count needs StartVerify to return a table; the log entry is
            // written before any result is copied into the out parameters.
            InfoShow("调用结束，返回如下信息：\n客户端是否最新：" + blnClientIsNeedUpdate.ToString()
                + "\n数据库是否最新：" + blnDBIsNeedUpdate.ToString()
                + "\n已查询帐套数：" + dtUpdateDB.Rows.Count.ToString()
                + "\n更新备注：" + strUpdateDescription
                + "\n本地版本号：" + strClientVersion
                + "\n服务器版本号：" + strServerVersion);
            // The booleans become 1 or 0 for the t_Bool wrappers.
            DLLVersionIsNew.SetValueWithObject(blnClientIsNeedUpdate ? 1 : 0);
            DBVersionIsNew.SetValueWithObject(blnDBIsNeedUpdate ? 1 : 0);
            DTDBVersion.SetValueWithObject(dtUpdateDB);
            UpdateDescription.SetValueWithObject(strUpdateDescription);
            ClientVersion.SetValueWithObject(strClientVersion);
            ServerVersion.SetValueWithObject(strServerVersion);
        }

        /// <summary>
        /// JH、工作日志 消息记录
        /// </summary>
        /// <param name="sInfo"></param>
        private void InfoShow(string sInfo)
        {
            // Every message in this class goes through this single call to DAL.InfoShow.
            ZENROVIO.DALProfile.DAL.InfoShow(sInfo);
        }
        #endregion

        #region BeginUpdate:开始升级

        /// <summary>
        /// BeginUpdate:开始升级
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ClientVersion"></param>
        /// <param name="ServerVersion"></param>
        /// <param name="DTDBUpdate"></param>
        /// <param name="IsSingleMachine"></param>
        public void BeginUpdate(DALExecuteArgs args, t_nDesc ClientVersion, t_nDesc ServerVersion, t_Table DTDBUpdate, t_Bool IsSingleMachine, t_ID UpdateType)
        {
            string strStartupPath = null, strBackupPath = null, strUpdateTaskPath = null;
            string strArgument = null;

            // IsSingleMachine must carry a value for .Value.Value to succeed; the number goes
            // unchanged into the updater arguments.
            int iIsSingleMachine = IsSingleMachine.Value.Value;
            // yyyyMMddHHmmss gives a 14-digit task number, so two calls in the same second share
            // the same UpdateTask and AutoBackUp folders.
            string strTaskNo = DateTime.Now.ToString("yyyyMMddHHmmss");
            strStartupPath = System.Windows.Forms.Application.StartupPath;

            #region 保存升级帐套信息
            strUpdateTaskPath = strStartupPath + "\\UpdateTask\\" + strTaskNo;
            if (!Directory.Exists(strUpdateTaskPath))
            {
                // CreateDirectory also creates the UpdateTask parent folder when it is missing.
                Directory.CreateDirectory(strUpdateTaskPath);
            }
            strUpdateTaskPath = strStartupPath + "\\UpdateTask\\" + strTaskNo + "\\UpdateInfo.xml";
            // The list of databases to upgrade is written before the program files are backed up
            // and before the updater starts, so the updater can read UpdateInfo.xml from the
            // folder named by TaskNo. If writing the file fails, the error is passed on and the
            // updater is not started.
            ExportDataTable(strUpdateTaskPath, DTDBUpdate.Value);
            #endregion

            #region 备份程序文件
            strBackupPath = strStartupPath + "\\AutoBackUp\\" + strTaskNo;
            if (!Directory.Exists(strBackupPath))
            {
                Directory.CreateDirectory(strBackupPath);
            }
            // Only program files of the startup folder and of its Client folders are copied, into
            // AutoBackUp\TaskNo\SOLRELIA.
            ProcUpdateTask(strBackupPath);
            #endregion

            #region 生成升级程序参数
            // The placeholders {0} to {10} must stay in step with the order of the Format
            // arguments below; pairs are joined by '&' into one argument string.
            strArgument = @"TaskNo={0}&ServerVersion={1}&ClientVersion={2}"
                + @"&LoginSecure={3}&DBServer={4}&User={5}&Password={6}"
                + @"&ControlDBName={7}&IsSingleMachine={8}&DBGreen={9}&UpdateType={10}";
            // Login settings, server, control database name and DBGreen come from static settings
            // rather than from the parameters, and UpdateType falls back to 4 when empty.
            strArgument = string.Format(strArgument, strTaskNo, ServerVersion.Value, ClientVersion.Value.ToString(),
                ZENROVIO.Setting.SettingDBLink.LoginSecure.ToString(), ZENROVIO.Setting.SettingDBLink.DBServer,
                ZENROVIO.Setting.SettingDBLink.User, ZENROVIO.Setting.SettingDBLink.Password, ZENROVIO.Setting.SettingDBType.ControlDBName,
                iIsSingleMachine, ZENROVIO.Setting.SettingDBType.DBGreen,
                (!UpdateType.Value.HasValue) ? 4 : UpdateType.Value.Value);
            #endregion
            // The updater must sit beside the application; Process.Start does not wait, so this
            // method returns while the update runs in the other process.
            Process.Start(strStartupPath + "\\ZENROVIO.UpdateDownLoad.exe", strArgument);
        }
        #endregion

        #region TestConnectServer:远程测试链接
        /// <summary>
        /// TestConnectServer:远程测试链接
        /// </summary>
        /// <param name="args"></param>
        /// <param name="IsConnected"></param>
        /// <param name="RegeditType"></param>
        /// <param name="DeadLine"></param>
        public void TestConnectServer(DALExecuteArgs args, out t_Bool IsConnected, out t_Status RegeditType, out t_DTSmall DeadLine)
        {
            // Returns fixed values without contacting a server: connected is 1, registration
            // status 0, and the deadline is the configured ExpireDate.
            IsConnected = new t_Bool(1);
            DeadLine = new t_DTSmall(ZENROVIO.Setting.SettingDBType.ExpireDate);
            RegeditType = new t_Status(0);
        }
        #endregion

        #region TestConnectSQL:本地测试SQL

        /// <summary>
        /// TestConnectSQL:本地测试SQL
        /// </summary>
        /// <param name="args"></param>
        /// <param name="IsConnected"></param>
        public void TestConnectSQL(DALExecuteArgs args, out t_Bool IsConnected)
        {
            string strErrorText;
            DataSet dsDBOpen;
            DataRow rowDBInfo;
            // IsConnected starts at 0 and becomes 1 only when the test query returns at least one
            // row.
            IsConnected = new t_Bool(0);
            // FindAllDBAvailable runs outside the try, so its exceptions reach the caller;
            // failures inside the try only leave the result at 0.
            DataTable dtDBAvailable = (DataTable)CYSAREX.Data.Install.DBInstaller.FindAllDBAvailable();
            try
            {
                if (dtDBAvailable.Rows.Count > 0)
                {
                    // Only the first available database is tested; an empty list leaves
                    // IsConnected at 0.
                    rowDBInfo = dtDBAvailable.Rows[0];
                    // The row's DBAccountID selects the account to query; a reachable database
                    // whose dbo.BDNCode table is empty still reports not connected.
                    ZENROVIO.DALFactorySBBase.DataOpeartion.CreateGeneral().GetDataSet(ZENROVIO.DALFactorySBBase.DataOpeartion.FindAccountID(Convert.ToInt32(rowDBInfo["DBAccountID"])), "select top 1 NCodeItemID from dbo.BDNCode", out dsDBOpen, out strErrorText);
                    if (dsDBOpen != null && dsDBOpen.Tables.Count > 0 && dsDBOpen.Tables[0].Rows.Count > 0)
                    {
                        IsConnected.Value = 1;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the query counts as not connected.
                IsConnected.Value = 0;
            }
        }
        #endregion

        #region BLLAutoUpdate_GetSerial:获取客户端序列号


        /// <summary>
        /// BLLAutoUpdate_GetSerial:获取客户端序列号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="Serial"></param>
        /// <param name="isRockey"></param>
        /// <param name="AppType"></param>
        public void BLLAutoUpdate_GetSerial(DALExecuteArgs args, out t_Desc Serial, out t_Bool isRockey, out t_ID AppType)
        {
            string strSerial = null;
            bool isHaveRockey = false;
            int iAppType = 0;

            Serial = new t_Desc();
            isRockey = new t_Bool();
            AppType = new t_ID();
            // GetSerial supplies both the serial text and whether a Rockey is present; the flag is
            // stored as byte 1 or 0.
            ZENROVIO.Setting.SettingHelper.GetSerial(out strSerial, out isHaveRockey);
            iAppType = ZENROVIO.Setting.SettingDBType.AppType;
            Serial.Value = strSerial;
            isRockey.Value = Convert.ToByte(isHaveRockey ? 1 : 0);
            AppType.Value = iAppType;
        }

        #endregion

        #region ProcUpdateTask:备份程序文件

        /// <summary>
        /// 备份程序目录及Client目录中的程序文件
        /// </summary>
        /// <param name="strBackupPath">备份目录</param>
        private void ProcUpdateTask(string strBackupPath)
        {
            // Files go into an extra SOLRELIA subfolder of the task's backup folder.
            strBackupPath = strBackupPath + "\\SOLRELIA\\";
            if (!Directory.Exists(strBackupPath))
            {
                Directory.CreateDirectory(strBackupPath);
            }

            DirectoryInfo dirInfo = new DirectoryInfo(System.Windows.Forms.Application.StartupPath);
            // Top-level files of the startup folder are copied first; deeper levels are never
            // copied, only the direct subfolders picked below.
            CopyDirProxy(dirInfo, strBackupPath);
            DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
            string strFileName;

            for (int i = 0; i < dirInfos.Length; i++)
            {
                // Contains is case-sensitive, so only direct subfolders whose name contains
                // "Client" exactly are backed up; "client" is skipped.
                if (!dirInfos[i].Name.Contains("Client"))
                {
                    continue;
                }
                strFileName = strBackupPath + dirInfos[i].Name;
                if (!Directory.Exists(strFileName))
                {
                    Directory.CreateDirectory(strFileName);
                }
                CopyDirProxy(dirInfos[i], strFileName);
            }
        }

        /// <summary>
        /// 将目录中的程序文件(exe、dll、ini、config)拷贝到目标目录
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="strDest"></param>
        private void CopyDirProxy(DirectoryInfo dir, string strDest)
        {
            FileInfo[] fis = dir.GetFiles();
            for (int j = 0; j < fis.Length; j++)
            {
                // Matching uses Contains on the whole name, so a file such as "a.dll.bak" or
                // "b.config.old" is copied as well.
                if (fis[j].Name.Contains(".exe") || fis[j].Name.Contains(".dll")
                    || fis[j].Name.Contains(".ini") || fis[j].Name.Contains(".config"))
                {
                    // Callers pass destinations both with and without a trailing backslash, so one
                    // is added before joining the file name.
                    if (!strDest.EndsWith("\\"))
                    {
                        strDest = strDest + "\\";
                    }
                    // Overwrite is true, so a file already in the backup folder is replaced.
                    File.Copy(fis[j].FullName, strDest + fis[j].Name, true);
                }
            }
        }

        /// <summary>
        /// 备份需要升级的帐套数据库
        /// </summary>
        /// <param name="strBackupPath">备份目录</param>
        /// <param name="dtUpdateDB">需要升级的帐套</param>
        private void BackupUpdateDB(string strBackupPath, DataTable dtUpdateDB)
        {
            strBackupPath = strBackupPath + "\\DB\\";
            if (!Directory.Exists(strBackupPath))
            {
                Directory.CreateDirectory(strBackupPath);
            }
            int iDBCount, iNotNeedUpdateCount, iNeedUpdateCount;
            // Every known database is checked, but only those whose trimmed DBName also appears in
            // dtUpdateDB get a .bak file.
            foreach (DataRow dr in GetDBUpgradeInfo(out iDBCount, out iNotNeedUpdateCount, out iNeedUpdateCount).Rows)
            {
                string strDBName = dr["DBName"].ToString().TrimEnd();
                // Single quotes are doubled so that a name like a'b fits the DataTable.Select
                // filter syntax.
                if (dtUpdateDB.Select("DBName='" + strDBName.Replace("'", "''") + "'").Length == 0)
                {
                    continue;
                }
                // strBackupPath already ends with a separator, and another is added here before
                // the file name.
                string strBackupFile = strBackupPath + "\\" + strDBName + ".bak";
                CYSAREX.Data.Install.DBInstaller.Backup(strDBName, strBackupFile);
            }
        }

        /// <summary>
        /// 获取所有帐套及其是否需要升级
        /// </summary>
        /// <param name="iDBCount">帐套数</param>
        /// <param name="iNotNeedUpdateCount">不需要升级的帐套数</param>
        /// <param name="iNeedUpdateCount">需要升级的帐套数</param>
        /// <returns></returns>
        private DataTable GetDBUpgradeInfo(out int iDBCount, out int iNotNeedUpdateCount, out int iNeedUpdateCount)
        {
            bool blnNeedUpgrade = false, blnUpgradeFlag = false;
            int iUpgradeValue = 0;

            iNeedUpdateCount = 0;
            iDBCount = 0;
            iNotNeedUpdateCount = 0;
            DataTable dtDB = (DataTable)CYSAREX.Data.Install.DBInstaller.FindAllDB();
            // This method fills NeedUpdate, IsValid and ErrorMsg; the other added columns stay
            // DBNull here.
            dtDB.Columns.Add("NeedUpdate", typeof(string));
            dtDB.Columns.Add("IsValid", typeof(int));
            dtDB.Columns.Add("ErrorMsg", typeof(string));
            dtDB.Columns.Add("NeedUpdate4WebAutoUpdate", typeof(string));
            dtDB.Columns.Add("IsValid4WebAutoUpdate", typeof(int));
            dtDB.Columns.Add("ErrorMsg4WebAutoUpdate", typeof(string));
            dtDB.Columns.Add("OldWebAutoUpdateDBVersion", typeof(string));

            int iRowCount = dtDB.Rows.Count;
            for (int i = 0; i < iRowCount; i++)
            {
                // Reset on each row so that a database whose check throws does not inherit the
                // previous database's answer.
                blnNeedUpgrade = false;
                string strDBName = dtDB.Rows[i]["DBName"].ToString().TrimEnd();
                bool blnIsValid = false;
                string strErrorMsg = null;
                try
                {
                    // Only SqlException is caught, and it marks the row IsValid 0 with its
                    // message; other exception types leave the method.
                    CYSAREX.Data.Install.DBInstaller.NeedUpgrade(strDBName, ref blnNeedUpgrade, ref blnUpgradeFlag, ref iUpgradeValue);
                    blnIsValid = true;
                }
                catch (SqlException errInfo)
                {
                    strErrorMsg = errInfo.Message;
                }
                dtDB.Rows[i]["IsValid"] = blnIsValid ? 1 : 0;
                dtDB.Rows[i]["ErrorMsg"] = strErrorMsg;
                if (blnNeedUpgrade)
                {
                    // Only databases that need upgrading get "是"; the rest keep DBNull in
                    // NeedUpdate.
                    dtDB.Rows[i]["NeedUpdate"] = "是";
                    iNeedUpdateCount = iNeedUpdateCount + 1;
                }
            }
            iDBCount = dtDB.Rows.Count;
            // For example, 5 databases with 2 needing upgrade give 3 here; databases whose check
            // failed are counted as not needing an update.
            iNotNeedUpdateCount = iDBCount - iNeedUpdateCount;
            return dtDB;
        }
        #endregion

        #region ExportDataTable:导出临时表数据
        private void ExportDataTable(string strFileName, DataTable dataTable)
        {
            try
            {
                DataSet objDS = new DataSet("DS");
                // The table is copied because a DataTable that already belongs to a DataSet cannot
                // be added to another one, and the caller's table stays as it was.
                objDS.Tables.Add(dataTable.Copy());
                // WriteSchema stores the column types with the rows, so the file can be read back
                // into a typed table.
                objDS.WriteXml(strFileName, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region WriteLog:工作日志

        /// <summary>
        /// 工作日志
        /// </summary>
        /// <param name="strTaskNo"></param>
        /// <param name="strErrorInfo"></param>
        private void WriteLog(string strTaskNo, string strErrorInfo)
        {
            // Appends to UpdateLog.log in the task's UpdateTask folder; that folder must already
            // exist, as BeginUpdate creates it, or the StreamWriter throws.
            using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\UpdateTask\\" + strTaskNo + "\\UpdateLog.log", true))
            {
                strErrorInfo = DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss]:") + strErrorInfo;
                sw.WriteLine(strErrorInfo);
            }
        }

        #endregion

        #region BLLAutoUpdate_GetAdvert:获取广告

        /// <summary>
        /// 记录用户已知晓广告及知晓时间
        /// </summary>
        /// <param name="args"></param>
        public void CustomAdvertKnow(DALExecuteArgs args)
        {
            // Writes the same CustomAdvert.ini keys that IsAdvert reads, with KnowTime stored as
            // yyyy-MM-dd for IsAdvert to parse back.
            string strCustomIniPath = Application.StartupPath + "\\TSDLL" + "\\CustomAdvert.ini";
            IniClass ini = new IniClass(strCustomIniPath);
            ini.IniWriteValue("CustomConfig", "IsKnow", "1");
            ini.IniWriteValue("CustomConfig", "KnowTime", DateTime.Now.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// 获取广告
        /// </summary>
        /// <param name="args"></param>
        /// <param name="AdvertImgStr">广告图片 xmlbyte字符串</param>
        /// <param name="URL">广告连接</param>
        /// <param name="ShowTime">广告显示时间</param>
        /// <param name="IsExistsAdvert">是否存在公告</param>
        public void GetAdvert(DALExecuteArgs args, out t_nText AdvertImgStr, out t_Desc URL, out t_ID ShowTime, out t_Bool IsExistsAdvert)
        {
            // The outputs start empty, with ShowTime 5 and IsExistsAdvert 0, which is what the
            // caller receives on every early return.
            ShowTime = new t_ID(5);
            URL = new t_Desc();
            AdvertImgStr = new t_nText();
            IsExistsAdvert = new t_Bool(0);

            string strAppStartupPath = Application.StartupPath + "\\TSDLL";
            if (Directory.Exists(strAppStartupPath) == false)
            {
                // TSDLL is created here because both the ini file and the advert file live in it.
                Directory.CreateDirectory(strAppStartupPath);
            }
            bool blnOpen;
            IsAdvert(out blnOpen);
            // An advert acknowledged within the last five days ends the call before any download.
            if (blnOpen == false)
            {
                return;
            }

            string strAdvertPath;
            strAdvertPath = strAppStartupPath + "\\CYSAREX.DLL.TSAdvert.dll";

            // A missing file sends a fixed early date as the last update time; otherwise the
            // file's creation time is sent, which the download step sets to the update time the
            // service returned.
            if (File.Exists(strAdvertPath) == false)//如果这个图片不存在
            {
                ExportAdvertPicture(strAdvertPath, (new DateTime(2000, 1, 1)));
            }
            else
            {
                ExportAdvertPicture(strAdvertPath, new FileInfo(strAdvertPath).CreationTime);
            }
            DataTable dtAdvert;

            string strAdvertImgStr, strURL; int iShowTime;
            // The cached file is read as name/value rows; no table or no rows ends the call with
            // no advert.
            dtAdvert = ZENROVIO.BLLSBBase.Helper.ReadXML.ReadXMLData("CYSAREX.DLL.TSAdvert.dll", strAdvertPath);
            if (dtAdvert == null || dtAdvert.Rows.Count <= 0)
            {
                return;
            }
            strURL = "";
            strAdvertImgStr = "";
            iShowTime = 5;
            // Unknown names are ignored, and if a name repeats, the last row wins.
            foreach (DataRow dr in dtAdvert.Rows)
            {
                string strName = dr["Name"].ToString().TrimEnd();
                string strValue = dr["Value"].ToString().TrimEnd();
                if (strName.Equals("URL"))
                {
                    strURL = strValue;
                    continue;
                }
                if (strName.Equals("AdvertImg"))
                {
                    strAdvertImgStr = strValue;
                    continue;
                }
                if (strName.Equals("ShowTime")) //广告显示时间
                {
                    // TryParse sets iShowTime to 0 when the text is not a number, replacing the
                    // default 5.
                    int.TryParse(strValue, out iShowTime);
                    continue;
                }
            }

            // An advert counts as present only when it has image text; a URL alone is not enough.
            if (strAdvertImgStr == "")
            {
                return;
            }
            IsExistsAdvert = new t_Bool(1);
            URL.SetValueWithObject(strURL);
            AdvertImgStr.SetValueWithObject(strAdvertImgStr);
            ShowTime.SetValueWithObject(iShowTime);
        }
        /// <summary>
        /// 广告条是否打开
        /// </summary>
        /// <param name="blnOpen">是否打开广告</param>
        private void IsAdvert(out bool blnOpen)
        {
            // Defaults to closed and opens unless the user acknowledged the advert within the last
            // five days.
            blnOpen = false;

            // 如果不超过五天
            string strIsKnow, strKnowTime; int iIsKonwInt;
            DateTime dtKnowTime;
            IniClass iniKnow = new IniClass(Application.StartupPath + "\\TSDLL" + "\\CustomAdvert.ini");
            strIsKnow = iniKnow.IniReadValue("CustomConfig", "IsKnow");
            strKnowTime = iniKnow.IniReadValue("CustomConfig", "KnowTime");

            // With no KnowTime the advert is shown, whatever IsKnow holds.
            if (strKnowTime != "")
            {
                // A KnowTime that fails to parse leaves DateTime.MinValue, so far more than five
                // days have passed and the advert shows.
                DateTime.TryParse(strKnowTime, out dtKnowTime);

                int.TryParse(strIsKnow, out iIsKonwInt);
                if (iIsKonwInt == 1)
                {
                    // Days counts whole days: an acknowledgement 4 days 23 hours ago gives 4 and
                    // keeps the advert hidden, while 5 full days shows it again.
                    if (DateTime.Now.Subtract(dtKnowTime).Days < 5)
                    {
                        return;
                    }
                }
            }
            blnOpen = true;
        }
        /// <summary>
        /// 广告从TSM下载
        /// </summary>
        /// <param name="strAdvertPath">广告具体路径</param>
        private void ExportAdvertPicture(string strAdvertPath, DateTime dtLastTime)
        {
            // blnSuccess stays false unless the service reports success, and in that case the
            // existing file is kept.
            bool blnSuccess = false;
            DateTime dtAdvertUpdateTime = DateTime.Now;
            byte[] abyte = null;
            try
            {
                //下载这个广告
                ZENROVIO.WebService.DrawAutoUpdate objSrvDrawAuto = new ZENROVIO.WebService.DrawAutoUpdate();
                if (objSrvDrawAuto != null)
                {
                    // Given the last known update time, the service returns the new bytes and the
                    // time to record for them.
                    blnSuccess = objSrvDrawAuto.GetAdvertPicture_Common(2, dtLastTime, out dtAdvertUpdateTime, out abyte);
                }
                if (blnSuccess)
                {
                    // The old file is deleted first because FileMode.OpenOrCreate would otherwise
                    // overwrite only the start of a longer file and leave its old tail.
                    if (File.Exists(strAdvertPath))
                    {
                        File.Delete(strAdvertPath);
                    }
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(abyte);
                    FileStream objFileStream = new FileStream(strAdvertPath, System.IO.FileMode.OpenOrCreate);
                    ms.WriteTo(objFileStream);
                    ms.Close();
                    objFileStream.Close();
                    // Setting CreationTime to the service's update time makes the next GetAdvert
                    // call send that time as dtLastTime.
                    new FileInfo(strAdvertPath).CreationTime = dtAdvertUpdateTime;
                }
            }
            catch (Exception)
            { }
        }

        #endregion
    }
}
