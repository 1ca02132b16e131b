using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALProfile
{
    /// <summary>
    /// Runs the DAL's SQL text through ADO.NET. The provider and the connection string are the program's
    /// configuration entry (connectionStrings, with its providerName) named by DALExecuteArgs.DBName, or the
    /// entry named "ZENROVIO" when the args name none. Parameters are bound by name to the @Name
    /// placeholders; output parameters are read back into their TSDbParameter and its value.
    /// </summary>
    public static class DBHelper
    {
        public const string DefaultConnectionName = "ZENROVIO";

        public delegate void ExecInTransDelegate(DALExecuteArgs args);

        /// <summary>How a query reads: committed data, or also what open transactions have written.</summary>
        public enum enQueryTransType
        {
            Normal,
            ReadUnCommitted
        }

        public static string GetTSDbParameterPrefix(DALExecuteArgs args)
        {
            return "@";
        }

        /// <summary>Runs the SQL, returns the rows it affected. isLog writes the SQL to the trace.</summary>
        public static int ExecuteNonQuery(DALExecuteArgs args, CommandType commandType, string commandText, TSDbParameterCollection parameters, bool isLog = false)
        {
            if (isLog) Trace.WriteLine(commandText, "ZENROVIO.DALProfile");
            return Run(args, null, cmd =>
            {
                cmd.CommandType = commandType;
                cmd.CommandText = commandText;
                return cmd.ExecuteNonQuery();
            }, parameters);
        }

        public static DataTable ExecuteQueryUnCommitted(DALExecuteArgs args, string commandText)
        {
            return ExecuteQueryUnCommitted(args, commandText, null);
        }

        /// <summary>A query at READ UNCOMMITTED (inside ExecInTrans: in that transaction).</summary>
        public static DataTable ExecuteQueryUnCommitted(DALExecuteArgs args, string commandText, TSDbParameterCollection parameters)
        {
            return ExecuteQuery(args, commandText, parameters, enQueryTransType.ReadUnCommitted);
        }

        public static DataTable ExecuteQuery(DALExecuteArgs args, string commandText, enQueryTransType transType)
        {
            return ExecuteQuery(args, commandText, null, transType);
        }

        public static DataTable ExecuteQuery(DALExecuteArgs args, string commandText, TSDbParameterCollection parameters = null, enQueryTransType transType = enQueryTransType.Normal)
        {
            IsolationLevel? level = transType == enQueryTransType.ReadUnCommitted ? IsolationLevel.ReadUncommitted : (IsolationLevel?)null;
            return Run(args, level, cmd =>
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = commandText;
                DataTable table = new DataTable();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }, parameters);
        }

        /// <summary>
        /// Runs the delegate in one transaction on one connection: every DBHelper call made with these args
        /// inside it joins the transaction. Commits when the delegate returns, rolls back when it throws.
        /// A call inside a running ExecInTrans of the same args joins the outer transaction.
        /// </summary>
        /// <summary>ExecInTrans under the names some callers use.</summary>
        public static void ExecTrans(DALExecuteArgs args, ExecInTransDelegate method) { ExecInTrans(args, method); }
        public static void ExecInTransaction(DALExecuteArgs args, ExecInTransDelegate method) { ExecInTrans(args, method); }

        public static void ExecInTrans(DALExecuteArgs args, ExecInTransDelegate method)
        {
            if (args.Transaction != null)
            {
                method(args);
                return;
            }
            using (DbConnection connection = OpenConnection(args))
            {
                DbTransaction transaction = connection.BeginTransaction();
                args.Connection = connection;
                args.Transaction = transaction;
                try
                {
                    method(args);
                    transaction.Commit();
                }
                catch
                {
                    try { transaction.Rollback(); } catch (Exception) { }
                    throw;
                }
                finally
                {
                    args.Connection = null;
                    args.Transaction = null;
                    transaction.Dispose();
                }
            }
        }

        /// <summary>The configuration entry of the args' database.</summary>
        public static ConnectionStringSettings GetConnectionSettings(DALExecuteArgs args)
        {
            string name = args != null && !string.IsNullOrEmpty(args.DBName) ? args.DBName : DefaultConnectionName;
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null && name != DefaultConnectionName)
                settings = ConfigurationManager.ConnectionStrings[DefaultConnectionName];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named '" + name + "' in the configuration.");
            if (string.IsNullOrEmpty(settings.ProviderName))
                throw new ConfigurationErrorsException("The connection string '" + settings.Name + "' names no providerName.");
            return settings;
        }

        private static DbConnection OpenConnection(DALExecuteArgs args)
        {
            ConnectionStringSettings settings = GetConnectionSettings(args);
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs one command: in the args' transaction when ExecInTrans runs, else on a connection of its own
        /// (in a transaction at the given isolation level when one is given).
        /// </summary>
        private static T Run<T>(DALExecuteArgs args, IsolationLevel? level, Func<DbCommand, T> execute, TSDbParameterCollection parameters)
        {
            if (args.Transaction != null)
                return RunCommand(args.Connection, args.Transaction, execute, parameters);
            using (DbConnection connection = OpenConnection(args))
            {
                if (level == null)
                    return RunCommand(connection, null, execute, parameters);
                using (DbTransaction transaction = connection.BeginTransaction(level.Value))
                {
                    T result = RunCommand(connection, transaction, execute, parameters);
                    transaction.Commit();
                    return result;
                }
            }
        }

        private static T RunCommand<T>(DbConnection connection, DbTransaction transaction, Func<DbCommand, T> execute, TSDbParameterCollection parameters)
        {
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transaction;
                if (parameters != null)
                {
                    foreach (TSDbParameter p in parameters)
                        cmd.Parameters.Add(CreateParameter(cmd, p));
                }
                T result = execute(cmd);
                if (parameters != null)
                {
                    foreach (TSDbParameter p in parameters)
                    {
                        if (!p.IsOutput) continue;
                        if (p.TSValue != null) p.TSValue.SetValueWithObject(cmd.Parameters["@" + p.Key].Value);
                    }
                }
                return result;
            }
        }

        private static DbParameter CreateParameter(DbCommand cmd, TSDbParameter p)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = "@" + p.Key;
            Type type = p.TSValue != null ? p.TSValue.ValueType : null;
            DbType? dbType = ToDbType(type);
            if (dbType != null) parameter.DbType = dbType.Value;
            parameter.Value = p.Value;
            if (p.IsOutput)
            {
                parameter.Direction = ParameterDirection.InputOutput;
                if (type == typeof(string) || type == typeof(byte[])) parameter.Size = -1;
            }
            return parameter;
        }

        private static DbType? ToDbType(Type type)
        {
            if (type == typeof(long)) return DbType.Int64;
            if (type == typeof(int)) return DbType.Int32;
            if (type == typeof(short)) return DbType.Int16;
            if (type == typeof(byte)) return DbType.Byte;
            if (type == typeof(decimal)) return DbType.Decimal;
            if (type == typeof(DateTime)) return DbType.DateTime;
            if (type == typeof(string)) return DbType.String;
            if (type == typeof(byte[])) return DbType.Binary;
            return null;
        }
    }
}
