using System;
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DBWork
{
    /// <summary>The DAL's SQL calls under the names some files use; each runs through DBHelper.</summary>
    public static class DBWorkByMSSQL
    {
        public static int ExecuteNonQuery(DALExecuteArgs args, CommandType commandType, string sql, TSDbParameterCollection parameters, bool isLog = false)
        {
            return DBHelper.ExecuteNonQuery(args, commandType, sql, parameters, isLog);
        }

        public static DataTable ExecuteTable(DALExecuteArgs args, string sql, TSDbParameterCollection parameters = null)
        {
            return DBHelper.ExecuteQuery(args, sql, parameters);
        }
    }

    public static class DALTrans
    {
        public static int ExecuteWay(DALExecuteArgs args, CommandType commandType, string sql, TSDbParameterCollection parameters, bool isLog)
        {
            return DBHelper.ExecuteNonQuery(args, commandType, sql, parameters, isLog);
        }
    }

    public static class TSSqlHelper
    {
        public static int ExecuteNonQuery(DALExecuteArgs args, CommandType commandType, string sql, TSDbParameterCollection parameters)
        {
            return DBHelper.ExecuteNonQuery(args, commandType, sql, parameters);
        }

        public static DataTable ExecuteDataTable(DALExecuteArgs args, string sql, TSDbParameterCollection parameters = null)
        {
            return DBHelper.ExecuteQuery(args, sql, parameters);
        }
    }

    public static class ProfileUtils
    {
        public static int ExecuteNonQuery(DALExecuteArgs args, CommandType commandType, string sql, TSDbParameterCollection parameters, bool isLog = false)
        {
            return DBHelper.ExecuteNonQuery(args, commandType, sql, parameters, isLog);
        }

        /// <summary>The first column of the first row (null when there is none); output parameters are read back.</summary>
        public static object ExecuteScalar(DALExecuteArgs args, string sql, TSDbParameterCollection parameters = null)
        {
            DataTable table = DBHelper.ExecuteQuery(args, sql, parameters);
            return table.Rows.Count > 0 && table.Columns.Count > 0 ? table.Rows[0][0] : null;
        }

        /// <summary>The operator a request runs for: its login name.</summary>
        public static string GetOperatorIDFromArgs(DALExecuteArgs args)
        {
            return args.LoginName;
        }
    }

    /// <summary>The database work object of the running database (SQL Server: DBHelper).</summary>
    public class DBWork
    {
        public int ExecuteNonQuery(DALExecuteArgs args, CommandType commandType, string sql, TSDbParameterCollection parameters, bool isLog = false)
        {
            return DBHelper.ExecuteNonQuery(args, commandType, sql, parameters, isLog);
        }

        public DataTable ExecuteTSDataTable(DALExecuteArgs args, string sql)
        {
            return DBHelper.ExecuteQuery(args, sql);
        }
    }

    public static class DBWorkFactory
    {
        private static readonly DBWork work = new DBWork();

        public static DBWork GetDbWork() { return work; }
    }
}
