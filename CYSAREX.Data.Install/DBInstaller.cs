using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace CYSAREX.Data.Install
{
    /// <summary>
    /// The account databases: the rows of dbo.DBAccount in the control database (the default connection),
    /// each naming its database (DBName, the name of its connection entry) by DBAccountID.
    /// </summary>
    public static class DBInstaller
    {
        /// <summary>Every account database (all the columns of dbo.DBAccount).</summary>
        public static DataTable FindAllDB()
        {
            return DBHelper.ExecuteQuery(new DALExecuteArgs(), "select * from dbo.DBAccount order by DBAccountID");
        }

        /// <summary>The account databases that open and answer.</summary>
        public static DataTable FindAllDBAvailable()
        {
            DataTable all = FindAllDB();
            DataTable available = all.Clone();
            foreach (DataRow row in all.Rows)
                if (CanConnect(row["DBName"].ToString().TrimEnd()))
                    available.ImportRow(row);
            return available;
        }

        /// <summary>The account database of that DBAccountID, when it opens and answers.</summary>
        public static DataTable FindAllDBAvailable(int dbAccountID)
        {
            DataTable available = FindAllDBAvailable();
            DataTable one = available.Clone();
            foreach (DataRow row in available.Rows)
                if (Convert.ToInt32(row["DBAccountID"]) == dbAccountID)
                    one.ImportRow(row);
            return one;
        }

        /// <summary>Backs the database up to the file (T-SQL BACKUP DATABASE).</summary>
        public static void Backup(string dbName, string backupFile)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            ps.Add(new TSDbParameter("BackupFile", new t_nDesc(backupFile)));
            DBHelper.ExecuteNonQuery(new DALExecuteArgs { DBName = dbName }, CommandType.Text,
                "backup database [" + dbName.Replace("]", "]]") + "] to disk = @BackupFile with init", ps);
        }

        /// <summary>
        /// Whether the database needs the program's upgrade scripts. This build's databases are made from
        /// its own schema (database/schema.sql), so one that opens is at the program's level; one that does
        /// not open throws the database's error.
        /// </summary>
        public static void NeedUpgrade(string dbName, ref bool needUpgrade, ref bool upgradeFlag, ref int upgradeValue)
        {
            DBHelper.ExecuteQuery(new DALExecuteArgs { DBName = dbName }, "select 1 as Opened");
            needUpgrade = false;
            upgradeFlag = false;
            upgradeValue = 0;
        }

        private static bool CanConnect(string dbName)
        {
            try
            {
                DBHelper.ExecuteQuery(new DALExecuteArgs { DBName = dbName }, "select 1 as Opened");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
