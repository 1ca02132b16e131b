using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace ZENROVIO.Server
{
    /// <summary>
    /// One request: its "Parms" row (the named values) and the caller's tables, answered as a DataSet with
    /// "Result" (the returned rows) and "OutParm" (the output values). Every kind but the login and the check
    /// call runs for the user of a logged-in session (SBSession). The views a query names are the SPName of
    /// its select type in ERP_SPType; the key and the default select type of a business object are its
    /// ERP_BizObj row. Values go as parameters; the client's field lists and WHERE fragments are its SQL text.
    /// </summary>
    internal class Requests
    {
        private static readonly Regex Identifier = new Regex(@"^(dbo\.)?[A-Za-z_][A-Za-z0-9_]*$");
        private readonly DALExecuteArgs args;
        private readonly long sessionID;
        private readonly DataRow parms;
        private readonly List<DataTable> tables = new List<DataTable>();

        public Requests(string dbID, long sessionID, DataSet request)
        {
            args = new DALExecuteArgs { DBName = string.IsNullOrEmpty(dbID) ? DBHelper.DefaultConnectionName : dbID };
            this.sessionID = sessionID;
            if (request == null) return;
            foreach (DataTable t in request.Tables)
            {
                if (t.TableName == "Parms") parms = t.Rows.Count > 0 ? t.Rows[0] : null;
                else tables.Add(t);
            }
        }

        public DataSet Answer(int wsType, out int rows)
        {
            rows = 0;
            if (wsType == WS.WS_Check)
            {
                Query("select 1 as Checked");
                return null;
            }
            if (wsType == WS.WS_Login)
                return Login();
            args.LoginName = SessionLoginName();
            switch (wsType)
            {
                case WS.WS_Execute:
                case WS.WS_ExecuteByUIBase:
                {
                    if (Int("SPType") == CriteriaProjectsSPType)
                        return Answer(CriteriaProjects("CST_Project", Convert.ToInt32(tables[0].Rows[0]["BizObjID"])), OutParm("@DefaultOrderBy", ""));
                    if (Int("SPType") == UnlockSPType)
                    {
                        ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBLocker().Unlock(args, new t_BigID(sessionID),
                            new t_BigID(Convert.ToInt64(tables[0].Rows[0]["LockerID"])));
                        return Answer(null, null);
                    }
                    DataSet outSet = null;
                    DBHelper.ExecInTrans(args, a => outSet = Run(Int("SPType"), tables.FirstOrDefault()));
                    return Answer(args.SelectResult, outSet.Tables[BLLObjectBase.OutputTableName]);
                }
                case WS.WS_MultiSubmit:
                case WS.WS_MultiInputTransaction:
                    return Submit(wsType == WS.WS_MultiInputTransaction ? Int("SPTypeSnd") : 0);
                case WS.WS_GetOnePage:
                    return Answer(Query(Select(ViewName(Int("ViewType")), Str("SelectFields"), Str("Filter"), null)), null);
                case WS.WS_GetPage:
                    return GetPage();
                case WS.WS_GetRecord:
                    return GetRecord();
                case WS.WS_Aggregate:
                    return Aggregate();
                case WS.WS_DirectQuery:
                case WS.WS_DirectCall:
                {
                    Match get = CriteriaProjectsGet.Match(Str("SQL"));
                    Match src = BillRelationSrcHeaderGet.Match(Str("SQL"));
                    DataTable result = get.Success
                        ? CriteriaProjects(get.Groups[1].Value.ToLowerInvariant() == "cst_result_get" ? "CST_Result" : "CST_Criteria", int.Parse(get.Groups[2].Value))
                        : src.Success ? Query("select * from dbo.BDBillRelationSrcHeader where BillRelationID = @BillRelationID", "BillRelationID", int.Parse(src.Groups[1].Value))
                        : Query(Str("SQL"));
                    rows = result.Rows.Count;
                    return Answer(result, null);
                }
                case WS.WS_ExecuteSQL:
                    return ExecuteSQL(out rows);
                case WS.WS_BizObjConfig:
                    // a business object's relation rows are its children's: their own BizObjID is the child's
                    return Answer(Query("select * from dbo." + Checked("ERP" + Str("TableName")) + " where "
                        + (Str("TableName") == "_BizObjRelation" ? "ParentBizObjID" : "BizObjID") + " = @BizObjID",
                        "BizObjID", Int("BizObjID")), null);
                case WS.WS_FieldControl:
                    return Answer(Query("select FieldName, RightFieldQuery, RightFieldEdit from dbo.ERP_FieldRight where BizObjID = @BizObjID and LoginName = @LoginName",
                        "BizObjID", Int("BizObjID"), "LoginName", args.LoginName), null);
            }
            throw new RequestRefusedException(enDataProxyError.UnKnownError, "The server does not serve requests of kind " + wsType + ".");
        }

        // ---- the login and the session

        private DataSet Login()
        {
            string loginName = Str("LoginName");
            string password = Str("UserPassword");
            args.LoginName = loginName;
            ZENROVIO.IDALSBBase.IDALSBUser users = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBUser();
            DataTable user = users.GetSBUserByLoginName(args, new t_BigID(0L), new t_nUser(loginName));
            if (user.Rows.Count == 0 || user.Rows[0]["UserPassword"].ToString().TrimEnd() != password.TrimEnd())
                throw new RequestRefusedException(enDataProxyError.eError_AccountNotMatch, "用户名或密码错误。");
            DataRow row = user.Rows[0];
            if (row["IsForbidLogin"] != DBNull.Value && Convert.ToInt32(row["IsForbidLogin"]) != 0)
                throw new RequestRefusedException(enDataProxyError.eError_NoAuthority, "该用户已被禁止登录。");
            int userID = Convert.ToInt32(row["UserID"]);

            TSDbParameterCollection ps = new TSDbParameterCollection();
            ps.Add(new TSDbParameter("SessionID", new t_BigID(), true));
            ps.Add(new TSDbParameter("LoginName", new t_nUser(loginName)));
            ps.Add(new TSDbParameter("ClientIP", new t_Desc(Str("ClientIP"))));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, @"
insert	dbo.SBSession ( LoginName, ClientIP, LoginTime )
values(	@LoginName, @ClientIP, getdate() )
set	@SessionID = scope_identity()", ps);
            long newSession = Convert.ToInt64(ps.First(p => p.ParameterName == "SessionID").Value);

            DataTable result = new DataTable("Result");
            result.Columns.Add("SessionID", typeof(long));
            result.Columns.Add("LoginUserID", typeof(int));
            result.Columns.Add("LoginName", typeof(string));
            result.Columns.Add("DataBaseName", typeof(string));
            result.Columns.Add("IsAdminGroup", typeof(bool));
            result.Rows.Add(newSession, userID, row["LoginName"].ToString().TrimEnd(),
                DBHelper.GetConnectionSettings(args).Name, users.IsAdminGroup(args, new t_BigID(newSession), new t_ID(userID)));
            return Answer(result, null);
        }

        /// <summary>The user of the request's session; refuses a session that is not logged in.</summary>
        private string SessionLoginName()
        {
            DataTable session = Query("select LoginName from dbo.SBSession where SessionID = @SessionID and LogoutTime is null",
                "SessionID", sessionID);
            if (session.Rows.Count == 0)
                throw new RequestRefusedException(enDataProxyError.eError_NoAuthority, "会话无效，请重新登录。");
            return session.Rows[0]["LoginName"].ToString().TrimEnd();
        }

        // ---- the SP-code calls

        /// <summary>Runs the BLL object of the code over the input's rows; an error names its row.</summary>
        private DataSet Run(int spType, DataTable input)
        {
            if (CriteriaProjectWrites.ContainsKey(spType))
                return WriteCriteriaProject(CriteriaProjectWrites[spType], input);
            BLLObjectBase bll = BLLHelper.RaiseGetBLLObjectEvent(spType) as BLLObjectBase;
            if (bll == null)
                throw new RequestRefusedException(enDataProxyError.HandledError, "No business object serves SP code " + spType + ".");
            // The session and the record's lock reach the methods' SessionID / LockerID parameters.
            if (input == null)
            {
                input = new DataTable("IN");
                input.Rows.Add(input.NewRow());
            }
            object[] call = { "SessionID", sessionID, "LockerID", Value("LockerID") };
            for (int i = 0; i < call.Length; i += 2)
                if (!input.Columns.Contains((string)call[i]) && call[i + 1] != DBNull.Value)
                    input.Columns.Add((string)call[i], call[i + 1].GetType());
            foreach (DataRow r in input.Rows)
                for (int i = 0; i < call.Length; i += 2)
                    if (r.RowState != DataRowState.Deleted && input.Columns.Contains((string)call[i]) && r[(string)call[i]] == DBNull.Value)
                        r[(string)call[i]] = call[i + 1];
            if (input.Rows.Count <= 1)
                return bll.Execute(spType, args, input);
            DataSet all = null;
            for (int i = 0; i < input.Rows.Count; i++)
            {
                if (input.Rows[i].RowState == DataRowState.Deleted) continue;
                DataTable one = input.Clone();
                one.ImportRow(input.Rows[i]);
                DataSet ds;
                try { ds = bll.Execute(spType, args, one); }
                catch (Exception ex) { throw new RowException(i, ex); }
                if (all == null) all = ds;
                else all.Tables[0].Merge(ds.Tables[0]);
            }
            return all;
        }

        /// <summary>
        /// MultiSubmit: the record table "IN" runs through the call's SP code, then every multi-input table holding rows (named
        /// BizObjID_SPType_NCodeClassID_Custom_Kind) through its own code, in one transaction; a value a row
        /// leaves empty, or the record's key as the record was sent (a new record's 0), is taken from the record's output of that name, and
        /// a key it leaves empty that no output gives (an updated record's) from the record. The answer holds each table's output
        /// under its name. A second code (MultiInputTransaction) runs over "IN" last, its rows as "ResultSnd".
        /// </summary>
        private DataSet Submit(int spTypeSnd)
        {
            int spType = Int("SPType");
            DataTable main = tables.FirstOrDefault(t => t.TableName == "IN") ?? tables.FirstOrDefault(t => MultiInputSPType(t) == 0);
            DataSet answer = new DataSet("OUT");
            DataTable mainOut = null, result = null, resultSnd = null;
            DataTable bizObj = BizObj();
            string key = bizObj.Rows.Count > 0 ? bizObj.Rows[0]["PKey"].ToString().Trim() : "";
            args.SelectResult = null;
            DBHelper.ExecInTrans(args, a =>
            {
                if (spType > 0 && main != null)
                {
                    mainOut = Run(spType, main).Tables[0];
                    result = args.SelectResult;
                }
                foreach (DataTable t in tables.Where(t => t != main && MultiInputSPType(t) > 0 && t.Select("", "", DataViewRowState.CurrentRows).Length > 0))
                {
                    if (mainOut != null && mainOut.Rows.Count > 0)
                        foreach (DataColumn c in t.Columns)
                            if (mainOut.Columns.Contains("@" + c.ColumnName))
                                foreach (DataRow r in t.Rows)
                                    if (r.RowState != DataRowState.Deleted && (r[c] == DBNull.Value || c.ColumnName == key && main.Columns.Contains(key)
                                        && Convert.ToString(r[c]) == Convert.ToString(main.Rows[0][key]))) r[c] = mainOut.Rows[0]["@" + c.ColumnName];
                    // a record updated gives no key back: the key a new row leaves empty is the record's own
                    if (main != null && main.Rows.Count > 0 && main.Columns.Contains(key) && t.Columns.Contains(key))
                        foreach (DataRow r in t.Rows)
                            if (r.RowState != DataRowState.Deleted && r[key] == DBNull.Value) r[key] = main.Rows[0][key];
                    args.SelectResult = null;
                    DataTable tOut = Run(MultiInputSPType(t), t).Tables[0].Copy();
                    tOut.TableName = t.TableName;
                    // each row's answer carries its row's place in the table sent (_RowIndex), as the client pairs them back
                    if (!tOut.Columns.Contains("_RowIndex") && tOut.Rows.Count == t.Select("", "", DataViewRowState.CurrentRows).Length)
                    {
                        tOut.Columns.Add("_RowIndex", typeof(int));
                        for (int i = 0; i < tOut.Rows.Count; i++) tOut.Rows[i]["_RowIndex"] = i;
                    }
                    // and its error sign (none: a row that failed fails the whole submit), as the client's grid reads it
                    if (!tOut.Columns.Contains("_ErrorDataProxy"))
                    {
                        tOut.Columns.Add("_ErrorDataProxy", typeof(int));
                        tOut.Columns.Add("_ErrorDataBase", typeof(int));
                        tOut.Columns.Add("_ErrorDescription", typeof(string));
                        tOut.Columns.Add("_ErrorRowIndex", typeof(int));
                        foreach (DataRow r in tOut.Rows)
                        {
                            r["_ErrorDataProxy"] = (int)enDataProxyError.None;
                            r["_ErrorDataBase"] = r["_ErrorRowIndex"] = 0;
                            r["_ErrorDescription"] = "";
                        }
                    }
                    answer.Tables.Add(tOut);
                }
                if (spTypeSnd > 0 && main != null)
                {
                    args.SelectResult = null;
                    Run(spTypeSnd, main);
                    resultSnd = args.SelectResult;
                }
            });
            Add(answer, result, "Result");
            Add(answer, mainOut, "OutParm");
            Add(answer, resultSnd, "ResultSnd");
            return answer;
        }

        private static int MultiInputSPType(DataTable t)
        {
            string[] parts = t.TableName.Split('_');
            int spType;
            return parts.Length == 5 && int.TryParse(parts[1], out spType) ? spType : 0;
        }

        // ---- the views

        private string ViewName(int selectType)
        {
            if (selectType == 0)
            {
                DataTable bizObj = BizObj();
                if (bizObj.Rows.Count > 0 && bizObj.Rows[0]["QuerySelectType"] != DBNull.Value)
                    selectType = Convert.ToInt32(bizObj.Rows[0]["QuerySelectType"]);
            }
            DataTable t = Query("select SPName from dbo.ERP_SPType where SPType = @SPType", "SPType", selectType);
            if (t.Rows.Count == 0)
                throw new RequestRefusedException(enDataProxyError.HandledError, "No view is configured for select type " + selectType + " (ERP_SPType).");
            return Checked(t.Rows[0]["SPName"].ToString().Trim());
        }

        private DataTable BizObj()
        {
            return Query("select PKey, QuerySelectType from dbo.ERP_BizObj where BizObjID = @BizObjID", "BizObjID", Int("BizObjID"));
        }

        private static string Select(string view, string fields, string where, string orderBy)
        {
            return "select " + (string.IsNullOrWhiteSpace(fields) ? "*" : fields) + " from dbo." + view.Replace("dbo.", "")
                + (string.IsNullOrWhiteSpace(where) ? "" : " where " + where)
                + (string.IsNullOrWhiteSpace(orderBy) ? "" : " order by " + orderBy);
        }

        private DataSet GetPage()
        {
            string view = ViewName(Int("SelectType"));
            DataTable bizObj = BizObj();
            DataTable all = Query(Select(view, Str("SelectFields"), Str("FieldsCriteria"), Str("OrderBy")));
            int total = all.Rows.Count, top = Int("TopRowCount"), perPage = Int("RecordCountPerPage");
            if (top > 0 && total > top) total = top;
            int first = 0, count = total;
            if (perPage > 0)
            {
                int pages = Math.Max(1, (total + perPage - 1) / perPage);
                int page = Bool("FromLastPage") ? pages : Bool("FromFirstPage") ? 1 : Math.Min(pages, Math.Max(1, Int("ToPageIndex")));
                first = (page - 1) * perPage;
                count = Math.Min(perPage, total - first);
            }
            DataTable result = all.Clone();
            for (int i = first; i < first + count; i++) result.ImportRow(all.Rows[i]);
            DataTable outParm = OutParm("PKey", bizObj.Rows.Count > 0 ? bizObj.Rows[0]["PKey"].ToString().Trim() : "", "TotalRecordCount", total);
            return Answer(result, outParm);
        }

        /// <summary>One record by the value of the object's key; WithLock locks it (SBLocker) for this session.</summary>
        private DataSet GetRecord()
        {
            DataTable bizObj = BizObj();
            if (bizObj.Rows.Count == 0)
                throw new RequestRefusedException(enDataProxyError.HandledError, "Business object " + Int("BizObjID") + " is not configured (ERP_BizObj).");
            string pkey = Checked(bizObj.Rows[0]["PKey"].ToString().Trim());
            string view = ViewName(Int("SelectType"));
            DataTable result = Query(Select(view, "", pkey + " = @PKeyValue", null), "PKeyValue", Str("PKeyValue"));
            long lockerID = 0;
            string loginName = args.LoginName;
            if (Bool("WithLock") && result.Rows.Count > 0)
            {
                t_BigID locker;
                t_Bool locked = new t_Bool();
                ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBLocker().SBLocker_Lock(args, new t_BigID(sessionID), out locker,
                    new t_nUser(args.LoginName), new t_Desc(view), new t_nDesc(Str("PKeyValue")), new t_nDesc(Str("ProgramName")), ref locked);
                if (locked.Value == 1) lockerID = locker.Value ?? 0;
                else
                {
                    DataTable holder = Query("select LoginName from dbo.SBLocker where LockTable = @LockTable and LockPKeyValue = @LockPKeyValue",
                        "LockTable", view, "LockPKeyValue", Str("PKeyValue"));
                    if (holder.Rows.Count > 0) loginName = holder.Rows[0]["LoginName"].ToString().TrimEnd();
                }
            }
            return Answer(result, OutParm("LockerID", lockerID, "LoginName", loginName));
        }

        /// <summary>Totals of the aggregate fields (Sum, Count, Avg, Max, Min) grouped by the group fields.</summary>
        private DataSet Aggregate()
        {
            string view = ViewName(Int("SelectType"));
            string[] groups = List("GroupFields").Select(Checked).ToArray();
            string[] fields = List("AggregateFields").Select(Checked).ToArray();
            string[] types = List("AggregateTypes");
            List<string> columns = new List<string>(groups);
            for (int i = 0; i < fields.Length; i++)
            {
                string type = i < types.Length ? types[i].Trim() : "Sum";
                if (!new[] { "sum", "count", "avg", "max", "min" }.Contains(type.ToLowerInvariant()))
                    throw new RequestRefusedException(enDataProxyError.HandledError, "Unknown aggregate type " + type + ".");
                columns.Add(type + "(" + fields[i] + ") as " + fields[i]);
            }
            string groupBy = string.Join(", ", groups);
            string sql = Select(view, string.Join(", ", columns), Str("Criteria"), groupBy);
            if (groups.Length > 0) sql = sql.Replace(" order by ", " group by " + groupBy + " order by ");
            return Answer(Query(sql), OutParm("OrderBy", string.Join(",", groups)));
        }

        /// <summary>
        /// A record's action (Accept, Reject ...): the SQL text the business object keeps under that name
        /// (ERP_BizObjSQL), run with @PKeyValue and the record's fields as parameters; its rows are the Result.
        /// </summary>
        private DataSet ExecuteSQL(out int rows)
        {
            string sql = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateERPBizObjSQL().GetBizObjSQL(args, new t_ID(Int("BizObjID")), new t_nDesc(Str("Action")));
            if (sql == "")
                throw new RequestRefusedException(enDataProxyError.HandledError, "Business object " + Int("BizObjID") + " has no SQL named " + Str("Action") + " (ERP_BizObjSQL).");
            List<object> values = new List<object> { "PKeyValue", Str("PKeyValue") };
            DataTable record = tables.FirstOrDefault();
            if (record != null && record.Rows.Count > 0)
                foreach (DataColumn c in record.Columns)
                    if (c.ColumnName != "PKeyValue") values.AddRange(new[] { c.ColumnName, record.Rows[0][c] });
            DataTable result = null;
            DBHelper.ExecInTrans(args, a => result = Query(sql, values.ToArray()));
            rows = result.Rows.Count;
            return Answer(result, null);
        }

        // ---- the saved criteria projects

        /// <summary>
        /// A user's saved criteria projects of a business object, as 071's ERPBizObjBase.GetCriteriaProject asks for
        /// them: the projects by code 18517 (with the output @DefaultOrderBy), their criteria and result columns by the
        /// SQL texts "exec CST_CriteriaProject_Get / CST_Result_Get SessionID,'LoginName',BizObjID,MenuID,DevMenuFlag".
        /// No procedure or business object for them is in any file: the session user's rows of CST_Project,
        /// CST_Criteria and CST_Result answer them.
        /// </summary>
        private const int CriteriaProjectsSPType = 18517;

        /// <summary>
        /// The lock GetRecord took for an edit page is released by code 7 when the page closes (071's
        /// WinFunction.writeBizLog sends the LockerID); no business object registers 7, so the lock store answers it.
        /// </summary>
        private const int UnlockSPType = 7;
        private static readonly Regex CriteriaProjectsGet = new Regex(
            @"^\s*exec\s+(?:dbo\.)?(CST_CriteriaProject_Get|CST_Result_Get)\s+-?\d+\s*,\s*'(?:[^']|'')*'\s*,\s*(\d+)\s*,\s*-?\d+\s*,\s*-?\d+\s*$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// A bill relation's header fields, as 071's BizObjHelper.GetBillRelationSrcHeader asks for them by the SQL text
        /// "exec BDBill_GetSrcHeader BillRelationID"; no procedure for it is in any file: the relation's rows of
        /// dbo.BDBillRelationSrcHeader answer it, as its target fields are read from dbo.BDBillRelationTrgHeader.
        /// </summary>
        private static readonly Regex BillRelationSrcHeaderGet = new Regex(@"^\s*exec\s+(?:dbo\.)?BDBill_GetSrcHeader\s+(-?\d+)\s*$", RegexOptions.IgnoreCase);

        private DataTable CriteriaProjects(string table, int bizObjID)
        {
            return Query("select * from dbo." + table + " where BizObjID = @BizObjID and LoginName = @LoginName order by CSTCriteriaProjectID",
                "BizObjID", bizObjID, "LoginName", args.LoginName);
        }

        /// <summary>
        /// The writes of 071's AdapterCriteriaProject, each row of the request's table in turn: saving a project
        /// (MultiSubmit of 18501 over its header row "IN", then its criteria rows by 18500 and result columns by 18505),
        /// deleting (18504), renaming (18521) and copying it to other users (18522). No procedure or business object for
        /// them is in any file: the SQL below writes the session user's rows; the row's columns are its parameters.
        /// </summary>
        private static readonly string[,] CriteriaProjectTables =
        {
            { "CST_Project", "OrderBy, FrozenColCount, ListUseDefault, OrderUseDefault, AutoClearQuickFilter, DisableQuickFilter" },
            { "CST_Criteria", "FieldLocation, FieldLogic, FieldLogicText, FieldBracketLeft, FieldBracketLeftText, FieldName, FieldCompare, FieldValue, "
                + "FieldBracketRight, FieldBracketRightText, CriteriaRelation, FieldMultiLogic, FieldMultiValue" },
            { "CST_Result", "MappingName, Visible, PrintDisplay, ColumnNeedSum, Width_rpt, ShowSeq, Alignment" },
        };
        private static readonly Dictionary<int, string> CriteriaProjectWrites = new Dictionary<int, string>
        {
            { 18501, CriteriaProjectSQL(1, 2, t => "delete dbo." + t + " where " + ProjectRows("LoginName", "CriteriaProject"))
                + "update dbo.CST_Project set " + Regex.Replace(CriteriaProjectTables[0, 1], @"(\w+)", "$1 = @$1") + " where " + ProjectRows("LoginName", "CriteriaProject")
                + " if @@rowcount = 0 " + CriteriaProjectInsert(0) },
            { 18500, CriteriaProjectInsert(1) },
            { 18505, CriteriaProjectInsert(2) },
            { 18504, CriteriaProjectSQL(0, 2, t => "delete dbo." + t + " where " + ProjectRows("LoginName", "CriteriaProject")) },
            { 18521, CriteriaProjectSQL(0, 2, t => "update dbo." + t + " set CriteriaProject = @NewCriteriaProject where " + ProjectRows("LoginName", "OldCriteriaProject")) },
            { 18522, CriteriaProjectSQL(0, 2, t => "delete dbo." + t + " where " + ProjectRows("NewLoginName", "CriteriaProject")
                + " insert dbo." + t + " ( BizObjID, LoginName, CriteriaProject, MenuID, DevMenuFlag, " + CriteriaProjectColumns(t) + " ) select BizObjID, @NewLoginName, "
                + "CriteriaProject, MenuID, DevMenuFlag, " + CriteriaProjectColumns(t) + " from dbo." + t + " where " + ProjectRows("LoginName", "CriteriaProject")) },
        };

        private static string ProjectRows(string loginName, string project)
        {
            return "BizObjID = @BizObjID and LoginName = @" + loginName + " and CriteriaProject = @" + project
                + " and isnull(MenuID, 0) = isnull(@MenuID, 0) and isnull(DevMenuFlag, 0) = isnull(@DevMenuFlag, 0) ";
        }

        private static string CriteriaProjectColumns(string table)
        {
            for (int i = 0; ; i++)
                if (CriteriaProjectTables[i, 0] == table) return CriteriaProjectTables[i, 1];
        }

        private static string CriteriaProjectSQL(int from, int to, Func<string, string> each)
        {
            string sql = "";
            for (int i = from; i <= to; i++) sql += each(CriteriaProjectTables[i, 0]);
            return sql;
        }

        private static string CriteriaProjectInsert(int table)
        {
            string columns = "BizObjID, LoginName, CriteriaProject, MenuID, DevMenuFlag, " + CriteriaProjectTables[table, 1];
            return "insert dbo." + CriteriaProjectTables[table, 0] + " ( " + columns + " ) values ( " + Regex.Replace(columns, @"(\w+)", "@$1") + " )";
        }

        private DataSet WriteCriteriaProject(string sql, DataTable input)
        {
            string[] names = Regex.Matches(sql, @"(?<!@)@(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToArray();
            foreach (DataRow r in input.Rows)
                if (r.RowState != DataRowState.Deleted)
                    Query(sql, names.SelectMany(n => new[] { n, n == "LoginName" ? args.LoginName : input.Columns.Contains(n) ? r[n] : DBNull.Value }).ToArray());
            DataSet answer = new DataSet();
            answer.Tables.Add(BLLObjectBase.OutputTableName);
            return answer;
        }

        // ---- helpers

        private string[] List(string name)
        {
            return Str(name).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>A name the server puts into SQL text: a plain identifier or refused.</summary>
        private static string Checked(string name)
        {
            if (!Identifier.IsMatch(name ?? ""))
                throw new RequestRefusedException(enDataProxyError.HandledError, "Not a valid name: " + name);
            return name;
        }

        private DataTable Query(string sql, params object[] namesAndValues)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                ps.Add(new TSDbParameter((string)namesAndValues[i], new t_Object(namesAndValues[i + 1])));
            return DBHelper.ExecuteQuery(args, sql, ps);
        }

        private object Value(string name)
        {
            return parms != null && parms.Table.Columns.Contains(name) ? parms[name] : DBNull.Value;
        }

        private string Str(string name) { object v = Value(name); return v == DBNull.Value ? "" : Convert.ToString(v); }
        private int Int(string name) { object v = Value(name); return v == DBNull.Value || Convert.ToString(v) == "" ? 0 : Convert.ToInt32(v); }
        private bool Bool(string name) { object v = Value(name); return v != DBNull.Value && Convert.ToBoolean(v); }

        private static DataTable OutParm(params object[] namesAndValues)
        {
            DataTable t = new DataTable("OutParm");
            for (int i = 0; i < namesAndValues.Length; i += 2)
                t.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1].GetType());
            DataRow row = t.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2) row[i / 2] = namesAndValues[i + 1];
            t.Rows.Add(row);
            return t;
        }

        private static DataSet Answer(DataTable result, DataTable outParm)
        {
            DataSet answer = new DataSet("OUT");
            Add(answer, result, "Result");
            Add(answer, outParm, "OutParm");
            return answer;
        }

        private static void Add(DataSet answer, DataTable table, string name)
        {
            if (table == null) return;
            table = table.Copy();
            table.TableName = name;
            answer.Tables.Add(table);
        }
    }
}
