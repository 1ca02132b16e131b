/*
 * Works out, for the logged-in user, which report rows are visible and which preview, print,
 * submit and approve flags each row gets, and reads those flags back for report templates.
 * GetTableReportRight first calls HaveSysPriv, which queries the user's group memberships and
 * returns either admin status or a comma-terminated group list. It then matches the login ID
 * against per-row ID lists with CheckPermission, and the group list against per-row group lists
 * with CheckPermissionWithComma. CheckRightReportTemplates and HasRightReportTemplates read a
 * boolean column of a template table, either for one template ID or as a list of all qualifying
 * IDs. FnGetRptTemplateInfoWithReportID fetches a single template row for a report ID.
 */
namespace ZalveZa.Helper
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.Data;

    public partial class WinFunction
    {
        /// <summary>
        /// 发布是否可查询/打印/提交/审核，报表可查询/打印数据资料列表
        /// </summary>
        /// <param name="tableUserRight"></param>
        /// <param name="isFilter">为 true 时按名单计算查询预览/打印权限，否则计算提交/审核权限</param>
        /// <returns></returns>
        internal static DataTable GetTableReportRight(object tableUserRight, bool isFilter)
        {
            // The ID is compared by exact string equality against the split list entries, so list
            // entries must be written exactly as this ToString produces them.
            string userID = ZalveZa.AppConfig.Settings.LoginUserID.ToString();
            bool isAdminGroup;
            string userGroupIDs;
            // This runs a database query on every call, even when the table below turns out to be
            // null. userGroupIDs comes back comma-terminated, such as "3,7,", and is empty for
            // admins or for users with no groups.
            WinFunction.HaveSysPriv(out isAdminGroup, out userGroupIDs);

            DataTable dt;
            dt = (DataTable) tableUserRight;
            if (dt == null)
            {
                return null;
            }

            // All fifteen list columns must exist for the per-row checks to run; if any one is
            // missing, the table is treated as carrying no rights data.
            bool hasRightColumns = dt.Columns.Contains("RptSubmitPreviewUserIDs")
                && dt.Columns.Contains("RptSubmitPreviewUserGroupIDs")
                && dt.Columns.Contains("RptSubmitPrintUserIDs")
                && dt.Columns.Contains("RptSubmitPrintUserGroupIDs")
                && dt.Columns.Contains("RptApprovePreviewUserIDs")
                && dt.Columns.Contains("RptApprovePreviewUserGroupIDs")
                && dt.Columns.Contains("RptApprovePrintUserIDs")
                && dt.Columns.Contains("RptApprovePrintUserGroupIDs")
                && dt.Columns.Contains("RptUserIDs")
                && dt.Columns.Contains("RptUserGroupIDs")
                && dt.Columns.Contains("RptUsePermission")
                && dt.Columns.Contains("RptQueryPreviewUserIDs")
                && dt.Columns.Contains("RptQueryPreviewUserGroupIDs")
                && dt.Columns.Contains("RptQueryPrintUserIDs")
                && dt.Columns.Contains("RptQueryPrintUserGroupIDs");

            // The six flag columns are added to the caller's own table, so they are also present
            // in the clone made below.
            if (!dt.Columns.Contains("IsSubmitPreview"))
            {
                dt.Columns.Add("IsSubmitPreview", typeof(System.Boolean));
            }
            if (!dt.Columns.Contains("IsSubmitPrint"))
            {
                dt.Columns.Add("IsSubmitPrint", typeof(System.Boolean));
            }
            if (!dt.Columns.Contains("IsApprovePreview"))
            {
                dt.Columns.Add("IsApprovePreview", typeof(System.Boolean));
            }
            if (!dt.Columns.Contains("IsApprovePrint"))
            {
                dt.Columns.Add("IsApprovePrint", typeof(System.Boolean));
            }
            if (!dt.Columns.Contains("IsQueryPreview"))
            {
                dt.Columns.Add("IsQueryPreview", typeof(System.Boolean));
            }
            if (!dt.Columns.Contains("IsQueryPrint"))
            {
                dt.Columns.Add("IsQueryPrint", typeof(System.Boolean));
            }

            // Without the rights columns, every row is granted all six flags and the same table
            // object is returned, not a copy.
            if (!hasRightColumns)
            {
                foreach (DataRow mr in dt.Rows)
                {
                    mr["IsSubmitPreview"] = true;
                    mr["IsSubmitPrint"] = true;
                    mr["IsApprovePreview"] = true;
                    mr["IsApprovePrint"] = true;
                    mr["IsQueryPreview"] = true;
                    mr["IsQueryPrint"] = true;
                }
                // AcceptChanges marks the rows Unchanged, so the flag writes do not appear as
                // pending edits.
                dt.AcceptChanges();
                return dt;
            }

            // Lists may use commas, spaces or both, and RemoveEmptyEntries drops gaps, so "5,
            // 8,,9" yields 5, 8 and 9. A DBNull cell's ToString is empty, which gives an empty
            // array that matches nothing.
            string[] separators = new string[] {",", " "};
            string[] arrUserIDs;
            string[] arrUserGroupIDs;
            // Clone copies only the schema, including the flag columns just added, so kept rows
            // are copied in one at a time.
            DataTable result = dt.Clone();

            foreach (DataRow mr in dt.Rows)
            {
                //是否使用权限
                bool usePermission;
                // A null setting counts as no permission in use, which makes the row unrestricted
                // below.
                if (mr["RptUsePermission"] == DBNull.Value)
                {
                    usePermission = false;
                }
                else
                {
                    usePermission = Convert.ToBoolean(mr["RptUsePermission"]);
                }

                arrUserIDs = mr["RptUserIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                arrUserGroupIDs = mr["RptUserGroupIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);

                // When permissions are in use and the user is not an admin, a row is left out of
                // the result if its RptUserIDs contains the login ID, or if its RptUserGroupIDs
                // shares a group with the user. All other rows go on to the flag computation.
                if (usePermission && !isAdminGroup)
                {
                    if (WinFunction.CheckPermission(userID, arrUserIDs))
                    {
                        continue;
                    }
                    if (WinFunction.CheckPermissionWithComma(arrUserGroupIDs, userGroupIDs))
                    {
                        continue;
                    }
                }

                DataRow newRow = result.NewRow();
                // ItemArray copies every value, including the flag columns, and the flags are then
                // overwritten below.
                newRow.ItemArray = mr.ItemArray;
                result.Rows.Add(newRow);

                // Rows without permissions in use, and every row seen by an admin, get all six
                // flags set to true.
                if (!usePermission || isAdminGroup)
                {
                    newRow["IsSubmitPreview"] = true;
                    newRow["IsSubmitPrint"] = true;
                    newRow["IsApprovePreview"] = true;
                    newRow["IsApprovePrint"] = true;
                    newRow["IsQueryPreview"] = true;
                    newRow["IsQueryPrint"] = true;
                    continue;
                }

                // isFilter splits the work. When true, only the two query flags are computed from
                // their lists and submit/approve are granted; when false, it is the reverse. Each
                // computed flag is true if the login ID is in the user list or any of the user's
                // groups is in the group list.
                if (isFilter)
                {
                    newRow["IsSubmitPreview"] = true;
                    newRow["IsSubmitPrint"] = true;
                    newRow["IsApprovePreview"] = true;
                    newRow["IsApprovePrint"] = true;

                    arrUserIDs = mr["RptQueryPreviewUserIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    arrUserGroupIDs = mr["RptQueryPreviewUserGroupIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    // For example, with userGroupIDs "3,7," and RptQueryPreviewUserGroupIDs "7
                    // 12", the split gives ["7","12"]. "7" is found as ",7,", so IsQueryPreview is
                    // true even if the user ID is not listed.
                    newRow["IsQueryPreview"] = WinFunction.CheckPermission(userID, arrUserIDs) || WinFunction.CheckPermissionWithComma(arrUserGroupIDs, userGroupIDs);

                    arrUserIDs = mr["RptQueryPrintUserIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    arrUserGroupIDs = mr["RptQueryPrintUserGroupIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    newRow["IsQueryPrint"] = WinFunction.CheckPermission(userID, arrUserIDs) || WinFunction.CheckPermissionWithComma(arrUserGroupIDs, userGroupIDs);
                }
                else
                {
                    newRow["IsQueryPreview"] = true;
                    newRow["IsQueryPrint"] = true;

                    arrUserIDs = mr["RptSubmitPreviewUserIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    arrUserGroupIDs = mr["RptSubmitPreviewUserGroupIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    newRow["IsSubmitPreview"] = WinFunction.CheckPermission(userID, arrUserIDs) || WinFunction.CheckPermissionWithComma(arrUserGroupIDs, userGroupIDs);

                    arrUserIDs = mr["RptSubmitPrintUserIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    arrUserGroupIDs = mr["RptSubmitPrintUserGroupIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    newRow["IsSubmitPrint"] = WinFunction.CheckPermission(userID, arrUserIDs) || WinFunction.CheckPermissionWithComma(arrUserGroupIDs, userGroupIDs);

                    arrUserIDs = mr["RptApprovePreviewUserIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    arrUserGroupIDs = mr["RptApprovePreviewUserGroupIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    newRow["IsApprovePreview"] = WinFunction.CheckPermission(userID, arrUserIDs) || WinFunction.CheckPermissionWithComma(arrUserGroupIDs, userGroupIDs);

                    arrUserIDs = mr["RptApprovePrintUserIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    arrUserGroupIDs = mr["RptApprovePrintUserGroupIDs"].ToString().Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                    newRow["IsApprovePrint"] = WinFunction.CheckPermission(userID, arrUserIDs) || WinFunction.CheckPermissionWithComma(arrUserGroupIDs, userGroupIDs);
                }
            }
            result.AcceptChanges();
            // The result is a new table; the caller's table keeps all its rows, with the added
            // flag columns left unset on the permission path.
            return result;
        }
        
        /// <summary>
        /// 是否为系統管理员
        /// </summary>
        /// <param name="isAdmGroup">是否属于管理员群组</param>
        /// <param name="AdminGroupID">非管理员时为用户所属群组ID，以逗号分隔</param>
        internal static void HaveSysPriv(out bool isAdmGroup, out string AdminGroupID)
        {
            isAdmGroup = false;
            AdminGroupID = string.Empty;
            System.Text.StringBuilder user = new System.Text.StringBuilder();
            int outArraySize = 0;
            CYSAREX.Data.Contants.enDataProxyError er = default(CYSAREX.Data.Contants.enDataProxyError);
            string errMsg = "";
            int recordCount = 0;
            // The login ID is concatenated into the SQL text, and the query yields one row per
            // group the user belongs to.
            string query =
                "\r\n"
                + "select  g.UserGroupID, g.IsAdminGroup \r\n"
                + "from    dbo.SBUserGroup g \r\n"
                + "    inner join dbo.SBUserRelation r \r\n"
                + "        on r.UserGroupID = g.UserGroupID\r\n"
                + "where   r.UserID = " + ZalveZa.AppConfig.Settings.LoginUserID.ToString();

            // Only the returned view is used; the error code, message and counts passed by ref are
            // not read. A null or empty view leaves isAdmGroup false and the group string empty.
            DataView dataView = ZalveZa.Data.WSSynCaller.DirectQuery(query, "", ref outArraySize, ref er, ref errMsg, ref recordCount);
            if (dataView == null || dataView.Count <= 0)
            {
                return;
            }
            DataTable haveSysPriv = dataView.Table;
            // Membership in any admin group takes precedence and returns at once, leaving
            // AdminGroupID empty.
            if (haveSysPriv.Select("IsAdminGroup = 1").Length != 0)
            {
                isAdmGroup = true;
                return;
            }
            foreach (DataRow mr in haveSysPriv.Rows)
            {
                // Each ID is followed by a comma, so groups 3 and 7 give "3,7,", which is the form
                // CheckPermissionWithComma matches against.
                user.AppendFormat("{0},", mr["UserGroupID"]);
            }
            AdminGroupID = user.ToString();
        }

        /// <summary>
        /// 判断一个字符串是否在一个字符数组里
        /// </summary>
        /// <param name="strKey">string</param>
        /// <param name="tableValues">数组</param>
        /// <returns></returns>
        internal static bool CheckPermission(object strKey, object tableValues)
        {
            // The casts throw InvalidCastException unless the arguments are a string and a string
            // array. A null key matches nothing unless the array holds a null entry.
            string key = (string) strKey;
            if (tableValues == null)
            {
                return false;
            }
            if (((String[]) tableValues).Length > 0)
            {
                // String == is an ordinal, case-sensitive comparison, so "05" does not match "5".
                return System.Array.Exists(((String[]) tableValues), item => item == key);
            }
            return false;
        }

        /// <summary>
        /// 判断字符数组里是否有关键字与字符串中的一个整词匹配，词前词后以逗号分隔。
        /// </summary>
        /// <param name="tableValues">数组</param>
        /// <param name="strKey">以逗号分隔的字符串</param>
        /// <returns></returns>
        internal static bool CheckPermissionWithComma(object tableValues, object strKey)
        {
            bool haveRight = false;

            // An empty key (admin or no groups) returns false before the array is touched. Once
            // the key is non-empty, tableValues must not be null, because Length is read directly.
            if (string.IsNullOrEmpty((string) strKey))
            {
                return false;
            }

            string key = (string) strKey;
            string[] arrVal = (string[]) tableValues;
            string val;
            for (int i = 0; i < arrVal.Length; i++)
            {
                val = arrVal[i];

                // The three patterns enforce whole-entry matching. With key "3,12,", val "12"
                // matches through ",12,", while val "2" fails all three tests. Because HaveSysPriv
                // ends its string with a comma, the EndsWith test only matters for keys built
                // without a trailing comma.
                if (!key.StartsWith(string.Format("{0},", val))
                    && !key.EndsWith(string.Format(",{0}", val))
                    && !key.Contains(string.Format(",{0},", val)))
                {
                    continue;
                }
                haveRight = true;
                break;
            }
            return haveRight;
        }

        /// <summary>
        /// 判断指定报表模板在指定权限栏位上是否有权限
        /// </summary>
        /// <param name="tableReportTemplate">DataTable</param>
        /// <param name="rptTemplateID">报表模板ID</param>
        /// <param name="rightColumn">权限栏位名称</param>
        /// <returns></returns>
        internal static bool CheckRightReportTemplates(object tableReportTemplate, int rptTemplateID, object rightColumn)
        {
            // Each guard returns false, so missing input is read as having no right.
            if (tableReportTemplate == null)
            {
                return false;
            }
            if (rptTemplateID == 0)
            {
                return false;
            }
            if (string.IsNullOrEmpty((string) rightColumn))
            {
                return false;
            }

            DataRow[] r;
            // The ID is formatted into a DataTable filter expression, and only the first matching
            // row is consulted.
            r = ((DataTable) tableReportTemplate).Select(string.Format("ReportTemplateID = {0}", rptTemplateID));
            if (r.Length <= 0)
            {
                return false;
            }
            DataRow row = (DataRow) r[0];
            // The row indexer throws if the named column does not exist, while a DBNull value is
            // read as no right.
            if (row[(string) rightColumn] == DBNull.Value)
            {
                return false;
            }
            return Convert.ToBoolean(row[(string) rightColumn]);
        }

        /// <summary>
        /// 判断是否有复合的报表可以供打印
        /// </summary>
        /// <param name="dtReportTemplate"></param>
        /// <param name="strRightColumn"></param>
        /// <returns></returns>
        internal static string HasRightReportTemplates(DataTable dtReportTemplate, string strRightColumn)
        {
            string rightRep = string.Empty;
            if ((dtReportTemplate == null) || (dtReportTemplate.Rows.Count <= 0))
            {
                return rightRep;
            }
            DataRow[] r;
            if (string.IsNullOrEmpty(strRightColumn))
            {
                return rightRep;
            }
            // "All" acts as a sentinel that selects every row without consulting any column.
            if (strRightColumn == "All")
            {
                r = dtReportTemplate.Select("1 = 1");
            }
            else
            {
                // The column name is inserted into the filter text, so it must name a boolean
                // column that is valid in a DataColumn expression.
                r = dtReportTemplate.Select(string.Format("{0} = true", strRightColumn));
            }
            if (r.Length <= 0)
            {
                return rightRep;
            }
            // Starting with "0" lets each ID be appended after a comma; rows with IDs 12 and 15
            // give "0,12,15". When nothing qualifies, the method returns an empty string rather
            // than "0".
            StringBuilder repIDString = new StringBuilder("0");
            foreach (DataRow row in r)
            {
                repIDString.AppendFormat(",{0}", row["ReportTemplateID"]);
            }
            rightRep = repIDString.ToString();
            return rightRep;
        }

        /// <summary>
        /// 找到报表所对应的报表模板资料
        /// </summary>
        /// <param name="rptID">int</param>
        /// <returns></returns>
        internal static DataRow FnGetRptTemplateInfoWithReportID(int rptID)
        {
            string sql = ApConstants.QUY_REPORT_TABLE_BY_REPORTID;
            // The report ID fills the placeholder in the query constant. Only the first row is
            // returned, and null comes back when the table is null or has no rows.
            DataTable dt = WSSynCaller.QueryDataTable(string.Format(sql, rptID), false);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return null;
            }

            return dt.Rows[0];
        }
    }
}
