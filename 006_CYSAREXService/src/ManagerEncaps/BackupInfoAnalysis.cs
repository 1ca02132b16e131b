/*
 * Reads a device backup folder's Info.plist and Manifest.plist into flat fields that the getters
 * return. Parse clears every field, records the folder, reads Info.plist and then Manifest.plist,
 * so Manifest values overwrite the date and device ID taken from Info. Only Manifest.plist decides
 * Parse's result; an Info.plist failure is ignored. Size comes from neither plist: it starts at
 * zero and is filled by UpdateBackupSize walking the folder, so callers call that after Parse. A
 * key that is missing, or stored with an unexpected node type, leaves its field at the reset
 * value.
 */
using System;
using System.IO;
using CYSAREX.Common.Helper;
using CYSAREX.Common.PList;
using CYSAREX.Common.PList.Nodes;
using CYSAREX.Foundation;

namespace CYSAREX.Service.ManagerEncaps
{
    /// <summary>
    /// 备份信息结构。
    /// </summary>
    public class BackupInfoAnalysis : IBackupInfoAnalysis
    {
        /// <summary>
        /// 本地保存路径。
        /// </summary>
        private string _path = string.Empty;

        /// <summary>
        /// 获取备份的显示名称。
        /// </summary>
        /// <returns></returns>
        public string GetDisplay()
        {
            // Returns the device name, the same value as GetName; it stays empty unless
            // Manifest.plist supplies DeviceName.
            return _name;
        }

        /// <summary>
        /// 设备固件版本。
        /// </summary>
        private string _version = string.Empty;

        /// <summary>
        /// 设备名称。
        /// </summary>
        private string _name = string.Empty;
     
        /// <summary>
        /// 手机号码。
        /// </summary>
        private string _phone = string.Empty;

        /// <summary>
        /// 设备型号。
        /// </summary>
        private string _productType = string.Empty;

        /// <summary>
        /// 产品系统版本。
        /// </summary>
        private string _productVersion = string.Empty;

        /// <summary>
        /// 设备序列号。
        /// </summary>
        private string _serialNumber = string.Empty;

        /// <summary>
        /// 设备唯一编码。
        /// </summary>
        private string _uuid = string.Empty;

        /// <summary>
        /// 设备备份时间。
        /// </summary>
        private DateTime _date;

        /// <summary>
        /// 设备备份大小。
        /// </summary>
        private ulong _size = 0;

        /// <summary>
        /// 备份选项。
        /// </summary>
        private UInt32 _options = UInt32.MaxValue;

        /// <summary>
        /// 备份是否加密。
        /// </summary>
        private bool _isEncrypted;

        /// <summary>
        /// 备份是否有自定义设置。
        /// </summary>
        private bool _isCustomized;

        /// <summary>
        /// 获取备份时间。
        /// </summary>
        /// <returns></returns>
        public DateTime GetDate()
        {
            // Manifest.plist's Date if present, otherwise Info.plist's Last Backup Date, otherwise
            // the default DateTime set by Reset.
            return _date;
        }

        /// <summary>
        /// 获取备份文件的名称。
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return _name;
        }

        /// <summary>
        /// 获取备份 options 选项。
        /// </summary>
        /// <returns></returns>
        public UInt32 GetOptions()
        {
            // UInt32.MaxValue means no Options entry was read; an Options string that fails to
            // parse gives 0 instead.
            return _options;
        }

        /// <summary>
        /// 获取备份文件保存的路径。
        /// </summary>
        /// <returns></returns>
        public string GetPath()
        {
            return _path;
        }

        /// <summary>
        /// 获取设备的电话号码。
        /// </summary>
        /// <returns></returns>
        public string GetPhone()
        {
            return _phone;
        }

        /// <summary>
        /// 获取产品的类型。
        /// </summary>
        /// <returns></returns>
        public string GetProductType()
        {
            return _productType;
        }

        /// <summary>
        /// 获取产品的系统版本。
        /// </summary>
        /// <returns></returns>
        public string GetProductVersion()
        {
            return this._productVersion;
        }

        /// <summary>
        /// 获取设备序列号。
        /// </summary>
        /// <returns></returns>
        public string GetSerial()
        {
            return _serialNumber;
        }

        /// <summary>
        /// 获取备份文件的大小。
        /// </summary>
        /// <returns></returns>
        public ulong GetSize()
        {
            // Zero until UpdateBackupSize runs, since Parse and Reset both leave the size at zero.
            return _size;
        }

