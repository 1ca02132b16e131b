/*
 * Chooses which support contact details to return, based on a Rockey flag and application type
 * that a server call reports. The constructor opens TSClientSetting.ini from the startup folder
 * and then runs getIfRockey once. That call caches the flag in isRockey, and getIfRockey itself
 * stores the type. The phone and QQ getters read the serve entries for Rockey clients and the
 * sales entries otherwise.
 */
using System;


using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.PageCommon;

using ZalveZa.GA.Login.BLL.AssemblyUtill;
using ZalveZa.GA.Login.BLL.DataSource;
using System.Data;
using IniClass = ZENROVIO.Setting.IniClass;

namespace ZalveZa.PageCommon.HelperCenter
{
    public class TSClientSettingHelper
    {
        /// <summary>
        /// 这里读取TSClientSetting.ini中的参数信息
        /// </summary>
        private IniClass iniSOLRELIA;

        private bool isRockey = false;

        /// <summary>
        /// 当前Rockey的授权类型
        /// </summary>
        private int currRockeyAppType;

        public bool IsRockey
        {
            get
            {
                return isRockey;
            }
        }

        public TSClientSettingHelper()
        {
            string path = System.Windows.Forms.Application.StartupPath;
            path = path + @"\TSClientSetting.ini";
            iniSOLRELIA = new IniClass(path);


            // A failed or empty reply yields false and leaves currRockeyAppType at 0, so the
            // getters fall back to the sales keys.
            isRockey = getIfRockey();
        }
        /// <summary>
        /// 询问技术的手机号码
        /// </summary>
        public string GetSOLRELIAPhone()
        {
            return iniSOLRELIA.IniReadValue("TSClientSet", "SOLRELIAPhone");
        }
        /// <summary>
        /// 询问客服的手机号码
        /// </summary>
        public string GetSOLRELIAServePhone()
        {
            string numValue = string.Empty;
            numValue = iniSOLRELIA.IniReadValue("TSClientSet", "SOLRELIAServePhone");
            // Example: isRockey false with AppType 2 still returns the serve phone; only false
            // together with 0 reaches the sales key.
            if (isRockey == true || currRockeyAppType != 0)
            {
                return numValue;
            }
            numValue = iniSOLRELIA.IniReadValue("TSClientSet", "SOLRELIASalesPhone");
            return numValue;
        }
        /// <summary>
        /// 获取客户服务的QQ号
        /// </summary>
        public string GetContactQQ()
        {
            string numValue = string.Empty;
            numValue = iniSOLRELIA.IniReadValue("TSClientSet", "SOLRELIAServeQQs");
            if (isRockey == true || currRockeyAppType != 0)
            {
                return numValue;
            }
            numValue = iniSOLRELIA.IniReadValue("TSClientSet", "SOLRELIASalesQQs");
            return numValue;
        }

        /// <summary>
        /// 获取在当前主机上是否插入过Rockey
        /// </summary>
        public bool getIfRockey()
        {
            string errMsg;
            int resRowsCount;

            try
            {
                int retCode = 0;
                CYSAREX.Data.Contants.enDataProxyError error = 0;
                errMsg = "";
                resRowsCount = 0;

                System.Data.DataView dv = null;
                System.Data.DataSet ds = null;

                System.Data.DataTable dt;
                DataRow dr;

                //调用服务端存储过程
                int lID8000006 = 8000006;
                // The single input row is left with all columns unset, and AcceptChanges marks it
                // unchanged before it is sent under ID 8000006.
                dt = new System.Data.DataTable("IN");
                dt.Columns.Add("Serial", typeof(string));
                dt.Columns.Add("isRockey", typeof(bool));
                dt.Columns.Add("AppType", typeof(int));
                dr = dt.NewRow();
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                ZalveZa.Data.WSSynCaller.Execute(lID8000006, dt, "", ref dv, ref ds, ref retCode, ref error, ref errMsg, ref resRowsCount);

                // A null dv makes dv.Table throw, and the catch turns that into false.
                if (retCode != 0 || error != CYSAREX.Data.Contants.enDataProxyError.None || errMsg != "" || dv.Table.Rows.Count <= 0)
                {
                    return false;
                }
                //返回这些参数值
                var isRockey = Convert.ToBoolean(dv.Table.Rows[0]["@isRockey"]);
                currRockeyAppType = Convert.ToInt32(dv.Table.Rows[0]["@AppType"]);

                return isRockey;
            }
            catch (System.Exception)
            {
                // If only the @AppType conversion throws, currRockeyAppType keeps its previous
                // value.
                return false;
            }
        }
    }
}
