/*
 * Writes the property-list metadata files into a backup folder. WriteBackupInfo checks which files
 * already exist under the folder. Manifest.plist is created only when absent. Info.plist is either
 * built from the device properties or, if present, updated with the new options. Each device field
 * is copied into the plist only when it is non-empty, and every file is saved in XML plist format.
 * Failures are logged through the application context; only a failed manifest write is rethrown to
 * the caller.
 */
using System;

using CYSAREX.Foundation.Data.Device;

using CYSAREX.Common.PList;
using CYSAREX.Common.PList.Nodes;

using System.IO;

namespace CYSAREX.Service.Backup
{
    public class BackupConstructService : IBackupConstructService
    {
        /// <summary>
        /// Used here only to log write failures.
        /// </summary>
        private ApplicationContext objApplicationContext;
        public BackupConstructService(ApplicationContext objApplicationContext)
        {
            this.objApplicationContext = objApplicationContext;
        }

        /// <summary>
        /// The date is used only when Info.plist is created; an existing Info.plist keeps its
        /// stored Last Backup Date because ModifyInfoFile never receives it.
        /// </summary>
        public void WriteBackupInfo(DeviceProperty objDeviceProperty, string localPath, DateTime date, uint ulOptions)
        {
            /////Manifest.plist
            string manifestPath = Path.Combine(localPath, "Manifest.plist");
            // An existing Manifest.plist is left untouched, so its device fields are not refreshed
            // on later backups into the same folder.
            if(!File.Exists(manifestPath)){
                BuildManifestFile(manifestPath, objDeviceProperty);
            }
            

            /////Info.plist
            string infoPath = Path.Combine(localPath, "Info.plist");
            if (!File.Exists(infoPath))
            {
                BuildInfoFile(infoPath, objDeviceProperty, date, ulOptions);
            }
            else{
                // An existing Info.plist only gets IsCustomized and Options entries added; its
                // device fields are not rebuilt.
                ModifyInfoFile(infoPath, ulOptions);
            }          
        }

        /// <summary>
        /// Despite its name, localPath here is the full path of the manifest file, not the backup
        /// folder.
        /// </summary>
        private void BuildManifestFile(string localPath, DeviceProperty objDeviceProperty)
        {
            DictionaryNode node = null;
            DictionaryNode lockdown = null;
            BooleanNode encrypted = null;
            StringNode str = null;

            #region Manifest.plist
            // The root dictionary holds IsEncrypted, which is always false, and a nested Lockdown
            // dictionary of device fields.
            node = new DictionaryNode();

            encrypted = new BooleanNode();
            encrypted.Value = false;
            node.Add("IsEncrypted", encrypted);

            lockdown = new DictionaryNode();
            // Each field is added only when non-empty, so a device with no populated properties
            // yields an empty Lockdown dictionary rather than a failure.
            if(!string.IsNullOrEmpty(objDeviceProperty.BuildVersion)){
                str = new StringNode();
                str.Value = objDeviceProperty.BuildVersion;
                lockdown.Add("BuildVersion", str);
            }

            if (!string.IsNullOrEmpty(objDeviceProperty.DeviceName))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.DeviceName;
                lockdown.Add("DeviceName", str);
            }

            if (!string.IsNullOrEmpty(objDeviceProperty.ProductType))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.ProductType;
                lockdown.Add("ProductType", str);
            }