        /// <summary>
        /// 更新备份文件的大小。
        /// </summary>
        /// <returns></returns>
        public bool UpdateBackupSize()
        {
            // The size is computed once per Parse: as an unsigned value it can only be zero here,
            // and any nonzero size is kept. Example: after Parse, the first call walks the folder
            // and stores, say, 1048576; a second call returns without touching the disk.
            if (_size <= 0)
            {
                // Sums the folder saved by Parse, so Parse must have set the path first.
                _size = (ulong)DiskHelper.GetFolderSize(_path);
            }

            // Always reports success, whether or not a size was computed.
            return true;
        }

        /// <summary>
        /// 获取设备唯一编码。
        /// </summary>
        /// <returns></returns>
        public string GetUuid()
        { 
            // Manifest.plist's UniqueDeviceID when present, else Info.plist's Unique Identifier.
            return _uuid;
        }

        /// <summary>
        /// 获取设备固件版本。
        /// </summary>
        /// <returns></returns>
        public string GetVersion()
        { 
            return _version;
        }

        /// <summary>
        /// 获取备份是否经过自定义。
        /// </summary>
        /// <returns></returns>
        public bool IsCustomized()
        { 
            return this._isCustomized;
        }

        /// <summary>
        /// 获取备份是否已经加密。
        /// </summary>
        /// <returns></returns>
        public bool IsEncrypted()
        {
            return this._isEncrypted;
        }

        /// <summary>
        /// 解析备份数据结构。
        /// </summary>
        /// <param name="path">备份数据结构目录路径。</param>
        /// <returns>成功或失败。</returns>
        public bool Parse(string path)
        {
            // An empty path returns false before Reset runs, so values from an earlier Parse stay
            // in place.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // 重置所有数据。
            this.Reset();

            // 保存备份数据目录。
            this._path = path;

            // 解析"Info.plist"文件。
            this.ParseInfoPlist(path);

            // 解析"Manifest.plist"文件。
            return this.ParseManifestPlist(path);
        }

        /// <summary>
        /// 重置所有数据。
        /// </summary>
        /// <returns></returns>
        public void Reset()
        { 
            // Restores the same defaults as the field declarations, including UInt32.MaxValue for
            // options and the default DateTime, so a reused instance carries nothing from an
            // earlier backup.
            _path = String.Empty;
            _version = String.Empty;
            _name = String.Empty;
            _phone = String.Empty;
            _productType = String.Empty;
            _productVersion = String.Empty;
            _serialNumber = String.Empty;
            _uuid = String.Empty;
            _date = new DateTime();
            _size = 0;
            _options = UInt32.MaxValue;
            _isEncrypted = false;
            _isCustomized = false;
        }

