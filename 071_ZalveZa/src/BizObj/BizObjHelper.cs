/*
 * Builds SQL text for bill relations, approval settings, print state, plugins, numbering classes
 * and report templates, and runs it through the WSSynCaller data proxy to get DataViews. Most
 * reads go through ParseDataViewReturn, which sends the text to DirectQuery and throws with the
 * SQL attached when the proxy or database reports an error. The print, report-template and reset
 * methods call DirectCall, DirectQuery, Execute or GetOnePage themselves and pass the error codes
 * to ParseDBReturn. AddClientCriteria and AddServerCriteria add AND-joined filter fragments to a
 * caller's StringBuilder. GetNCodeAttribute keeps its lookups in a static cache.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using CYSAREX.Data.Contants;

namespace ZalveZa.BizObj
{
    public partial class BizObjHelper
    {
        /// <summary>
        /// Adds a fragment meant for client-side filtering, where a quoted substring match becomes
        /// a LIKE test with wildcard and bracket characters escaped.
        /// </summary>
        public static void AddClientCriteria(ref StringBuilder Criteria, string strLeft, string Value, bool isQuoted, bool isSubString)
        {
            AddCriteria(ref Criteria, strLeft, Value, isQuoted, isSubString, false);
        }

        /// <summary>
        /// Adds a fragment meant for SQL Server, where a quoted substring match becomes a patindex
        /// test instead of LIKE.
        /// </summary>
        public static void AddServerCriteria(ref StringBuilder Criteria, string strLeft, string Value, bool isQuoted, bool isSubString)
        {
            AddCriteria(ref Criteria, strLeft, Value, isQuoted, isSubString, true);
        }

        /// <summary>
        /// Each fragment is wrapped in parentheses, and Value follows strLeft directly, so strLeft
        /// must carry the operator. For example, strLeft "Qty&gt;" with unquoted Value "5" added to
        /// an existing "(A=1)" gives "(A=1) AND (Qty&gt;5)".
        /// </summary>
        private static void AddCriteria(ref StringBuilder Criteria, string strLeft, string Value, bool isQuoted, bool isSubString, bool isServerSide)
        {
            // A blank or whitespace-only Value adds nothing. A null Value throws from Trim.
            if (Value.Trim() == string.Empty)
            {
                return;
            }

            // The separator is added only when Criteria already has text, so the first fragment
            // has no leading AND.
            if (Criteria.ToString() != "")
            {
                Criteria.Append(" AND ");
            }

            // Unquoted values are appended exactly as given, with no quote doubling.
            if (!isQuoted)
            {
                Criteria.Append("(" + strLeft + Value + ")");
                return;
            }

            // Single quotes are doubled so the value stays inside the SQL literal, so O'Neil
            // becomes O''Neil.
            Value = Value.Replace("'", "''");
            if (isSubString)
            {
                if (isServerSide)
                {
                    // patindex returns the 1-based position of the pattern, or 0 when it is
                    // absent, so >0 means the column contains Value. For example, Value "ab" with
                    // strLeft "Name" gives (patindex( '%ab%', Name)>0).
                    string[] strTmp = { "(patindex( '%", Value, "%', ", strLeft, ")>0)" };
                    Criteria.Append(string.Concat(strTmp));
                }
                else
                {
                    // These three replaces must run in this order so that each bracket becomes a
                    // one-character LIKE class. For example, "a[b]" becomes "a[[b]", then
                    // "a[[b[]]", then "a[[]b[]]", where "[[]" matches a literal [ and "[]]"
                    // matches a literal ].
                    Value = Value.Replace("[", "[[");
                    Value = Value.Replace("]", "[]]");
                    Value = Value.Replace("[[", "[[]");
                    // Asterisk and percent are wrapped in brackets so they match literally. For
                    // example, "50%" becomes "50[%]".
                    Value = Value.Replace("*", "[*]");
                    Value = Value.Replace("%", "[%]");
                    // For example, Value "ab" with strLeft "Name" gives (Name like '%ab%').
                    string[] strTmp = { "(", strLeft, " like '%", Value, "%')" };
                    Criteria.Append(string.Concat(strTmp));
                }
            }
            else
            {
                // For an exact match, a space and the quoted literal follow strLeft, so strLeft
                // supplies the comparison. For example, "Code =" with "A1" gives (Code = 'A1').
                string[] strTmp = { "(", strLeft, " '", Value, "')" };
                Criteria.Append(string.Concat(strTmp));
            }
        }

        /// <summary>
        /// Turns any value into text with Convert.ToString and doubles its single quotes. Callers
        /// use it for values placed between quotes in SQL text.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// The procedure text takes the session ID, the quoted login name and the bill class ID, in
        /// that order.
        /// </summary>
        public static DataView GetBillRelation(int iBDBillClassID)
        {
            return ParseDataViewReturn(string.Format("exec BDBill_GetRelation {0},'{1}',{2}",
                AppConfig.Settings.SessionID,
                EscapeSqlText(AppConfig.Settings.LoginName),
                iBDBillClassID));
        }

        /// <summary>
        /// The argument order matches GetBillRelation, with the menu ID added last.
        /// </summary>
        public static DataView GetBillRelationWithMenu(int iBDBillClassID, int iMenuID)
        {
            return ParseDataViewReturn(string.Format("exec SBMenu_GetBillRelation {0},'{1}',{2}, {3}",
                AppConfig.Settings.SessionID,
                EscapeSqlText(AppConfig.Settings.LoginName),
                iBDBillClassID, iMenuID));
        }

        /// <summary>
        /// The relation ID is formatted as a bare number into the procedure call.
        /// GetBillRelationSrcDetail below uses the same pattern.
        /// </summary>
        public static DataView GetBillRelationSrcHeader(int iBillRelationID)
        {
            return ParseDataViewReturn(string.Format("exec BDBill_GetSrcHeader {0}",
                iBillRelationID));
        }

        public static DataView GetBillRelationSrcDetail(int iBillRelationID)
        {
            return ParseDataViewReturn(string.Format("exec BDBill_GetSrcDetail {0}",
                iBillRelationID));
        }

        /// <summary>
        /// The integer is joined straight onto the query. GetBillRelationTrgDetail below uses the
        /// same pattern.
        /// </summary>
        public static DataView GetBillRelationTrgHeader(int iBillRelationID)
        {
            return ParseDataViewReturn("select * from BDBillRelationTrgHeader where BillRelationID=" +
                iBillRelationID);
        }

        public static DataView GetBillRelationTrgDetail(int iBillRelationID)
        {
            return ParseDataViewReturn("select * from BDBillRelationTrgDetail where BillRelationID=" +
                iBillRelationID);
        }

        /// <summary>
        /// Returns the distinct approval steps whose user list contains the current login user ID,
        /// in ascending order, for active configs only. For example, rows (2,"5,7"), (1,"7") and
        /// (3,"8") with user 7 give [1,2]. The result is null only when the view is null; otherwise
        /// it may be empty.
        /// </summary>
        public static List<int> GetBillMultiApproveConfigUser(int iBDBillClassID)
        {
            List<int> strResult = null;
            DataView ChildView = ParseDataViewReturn(string.Format(@"
select u.BillApproveStep, u.BillApproveUserIDs
from BDBillMultiApproveConfig b
	inner join BDBillMultiApproveUserConfig u on 
		b.BDBillClassID = u.BDBillClassID
where b.BillApproveInUse=1 and b.BDBillClassID = {0} ", iBDBillClassID));
            if (ChildView != null)
            {
                strResult = new List<int>();
                foreach (DataRowView row in ChildView)
                {
                    // The stored IDs are split on commas and compared as exact strings with no
                    // trimming.
                    string[] strLoginUserID = row["BillApproveUserIDs"].ToString().Split(',');
                    foreach (string strAllowUserID in strLoginUserID)
                    {
                        // The Contains check keeps each step once, even if the user is listed more
                        // than once for it.
                        if (strAllowUserID.ToString() == AppConfig.Settings.LoginUserID.ToString())
                            if (strResult.Contains(Convert.ToInt32(row["BillApproveStep"])) == false)
                                strResult.Add(Convert.ToInt32(row["BillApproveStep"]));
                    }
                }
            }
            if (strResult != null)
                strResult.Sort();
            return strResult;
        }

        /// <summary>
        /// Returns rows only when BillApproveInUse is 1, adding the header table name from the bill
        /// class.
        /// </summary>
        public static DataView GetBillMultiApproveConfig(int iBDBillClassID)
        {
            return ParseDataViewReturn(string.Format(@"
select	b.BillApproveInUse, b.BillApproveStepCount, bc.BillHeaderTable
from	BDBillMultiApproveConfig b 
	inner join BDBillClass bc on
		b.BDBillClassID = bc.BDBillClassID
where	b.BillApproveInUse = 1 and b.BDBillClassID = {0}  ", iBDBillClassID));
        }

        public static DataView GetBillClassInfo(int iBDBillClassID)
        {
            return ParseDataViewReturn(string.Format("select * from BDBillClass where BDBillClassID = {0}", iBDBillClassID));
        }

        /// <summary>
        /// Looks up the bill class to find the header table and key column names, then reads
        /// PrintForbid for the given bill number. It returns false when the class is not found,
        /// when either name is blank or contains a quote, or when no bill row matches.
        /// </summary>
        public static bool GetBillPrintForbid(long lBDBillNo, int iBDBillClassID)
        {
            bool bReturn = false;
            DataView dv = GetBillClassInfo(iBDBillClassID);
            if (dv != null && dv.Count > 0)
            {
                string strTable = dv[0]["BillHeaderTable"].ToString();
                string strPKeyField = dv[0]["BillHeaderPKeyFieldName"].ToString();
                if (string.IsNullOrWhiteSpace(strTable) || strTable.Contains("'"))
                {
                    return false;
                }
                if (string.IsNullOrWhiteSpace(strPKeyField) || strPKeyField.Contains("'"))
                {
                    return false;
                }
                // The table and column names go into the SQL unquoted, and the bill number goes in
                // as a bare number.
                DataView ResultDataView = ParseDataViewReturn(string.Format("select PrintForbid from {0} where {1} = {2}", strTable, strPKeyField, lBDBillNo));
                if (ResultDataView.Count > 0)
                {
                    bReturn = Convert.ToBoolean(ResultDataView[0]["PrintForbid"]);
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Records a successful print through BDBill_PrintSuccess and outputs the PrintTimes value
        /// from the first returned row. iPrintTimes stays 0 when no row comes back.
        /// </summary>
        public static void SetBillPrinted(long lBDBillNo, int iBDBillClassID, out int iPrintTimes)
        {
            int ErrorDataBase = 0;
            enDataProxyError ErrorDataProxy = 0;
            string ErrorInfo = "";
            int iResult = 0;

            iPrintTimes = 0;
            DataView iDV = ZalveZa.Data.WSSynCaller.DirectCall(string.Format("exec BDBill_PrintSuccess {0},'{1}',{2}, {3}",
                AppConfig.Settings.SessionID,
                EscapeSqlText(AppConfig.Settings.LoginName),
                lBDBillNo,
                iBDBillClassID), "", ref ErrorDataBase, ref ErrorDataProxy, ref ErrorInfo, ref iResult);

            // The error codes go to ParseDBReturn before the result view is read.
            ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorInfo);
            if (iDV != null && iDV.Count > 0)
            {
                iPrintTimes = Convert.ToInt32(iDV[0]["PrintTimes"]);
            }
        }

        /// <summary>
        /// Runs proxy command 104 with a one-row table named "IN". The session, login name, bill
        /// number and class are passed as typed columns rather than SQL text, so the login name is
        /// not quote-escaped here.
        /// </summary>
        public static void ResetBillPrint(long lBDBillNo, int iBDBillClassID)
        {
            System.Data.DataSet ResultSet;
            System.Data.DataView ResultView;

            int ErrorDataBase = 0;
            enDataProxyError ErrorDataProxy = 0;
            string ErrorInfo = "";

            System.Data.DataTable inTableParam;
            DataRow dr;

            int iResult = 0;
            ResultView = null;
            ResultSet = null;
            inTableParam = new DataTable("IN");
            inTableParam.Columns.Add("SessionID", typeof(long));
            inTableParam.Columns.Add("LoginName", typeof(string));
            inTableParam.Columns.Add("BDBillNo", typeof(long));
            inTableParam.Columns.Add("BDBillClassID", typeof(int));
            dr = inTableParam.NewRow();
            dr["SessionID"] = AppConfig.Settings.SessionID;
            dr["LoginName"] = AppConfig.Settings.LoginName;
            dr["BDBillNo"] = lBDBillNo;
            dr["BDBillClassID"] = iBDBillClassID;
            inTableParam.Rows.Add(dr);
            // AcceptChanges leaves the added row in the Unchanged state before the table is handed
            // to Execute.
            inTableParam.AcceptChanges();

            // ResultView and ResultSet are filled by reference but never read; only the error
            // codes are used.
            ZalveZa.Data.WSSynCaller.Execute(104,
                inTableParam,
                "",
                ref ResultView,
                ref ResultSet,
                ref ErrorDataBase,
                ref ErrorDataProxy,
                ref ErrorInfo,
                ref iResult);

            ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorInfo);
            return;
        }

        /// <summary>
        /// 根據BizObjID取得所有該元件的相關插件
        /// </summary>
        /// <param name="iBizObjID">BizObjID</param>
        /// <param name="bIsForQueryHeader">是否為QueryHeader使用</param>
        /// <returns>DataView包含所有插件</returns>
        internal static DataView GetPluginData(int iBizObjID, bool bIsForQueryHeader)
        {
            // Any nonzero IsForQueryHeader counts as true, because the flag picks either "<>0" or
            // "=0". Disabled plugins are left out, and the rows come back sorted by PluginOrder.
            return ParseDataViewReturn(string.Format("select * from dbo.SBPlugin where BizObjID = {0} and IsForQueryHeader {1} and PluginDisable = 0 order by PluginOrder",
                iBizObjID,
                bIsForQueryHeader ? "<>0" : "=0"));
        }

        internal static DataView SBPermission_FieldControl(int iOperateID, int iMenuID, bool bIsOutOfMenu)
        {
            // The login name is escaped and quoted, and the boolean is sent as byte 0 or 1.
            return ParseDataViewReturn(string.Format("exec SBPermission_FieldControl '{0}',{1},{2},{3}",
                   EscapeSqlText(AppConfig.Settings.LoginName),
                   iOperateID,
                   iMenuID,
                   Convert.ToByte(bIsOutOfMenu)));
        }

        /// <summary>
        /// Holds one cached lookup result for a numbering class ID.
        /// </summary>
        private struct NCodeClassDef
        {
            public int BizObjID;
            public string NCodeClassName;
        }
        /// <summary>
        /// This static dictionary is shared by every caller and keyed by NCodeClassID.
        /// GetNCodeAttribute fills it after a successful database read.
        /// </summary>
        private static Dictionary<int, NCodeClassDef> m_NCodeCache = new Dictionary<int, NCodeClassDef>();

        /// <summary>
        /// The outputs start as 0 and an empty string. On a cache hit they are filled from the
        /// stored entry without any query.
        /// </summary>
        internal static void GetNCodeAttribute(int iNCodeClassID, out int iBizObjID, out string strNCodeName)
        {
            NCodeClassDef def;
            DataView dvNCodeClass;

            iBizObjID = 0;
            strNCodeName = "";
            if (m_NCodeCache.ContainsKey(iNCodeClassID))
            {
                def = m_NCodeCache[iNCodeClassID];
                iBizObjID = def.BizObjID;
                strNCodeName = def.NCodeClassName;
                return;
            }

            dvNCodeClass = ParseDataViewReturn("select BizObjID, NCodeClassName from BDNCodeClass where NCodeClassID=" + iNCodeClassID.ToString());
            // A class ID with no row is not cached, so each later call for it queries again.
            if (dvNCodeClass != null && dvNCodeClass.Count > 0)
            {
                object objBizObjID = dvNCodeClass[0]["BizObjID"];
                // A null BizObjID leaves iBizObjID at 0, and that 0 is still cached.
                if (objBizObjID != null && objBizObjID != DBNull.Value)
                {
                    iBizObjID = Convert.ToInt32(objBizObjID);
                }
                // TrimEnd removes trailing padding from the stored name before it is returned and
                // cached.
                strNCodeName = dvNCodeClass[0]["NCodeClassName"].ToString().TrimEnd();

                NCodeClassDef defToSave;
                defToSave.BizObjID = iBizObjID;
                defToSave.NCodeClassName = strNCodeName;
                m_NCodeCache.Add(iNCodeClassID, defToSave);
            }
        }

        /// <summary>
        /// Calls GetOnePage with 37800 and a filter built from the object ID and the page flag as 1
        /// or 0. It returns the view's underlying table, or null when no view comes back.
        /// </summary>
        public static DataTable GetReportTemplate(int iBizObjID, bool bIsQueryPage)
        {
            int ErrorDataBase;
            enDataProxyError ErrorDataProxy;
            string ErrorInfo = "";
            string strCriteria;
            DataView dv;
            ErrorDataBase = 0;
            ErrorDataProxy = 0;
            strCriteria = string.Format("BizObjID={0} and IsQueryPage={1}", iBizObjID, (bIsQueryPage) ? 1 : 0);
            dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 37800,
                strCriteria, ref ErrorDataBase, ref ErrorDataProxy, ref ErrorInfo);
            ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorInfo);
            if (dv == null)
            {
                return null;
            }
            return dv.Table;
        }

        /// <summary>
        /// Returns null with the out flag set to true when the template's NeedUpdateSelectField is
        /// set, and in that case the field list is not read. Otherwise it returns the trimmed field
        /// names that have a nonzero PrintDisplay, or null when there are none.
        /// </summary>
        public static List<string> GetReportTemplateField(int iReportTemplateID, int iBizObjID, out bool bNeedUpdateSelectField)
        {
            int ErrorDataBase = 0;
            enDataProxyError ErrorDataProxy = 0;
            string ErrorInfo = "";
            int holdDefCnt = 0;
            bNeedUpdateSelectField = false;

            DataView dvNeedSelectField = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(
                "select NeedUpdateSelectField from dbo.BDReportTemplate where ReportTemplateID={0}",
                iReportTemplateID),
                "",
                ref ErrorDataBase, ref ErrorDataProxy, ref ErrorInfo, ref holdDefCnt);
            ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorInfo);
            if (dvNeedSelectField != null && dvNeedSelectField.Count > 0)
            {
                // The value is converted to an int first, so 0 means false and any other number
                // means true.
                bNeedUpdateSelectField = Convert.ToBoolean(Convert.ToInt32(dvNeedSelectField[0]["NeedUpdateSelectField"]));
            }

            if (!bNeedUpdateSelectField)
            {
                DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(
                    "select FieldName from dbo.BDReportTemplateField where ReportTemplateID={0} and BizObjID={1} and PrintDisplay<>0",
                    iReportTemplateID,
                    iBizObjID),
                    "",
                    ref ErrorDataBase, ref ErrorDataProxy, ref ErrorInfo, ref holdDefCnt);
                ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorInfo);
                if (dv != null && dv.Count > 0)
                {
                    List<string> strList = new List<string>();
                    foreach (DataRowView row in dv)
                    {
                        string strFieldName = row["FieldName"].ToString().TrimEnd();
                        // Duplicate names are dropped, keeping the order in which each first
                        // appears.
                        if (!strList.Contains(strFieldName))
                            strList.Add(strFieldName);
                    }
                    return strList;
                }
            }
            return null;
        }

        /// <summary>
        /// Shared query path for this class: it returns the view when both error codes are zero.
        /// Otherwise it builds a message through the fuller ParseDBReturn overload and throws an
        /// Exception that includes the SQL text. The parameter is an object and is turned into text
        /// with ToString.
        /// </summary>
        internal static DataView ParseDataViewReturn(object strSQLString)
        {
            int ErrorDataBase = 0;
            enDataProxyError ErrorDataProxy = 0;
            string ErrorInfo = "";
            int iResult = 0;

            DataView iDV = ZalveZa.Data.WSSynCaller.DirectQuery(strSQLString.ToString(), "", ref ErrorDataBase,
                ref ErrorDataProxy, ref ErrorInfo, ref iResult);

            if (ErrorDataProxy == 0 && ErrorDataBase == 0)
            {
                return iDV;
            }
            else
            {
                string strErrDBInfo = "";
                int iParseResult;
                ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorInfo, iResult, ref strErrDBInfo, out iParseResult);
                throw new Exception(
                    "Reading config raise error:" +
                    Environment.NewLine + strErrDBInfo +
                    Environment.NewLine + "SQL: " + strSQLString.ToString());
            }
        }

        /// <summary>
        /// Returns null when any argument is null or empty. The key value is quoted and escaped,
        /// while the table and column names are inserted as given. The query reads six step columns
        /// and ApproveStatus.
        /// </summary>
        public static DataView GetBillApprovedStep(string strPKey, string strPKeyValue, string strHeaderTableName)
        {
            if (string.IsNullOrEmpty(strPKey) || string.IsNullOrEmpty(strPKeyValue) || string.IsNullOrEmpty(strHeaderTableName))
                return null;
            else
                return ParseDataViewReturn(string.Format(@"
select  ApproveByStep1, ApproveByStep2, ApproveByStep3, ApproveByStep4, ApproveByStep5, ApproveByStep6, ApproveStatus
from    {0} 
where   {1} = '{2}' ", strHeaderTableName, strPKey, EscapeSqlText(strPKeyValue)));
        }

        /// <summary>
        /// Works the same way as GetReportTemplate, but filters by ReportTemplateID and returns the
        /// underlying table, or null.
        /// </summary>
        public static DataTable GetReportTemplateByID(int iReportTemplateID)
        {
            int ErrorDataBase;
            enDataProxyError ErrorDataProxy;
            string ErrorInfo = "";
            string strCriteria;
            DataView dv;
            string strStored = "ReportTemplateID = {0}";

            strCriteria = string.Format(strStored, iReportTemplateID);
            ErrorDataBase = 0;
            ErrorDataProxy = 0;
            dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 37800,
                strCriteria, ref ErrorDataBase, ref ErrorDataProxy, ref ErrorInfo);
            ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorInfo);
            if (dv == null)
            {
                return null;
            }
            return dv.Table;
        }
    }
}
