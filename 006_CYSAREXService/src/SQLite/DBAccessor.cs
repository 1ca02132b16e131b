/*
 * Gives per-call access to a SQLite database file. Each operation checks that the file exists and
 * checks its inputs, then opens a fresh connection, runs one statement, and disposes the command
 * and connection before returning. Results come back as status codes, not exceptions: 0 for
 * success, -1 when the file is missing, -2 for an empty table name, -3 for empty required data,
 * and -4 when anything throws while opening or executing. Insert, delete and table creation go
 * through SQLiteHelper, while update and read build their own SQL text with named parameters for
 * values. No connection is kept between calls, so calls never share a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.SQLite
{
    public class DBAccessor : IDBAccessor
    {
        /// <summary>
        /// Re-read on every call, both in the existence check and in the connection string, so
        /// assigning a new path redirects all later operations.
        /// </summary>
        public string DB_PATH;

        public DBAccessor(string dbPath)
        {

            this.DB_PATH = dbPath;
        }

        /// <summary>
        /// True only when DB_PATH is non-empty and names an existing file; every operation returns
        /// -1 otherwise, so nothing here ever opens a path that does not yet exist.
        /// </summary>
        private bool IsDBPathExist()
        {
            if (string.IsNullOrEmpty(DB_PATH) || !System.IO.File.Exists(DB_PATH))
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes the non-empty dictionary to SQLiteHelper.Insert over a fresh connection; any
        /// exception from the helper, or from opening, becomes -4 instead of propagating.
        /// </summary>
        public int InsertToTable(string table, Dictionary<string, object> conditions)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -2;
            }

            if (conditions == null || conditions.Count <= 0)
            {
                return -3;
            }



            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            try
            {
                // Each call gets its own connection, which is released after the catch, so a
                // failed statement never leaves it open.
                connection = new SQLiteConnection("Data Source = " + DB_PATH);
                command = new SQLiteCommand();
                connection.Open();
                command.Connection = connection;
                SQLiteHelper helper = new SQLiteHelper(command);
                helper.Insert(table, conditions);
            }
            catch (Exception)
            {
                result = -4;
            }

            // Cleanup sits after the try/catch so it runs on both success and failure; the null
            // checks cover a throw before either object was created.
            if (command != null)
            {
                command.Dispose();
            }

            if (connection != null)
            {
                connection.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Wraps one field/value pair as a dictionary; a null field makes Dictionary.Add throw
        /// ArgumentNullException here, outside any catch, so that case escapes as an exception
        /// instead of a code.
        /// </summary>
        public int InsertToTable(string table, string field, object value)
        {
            var conditions = new Dictionary<string, object>();
            conditions.Add(field, value);
            return InsertToTable(table, conditions);
        }

        /// <summary>
        /// Null or empty conditions return -3 before the helper is reached, so SQLiteHelper.Delete
        /// is never called without conditions.
        /// </summary>
        public int DeleteFromTable(string table, Dictionary<string, object> conditions)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -2;
            }

            if (conditions == null || conditions.Count <= 0)
            {
                return -3;
            }

            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            try
            {
                connection = new SQLiteConnection("Data Source = " + DB_PATH);
                command = new SQLiteCommand();
                connection.Open();
                command.Connection = connection;
                SQLiteHelper helper = new SQLiteHelper(command);
                helper.Delete(table, conditions);
            }
            catch (Exception)
            {
                result = -4;
            }

            if (command != null)
            {
                command.Dispose();
            }

            if (connection != null)
            {
                connection.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Same single-pair wrapping as the insert form, with the same exception on a null field.
        /// </summary>
        public int DeleteFromTable(string table, string field, object value)
        {
            var conditions = new Dictionary<string, object>();
            conditions.Add(field, value);
            return DeleteFromTable(table, conditions);
        }

        /// <summary>
        /// Builds the UPDATE text here: datas give the SET list, and conditions give an optional
        /// WHERE list joined by AND. All values are bound as parameters, while table and column
        /// names are inserted as text. Null or empty conditions are accepted and produce an UPDATE
        /// with no WHERE clause, which changes every row.
        /// </summary>
        public int UpdateToTable(string table, Dictionary<string, object> conditions, Dictionary<string, object> datas)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -2;
            }

            if (datas == null || datas.Count <= 0)
            {
                return -3;
            }

            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            try
            {
                connection = new SQLiteConnection("Data Source = " + DB_PATH);
                command = new SQLiteCommand();
                connection.Open();
                command.Connection = connection;

                var builder = new StringBuilder();
                int index = 0;
                // The builder is empty only for the first pair, so that pair writes the UPDATE
                // prefix and later pairs add a comma. Example: {a:1, b:2} on table t gives "UPDATE
                // t SET a = @data0,b = @data1" with @data0 = 1 and @data1 = 2.
                foreach (var data in datas)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(",");
                    }
                    else
                    {
                        builder.Append("UPDATE ");
                        builder.Append(table);
                        builder.Append(" SET ");
                    }

                    builder.Append(data.Key);
                    builder.Append(" = @data");
                    builder.Append(index);
                    command.Parameters.AddWithValue("@data" + index, data.Value);
                    index++;
                }

                if (conditions != null && conditions.Count > 0)
                {
                    // endIndex marks the end of the SET list, so the first condition adds WHERE
                    // and later ones add AND. The index restarts at 0, but the @condition prefix
                    // keeps these names apart from the @data ones. Example: {id:5} appends " WHERE
                    // id = @condition0".
                    int endIndex = builder.Length;
                    index = 0;
                    foreach (var condition in conditions)
                    {
                        if (builder.Length > endIndex)
                        {
                            builder.Append(" AND ");
                        }
                        else
                        {
                            builder.Append(" WHERE ");
                        }

                        builder.Append(condition.Key);
                        builder.Append(" = @condition");
                        builder.Append(index);
                        command.Parameters.AddWithValue("@condition" + index, condition.Value);
                        index++;
                    }
                }

                builder.Append(";");

                command.CommandText = builder.ToString();
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                result = -4;
            }

            if (command != null)
            {
                command.Dispose();
            }

            if (connection != null)
            {
                connection.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Sets dstField to dstValue on rows where srcField equals srcValue. This form has no -3
        /// check: a null field name formats as empty text, SQLite rejects the resulting statement,
        /// and the caller gets -4.
        /// </summary>
        public int UpdateToTable(string table, string srcField, object srcValue, string dstField, object dstValue)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -2;
            }

            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            try
            {
                connection = new SQLiteConnection("Data Source = " + DB_PATH);
                command = new SQLiteCommand();
                connection.Open();
                command.Connection = connection;

                string cmdText = string.Format("UPDATE {0} SET {1} = @dstValue WHERE {2} = @srcValue;",
                    table, dstField, srcField);

                command.CommandText = cmdText;
                command.Parameters.AddWithValue("@dstValue", dstValue);
                command.Parameters.AddWithValue("@srcValue", srcValue);
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                result = -4;
            }

            if (command != null)
            {
                command.Dispose();
            }

            if (connection != null)
            {
                connection.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Returns rows where field equals value through the ref argument. datas is assigned only
        /// after Fill succeeds, so on any non-zero code it keeps whatever the caller passed in.
        /// </summary>
        public int ReadFromTable(string table, string field, string value, ref DataRowCollection datas)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -2;
            }

            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            try
            {
                connection = new SQLiteConnection("Data Source = " + DB_PATH);
                command = new SQLiteCommand();
                connection.Open();
                command.Connection = connection;

                string cmdText = string.Format("SELECT * FROM {0} WHERE {1} = @value;", table, field);
                command.CommandText = cmdText;
                command.Parameters.AddWithValue("@value", value);
                // Fill copies the matching rows into memory, so the returned rows stay usable
                // after the connection is disposed below.
                DataTable dataTable = new DataTable();
                using (var adapter = new SQLiteDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
                datas = dataTable.Rows;
            }
            catch (Exception)
            {
                result = -4;
            }

            if (command != null)
            {
                command.Dispose();
            }

            if (connection != null)
            {
                connection.Dispose();
            }

            return result;
        }

        public int ReadFromTable(string table, Dictionary<string, object> conditions, ref DataRowCollection datas)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -2;
            }

            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            try
            {
                connection = new SQLiteConnection("Data Source = " + DB_PATH);
                command = new SQLiteCommand();
                connection.Open();
                command.Connection = connection;

                var builder = new StringBuilder();
                if (conditions != null && conditions.Count > 0)
                {
                    int index = 0;
                    foreach (var condition in conditions)
                    {
                        if (builder.Length <= 0)
                        {
                            builder.Append(condition.Key + " = @condition" + index);
                        }
                        else
                        {
                            builder.Append(" AND " + condition.Key + " = @condition" + index);
                        }
                        command.Parameters.AddWithValue("@condition" + index, condition.Value);
                        index++;
                    }
                }

                string cmdText = string.Format("SELECT * FROM {0}", table);
                if (builder.Length > 0)
                {
                    cmdText += " WHERE " + builder.ToString();
                }
                cmdText += ";";
                command.CommandText = cmdText;
                DataTable dataTable = new DataTable();
                using (var adapter = new SQLiteDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
                datas = dataTable.Rows;

            }
            catch (Exception)
            {
                result = -4;
            }

            if (command != null)
            {
                command.Dispose();
            }

            if (connection != null)
            {
                connection.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Each column is built from its name alone and handed to SQLiteHelper.CreateTable in an
        /// SQLiteTable. A null or empty list returns -3 before any connection is opened.
        /// </summary>
        public int CreateTable(string table, List<string> fields)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -2;
            }

            if (fields == null || fields.Count <= 0)
            {
                return -3;
            }



            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            try
            {
                connection = new SQLiteConnection("Data Source = " + DB_PATH);
                command = new SQLiteCommand();
                connection.Open();
                command.Connection = connection;

                var columns = new SQLiteColumnList();
                for (int i = 0; i < fields.Count; i++)
                {
                    SQLiteColumn column = new SQLiteColumn(fields[i]);
                    columns.Insert(i, column);
                }

                var sqlTable = new SQLiteTable();
                sqlTable.TableName = table;
                sqlTable.Columns = columns;

                SQLiteHelper helper = new SQLiteHelper(command);
                helper.CreateTable(sqlTable);
            }
            catch (Exception)
            {
                result = -4;
            }

            if (command != null)
            {
                command.Dispose();
            }

            if (connection != null)
            {
                connection.Dispose();
            }

            return result;
        }
    }
}
