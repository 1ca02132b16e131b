/*
 * Stores backup records and key/value settings in a local SQLite database file under the user's
 * application-data folder. Every public method first calls CheckDBSource, which seeds that file
 * from a template of the same name beside the executable when it is missing. Each method then
 * opens a fresh connection, runs one statement and disposes the connection in finally, so calls
 * share no open state. Return codes follow one convention: 0 on success, -1 when no database file
 * is available, and -2 when the statement throws, with the exception message logged through the
 * application context. ReadConfigTable also returns -1 for a missing key, and WriteConfigTable
 * relies on that to choose between UPDATE and INSERT.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SQLite;
using CYSAREX.Common.Log;
using CYSAREX.Common.Helper;
using CYSAREX.Service;
using CYSAREX.Foundation.Data.Backup;


namespace CYSAREX.Service.Database
{
    /// <summary>
    /// Keeps no connection open between calls, so each method stands alone and pays the cost of
    /// opening the file itself.
    /// </summary>
    public class DBAccessor : IDBAccessor
    {
        /// <summary>
        /// Set by the constructor but publicly settable; changing it redirects every later query
        /// and also the copy target used by CheckDBSource.
        /// </summary>
        public string DBPath { get; set; }

        /// <summary>
        /// Folder that holds the database file; CheckDBSource creates it when missing before
        /// copying the template into it.
        /// </summary>
        private readonly string ICAREFONE_DB_PATH = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Peldabex";
        private readonly string ICAREFONE_DB_NAME = "iCareFone.db";
        private ApplicationContext objApplicationContext = null;

        public DBAccessor(ApplicationContext objApplicationContext)
        {
            this.objApplicationContext = objApplicationContext;
            DBPath = System.IO.Path.Combine(ICAREFONE_DB_PATH, ICAREFONE_DB_NAME);
        }

        /// <summary>
        /// Reads every tb_Backup row, newest first by the stored Date column, and keeps only rows
        /// whose Path names an existing directory. infos is replaced only on success, so after -1
        /// or -2 the caller's list is left as it was.
        /// </summary>
        public int LoadBackupFileInfos(ref List<BackupFileInfo> infos)
        {
            int nRet = -1;

            if (!CheckDBSource())
                return nRet;

            List<BackupFileInfo> backupfiles = new List<BackupFileInfo>();
            SQLiteConnection dbConnection = null;
            SQLiteDataReader dataReader = null;
            string CmdText = "SELECT * FROM tb_Backup ORDER BY Date DESC;";
            try
            {
                // The connection string is built from DBPath on each call, so a changed DBPath
                // takes effect on the next call.
                dbConnection = new SQLiteConnection("data source=" + DBPath);
                dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(CmdText))
                {
                    command.CommandText = CmdText;
                    command.Connection = dbConnection;
                    dataReader = command.ExecuteReader();

                    while (dataReader.Read())
                    {
                        string sBackupFilePath = dataReader["Path"].ToString();
                        // Rows that point at a missing backup folder are skipped, not deleted, so
                        // they show up again if the folder comes back.
                        if(!string.IsNullOrEmpty(sBackupFilePath) && System.IO.Directory.Exists(sBackupFilePath))
                        {
                            BackupFileInfo fileinfo = new BackupFileInfo();
                            fileinfo.Model = dataReader["Model"].ToString();
                            fileinfo.Name = dataReader["Name"].ToString();
                            fileinfo.Date = dataReader["Date"].ToString();
                            fileinfo.Path = dataReader["Path"].ToString();
                            fileinfo.Owner = dataReader["Owner"].ToString();
                            ulong uiSize;
                            // A Size value that does not parse as an unsigned number reads as 0.
                            fileinfo.Size = (ulong)(ulong.TryParse(dataReader["Size"].ToString(), out uiSize) ? (long)uiSize : 0);
                            uint uiOption;
                            fileinfo.Options = (uint)(uint.TryParse(dataReader["Options"].ToString(), out uiOption) ? (int)uiOption : -1);
                            bool bIsEncrypted;
                            // IsEncrypted is stored as the text written by bool.ToString, such as
                            // True or False; anything bool.TryParse rejects reads as false.
                            fileinfo.IsEncrypted = (bool.TryParse(dataReader["IsEncrypted"].ToString(), out bIsEncrypted) ? bIsEncrypted : false);

                            backupfiles.Add(fileinfo);
                 
                        }
                    }
                }
                // Assigned only after the reader has finished, so an exception partway through
                // leaves the caller's list untouched.
                infos = backupfiles;
                nRet = 0;
            }
            catch (Exception e)
            {
                nRet = -2;
                objApplicationContext.WriteLog("DBAccessor : Failed to Load Backup File Infos. Exception : {0}", e.Message);
            }
            finally
            {
                // The reader is closed before its connection is disposed; either may still be null
                // if Open or ExecuteReader threw.
                if (dataReader != null)
                    dataReader.Close();

                if (dbConnection != null)
                    dbConnection.Dispose();
            }

            return nRet;
        }

        /// <summary>
        /// Returns the single row with the greatest Date value. An empty table still returns 0 and
        /// leaves info unchanged, so callers must preset info to tell that case apart. This method
        /// does not check that the backup folder still exists.
        /// </summary>
        public int ReadLastestBackupFileInfo(ref BackupFileInfo info)
        {
            int nRet = -1;

            if (!CheckDBSource())
                return nRet;

            SQLiteConnection dbConnection = null;
            SQLiteDataReader dataReader = null;
            string CmdText = "SELECT * FROM tb_Backup ORDER BY Date DESC LIMIT 1;";
            try
            {
                dbConnection = new SQLiteConnection("data source=" + DBPath);
                dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(CmdText))
                {
                    command.CommandText = CmdText;
                    command.Connection = dbConnection;
                    dataReader = command.ExecuteReader();

                    if (dataReader.Read())
                    {
                        BackupFileInfo fileinfo = new BackupFileInfo();
                        fileinfo.Model = dataReader["Model"].ToString();
                        fileinfo.Name = dataReader["Name"].ToString();
                        fileinfo.Date = dataReader["Date"].ToString();
                        fileinfo.Path = dataReader["Path"].ToString();
                        fileinfo.Owner = dataReader["Owner"].ToString();
                        ulong uiSize;
                        fileinfo.Size = (ulong)(ulong.TryParse(dataReader["Size"].ToString(), out uiSize) ? (long)uiSize : 0);
                        uint uiOption;
                        // A non-numeric Options value reads as 0 here.
                        fileinfo.Options = (uint)(uint.TryParse(dataReader["Options"].ToString(), out uiOption) ? (int)uiOption : 0);
                        bool bIsEncrypted;
                        fileinfo.IsEncrypted = (bool.TryParse(dataReader["IsEncrypted"].ToString(), out bIsEncrypted) ? bIsEncrypted : false);
                        // info is replaced by a new object rather than filled in, so other
                        // references to the caller's old object keep the old values.
                        info = fileinfo;
                    }
                }
                nRet = 0;
            }
            catch (Exception e)
            {
                nRet = -2;
                objApplicationContext.WriteLog("DBAccessor : Failed to Read Latest Backup File Info. Exception : {0}", e.Message);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (dbConnection != null)
                    dbConnection.Dispose();

            }

            return nRet;

        }

        /// <summary>
        /// Appends one row without checking for an existing row with the same Path, so writing the
        /// same backup twice stores two rows and both are returned by LoadBackupFileInfos.
        /// </summary>
        public int WriteBackupFileInfo(BackupFileInfo info)
        {
            int nRet = -1;

            if (!CheckDBSource())
                return nRet;

            string CmdText = "INSERT INTO tb_Backup(Model, Name, Date, Path, Owner, Size, Options, IsEncrypted) VALUES(@Model,@Name,@Date,@Path,@Owner,@Size,@Options,@IsEncrypted);";
            SQLiteConnection dbConnection = null;
            try
            {
                dbConnection = new SQLiteConnection("data source=" + DBPath);
                dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(CmdText))
                {
                    command.CommandText = CmdText;
                    command.Connection = dbConnection;
                    // Null strings are stored as empty text rather than NULL, so later reads get
                    // empty strings through ToString.
                    command.Parameters.AddWithValue("@Model", (info.Model == null ? "" : info.Model));
                    command.Parameters.AddWithValue("@Name", (info.Name == null ? "" : info.Name));
                    command.Parameters.AddWithValue("@Date", (info.Date == null ? "" : info.Date));
                    command.Parameters.AddWithValue("@Path", (info.Path == null ? "" : info.Path));
                    command.Parameters.AddWithValue("@Owner", (info.Owner == null ? "" : info.Owner));
                    // Numbers and the flag are stored as text that the read methods parse back;
                    // for example Size 1024 is stored as "1024" and IsEncrypted true as "True".
                    command.Parameters.AddWithValue("@Size", info.Size.ToString());
                    command.Parameters.AddWithValue("@Options", info.Options.ToString());
                    command.Parameters.AddWithValue("@IsEncrypted", info.IsEncrypted.ToString());
                    command.ExecuteNonQuery();
                }
                nRet = 0;
            }
            catch (Exception e)
            {
                nRet = -2;
                objApplicationContext.WriteLog("DBAccessor : Failed to Write Backup File Info. Exception : {0}", e.Message);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Dispose();
            }
            return nRet;
        }


        /// <summary>
        /// Matches on Path alone and removes every row with that Path; the other fields of info are
        /// ignored. Returns 0 even when no row matched.
        /// </summary>
        public int DeleteBackupFileInfo(BackupFileInfo info)
        {
            int nRet = -1;

            if (!CheckDBSource())
                return nRet;

            string CmdText = "DELETE FROM tb_Backup WHERE Path=@Path;";
            SQLiteConnection dbConnection = null;
            try
            {
                dbConnection = new SQLiteConnection("data source=" + DBPath);
                dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(CmdText))
                {
                    command.CommandText = CmdText;
                    command.Connection = dbConnection;
                    command.Parameters.AddWithValue("@Path", (info.Path == null ? "" : info.Path));
                    command.ExecuteNonQuery();

                }
                nRet = 0;
            }
            catch (Exception e)
            {
                nRet = -2;
                objApplicationContext.WriteLog("DBAccessor : Failed to Delete Backup File Info. Exception : {0}", e.Message);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Dispose();
            }

            return nRet;
        }

        //////////////////////////////////////////////////////////////////////////
        //Read & Write Record of Config
        //////////////////////////////////////////////////////////////////////////
        public int ReadConfigTable(string strKey, ref string strValue)
        {
            // Returns 0 only when a tb_Config row with Name equal to strKey exists; a missing key
            // leaves the result at -1 and strValue unchanged. A null key is looked up as empty
            // text.
            int nRet = -1;

            if (!CheckDBSource())
                return nRet;

            SQLiteConnection dbConnection = null;
            string CmdText = "SELECT Value FROM tb_Config WHERE Name=@Name;";
            try
            {
                dbConnection = new SQLiteConnection("data source=" + DBPath);
                dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(CmdText))
                {
                    command.CommandText = CmdText;
                    command.Connection = dbConnection;
                    command.Parameters.AddWithValue("@Name", (strKey == null ? "" : strKey));
                    object result = command.ExecuteScalar();
                    if (result != null)
                    {
                        nRet = 0;
                        // A non-text Value, including a NULL column, gives strValue null while the
                        // result is still 0.
                        strValue = result as string;
                    }
                }

            }
            catch (Exception e)
            {
                nRet = -2;
                objApplicationContext.WriteLog("DBAccessor : Failed to Read Config Table. Exception : {0}", e.Message);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Dispose();
            }

            return nRet;

        }

        /// <summary>
        /// Upserts one setting in two steps: a ReadConfigTable probe, then UPDATE when the key was
        /// found and INSERT otherwise.
        /// </summary>
        public int WriteConfigTable(string strKey, string strValue)
        {
            int nRet = -1;

            if (!CheckDBSource())
                return nRet;

            SQLiteConnection dbConnection = null;
            string CmdText = "UPDATE tb_Config SET Value=@Value WHERE Name=@Name;";
            string strOldValue = null;

            // Any non-zero probe result selects INSERT, including -2 from a failed read, not only
            // a missing key. The probe opens and closes its own connection before the write opens
            // another, and nothing locks the table between the two.
            if(ReadConfigTable(strKey,ref strOldValue) != 0)
            {
                CmdText = "insert into tb_Config (Name,Value) values (@Name,@Value)";
            }

            try
            {
                dbConnection = new SQLiteConnection("data source=" + DBPath);
                dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(CmdText))
                {
                    command.CommandText = CmdText;
                    command.Connection = dbConnection;
                    // Parameters are bound by name, so the order they are added in does not
                    // matter.
                    command.Parameters.AddWithValue("@Value", (strValue == null ? "" : strValue));
                    command.Parameters.AddWithValue("@Name", (strKey == null ? "" : strKey));
                    command.ExecuteNonQuery();

                }
                nRet = 0;
            }
            catch (Exception e)
            {
                nRet = -2;
                objApplicationContext.WriteLog("DBAccessor : Failed to Write Config Table. Exception : {0}", e.Message);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Dispose();
            }
            return nRet;
        }

        /// <summary>
        /// Reads the Config column of the first tb_ExportConfig row. An empty table leaves iConfig
        /// unchanged, while a row whose Config does not parse sets it to 0 because TryParse always
        /// writes its out argument; both cases return 0.
        /// </summary>
        public int ReadPhotoConfig(ref int iConfig)
        {
            int nRet = -1;

            if (!CheckDBSource())
                return nRet;

            SQLiteConnection dbConnection = null;
            SQLiteDataReader dataReader = null;
            string CmdText = "SELECT * FROM tb_ExportConfig LIMIT 0,1;";
            try
            {
                dbConnection = new SQLiteConnection("data source=" + DBPath);
                dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(CmdText))
                {
                    command.CommandText = CmdText;
                    command.Connection = dbConnection;
                    dataReader = command.ExecuteReader();

                    if (dataReader.Read())
                    {
                        int.TryParse(dataReader["Config"].ToString(), out iConfig);
                    }
                }
                nRet = 0;
            }
            catch (Exception e)
            {
                nRet = -2;
                objApplicationContext.WriteLog("DBAccessor : Failed to Read Config Table. Exception : {0}", e.Message);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (dbConnection != null)
                    dbConnection.Dispose();
            }

            return nRet;

        }

        public int WritePhotoConfig(int iConfig)
        {
            int nRet = -1;

            if (!CheckDBSource())
                return nRet;

            SQLiteConnection dbConnection = null;
            // There is no WHERE clause, so every row of tb_ExportConfig receives the value; with
            // an empty table nothing is written and 0 is still returned.
            string CmdText = string.Format("UPDATE tb_ExportConfig SET Config='{0}';", iConfig.ToString());
            try
            {
                dbConnection = new SQLiteConnection("data source=" + DBPath);
                dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(CmdText))
                {
                    command.CommandText = CmdText;
                    command.Connection = dbConnection;
                    command.ExecuteNonQuery();

                }
                nRet = 0;
            }
            catch (Exception e)
            {
                nRet = -2;
                objApplicationContext.WriteLog("DBAccessor : Failed to Write Config Table. Exception : {0}", e.Message);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Dispose();
            }
            return nRet;
        }

        //////////////////////////////////////////////////////////////////////////
        //Copy the default DB data to DB
        //////////////////////////////////////////////////////////////////////////
        private bool CheckDBSource()
        {
            // Returns true when the database file exists, or after copying the template of the
            // same name from the executable's folder into place. Returns false when neither file
            // exists or the copy throws; callers then return -1 without running their query.
            bool bRet = false;
            if(System.IO.File.Exists(DBPath))
            {
                bRet = true;
            }
            else
            {
                string defaultDBpath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, ICAREFONE_DB_NAME);
                if(System.IO.File.Exists(defaultDBpath))
                {
                    try
                    {
                        // The target folder has to exist before File.Copy, which does not create
                        // missing directories.
                        if (!System.IO.Directory.Exists(ICAREFONE_DB_PATH)) System.IO.Directory.CreateDirectory(ICAREFONE_DB_PATH);

                        // Copies without overwrite, so if the target file appears between the
                        // check and the copy, the copy throws and this method reports false.
                        System.IO.File.Copy(defaultDBpath, DBPath);

                        bRet = true;

                    }
                    catch(Exception e)
                    {
                        objApplicationContext.WriteLog("DBAccessor : Failed to Copy Backup DB File. Exception : {0}", e.Message);
                    }
                }
            }

            return bRet;
        }
    }
}
