using System;
using System.Data;
using CYSAREX.Data.Contants;
using ZENROVIO.DALProfile;

namespace CYSAREX.Data.Proxy
{
    /// <summary>SQL text run on an account database by its name, as the background jobs call it.</summary>
    public static class DBTools
    {
        /// <summary>
        /// Runs the query on the database and adds its rows to the DataSet as the table tableName; the row
        /// count in selectCount. A failure comes back in error (SQLError) and message, not thrown.
        /// </summary>
        public static void DirectQuery(string dbName, string sessionID, string sql, DataSet dataSet, string tableName,
            ref enDataProxyError error, ref int selectCount, ref string message)
        {
            try
            {
                DataTable table = DBHelper.ExecuteQuery(new DALExecuteArgs { DBName = dbName }, sql);
                table.TableName = tableName;
                dataSet.Tables.Add(table);
                selectCount = table.Rows.Count;
                error = enDataProxyError.None;
            }
            catch (Exception ex)
            {
                error = enDataProxyError.SQLError;
                message = ex.Message;
            }
        }
    }
}

namespace CYSAREX.Data.Install
{
    /// <summary>The kind of the program's current version (TSAutoUpdate keeps one); the files name no value.</summary>
    public enum enCurrentVersionType
    {
    }
}
