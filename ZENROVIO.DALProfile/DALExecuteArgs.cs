using System.Data;
using System.Data.Common;

namespace ZENROVIO.DALProfile
{
    /// <summary>
    /// The context of one request, passed to every BLL and DAL method: who asks, on which database, and
    /// the result set the method leaves. While DBHelper.ExecInTrans runs, it also holds the open
    /// connection and transaction that every DBHelper call with these args joins.
    /// </summary>
    public class DALExecuteArgs
    {
        public string LoginName { get; set; }

        /// <summary>The user of the request, as some callers name the login.</summary>
        public string UserID { get { return LoginName; } set { LoginName = value; } }

        /// <summary>The database: the name of its entry in the configuration's connection strings.</summary>
        public string DBName { get; set; }

        public DataTable SelectResult { get; set; }

        /// <summary>The user of the request, as IM's stock bill asks for it.</summary>
        public object GetUser() { return LoginName; }

        /// <summary>A result of several tables (headers with their lines) that a method leaves, as IM's query sets it.</summary>
        public DataSet DataTable { get; set; }

        /// <summary>A further value the caller hands the DAL method beside its parameters.</summary>
        public object ExtraParameter { get; set; }

        /// <summary>What the request is, for the messages of the errors it meets.</summary>
        public string LogString { get; set; }

        /// <summary>The database server kind; SQL Server (2005 and later) is what the DALMSSQL parts are written for.</summary>
        public ConfigData.DBTypeEnum DBType { get; set; } = ConfigData.DBTypeEnum.MSSqlServer2005;

        internal DbConnection Connection;
        internal DbTransaction Transaction;

        /// <summary>Runs the method in one transaction on this request's database (DBHelper.ExecInTrans), the form SM's
        /// detail pieces call.</summary>
        public void ExecuteInTrans(DBHelper.ExecInTransDelegate method)
        {
            DBHelper.ExecInTrans(this, method);
        }
    }
}
