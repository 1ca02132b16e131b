/*
 * Wraps calls to two SOAP proxies, WebReference.WebRegister and
 * WR_SOLRELIAFormulaManage.SOLRELIAFormulaManage, behind static methods. These methods read local
 * settings and INI files to fill in the call parameters, and they log failures to "ClientErrerLog"
 * rather than throw. Each WebRegister call gets a new proxy from GetWebRegister. The
 * formula-manage proxy is either cached in FormulaManageInstant on first use or built fresh,
 * depending on the caller. Most remote calls are keyed by the serial string that BDGetSerial reads
 * through a local data-proxy query. GetOldRegInfo drives re-registration: it reads the old
 * registration data, calls ChangeOld, saves the returned encrypted lines as the new module
 * registration, and moves DBModules.tsr up one folder if that registration then validates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalveZa.PageCommon.HelperCenter;
using System.Data;
using ZalveZa.PageCommon.IniFileHelp;
using IniClass = ZENROVIO.Setting.IniClass;
namespace ZalveZa.PageCommon
{
    /// <summary>
    /// Has only static members, and the proxy field below is its only state.
    /// </summary>
    public class WebServiceHelper
    {
        /// <summary>
        /// Shared formula-manage proxy, created lazily by the members that test it for null. It
        /// stays null until the first such call. A failed creation also leaves it null, because
        /// GetSOLRELIAFormulaManage returns null when it throws.
        /// </summary>
        private static WR_SOLRELIAFormulaManage.SOLRELIAFormulaManage FormulaManageInstant;

        /// <summary>
        /// Like every method here, this is marked NoInlining, so the JIT keeps it as its own frame
        /// and it shows up in stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetAgentInformation(long AgentID)
        {
            // Starts as an empty table, so callers get a non-null table when the proxy can't be
            // built or the call throws.
            DataTable dt = new DataTable();
            try
            {
                // The proxy is disposed as soon as the single call finishes. GetWebRegister has
                // already logged why it returned null, so the null branch returns without logging.
                using (WebReference.WebRegister ws = GetWebRegister())
                {
                    if (ws == null)
                    {
                        return dt;
                    }
                    // The service result replaces the empty table, so a null from the service
                    // reaches the caller as null.
                    dt = ws.GetAgentInfo(AgentID);
                }
            }
            catch (Exception ex)
            {

                // Exceptions are logged and swallowed, and the method returns whatever dt held at
                // that point.
                ErrorTxtFileLog.WriteErrorLog("GetOldRegInfo", ex.ToString(), "ClientErrerLog");
            }
            return dt;
        }


        #region 运行WebService以旧换新 [运行WebService以旧换新]

        /// <summary>
        /// 运行WebService以旧换新
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetOldRegInfo(StartServer.eSoftWareType eSoftWareType)
        {
            // Every exception in this flow is logged and swallowed. Callers can only tell whether
            // it worked by checking the registration state afterwards.
            try
            {
                // The logged validity is evaluated before ReadAllSetting runs on the next line.
                ErrorTxtFileLog.WriteErrorLog("开始执行方法GetModuleRegFileIsValid()判断是否以旧换新", ZENROVIO.Setting.SettingHelper.GetModuleRegFileIsValid().ToString(), "ClientErrerLog");
                ZENROVIO.Setting.SettingHelper.ReadAllSetting();
                // The trade-in flow runs only while the module registration is invalid. With a
                // valid registration the method does nothing beyond the log line above.
                if (!ZENROVIO.Setting.SettingHelper.GetModuleRegFileIsValid())
                {
                    ErrorTxtFileLog.WriteErrorLog("开始以旧换新调用方法PageCommon.GetOldRegInfo()", "", "ClientErrerLog");
                    // The customer number from settings is what goes into ChangeOld's
                    // customer-type parameter.
                    int CustomerType = ZENROVIO.Setting.SettingDBType.CustomerID;
                    ErrorTxtFileLog.WriteErrorLog("客户定制号CustomerType", CustomerType.ToString(), "ClientErrerLog");

                    ZENROVIO.Setting.SettingHelper.enOldRegType iWxApp;
                    string strSoftWareSerialCode, sysFeature;
                    // The old registration type, serial code and system feature all come from
                    // settings through out parameters. The serial is then forwarded unchanged as
                    // the old serial.
                    ZENROVIO.Setting.SettingHelper.GetOldRegInfo(out iWxApp, out strSoftWareSerialCode, out sysFeature);
                    string strOldSoftWareSerialCode = strSoftWareSerialCode;
                    // The caller's enum value is narrowed to short for the service call.
                    short softWareType = (short)eSoftWareType;

                    // strSoftWareType.ini sits in the parent of the startup folder (see
                    // LoadSoftType).
                    IniClass SoftWareType = LoadSoftType();
                    string TSFactoryAccountIDTmp = SoftWareType.IniReadValue("SoftWareType", "TSFactoryAccountID");
                    // A blank or whitespace value becomes 0, and "123" becomes 123. Non-numeric
                    // text makes Convert.ToInt64 throw, and the outer catch then logs and ends the
                    // flow.
                    long TSFactoryAccountID = string.IsNullOrWhiteSpace(TSFactoryAccountIDTmp) ? 0 : Convert.ToInt64(TSFactoryAccountIDTmp);
                    string ProductUserFactoryIDTmp = SoftWareType.IniReadValue("SoftWareType", "ProductUserFactoryID");
                    long ProductUserFactoryID = string.IsNullOrWhiteSpace(ProductUserFactoryIDTmp) ? 0 : Convert.ToInt64(ProductUserFactoryIDTmp);
                    string TSUserIDTmp = SoftWareType.IniReadValue("SoftWareType", "TSUserID");
                    long TSUserID = string.IsNullOrWhiteSpace(TSUserIDTmp) ? 0 : Convert.ToInt64(TSUserIDTmp);
                    string CompanyName = SoftWareType.IniReadValue("SoftWareType", "TSFactoryAccountName");
                    // Defaults to 1, so the None case and any unlisted enum value keep the
                    // main-account flag at 1.
                    short _IsMainAccount = 1;
                    ErrorTxtFileLog.WriteErrorLog("OldRegType", iWxApp.ToString(), "ClientErrerLog");
                    ErrorTxtFileLog.WriteErrorLog("序列号strSoftWareSerialCode", iWxApp.ToString(), "ClientErrerLog");
                    ErrorTxtFileLog.WriteErrorLog("特征码sysFeature", iWxApp.ToString(), "ClientErrerLog");
                    ErrorTxtFileLog.WriteErrorLog("工厂ID TSFactoryAccountID", TSFactoryAccountIDTmp, "ClientErrerLog");
                    ErrorTxtFileLog.WriteErrorLog("经销商ID ProductUserFactoryID", ProductUserFactoryIDTmp, "ClientErrerLog");
                    ErrorTxtFileLog.WriteErrorLog("用户ID TSUserID", TSUserIDTmp, "ClientErrerLog");
                    ErrorTxtFileLog.WriteErrorLog("公司名称 TSFactoryAccountName", CompanyName, "ClientErrerLog");
                    // 以旧换新 sets the flag to 1 and 以旧注册 sets it to 0. Every other case leaves the
                    // default of 1.
                    switch (iWxApp)
                    {
                        case ZENROVIO.Setting.SettingHelper.enOldRegType.以旧换新:
                            _IsMainAccount = 1;
                            break;
                        case ZENROVIO.Setting.SettingHelper.enOldRegType.以旧注册:
                            _IsMainAccount = 0;
                            break;
                        case ZENROVIO.Setting.SettingHelper.enOldRegType.None:
                            break;
                        default:
                            break;
                    }
                    // This proxy is disposed when the block ends, on every path including the
                    // early returns.
                    using (WebReference.WebRegister ws = GetWebRegister())
                    {
                        if (ws == null)
                        {
                            return;
                        }
                        // The agent ID comes from TSAgentSetting.ini in the startup folder itself,
                        // not its parent. A blank value becomes 0, as with the other IDs.
                        IniClass iniAgent = new IniClass(System.Windows.Forms.Application.StartupPath + "\\TSAgentSetting.ini");
                        long AgentID = string.IsNullOrWhiteSpace(iniAgent.IniReadValue("TSClientSet", "AgentID")) ? 0 : Convert.ToInt64(iniAgent.IniReadValue("TSClientSet", "AgentID"));
                        DataTable dt;
                        string ErrorMsg;
                        ErrorTxtFileLog.WriteErrorLog("调用WebService以旧换新方法ChangeOld()", "", "ClientErrerLog");
                        // _IsMainAccount fills two parameter positions. The other fixed arguments
                        // are the literal 1 and an empty string. The service returns a table of
                        // registration rows plus error text.
                        dt = ws.ChangeOld(softWareType, CustomerType, strOldSoftWareSerialCode, ProductUserFactoryID,
                        TSFactoryAccountID, _IsMainAccount, TSUserID, 1,
                        sysFeature, "", _IsMainAccount, CompanyName, AgentID, out ErrorMsg);

                        ErrorTxtFileLog.WriteErrorLog("结束调用WebService以旧换新方法ChangeOld()", "", "ClientErrerLog");

                        // Any value other than the empty string counts as a failure, null
                        // included. In that case no files are touched.
                        if (ErrorMsg != "")
                        {
                            ErrorTxtFileLog.WriteErrorLog("执行以旧换新ChangeOld()出错", ErrorMsg, "ClientErrerLog");
                            return;
                        }
                        // A null or empty table is logged as a failure, and the registration files
                        // are left as they were.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // Collects the EncryptionTxt column of each row in row order. A DBNull
                            // cell contributes an empty string, because DBNull.ToString returns
                            // "".
                            List<string> listEncryptionTxt = new List<string>();
                            foreach (DataRow dr in dt.Rows)
                            {
                                listEncryptionTxt.Add(dr["EncryptionTxt"].ToString());
                            }
                            #region 删除DBModules.tsr文件
                            ErrorTxtFileLog.WriteErrorLog("删除DBModules.tsr文件。", "", "ClientErrerLog");
                            // Two copies are involved: the one in the startup folder is the move
                            // source, and the one in its parent folder is the destination.
                            string DBModulesMotherPath = Application.StartupPath + "\\DBModules.tsr";
                            string DBModulesPath = new DirectoryInfo(Application.StartupPath).Parent.FullName + "\\DBModules.tsr";
                            // The parent-folder copy is deleted first because File.Move throws if
                            // the destination already exists.
                            if (System.IO.File.Exists(DBModulesPath))
                            {
                                System.IO.File.Delete(DBModulesPath);
                            }
                            #endregion

                            // Writes the collected lines as the new module registration. This must
                            // happen before ReadRegInfo so that the reload below sees them.
                            ZENROVIO.Setting.SettingHelper.WriteRegModuleInfos(listEncryptionTxt);//保存以旧换新新的注册信息

                            // Reloads the registration so that the validity check on the next line
                            // judges the data just written.
                            ZENROVIO.Setting.SettingHelper.ReadRegInfo();//重新读取注册信息
                            if (ZENROVIO.Setting.SettingHelper.GetModuleRegFileIsValid())//以旧换新成功就移动DBModules.tsr到上级文件下
                            {
                                // Throws if the startup-folder copy is missing, and the outer
                                // catch logs that. By this point the parent copy has already been
                                // deleted.
                                System.IO.File.Move(DBModulesMotherPath, DBModulesPath);
                                ErrorTxtFileLog.WriteErrorLog("以旧换新成功。", "", "ClientErrerLog");
                            }
                            else
                            {
                                ErrorTxtFileLog.WriteErrorLog("以旧换新失败。", "", "ClientErrerLog");
                            }
                        }
                        else
                        {
                            ErrorTxtFileLog.WriteErrorLog("以旧换新失败,执行ChangeOld()没有返回DataTable。", "", "ClientErrerLog");
                        }

                    }

                }
            }
            catch (Exception e)
            {
                // Logs the full exception text and returns normally.
                ErrorTxtFileLog.WriteErrorLog("GetOldRegInfo", e.ToString(), "ClientErrerLog");
                return;
            }


        }
        #endregion


        #region 获取WebRegister对象

        /// <summary>
        /// 获取WebRegister对象
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static WebReference.WebRegister GetWebRegister()
        {
            // Returns a configured proxy, or null after logging if anything throws. Every caller
            // must allow for null.
            try
            {
                ErrorTxtFileLog.WriteErrorLog("开始创建WebRegister对象", "", "ClientErrerLog");
                // Builds a new proxy on each call, and the caller is responsible for disposing it.
                WebReference.WebRegister ws = new WebReference.WebRegister();
                WebReference.MySoapHeader MySoapHeaderValue = new WebReference.MySoapHeader();
                MySoapHeaderValue.UserName = "SOAP_USER_PLACEHOLDER";
                MySoapHeaderValue.PassWord = "SOAP_PASSWORD_PLACEHOLDER";
                WebReference.MySoapHeader MySoapHeaderValuetmp = MySoapHeaderValue;
                // The signature is SafetyRsa.Encrypt applied to the user name concatenated with
                // the password. It travels in the same SOAP header as those two fields.
                MySoapHeaderValuetmp.Signature = SecurityHelper.SafetyRsa.Encrypt(MySoapHeaderValue.UserName + MySoapHeaderValue.PassWord);
                ws.MySoapHeaderValue = MySoapHeaderValuetmp;
                // GetWebServiceUrl may call TestUrlSoftCode, so building this proxy can run a
                // local data-proxy query.
                ws.Url = GetWebServiceUrl();
                ErrorTxtFileLog.WriteErrorLog("创建WebRegister对象完成,正在返回对象", "", "ClientErrerLog");
                return ws;
            }
            catch (Exception e)
            {
                ErrorTxtFileLog.WriteErrorLog("GetWebRegister()方法出错", e.ToString(), "ClientErrerLog");
                return null;
            }

        }
        #endregion

        #region 登陆日志记录
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InsertLanviRexUsedLogNew()
        {
            try
            {
                // The proxy is disposed once the single log call returns.
                using (WebReference.WebRegister ws = GetWebRegister())
                {
                    IniClass iniAgent = LoadTSAgentSetting();
                    // The agent ID comes from TSAgentSetting.ini through LoadTSAgentSetting. A
                    // blank value becomes 0, and non-numeric text throws into the catch below.
                    long AgentID = string.IsNullOrWhiteSpace(iniAgent.IniReadValue("TSClientSet", "AgentID")) ? 0 : Convert.ToInt64(iniAgent.IniReadValue("TSClientSet", "AgentID"));
                    // The serial is fetched by a fresh data-proxy query, because BDGetSerial does
                    // not cache it.
                    string strSoftWareSerialCode = BDGetSerial();
                    Int32 SystemCode = 0;

                    #region
                    // Settings, config and registration info are reloaded in this order before
                    // CustomerID is read below.
                    ZENROVIO.Setting.SettingHelper.ReadAllSetting();
                    ZENROVIO.Setting.SettingHelper.PreReadConfig();
                    ZENROVIO.Setting.SettingHelper.ReadRegInfo();
                    #endregion
                    int CustomerType = ZENROVIO.Setting.SettingDBType.CustomerID;
                    string LoginName = ZalveZa.AppConfig.Settings.LoginName;
                    // Sends the serial, SystemCode 0, the customer number, an empty string, the
                    // agent ID and the login name.
                    ws.InsertLanviRexUsedLogNew(strSoftWareSerialCode, SystemCode, CustomerType, "", AgentID, LoginName);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a failed usage-log call never interrupts the
                // caller.
                ErrorTxtFileLog.WriteErrorLog("InsertLanviRexUsedLogNew()", ex.ToString(), "ClientErrerLog");
            }
        }
        #endregion

        #region 读取strSoftWareType.ini配置文件
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IniClass LoadSoftType()
        {
            // Unlike TSAgentSetting.ini, this file is read from the parent of the startup folder.
            IniClass SoftWareType = new IniClass(new DirectoryInfo(System.Windows.Forms.Application.StartupPath).Parent.FullName + "\\strSoftWareType.ini");//获取各系统的类型
            return SoftWareType;
        }
        #endregion

        #region 读取配置文件TSAgentSetting.ini)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IniClass LoadTSAgentSetting()
        {
            // TSAgentSetting.ini is read from the startup folder.
            IniClass iniAgent = new IniClass(System.Windows.Forms.Application.StartupPath + "\\TSAgentSetting.ini");
            return iniAgent;
        }
        #endregion

        #region 获取WebService网络注册地址
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetWebServiceUrl()
        {
            string webserviceurl;
            Ini4TSTestURL IniClassTestURL = new Ini4TSTestURL();//读取测试路径

            // The test URL is used only when the test INI exists and its SoftCode/webservice entry
            // equals the serial from TestUrlSoftCode. Because && short-circuits, no data-proxy
            // query runs when the file is absent.
            if (IniClassTestURL.ExistIniFile && IniClassTestURL.IniReadValue("SoftCode", "webservice").Equals(TestUrlSoftCode()))
            {
                webserviceurl = IniClassTestURL.IniReadValue("UserRegisterUrl", "webservice");
            }
            else
            {
                // Otherwise the URL comes from application settings.
                webserviceurl = global::ZalveZa.Properties.Settings.Default.ZalveZa_WebReference_WebRegister;//默认路径
            }
            return webserviceurl;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string TestUrlSoftCode()
        {
            // Runs command 210733 through WSSynCaller with an empty parameter table. It returns
            // the "@SerialCode" column of the first row of the first result table, or an empty
            // string when that table has no rows.
            int strErrStatus = 0;
            CYSAREX.Data.Contants.enDataProxyError HelperError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrInfo = "";
            int rowAffects = 0;
            System.Data.DataView dvOldegistTermT = null;
            System.Data.DataSet dstRet = null;
            string UnUsedQty_Local = string.Empty;
            ZalveZa.Data.WSSynCaller.Execute(210733, new System.Data.DataTable(), "", ref dvOldegistTermT, ref dstRet, ref strErrStatus, ref HelperError, ref strErrInfo, ref rowAffects);

            // Only the first row is read, and any further rows are ignored.
            if (dstRet.Tables[0].Rows.Count > 0)
            {
                UnUsedQty_Local = dstRet.Tables[0].Rows[0]["@SerialCode"].ToString();
            }
            return UnUsedQty_Local;
        }
        #endregion


        #region 注册需要的接口
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BDGetSerial()
        {
            // Runs command 8000006 through WSSynCaller with an empty parameter table. It returns
            // "@Serial" from the first row of the first result table, or an empty string when
            // there are no rows.
            int returnValue;
            CYSAREX.Data.Contants.enDataProxyError HelperError;
            string ErrorMessage;
            int rowAffects;
            System.Data.DataView dvTable = null;
            System.Data.DataSet resultSet = null;
            string strSerial;

            returnValue = 0;
            HelperError = CYSAREX.Data.Contants.enDataProxyError.None;
            ErrorMessage = "";
            rowAffects = 0;
            // The out-style error values are filled by Execute but never inspected here. The
            // result table alone decides the return value.
            ZalveZa.Data.WSSynCaller.Execute(8000006, new System.Data.DataTable(), "", ref dvTable, ref resultSet, ref returnValue, ref HelperError, ref ErrorMessage, ref rowAffects);
            if (resultSet.Tables[0].Rows.Count > 0)
            {
                strSerial = resultSet.Tables[0].Rows[0]["@Serial"].ToString();
            }
            else
            {
                strSerial = string.Empty;
            }
            return strSerial;
        }

        #region 门窗大师傅公式剩余数量
        /// <summary>
        /// 门窗大师傅公式剩余数量
        /// </summary>

        public static int UnUsedQty
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string SoftwareSerial;
                string strMsg;
                Int32 intRet;
                // Creates the shared proxy on first use. Later calls reuse it for the rest of the
                // process.
                if (FormulaManageInstant == null)
                    FormulaManageInstant = WebServiceHelper.GetSOLRELIAFormulaManage();

                SoftwareSerial = BDGetSerial();

                strMsg = "";

                // The remote count and the error text come back together. The error text is reset
                // to empty first, so a service that leaves it untouched reads as success.
                intRet = FormulaManageInstant.GetUnUsedQty(SoftwareSerial, out strMsg);

                // A non-empty error message is logged and reported as 0. A return of 0 therefore
                // means either nothing is left or the call failed. This getter has no try/catch,
                // so exceptions reach whoever reads the property.
                if (strMsg != "")
                {
                    ErrorTxtFileLog.WriteErrorLog("读取未使用数出错:", strMsg, "ClientErrerLog");
                    return 0;
                }
                return intRet;
            }
        }
        #endregion

        #region 使用后公式数量更新
        /// <summary>
        /// 使用后公式数量更新
        /// </summary>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SaveUsedQty(long ServerItemNCodeID, long ClientItemNCodeID)
        {
            try
            {

                string strMsg, softwareSerial, loginName;

                // Shares the same lazily created proxy as UnUsedQty.
                if (FormulaManageInstant == null)
                    FormulaManageInstant = WebServiceHelper.GetSOLRELIAFormulaManage();
                softwareSerial = BDGetSerial();
                loginName = ZalveZa.AppConfig.Settings.LoginName;
                // Sends the serial, the current login name and both item IDs. The service replies
                // with error text, which is empty on success.
                strMsg = FormulaManageInstant.SaveUsedQty(softwareSerial, loginName, ServerItemNCodeID, ClientItemNCodeID);
                // An error message is only logged, so the caller gets no signal that the update
                // failed.
                if (strMsg != "")
                {
                    ErrorTxtFileLog.WriteErrorLog("更新使用数[SaveUsedQty()]出错:", strMsg, "ClientErrerLog");
                }

            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so callers continue as if the update had
                // run.
                ErrorTxtFileLog.WriteErrorLog("GetOldRegInfo", e.ToString(), "ClientErrerLog");
            }
        }
        #endregion

        #region 根据总台ID加载购买结果

        /// <summary>
        /// 根据总台ID加载购买结果
        /// </summary>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetSOLRELIAFormulaBought()
        {
            try
            {
                string softwareSerial;
                string strMsg;
                DataTable dtBought = null;

                if (FormulaManageInstant == null)
                    FormulaManageInstant = WebServiceHelper.GetSOLRELIAFormulaManage();

                softwareSerial = BDGetSerial();

                // The bought list is keyed by this machine's serial.
                dtBought = FormulaManageInstant.GetSOLRELIAFormulaBought(softwareSerial, out strMsg);

                // Both a non-empty error message and an exception return null. A caller therefore
                // cannot tell a failure from a null table sent by the service.
                if (strMsg != "")
                {
                    ErrorTxtFileLog.WriteErrorLog("获取购买清单[GetSOLRELIAFormulaBought()]出错:", strMsg, "ClientErrerLog");
                    return null;
                }
                return dtBought;


            }
            catch (Exception e)
            {
                ErrorTxtFileLog.WriteErrorLog("GetSOLRELIAFormulaBought()", e.ToString(), "ClientErrerLog");
                return null;
            }
        }


        #endregion

        #region 取得所有门窗大师傅公式单价设置

        /// <summary>
        /// 取得所有门窗大师傅公式单价设置
        /// </summary>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetAllFormulaPriceSet()
        {
            string strMsg;
            DataTable dtBought = null;
            DataTable returnValue;

            try
            {
                // Uses the shared lazily created proxy, like the other formula methods.
                if (FormulaManageInstant == null)
                    FormulaManageInstant = WebServiceHelper.GetSOLRELIAFormulaManage();

                BDGetSerial();

                // The price set is requested without any serial, so every client gets the same
                // table.
                dtBought = FormulaManageInstant.GetAllPriceSet(out strMsg);

                // Routes every path through returnValue: null on an error message or exception,
                // otherwise the service's table.
                if (strMsg != "")
                {
                    ErrorTxtFileLog.WriteErrorLog("获取单价[GetAllFormulaPriceSet()]出错:", strMsg, "ClientErrerLog");
                    returnValue = null;
                }
                else
                {
                    returnValue = dtBought;
                }
            }
            catch (Exception e)
            {
                ErrorTxtFileLog.WriteErrorLog("GetAllFormulaPriceSet()", e.ToString(), "ClientErrerLog");
                returnValue = null;
            }

            return returnValue;
        }


        #endregion

        #region 向服务器添加购买记录并返回订单号

        /// <summary>
        /// 向服务器添加购买记录并返回订单号
        /// </summary>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string AddFormulaBuyRecord(int BuyQty, double BuyAmount, out string ErrorMsg)
        {
            // If anything throws, the method returns an empty order number and ErrorMsg stays
            // empty. Only the log records the failure.
            string returnValue = "";
            ErrorMsg = "";

            try
            {
                // The WebRegister proxy is kept as object here and cast back at the call.
                object tmpWCF = WebServiceHelper.GetWebRegister();

                #region 参数
                IniClass SoftWareType = LoadSoftType();
                string TSUserIDTmp = SoftWareType.IniReadValue("SoftWareType", "TSUserID");
                // A blank TSUserID becomes 0, following the same rule as in GetOldRegInfo.
                long TSUserID = string.IsNullOrWhiteSpace(TSUserIDTmp) ? 0 : Convert.ToInt64(TSUserIDTmp);
                // The purchase type and use type are both fixed at 0, and the formula name is a
                // fixed label.
                short BuyType = 0;
                string FormulaName = "门窗大师傅公式数";
                string softwareSerial = BDGetSerial();
                string ProductUserFactoryIDTmp = SoftWareType.IniReadValue("SoftWareType", "ProductUserFactoryID");
                long ProductUserFactoryID = string.IsNullOrWhiteSpace(ProductUserFactoryIDTmp) ? 0 : Convert.ToInt64(ProductUserFactoryIDTmp);
                string CompanyName = SoftWareType.IniReadValue("SoftWareType", "TSFactoryAccountName");
                string UserName = SoftWareType.IniReadValue("SoftWareType", "UserName");
                string Address = SoftWareType.IniReadValue("SoftWareType", "TSFAE_Address");
                long UseType = 0;
                IniClass iniAgent = LoadTSAgentSetting();
                // Unlike the other methods, this one parses the agent ID with Convert.ToInt32, so
                // a value beyond int range throws into the catch.
                int AgentID = string.IsNullOrWhiteSpace(iniAgent.IniReadValue("TSClientSet", "AgentID")) ? 0 : Convert.ToInt32(iniAgent.IniReadValue("TSClientSet", "AgentID"));
                int CustomerType = ZENROVIO.Setting.SettingDBType.CustomerID;
                #endregion
                // BuyAmount and BuyQty come straight from the caller. The service returns the
                // order number and sets ErrorMsg through the out parameter.
                returnValue = ((WebReference.WebRegister)tmpWCF).AddBuyRecord(TSUserID, (Int32)BuyType, BuyAmount, BuyQty, FormulaName, softwareSerial, ProductUserFactoryID, CompanyName, UserName,
                Address, UseType, AgentID, CustomerType, out ErrorMsg);
            }
            catch (Exception e)
            {
                ErrorTxtFileLog.WriteErrorLog("GetOldRegInfo", e.ToString(), "ClientErrerLog");
            }
            return returnValue;
        }


        #endregion

        #region 获取公式扫描状态

        /// <summary>
        /// 获取公式扫描状态
        /// </summary>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetScanStatus()
        {
            bool returnValue = false;
            string SoftwareSerial, strMsg;
            try
            {
                if (FormulaManageInstant == null)
                    FormulaManageInstant = WebServiceHelper.GetSOLRELIAFormulaManage();

                SoftwareSerial = BDGetSerial();

                strMsg = "";

                // Only the error text decides the result here.
                FormulaManageInstant.GetScanStatus(SoftwareSerial, out strMsg);

                // Returns true whenever the service reports no error message. An error message or
                // any exception returns false.
                if (strMsg != "")
                {
                    ErrorTxtFileLog.WriteErrorLog("获取扫描状态[GetScanStatus()]出错:", strMsg, "ClientErrerLog");
                    returnValue = false;
                }
                else
                {
                    returnValue = true;
                }
            }
            catch (Exception e)
            {
                ErrorTxtFileLog.WriteErrorLog("GetScanStatus", e.ToString(), "ClientErrerLog");
            }
            return returnValue;
        }

        #endregion

        #region 获取彼岸WebService SOLRELIAFormulaManage类的实例

        /// <summary>
        /// 获取彼岸WebService SOLRELIAFormulaManage类的实例
        /// </summary>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static WR_SOLRELIAFormulaManage.SOLRELIAFormulaManage GetSOLRELIAFormulaManage()
        {
            try
            {
                ErrorTxtFileLog.WriteErrorLog("开始创建WebRegister对象", "", "ClientErrerLog");
                // Built the same way as GetWebRegister, with the same header credentials and
                // signature scheme, but for the formula-manage service and its own URL.
                WR_SOLRELIAFormulaManage.SOLRELIAFormulaManage ws = new WR_SOLRELIAFormulaManage.SOLRELIAFormulaManage();
                WR_SOLRELIAFormulaManage.MySoapHeader MySoapHeaderValue = new WR_SOLRELIAFormulaManage.MySoapHeader();
                MySoapHeaderValue.UserName = "SOAP_USER_PLACEHOLDER";
                MySoapHeaderValue.PassWord = "SOAP_PASSWORD_PLACEHOLDER";
                WR_SOLRELIAFormulaManage.MySoapHeader MySoapHeaderValuetmp = MySoapHeaderValue;
                MySoapHeaderValuetmp.Signature = SecurityHelper.SafetyRsa.Encrypt(MySoapHeaderValue.UserName + MySoapHeaderValue.PassWord);
                ws.MySoapHeaderValue = MySoapHeaderValuetmp;
                // GetSOLRELIAWebServiceUrl reads only settings and an INI file, so building this
                // proxy never queries the data proxy.
                ws.Url = GetSOLRELIAWebServiceUrl();
                ErrorTxtFileLog.WriteErrorLog("创建WebRegister对象完成,正在返回对象", "", "ClientErrerLog");
                return ws;
            }
            catch (Exception e)
            {
                ErrorTxtFileLog.WriteErrorLog("GetWebRegister()方法出错", e.ToString(), "ClientErrerLog");
                return null;
            }

        }

        /// <summary>
        /// 获取WebService网络注册地址
        /// </summary>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetSOLRELIAWebServiceUrl()
        {
            string webserviceurl;
            // Starts from the settings URL and replaces it only with a non-blank FormulaManagerUrl
            // from TSTestURL.ini in the startup folder. No serial match is needed, unlike
            // GetWebServiceUrl.
            webserviceurl = global::ZalveZa.Properties.Settings.Default.ZalveZa_WR_SOLRELIAFormulaManage_SOLRELIAFormulaManage;//默认路径
            IniClass IniClassLoadSoftType = new IniClass(System.Windows.Forms.Application.StartupPath + "\\TSTestURL.ini");//读取测试URL
            if (IniClassLoadSoftType.ExistIniFile())
            {
                string testFormulaUrl = IniClassLoadSoftType.IniReadValue("webservice", "FormulaManagerUrl");
                if (!string.IsNullOrWhiteSpace(testFormulaUrl))
                {
                    webserviceurl = testFormulaUrl;
                }
            }
            return webserviceurl;
        }

        #endregion

        #region 取得服务器时间

        /// <summary>
        /// 取得服务器时间
        /// </summary>
        /// <param name="strMsg">错误信息</param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DateTime GetSystemDateTime(out string strMsg)
        {
            // DateTime.MaxValue is the fallback returned when the remote call throws.
            DateTime ServerTime = DateTime.MaxValue;
            strMsg = "";

            Ini4TSTestURL IniClassTestURL = new Ini4TSTestURL();
            // When the test INI's SoftCode/webservice value matches TestUrlSoftCode, local time
            // becomes the fallback instead. A successful remote call still overwrites it.
            if (IniClassTestURL.IniReadValue("SoftCode", "webservice").Equals(TestUrlSoftCode()))
            {
                ServerTime = DateTime.Now;
            }

            try
            {
                // Builds a fresh proxy instead of using the cached one. Any exception, including
                // one from a null proxy, returns the fallback.
                ServerTime = GetSOLRELIAFormulaManage().GetSystemDateTime(out strMsg);
                return ServerTime;
            }
            catch (Exception)
            {
                return ServerTime;
            }
        }
        #endregion

        #region 门窗大师对账文件对比 ContrastEncryptionTxt
        /// <summary>
        /// 门窗大师对账文件对比
        /// </summary>
        /// <param name="StartupPath">文件地址</param>
        /// <param name="listNewEncryptionTxt">新注册集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ContrastEncryptionTxt(string StartupPath, List<string> listNewEncryptionTxt)
        {
            try
            {
                // A missing local file counts as a difference, so the method returns true.
                if (!System.IO.File.Exists(StartupPath))
                {
                    return true;
                }
                List<string> listLocalEncryptionTxt = new List<string>();
                // Encoding.Default is the system's default code page on .NET Framework.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(StartupPath, Encoding.Default))
                {
                    string strEncryption = string.Empty;
                    // Reading stops at the first blank or whitespace-only line, or at the end of
                    // the file. Lines after a blank line are never compared.
                    while (!string.IsNullOrWhiteSpace((strEncryption = sr.ReadLine())))
                    {
                        // Duplicate local lines are dropped, but duplicates in the new list are
                        // kept. For example, a file with A, A, B yields 2 local entries; against a
                        // new list [A, B] the counts match and both are found, so the result is
                        // false.
                        if (!listLocalEncryptionTxt.Contains(strEncryption))
                        {
                            listLocalEncryptionTxt.Add(strEncryption);
                        }
                    }
                    sr.Close();
                }
                ErrorTxtFileLog.WriteErrorLog("listLocalEncryptionTxt", listLocalEncryptionTxt.Count().ToString(), "ClientErrerLog");
                ErrorTxtFileLog.WriteErrorLog("listNewEncryptionTxt", listNewEncryptionTxt.Count().ToString(), "ClientErrerLog");
                bool isOk = false;
                // Differing counts count as a change. With equal counts, a change is any new entry
                // missing from the local set.
                if (listLocalEncryptionTxt.Count != listNewEncryptionTxt.Count)
                {
                    isOk = true;
                }
                else
                {
                    foreach (string item in listNewEncryptionTxt)
                    {
                        if (!listLocalEncryptionTxt.Contains(item))
                        {
                            isOk = true;
                        }
                    }
                }
                return isOk;
            }
            catch (System.Exception)
            {
                // Any read error returns false, which reports no difference.
                return false;
            }
        }
        #endregion

        #region 获取公式交付状态 GetProductDelivery
        /// <summary>
        /// 获取公式交付状态
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetProductDelivery()
        {
            bool Customerpoint = false;
            string softwareSerial;
            string strMsg;
            DataTable GetDT = new DataTable();
            bool NeedDelivery = false;
            // This call sits outside the try, so exceptions from BDGetSerial reach the caller
            // instead of being logged.
            softwareSerial = BDGetSerial();
            strMsg = string.Empty;
            try
            {

                // Uses a fresh proxy rather than FormulaManageInstant.
                GetDT = GetSOLRELIAFormulaManage().GetProductDelivery(softwareSerial, out strMsg);
                if (string.IsNullOrWhiteSpace(strMsg))
                {
                    if (GetDT.Rows.Count > 0)
                    {
                        // Convert.ToBoolean on the text accepts only "True" or "False" (in any
                        // case). Other text, such as "1", throws into the catch, which returns
                        // false.
                        NeedDelivery = Convert.ToBoolean(GetDT.Rows[0]["NeedDelivery"].ToString());
                        Customerpoint = Convert.ToBoolean(GetDT.Rows[0]["CustomerAffirm"].ToString());
                        // Returns true only when both NeedDelivery and CustomerAffirm are true.
                        // For example, a row with True and False gives false. A blank error
                        // message with no rows also gives false.
                        if (NeedDelivery == false)
                        {
                            return false;
                        }
                        return Customerpoint;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ErrorTxtFileLog.WriteErrorLog("GetProductDelivery()方法出错", e.ToString(), "ClientErrerLog");
                return false;
            }

        }
        #endregion

        #region 确认交付公式
        /// <summary>
        /// 确认交付公式
        /// </summary>
        /// <param name="strMsg"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetProductDelivery(bool CustomerAffirm, DateTime CustomerNotAffirmTime, out string strMsg)
        {
            strMsg = string.Empty;
            try
            {
                string SerialNumber = BDGetSerial();
                // Builds a fresh proxy for this single call.
                WR_SOLRELIAFormulaManage.SOLRELIAFormulaManage ws = WebServiceHelper.GetSOLRELIAFormulaManage();
                // The service's reply becomes strMsg, and an empty reply means success.
                strMsg = ws.SetProductDelivery(SerialNumber, CustomerAffirm, CustomerNotAffirmTime);
            }
            catch (Exception e)
            {
                // On exception, strMsg joins the message, source and target site, so a failure
                // always leaves non-empty text.
                strMsg = e.Message + e.Source + e.TargetSite;
                return;
            }
        }
        #endregion

        #endregion
    }
}
