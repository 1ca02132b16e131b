/*
 * Keeps backup records in a JSON file under the user's application-data folder, as a dictionary
 * keyed by each record's Date text. Each public method first calls CheckJsonSource, which seeds
 * the file from a template beside the executable when it is missing. The method then reads the
 * whole dictionary, and Write and Delete change it in memory and serialize all of it back. Return
 * codes are 0 for success, -1 for a null argument, -2 when no file is available, -3 when the read
 * yields null, and -4 from Delete when no record has that Date.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation.Data.Backup;
using CYSAREX.Common.Log;
using CYSAREX.Service;

namespace CYSAREX.Service.Database
{
    public class WhatsAppSerializerToJson: IWhatsAppSerializerToJson
    {
        private ApplicationContext objApplicationContext = null;
        private readonly string WHATSAPP_JSON_PATH = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Peldabex";
        private readonly string WHATSAPP_JSON_NAME = "WhatsAppBackupInfo.json";

        /// <summary>
        /// Set by the constructor and publicly settable; every read, every write and the seeding
        /// copy use it.
        /// </summary>
        public string JsonPath { get; set; }

        public WhatsAppSerializerToJson(ApplicationContext objApplicationContext)
        {
            this.objApplicationContext = objApplicationContext;
            JsonPath = System.IO.Path.Combine(WHATSAPP_JSON_PATH, WHATSAPP_JSON_NAME);
        }

        /// <summary>
        /// Removes the record stored under info.Date; the other fields of info are not compared.
        /// </summary>
        public int DeleteBackupFileInfo(BackupFileInfo info)
        {
            int nRet = -1;

            if(info == null)
            {
                return nRet;
            }

            if (!CheckJsonSource())
            {
                nRet = -2;
                return nRet;
            }

            Dictionary<string, BackupFileInfo> dicBakFile = (Dictionary<string, BackupFileInfo>)ObjSerializer.JsonToObject(JsonPath, typeof(Dictionary<string, BackupFileInfo>));

            if (dicBakFile == null)
            {
                objApplicationContext.WriteLog("WhatsAppSerializerToJson.DeleteBackupFileInfo : ObjSerializer.JsonToObject return null!");
                nRet = -3;
                return nRet;
            }

            // Remove returns false when the key is absent, which gives -4, but the file is
            // rewritten below in either case.
            nRet = (dicBakFile.Remove(info.Date) == true ? 0 : -4);

            ObjSerializer.ObjectToJson(dicBakFile, JsonPath);

            return nRet;
        }

        public int LoadBackupFileInfos(ref List<BackupFileInfo> infos)
        {
            // The list is replaced before any check, so on every failure code the caller gets an
            // empty list instead of its old contents.
            infos = new List<BackupFileInfo>();
            int nRet = -1;

            if (!CheckJsonSource())
            {
                nRet = -2;
                return nRet;
            }

            Dictionary<string, BackupFileInfo> dicBakFile = (Dictionary<string, BackupFileInfo>)ObjSerializer.JsonToObject(JsonPath, typeof(Dictionary<string, BackupFileInfo>));

            if (dicBakFile == null)
            {
                objApplicationContext.WriteLog("WhatsAppSerializerToJson.LoadBackupFileInfos : ObjSerializer.JsonToObject return null!");
                nRet = -3;
                return nRet;
            }

            // Records come out in the dictionary's enumeration order; nothing here sorts them by
            // Date.
            foreach(KeyValuePair<string, BackupFileInfo> kv in dicBakFile)
            {
                infos.Add(kv.Value);
            }

            nRet = 0;

            return nRet;
        }

        /// <summary>
        /// A record with the same Date text replaces the one stored under that Date. A missing or
        /// unparsable file starts a fresh dictionary.
        /// </summary>
        public int WriteBackupFileInfo(BackupFileInfo info)
        {
            int nRet = -1;

            if (info == null)
            {
                return nRet;
            }


            if (!CheckJsonSource())
            {
                nRet = -2;
                return nRet;
            }


            Dictionary<string, BackupFileInfo> dicBakFile = (Dictionary<string, BackupFileInfo>)ObjSerializer.JsonToObject(JsonPath, typeof(Dictionary<string, BackupFileInfo>));

            if (dicBakFile == null)
                dicBakFile = new Dictionary<string, BackupFileInfo>();

            // A null Date throws ArgumentNullException from the indexer, and nothing here catches
            // it.
            dicBakFile[info.Date] = info;

            ObjSerializer.ObjectToJson(dicBakFile,JsonPath);
            nRet = 0;
  
            return nRet;
        }

        /// <summary>
        /// Returns true when the file exists, or after copying the same-named template from the
        /// executable's folder; returns false when neither exists or the copy throws, and logs the
        /// copy failure.
        /// </summary>
        private bool CheckJsonSource()
        {
            bool bRet = false;
            if(System.IO.File.Exists(JsonPath))
            {
                bRet = true;
            }
            else
            {
                string jsonFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, WHATSAPP_JSON_NAME);
                if(System.IO.File.Exists(jsonFilePath))
                {
                    try
                    {
                        if (!System.IO.Directory.Exists(WHATSAPP_JSON_PATH)) System.IO.Directory.CreateDirectory(WHATSAPP_JSON_PATH);

                        System.IO.File.Copy(jsonFilePath, JsonPath);

                        bRet = true;

                    }
                    catch(Exception e)
                    {
                        
                        objApplicationContext.WriteLog("WhatsAppSerializerToJson : Failed to Copy WhatsApp Backup json File. Exception : {0}", e.Message);
                    }
                }
            }

            return bRet;
        }
    }
}
