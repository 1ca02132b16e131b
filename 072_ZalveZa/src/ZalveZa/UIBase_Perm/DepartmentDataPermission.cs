/*
 * Mirrors the customer checks for departments. Each method sends the logged-in user's ID in a
 * one-row DataTable to a stored procedure through ClientExcuteSQL.ExecuteSP, then reads the first
 * row of the first returned table. The two public checks share a private routine that returns a
 * permission flag and a department name; the message variant shows a notice only on denial.
 * CDP4DepartmentData_Get calls its own procedure and returns the user's department list together
 * with an all-rights flag.
 */
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.UIBase_Perm
{
    /// <summary>
    /// 部门数据权限类
    /// </summary>
    public class DepartmentDataPermission
    {
        /// <summary>
        /// 本用户是否有对指定部门[及其关联单据]进行操作的权限，没有权限时显示提示
        /// </summary>
        /// <param name="lDepartmentNCodeID">部门[档案]NCodeID</param>
        public static void CDP4VerifyDepartmentPermissionShowMessage(long lDepartmentNCodeID)
        {
            bool bolHasPermission;
            string strDepartmentNCodeName;
            // On denial, the message names the department returned by this same call.
            CDP4VerifyDepartmentPermission(lDepartmentNCodeID, out bolHasPermission, out strDepartmentNCodeName);

            if (!bolHasPermission)
            {
                WinFunction.ShowNormalMessage("本用户没有对部门[" + strDepartmentNCodeName + "]及其关联单据进行操作的权限！");
            }
        }

        /// <summary>
        /// 本用户是否有对指定部门[及其关联单据]进行操作的权限，返回true表示有权限，返回false表示没有权限
        /// </summary>
        /// <param name="lDepartmentNCodeID">部门[档案]NCodeID</param>
        public static bool CDP4VerifyDepartmentPermission(long lDepartmentNCodeID)
        {
            bool bolHasPermission;
            string strDepartmentNCodeName;

            // Only the flag is kept; the name is discarded.
            CDP4VerifyDepartmentPermission(lDepartmentNCodeID, out bolHasPermission, out strDepartmentNCodeName);

            return bolHasPermission;
        }

        /// <summary>
        /// 取得部门权限
        /// </summary>
        /// <param name="lDepartmentNCodeID">部门[档案]NCodeID</param>
        /// <param name="bolHasPermission">返回是否有权限标识。true：有权限；false：没有权限</param>
        /// <param name="strDepartmentNCodeName">返回部门名称</param>
        private static void CDP4VerifyDepartmentPermission(long lDepartmentNCodeID, out bool bolHasPermission, out string strDepartmentNCodeName)
        {
            // UserID is typed int here but long in CDP4DepartmentData_Get; the two result columns
            // stay null in the row sent.
            DataTable dtInput = new DataTable();
            dtInput.Columns.Add("UserID", typeof(int));
            dtInput.Columns.Add("DepartmentNCodeID", typeof(long));
            dtInput.Columns.Add("DepartmentNCodeName", typeof(string));
            dtInput.Columns.Add("HasPermission", typeof(bool));

            DataRow drNew = dtInput.NewRow();
            drNew["DepartmentNCodeID"] = lDepartmentNCodeID;
            drNew["UserID"] = Settings.LoginUserID;
            dtInput.Rows.Add(drNew);

            dtInput.AcceptChanges();

            DataView dvReturn = null;
            DataSet dsReturn = null;
            // ExecuteSP must set dsReturn, because it is dereferenced below without a null check.
            ClientExcuteSQL.ExecuteSP(SPName.CDP4VerifyDepartmentPermission, dtInput, ref dvReturn, ref dsReturn);

            // 设定默认值
            bolHasPermission = true;
            // With no returned row, the user is treated as permitted and the name is empty.
            strDepartmentNCodeName = "";

            if (dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
            {
                DataRow drOut = dsReturn.Tables[0].Rows[0];

                // A present row with DBNull in @HasPermission is treated as denied; only a missing
                // row defaults to true.
                bolHasPermission = drOut["@HasPermission"] != System.DBNull.Value && System.Convert.ToBoolean(drOut["@HasPermission"]);
                strDepartmentNCodeName = drOut["@DepartmentNCodeName"].ToString().TrimEnd();
            }
        }

        /// <summary>
        /// 取得部门数据权限
        /// </summary>
        /// <param name="strDataStr">返回数据，多个以[,]分隔</param>
        /// <param name="bolHasAllRight">返回true表示有全权限</param>
        public static void CDP4DepartmentData_Get(out string strDataStr, out bool bolHasAllRight)
        {
            // Unlike the customer version, this public method runs the procedure itself rather
            // than through a private overload.
            DataTable dtInput = new DataTable();
            dtInput.Columns.Add("UserID", typeof(long));
            dtInput.Columns.Add("DepartmentNCodeNameStr", typeof(string));
            dtInput.Columns.Add("HasAllDepartmentRight", typeof(bool));

            DataRow drNew = dtInput.NewRow();
            drNew["UserID"] = Settings.LoginUserID;
            dtInput.Rows.Add(drNew);

            dtInput.AcceptChanges();

            DataView dvReturn = null;
            DataSet dsReturn = null;
            ClientExcuteSQL.ExecuteSP(SPName.CDP4DepartmentData_Get, dtInput, ref dvReturn, ref dsReturn);

            // 设定默认值
            bolHasAllRight = true;
            // If no row is returned, the result is full department rights and an empty list.
            strDataStr = "";

            if (dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
            {
                DataRow drOut = dsReturn.Tables[0].Rows[0];

                // DBNull in @HasAllDepartmentRight means no full right; @DepartmentNCodeNameStr
                // holds the comma-separated list with trailing spaces trimmed.
                bolHasAllRight = drOut["@HasAllDepartmentRight"] != System.DBNull.Value && System.Convert.ToBoolean(drOut["@HasAllDepartmentRight"]);
                strDataStr = drOut["@DepartmentNCodeNameStr"].ToString().TrimEnd();
            }
        }

    }
}
