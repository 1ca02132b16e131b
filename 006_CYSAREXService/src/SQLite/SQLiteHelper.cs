// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace CYSAREX.Service.SQLite
{
    public enum ColType
    {
        Integer,
        Text,
    }
    public class SQLiteColumnList : global::System.Collections.Generic.List<global::CYSAREX.Service.SQLite.SQLiteColumn>
    {
    }
    /// <summary>What SQLite.DBAccessor offers: rows in, out, changed and removed, and tables made, on one
    /// database file; written from its implementer.</summary>
    public interface IDBAccessor
    {
        int InsertToTable(string table, Dictionary<string, object> conditions);
        int InsertToTable(string table, string field, object value);
        int DeleteFromTable(string table, Dictionary<string, object> conditions);
        int DeleteFromTable(string table, string field, object value);
        int UpdateToTable(string table, Dictionary<string, object> conditions, Dictionary<string, object> datas);
        int UpdateToTable(string table, string srcField, object srcValue, string dstField, object dstValue);
        int ReadFromTable(string table, string field, string value, ref global::System.Data.DataRowCollection datas);
        int ReadFromTable(string table, Dictionary<string, object> conditions, ref global::System.Data.DataRowCollection datas);
        int CreateTable(string table, List<string> fields);
    }
    /// <summary>Builds and runs the statements DBAccessor and TransactionAccessor ask for on the command it is given
    /// (its connection open); table and column names come from the code, every value goes in as a parameter.</summary>
    public class SQLiteHelper
    {
        private readonly SQLiteCommand _cmd;
        private SQLiteTransaction _tran;

        public SQLiteHelper(SQLiteCommand command)
        {
            _cmd = command;
        }

        public void BeginTransaction()
        {
            _tran = _cmd.Connection.BeginTransaction();
            _cmd.Transaction = _tran;
        }

        public void Commit()
        {
            _tran?.Commit();
            _tran = null;
            _cmd.Transaction = null;
        }

        public object ExecuteScalar(string sql)
        {
            _cmd.CommandText = sql;
            _cmd.Parameters.Clear();
            return _cmd.ExecuteScalar();
        }

        public int Insert(string table, Dictionary<string, object> data)
        {
            _cmd.Parameters.Clear();
            var names = data.Keys.ToList();
            _cmd.CommandText = "INSERT INTO `" + table + "` (" + string.Join(",", names.Select(n => "`" + n + "`"))
                + ") VALUES (" + string.Join(",", names.Select((n, i) => "@v" + i)) + ")";
            for (int i = 0; i < names.Count; i++) _cmd.Parameters.AddWithValue("@v" + i, data[names[i]]);
            return _cmd.ExecuteNonQuery();
        }

        public int Delete(string table, Dictionary<string, object> conditions)
        {
            _cmd.Parameters.Clear();
            _cmd.CommandText = "DELETE FROM `" + table + "`" + Where(conditions);
            return _cmd.ExecuteNonQuery();
        }

        public int Update(string table, Dictionary<string, object> data, Dictionary<string, object> conditions)
        {
            _cmd.Parameters.Clear();
            var names = data.Keys.ToList();
            string set = string.Join(",", names.Select((n, i) => "`" + n + "`=@s" + i));
            for (int i = 0; i < names.Count; i++) _cmd.Parameters.AddWithValue("@s" + i, data[names[i]]);
            _cmd.CommandText = "UPDATE `" + table + "` SET " + set + Where(conditions);
            return _cmd.ExecuteNonQuery();
        }

        public void CreateTable(SQLiteTable table)
        {
            var cols = table.Columns.Select(c =>
            {
                string def = "`" + c.ColumnName + "` " + (c.ColDataType == ColType.Integer ? "INTEGER" : "TEXT");
                if (c.PrimaryKey) def += " PRIMARY KEY";
                if (c.AutoIncrement) def += " AUTOINCREMENT";
                if (c.NotNull) def += " NOT NULL";
                return def;
            });
            _cmd.Parameters.Clear();
            _cmd.CommandText = "CREATE TABLE IF NOT EXISTS `" + table.TableName + "` (" + string.Join(",", cols) + ")";
            _cmd.ExecuteNonQuery();
        }

        private string Where(Dictionary<string, object> conditions)
        {
            if (conditions == null || conditions.Count == 0) return "";
            var names = conditions.Keys.ToList();
            for (int i = 0; i < names.Count; i++) _cmd.Parameters.AddWithValue("@w" + i, conditions[names[i]]);
            return " WHERE " + string.Join(" AND ", names.Select((n, i) => "`" + n + "`=@w" + i));
        }
    }
}
