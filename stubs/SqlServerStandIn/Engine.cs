// A stand-in for SQL Server's batch execution: parses T-SQL with ScriptDom, runs the control flow
// (variables, IF, WHILE, BEGIN/END, RETURN, RAISERROR, output parameters, SCOPE_IDENTITY, @@ROWCOUNT,
// #temp tables, table variables, AFTER triggers) itself and hands each data statement, translated, to SQLite.
// A statement it cannot run fails with the statement named.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    sealed class Session
    {
        internal readonly SqliteConnection Db;
        internal SqliteTransaction Tx;
        internal object Identity;
        internal int TempSeq;
        internal readonly Dictionary<string, bool> IdentityTables = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, TypeInfo> Types = new Dictionary<string, TypeInfo>(StringComparer.OrdinalIgnoreCase);
        internal List<string[]> ViewBits; // a view's columns that cast to bit: { view, column }
        internal List<string[]> Triggers; // the tables' triggers: { table, actions, body }
        internal Session(SqliteConnection db) { Db = db; }
    }

    enum Kind { Any, Int, Real, Text, Date, Bit, Blob }

    sealed class TypeInfo
    {
        internal Kind Kind; internal int Len; internal int Scale = -1; internal string SqlName;
    }

    sealed class Var
    {
        internal TypeInfo Type; internal object Value;
    }

    sealed class Engine
    {
        internal sealed class Result { internal List<DataTable> Tables = new List<DataTable>(); internal int Affected = -1; }
        enum Flow { Next, Break, Continue, Return }

        readonly Session s;
        Dictionary<string, Var> vars;
        Dictionary<string, string> tableVars;
        Dictionary<string, object> binds;
        Result result;
        readonly List<SqlStandInException> errors = new List<SqlStandInException>();
        long rowCount, fetchStatus = -1;
        readonly Dictionary<string, DeclareCursorStatement> cursors = new Dictionary<string, DeclareCursorStatement>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Queue<DataRow>> open = new Dictionary<string, Queue<DataRow>>(StringComparer.OrdinalIgnoreCase);
        object scopeIdentity;
        int lastError;
        TSqlStatement current;
        string[] fired; // the table and action of the data statement just run, when a trigger of the table is to run after it
        Dictionary<string, string> pseudo; // inserted and deleted, while a trigger runs: the temp tables holding them

        internal Engine(Session session) { s = session; }

        internal static string BareName(string n) { return (n ?? "").TrimStart('@', ':', '?'); }
        static string Text(TSqlFragment f)
        {
            if (f == null || f.FirstTokenIndex < 0) return "";
            var sb = new System.Text.StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
            return sb.ToString();
        }
        static string Short(string t) { t = Regex.Replace(t.Trim(), @"\s+", " "); return t.Length > 300 ? t.Substring(0, 300) + " ..." : t; }

        Exception Unsupported(TSqlFragment f)
        {
            string what = f.GetType().Name + (f is FunctionCall ? " " + ((FunctionCall)f).FunctionName.Value : "");
            return new SqlStandInException(40000, 16, 1, "The SQL Server stand-in cannot run " + what + " '" + Short(Text(f)) + "' in the statement: " + Short(Text(current ?? f)));
        }

        // ---------------------------------------------------------------- batch

        internal Result Run(string sql, IList<SqlStandInParameter> ps)
        {
            IList<ParseError> perr;
            var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out perr);
            if (perr.Count > 0)
                throw new SqlStandInException(102, 15, 1, "Incorrect syntax (line " + perr[0].Line + "): " + perr[0].Message + " in: " + Short(sql));
            result = new Result();
            foreach (var batch in script.Batches)
            {
                vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                tableVars = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (ps != null)
                    foreach (var p in ps)
                        vars[BareName(p.ParameterName)] = new Var { Type = TypeOfValue(p), Value = p.Direction == ParameterDirection.ReturnValue ? null : Sql(p.Value) };
                try
                {
                    foreach (var st in batch.Statements) if (Exec(st, true) == Flow.Return) break;
                }
                finally
                {
                    foreach (var t in tableVars.Values) NonQuery("DROP TABLE IF EXISTS temp.[" + t + "]");
                }
                if (errors.Count > 0) break;
            }
            if (errors.Count > 0)
                throw new SqlStandInException(errors[0].Number, errors[0].Class, errors[0].State, string.Join("\n", errors.Select(e => e.Message)));
            if (ps != null)
                foreach (var p in ps)
                    if (p.Direction != ParameterDirection.Input) p.Value = Clr(vars[BareName(p.ParameterName)], p.Value);
            return result;
        }

        Flow Exec(TSqlStatement st, bool top = false)
        {
            if (top || !(st is BeginEndBlockStatement || st is IfStatement || st is WhileStatement)) current = st;
            switch (st)
            {
                case BeginEndBlockStatement b:
                    foreach (var x in b.StatementList.Statements) { var f = Exec(x); if (f != Flow.Next) return f; }
                    return Flow.Next;
                case IfStatement i:
                    if (Truth(i.Predicate)) return Exec(i.ThenStatement);
                    return i.ElseStatement != null ? Exec(i.ElseStatement) : Flow.Next;
                case WhileStatement w:
                    for (int n = 0; Truth(w.Predicate); n++)
                    {
                        if (n > 1000000) throw new SqlStandInException(40001, 16, 1, "WHILE ran a million times: " + Short(Text(w)));
                        var f = Exec(w.Statement);
                        if (f == Flow.Break) break;
                        if (f == Flow.Return) return f;
                    }
                    return Flow.Next;
                case BreakStatement _: return Flow.Break;
                case ContinueStatement _: return Flow.Continue;
                case ReturnStatement _: return Flow.Return;
                case DeclareVariableStatement d:
                    foreach (var e in d.Declarations)
                    {
                        var v = new Var { Type = TypeOf(e.DataType, 1) };
                        if (e.Value != null) v.Value = Coerce(v.Type, Eval(e.Value));
                        vars[BareName(e.VariableName.Value)] = v;
                    }
                    return Flow.Next;
                case DeclareTableVariableStatement dt:
                    {
                        string name = BareName(dt.Body.VariableName.Value), t = "@" + name + "_" + (++s.TempSeq);
                        NonQuery("CREATE TEMP TABLE [" + t + "] (" + TableDef(dt.Body.Definition) + ")");
                        tableVars[name] = t;
                        return Flow.Next;
                    }
                case SetVariableStatement sv:
                    {
                        if (sv.Expression == null || sv.CursorDefinition != null) throw Unsupported(sv);
                        var v = Variable(sv.Variable.Name);
                        v.Value = Coerce(v.Type, Eval(Compound(sv.Variable, sv.AssignmentKind, sv.Expression)));
                        rowCount = 1;
                        return Flow.Next;
                    }
                case PredicateSetStatement _:
                case SetTransactionIsolationLevelStatement _:
                case SetIdentityInsertStatement _:
                case PrintStatement _:
                    return Flow.Next;
                case SelectStatement sel: Select(sel); return Flow.Next;
                case InsertStatement ins: Insert(ins.InsertSpecification); return Fire();
                case UpdateStatement up: Update(up.UpdateSpecification); return Fire();
                case DeleteStatement del: Delete(del.DeleteSpecification); return Fire();
                case CreateTriggerStatement tg:
                    if (tg.TriggerType != TriggerType.After && tg.TriggerType != TriggerType.For || tg.TriggerObject.TriggerScope != TriggerScope.Normal) throw Unsupported(tg);
                    binds = new Dictionary<string, object> { { "@t", tg.TriggerObject.Name.BaseIdentifier.Value },
                        { "@a", string.Join(" ", tg.TriggerActions.Select(a => a.TriggerActionType.ToString().ToUpperInvariant())) }, { "@b", Text(tg.StatementList) } };
                    NonQuery("INSERT INTO __tsql_triggers (tab, acts, body) VALUES (@t, @a, @b)", false);
                    s.Triggers = null;
                    return Flow.Next;
                case RaiseErrorStatement re: RaiseError(re); return Flow.Next;
                case CreateTableStatement ct:
                    {
                        string b = ct.SchemaObjectName.BaseIdentifier.Value;
                        NonQuery("CREATE " + (b.StartsWith("#") ? "TEMP " : "") + "TABLE " + Tab(ct.SchemaObjectName) + " (" + TableDef(ct.Definition) + ")");
                        return Flow.Next;
                    }
                case AlterTableAddTableElementStatement at:
                    foreach (var c in at.Definition.ColumnDefinitions)
                    {
                        var one = new TableDefinition();
                        one.ColumnDefinitions.Add(c);
                        NonQuery("ALTER TABLE " + Tab(at.SchemaObjectName) + " ADD COLUMN " + TableDef(one));
                    }
                    return Flow.Next;
                case CreateViewStatement cv:
                    binds = new Dictionary<string, object>();
                    NonQuery("CREATE VIEW " + Tab(cv.SchemaObjectName) + " AS " + Q(cv.SelectStatement.QueryExpression));
                    foreach (var e in ((cv.SelectStatement.QueryExpression as QuerySpecification)?.SelectElements ?? new List<SelectElement>()).OfType<SelectScalarExpression>())
                    {
                        var to = (e.Expression as CastCall)?.DataType ?? (e.Expression as ConvertCall)?.DataType;
                        if (e.ColumnName == null || to == null || TypeOf(to, 30).Kind != Kind.Bit) continue;
                        binds = new Dictionary<string, object> { { "@v", cv.SchemaObjectName.BaseIdentifier.Value }, { "@c", e.ColumnName.Value } };
                        NonQuery("INSERT INTO __tsql_viewbits (view, col) VALUES (@v, @c)", false);
                        s.ViewBits = null;
                    }
                    return Flow.Next;
                case CreateIndexStatement ci:
                    NonQuery("CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX [" + ci.Name.Value + "] ON " + Tab(ci.OnName) + " ("
                        + string.Join(", ", ci.Columns.Select(c => Col(c.Column) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")");
                    return Flow.Next;
                case DropTableStatement drop:
                    foreach (var o in drop.Objects) NonQuery("DROP TABLE " + (drop.IsIfExists ? "IF EXISTS " : "") + Tab(o));
                    return Flow.Next;
                case TruncateTableStatement tr:
                    NonQuery("DELETE FROM " + Tab(tr.TableName));
                    return Flow.Next;
                case CreateTypeUddtStatement ty:
                    binds = new Dictionary<string, object> { { "@n", ty.Name.BaseIdentifier.Value }, { "@t", Text(ty.DataType) } };
                    NonQuery("INSERT OR REPLACE INTO __tsql_types (name, base) VALUES (@n, @t)", false);
                    return Flow.Next;
                case ExecuteStatement ex: Execute(ex); return Flow.Next;
                case DeclareCursorStatement dc:
                    if (dc.CursorDefinition.Select.Into != null) throw Unsupported(dc);
                    cursors[dc.Name.Value] = dc;
                    return Flow.Next;
                case OpenCursorStatement oc:
                    {
                        DeclareCursorStatement dc;
                        if (!cursors.TryGetValue(oc.Cursor.Name.Value, out dc)) throw Unsupported(oc);
                        binds = new Dictionary<string, object>();
                        open[oc.Cursor.Name.Value] = new Queue<DataRow>(Query(Q(dc.CursorDefinition.Select.QueryExpression)).Rows.Cast<DataRow>());
                        return Flow.Next;
                    }
                case FetchCursorStatement fc:
                    {
                        Queue<DataRow> q;
                        if (fc.FetchType != null && fc.FetchType.Orientation != FetchOrientation.Next || !open.TryGetValue(fc.Cursor.Name.Value, out q)) throw Unsupported(fc);
                        fetchStatus = q.Count > 0 ? 0 : -1;
                        if (q.Count > 0)
                        {
                            var r = q.Dequeue();
                            for (int i = 0; i < fc.IntoVariables.Count; i++) { var v = Variable(fc.IntoVariables[i].Name); v.Value = Coerce(v.Type, Sql(r[i])); }
                        }
                        return Flow.Next;
                    }
                case CloseCursorStatement cc: open.Remove(cc.Cursor.Name.Value); return Flow.Next;
                case DeallocateCursorStatement dl: cursors.Remove(dl.Cursor.Name.Value); return Flow.Next;
            }
            throw Unsupported(st);
        }

        // A table's AFTER triggers run after each INSERT, UPDATE or DELETE on it that they name (even of no rows), their body
        // with inserted and deleted holding the rows the statement wrote and the rows it removed or changed, as they were:
        // temp tables that this connection's own SQLite triggers on the table fill as the statement runs (Dml). The body's
        // rows count neither in @@ROWCOUNT nor in the rows affected (the schema's triggers set nocount on).
        Flow Fire()
        {
            string[] f = fired;
            fired = null;
            if (f == null) return Flow.Next;
            var saved = Tuple.Create(vars, tableVars, pseudo, rowCount, result.Affected, scopeIdentity, current);
            try
            {
                foreach (var body in Bodies(f[0], f[1]))
                {
                    vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                    tableVars = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    pseudo = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "inserted", "temp.[__inserted_" + f[0] + "]" }, { "deleted", "temp.[__deleted_" + f[0] + "]" } };
                    IList<ParseError> perr;
                    var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(body), out perr);
                    foreach (var st in script.Batches.SelectMany(b => b.Statements)) if (Exec(st, true) == Flow.Return) break;
                }
            }
            finally { vars = saved.Item1; tableVars = saved.Item2; pseudo = saved.Item3; rowCount = saved.Item4; result.Affected = saved.Item5; scopeIdentity = saved.Item6; current = saved.Item7; }
            return Flow.Next;
        }

        List<string> Bodies(string table, string action)
        {
            if (s.Triggers == null)
                using (var c = Cmd("SELECT tab, acts, body FROM __tsql_triggers"))
                using (var r = c.ExecuteReader()) { s.Triggers = new List<string[]>(); while (r.Read()) s.Triggers.Add(new[] { r.GetString(0), r.GetString(1), r.GetString(2) }); }
            return s.Triggers.Where(t => string.Equals(t[0], table, StringComparison.OrdinalIgnoreCase) && t[1].Split(' ').Contains(action)).Select(t => t[2]).ToList();
        }

        ScalarExpression Compound(VariableReference v, AssignmentKind k, ScalarExpression e)
        {
            if (k == AssignmentKind.Equals) return e;
            var op = k == AssignmentKind.AddEquals ? BinaryExpressionType.Add : k == AssignmentKind.SubtractEquals ? BinaryExpressionType.Subtract
                : k == AssignmentKind.MultiplyEquals ? BinaryExpressionType.Multiply : k == AssignmentKind.DivideEquals ? BinaryExpressionType.Divide
                : k == AssignmentKind.ModEquals ? BinaryExpressionType.Modulo : (BinaryExpressionType)(-1);
            if ((int)op < 0) throw Unsupported(e);
            return new BinaryExpression { FirstExpression = v, SecondExpression = e, BinaryExpressionType = op };
        }

        // ---------------------------------------------------------------- statements

        void Select(SelectStatement sel)
        {
            var qs = sel.QueryExpression as QuerySpecification;
            if (qs != null && qs.SelectElements.Any(e => e is SelectSetVariable))
            {
                binds = new Dictionary<string, object>();
                var sets = qs.SelectElements.Cast<SelectSetVariable>().ToList();
                if (qs.FromClause != null && sets.Any(a => a.AssignmentKind != AssignmentKind.Equals
                        || a.Expression.ScriptTokenStream.Skip(a.Expression.FirstTokenIndex).Take(a.Expression.LastTokenIndex - a.Expression.FirstTokenIndex + 1)
                            .Any(t => sets.Any(z => string.Equals(t.Text, z.Variable.Name, StringComparison.OrdinalIgnoreCase)))))
                    throw Unsupported(sel); // a row-by-row accumulation into a variable
                if (qs.TopRowFilter != null && (qs.TopRowFilter.Percent || qs.TopRowFilter.WithTies)) throw Unsupported(qs.TopRowFilter);
                string sql = "SELECT " + string.Join(", ", sets.Select(a => X(Compound(a.Variable, a.AssignmentKind, a.Expression)))) + Rest(qs)
                    + (qs.OrderByClause == null ? "" : " ORDER BY " + string.Join(", ", qs.OrderByClause.OrderByElements.Select(o => X(o.Expression) + (o.SortOrder == SortOrder.Descending ? " DESC" : ""))))
                    + (qs.TopRowFilter != null ? " LIMIT " + X(qs.TopRowFilter.Expression) : "");
                var dt = Query(sql);
                foreach (DataRow r in dt.Rows)
                    for (int i = 0; i < sets.Count; i++) { var v = Variable(sets[i].Variable.Name); v.Value = Coerce(v.Type, Sql(r[i])); }
                rowCount = dt.Rows.Count;
                return;
            }
            binds = new Dictionary<string, object>();
            if (sel.Into != null)
            {
                string b = sel.Into.BaseIdentifier.Value;
                rowCount = NonQuery("CREATE " + (b.StartsWith("#") ? "TEMP " : "") + "TABLE " + Tab(sel.Into) + " AS " + Q(sel.QueryExpression), false);
                rowCount = Convert.ToInt64(Scalar("SELECT count(*) FROM " + Tab(sel.Into)));
                return;
            }
            var table = Query(Q(sel.QueryExpression));
            result.Tables.Add(table);
            rowCount = table.Rows.Count;
        }

        void Insert(InsertSpecification ins)
        {
            binds = new Dictionary<string, object>();
            string target = Target(ins.Target), sql = "INSERT INTO " + target;
            if (ins.Columns.Count > 0) sql += " (" + string.Join(", ", ins.Columns.Select(Col)) + ")";
            switch (ins.InsertSource)
            {
                case ValuesInsertSource v:
                    sql += v.IsDefaultValues ? " DEFAULT VALUES" : " VALUES " + string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(X)) + ")"));
                    break;
                case SelectInsertSource q: sql += " " + Q(q.Select); break;
                default: throw Unsupported(ins.InsertSource);
            }
            int n = Dml(sql);
            if (n > 0 && HasIdentity(target)) scopeIdentity = s.Identity = Scalar("SELECT last_insert_rowid()");
        }

        // UPDATE/DELETE ... FROM: the target, when it is one of the FROM tables (by alias or name), is
        // matched to it by rowid; otherwise the FROM tables are correlated to the target in a subquery.
        void Update(UpdateSpecification up)
        {
            binds = new Dictionary<string, object>();
            if (up.TopRowFilter != null || up.OutputClause != null) throw Unsupported(up);
            var sets = up.SetClauses.Select(c => c as AssignmentSetClause).ToList();
            if (sets.Any(c => c == null || c.Column == null || c.Variable != null || c.AssignmentKind != AssignmentKind.Equals)) throw Unsupported(up);
            string cols = string.Join(", ", sets.Select(c => Col(c.Column)));
            string where = up.WhereClause == null ? "" : " WHERE " + B(up.WhereClause.SearchCondition);
            if (up.FromClause == null)
            {
                Dml("UPDATE " + Target(up.Target) + " SET " + string.Join(", ", sets.Select(c => Col(c.Column) + " = " + X(c.NewValue))) + where);
                return;
            }
            string vals = string.Join(", ", sets.Select(c => X(c.NewValue)));
            string from = From(up.FromClause), exposed = Exposed(up.Target, up.FromClause);
            if (exposed != null)
            {
                string w = where == "" ? " WHERE " : where + " AND ";
                Dml("UPDATE " + RealTarget(up.Target, up.FromClause) + " AS __u SET (" + cols + ") = (SELECT " + vals + from + w + exposed + ".rowid = __u.rowid)"
                    + " WHERE __u.rowid IN (SELECT " + exposed + ".rowid" + from + where + ")");
            }
            else
                Dml("UPDATE " + Target(up.Target) + " SET (" + cols + ") = (SELECT " + vals + from + where + ") WHERE EXISTS (SELECT 1" + from + where + ")");
        }

        void Delete(DeleteSpecification del)
        {
            binds = new Dictionary<string, object>();
            if (del.TopRowFilter != null || del.OutputClause != null) throw Unsupported(del);
            string where = del.WhereClause == null ? "" : " WHERE " + B(del.WhereClause.SearchCondition);
            if (del.FromClause == null) { Dml("DELETE FROM " + Target(del.Target) + where); return; }
            string from = From(del.FromClause), exposed = Exposed(del.Target, del.FromClause);
            if (exposed != null)
                Dml("DELETE FROM " + RealTarget(del.Target, del.FromClause) + " WHERE rowid IN (SELECT " + exposed + ".rowid" + from + where + ")");
            else
                Dml("DELETE FROM " + Target(del.Target) + " WHERE EXISTS (SELECT 1" + from + where + ")");
        }

        // The FROM table that the target names (by alias or table name), as SQL for its rowid qualifier.
        string Exposed(TableReference target, FromClause from)
        {
            var n = target as NamedTableReference;
            string name = n != null ? n.SchemaObject.BaseIdentifier.Value : target is VariableTableReference ? ((VariableTableReference)target).Variable.Name : null;
            if (name == null) return null;
            foreach (var t in Named(from.TableReferences))
            {
                if (t.Alias != null && string.Equals(t.Alias.Value, name, StringComparison.OrdinalIgnoreCase)) return "[" + t.Alias.Value + "]";
                var nt = t as NamedTableReference;
                if (t.Alias == null && nt != null && string.Equals(nt.SchemaObject.BaseIdentifier.Value, name, StringComparison.OrdinalIgnoreCase)) return Tab(nt.SchemaObject);
                var vt = t as VariableTableReference;
                if (t.Alias == null && vt != null && string.Equals(vt.Variable.Name, name, StringComparison.OrdinalIgnoreCase)) return Target(vt);
            }
            return null;
        }

        string RealTarget(TableReference target, FromClause from)
        {
            var n = target as NamedTableReference;
            if (n != null)
                foreach (var t in Named(from.TableReferences))
                    if (t.Alias != null && string.Equals(t.Alias.Value, n.SchemaObject.BaseIdentifier.Value, StringComparison.OrdinalIgnoreCase))
                        return t is NamedTableReference ? Tab(((NamedTableReference)t).SchemaObject) : Target(t);
            return Target(target);
        }

        static IEnumerable<TableReferenceWithAlias> Named(IEnumerable<TableReference> refs)
        {
            foreach (var r in refs)
            {
                if (r is TableReferenceWithAlias) yield return (TableReferenceWithAlias)r;
                else if (r is JoinTableReference)
                    foreach (var x in Named(new[] { ((JoinTableReference)r).FirstTableReference, ((JoinTableReference)r).SecondTableReference })) yield return x;
                else if (r is JoinParenthesisTableReference)
                    foreach (var x in Named(new[] { ((JoinParenthesisTableReference)r).Join })) yield return x;
            }
        }

        void RaiseError(RaiseErrorStatement re)
        {
            object first = Eval(re.FirstParameter);
            int severity = Convert.ToInt32(Eval(re.SecondParameter)), state = Convert.ToInt32(Eval(re.ThirdParameter));
            var args = re.OptionalParameters.Select(Eval).ToList();
            int number = 50000;
            string msg;
            if (first is string) msg = Format((string)first, args);
            else
            {
                number = Convert.ToInt32(first);
                binds = new Dictionary<string, object> { { "@n", (long)number } };
                var text = Scalar("SELECT text FROM __tsql_messages WHERE num = @n");
                if (text == null || text is DBNull)
                {
                    msg = "Error " + number + ", severity " + severity + ", state " + state + " was raised, but no message with that error number was found in sys.messages. If error is larger than 50000, make sure the user-defined message is added using sp_addmessage.";
                    number = 18054;
                }
                else msg = Format((string)text, args);
            }
            lastError = number;
            if (severity > 10) errors.Add(new SqlStandInException(number, severity, state, msg));
        }

        static string Format(string f, List<object> args)
        {
            int i = 0;
            return Regex.Replace(f, @"%%|%[-+ 0#]*(\d+|\*)?(\.(\d+|\*))?(h|l|I64)?[diosuxX]", m =>
            {
                if (m.Value == "%%") return "%";
                object a = i < args.Count ? args[i++] : null;
                if (a == null) return "(null)";
                char c = m.Value[m.Value.Length - 1];
                return c == 'x' ? Convert.ToInt64(a).ToString("x") : c == 'X' ? Convert.ToInt64(a).ToString("X") : Convert.ToString(a, Functions.Inv);
            });
        }

        void Execute(ExecuteStatement ex)
        {
            var p = ex.ExecuteSpecification.ExecutableEntity as ExecutableProcedureReference;
            var name = p?.ProcedureReference?.ProcedureReference?.Name?.BaseIdentifier?.Value;
            if (!string.Equals(name, "sp_addmessage", StringComparison.OrdinalIgnoreCase)) throw Unsupported(ex);
            var v = p.Parameters.Select(a => Eval(a.ParameterValue)).ToList();
            binds = new Dictionary<string, object> { { "@n", v[0] }, { "@s", v[1] }, { "@t", v[2] } };
            NonQuery("INSERT OR REPLACE INTO __tsql_messages (num, severity, text) VALUES (@n, @s, @t)", false);
        }

        // ---------------------------------------------------------------- DDL

        string TableDef(TableDefinition d)
        {
            var parts = new List<string>();
            bool identity = d.ColumnDefinitions.Any(c => c.IdentityOptions != null);
            foreach (var c in d.ColumnDefinitions)
            {
                if (c.ComputedColumnExpression != null) throw Unsupported(c);
                string col = "[" + c.ColumnIdentifier.Value + "] ";
                if (c.IdentityOptions != null) { parts.Add(col + "INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
                var t = TypeOf(c.DataType, 30);
                col += t.SqlName + (t.Kind == Kind.Text ? " COLLATE NOCASE" : "");
                foreach (var k in c.Constraints)
                {
                    if (k is NullableConstraintDefinition && !((NullableConstraintDefinition)k).Nullable) col += " NOT NULL";
                    var u = k as UniqueConstraintDefinition;
                    if (u != null) col += u.IsPrimaryKey && !identity ? " PRIMARY KEY" : " UNIQUE";
                }
                if (c.DefaultConstraint != null) { binds = new Dictionary<string, object>(); col += " DEFAULT (" + X(c.DefaultConstraint.Expression) + ")"; }
                parts.Add(col);
            }
            foreach (var k in d.TableConstraints.OfType<UniqueConstraintDefinition>())
            {
                var cols = k.Columns.Select(c => Col(c.Column)).ToList();
                bool onIdentity = identity && cols.Count == 1 && d.ColumnDefinitions.Any(c => c.IdentityOptions != null && "[" + c.ColumnIdentifier.Value + "]" == cols[0]);
                if (!onIdentity) parts.Add((k.IsPrimaryKey && !identity ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", cols) + ")");
            }
            return string.Join(", ", parts);
        }

        // defaultLen: what a char type without a length means (1 in DECLARE and CREATE, 30 in CAST)
        TypeInfo TypeOf(DataTypeReference dt, int defaultLen)
        {
            var u = dt as UserDataTypeReference;
            if (u != null)
            {
                string n = u.Name.BaseIdentifier.Value;
                if (n.Equals("sysname", StringComparison.OrdinalIgnoreCase)) return new TypeInfo { Kind = Kind.Text, Len = 128, SqlName = "nvarchar(128)" };
                TypeInfo t;
                if (s.Types.TryGetValue(n, out t)) return t;
                var old = binds;
                binds = new Dictionary<string, object> { { "@n", n } };
                var b = Scalar("SELECT base FROM __tsql_types WHERE name = @n") as string;
                binds = old;
                if (b == null) throw new SqlStandInException(2715, 16, 6, "Column, parameter, or variable: cannot find data type " + n + ".");
                IList<ParseError> e;
                var decl = (TSqlScript)new TSql160Parser(true).Parse(new StringReader("declare @x " + b), out e);
                t = TypeOf(((DeclareVariableStatement)decl.Batches[0].Statements[0]).Declarations[0].DataType, defaultLen);
                return s.Types[n] = t;
            }
            var sq = dt as SqlDataTypeReference;
            if (sq == null) throw Unsupported(dt);
            var ps = sq.Parameters.Select(p => p is MaxLiteral ? -1 : int.Parse(p.Value)).ToList();
            string name = sq.SqlDataTypeOption.ToString().ToLowerInvariant();
            switch (sq.SqlDataTypeOption)
            {
                case SqlDataTypeOption.BigInt: case SqlDataTypeOption.Int: case SqlDataTypeOption.SmallInt: case SqlDataTypeOption.TinyInt:
                    return new TypeInfo { Kind = Kind.Int, SqlName = name };
                case SqlDataTypeOption.Bit: return new TypeInfo { Kind = Kind.Bit, SqlName = "bit" };
                case SqlDataTypeOption.Decimal: case SqlDataTypeOption.Numeric:
                    {
                        int p = ps.Count > 0 ? ps[0] : 18, sc = ps.Count > 1 ? ps[1] : 0;
                        return new TypeInfo { Kind = Kind.Real, Scale = sc, SqlName = "decimal(" + p + "," + sc + ")" };
                    }
                case SqlDataTypeOption.Money: case SqlDataTypeOption.SmallMoney: return new TypeInfo { Kind = Kind.Real, Scale = 4, SqlName = "decimal(19,4)" };
                case SqlDataTypeOption.Float: case SqlDataTypeOption.Real: return new TypeInfo { Kind = Kind.Real, SqlName = "float" };
                case SqlDataTypeOption.DateTime: case SqlDataTypeOption.SmallDateTime: case SqlDataTypeOption.DateTime2: case SqlDataTypeOption.Date:
                    return new TypeInfo { Kind = Kind.Date, SqlName = "datetime" };
                case SqlDataTypeOption.Char: case SqlDataTypeOption.VarChar: case SqlDataTypeOption.NChar: case SqlDataTypeOption.NVarChar:
                    {
                        int len = ps.Count > 0 ? ps[0] : defaultLen;
                        return new TypeInfo { Kind = Kind.Text, Len = len < 0 ? 0 : len, SqlName = len < 0 ? "ntext" : "nvarchar(" + len + ")" };
                    }
                case SqlDataTypeOption.Text: case SqlDataTypeOption.NText: return new TypeInfo { Kind = Kind.Text, SqlName = "ntext" };
                case SqlDataTypeOption.UniqueIdentifier: return new TypeInfo { Kind = Kind.Text, Len = 36, SqlName = "nvarchar(36)" };
                case SqlDataTypeOption.VarBinary: case SqlDataTypeOption.Binary: case SqlDataTypeOption.Image: return new TypeInfo { Kind = Kind.Blob, SqlName = "blob" };
            }
            throw Unsupported(dt);
        }

        static TypeInfo TypeOfValue(SqlStandInParameter p)
        {
            object v = p.Value;
            DbType t = p.DbType;
            if (v is string || (v == null || v is DBNull) && (t == DbType.String || t == DbType.AnsiString)) return new TypeInfo { Kind = Kind.Text };
            if (v is DateTime || (v == null || v is DBNull) && t == DbType.DateTime) return new TypeInfo { Kind = Kind.Date };
            if (v is bool) return new TypeInfo { Kind = Kind.Bit };
            if (v is long || v is int || v is short || v is byte) return new TypeInfo { Kind = Kind.Int };
            if (v is decimal || v is double || v is float) return new TypeInfo { Kind = Kind.Real };
            return new TypeInfo { Kind = Kind.Any };
        }

        // ---------------------------------------------------------------- values

        static object Sql(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return ((DateTime)v).ToString(Functions.DateFormat, Functions.Inv);
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is int || v is short || v is byte || v is Enum || v is uint || v is ushort || v is sbyte) return Convert.ToInt64(v);
            if (v is decimal || v is float) return Convert.ToDouble(v, Functions.Inv);
            if (v is Guid || v is char) return v.ToString();
            return v;
        }

        object Coerce(TypeInfo t, object v)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                switch (t.Kind)
                {
                    case Kind.Int:
                        if (v is string) { double d; if (!Functions.TryNumber(v, out d)) throw new FormatException(); return (long)Math.Truncate(d); }
                        return Convert.ToInt64(Math.Truncate(Convert.ToDouble(v, Functions.Inv)));
                    case Kind.Bit: return Convert.ToDouble(v, Functions.Inv) != 0 ? 1L : 0L;
                    case Kind.Real:
                        {
                            double d;
                            if (!Functions.TryNumber(v, out d)) throw new FormatException();
                            return t.Scale >= 0 ? Math.Round(d, t.Scale, MidpointRounding.AwayFromZero) : d;
                        }
                    case Kind.Text:
                        {
                            string x = v is double ? ((double)v).ToString("0.############", Functions.Inv) : Convert.ToString(v, Functions.Inv);
                            return t.Len > 0 && x.Length > t.Len ? x.Substring(0, t.Len) : x;
                        }
                    case Kind.Date: return Functions.ToDate(v);
                }
                return v;
            }
            catch (FormatException)
            {
                throw new SqlStandInException(245, 16, 1, "Conversion failed when converting the value '" + v + "' to data type " + t.SqlName + " in: " + Short(Text(current)));
            }
        }

        static object Clr(Var v, object original)
        {
            if (v.Value == null) return DBNull.Value;
            if (original != null && !(original is DBNull))
                try { return original is DateTime ? DateTime.Parse(Convert.ToString(v.Value, Functions.Inv), Functions.Inv) : Convert.ChangeType(v.Value, original.GetType(), Functions.Inv); }
                catch (Exception) { }
            switch (v.Type.Kind)
            {
                case Kind.Date: return DateTime.Parse((string)v.Value, Functions.Inv);
                case Kind.Bit: return Convert.ToInt64(v.Value) != 0;
                case Kind.Real: return Convert.ToDecimal(v.Value, Functions.Inv);
            }
            return v.Value;
        }

        Var Variable(string name)
        {
            Var v;
            if (!vars.TryGetValue(BareName(name), out v)) throw new SqlStandInException(137, 15, 2, "Must declare the scalar variable \"" + name + "\". In: " + Short(Text(current)));
            return v;
        }

        object Eval(ScalarExpression e)
        {
            var old = binds;
            binds = new Dictionary<string, object>();
            try { return Sql(Scalar("SELECT " + X(e))); } finally { binds = old; }
        }

        bool Truth(BooleanExpression b)
        {
            binds = new Dictionary<string, object>();
            return Convert.ToInt64(Scalar("SELECT CASE WHEN " + B(b) + " THEN 1 ELSE 0 END")) == 1;
        }

        // ---------------------------------------------------------------- SQLite

        SqliteCommand Cmd(string sql)
        {
            var c = s.Db.CreateCommand();
            c.CommandText = sql;
            if (s.Tx != null) c.Transaction = s.Tx;
            if (binds != null) foreach (var b in binds) c.Parameters.Add(new SqliteParameter(b.Key, b.Value ?? DBNull.Value));
            return c;
        }

        Exception Failed(Exception e, string sql)
        {
            int n = e.Message.Contains("UNIQUE constraint") ? 2627 : e.Message.Contains("NOT NULL constraint") ? 515 : 50000;
            return new SqlStandInException(n, 16, 1, e.Message + " In the statement: " + Short(Text(current)) + " (run as: " + Short(sql) + ")", e);
        }

        int NonQuery(string sql, bool resetBinds = true)
        {
            if (resetBinds) binds = null;
            try { using (var c = Cmd(sql)) return c.ExecuteNonQuery(); }
            catch (SqliteException e) { throw Failed(e, sql); }
        }

        int Dml(string sql)
        {
            var m = Regex.Match(sql, @"^(INSERT|UPDATE|DELETE)(?: INTO| FROM)? \[([^\]]+)\]");
            var b = binds;
            binds = null;
            if (m.Success && Bodies(m.Groups[2].Value, m.Groups[1].Value).Count > 0)
            {
                string t = m.Groups[2].Value, ins = "[__inserted_" + t + "]", del = "[__deleted_" + t + "]";
                string cols = Convert.ToString(Scalar("SELECT group_concat('NEW.[' || name || ']', ', ') FROM pragma_table_info('" + t.Replace("'", "''") + "')"));
                NonQuery("CREATE TEMP TABLE IF NOT EXISTS " + ins + " AS SELECT * FROM main.[" + t + "] WHERE 0");
                NonQuery("CREATE TEMP TABLE IF NOT EXISTS " + del + " AS SELECT * FROM main.[" + t + "] WHERE 0");
                NonQuery("CREATE TEMP TRIGGER IF NOT EXISTS [__i_" + t + "] AFTER INSERT ON main.[" + t + "] BEGIN INSERT INTO " + ins + " VALUES (" + cols + "); END");
                NonQuery("CREATE TEMP TRIGGER IF NOT EXISTS [__u_" + t + "] AFTER UPDATE ON main.[" + t + "] BEGIN INSERT INTO " + ins + " VALUES (" + cols
                    + "); INSERT INTO " + del + " VALUES (" + cols.Replace("NEW.", "OLD.") + "); END");
                NonQuery("CREATE TEMP TRIGGER IF NOT EXISTS [__d_" + t + "] AFTER DELETE ON main.[" + t + "] BEGIN INSERT INTO " + del + " VALUES (" + cols.Replace("NEW.", "OLD.") + "); END");
                NonQuery("DELETE FROM temp." + ins);
                NonQuery("DELETE FROM temp." + del);
                fired = new[] { t, m.Groups[1].Value };
            }
            binds = b;
            int n = NonQuery(sql, false);
            rowCount = n;
            result.Affected = Math.Max(result.Affected, 0) + n;
            return n;
        }

        object Scalar(string sql)
        {
            try { using (var c = Cmd(sql)) return c.ExecuteScalar(); }
            catch (SqliteException e) { throw Failed(e, sql); }
        }

        DataTable Query(string sql)
        {
            var table = new DataTable();
            try
            {
                if (s.ViewBits == null)
                    using (var c = Cmd("SELECT view, col FROM __tsql_viewbits"))
                    using (var r = c.ExecuteReader()) { s.ViewBits = new List<string[]>(); while (r.Read()) s.ViewBits.Add(new[] { r.GetString(0), r.GetString(1) }); }
                using (var c = Cmd(sql))
                using (var r = c.ExecuteReader())
                {
                    int n = r.FieldCount, unnamed = 0;
                    var rows = new List<object[]>();
                    while (r.Read()) { var a = new object[n]; for (int i = 0; i < n; i++) a[i] = r.IsDBNull(i) ? null : r.GetValue(i); rows.Add(a); }
                    for (int i = 0; i < n; i++)
                    {
                        string name = r.GetName(i);
                        if (name == "__noname") name = "Column" + (++unnamed);
                        string u = name;
                        for (int k = 1; table.Columns.Contains(u); k++) u = name + k;
                        var types = rows.Where(a => a[i] != null).Select(a => a[i].GetType()).Distinct().ToList();
                        bool declared = !string.IsNullOrEmpty(r.GetDataTypeName(i));
                        Type t = types.Count == 0 ? (declared ? r.GetFieldType(i) : typeof(object))
                            : types.Count == 1 ? types[0] : types.All(x => x == typeof(long) || x == typeof(double)) ? typeof(double) : typeof(object);
                        if (!declared && t == typeof(double)) t = typeof(decimal);
                        // bit (t_Bool) columns, and a view's casts to bit, read as SQL Server reads them: Boolean
                        if (string.Equals(r.GetDataTypeName(i), "bit", StringComparison.OrdinalIgnoreCase) || !declared
                            && s.ViewBits.Any(v => string.Equals(v[1], name, StringComparison.OrdinalIgnoreCase) && sql.IndexOf("[" + v[0] + "]", StringComparison.OrdinalIgnoreCase) >= 0))
                            t = typeof(bool);
                        table.Columns.Add(u, t);
                    }
                    foreach (var a in rows)
                    {
                        for (int i = 0; i < n; i++)
                            a[i] = a[i] == null ? DBNull.Value : table.Columns[i].DataType == typeof(object) ? a[i] : Convert.ChangeType(a[i], table.Columns[i].DataType, Functions.Inv);
                        table.Rows.Add(a);
                    }
                }
            }
            catch (SqliteException e) { throw Failed(e, sql); }
            table.AcceptChanges();
            return table;
        }

        bool HasIdentity(string target)
        {
            string name = target.Substring(target.IndexOf('[') + 1).TrimEnd(']');
            bool b;
            if (!s.IdentityTables.TryGetValue(name, out b))
            {
                var old = binds;
                binds = new Dictionary<string, object> { { "@n", name } };
                var sql = Scalar("SELECT sql FROM sqlite_master WHERE name = @n COLLATE NOCASE UNION ALL SELECT sql FROM sqlite_temp_master WHERE name = @n COLLATE NOCASE") as string;
                binds = old;
                s.IdentityTables[name] = b = sql != null && sql.IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            return b;
        }

        // Makes the catalog tables and views that a new database holds besides its schema.
        internal static void CreateCatalog(SqliteConnection db)
        {
            using (var c = db.CreateCommand())
            {
                c.CommandText = @"
CREATE TABLE __tsql_types (name TEXT PRIMARY KEY COLLATE NOCASE, base TEXT);
CREATE TABLE __tsql_messages (num INTEGER PRIMARY KEY, severity INTEGER, text TEXT);
CREATE TABLE __tsql_viewbits (view TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE);
CREATE TABLE __tsql_triggers (tab TEXT COLLATE NOCASE, acts TEXT, body TEXT);
CREATE VIEW sysobjects AS SELECT name, rowid AS id, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS xtype, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type
    FROM sqlite_master WHERE type IN ('table', 'view');
CREATE VIEW syscolumns AS SELECT p.name AS name, m.rowid AS id, p.cid + 1 AS colid FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table';";
                c.ExecuteNonQuery();
            }
        }

        // ---------------------------------------------------------------- translation

        static string Id(Identifier i) { return "[" + i.Value.Replace("]", "]]") + "]"; }

        string Tab(SchemaObjectName n) { string p; return pseudo != null && pseudo.TryGetValue(n.BaseIdentifier.Value, out p) ? p : Id(n.BaseIdentifier); }

        string Target(TableReference t)
        {
            if (t is NamedTableReference) return Tab(((NamedTableReference)t).SchemaObject);
            var v = t as VariableTableReference;
            if (v != null)
            {
                string name;
                if (!tableVars.TryGetValue(BareName(v.Variable.Name), out name)) throw new SqlStandInException(1087, 15, 2, "Must declare the table variable \"" + v.Variable.Name + "\".");
                return "temp.[" + name + "]";
            }
            throw Unsupported(t);
        }

        static string Col(ColumnReferenceExpression c) { return Id(c.MultiPartIdentifier.Identifiers.Last()); }

        string Q(QueryExpression q)
        {
            string order = q.OrderByClause == null ? "" : " ORDER BY " + string.Join(", ", q.OrderByClause.OrderByElements.Select(o => X(o.Expression) + (o.SortOrder == SortOrder.Descending ? " DESC" : "")));
            switch (q)
            {
                case QuerySpecification qs:
                    {
                        if (qs.TopRowFilter != null && (qs.TopRowFilter.Percent || qs.TopRowFilter.WithTies)) throw Unsupported(qs.TopRowFilter);
                        if (qs.ForClause != null) throw Unsupported(qs.ForClause);
                        var els = qs.SelectElements.Select(e =>
                        {
                            if (e is SelectStarExpression)
                            {
                                var st = (SelectStarExpression)e;
                                return st.Qualifier == null ? "*" : Qualifier(st.Qualifier.Identifiers) + ".*";
                            }
                            var sc = e as SelectScalarExpression;
                            if (sc == null) throw Unsupported(e);
                            string x = X(sc.Expression);
                            if (sc.ColumnName != null) return x + " AS [" + sc.ColumnName.Value + "]";
                            return sc.Expression is ColumnReferenceExpression ? x : x + " AS [__noname]";
                        });
                        return "SELECT " + (qs.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + string.Join(", ", els) + Rest(qs) + order
                            + (qs.TopRowFilter != null ? " LIMIT " + X(qs.TopRowFilter.Expression) : "");
                    }
                case BinaryQueryExpression b:
                    {
                        string op = b.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? (b.All ? " UNION ALL " : " UNION ")
                            : b.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? " EXCEPT " : " INTERSECT ";
                        return Part(b.FirstQueryExpression) + op + Part(b.SecondQueryExpression) + order;
                    }
                case QueryParenthesisExpression p:
                    return order == "" ? Q(p.QueryExpression) : "SELECT * FROM (" + Q(p.QueryExpression) + ")" + order;
            }
            throw Unsupported(q);
        }

        string Part(QueryExpression q)
        {
            var qs = q as QuerySpecification;
            bool simple = q.OrderByClause == null && (qs == null || qs.TopRowFilter == null) && !(q is QueryParenthesisExpression);
            return simple ? Q(q) : "SELECT * FROM (" + Q(q) + ")";
        }

        string Rest(QuerySpecification qs)
        {
            return (qs.FromClause != null ? From(qs.FromClause) : "")
                + (qs.WhereClause != null ? " WHERE " + B(qs.WhereClause.SearchCondition) : "")
                + (qs.GroupByClause != null ? " GROUP BY " + string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                    g is ExpressionGroupingSpecification ? X(((ExpressionGroupingSpecification)g).Expression) : throw Unsupported(g))) : "")
                + (qs.HavingClause != null ? " HAVING " + B(qs.HavingClause.SearchCondition) : "");
        }

        string From(FromClause f) { return " FROM " + string.Join(", ", f.TableReferences.Select(T)); }

        string Alias(TableReferenceWithAlias t) { return t.Alias == null ? "" : " AS [" + t.Alias.Value + "]"; }

        string T(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference n: return Tab(n.SchemaObject) + Alias(n);
                case VariableTableReference v: return Target(v) + (v.Alias != null ? Alias(v) : " AS [" + v.Variable.Name + "]");
                case QueryDerivedTable d: return "(" + Q(d.QueryExpression) + ")" + Alias(d);
                case JoinParenthesisTableReference p: return "(" + T(p.Join) + ")";
                case QualifiedJoin q:
                    {
                        string j = q.QualifiedJoinType == QualifiedJoinType.Inner ? " INNER JOIN " : q.QualifiedJoinType == QualifiedJoinType.LeftOuter ? " LEFT JOIN "
                            : q.QualifiedJoinType == QualifiedJoinType.RightOuter ? " RIGHT JOIN " : " FULL JOIN ";
                        return T(q.FirstTableReference) + j + T(q.SecondTableReference) + " ON " + B(q.SearchCondition);
                    }
                case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                    return T(u.FirstTableReference) + " CROSS JOIN " + T(u.SecondTableReference);
            }
            throw Unsupported(t);
        }

        static string Qualifier(IList<Identifier> ids) { return Id(ids.Last()); }

        string Bind(object value)
        {
            string name = "@b" + binds.Count;
            binds[name] = value;
            return name;
        }

        const string Now = "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";

        static bool IsStr(ScalarExpression e)
        {
            switch (e)
            {
                case StringLiteral _: return true;
                case ParenthesisExpression p: return IsStr(p.Expression);
                case BinaryExpression b: return b.BinaryExpressionType == BinaryExpressionType.Add && (IsStr(b.FirstExpression) || IsStr(b.SecondExpression));
                case FunctionCall f: return new[] { "LTRIM", "RTRIM", "SUBSTRING", "REPLACE", "UPPER", "LOWER", "QUOTENAME" }.Contains(f.FunctionName.Value.ToUpperInvariant());
                case LeftFunctionCall _: case RightFunctionCall _: return true;
            }
            return false;
        }

        static bool IsNum(ScalarExpression e)
        {
            return e is IntegerLiteral || e is NumericLiteral || e is RealLiteral || e is MoneyLiteral
                || e is ParenthesisExpression && IsNum(((ParenthesisExpression)e).Expression)
                || e is UnaryExpression && IsNum(((UnaryExpression)e).Expression);
        }

        string X(ScalarExpression e)
        {
            switch (e)
            {
                case ColumnReferenceExpression c:
                    {
                        if (c.ColumnType == ColumnType.Wildcard) return c.MultiPartIdentifier == null ? "*" : Qualifier(c.MultiPartIdentifier.Identifiers) + ".*";
                        if (c.ColumnType != ColumnType.Regular) throw Unsupported(c);
                        var ids = c.MultiPartIdentifier.Identifiers;
                        return ids.Count >= 2 ? Id(ids[ids.Count - 2]) + "." + Id(ids[ids.Count - 1]) : Id(ids[0]);
                    }
                case StringLiteral sl: return "'" + sl.Value.Replace("'", "''") + "'";
                case IntegerLiteral il: return il.Value;
                case NumericLiteral nl: return nl.Value;
                case RealLiteral rl: return rl.Value;
                case MoneyLiteral ml: return ml.Value;
                case NullLiteral _: return "NULL";
                case VariableReference v: return Bind(Variable(v.Name).Value);
                case GlobalVariableExpression g:
                    switch (g.Name.ToUpperInvariant())
                    {
                        case "@@ROWCOUNT": return Bind(rowCount);
                        case "@@IDENTITY": return Bind(s.Identity);
                        case "@@ERROR": return Bind((long)lastError);
                        case "@@TRANCOUNT": return s.Tx != null ? "1" : "0";
                        case "@@SPID": return "1";
                        case "@@FETCH_STATUS": return Bind(fetchStatus);
                    }
                    throw Unsupported(g);
                case ParenthesisExpression p: return "(" + X(p.Expression) + ")";
                case UnaryExpression u:
                    return (u.UnaryExpressionType == UnaryExpressionType.Negative ? "-" : u.UnaryExpressionType == UnaryExpressionType.Positive ? "+" : "~") + X(u.Expression);
                case BinaryExpression b:
                    {
                        string l = X(b.FirstExpression), r = X(b.SecondExpression);
                        switch (b.BinaryExpressionType)
                        {
                            case BinaryExpressionType.Add:
                                if (IsStr(b.FirstExpression) || IsStr(b.SecondExpression)) return "(" + l + " || " + r + ")";
                                return IsNum(b.FirstExpression) && IsNum(b.SecondExpression) ? "(" + l + " + " + r + ")" : "tsql_add(" + l + ", " + r + ")";
                            case BinaryExpressionType.Subtract: return "(" + l + " - " + r + ")";
                            case BinaryExpressionType.Multiply: return "(" + l + " * " + r + ")";
                            case BinaryExpressionType.Divide: return "(" + l + " / " + r + ")";
                            case BinaryExpressionType.Modulo: return "(" + l + " % " + r + ")";
                            case BinaryExpressionType.BitwiseAnd: return "(" + l + " & " + r + ")";
                            case BinaryExpressionType.BitwiseOr: return "(" + l + " | " + r + ")";
                            case BinaryExpressionType.BitwiseXor: return "((" + l + " | " + r + ") - (" + l + " & " + r + "))";
                        }
                        throw Unsupported(b);
                    }
                case FunctionCall f: return Func(f);
                case LeftFunctionCall lf: return "substr(" + X(lf.Parameters[0]) + ", 1, " + X(lf.Parameters[1]) + ")";
                case RightFunctionCall rf:
                    {
                        string a = X(rf.Parameters[0]);
                        return "substr(" + a + ", max(length(" + a + ") - (" + X(rf.Parameters[1]) + ") + 1, 1))";
                    }
                case CastCall cc: return Cast(X(cc.Parameter), TypeOf(cc.DataType, 30), null, cc);
                case ConvertCall cv: return Cast(X(cv.Parameter), TypeOf(cv.DataType, 30), cv.Style, cv);
                case CoalesceExpression co: return "coalesce(" + string.Join(", ", co.Expressions.Select(X)) + (co.Expressions.Count == 1 ? ", NULL" : "") + ")";
                case NullIfExpression ni: return "nullif(" + X(ni.FirstExpression) + ", " + X(ni.SecondExpression) + ")";
                case IIfCall ii: return "(CASE WHEN " + B(ii.Predicate) + " THEN " + X(ii.ThenExpression) + " ELSE " + X(ii.ElseExpression) + " END)";
                case SearchedCaseExpression sc:
                    return "(CASE" + string.Concat(sc.WhenClauses.Select(w => " WHEN " + B(w.WhenExpression) + " THEN " + X(w.ThenExpression)))
                        + (sc.ElseExpression != null ? " ELSE " + X(sc.ElseExpression) : "") + " END)";
                case SimpleCaseExpression ce:
                    return "(CASE " + X(ce.InputExpression) + string.Concat(ce.WhenClauses.Select(w => " WHEN " + X(w.WhenExpression) + " THEN " + X(w.ThenExpression)))
                        + (ce.ElseExpression != null ? " ELSE " + X(ce.ElseExpression) : "") + " END)";
                case ScalarSubquery sq: return "(" + Q(sq.QueryExpression) + ")";
                case ParameterlessCall pc:
                    return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? Now : "'dbo'";
            }
            throw Unsupported(e);
        }

        static string DatePart(ScalarExpression e)
        {
            string p = e is ColumnReferenceExpression ? ((ColumnReferenceExpression)e).MultiPartIdentifier.Identifiers.Last().Value : Text(e).Trim('\'');
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
            }
            return p;
        }

        static string Part(string fmt, string d) { return "CAST(strftime('" + fmt + "', " + d + ") AS INTEGER)"; }

        string Func(FunctionCall f)
        {
            if (f.CallTarget is MultiPartIdentifierCallTarget && f.FunctionName.Value.Equals("FN_BDNCode_PY", StringComparison.OrdinalIgnoreCase))
                return "tsql_fn_bdncode_py(" + X(f.Parameters[0]) + ")";
            if (f.CallTarget is MultiPartIdentifierCallTarget && f.FunctionName.Value.Equals("FN_DateFormat", StringComparison.OrdinalIgnoreCase))
                return "tsql_fn_dateformat(" + X(f.Parameters[0]) + ", " + X(f.Parameters[1]) + ")";
            if (f.CallTarget is MultiPartIdentifierCallTarget && f.FunctionName.Value.Equals("FN_BDReportTemplate_SetName", StringComparison.OrdinalIgnoreCase))
                return "tsql_fn_bdreporttemplate_setname(" + X(f.Parameters[0]) + ", " + X(f.Parameters[1]) + ", " + X(f.Parameters[2]) + ")";
            if (f.CallTarget is MultiPartIdentifierCallTarget && f.FunctionName.Value.StartsWith("FN_MM_ItemCompany_Get", StringComparison.OrdinalIgnoreCase))
                return ItemCompanyQty(f);
            if (f.CallTarget != null || f.OverClause != null || f.WithinGroupClause != null) throw Unsupported(f);
            string n = f.FunctionName.Value.ToUpperInvariant();
            var p = f.Parameters;
            Func<int, string> a = i => X(p[i]);
            switch (n)
            {
                case "ISNULL": return "ifnull(" + a(0) + ", " + a(1) + ")";
                case "GETDATE": case "SYSDATETIME": return Now;
                case "GETUTCDATE": return "strftime('%Y-%m-%d %H:%M:%f', 'now')";
                case "SCOPE_IDENTITY": return Bind(scopeIdentity);
                case "CHARINDEX":
                    if (p.Count == 2) return "instr(" + a(1) + ", " + a(0) + ")";
                    {
                        string sub = "instr(substr(" + a(1) + ", " + a(2) + "), " + a(0) + ")";
                        return "(CASE WHEN " + sub + " > 0 THEN " + sub + " + " + a(2) + " - 1 ELSE 0 END)";
                    }
                case "LEN": return "length(rtrim(" + a(0) + "))";
                case "DATALENGTH": return "length(CAST(" + a(0) + " AS BLOB))";
                case "SUBSTRING": return "substr(" + a(0) + ", " + a(1) + ", " + a(2) + ")";
                case "LTRIM": case "RTRIM": case "UPPER": case "LOWER": case "REPLACE": case "ABS": case "SIGN": case "MIN": case "MAX":
                    return n.ToLowerInvariant() + "(" + string.Join(", ", p.Select(X)) + ")";
                case "COUNT": case "SUM": case "AVG": case "COUNT_BIG":
                    return (n == "COUNT_BIG" ? "count" : n.ToLowerInvariant()) + "(" + (f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + string.Join(", ", p.Select(X)) + ")";
                case "ROUND":
                    if (p.Count == 3) return "(CASE WHEN " + a(2) + " <> 0 THEN CAST(" + a(0) + " * tsql_power(10, " + a(1) + ") AS INTEGER) / tsql_power(10, " + a(1) + ") ELSE round(" + a(0) + ", " + a(1) + ") END)";
                    return "round(" + a(0) + ", " + a(1) + ")";
                case "CEILING": return "(CAST(" + a(0) + " AS INTEGER) + (" + a(0) + " > CAST(" + a(0) + " AS INTEGER)))";
                case "FLOOR": return "(CAST(" + a(0) + " AS INTEGER) - (" + a(0) + " < CAST(" + a(0) + " AS INTEGER)))";
                case "STR":
                    {
                        string len = p.Count > 1 ? Text(p[1]) : "10", dec = p.Count > 2 ? Text(p[2]) : "0";
                        if (!Regex.IsMatch(len + dec, @"^\d+$")) throw Unsupported(f);
                        return "printf('%" + len + "." + dec + "f', " + a(0) + ")";
                    }
                case "POWER": return "tsql_power(" + a(0) + ", " + a(1) + ")";
                case "PATINDEX": return "tsql_patindex(" + a(0) + ", " + a(1) + ")";
                case "ISNUMERIC": return "tsql_isnumeric(" + a(0) + ")";
                case "YEAR": return Part("%Y", a(0));
                case "MONTH": return Part("%m", a(0));
                case "DAY": return Part("%d", a(0));
                case "RAND": return "(random() / 18446744073709551616.0 + 0.5)"; // a seed given is not kept
                case "NEWID":
                    return "lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))";
                case "QUOTENAME": return "('[' || replace(" + a(0) + ", ']', ']]') || ']')";
                case "REPLICATE": return "replace(substr(quote(zeroblob((" + a(1) + " + 1) / 2)), 3, " + a(1) + "), '0', " + a(0) + ")";
                case "SPACE": return "substr(replace(quote(zeroblob((" + a(0) + " + 1) / 2)), '0', ' '), 3, " + a(0) + ")";
                case "OBJECT_ID":
                    return "(CASE WHEN tsql_objname(" + a(0) + ") LIKE '#%' THEN (SELECT -rowid FROM sqlite_temp_master WHERE name = tsql_objname(" + a(0)
                        + ")) ELSE (SELECT id FROM sysobjects WHERE name = tsql_objname(" + a(0) + ")) END)";
                case "IDENT_CURRENT": return "(SELECT seq FROM sqlite_sequence WHERE name = tsql_objname(" + a(0) + "))";
                case "USER_NAME": case "SUSER_SNAME": case "SUSER_NAME": return "'dbo'";
                case "DATEADD":
                    {
                        string unit, amount = a(1);
                        switch (DatePart(p[0]))
                        {
                            case "year": unit = "years"; break;
                            case "quarter": unit = "months"; amount = "(" + amount + ") * 3"; break;
                            case "month": unit = "months"; break;
                            case "day": case "dayofyear": case "weekday": unit = "days"; break;
                            case "week": unit = "days"; amount = "(" + amount + ") * 7"; break;
                            case "hour": unit = "hours"; break;
                            case "minute": unit = "minutes"; break;
                            case "second": unit = "seconds"; break;
                            case "millisecond": unit = "seconds"; amount = "(" + amount + ") / 1000.0"; break;
                            default: throw Unsupported(f);
                        }
                        return "strftime('%Y-%m-%d %H:%M:%f', tsql_datetime(" + a(2) + "), (CAST(" + amount + " AS " + (unit == "seconds" ? "REAL" : "INTEGER") + ")) || ' " + unit + "')";
                    }
                case "DATEDIFF":
                    {
                        string x = "tsql_datetime(" + a(1) + ")", y = "tsql_datetime(" + a(2) + ")";
                        Func<string, int, string> span = (fmt, mul) => "CAST(round((julianday(strftime('" + fmt + "', " + y + ")) - julianday(strftime('" + fmt + "', " + x + "))) * " + mul + ") AS INTEGER)";
                        switch (DatePart(p[0]))
                        {
                            case "year": return "(" + Part("%Y", y) + " - " + Part("%Y", x) + ")";
                            case "month": return "((" + Part("%Y", y) + " - " + Part("%Y", x) + ") * 12 + " + Part("%m", y) + " - " + Part("%m", x) + ")";
                            case "day": case "dayofyear": return span("%Y-%m-%d", 1);
                            case "hour": return span("%Y-%m-%d %H:00:00", 24);
                            case "minute": return span("%Y-%m-%d %H:%M:00", 1440);
                            case "second": return span("%Y-%m-%d %H:%M:%S", 86400);
                        }
                        throw Unsupported(f);
                    }
                case "DATEPART":
                    {
                        string d = "tsql_datetime(" + a(1) + ")";
                        switch (DatePart(p[0]))
                        {
                            case "year": return Part("%Y", d);
                            case "month": return Part("%m", d);
                            case "day": return Part("%d", d);
                            case "dayofyear": return Part("%j", d);
                            case "weekday": return "(" + Part("%w", d) + " + 1)";
                            case "hour": return Part("%H", d);
                            case "minute": return Part("%M", d);
                            case "second": return Part("%S", d);
                            case "millisecond": return "(CAST(round(strftime('%f', " + d + ") * 1000) AS INTEGER) % 1000)";
                            case "quarter": return "((" + Part("%m", d) + " + 2) / 3)";
                        }
                        throw Unsupported(f);
                    }
            }
            throw Unsupported(f);
        }

        // dbo.FN_MM_ItemCompany_GetQty / _GetSndQty(item, attribute 1..6, 0), the database's functions of an item's
        // preset (dbo.MMItemCompany): IM's safe-stock generation reads them as the item's safety stock (SaftyStorage_t)
        // and its second-unit one, of the preset of the item and the six attributes (unset as 0 or ''), as its own
        // join on MMItemCompany matches them. Its callers give the last argument only as 0: another value is not known.
        string ItemCompanyQty(FunctionCall f)
        {
            string name = f.FunctionName.Value.ToUpperInvariant();
            if (f.Parameters.Count != 8 || Text(f.Parameters[7]).Trim() != "0" || name != "FN_MM_ITEMCOMPANY_GETQTY" && name != "FN_MM_ITEMCOMPANY_GETSNDQTY")
                throw Unsupported(f);
            // the preset's columns under names of their own, so the item and attributes given stay the caller's
            string sql = "(SELECT q_v FROM (SELECT " + (name.EndsWith("SNDQTY") ? "SndSaftyStorage" : "SaftyStorage") + " AS q_v, ItemNCodeID AS q_i";
            for (int i = 1; i <= 6; i++) sql += ", ItemAttrib" + i + " AS q_" + i;
            sql += " FROM [MMItemCompany]) WHERE q_i = " + X(f.Parameters[0]);
            for (int i = 1; i <= 6; i++) sql += " AND ifnull(q_" + i + ", " + (i <= 3 ? "0" : "''") + ") = ifnull(" + X(f.Parameters[i]) + ", " + (i <= 3 ? "0" : "''") + ")";
            return sql + " LIMIT 1)";
        }

        string Cast(string x, TypeInfo t, ScalarExpression style, TSqlFragment f)
        {
            switch (t.Kind)
            {
                case Kind.Int: return "CAST(" + x + " AS INTEGER)";
                case Kind.Bit: return "(CASE WHEN " + x + " IS NULL THEN NULL WHEN CAST(" + x + " AS REAL) <> 0 THEN 1 ELSE 0 END)";
                case Kind.Real: return t.Scale >= 0 ? "round(CAST(" + x + " AS REAL), " + t.Scale + ")" : "CAST(" + x + " AS REAL)";
                case Kind.Date: return "tsql_datetime(" + x + ")";
                case Kind.Blob: return "CAST(" + x + " AS BLOB)";
                case Kind.Text:
                    {
                        string r;
                        int st = style == null ? 0 : int.Parse(Text(style));
                        string fmt = st == 120 || st == 20 ? "%Y-%m-%d %H:%M:%S" : st == 121 || st == 21 ? "%Y-%m-%d %H:%M:%f" : st == 23 ? "%Y-%m-%d"
                            : st == 112 ? "%Y%m%d" : st == 111 ? "%Y/%m/%d" : st == 102 ? "%Y.%m.%d" : st == 108 || st == 8 ? "%H:%M:%S"
                            : st == 101 ? "%m/%d/%Y" : st == 103 ? "%d/%m/%Y" : null;
                        if (fmt != null) r = "strftime('" + fmt + "', tsql_datetime(" + x + "))";
                        else if (st == 0) r = "CAST(" + x + " AS TEXT)";
                        else throw Unsupported(f);
                        return t.Len > 0 ? "substr(" + r + ", 1, " + t.Len + ")" : r;
                    }
            }
            throw Unsupported(f);
        }

        string B(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                    {
                        string op;
                        switch (c.ComparisonType)
                        {
                            case BooleanComparisonType.Equals: op = " = "; break;
                            case BooleanComparisonType.GreaterThan: op = " > "; break;
                            case BooleanComparisonType.LessThan: op = " < "; break;
                            case BooleanComparisonType.GreaterThanOrEqualTo: case BooleanComparisonType.NotLessThan: op = " >= "; break;
                            case BooleanComparisonType.LessThanOrEqualTo: case BooleanComparisonType.NotGreaterThan: op = " <= "; break;
                            case BooleanComparisonType.NotEqualToBrackets: case BooleanComparisonType.NotEqualToExclamation: op = " <> "; break;
                            default: throw Unsupported(c);
                        }
                        return DateSide(c.FirstExpression, c.SecondExpression) + op + DateSide(c.SecondExpression, c.FirstExpression);
                    }
                case BooleanBinaryExpression bb:
                    return "(" + B(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + B(bb.SecondExpression) + ")";
                case BooleanNotExpression n: return "NOT (" + B(n.Expression) + ")";
                case BooleanParenthesisExpression p: return "(" + B(p.Expression) + ")";
                case BooleanIsNullExpression i: return X(i.Expression) + (i.IsNot ? " IS NOT NULL" : " IS NULL");
                case InPredicate ip:
                    return X(ip.Expression) + (ip.NotDefined ? " NOT IN (" : " IN (") + (ip.Subquery != null ? Q(ip.Subquery.QueryExpression) : string.Join(", ", ip.Values.Select(X))) + ")";
                case LikePredicate l:
                    return X(l.FirstExpression) + (l.NotDefined ? " NOT LIKE " : " LIKE ") + X(l.SecondExpression) + (l.EscapeExpression != null ? " ESCAPE " + X(l.EscapeExpression) : "");
                case ExistsPredicate ex: return "EXISTS (" + Q(ex.Subquery.QueryExpression) + ")";
                case BooleanTernaryExpression t:
                    return DateSide(t.FirstExpression, IsDateLiteral(t.SecondExpression) ? t.SecondExpression : t.ThirdExpression) + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                        + DateSide(t.SecondExpression, t.FirstExpression) + " AND " + DateSide(t.ThirdExpression, t.FirstExpression);
            }
            throw Unsupported(b);
        }

        // a string literal reading as a date (with - or /), compared with a datetime: SQL Server converts the literal; both sides
        // are read as datetimes in the stored form where the compared value is one (tsql_datelit)
        string DateSide(ScalarExpression e, ScalarExpression other)
        {
            if (!IsDateLiteral(e) && !IsDateLiteral(other)) return X(e);
            return "tsql_datelit(" + X(IsDateLiteral(e) ? other : e) + ", " + X(e) + ")";
        }

        static bool IsDateLiteral(ScalarExpression e)
        {
            var sl = e as StringLiteral;
            try { return sl != null && sl.Value.IndexOfAny(new[] { '-', '/' }) > 0 && Functions.ToDate(sl.Value) != null; } catch (FormatException) { return false; }
        }
    }
}
