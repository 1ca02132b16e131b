/*
 * Stores string settings in a file, with each value AES-encrypted and Base64-encoded through
 * AESHelper.AESEncrypt and AESDecrypt using the instance key and IV. The flag set at construction
 * picks the storage. One choice is the appSettings section of a mapped .NET configuration file
 * through ConfigurationManager. The other is a list of key/value pairs that ObjSerializer keeps at
 * the same path. WriteConfig and ReadConfig branch on that flag, and a value reads back correctly
 * only with the key and IV used to write it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;

namespace CYSAREX.Common.Helper
{
    public class AppConfigHelper
    {
        ExeConfigurationFileMap _configFileMap;
        /// <summary>
        /// Used when the constructor gets no key or IV. AESHelper pads or cuts these strings to 32
        /// and 16 bytes.
        /// </summary>
        string _aes_key = "YOUR_AES_KEY";
        string _aes_Vec = "YOUR_AES_IV";
        string _configPath = "";
        bool _isUseConfigurationManager = true;

        public AppConfigHelper(string filePath, string aesKey = null, string aesVetor = null)
        {
            _configPath = filePath;
            _configFileMap = new ExeConfigurationFileMap { ExeConfigFilename = filePath };
            if (aesKey != null) _aes_key = aesKey;
            if (aesVetor != null) _aes_Vec = aesVetor;
        }

        /// <summary>
        /// 带加密读写，用于Key明文不宜就看的数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="isUseConfigurationManager">true为使用系统接口，False为使用Json</param>
        public AppConfigHelper(string filePath, bool isUseConfigurationManager, string aesKey = null, string aesVetor = null) : this(filePath, aesKey, aesVetor)
        {
            _isUseConfigurationManager = isUseConfigurationManager;
        }

        /// <summary>
        /// 写入数据（会自动判断是否存在）
        /// </summary>
        /// <param name="keyValue"></param>
        public void WriteConfig(KeyValuePair<string, string> keyValue)
        {
            try
            {
                // If AESEncrypt returns null, Convert.ToBase64String throws ArgumentNullException,
                // and the catch rethrows it.
                string encryptValue = Convert.ToBase64String(AESHelper.AESEncrypt(System.Text.Encoding.UTF8.GetBytes(keyValue.Value), _aes_key, _aes_Vec));
                if (_isUseConfigurationManager)
                {
                    WriteConfigByConfigManager(keyValue, encryptValue);
                }
                else
                {
                    var key = keyValue.Key;
                    // Passes a predicate that matches the key ignoring case under the current
                    // culture, so "Port" and "port" name the same entry.
                    ObjSerializer.AddorReplaceItem<KeyValuePair<string, string>>(new KeyValuePair<string, string>(key, encryptValue), _configPath, (x => x.Key.Equals(key, StringComparison.CurrentCultureIgnoreCase)));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        void WriteConfigByConfigManager(KeyValuePair<string, string> keyValue, string encryptValue)
        {
            // The file is opened afresh on every write and read, so changes already saved to it by
            // another instance are seen.
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(_configFileMap, ConfigurationUserLevel.None);

            var setting = config.AppSettings.Settings[keyValue.Key];
            // Settings[key] returns null for a missing key, so in that case the value is added
            // rather than replaced.
            if (setting == null)
            {
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement(keyValue.Key, encryptValue));
            }
            else
            {
                setting.Value = encryptValue;
            }
            //只重写本配置文件（但，也会先读取所有的配置文件及其hostconfig,及machine.exe的package，dll等），AllowLocation="false"不起作用;
            //没找到只读取文件的方式，直接用config文件的，可能会有个bug,但是似乎只有单测才会出现，运行时不会出现
            config.Save(ConfigurationSaveMode.Full, false);
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns>不存在返回空串</returns>
        public string ReadConfig(string key)
        {
            string decyptStr = string.Empty;

            try
            {
                string value = "";
                if (_isUseConfigurationManager)
                {
                    value = GetValueByConfigManager(key);
                }
                else
                {
                    value = GetValueByJson(key);
                    // The JSON list is read again here, and a match with a non-blank key overrides
                    // the value from GetValueByJson.
                    var matches = ObjSerializer.GetJsonList<KeyValuePair<string, string>>(_configPath).Find(x => x.Key.Equals(key, StringComparison.CurrentCultureIgnoreCase));
                    if (!string.IsNullOrWhiteSpace(matches.Key))
                        value = matches.Value;
                }

                // Null input, bad Base64, a null array from AESDecrypt reaching GetString and any
                // other failure all throw. The empty catch turns each of these into the empty
                // string.
                byte[] b = AESHelper.AESDecrypt(Convert.FromBase64String(value), _aes_key, _aes_Vec);
                decyptStr = System.Text.Encoding.UTF8.GetString(b);
            }
            catch
            { }
            return decyptStr;
        }

        string GetValueByJson(string key)
        {
            return ObjSerializer.GetJsonList<KeyValuePair<string, string>>(_configPath).Find(x => x.Key.Equals(key, StringComparison.CurrentCultureIgnoreCase)).Value;
        }

        string GetValueByConfigManager(string key)
        {
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(_configFileMap, ConfigurationUserLevel.None);
            var setting = config.AppSettings.Settings[key];
            // A missing, null or zero-length value all come back as the empty string.
            if (setting != null && setting.Value != null && setting.Value.Length > 0)
            {
                return setting.Value;
            }
            return string.Empty;
        }
    }
}
