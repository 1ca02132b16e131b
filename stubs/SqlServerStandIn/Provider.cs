// A stand-in for SQL Server's ADO.NET provider: factory, connection, command, parameters, transaction,
// data adapter and reader. The T-SQL that a command carries is run by Engine on an embedded SQLite
// database (Mono.Data.Sqlite). Connection string: "Data Source=<folder>;Initial Catalog=<db>" and
// optionally "Schema=<file>"; the database is the file <folder>/<db>.sqlite, made from the schema file
// (default: database/schema.sql beside this assembly) on its first open.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class SqlStandInFactory : DbProviderFactory
    {
        public static readonly SqlStandInFactory Instance = new SqlStandInFactory();
        public override DbConnection CreateConnection() { return new SqlStandInConnection(); }
        public override DbCommand CreateCommand() { return new SqlStandInCommand(); }
        public override DbParameter CreateParameter() { return new SqlStandInParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqlStandInDataAdapter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new DbConnectionStringBuilder(); }
    }

    /// <summary>An error raised by the batch (RAISERROR) or by a statement the stand-in ran or refused.</summary>
    public class SqlStandInException : DbException
    {
        public int Number { get; private set; }
        public int Class { get; private set; }
        public int State { get; private set; }
        public SqlStandInException(int number, int severity, int state, string message, Exception inner = null)
            : base(message, inner) { Number = number; Class = severity; State = state; }
    }

    public sealed class SqlStandInConnection : DbConnection
    {
        static readonly object CreateLock = new object();
        string connectionString = "";
        internal SqliteConnection Db;
        internal SqlStandInTransaction Tx;
        internal Session Session;

        public SqlStandInConnection() { }
        public SqlStandInConnection(string cs) { connectionString = cs; }

        public override string ConnectionString { get { return connectionString; } set { connectionString = value ?? ""; } }
        public override string Database { get { return Part("Initial Catalog", "Database") ?? ""; } }
        public override string DataSource { get { return Part("Data Source", "Server") ?? ""; } }
        public override string ServerVersion { get { return "11.00.0000"; } }
        public override ConnectionState State { get { return Db == null ? ConnectionState.Closed : ConnectionState.Open; } }

        string Part(params string[] keys)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            foreach (var k in keys) { object v; if (b.TryGetValue(k, out v)) return Convert.ToString(v); }
            return null;
        }

        public override void Open()
        {
            if (Db != null) return;
            string folder = DataSource, db = Database;
            if (folder == "" || db == "") throw new ArgumentException("The stand-in needs Data Source=<folder>;Initial Catalog=<db>");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, db + ".sqlite");
            lock (CreateLock)
            {
                if (!File.Exists(file))
                {
                    string schema = Part("Schema") ?? Path.Combine(Path.GetDirectoryName(typeof(SqlStandInConnection).Assembly.Location), "database", "schema.sql");
                    string tmp = file + ".new";
                    File.Delete(tmp);
                    using (var c = OpenFile(tmp))
                    {
                        var s = new Session(c);
                        Engine.CreateCatalog(c);
                        using (var t = c.BeginTransaction()) { s.Tx = t; new Engine(s).Run(File.ReadAllText(schema), null); t.Commit(); }
                    }
                    File.Move(tmp, file);
                }
            }
            Db = OpenFile(file);
            Session = new Session(Db);
        }

        static SqliteConnection OpenFile(string file)
        {
            Functions.Register();
            var c = new SqliteConnection("Data Source=" + file + ";Version=3");
            c.Open();
            using (var cmd = c.CreateCommand()) { cmd.CommandText = "PRAGMA busy_timeout=30000"; cmd.ExecuteNonQuery(); }
            return c;
        }

        public override void Close()
        {
            if (Tx != null) Tx.Rollback();
            if (Db != null) { Db.Dispose(); Db = null; Session = null; }
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (Db == null) throw new InvalidOperationException("The connection is not open.");
            if (Tx != null) throw new InvalidOperationException("The connection already has a transaction.");
            Tx = new SqlStandInTransaction(this, isolationLevel, Db.BeginTransaction());
            Session.Tx = Tx.Inner;
            return Tx;
        }

        public override void ChangeDatabase(string databaseName) { Close(); connectionString += ";Initial Catalog=" + databaseName; Open(); }
        protected override DbCommand CreateDbCommand() { return new SqlStandInCommand { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
    }

    public sealed class SqlStandInTransaction : DbTransaction
    {
        readonly SqlStandInConnection conn;
        readonly IsolationLevel level;
        internal SqliteTransaction Inner;
        internal SqlStandInTransaction(SqlStandInConnection c, IsolationLevel l, SqliteTransaction t) { conn = c; level = l; Inner = t; }
        protected override DbConnection DbConnection { get { return Inner == null ? null : conn; } }
        public override IsolationLevel IsolationLevel { get { return level; } }
        public override void Commit() { Done().Commit(); }
        public override void Rollback() { Done().Rollback(); }
        SqliteTransaction Done()
        {
            if (Inner == null) throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            var t = Inner; Inner = null; conn.Tx = null; if (conn.Session != null) conn.Session.Tx = null;
            return t;
        }
        protected override void Dispose(bool disposing) { if (disposing && Inner != null) Rollback(); base.Dispose(disposing); }
    }

    public sealed class SqlStandInCommand : DbCommand
    {
        readonly SqlStandInParameterCollection parameters = new SqlStandInParameterCollection();
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlStandInParameter(); }

        Engine.Result Run()
        {
            var c = DbConnection as SqlStandInConnection;
            if (c == null || c.Db == null) throw new InvalidOperationException("The command needs an open SqlStandInConnection.");
            if (CommandType != CommandType.Text) throw new NotSupportedException("The stand-in runs CommandType.Text only, not " + CommandType);
            if (DbTransaction != null && DbTransaction != c.Tx) throw new InvalidOperationException("The command's transaction is not the connection's.");
            return new Engine(c.Session).Run(CommandText ?? "", parameters.Items);
        }

        public override int ExecuteNonQuery() { return Run().Affected; }
        public override object ExecuteScalar()
        {
            var r = Run();
            return r.Tables.Count > 0 && r.Tables[0].Rows.Count > 0 && r.Tables[0].Columns.Count > 0 ? r.Tables[0].Rows[0][0] : null;
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var r = Run();
            return new SqlStandInDataReader(r.Tables, r.Affected);
        }
    }

    public sealed class SqlStandInParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; } = true;
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class SqlStandInParameterCollection : DbParameterCollection
    {
        internal readonly List<SqlStandInParameter> Items = new List<SqlStandInParameter>();
        public override int Count { get { return Items.Count; } }
        public override object SyncRoot { get { return Items; } }
        public override int Add(object value) { Items.Add((SqlStandInParameter)value); return Items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() { Items.Clear(); }
        public override bool Contains(object value) { return Items.Contains(value as SqlStandInParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
        public override int IndexOf(object value) { return Items.IndexOf(value as SqlStandInParameter); }
        public override int IndexOf(string name)
        {
            string n = Engine.BareName(name);
            return Items.FindIndex(p => string.Equals(Engine.BareName(p.ParameterName), n, StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { Items.Insert(index, (SqlStandInParameter)value); }
        public override void Remove(object value) { Items.Remove(value as SqlStandInParameter); }
        public override void RemoveAt(int index) { Items.RemoveAt(index); }
        public override void RemoveAt(string name) { Items.RemoveAt(IndexOf(name)); }
        protected override DbParameter GetParameter(int index) { return Items[index]; }
        protected override DbParameter GetParameter(string name) { int i = IndexOf(name); return i < 0 ? null : Items[i]; }
        protected override void SetParameter(int index, DbParameter value) { Items[index] = (SqlStandInParameter)value; }
        protected override void SetParameter(string name, DbParameter value) { Items[IndexOf(name)] = (SqlStandInParameter)value; }
    }

    public sealed class SqlStandInDataAdapter : DbDataAdapter
    {
        public SqlStandInDataAdapter() { }
        public SqlStandInDataAdapter(DbCommand select) { SelectCommand = select; }
    }

    /// <summary>Reads the result sets that a batch produced (they are read in full before it returns).</summary>
    public sealed class SqlStandInDataReader : DbDataReader
    {
        readonly List<DataTable> tables;
        readonly int affected;
        int index;
        DataTableReader cur;

        internal SqlStandInDataReader(List<DataTable> tables, int affected)
        {
            this.tables = tables; this.affected = affected;
            cur = tables.Count > 0 ? tables[0].CreateDataReader() : null;
        }
        DataTableReader C { get { if (cur == null) throw new InvalidOperationException("No result set."); return cur; } }
        public override bool NextResult()
        {
            if (index + 1 >= tables.Count) { cur = null; index = tables.Count; return false; }
            cur = tables[++index].CreateDataReader(); return true;
        }
        public override bool Read() { return cur != null && cur.Read(); }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return cur == null ? 0 : cur.FieldCount; } }
        public override bool HasRows { get { return cur != null && cur.HasRows; } }
        public override bool IsClosed { get { return index >= tables.Count; } }
        public override int RecordsAffected { get { return affected; } }
        public override object this[int ordinal] { get { return C[ordinal]; } }
        public override object this[string name] { get { return C[name]; } }
        public override bool GetBoolean(int i) { return C.GetBoolean(i); }
        public override byte GetByte(int i) { return C.GetByte(i); }
        public override long GetBytes(int i, long o, byte[] b, int bo, int l) { return C.GetBytes(i, o, b, bo, l); }
        public override char GetChar(int i) { return C.GetChar(i); }
        public override long GetChars(int i, long o, char[] b, int bo, int l) { return C.GetChars(i, o, b, bo, l); }
        public override string GetDataTypeName(int i) { return C.GetDataTypeName(i); }
        public override DateTime GetDateTime(int i) { return C.GetDateTime(i); }
        public override decimal GetDecimal(int i) { return C.GetDecimal(i); }
        public override double GetDouble(int i) { return C.GetDouble(i); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override Type GetFieldType(int i) { return C.GetFieldType(i); }
        public override float GetFloat(int i) { return C.GetFloat(i); }
        public override Guid GetGuid(int i) { return C.GetGuid(i); }
        public override short GetInt16(int i) { return C.GetInt16(i); }
        public override int GetInt32(int i) { return C.GetInt32(i); }
        public override long GetInt64(int i) { return C.GetInt64(i); }
        public override string GetName(int i) { return C.GetName(i); }
        public override int GetOrdinal(string name) { return C.GetOrdinal(name); }
        public override string GetString(int i) { return C.GetString(i); }
        public override object GetValue(int i) { return C.GetValue(i); }
        public override int GetValues(object[] values) { return C.GetValues(values); }
        public override bool IsDBNull(int i) { return C.IsDBNull(i); }
        public override DataTable GetSchemaTable() { return C.GetSchemaTable(); }
        public override void Close() { cur = null; index = tables.Count; }
    }
}
