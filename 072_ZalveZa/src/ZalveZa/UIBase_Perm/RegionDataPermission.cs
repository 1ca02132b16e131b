/*
 * Checks the logged-in user's rights on regions by sending a one-row parameter table to a server
 * procedure and reading the first row of the first result table. The two public verify methods
 * both call the private CDP4VerifyRegionPermission: one returns the flag, and the other shows a
 * message when the flag is false. CDP4RegionData_Get wraps CDPGetStrString, which asks a second
 * procedure for a region string and an all-regions flag. When no table or row comes back, both
 * private readers fall back to granting permission and an empty string.
 */
using System;
using System.Data;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.AppConfig;


namespace ZalveZa.UIBase_Perm
{
    /// <summary>
    /// 按客商区域级别控制数据权限类
    /// </summary>
    public class RegionDataPermission
    {
        /// <summary>
        /// 按客商区域级别控制数据权限（校验是否有某区域的数据面）(如果某区域客商数据没有资料权限则弹出提示消息框)(V1.0)
        /// </summary>
        public static void CDP4VerifyRegionPermissionShowMessage(long lRegionNCodeID)
        {
            bool bolHasPermission;//是否有权限; 
            string strRegionNCodeName;//区域名称

            //校验是否有权限;
            CDP4VerifyRegionPermission(lRegionNCodeID,out bolHasPermission,out strRegionNCodeName);
            // If the procedure returned no row, the flag stays true and no message is shown.
            if (!bolHasPermission)
            {
                WinFunction.ShowNormalMessage("本用户没有对区域[" + strRegionNCodeName + "]及其关联单据进行操作的权限！");
                return;
            }
        }

        /// <summary>
        /// 按客商区域级别控制数据权限（校验是否有某区域的数据面）(V1.0)
        /// </summary>
        public static bool CDP4VerifyRegionPermission(long lRegionNCodeID)
        {
            bool bolHasPermission;//是否有权限; 
            string strRegionNCodeName;//区域名称

            //校验是否有权限;
            CDP4VerifyRegionPermission(lRegionNCodeID, out bolHasPermission, out strRegionNCodeName);
            return bolHasPermission;
        }

        /// <summary>
        /// 按客商区域级别控制数据权限（按客商区域级别控制数据权限获取可以操作区域数据List,常用于与区域无关的其它客商资料界面根据当前用户权限面获取可操作客商资料）(V1.0)
        /// </summary>
        public static void CDP4RegionData_Get(out string strDataStr,out bool bolHasAllRight)
        {
            strDataStr = "";
            bolHasAllRight = true;
            // Both outputs come entirely from CDPGetStrString, which replaces the values assigned
            // above.
            CDPGetStrString(out bolHasAllRight, out strDataStr);
        }