            if (!string.IsNullOrEmpty(objDeviceProperty.ProductVersion))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.ProductVersion;
                lockdown.Add("ProductVersion", str);
            }

            if (!string.IsNullOrEmpty(objDeviceProperty.SerialNumber))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.SerialNumber;
                lockdown.Add("SerialNumber", str);
            }

            if (!string.IsNullOrEmpty(objDeviceProperty.UniqueDeviceID))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.UniqueDeviceID;
                lockdown.Add("UniqueDeviceID", str);
            }

            node.Add("Lockdown", lockdown);

            FileStream stream = null;
            try
            {
                // FileMode.Create truncates an existing file; failures are logged and
                // rethrown to the caller.
                stream = new FileStream(localPath, FileMode.Create, FileAccess.Write, FileShare.None);
                // The manifest is serialized as XML into the truncated file.
                PList.Save(node, stream, PListFormat.Xml);
            }
            catch (Exception ex)
            {
                objApplicationContext.WriteLog("BackupConstructService : Manifest File Create Failed. Exception : {0}", ex.Message);
                // The stream is disposed before rethrowing so the file handle is not held open
                // while the exception propagates.
                if (stream != null)
                {
                    stream.Dispose();
                }
                // A bare throw keeps the original stack trace for WriteBackupInfo's caller.
                throw;
            }
            if (stream != null)
            {
                stream.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// Builds the same device fields as the manifest, but as flat keys with spaces in their
        /// names, plus the date, IsCustomized and Options.
        /// </summary>
        private void BuildInfoFile(string localPath, DeviceProperty objDeviceProperty, DateTime date, uint ulOptions)
        {
            DictionaryNode node = null;
            BooleanNode booden = null;
            StringNode str = null;
            DateNode dateNode = null;
            
            #region Info.plist;
            node = new DictionaryNode();

            if (!string.IsNullOrEmpty(objDeviceProperty.BuildVersion))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.BuildVersion;
                node.Add("Build Version", str);
            }

            if (!string.IsNullOrEmpty(objDeviceProperty.DeviceName))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.DeviceName;
                node.Add("Device Name", str);
                // The same StringNode instance is added under both keys, so the device name
                // appears as both Device Name and Display Name.
                node.Add("Display Name", str);
            }

            // Unlike the device fields, the backup date is always written.
            dateNode = new DateNode();
            dateNode.Value = date;
            node.Add("Last Backup Date", dateNode);

            if (!string.IsNullOrEmpty(objDeviceProperty.ProductType))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.ProductType;
                node.Add("Product Type", str);
            }

            if (!string.IsNullOrEmpty(objDeviceProperty.ProductVersion))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.ProductVersion;
                node.Add("Product Version", str);
            }

            if (!string.IsNullOrEmpty(objDeviceProperty.SerialNumber))
            {
                str = new StringNode();
                str.Value = objDeviceProperty.SerialNumber;
                node.Add("Serial Number", str);
            }

            booden = new BooleanNode();
            booden.Value = true;
            node.Add("IsCustomized", booden);

            // Options are stored as decimal text; for example, ulOptions 6 is written as "6".
            str = new StringNode();
            str.Value = ulOptions.ToString();
            node.Add("Options", str);
            FileStream stream = null;
            try
            {
                stream = new FileStream(localPath, FileMode.Create, FileAccess.Write, FileShare.None);
                PList.Save(node, stream, PListFormat.Xml);
            }
            catch (Exception ex)
            {
                // Unlike the manifest, an Info.plist failure is only logged, so WriteBackupInfo
                // returns normally.
                objApplicationContext.WriteLog("BackupConstructService : Info File Create Failed. Exception : {0}", ex.Message);
            }
            if (stream != null)
            {
                stream.Dispose();
            }
            #endregion
        }

        private void ModifyInfoFile(string localPath, uint ulOptions)
        {
            DictionaryNode node = null;
            BooleanNode booden = null;
            StringNode str = null;

            FileStream stream = null;
            try
            {
                // The file is opened for read and write with no sharing, so loading and rewriting
                // go through one handle.
                stream = new FileStream(localPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                // If the root is not a dictionary, node is null and the file is left as it was.
                node = PList.Load(stream) as DictionaryNode;
                if (node != null)
                {
                    booden = new BooleanNode();
                    booden.Value = true;
                    node.Add("IsCustomized", booden);

                    str = new StringNode();
                    str.Value = ulOptions.ToString();
                    node.Add("Options", str);

                    // Truncating first means shorter new content leaves no stale bytes from the
                    // old file, and it moves the position back to the start before saving.
                    stream.SetLength(0);
                    PList.Save(node, stream, PListFormat.Xml);
                }
            }
            catch (Exception ex)
            {
                // Load or save failures are logged and not rethrown.
                objApplicationContext.WriteLog("BackupConstructService : Info File Modify Failed. Exception : {0}", ex.Message);
            }
            if (stream != null)
            {
                stream.Dispose();
            }
        }
    }
}
