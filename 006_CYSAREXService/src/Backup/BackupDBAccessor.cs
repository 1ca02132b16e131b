/*
 * Keeps backup records in tb_Backup and name/value settings in tb_Config of a local SQLite file.
 * Every public method first calls CheckDBSource. When the file is missing from the AppData folder,
 * CheckDBSource seeds it by copying a same-named file found next to the executable. Each method
 * then runs one SQL statement and releases the reader and connection in a finally block. Calls
 * share no state beyond DBPath and the context, and the context is used only for logging. Size,
 * Options and IsEncrypted are written as text and parsed back, so a value written by
 * WriteBackupFileInfo comes back through the read methods as the same number or flag.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.SQLite;
using CYSAREX.Foundation.Data.Backup;

/// <summary>
/// 备份信息访问者类
/// </summary>
namespace CYSAREX.Service.Backup
{
    /// <summary>
    /// Reads and writes backup records and settings in a SQLite file under the roaming AppData
    /// "Peldabex" folder. Each call opens its own connection and closes it. All methods return 0 on
    /// success, -1 when no database file can be found or copied, and -2 on a SQL or IO exception.
    /// </summary>
    public class BackupDBAccessor : IBackupDBAccessor
    {
        /// <summary>
        /// 程序上下文
        /// </summary>
        private ApplicationContext objApplicationContext;

        /// <summary>
        /// DB路径
        /// </summary>
        public string DBPath { get; set; }

        /// <summary>
        /// Peldabex App Data Path
        /// </summary>
        private readonly string ICAREFONE_DB_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Peldabex";

        /// <summary>
        /// DB
        /// </summary>
        private readonly string ICAREFONE_DB_NAME = "iCareFone.db";

        /// <summary>
        /// 构造函数
        /// </summary>
        public BackupDBAccessor(ApplicationContext objApplicationContext)
        {
            // The context is used only for WriteLog. DBPath is settable, so assigning it after
            // construction redirects every query and the seed copy. CheckDBSource still creates
            // the fixed AppData folder, not the folder of the new path.
            this.objApplicationContext = objApplicationContext;

            // For example, this gives "<AppData>\Peldabex\iCareFone.db".
            DBPath = Path.Combine(ICAREFONE_DB_PATH, ICAREFONE_DB_NAME);
        }

        /// <summary>
        /// 加载备份文件信息
        /// </summary>
        /// <param name="infos">备份信息列表</param>
        /// <returns>状态值，0表示成功，非0表示失败</returns>
        public int LoadBackupFileInfos(ref List<BackupFileInfo> infos)
        {
            // Starting at -1 means the early return below reports that no database file was
            // available.
            int iRet = -1;
            if (CheckDBSource() == false)
            {
                return iRet;
            }

            // Rows are collected in a local list and handed to the caller only after the whole
            // read succeeds, so on an exception the caller's list is left as it was.
            List<BackupFileInfo> listBackupFileInfo = new List<BackupFileInfo>();

            SQLiteConnection objSQLiteConnection = null;
            SQLiteDataReader objSQLiteDataReader = null;

            // Newest first, ordered by the stored Date value.
            string strSQLString = "SELECT * FROM tb_Backup ORDER BY Date DESC;";
            try
            {
                objSQLiteConnection = new SQLiteConnection("data source=" + DBPath);
                objSQLiteConnection.Open();
                using (SQLiteCommand objSQLiteCommand = new SQLiteCommand(strSQLString))
                {
                    objSQLiteCommand.CommandText = strSQLString;

                    objSQLiteCommand.Connection = objSQLiteConnection;
                    objSQLiteDataReader = objSQLiteCommand.ExecuteReader();

                    while (objSQLiteDataReader.Read())
                    {
                        // 寻宝记备份文件已删除，则不加入显示列表中。
                        string strBackupPath = objSQLiteDataReader["Path"].ToString();
                        // A row is shown only when Path is non-empty and names a directory that
                        // exists now. Rows for folders deleted on disk stay in the table; they are
                        // skipped, not removed.
                        if (string.IsNullOrEmpty(strBackupPath)
                            || Directory.Exists(strBackupPath) == false)
                        {
                            continue;
                        }

                        BackupFileInfo info = new BackupFileInfo();
                        info.Model = objSQLiteDataReader["Model"].ToString();
                        info.Name = objSQLiteDataReader["Name"].ToString();
                        info.Date = objSQLiteDataReader["Date"].ToString();
                        info.Path = objSQLiteDataReader["Path"].ToString();
                        info.Owner = objSQLiteDataReader["Owner"].ToString();
                        ulong lSize = 0;
                        // Size is stored as text, for example "1048576" becomes 1048576. An empty,
                        // negative or non-numeric value becomes 0.
                        info.Size = (ulong.TryParse(objSQLiteDataReader["Size"].ToString(), out lSize)) ? (ulong)lSize : 0;
                        uint ui = 0;
                        // An unparseable Options value falls back to UInt32.MaxValue (4294967295,
                        // all bits set), so an empty Options column reads as every option on.
                        info.Options = (uint.TryParse(objSQLiteDataReader["Options"].ToString(), out ui)) ? (uint)ui : UInt32.MaxValue;
                        bool bEncrypted = false;
                        // bool.TryParse accepts "True" or "False" in any letter case, which
                        // matches what bool.ToString writes in WriteBackupFileInfo; anything else
                        // reads as false.
                        info.IsEncrypted = bool.TryParse(objSQLiteDataReader["IsEncrypted"].ToString(), out bEncrypted) ? bEncrypted : false;

                        listBackupFileInfo.Add(info);
                    }
                }

                // Assigned only here, after every row has been read without error.
                infos = listBackupFileInfo;
                iRet = 0;
            }
            catch (Exception ex)
            {
                // Any SQL, IO or conversion error is logged with its message only, and the caller
                // sees -2.
                iRet = -2;
                objApplicationContext.WriteLog("BackupDBAccessor : Failed to Load Backup File Infos. Exception : {0}", ex.Message);
            }
            finally
            {
                // The reader is closed before the connection it reads from. Both are null-checked
                // because the exception can happen before either one is created.
                if (objSQLiteDataReader != null)
                {
                    objSQLiteDataReader.Close();
                }
                if (objSQLiteConnection != null)
                {
                    objSQLiteConnection.Close();
                }
            }

            return iRet;
        }

        /// <summary>
        /// 读取最新的备份信息
        /// </summary>
        /// <param name="info">备份信息</param>
        /// <returns>状态值，0表示成功，非0表示失败</returns>
        public int ReadLastestBackupFileInfo(ref BackupFileInfo info)
        {            
            // Like LoadBackupFileInfos, -1 is returned when CheckDBSource finds no file.
            int iRet = -1;
            if (CheckDBSource() == false)
            {
                return iRet;
            }

            SQLiteConnection objSQLiteConnection = null;
            SQLiteDataReader objSQLiteDataReader = null;

            //设置查询指令，此句将查询出按天排序所有数据中的最后一条数据，即为最新的备份数据
            string strSQLString = "SELECT * FROM tb_Backup ORDER BY Date DESC LIMIT 1;";
            try
            {
                objSQLiteConnection = new SQLiteConnection("data source=" + DBPath);
                objSQLiteConnection.Open();
                using (SQLiteCommand objSQLiteCommand = new SQLiteCommand(strSQLString))
                {
                    objSQLiteCommand.CommandText = strSQLString;

                    objSQLiteCommand.Connection = objSQLiteConnection;
                    objSQLiteDataReader = objSQLiteCommand.ExecuteReader();

                    // With an empty table no row is read, info is left untouched and the method
                    // still returns 0. A caller must check info itself to tell an empty table from
                    // a found backup.
                    if (objSQLiteDataReader.Read())
                    {
                        // Unlike LoadBackupFileInfos, this row is returned even when its Path
                        // folder no longer exists on disk.
                        BackupFileInfo tempInfo = new BackupFileInfo();
                        tempInfo.Model = objSQLiteDataReader["Model"].ToString();
                        tempInfo.Name = objSQLiteDataReader["Name"].ToString();
                        tempInfo.Date = objSQLiteDataReader["Date"].ToString();
                        tempInfo.Path = objSQLiteDataReader["Path"].ToString();
                        tempInfo.Owner = objSQLiteDataReader["Owner"].ToString();
                        ulong lSize = 0;
                        tempInfo.Size = (ulong.TryParse(objSQLiteDataReader["Size"].ToString(), out lSize)) ? (ulong)lSize : 0;
                        uint ui = 0;
                        // Here an unparseable Options value becomes 0 rather than UInt32.MaxValue.
                        tempInfo.Options = (uint.TryParse(objSQLiteDataReader["Options"].ToString(), out ui)) ? (uint)ui : 0;
                        bool bEncrypted = false;
                        tempInfo.IsEncrypted = bool.TryParse(objSQLiteDataReader["IsEncrypted"].ToString(), out bEncrypted) ? bEncrypted : false;

                        info = tempInfo;
                    }
                }
                iRet = 0;
            }
            catch (Exception ex)
            {
                iRet = -2;
                objApplicationContext.WriteLog("BackupDBAccessor : Failed to Read Latest Backup File Info. Exception : {0}", ex.Message);
            }
            finally
            {
                if (objSQLiteDataReader != null)
                {
                    objSQLiteDataReader.Close();
                }
                if (objSQLiteConnection != null)
                {
                    objSQLiteConnection.Close();
                }
            }

            return iRet;
        }

        /// <summary>
        /// 写备份文件信息
        /// </summary>        
        /// <param name="info">备份信息</param>
        /// <returns>状态值，0表示成功，非0表示失败</returns>        
        public int WriteBackupFileInfo(BackupFileInfo info)
        {
            int iRet = -1;
            if (CheckDBSource() == false)
            {
                return iRet;
            }

            // Parameters are bound by name, so the column order here only has to match the VALUES
            // list. Numbers and the flag are bound as strings, for example Size 2048 is stored as
            // "2048" and IsEncrypted true as "True".
            string strSQLString = "INSERT INTO tb_Backup"
                                    + "(Model, Name, Date, Path, Owner, Size, Options, IsEncrypted)"
                                    + " VALUES(@Model,@Name,@Date,@Path,@Owner,@Size,@Options,@IsEncrypted);";

            SQLiteConnection objSQLiteConnection = null;

            try
            {
                objSQLiteConnection = new SQLiteConnection("data source=" + DBPath);
                objSQLiteConnection.Open();
                using (SQLiteCommand objSQLiteCommand = new SQLiteCommand(strSQLString))
                {
                    objSQLiteCommand.CommandText = strSQLString;
                    // Null strings become "", so this method never writes NULL into these columns.
                    // A null info throws inside the try and is reported as -2.
                    objSQLiteCommand.Parameters.AddWithValue("@Model", (info.Model == null) ? "" : info.Model);
                    objSQLiteCommand.Parameters.AddWithValue("@Name", (info.Name == null) ? "" : info.Name);
                    objSQLiteCommand.Parameters.AddWithValue("@Date", (info.Date == null) ? "" : info.Date);
                    objSQLiteCommand.Parameters.AddWithValue("@Path", (info.Path == null) ? "" : info.Path);
                    objSQLiteCommand.Parameters.AddWithValue("@Owner", (info.Owner == null) ? "" : info.Owner);
                    objSQLiteCommand.Parameters.AddWithValue("@Size", info.Size.ToString());
                    objSQLiteCommand.Parameters.AddWithValue("@Options", info.Options.ToString());
                    objSQLiteCommand.Parameters.AddWithValue("@IsEncrypted", info.IsEncrypted.ToString());

                    objSQLiteCommand.Connection = objSQLiteConnection;
                    // No duplicate check is made. Writing the same Path twice stores two rows, and
                    // DeleteBackupFileInfo later removes both.
                    objSQLiteCommand.ExecuteNonQuery();
                }
                iRet = 0;
            }
            catch (Exception ex)
            {
                iRet = -2;
                objApplicationContext.WriteLog("BackupDBAccessor : Failed to Write Backup File Info. Exception : {0}", ex.Message);
            }
            finally
            {
                if (objSQLiteConnection != null)
                {
                    objSQLiteConnection.Close();
                }
            }

            return iRet;
        }

        /// <summary>
        /// 删除备份文件信息
        /// </summary>        
        /// <param name="info">备份信息</param>
        /// <returns>状态值，0表示成功，非0表示失败</returns>
        public int DeleteBackupFileInfo(BackupFileInfo info)
        {
            int iRet = -1;
            if (CheckDBSource() == false)
            {
                return iRet;
            }

            // Rows are matched by Path alone and the other fields are ignored. Every row with that
            // path is removed, and a path that matches nothing still returns 0.
            string strSQLString = "DELETE FROM tb_Backup WHERE Path=@Path;";

            SQLiteConnection objSQLiteConnection = null;

            try
            {
                objSQLiteConnection = new SQLiteConnection("data source=" + DBPath);
                objSQLiteConnection.Open();
                using (SQLiteCommand objSQLiteCommand = new SQLiteCommand(strSQLString))
                {
                    objSQLiteCommand.CommandText = strSQLString;
                    // A null Path becomes "", which deletes only rows whose Path is the empty
                    // string.
                    objSQLiteCommand.Parameters.AddWithValue("@Path", (info.Path == null) ? "" : info.Path);

                    objSQLiteCommand.Connection = objSQLiteConnection;
                    objSQLiteCommand.ExecuteNonQuery();
                }

                iRet = 0;
            }
            catch (Exception ex)
            {
                iRet = -2;
                objApplicationContext.WriteLog("BackupDBAccessor : Failed to Delete Backup File Info. Exception : {0}", ex.Message);
            }
            finally
            {
                if (objSQLiteConnection != null)
                {
                    objSQLiteConnection.Close();
                }
            }

            return iRet;
        }

        /// <summary>
        /// 读取配置表
        /// </summary>        
        /// <param name="strKey">键值</param>
        /// <param name="strValue">数据信息</param>
        /// <returns>状态值，0表示成功，非0表示失败</returns>        
        public int ReadConfigTable(string strKey, ref string strValue)
        {
            int iRet = -1;
            if (CheckDBSource() == false)
            {
                return iRet;
            }

            SQLiteConnection objSQLiteConnection = null;

            // Name is the key column and Value the stored setting.
            string strSQLString = "SELECT Value FROM tb_Config WHERE Name=@Name;";
            try
            {
                objSQLiteConnection = new SQLiteConnection("data source=" + DBPath);
                objSQLiteConnection.Open();
                using (SQLiteCommand objSQLiteCommand = new SQLiteCommand(strSQLString))
                {
                    objSQLiteCommand.CommandText = strSQLString;
                    objSQLiteCommand.Parameters.AddWithValue("@Name", (strKey == null) ? "" : strKey);

                    objSQLiteCommand.Connection = objSQLiteConnection;
                    // ExecuteScalar gives null when no row has that Name. The as-cast also yields
                    // null for DBNull or any non-text value. In both cases strValue becomes null
                    // while the method returns 0.
                    strValue = objSQLiteCommand.ExecuteScalar() as string;
                }
                iRet = 0;
            }
            catch (Exception ex)
            {
                iRet = -2;
                objApplicationContext.WriteLog("BackupDBAccessor : Failed to Read Config Table. Exception : {0}", ex.Message);
            }
            finally
            {
                if (objSQLiteConnection != null)
                {
                    objSQLiteConnection.Close();
                }
            }

            return iRet;
        }

        /// <summary>
        /// 写配置表
        /// </summary>        
        /// <param name="strKey">键值</param>
        /// <param name="strValue">数据信息</param>
        /// <returns>状态值，0表示成功，非0表示失败</returns>        
        public int WriteConfigTable(string strKey, string strValue)
        {
            int iRet = -1;
            if (CheckDBSource() == false)
            {
                return iRet;
            }

            // Only an UPDATE is issued. A key with no existing row in tb_Config is not created,
            // and the call still returns 0, so keys must already exist in the database file.
            string strSQLString = "UPDATE tb_Config SET Value=@Value WHERE Name=@Name;";

            SQLiteConnection objSQLiteConnection = null;

            try
            {
                objSQLiteConnection = new SQLiteConnection("data source=" + DBPath);
                objSQLiteConnection.Open();
                using (SQLiteCommand objSQLiteCommand = new SQLiteCommand(strSQLString))
                {
                    objSQLiteCommand.CommandText = strSQLString;
                    // A null value is stored as "", so a later ReadConfigTable returns "" rather
                    // than null for it.
                    objSQLiteCommand.Parameters.AddWithValue("@Value", (strValue == null) ? "" : strValue);
                    objSQLiteCommand.Parameters.AddWithValue("@Name", (strKey == null) ? "" : strKey);

                    objSQLiteCommand.Connection = objSQLiteConnection;
                    objSQLiteCommand.ExecuteNonQuery();
                }

                iRet = 0;
            }
            catch (Exception ex)
            {
                iRet = -2;
                objApplicationContext.WriteLog("BackupDBAccessor : Failed to Write Config Table. Exception : {0}", ex.Message);
            }
            finally
            {
                if (objSQLiteConnection != null)
                {
                    objSQLiteConnection.Close();
                }
            }

            return iRet;
        }

        /// <summary>
        /// Returns true when the database file exists or was just copied into place. False means
        /// every caller stops with -1.
        /// </summary>
        private bool CheckDBSource()
        {
            bool bRet = false;

            if (File.Exists(DBPath))
            {
                bRet = true;
            }
            else
            {
                // The seed database is looked for in the application's base directory under the
                // same file name, for example "<AppBase>\iCareFone.db".
                string backupDBPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ICAREFONE_DB_NAME);
                if (File.Exists(backupDBPath))
                {
                    try
                    {
                        // The AppData folder is created first because File.Copy fails when the
                        // target folder is missing.
                        if (Directory.Exists(ICAREFONE_DB_PATH) == false)
                        {
                            Directory.CreateDirectory(ICAREFONE_DB_PATH);
                        }
                        // File.Copy is called without overwrite. If the target appears between the
                        // check and the copy, the copy throws; the error is logged and false is
                        // returned.
                        File.Copy(backupDBPath, DBPath);

                        bRet = true;
                    }
                    catch (Exception ex)
                    {
                        objApplicationContext.WriteLog("BackupDBAccessor : Failed to Copy Backup DB File. Exception : {0}", ex.Message);
                    }
                }
            }

            return bRet;
        }
    }
}