        /// <summary>
        /// 按客商区域级别控制数据权限（校验是否有某区域的数据面）(V1.0)
        /// </summary>
        private static void CDP4VerifyRegionPermission(long lRegionNCodeID,out bool bolHasPermission,out string strRegionNCodeName)
        {
            DataTable dtbRegionNCodeTemp; //客商区域编码数据集临时表
            DataRow dtRowTemp; //客商区域编码数据集的数据行临时表
            DataView dtvRegionNCodeTemp = null;//客商区域编码数据集;
            DataSet dtsRegionNCodeTemp = null;//客商区域编码数据集;
            DataRow dtrRegionCodeName;//客商区域名称数据行;

            //第一步初始化客商区域编码数据集参数

            dtbRegionNCodeTemp = new DataTable();
            // These columns form the parameter row sent to the procedure. Only UserID and
            // RegionNCodeID are filled; RegionNCodeName and HasPermission go out empty.
            dtbRegionNCodeTemp.Columns.Add("UserID", typeof(int));
            dtbRegionNCodeTemp.Columns.Add("RegionNCodeID", typeof(Int64));
            dtbRegionNCodeTemp.Columns.Add("RegionNCodeName", typeof(string));
            dtbRegionNCodeTemp.Columns.Add("HasPermission", typeof(bool));
            dtRowTemp = dtbRegionNCodeTemp.NewRow();
            dtRowTemp["UserID"] = AppConfig.Settings.LoginUserID;
            dtRowTemp["RegionNCodeID"] = lRegionNCodeID;
            dtbRegionNCodeTemp.Rows.Add(dtRowTemp);
            dtbRegionNCodeTemp.AcceptChanges();


            //第二步获取客商区域编码
            bolHasPermission = true;
            strRegionNCodeName = "";
            // ExecuteSP fills the DataSet through ref. It is null before the call, and the next
            // line reads its Tables without a null check.
            ClientExcuteSQL.ExecuteSP(1028904, dtbRegionNCodeTemp, ref dtvRegionNCodeTemp, ref dtsRegionNCodeTemp);
            if (dtsRegionNCodeTemp.Tables.Count > 0)
            {
                if (dtsRegionNCodeTemp.Tables[0].Rows.Count > 0)
                {
                    dtrRegionCodeName = dtsRegionNCodeTemp.Tables[0].Rows[0];
                    // A DBNull flag counts as no permission, unlike a missing row, which counts as
                    // permission. For example, a returned row whose @HasPermission is null gives
                    // false.
                    bolHasPermission = (dtrRegionCodeName["@HasPermission"] != DBNull.Value && Convert.ToBoolean(dtrRegionCodeName["@HasPermission"]));
                    // Result columns carry an "@" prefix that the parameter columns lack. TrimEnd
                    // removes trailing padding from the returned name.
                    strRegionNCodeName = dtrRegionCodeName["@RegionNCodeName"].ToString().TrimEnd();
                }
            }
        }

        /// <summary>
        /// 获取客商区域编码(V1.0)
        /// </summary>
        private static void CDPGetStrString(out bool bolHasAllRight, out string strDataStr)
        {
            DataTable dtbRegionNCodeTemp; //客商区域编码数据集临时表
            DataRow dtRowTemp; //客商区域编码数据集的数据行临时表
            DataView dtvRegionNCodeTemp = null;//客商区域编码数据集;
            DataSet dtsRegionNCodeTemp = null;//客商区域编码数据集;
            DataRow dtrRegionNCodeNameStr;//客商区域名称字符串数据行;

            //第一步初始化客商区域编码数据集参数
            dtbRegionNCodeTemp = new DataTable();
            // UserID is Int64 here, while the verify method declares the same column as int.
            dtbRegionNCodeTemp.Columns.Add("UserID", typeof(Int64));
            dtbRegionNCodeTemp.Columns.Add("RegionNCodeNameStr", typeof(string));
            dtbRegionNCodeTemp.Columns.Add("HasAllRegionRight", typeof(bool));
            dtRowTemp = dtbRegionNCodeTemp.NewRow();
            dtRowTemp["UserID"] = AppConfig.Settings.LoginUserID;
            dtbRegionNCodeTemp.Rows.Add(dtRowTemp);
            dtbRegionNCodeTemp.AcceptChanges();

            //第二步获取客商区域编码
            bolHasAllRight = true;
            strDataStr = "";
            ClientExcuteSQL.ExecuteSP(1028903, dtbRegionNCodeTemp, ref dtvRegionNCodeTemp, ref dtsRegionNCodeTemp);
            if (dtsRegionNCodeTemp.Tables.Count > 0)
            {
                if (dtsRegionNCodeTemp.Tables[0].Rows.Count > 0)
                {
                    dtrRegionNCodeNameStr = dtsRegionNCodeTemp.Tables[0].Rows[0];
                    // As in the verify method, a DBNull flag maps to false rather than to the
                    // default of true.
                    bolHasAllRight = (dtrRegionNCodeNameStr["@HasAllRegionRight"] != DBNull.Value && Convert.ToBoolean((dtrRegionNCodeNameStr["@HasAllRegionRight"])));
                    // The string is passed back trimmed but otherwise unchanged; its content is
                    // whatever the procedure returns.
                    strDataStr = dtrRegionNCodeNameStr["@RegionNCodeNameStr"].ToString().TrimEnd();
                }
            }
        }
    }
}
