/*
 * Looks up SQL Server connection details and builds connection strings from them.
 * LoadDBAccountInfo and LoadServersConnectInfo query tables in the control database, which is
 * reached through ControlConnectionString. Each reads the first matching row into a DBInfo and
 * returns null when nothing matches. BuildConnectionStringFor turns such a DBInfo into a
 * connection string. BuildConnectionString and CreateDBInfo reuse the server and credentials from
 * ZENROVIO.Setting.SettingDBLink with a database name chosen by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYSAREX.RMT.Encryptor;
using ZENROVIO.BLLIM.PMC;
namespace DbConnectionHelpers
{
    internal class DbInfoLoader
    {
        /// <summary>
        /// Template for integrated Windows authentication, where {0} is the server and {1} the
        /// database; TimeOut=30 sets a 30-second connect timeout. It is chosen whenever the
        /// LoginSecure flag is true.
        /// </summary>
        private static string g_strDBConnection_Safe = "server={0};database={1};Integrated Security=True;TimeOut=30;";
        /// <summary>
        /// Template for a SQL Server login: {0} is the server, {1} the database, {2} the user ID
        /// and {3} the password, with the same 30-second timeout.
        /// </summary>
        private static string g_strDBConnection = "server={0};database={1};User ID={2};Password={3};TimeOut=30;";

        /// <summary>
        /// 根据传入的数据库帐套ID，获取对应的服务器信息
        /// </summary>
        public static DBInfo LoadDBAccountInfo(int iDBAccountID)
        {
            // The connection is never opened here: SqlDataAdapter.Fill opens a closed connection
            // for the query and closes it again. The finally block disposes it even when Fill or
            // the parsing below throws.
            SqlConnection DBAccountConn = new SqlConnection(ControlConnectionString);
           
            //取得服务器
            try
            {
                SqlCommand sqlcmd = new SqlCommand();
                sqlcmd.Connection = DBAccountConn;
                SqlParameter[] sps = new SqlParameter[]{
                    new SqlParameter("DBAccountID",iDBAccountID)
                };
                // If several rows share the ID, only the first is read; if no row matches, the
                // method falls through to return null.
                sqlcmd.CommandText = "select * from dbo.DBAccount where DBAccountID=@DBAccountID";
                sqlcmd.Parameters.AddRange(sps);
                SqlDataAdapter sda = new SqlDataAdapter(sqlcmd);
                DataTable dt = new DataTable();
                sda.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    DBInfo di = new DBInfo();
                    di.UserID = dt.Rows[0]["UserID"].ToString().Trim();
                    // Any non-zero number counts as integrated security, e.g. "0" gives false
                    // while "1" or "2" give true. An empty or non-numeric value makes int.Parse
                    // throw a FormatException.
                    di.LoginSecure = int.Parse(dt.Rows[0]["LoginSecure"].ToString()) == 0 ? false : true;
                    // The Password column is passed through DecryptString.GetDecryptString only
                    // for SQL logins; with integrated security, Password stays null.
                    if (!di.LoginSecure)
                    {
                        di.Password = DecryptString.GetDecryptString(dt.Rows[0]["Password"].ToString().Trim());
                    }
                    // A non-empty DataSource is appended as a named instance, e.g. DBServer "db01"
                    // and DataSource "SQL2" give the server "db01\SQL2".
                    if (dt.Rows[0]["DataSource"].ToString().Trim() != "")
                    {
                        string _Server = dt.Rows[0]["DBServer"].ToString().Trim();

                        _Server = _Server + @"\" + dt.Rows[0]["DataSource"].ToString().Trim();
                        di.Server = _Server;
                    }
                    else
                    {
                        di.Server = dt.Rows[0]["DBServer"].ToString().Trim();
                    }
                    di.DBName = dt.Rows[0]["DBName"].ToString().Trim();
                    return di;
                }
            }
            finally
            {
                DBAccountConn.Dispose();
            }

            return null;
        }

        /// <summary>
        /// 根据传入的数据库服务器连接，获取对应的服务器信息
        /// </summary>
        public static DBInfo LoadServersConnectInfo(int iServersConnectID)
        {
            SqlConnection DBAccountConn = new SqlConnection(ControlConnectionString);
            //取得服务器
            try
            {
                SqlCommand sqlcmd = new SqlCommand();
                sqlcmd.Connection = DBAccountConn;
                SqlParameter[]  sps = new SqlParameter[]{
                    new SqlParameter("ServersConnectID",iServersConnectID)
                };

                // Unlike LoadDBAccountInfo, this method uses DBServer as it is and appends no
                // DataSource instance.
                sqlcmd.CommandText = "select  * from dbo.DBServersConnect where ServersConnectID=@ServersConnectID";
                sqlcmd.Parameters.AddRange(sps);

                SqlDataAdapter sda = new SqlDataAdapter(sqlcmd);
                DataTable dt = new DataTable();
                sda.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    DBInfo di = new DBInfo();
                    di.UserID = dt.Rows[0]["UserID"].ToString().Trim();
                    di.LoginSecure = int.Parse(dt.Rows[0]["LoginSecure"].ToString()) == 0 ? false : true;
                    if (!di.LoginSecure)
                    {
                        di.Password = DecryptString.GetDecryptString(dt.Rows[0]["Password"].ToString().Trim());
                    }
                    di.Server = dt.Rows[0]["DBServer"].ToString().Trim();
                    di.DBName = dt.Rows[0]["DBName"].ToString().Trim();
                    return di;
                }
            }
            finally
            {
                DBAccountConn.Dispose();
            }
            return null;
        }
        /// <summary>
        /// 获取系统数据库连接
        /// </summary>
        public static string ControlConnectionString
        {
            get
            {
                // The string is rebuilt from the settings on every read, so changes to
                // SettingDBLink or ControlDBName apply to the next connection.
                if (ZENROVIO.Setting.SettingDBLink.LoginSecure)
                    return string.Format(g_strDBConnection_Safe, ZENROVIO.Setting.SettingDBLink.DBServer, ZENROVIO.Setting.SettingDBType.ControlDBName);
                else
                    return string.Format(g_strDBConnection, ZENROVIO.Setting.SettingDBLink.DBServer, ZENROVIO.Setting.SettingDBType.ControlDBName, ZENROVIO.Setting.SettingDBLink.User, ZENROVIO.Setting.SettingDBLink.Password);
            }
        }
        /// <summary>
        /// 获取业务数据库连接
        /// </summary>
        public static string BuildConnectionString(object DBName)
        {
            // The server and credentials are the same as for the control database; only the
            // database name differs. string.Format writes DBName through its ToString, and a null
            // DBName leaves the database part empty.
            if (ZENROVIO.Setting.SettingDBLink.LoginSecure)
                return string.Format(g_strDBConnection_Safe, ZENROVIO.Setting.SettingDBLink.DBServer, DBName);
            else
                return string.Format(g_strDBConnection, ZENROVIO.Setting.SettingDBLink.DBServer, DBName, ZENROVIO.Setting.SettingDBLink.User, ZENROVIO.Setting.SettingDBLink.Password);
        }
        /// <summary>
        /// 将DBInfo中的信息转换为数据库连接字符串
        /// </summary>
        public static string BuildConnectionStringFor(object dbinfo)
        {
            // The argument must be a DBInfo: any other type throws InvalidCastException, and null
            // throws NullReferenceException. UserID and Password are inserted only for SQL logins.
            if ((bool)((DBInfo)dbinfo).LoginSecure)
                return string.Format(g_strDBConnection_Safe, ((DBInfo)dbinfo).Server, ((DBInfo)dbinfo).DBName);
            else
                return string.Format(g_strDBConnection, ((DBInfo)dbinfo).Server, ((DBInfo)dbinfo).DBName, ((DBInfo)dbinfo).UserID, ((DBInfo)dbinfo).Password);
        }
        /// <summary>
        /// 返回一个DBInfo对象，带传入参数
        /// </summary>
        public static DBInfo CreateDBInfo(object dbName)
        {
            // dbName must be a string or null, otherwise the cast throws InvalidCastException. The
            // other values come from SettingDBLink and are passed in the constructor's order:
            // server, database, flag, user, password.
            return new DBInfo(ZENROVIO.Setting.SettingDBLink.DBServer, (string)dbName, ZENROVIO.Setting.SettingDBLink.LoginSecure, ZENROVIO.Setting.SettingDBLink.User, ZENROVIO.Setting.SettingDBLink.Password);
        }
    }
}
