/*
 * Keeps one SQLite connection, command and SQLiteHelper open for the object's lifetime, so a run
 * of inserts, deletes, updates and table creations can happen between Begin and Commit. The
 * constructor opens the connection at once. If that fails, everything is disposed and the helper
 * stays null; from then on each operation returns -2, and Begin, Commit and ExecuteScalar return
 * without acting. The codes are -1 for a missing file, -3 for an empty table name, -4 for missing
 * data, and -5 when the helper throws, except in the single-column update. The owner must call
 * Dispose to release the connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.SQLite
{
    public class TransactionAccessor : ITransactionAccessor, IDisposable
    {
        /// <summary>
        /// These three objects are shared by every operation and by Begin and Commit; a null helper
        /// means either setup failed or Dispose has run.
        /// </summary>
        private SQLiteConnection objTransactionConnection;
        private SQLiteCommand objTransactionCommand;
        private SQLiteHelper objTransactionHelper;

        private string DB_PATH;

        public TransactionAccessor(string dbPath)
        {
            this.DB_PATH = dbPath;
            // Opening happens during construction, and Initializer catches every failure, so a bad
            // path shows up later as a null helper, never as an exception from the constructor.
            Initializer();
        }

        /// <summary>
        /// Checked on every call even though the connection is already open, so removing the file
        /// afterwards makes each operation return -1.
        /// </summary>
        private bool IsDBPathExist()
        {
            if (string.IsNullOrEmpty(DB_PATH) || !System.IO.File.Exists(DB_PATH))
            {

                return false;
            }

            return true;
        }

        public int InsertToTable(string table, Dictionary<string, object> conditions)
        {

            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (objTransactionHelper == null)
            {
                return -2;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -3;
            }



            if (conditions == null || conditions.Count <= 0)
            {
                return -4;
            }

            try
            {
                // Runs on the shared command that Begin and Commit also use; a failure here is
                // reported only as -5 and does not end the transaction.
                objTransactionHelper.Insert(table, conditions);
            }
            catch (Exception)
            {
                result = -5;
            }

            return result;
        }

        /// <summary>
        /// Wraps one pair as a dictionary; a null field makes Dictionary.Add throw before any
        /// status check runs.
        /// </summary>
        public int InsertToTable(string table, string field, object value)
        {
            var conditions = new Dictionary<string, object>();
            conditions.Add(field, value);
            return InsertToTable(table, conditions);
        }

        public int DeleteFromTable(string table, Dictionary<string, object> conditions)
        {

            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (objTransactionHelper == null)
            {
                return -2;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -3;
            }

            if (conditions == null || conditions.Count <= 0)
            {
                return -4;
            }

            try
            {
                objTransactionHelper.Delete(table, conditions);
            }
            catch (Exception)
            {
                result = -5;
            }

            return result;
        }

        public int DeleteFromTable(string table, string field, object value)
        {
            var conditions = new Dictionary<string, object>();
            conditions.Add(field, value);
            return DeleteFromTable(table, conditions);
        }

        public int UpdateToTable(string table, Dictionary<string, object> conditions, Dictionary<string, object> datas)
        {

            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (objTransactionHelper == null)
            {
                return -2;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -3;
            }

            if (datas == null || datas.Count <= 0)
            {
                return -4;
            }

            try
            {
                // The helper takes data before conditions, the reverse of this method's
                // parameters; null conditions are passed through unchanged.
                objTransactionHelper.Update(table, datas, conditions);
            }
            catch (Exception)
            {
                result = -5;
            }

            return result;
        }

        /// <summary>
        /// Builds one-entry dictionaries and reuses the helper's Update. There is no data check, so
        /// the codes shift: a helper failure returns -4 here, not -5. Because the Add calls sit
        /// inside the try, a null field also yields -4.
        /// </summary>
        public int UpdateToTable(string table, string srcField, object srcValue, string dstField, object dstValue)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (objTransactionHelper == null)
            {
                return -2;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -3;
            }

            try
            {
                var conditions = new Dictionary<string, object>();
                var datas = new Dictionary<string, object>();
                conditions.Add(srcField, srcValue);
                datas.Add(dstField, dstValue);

                objTransactionHelper.Update(table, datas, conditions);
            }
            catch (Exception)
            {
                result = -4;
            }

            return result;
        }

        /// <summary>
        /// Builds the columns from names alone, as DBAccessor.CreateTable does, but runs the
        /// creation on the shared connection.
        /// </summary>
        public int CreateTable(string table, List<string> fields)
        {
            int result = 0;
            if (!IsDBPathExist())
            {
                return -1;
            }

            if (objTransactionHelper == null)
            {
                return -2;
            }

            if (string.IsNullOrEmpty(table))
            {
                return -3;
            }

            if (fields == null || fields.Count <= 0)
            {
                return -4;
            }

            try
            {
                var columns = new SQLiteColumnList();
                for (int i = 0; i < fields.Count; i++)
                {
                    SQLiteColumn column = new SQLiteColumn(fields[i]);
                    columns.Insert(i, column);
                }

                var sqlTable = new SQLiteTable();
                sqlTable.TableName = table;
                sqlTable.Columns = columns;

                objTransactionHelper.CreateTable(sqlTable);

            }
            catch (Exception)
            {
                result = -5;
            }

            return result;
        }

        /// <summary>
        /// Any exception while opening calls Dispose, which leaves all three fields null so every
        /// later call takes its no-helper path.
        /// </summary>
        private void Initializer()
        {
            try
            {
                objTransactionConnection = new SQLiteConnection("Data Source = " + DB_PATH);
                objTransactionCommand = new SQLiteCommand();
                objTransactionConnection.Open();
                objTransactionCommand.Connection = objTransactionConnection;
                objTransactionHelper = new SQLiteHelper(objTransactionCommand);
            }
            catch (Exception)
            {
                Dispose();
            }
        }

        /// <summary>
        /// Nulls the helper first so later calls see -2 or null; each field is set to null after
        /// disposal, so a second call finds nothing left to release.
        /// </summary>
        public void Dispose()
        {
            objTransactionHelper = null;
            if (objTransactionCommand != null)
            {
                objTransactionCommand.Dispose();
                objTransactionCommand = null;
            }
            if (objTransactionConnection != null)
            {
                objTransactionConnection.Dispose();
                objTransactionConnection = null;
            }
        }

        public void Begin()
        {
            // Returns silently when there is no helper, so Begin alone cannot show the caller that
            // no transaction started.
            if (objTransactionHelper == null)
            {
                return;
            }

            // Errors are passed on to the caller, so a transaction that did not start is reported.
            try
            {
                objTransactionHelper.BeginTransaction();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void Commit()
        {
            if (objTransactionHelper == null)
            {
                return;
            }

            // Errors are passed on to the caller, so a failed commit is reported.
            try
            {
                objTransactionHelper.Commit();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the given SQL text on the shared command; a missing helper and any exception both
        /// give null, which the caller cannot tell apart from a null result.
        /// </summary>
        public object ExecuteScalar(string sql)
        {
            if (objTransactionHelper == null)
            {
                return null;
            }

            try
            {
                return objTransactionHelper.ExecuteScalar(sql);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
