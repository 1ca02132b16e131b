/*
 * Reads agent contact settings from TSAgentSetting.ini in the application's startup folder, and
 * refreshes some of them from the server. The constructor first calls getIfRockey, which asks a
 * data service for the machine configuration and stores the app type in intAppType. It then calls
 * SetAgentIni, which looks up the agent by the INI's AgentID and overwrites the contact keys.
 * After that, the getters read keys from the file. The phone and QQ getters choose between the
 * serve and sales keys using the flag and app type found in that first step.
 */
using System;
using System.Data;
using System.Windows.Forms;
using IniClass = ZENROVIO.Setting.IniClass;

namespace ZalveZa.PageCommon.HelperCenter
{
    public class TSAgentSettingHelper
    {
        /// <summary>
        /// A single INI wrapper bound to the startup-folder file, shared by every getter and by
        /// SetAgentIni.
        /// </summary>
        IniClass inicls;

        private bool bolIsRockey;
        /// <summary>
        /// Set only when getIfRockey reaches its last step. If the service call fails or returns
        /// early, it stays 0, and bolIsRockey is false, so the getters use the sales keys.
        /// </summary>
        private int intAppType;

        public TSAgentSettingHelper()
        {
            string str = System.Windows.Forms.Application.StartupPath;
            inicls = new IniClass(str + "\\TSAgentSetting.ini");
            // getIfRockey must run before any getter is used, because it fills both fields the
            // getters check. Building a helper always makes the service calls.
            bolIsRockey = getIfRockey();
            SetAgentIni();
        }

        public string GetAgentNameFromAgentIni()
        {
            return inicls.IniReadValue("TSClientSet", "AgentName");
        }

        public string GetAgentIDFromAgentIni()
        {
            return inicls.IniReadValue("TSClientSet", "AgentID");
        }

        public string GetUpgrapePhoneFromAgentIni()
        {
            return inicls.IniReadValue("TSClientSet", "SOLRELIAUpgrapePhone");
        }

        public string GetServePhoneFromAgentIni()
        {
            string str = inicls.IniReadValue("TSClientSet", "SOLRELIAServePhone");
            // The serve key is returned when the dongle flag is true or the app type is nonzero.
            // For example, isRockey false with AppType 0 falls through and returns
            // SOLRELIASalesPhone instead.
            if (bolIsRockey || intAppType != 0)
            {
                return str;
            }
            str = inicls.IniReadValue("TSClientSet", "SOLRELIASalesPhone");
            return str;
        }

        public string GetAgentType()
        {
            return inicls.IniReadValue("TSClientSet", "AgentType");
        }

        public string GetContactQQ()
        {
            string str = inicls.IniReadValue("TSClientSet", "SOLRELIAServeQQs");
            // The same serve-or-sales rule as GetServePhoneFromAgentIni, applied to the QQ keys.
            if (bolIsRockey || intAppType != 0)
            {
                return str;
            }
            str = inicls.IniReadValue("TSClientSet", "SOLRELIASalesQQs");
            return str;
        }

        public bool getIfRockey()
        {
            try
            {
                string errorCodedesc = "";
                int errorCode = 0;
                int count = 0;
                // 判断密码狗
                int Transid = 8000006;
                System.Data.DataView vi = null;
                System.Data.DataSet ds = null;
                // Builds a one-row input table named "IN". The row's fields are never filled, and
                // AcceptChanges marks the row as unchanged before the table is sent.
                System.Data.DataTable dt = new System.Data.DataTable("IN");
                dt.Columns.Add("Serial", typeof(string));
                dt.Columns.Add("isRockey", typeof(bool));
                dt.Columns.Add("AppType", typeof(int));
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                CYSAREX.Data.Contants.enDataProxyError dpError = CYSAREX.Data.Contants.enDataProxyError.None;
                // 获取机台配置
                ZalveZa.Data.WSSynCaller.Execute(Transid, dt, "", ref vi, ref ds, ref count, ref dpError, ref errorCodedesc, ref errorCode);
                // A nonzero count, a proxy error or a non-empty error description each returns
                // false before intAppType is set.
                if (count != 0)
                {
                    return false;
                }
                if (dpError != CYSAREX.Data.Contants.enDataProxyError.None)
                {
                    return false;
                }
                if (errorCodedesc != "")
                {
                    return false;
                }
                //判断机台配置
                if (vi.Table.Rows.Count <= 0)
                {
                    return false;
                }
                // Only the first result row is used, and its columns carry an "@" prefix. If this
                // conversion throws, the catch returns false and intAppType keeps its old value.
                bool isRockey = Convert.ToBoolean(vi.Table.Rows[0]["@isRockey"]);
                intAppType = Convert.ToInt32(vi.Table.Rows[0]["@AppType"]);
                return isRockey;
            }
            catch (System.Exception ex)
            {
                // Any exception ends here, including a null vi after the call, so the result is
                // treated as no dongle.
                return false;
            }
        }
        /// <summary>
        /// 从服务端获取代理商信息并写入配置文件
        /// </summary>
        public void SetAgentIni()
        {
            // When AgentID is blank, no lookup is made and the INI keeps its current values.
            string str1 = (string)inicls.IniReadValue("TSClientSet", "AgentID");
            if (string.IsNullOrWhiteSpace(str1))
            {
                return;
            }
            System.Data.DataTable agentDt = null;
            try
            {
                // A non-numeric AgentID makes Convert.ToInt64 throw. The catch below keeps the
                // exception from reaching the constructor.
                agentDt = WebServiceHelper.GetAgentInformation(Convert.ToInt64(str1));
                if (agentDt != null)
                {
                    if (agentDt.Rows.Count != 0)
                    {
                        DataRow objAgentDr = agentDt.Rows[0];
                        string strAgentQQ = objAgentDr["AgentQQNumber"].ToString();
                        string strAgentPhone = objAgentDr["AgentPhoneNumber"].ToString();
                        string strAgentEmail = objAgentDr["AgentEmail"].ToString();
                        string strAgentAddress = objAgentDr["AgentAddress"].ToString();
                        string strAgentName = objAgentDr["AgentName"].ToString();
                        // The same phone is written to the upgrade, serve and sales keys, and the
                        // same QQ to both QQ keys. After a successful refresh, the serve-or-sales
                        // choice in the getters returns the same value either way.
                        inicls.IniWriteValue("TSClientSet", "SOLRELIAUpgrapePhone", strAgentPhone);
                        inicls.IniWriteValue("TSClientSet", "SOLRELIAServePhone", strAgentPhone);
                        inicls.IniWriteValue("TSClientSet", "SOLRELIASalesPhone", strAgentPhone);
                        inicls.IniWriteValue("TSClientSet", "SOLRELIAServeQQs", strAgentQQ);
                        inicls.IniWriteValue("TSClientSet", "SOLRELIASalesQQs", strAgentQQ);
                        inicls.IniWriteValue("TSClientSet", "SOLRELIAAgentEmail", strAgentEmail);
                        inicls.IniWriteValue("TSClientSet", "SOLRELIAAgentAddress", strAgentAddress);
                        inicls.IniWriteValue("TSClientSet", "AgentName", strAgentName);
                    }
                }
            }
            catch (System.Exception)
            {
                // On any failure the INI file keeps its current values.
            }
            finally
            {
                // Runs on both success and failure, so the table returned by the lookup is
                // disposed before the method returns.
                if (agentDt != null)
                {
                    agentDt.Dispose();
                }
            }
        }
    }
}
