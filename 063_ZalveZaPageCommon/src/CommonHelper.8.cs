/*
 * Static client helpers: a static constructor sets default feature switches, then independent
 * methods read the sync-only configuration switch, fetch accessory images through paged queries on
 * source 49802, write one operation-log row through a stored-procedure call, read the client
 * version from an ini file, and test an expiry date against the database server's clock. The two
 * image readers differ in how they look up a row: GetImageByItemNCodeID also requires a picture
 * flag and NCodeClassID, while GetImgByteFromAccessory prefers binary data and falls back to a
 * stored string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Windows.Forms;
using ZalveZa.Data;
using ZalveZa.AppConfig;
using TS.Utility;

using CYSAREX.Data.Contants;

using ZalveZa.Constants.AccessoryConst;
using ZalveZa.PageCommon.HelperCenter;

using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using IniClass = ZENROVIO.Setting.IniClass;

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {

        /// <summary>
        /// Runs once, before the first use of any static member, so every caller sees these
        /// defaults until other code changes them: most display switches on, and CAD export, label
        /// definition, door add/delete restriction and the RENVATORGreen switches off.
        /// </summary>
        static CommonHelper()
        {
            App_DisplayWPBase = true;
            App_DisplayWPCombo = true;
            App_DisplayWPPipe = true;
            App_DisplayWPTwoColor = true;
            App_DisplayWPParts = true;
            App_DisplayWPPrice = true;
            App_DisplayWPWood = true;
            App_DisplayWPArc = true;
            App_DisplayWPTriangle = true;
            App_DisplayWPRect = true;
            App_DisplayWPArcDouble = true;
            App_DisplayWPIrregularRect = true;
            App_DisplayWPArcOutside = true;
            App_DisplayWPTrapezoid = true;
            App_DisplayWPArcFixed = true;
            App_DisplayWPPane = true;
            App_CMDoorForbAddDel = false;
            App_DisplayDisplayMP = true;
            App_DisplayExportCAD = false;
            App_DisplayDefineLabel = false;
            App_AllowAddSeries = true;
            RENVATORGreen_V1 = false;
            RENVATORGreen_V2 = false;
            RENVATORGreen_V3 = false;
            RENVATORGreen_V4 = false;
            RENVATORGreen_V5 = false;
            baj = new DataView();
            bak = new Dictionary<int, string>();
            bal = null;
            bam = null;
            ban = null;
            bao = false;
            baq = null;
            bar = false;
            bat = null;
            bau = false;
            baw = null;
            bax = false;
        }

        /// <summary>
        /// 是否允许资料同步生成 参数ini存在 AppConfig的UIConfig中BaseDataComeBySync键  true:资料只能来源于同步生成，资料管理端不能新增、不能修改；false:资料可以手动录入，或者通过资料管理端进行新增、修改。
        /// </summary>
        public static bool BaseDataComeBySync()
        {
            // Starts false and only changes if the configuration read sets it through the ref
            // argument, so a missing key means data may be edited.
            bool bBaseDataComeBySync = false;
            ZalveZa.AppConfig.Settings.GetConfigValue("BaseDataComeBySync", ref bBaseDataComeBySync);
            if (bBaseDataComeBySync)
            {
                // The warning is shown on every call that returns true, so callers should call
                // this only right before an edit is attempted.
                MessageBox.Show("该资料只能来源于同步生成，不能做任何修改！");
            }
            return bBaseDataComeBySync;
        }

        /// <summary>
        /// 根据NCodeID 获取图片
        /// </summary>
        /// <returns></returns>
        public static string GetImageByItemNCodeID(long lItemNCodeID, string strImageKey, int iNCodeClassID)
        {
            int intRecordNum = 0;
            enDataProxyError l_enErrorMsg = default(enDataProxyError);
            string strM = "";

            eAccessoryBillType enAccessoryBillType = eAccessoryBillType.NCodeImg;
            string strImageContent = "";


            // The filter is built as text; single quotes in the image key are doubled, so O'Brien
            // becomes O''Brien, and a null key is matched as an empty name.
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802, "AccessoryIsPicture=1 and AccessoryBillID= " + lItemNCodeID + " and AccessoryBillType =" + (int)enAccessoryBillType + " and AccessoryFileName = '" + (strImageKey ?? "").Replace("'", "''") + "' and NCodeClassID = " + iNCodeClassID, ref intRecordNum, ref l_enErrorMsg, ref strM);


            // Only the first matching row is read; with no match the method returns an empty
            // string, never null.
            if ((dvAccessory != null) && (dvAccessory.Table.Rows.Count > 0))
            {
                strImageContent = dvAccessory.Table.Rows[0]["AccessoryContent"].ToString().Trim();
            }

            return strImageContent;
        }

        /// <summary>
        /// 事实取得附件的图片，从附件表中获取（即存放数据库中的）
        /// </summary>
        /// <returns></returns>
        public static byte[] GetImgByteFromAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName, int iNCodeClassID)
        {
            string strImageContent = "";
            // The private overload below sets bytes1 to null when no row matches, so the null
            // check here is needed as well as the length check.
            byte[] bytes1 = { };
            GetImgByteFromAccessory(lAccessoryBillID, enAccessoryBillType, strAccessoryFileName, iNCodeClassID, out strImageContent, out bytes1);
            // Binary AccessoryData wins; the string in AccessoryContent is decoded into an image
            // and re-encoded only when there is no binary data, and null comes back when both are
            // empty.
            if (bytes1 != null && bytes1.Length > 0)
                return bytes1;
            if (string.IsNullOrEmpty(strImageContent))
                return null;
            else
                return ImageToByte(UIControl.CommonFuntion.GetImageFromValue4DB(strImageContent));
        }

        /// <summary>
        /// Shared lookup for the public overload: with no matching row it yields an empty string
        /// and null bytes, and with a row whose AccessoryData is DBNull it yields an empty array so
        /// the caller falls back to the string.
        /// </summary>
        private static void GetImgByteFromAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName, int iNCodeClassID, out string strImgString, out byte[] bytesA)
        {
            string strImageContent = "";
            byte[] bytes1 = null;

            int intResultRecordNum = 0;
            enDataProxyError l_enErrorMsg = default(enDataProxyError);
            string strM = "";
            string strFilter = "";

            strFilter = "AccessoryBillID= " + lAccessoryBillID + " and AccessoryBillType =" + (int)enAccessoryBillType + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'";
            // Only an exact empty name drops the name condition and matches any file of that bill
            // and type; a null name keeps the condition and matches AccessoryFileName = ''. Unlike
            // GetImageByItemNCodeID, no picture flag or NCodeClassID is filtered here, so
            // iNCodeClassID is unused.
            if (strAccessoryFileName == "")
                strFilter = "AccessoryBillID= " + lAccessoryBillID + " and AccessoryBillType =" + (int)enAccessoryBillType;

            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802, strFilter,
                ref intResultRecordNum, ref l_enErrorMsg, ref strM);

            if (dvAccessory != null && dvAccessory.Count > 0)
            {
                // Not trimmed, unlike the content read in GetImageByItemNCodeID.
                strImageContent = dvAccessory[0]["AccessoryContent"].ToString();

                if (dvAccessory[0]["AccessoryData"] == DBNull.Value)
                    bytes1 = new byte[0];
                else
                    bytes1 = (byte[])dvAccessory[0]["AccessoryData"];

            }
            strImgString = strImageContent;
            bytesA = bytes1;
        }

        /// <summary>
        /// 统一写记录日志
        /// </summary>
        /// <param name="LogModule">操作模块，如"枧条计算"</param>
        /// <param name="LogStatusName">操作状态，如"成功", "失败"</param>
        /// <param name="LogDescription">操作描述（需传入入参）</param>
        /// <param name="LogMoreInfo">其它信息（需传入入参）</param>
        public static void SysLog(string LogModule, string LogStatusName, string LogDescription, string LogMoreInfo)
        {
            // The procedure call receives the log as a one-row table named "IN" with five string
            // columns; the login name comes from the current settings, not from the caller.
            DataTable dt = new DataTable("IN");

            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("LogModule", typeof(string));
            dt.Columns.Add("LogStatusName", typeof(string));
            dt.Columns.Add("LogDescription", typeof(string));
            dt.Columns.Add("LogMoreInfo", typeof(string));

            DataRow dr = dt.NewRow();

            dr["LogModule"] = LogModule;
            dr["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            dr["LogStatusName"] = LogStatusName;
            dr["LogDescription"] = LogDescription;
            dr["LogMoreInfo"] = LogMoreInfo;

            dt.Rows.Add(dr);

            string l_strMessage = "";
            DataView l_dvExResult = null;
            DataSet l_dsResult = null;


            // The result view, data set and message returned through the refs are not inspected,
            // so the caller gets no signal of how the call went.
            PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(
                60, 
                0,
                "", 
                false, 
                6000, 
                dt, 
                ref l_dvExResult, 
                ref l_dsResult, 
                ref l_strMessage
            );
        }

        /// <summary>
        /// 获取客户端版本
        /// </summary>
        /// <returns></returns>
        public static string GetClientVersion()
        {
            // Reads key "version" in section "ts" of PatchVersion.ini in the executable's startup
            // folder.
            IniClass ini = new IniClass(System.Windows.Forms.Application.StartupPath + "\\PatchVersion.ini");
            return ini.IniReadValue("ts", "version");
        }


        /// <summary>
        /// 过期检测
        /// </summary>
        /// <param name="row">用户信息行</param>
        /// <param name="strColumnSuffix">列名后缀</param>
        /// <returns>需检测且已过期返回真；获取服务器时间失败或未过期为false</returns>
        private static bool CheckExpire(DataRow row, object strColumnSuffix)
        {
            // Time is read from the database server with getdate() so the comparison does not
            // depend on the local clock; a null or empty result shows a message and counts as not
            // expired.
            bool boolIsCheckDays = false;
            DateTime ServerWhileReturn = DateTime.MinValue;
            int iRecordNum = 0;
            enDataProxyError l_enErrorMsg = default(enDataProxyError);
            string strVersionName = "";
            int iDisplayNum = 0;
            string strSQLQueryServerTime;
            string strExpireDateColumn, strIsCheckDaysColumn;

            strSQLQueryServerTime = " select getdate() as [DateTime] ";
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(strSQLQueryServerTime, "", ref iRecordNum, ref l_enErrorMsg, ref strVersionName, ref iDisplayNum);

            if (dv == null)
            {
                System.Windows.Forms.MessageBox.Show("获取服务器时间失败。");
                return false;
            }
            if (dv.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("获取服务器时间失败。");
                return false;

            }
            ServerWhileReturn = Convert.ToDateTime(dv[0]["DateTime"]);

            // The suffix is appended as text, so suffix 2 looks up "@ExpireDate2" and "@Display2";
            // a missing "@Display" column means no check and a false result.
            strExpireDateColumn = "@ExpireDate" + strColumnSuffix;
            strIsCheckDaysColumn = "@Display" + strColumnSuffix;

            boolIsCheckDays = false;
            if (row.Table.Columns.Contains(strIsCheckDaysColumn))
                boolIsCheckDays = Convert.ToBoolean(row[strIsCheckDaysColumn]);

            DateTime dtExpireDate = DateTime.MinValue;

            // A DBNull suffixed date becomes DateTime.MinValue, which lets the next step fall back
            // to the unsuffixed "@ExpireDate" column.
            if (row.Table.Columns.Contains(strExpireDateColumn))
                dtExpireDate = Convert.ToDateTime(row[strExpireDateColumn] != DBNull.Value ? row[strExpireDateColumn] : DateTime.MinValue);

            if (row.Table.Columns.Contains("@ExpireDate") && dtExpireDate == DateTime.MinValue)
                dtExpireDate = Convert.ToDateTime(row["@ExpireDate"]);

            //检测天数
            if (boolIsCheckDays && dtExpireDate < ServerWhileReturn)
                return true;
            return false;
        }
    }

}
