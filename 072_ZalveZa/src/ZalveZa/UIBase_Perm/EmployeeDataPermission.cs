/*
 * Asks the database whether the logged-in user may act on a given employee and on documents linked
 * to that employee, and fetches the user's overall employee-permission description. Each check
 * builds a one-row parameter table holding Settings.LoginUserID and runs a numbered stored
 * procedure through PageCommonHelper.ClientExcuteSQL.ExecuteSP. Only the first row of the first
 * result table is read. The public methods wrap two private workers: one wrapper shows a message
 * when access is denied, one returns the flag alone, and one passes the description through.
 */
using System.Windows.Forms;

using System;
using System.Data;


using ZalveZa.PageCommon;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Helper;
using ZalveZa.AppConfig;

namespace ZalveZa.UIBase_Perm
{
    /// <summary>
    /// 本文件提供检查单据经手人和制单人数据权限的函数
    /// </summary>
    public class EmployeeDataPermission 
    {

        /// <summary>
        /// 对制单人、修改人、审核人、操作人权限检查
        /// </summary>
        public static void CDP4VerifyEmployeePermissionShowMessage(Int64 lEmployeeNCodeID)
        {
            bool bolHasRight;
            string strEmployeeNCodeName;
            CDP4VerifyEmployeePermission(lEmployeeNCodeID, out bolHasRight, out strEmployeeNCodeName);

            // The name shown in the message comes from the result row; it stays empty when the
            // procedure returns no row.
            if (!bolHasRight)
            {
                WinFunction.ShowNormalMessage("本用户没有对职员[" + strEmployeeNCodeName + "]及其关联单据进行操作的权限！");
            }
        }

            /// <summary>
            /// 对制单人、修改人、审核人、操作人权限检查
            /// </summary>
         	//UI权限判断与数据权限判断
        public static bool CDP4VerifyEmployeePermission(Int64 lEmployeeNCodeID)
        {
            bool bolReturn;
            string strEmployeeNCodeName;
            // Only the flag is needed here, so the employee name is dropped.
            CDP4VerifyEmployeePermission(lEmployeeNCodeID, out bolReturn, out strEmployeeNCodeName);
            return bolReturn;
        }


        /// <summary>
        /// 获取权限描述
        /// </summary>
        /// <param name="strDataStr"></param>
        /// <param name="bolHasAllRight"></param>
        public static void CDP4EmployeeData_Get(out string strDataStr, out bool bolHasAllRight)
        {
            strDataStr = "";
            bolHasAllRight = true;
            GetEmployeeRight(out bolHasAllRight, out strDataStr);
        }

        /// <summary>
        /// 对制单人、修改人、审核人、操作人权限检查
        /// </summary>
        private static void CDP4VerifyEmployeePermission(Int64 lEmployeeNCodeID, out bool bolReturn, out string strEmployeeNCodeName)
        {
            // 经手人ID检查
            bolReturn = true;
            // These defaults mean that if the procedure returns no table or no row, access is
            // granted and the name stays empty.
            strEmployeeNCodeName = "";

            // The columns double as procedure parameters; the two output columns are left unset in
            // the row, and their values are read back from result columns whose names add a
            // leading "@".
            DataTable PC_Table = new DataTable();
            //创建列名
            PC_Table.Columns.Add("UserID", typeof(int));
            PC_Table.Columns.Add("EmployeeNCodeID", typeof(Int64));
            PC_Table.Columns.Add("EmployeeNCodeName", typeof(string));
            PC_Table.Columns.Add("HasPermission", typeof(bool)); //是否有权限

            DataRow NewRow = PC_Table.NewRow();
            NewRow["UserID"] = Settings.LoginUserID;
            NewRow["EmployeeNCodeID"] = lEmployeeNCodeID;
            PC_Table.Rows.Add(NewRow);
            PC_Table.AcceptChanges();
            DataView dvResult = null;
            DataSet dsResult = null;
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1028704, PC_Table, ref dvResult, ref dsResult);
            // A result with tables but no rows keeps the defaults set above.
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                DataRow resultRow = dsResult.Tables[0].Rows[0];
                // A returned row with a null flag denies access, unlike a missing row, which
                // allows it.
                bolReturn = resultRow["@HasPermission"] != DBNull.Value && Convert.ToBoolean(resultRow["@HasPermission"]);
                // TrimEnd drops trailing spaces, for example "Li  " becomes "Li", so the message
                // text stays tidy.
                strEmployeeNCodeName = resultRow["@EmployeeNCodeName"].ToString().TrimEnd();
            }
        }

        /// <summary>
        /// 获取权限描述
        /// </summary>
        /// <param name="bolHasAllRight"></param>
        /// <param name="strDataStr"></param>
        private static void GetEmployeeRight(out bool bolHasAllRight, out string strDataStr)
        {
            //经手人ID检查
            bolHasAllRight = true;
            // As in the employee check, an empty result leaves full rights granted and an empty
            // description.
            strDataStr = "";

            // Only the user ID is filled in; the name string and the all-rights flag are expected
            // back in the result.
            DataTable PC_Table = new DataTable();
            //创建列名
            PC_Table.Columns.Add("UserID", typeof(long));
            PC_Table.Columns.Add("EmployeeNCodeNameStr", typeof(string));
            PC_Table.Columns.Add("HasAllEmployeeRight", typeof(bool)); //是否有权限

            DataRow NewRow = PC_Table.NewRow();
            NewRow["UserID"] = Settings.LoginUserID;
            PC_Table.Rows.Add(NewRow);
            PC_Table.AcceptChanges();
            DataView dvResult = null;
            DataSet dsResult = null;
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1028703, PC_Table, ref dvResult, ref dsResult);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                DataRow resultRow = dsResult.Tables[0].Rows[0];
                // A null all-rights value reads as false, so the caller should then rely on the
                // description string.
                bolHasAllRight = resultRow["@HasAllEmployeeRight"] != DBNull.Value && Convert.ToBoolean(resultRow["@HasAllEmployeeRight"]);
                strDataStr = resultRow["@EmployeeNCodeNameStr"].ToString().TrimEnd();
            }
        }
    }
}
