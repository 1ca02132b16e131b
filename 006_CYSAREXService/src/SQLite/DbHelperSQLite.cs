/*
 * Static helpers that run raw SQL against one SQLite file. The connection string lives in a shared
 * static field, so CreateConnectionString must run first, and calling it again redirects every
 * helper in the process. Each call opens its own connection. Most helpers turn a SQLiteException
 * into a plain Exception that carries only the message, but the one-argument GetSingle logs the
 * error and returns null, and the Hashtable transaction rethrows the original exception. The
 * parameterised overloads go through PrepareCommand, and scalar lookups map both no row and SQL
 * NULL to null.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.SQLite
{
    /// <summary> 
    /// DBHelperSQLite数据访问抽象基础类 
    /// </summary> 
    public class DbHelperSQLite
    {
        //数据库连接字符串
        private static string connectionString = string.Empty;

        public DbHelperSQLite() { }

        /// <summary>
        /// 生成连接字符串
        /// </summary>
        /// <param name="dbName">db文件绝对路径</param>
        public static void CreateConnectionString(string dbName)
        {
            // The path is concatenated as given into the one string that every helper below uses.
            connectionString = "data source=" + dbName + ";version=3;";
        }

        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <param name="FieldName">字段</param>
        /// <param name="TableName">表名</param>
        /// <returns></returns>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // On an empty table max() is NULL and GetSingle returns null, which gives 1. A SQLite
            // error is rethrown by this GetSingle overload. For example, a largest
            // value of 41 yields 42.
            object obj = DbHelperSQLite.GetSingle("select max(" + FieldName + ")+1 from " + TableName, new SQLiteParameter[0]);
            if (obj == null)
            {
                return 1;
            }
            else
            {
                // The scalar is parsed from its text form. A real-valued column makes this throw,
                // because a largest value of 2.5 yields 3.5, which is not an int, and a value
                // beyond int range throws OverflowException.
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        ///是否存在
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static bool Exists(string strSql)
        {
            // The one-argument GetSingle logs SQLite errors and returns null, so a query that
            // fails reads here as false instead of throwing.
            object obj = DbHelperSQLite.GetSingle(strSql);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                // The scalar must print as an integer, as COUNT(*) does; any non-zero value such
                // as 3 gives true, while a text or real result makes int.Parse throw.
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        ///是否存在
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static bool Exists(string strSql, params SQLiteParameter[] cmdParms)
        {
            // Same zero/non-zero rule, but through the parameterised GetSingle, which rethrows
            // SQLite errors instead of returning null.
            object obj = DbHelperSQLite.GetSingle(strSql, cmdParms);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 执行sql 返回影响行数
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static int ExecuteSql(string SQLString)
        {
            // A SQLite error is rethrown as a plain Exception carrying only the message.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        int rows = cmd.ExecuteNonQuery();
                        connection.Close();
                        return rows;
                    }
                    catch (SQLiteException ex)
                    {
                        connection.Close();
                        throw new Exception(ex.Message);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="SQLStringList">事务处理sql集合</param>
        public static void ExecuteSqlTran(ArrayList SQLStringList)
        {
            // Runs every listed statement on one command inside one transaction and commits only
            // after all of them succeed; a SQLiteException rolls back all the work so far and
            // rethrows the message alone.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = connection;
                SQLiteTransaction tx = connection.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    for (int n = 0; n < SQLStringList.Count; n++)
                    {
                        string strsql = SQLStringList[n].ToString();
                        // Entries whose trimmed text is shorter than two characters, such as "" or
                        // ";", are skipped and not sent to SQLite.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch (SQLiteException ex)
                {
                    tx.Rollback();
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 带content格式
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static int ExecuteSql(string SQLString, string content)
        {
            // The SQL text must use the @content placeholder, which is bound as a string
            // parameter; the finally block disposes the command and closes the connection whether
            // the statement succeeds or throws.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand(SQLString, connection);
                SQLiteParameter myParameter = new SQLiteParameter("@content", DbType.String);
                myParameter.Value = content;
                cmd.Parameters.Add(myParameter);
                try
                {
                    connection.Open();
                    int rows = cmd.ExecuteNonQuery();
                    return rows;
                }
                catch (SQLiteException ex)
                {

                    throw new Exception(ex.Message);
                }
                finally
                {
                    cmd.Dispose();
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// 执行SQL插入图片
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <param name="fs">文件流</param>
        /// <returns></returns>
        public static int ExecuteSqlInsertImg(string strSQL, byte[] fs)
        {
            // Same pattern for binary data: the SQL must reference @fs, which carries the byte
            // array as a binary parameter.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand(strSQL, connection);
                SQLiteParameter myParameter = new SQLiteParameter("@fs", DbType.Binary);
                myParameter.Value = fs;
                cmd.Parameters.Add(myParameter);
                try
                {
                    connection.Open();
                    int rows = cmd.ExecuteNonQuery();
                    return rows;
                }
                catch (SQLiteException ex)
                {

                    throw new Exception(ex.Message);
                }
                finally
                {
                    cmd.Dispose();
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// 查询单个值
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static object GetSingle(string SQLString)
        {
            // Unlike the other helpers, a SQLiteException here is logged through LoggerHelper and
            // null is returned, so a failed query looks the same as an empty result to the caller.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        object obj = cmd.ExecuteScalar();
                        // Both no result (null) and a SQL NULL (DBNull.Value) come back as null.
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        connection.Close();
                        LoggerHelper.Error("GetSingle", ex);
                        return null;

                    }
                }
            }
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataSet</returns>
        public static SQLiteDataReader ExecuteReader(string strSQL)
        {
            // The connection is deliberately outside a using block:
            // CommandBehavior.CloseConnection ties it to the returned reader, so the caller must
            // close or dispose the reader to release it. On a SQLite error, the command and
            // connection are cleaned up here before rethrowing.
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            SQLiteCommand cmd = new SQLiteCommand(strSQL, connection);
            try
            {
                connection.Open();
                SQLiteDataReader myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return myReader;
            }
            catch (SQLiteException ex)
            {
                cmd.Dispose();
                connection.Close();
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 查询数据库
        /// </summary>
        /// <param name="SQLString">sql</param>
        /// <returns></returns>
        public static DataSet Query(string SQLString)
        {
            // Fills a DataSet with a single table named "ds"; the data is in memory and stays
            // readable after the connection is disposed.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                DataSet ds = new DataSet();
                try
                {
                    connection.Open();
                    SQLiteDataAdapter command = new SQLiteDataAdapter(SQLString, connection);
                    command.Fill(ds, "ds");
                }
                catch (SQLiteException ex)
                {
                    throw new Exception(ex.Message);
                }
                return ds;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql(string SQLString, params SQLiteParameter[] cmdParms)
        {
            // PrepareCommand opens the connection and attaches cmdParms; a null array simply adds
            // no parameters.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    try
                    {
                        PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                        int rows = cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        return rows;
                    }
                    catch (SQLiteException e)
                    {
                        throw new Exception(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public static void ExecuteSqlTran(Hashtable SQLStringList)
        {
            // Each key is a SQL text and its value is that statement's SQLiteParameter array. One
            // command is reused, and its parameters are cleared after each statement so the next
            // one starts empty. Hashtable enumeration order is unspecified, so statements that
            // depend on each other are not guaranteed to run in insertion order. Any exception,
            // including a bad cast of a value, rolls back and is rethrown unchanged.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (SQLiteTransaction tx = connection.BeginTransaction())
                {
                    SQLiteCommand cmd = new SQLiteCommand();
                    try
                    {
                        foreach (DictionaryEntry myDE in SQLStringList)
                        {
                            string cmdText = myDE.Key.ToString();
                            SQLiteParameter[] cmdParms = (SQLiteParameter[])myDE.Value;
                            // Passing tx makes every statement in the loop part of the same
                            // transaction.
                            PrepareCommand(cmd, connection, tx, cmdText, cmdParms);
                            int val = cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }

                        tx.Commit();
                    }
                    catch
                    {
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string SQLString, params SQLiteParameter[] cmdParms)
        {
            // Parameterised scalar lookup; unlike the one-argument overload, it rethrows SQLite
            // errors as a message-only Exception.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    try
                    {
                        PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                        object obj = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (SQLiteException e)
                    {
                        throw new Exception(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 执行查询语句，返回SQLiteDataReader
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>SQLiteDataReader</returns>
        public static SQLiteDataReader ExecuteReader(string SQLString, params SQLiteParameter[] cmdParms)
        {
            // As with the other reader overload, the open connection belongs to the returned
            // reader, and the caller must dispose the reader to close it.
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            SQLiteCommand cmd = new SQLiteCommand();
            try
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                SQLiteDataReader myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return myReader;
            }
            catch (SQLiteException e)
            {
                cmd.Dispose();
                connection.Close();
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 查询数据库
        /// </summary>
        /// <param name="SQLString">sql</param>
        /// <returns></returns>
        public static DataSet Query(string SQLString, params SQLiteParameter[] cmdParms)
        {
            // PrepareCommand runs before the try, so a failure while opening the connection
            // escapes as the original SQLiteException, not as a message-only Exception.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    try
                    {
                        da.Fill(ds, "ds");
                        cmd.Parameters.Clear();
                    }
                    catch (SQLiteException ex)
                    {
                        throw new Exception(ex.Message);
                    }
                    return ds;
                }
            }
        }
        /// <summary>
        /// Opens the connection only when it is not already open, sets the text, attaches the
        /// transaction when one is given, and appends each parameter. It never removes earlier
        /// parameters, so a reused command must be cleared between statements, as the Hashtable
        /// transaction does.
        /// </summary>
        private static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, string cmdText, SQLiteParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (SQLiteParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
