/*
 * Checks whether the local client and the account databases are older than the version published
 * by the update web service. StartVerify reads the client version from update.ini beside the
 * executable. It gets each available account database's recorded version from GetLoginDBInfo,
 * which runs its query through QueryDB and QueryDataSet. It then fetches the service's version
 * list and takes the highest entry via GetMaxVersion. It compares the local versions with that
 * server version to set the out flags, and for outdated cases it builds release notes and
 * per-account NeedUpdate marks. ClientVersion and ServiceVersion keep the values parsed during the
 * last StartVerify.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using CYSAREX.Data.Install;

namespace ZENROVIO.BLLSBBase.AutoUpdate
{
    public class TSAutoUpdate
    {
        /// <summary>
        /// Set by StartVerify from the combined local version string; stays 0 if that string does
        /// not parse.
        /// </summary>
        private long m_ClientVersion;
        public long ClientVersion
        {
            get { return m_ClientVersion; }
        }

        /// <summary>
        /// Highest version reported by the update service during the last StartVerify; 0 when the
        /// service returned no rows.
        /// </summary>
        private long m_ServiceVersion;
        public long ServiceVersion
        {
            get { return m_ServiceVersion; }
        }

        public bool EndVerify;
        
        private string m_UpdateDescription;
        public string UpdateDescription
        {
            get { return m_UpdateDescription; }
        }

        private ZENROVIO.WebService.DrawAutoUpdate service;
        private System.Threading.Thread thrCheckUpdate;

        private enCurrentVersionType m_CurrentVersionType;
        public enCurrentVersionType CurrentVersionType
        {
            get { return m_CurrentVersionType; }
        }

        public TSAutoUpdate()
        {
            this.thrCheckUpdate = null;
            this.m_UpdateDescription = "";
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        public void StartVerify(out bool bolClientIsNew, out bool bolDBIsNew, out DataTable dtDBVersion, out string strUpdateDescription,out string strClientVersion,out string strServerVersion,int iUpdateType)
        {
            // These defaults report everything as current, so callers see no update when a later
            // step fails; iUpdateType is passed unchanged to both service calls.
            bolClientIsNew = true;
            bolDBIsNew = true;
            strClientVersion = "";
            strServerVersion = "";
            dtDBVersion = null;
            strUpdateDescription = "";

            try
            {
                //本地版本号
                IniClass iNI = new IniClass(Application.StartupPath + "\\update.ini");

                string strVersion = (string)iNI.IniReadValue("update", "version");
                
                Alarm.ef.dFile("" + strVersion);

                long lngClientMinVersion;
                // A missing or non-numeric ini value leaves lngClientMinVersion at 0, which the
                // branch below treats as unknown.
                long.TryParse(strVersion, out lngClientMinVersion);
                long lngSQLInstanceVersion;
                //数据库记录中最低的帐套版本号。
                GetLoginDBInfo(out lngSQLInstanceVersion,out dtDBVersion);

                Alarm.ef.dFile("所有帐套记录最低版本号为："+lngSQLInstanceVersion.ToString());
                // With both versions known the lower one is sent to the service, e.g. databases
                // 118 and client 120 give "118"; if either is 0 the other is used, e.g. 0 and 120
                // give "120".
                if (lngSQLInstanceVersion > 0 && lngClientMinVersion > 0)
                {
                    strClientVersion = Math.Min(lngSQLInstanceVersion, lngClientMinVersion).ToString();
                }
                else
                {
                    strClientVersion = Math.Max(lngSQLInstanceVersion, lngClientMinVersion).ToString();
                }

                #region 连接服务器套件更新(临时)

                //强行连接更新套件，检查服务器版本与本地作比较
                DataTable dtVersion = null;
                string strMessage = "";
                

                try
                {
                    service = new ZENROVIO.WebService.DrawAutoUpdate();
                    if (service != null)
                    {

                        // The returned message is only logged; the version check relies on the
                        // description table fetched next.
                        strMessage = service.GetUrl_Common(strClientVersion, iUpdateType);
                        
                        Alarm.ef.dFile("" + strMessage);
                        
                        dtVersion = service.GetUpdateDescription_Common(iUpdateType);

                        if (dtVersion != null)
                        {
                            Alarm.ef.dFile("获取更新内容行数：" + dtVersion.Rows.Count);

                            strServerVersion = GetMaxVersion(dtVersion);
                        }
                        else
                        {
                            Alarm.ef.dFile("dtVersion为空！");
                        }
                    }
                    else{
                        Alarm.ef.dFile("连接服务器失败，service为空！");
                    }
                }
                catch (Exception ex)
                {
                    Alarm.ef.dFile("无法连接更新服务器，错误信息：" + ex.Message);
                    // Rethrown with a generic message, which the outer catch absorbs, so the
                    // caller sees both flags true rather than an exception.
                    throw new Exception("无法连接更新服务器!");
                }

                Alarm.ef.dFile("" + strServerVersion);
                long.TryParse(strClientVersion, out this.m_ClientVersion);
                // An empty strServerVersion parses to 0, so neither flag below is cleared and the
                // check reports no update.
                long.TryParse(strServerVersion, out this.m_ServiceVersion);

                #endregion

                // The client is judged against its own ini value, not the combined version sent to
                // the service; e.g. server 121 and client 120 mark the client as outdated.
                if (this.m_ServiceVersion > lngClientMinVersion)
                {
                    bolClientIsNew = false;
                }

                if (this.m_ServiceVersion > lngSQLInstanceVersion)
                {
                    bolDBIsNew = false;
                }
                if (bolClientIsNew == false || bolDBIsNew == false)
                {
                    // Release notes start above the lower of the two versions, so they cover
                    // whichever side lags further behind.
                    long lngMinClientDBVersion = Math.Min(lngSQLInstanceVersion, lngClientMinVersion);
                    strUpdateDescription = GetUpdateDescriptionTable(dtVersion, lngMinClientDBVersion);

                    foreach (DataRow dr in dtDBVersion.Rows)
                    {
                        // Blank entries count as version 0, so accounts without a recorded version
                        // are marked whenever the server version is positive.
                        long lngTemp =  (
                            dr["DBVersion"].ToString().TrimEnd(new char[] { }) == ""   ?
                            0  :  Convert.ToInt64(dr["DBVersion"])   
                            );

                        //帐套记录版本号不小于服务器版本号，则此帐套不更新。
                       if (this.m_ServiceVersion <= lngTemp)
                       {
                           continue;
                       }

                       dr["NeedUpdate"] = 1;
                    }
                }
            }
            catch (Exception)
            {
                // Out values assigned before the failure, such as dtDBVersion and
                // strClientVersion, keep what they were given.
                bolClientIsNew = true;
                bolDBIsNew = true;
            }
        }

        /// <summary>
        /// Sorts a view rather than the table, so dtVersion keeps its row order; returns "" when
        /// the table has no rows.
        /// </summary>
        internal string GetMaxVersion(DataTable dtVersion)//得到当前最大版本号
        {
            string strMaxVersion = "";
            DataView dv = new DataView(dtVersion);
            dv.Sort = "Version desc";
            if (dv.Count > 0)
            {
                strMaxVersion = dv[0]["Version"].ToString();
            }
            return strMaxVersion;
        }

        //获取提示内容

        private string GetUpdateDescriptionTable(DataTable dtDescription, long lngVersion)
        {
            StringBuilder sb = new StringBuilder();
            DataView dv = new DataView(dtDescription);
            // Only entries above lngVersion are kept, newest first, and each is written as a
            // banner line with its version followed by its description text.
            dv.RowFilter = "Version>'" + lngVersion.ToString() + "'";
            dv.Sort = "Version desc";
            foreach (DataRowView drv in dv)
            {
                sb.AppendLine("*****" + drv["Version"].ToString() + "*****");
                sb.AppendLine(drv["UpdateDescription"].ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// 连接实例中所有帐套，获取所有帐套记录的版本号。
        /// </summary>
        /// <param name="lngSQLInstanceVersion">帐套最小版本号</param>
        /// <param name="dtDBVersion_Out">送回所有帐套版本信息，并且用无须升级帐套标识出来。</param>
        private void GetLoginDBInfo(out long  lngSQLInstanceVersion,out DataTable dtDBVersion_Out)
        {
            DataTable dtDBVersion;

            // Zero means no minimum has been found yet; the loop below replaces it with the first
            // account's value.
            lngSQLInstanceVersion = 0;
            long lngServiceVersion;
            #region 连接数据，获取数据库中版本号==
            DataTable dtDBInfo = DBInstaller.FindAllDBAvailable();

            Alarm.ef.dFile("已加载帐套数：" + dtDBInfo.Rows.Count);

            //用于弹出选择帐套版本信息
            dtDBVersion = new DataTable("DBVersion");
            dtDBVersion.Columns.Add("DBName", typeof(string));
            dtDBVersion.Columns.Add("DBVersion", typeof(string));
            // NeedUpdate starts at 0 for every account; StartVerify later sets it to 1 for those
            // below the server version.
            dtDBVersion.Columns.Add("NeedUpdate", typeof(int));

            // Each account's version comes from its own SBSetting row named DBUpdateVersion; only
            // the first returned row is used.
            string sql = @" select SettingFieldValue
                                    from dbo.SBSetting
                                    where SettingFieldName='DBUpdateVersion'";
            foreach (DataRow dr in dtDBInfo.Rows)
            {
                ZENROVIO.BLLSBBase.Alarm.DBInfo dbInfo = DBAccount.GetDBInfo(Convert.ToInt32(dr["DBAccountID"]));
                DataTable dtTemp = ZENROVIO.BLLSBBase.AutoUpdate.TSAutoUpdate.QueryDB(dbInfo, sql);

                string strVersion = "";
                if (dtTemp.Rows.Count > 0)
                {
                    // TrimEnd with an empty array strips trailing white space.
                    strVersion = (string)dtTemp.Rows[0]["SettingFieldValue"].ToString().TrimEnd(new char[] { });
                }

                DataRow drNew = dtDBVersion.NewRow();
                drNew["DBName"] = dbInfo.DBName;
                drNew["DBVersion"] = strVersion;

                drNew["NeedUpdate"] = 0;

                dtDBVersion.Rows.Add(drNew);

                Alarm.ef.dFile("帐套名称：" + dbInfo.DBName + " 记录的版本号为：" + strVersion);

                long.TryParse(strVersion, out lngServiceVersion);
                // Keeps the lowest parsed version, e.g. accounts recording 120 then 118 give 118;
                // an unparsable value becomes 0, and a 0 minimum is replaced by the next account's
                // value.
                if (lngServiceVersion < lngSQLInstanceVersion || lngSQLInstanceVersion == 0)
                {
                    lngSQLInstanceVersion = lngServiceVersion;
                }
            }
            #endregion
            dtDBVersion_Out = dtDBVersion;
        }

        /// <summary>
        /// 链接实例数据库, 执行sql
        /// </summary>
        /// <param name="obj">帐套信息</param>
        /// <param name="otherString">查询语句</param>
        private static DataTable QueryDB(object obj, string otherString)
        {
            DataTable dtResult = null;
            DataSet dsQuery;
            string strErrMessage;

            // The error message and row count from the query are not examined; a missing result
            // set yields null.
            QueryDataSet(obj, otherString, out dsQuery, out strErrMessage);

            if (dsQuery == null || dsQuery.Tables.Count <= 0)
            {
                return dtResult;
            }

            // Copy detaches the table from the DataSet built for this single query.
            dtResult = dsQuery.Tables[0].Copy();
            return dtResult;
        }

        /// <summary>
        /// 在帐套数据库中执行查询语句
        /// </summary>
        private static void QueryDataSet(object obj, object otherString, out DataSet dsQuery, out string strErrMessage)
        {
            CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            int intSelectCount = 0;

            strErrMessage = "";
            // A new DataSet is created on every call, so each query starts with no earlier
            // results.
            dsQuery = new DataSet();
            string strSelectString = (string)otherString;

            // obj must be a DBInfo; its DBName selects the account database the query runs
            // against.
            CYSAREX.Data.Proxy.DBTools.DirectQuery(((ZENROVIO.BLLSBBase.Alarm.DBInfo)obj).DBName, "", strSelectString, dsQuery, "SelectType", ref enumDataProxyError, ref intSelectCount, ref strErrMessage);
        }
    }
}