        /// <summary>
        /// 解析"Manifest.plist"文件。
        /// </summary>
        /// <param name="rootDir">备份文件路径。</param>
        /// <returns>成功或失败。</returns>
        private bool ParseManifestPlist(string rootDir)
        {
            // Any exception while opening or reading the plist is swallowed and yields false;
            // fields assigned before the exception keep their values.
            try
            {
                string manifestDir = Path.Combine(rootDir, "Manifest.plist");
                // A folder without Manifest.plist makes Parse fail, even though Info.plist values
                // may already be set.
                if (!File.Exists(manifestDir))
                {
                    return false;
                }

                // Opens read-only while letting other readers share the file.
                using (FileStream fs = new FileStream(manifestDir, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The root must be a dictionary; any other root type, or a null load result,
                    // fails the parse.
                    DictionaryNode dictionaryNode = PList.Load(fs) as DictionaryNode;
                    if (dictionaryNode == null)
                    {
                        return false;
                    }

                    // One node variable serves every lookup; each TryGetValue overwrites it
                    // through ref.
                    PNode pNode = null;
                    // This Date replaces the Last Backup Date that ParseInfoPlist stored earlier
                    // in Parse.
                    if (dictionaryNode.TryGetValue("Date", ref pNode))
                    {
                        DateNode dateNode = pNode as DateNode;
                        if (dateNode != null)
                        {
                            this._date = dateNode.Value;
                        }
                    }

                    if (dictionaryNode.TryGetValue("IsEncrypted", ref pNode))
                    {
                        BooleanNode booleanNode = pNode as BooleanNode;
                        if (booleanNode != null)
                        {
                            this._isEncrypted = booleanNode.Value;
                        }
                    }

                    // 获取Lockdown的值。
                    if (!dictionaryNode.TryGetValue("Lockdown", ref pNode))
                    {
                        // Without Lockdown the parse fails with Date and IsEncrypted already set;
                        // if Lockdown is not a dictionary, the cast below gives null, the next
                        // lookup throws, and the catch also returns false.
                        return false;
                    }

                    // 将之转换为字典类型。
                    DictionaryNode dictonarySecond = pNode as DictionaryNode;

                    // BuildVersion
                    if (dictonarySecond.TryGetValue("BuildVersion", ref pNode))
                    {
                        StringNode stringNode = pNode as StringNode;
                        if (stringNode != null)
                        {
                            // BuildVersion fills the field that GetVersion returns.
                            this._version = stringNode.Value;
                        }
                    }

                    // UniqueDeviceID
                    if (dictonarySecond.TryGetValue("UniqueDeviceID", ref pNode))
                    {
                        StringNode stringNode = pNode as StringNode;
                        if (stringNode != null)
                        {
                            // Overwrites the Unique Identifier that ParseInfoPlist may have
                            // stored.
                            this._uuid = stringNode.Value;
                        }
                    }

                    // DeviceName
                    if (dictonarySecond.TryGetValue("DeviceName", ref pNode))
                    {
                        StringNode stringNode = pNode as StringNode;
                        if (stringNode != null)
                        {
                            this._name = stringNode.Value;
                        }
                    }

                    // ProductType
                    if (dictonarySecond.TryGetValue("ProductType", ref pNode))
                    {
                        StringNode stringNode = pNode as StringNode;
                        if (stringNode != null)
                        {
                            this._productType = stringNode.Value;
                        }
                    }

                    // ProductVersion
                    if (dictonarySecond.TryGetValue("ProductVersion", ref pNode))
                    {
                        StringNode stringNode = pNode as StringNode;
                        if (stringNode != null)
                        {
                            this._productVersion = stringNode.Value;
                        }
                    }

                    // SerialNumber
                    if (dictonarySecond.TryGetValue("SerialNumber", ref pNode))
                    {
                        StringNode stringNode = pNode as StringNode;
                        if (stringNode != null)
                        {
                            this._serialNumber = stringNode.Value;
                        }
                    }
                }

                // Reached once the Lockdown dictionary was read; Lockdown keys that are absent
                // just leave their fields empty.
                return true;
            }
            catch
            {
                // nothing.
            }

            // Reached only through the catch.
            return false;
        }

        /// <summary>
        /// 解析"Info.plist"文件。
        /// </summary>
        /// <param name="rootDir">备份文件路径。</param>
        /// <returns>成功或失败。</returns>
        private bool ParseInfoPlist(string rootDir)
        {
            // Same error handling as ParseManifestPlist: exceptions are swallowed into false, and
            // Parse ignores the result either way.
            try
            {
                string infoPlist = Path.Combine(rootDir, "Info.plist");
                // A missing Info.plist does not fail Parse; Manifest.plist can still supply every
                // field except IsCustomized and Options.
                if (!File.Exists(infoPlist))
                {
                    return false;
                }

                using (FileStream fs = new FileStream(infoPlist, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    DictionaryNode dictionaryNode = PList.Load(fs) as DictionaryNode;
                    if (dictionaryNode == null)
                    {
                        return false;
                    }

                    PNode pNode = null;

                    // Last Backup Date
                    if (dictionaryNode.TryGetValue("Last Backup Date", ref pNode))
                    {
                        DateNode dateNode = pNode as DateNode;
                        if (dateNode != null)
                        {
                            // Provisional: a Date in Manifest.plist replaces it.
                            this._date = dateNode.Value;
                        }
                    }

                    // IsCustomized
                    if (dictionaryNode.TryGetValue("IsCustomized", ref pNode))
                    {
                        BooleanNode booleanNode = pNode as BooleanNode;
                        if (booleanNode != null)
                        {
                            this._isCustomized = booleanNode.Value;
                        }
                    }

                    // "UniqueDeviceID"
                    if (string.IsNullOrWhiteSpace(_uuid) && dictionaryNode.TryGetValue("Unique Identifier", ref pNode))
                    {
                        // Within Parse, Reset has just cleared _uuid and Manifest.plist is read
                        // afterwards, so the guard passes there; this value stands only if
                        // Manifest lacks UniqueDeviceID.
                        StringNode stringNode = pNode as StringNode;
                        if (stringNode != null)
                        {
                            this._uuid = stringNode.Value;
                        }
                    }

                    // Options
                    if (dictionaryNode.TryGetValue("Options", ref pNode))
                    {
                        StringNode stringNode = pNode as StringNode;
                        // Options is stored as a string node, not an integer node, so it is parsed
                        // here.
                        if (stringNode != null && stringNode.Value != null)
                        {
                            UInt32 u;
                            // The TryParse result is ignored: on failure u is 0, so "abc" sets
                            // options to 0 while "12" sets 12.
                            uint.TryParse(stringNode.Value, out u);
                            this._options = u;
                        }
                    }
                }

                // Success means the file loaded as a dictionary, whichever keys were present.
                return true;
            }
            catch
            {
                // nothing.
            }

            return false;
        }
    }
}
