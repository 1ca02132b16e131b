/*
 * Decides whether this launch is a first install, an update or neither. It keeps FirstVersion and
 * UpdateVersion values in an HKLM subkey named after the main process id. CheckOnStart first
 * migrates history: CompatibleOriginalInfo copies versions from an older SOFTWARE\Brand\Product
 * key, named in register.json, into the live key and into a Compatible backup key.
 * CompatibleBackupRegInfo then fills gaps in the live key from that backup. Only afterwards is the
 * running version compared with the stored ones. Every step swallows its own exceptions, which
 * leaves StartupUrl.None.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Reflection;
using System.Globalization;
using System.Diagnostics;

namespace CYSAREX.Common.Helper
{
    public class StartupUrlHelper
    {
        #region 私有字段

        /// <summary>
        /// HKLM root shared by every read and write here, opened once for the process. On 64-bit
        /// Windows it uses the 64-bit view, so a 32-bit process is not redirected to the
        /// WOW6432Node view.
        /// </summary>
        private static readonly RegistryKey _regRoot = Environment.Is64BitOperatingSystem ? RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64) : RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
        private static readonly string _regBasePath = @"SOFTWARE";
        private static readonly string _regStartupPath = @"Peldabex\StartupConfig";
        private static readonly string _brandValueName = "Brand";
        private static readonly string _productValueName = "Product";
        private static readonly string _firstVersionValueName = "FirstVersion";
        private static readonly string _updateVersionValueName = "UpdateVersion";
        /// <summary>
        /// Config file, looked up beside this assembly, that names the Brand and Product of the
        /// older registry location.
        /// </summary>
        private static readonly string _compatibleConfigFile = "register.json";
        private static readonly string _compatiblePath = "Compatible";

        #endregion

        #region 公开接口

        /// <summary>
        /// 检查是否需要更新注册表信息
        /// </summary>
        /// <returns></returns>
        public static StartupUrl CheckOnStart(int mainPid, string version = "", string brand = "", string product = "")
        {
            //兼容1.0旧版本的操作
            var url = StartupUrl.None;
            try
            {
                // Order matters. The original location is migrated first so the backup it writes
                // can feed CompatibleBackupRegInfo, and both run before the version check so
                // restored history affects the result.
                CompatibleOriginalInfo(mainPid);

                CompatibleBackupRegInfo(mainPid);

                // An explicit version wins; otherwise the main module's ProductVersion is used, or
                // FileVersion when that is empty. E.g. a ProductVersion of '2.1 beta' fails
                // Version.TryParse, FileVersion is not tried, and None is returned without writing
                // anything.
                var exeVersion = GetVersion(version);
                if(exeVersion == null)
                {
                    FileVersionInfo fileInfo;
                    using(var currentProcess = Process.GetCurrentProcess())
                    {
                        fileInfo = FileVersionInfo.GetVersionInfo(currentProcess.MainModule.FileName);
                    }
                    exeVersion = GetVersion(string.IsNullOrEmpty(fileInfo.ProductVersion) ? (fileInfo.FileVersion ?? "") : fileInfo.ProductVersion);
                }
                if(exeVersion == null)
                {
                    return url;
                }
                // Reached only with a parsed version; its result is what the method returns.
                url = UpdateRegInfo(mainPid, exeVersion, brand, product);
            }
            catch { }
            return url;
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 更新注册表信息
        /// </summary>
        /// <param name="exeVersion"></param>
        private static StartupUrl UpdateRegInfo(int mainPid, Version exeVersion, string brand = "", string product = "")
        {
            var url = StartupUrl.None;
            try
            {
                // Opens the per-pid key for writing, creating it when absent. If _regRoot is null
                // or creation fails, nothing is recorded and None is returned.
                var path = GetRegStartupPath(mainPid);
                using(RegistryKey registryKey = _regRoot?.OpenSubKey(path, true)
                     ?? _regRoot?.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if(registryKey == null)
                    {
                        return url;
                    }

                    //Update brand and product info
                    UpdateBrandAndProduct(registryKey, brand, product);

                    //Get reg info
                    Version regFirstVersion;
                    Version regUpdateVersion;
                    string regBrand;
                    string regProduct;
                    // Brand and product have just been written when non-empty. The versions read
                    // now decide the result.
                    GetRegVersionInfo(registryKey, out regFirstVersion, out regUpdateVersion, out regBrand, out regProduct);

                    url = UpdateVersion(registryKey, exeVersion, regFirstVersion, regUpdateVersion);
                }
            }
            catch { }
            return url;
        }

        /// <summary>
        /// 更新版本信息
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="exeVersion"></param>
        /// <param name="regFirstVersion"></param>
        /// <param name="regUpdateVersion"></param>
        private static StartupUrl UpdateVersion(RegistryKey registryKey, Version exeVersion, Version regFirstVersion, Version regUpdateVersion)
        {
            var url = StartupUrl.None;
            try
            {
                if(registryKey == null || exeVersion == null)
                {
                    return url;
                }

                // With no FirstVersion this is the first start: record it and report FirstInstall.
                // Otherwise the exe is compared with UpdateVersion, or with FirstVersion if no
                // update is recorded, and only a strictly greater version is written and reported
                // as UpdateInstall. E.g. with FirstVersion 1.0.0, an exe at 1.2.0 writes
                // UpdateVersion 1.2.0; the next start at 1.2.0 compares equal and gives None.
                var version = exeVersion.ToString();
                //没有历史记录，第一次启动
                if(regFirstVersion == null)
                {
                    url = StartupUrl.FirstInstall;
                    SetRegValueString(registryKey, _firstVersionValueName, version);
                }
                //启动版本大于已记录的版本，已更新
                else if((regUpdateVersion == null ? exeVersion.CompareTo(regFirstVersion) > 0 : exeVersion.CompareTo(regUpdateVersion) > 0))
                {
                    // Version treats unset parts as lower, so an exe of 1.2.0 counts as newer than
                    // a stored 1.2.
                    url = StartupUrl.UpdateInstall;
                    SetRegValueString(registryKey, _updateVersionValueName, version);
                }
            }
            catch { }
            return url;
        }

        /// <summary>
        /// 兼容原配注册表信息
        /// </summary>
        /// <param name="mainPid"></param>
        private static void CompatibleOriginalInfo(int mainPid)
        {
            // Any exception ends the migration here, including one from GetOriginalInfo, which has
            // no handler of its own.
            try
            {
                Version orignalFirstVersion;
                Version originalUpdateVersion;
                string brand;
                string product;
                // There is nothing to migrate unless register.json names a Brand and Product whose
                // registry key holds at least one version.
                GetOriginalInfo(out orignalFirstVersion, out originalUpdateVersion, out brand, out product);

                if(orignalFirstVersion == null && originalUpdateVersion == null)
                {
                    return;
                }

                var path = GetRegStartupPath(mainPid);
                using(RegistryKey registryKey = _regRoot?.OpenSubKey(path, true)
                     ?? _regRoot?.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    // In the live key, values already present are kept; only missing ones are
                    // filled from the original.
                    UpdateVersionIfNeed(registryKey, orignalFirstVersion, originalUpdateVersion);
                }


                path = GetRegStartupPath(mainPid, true);
                using(RegistryKey registryKey = _regRoot?.OpenSubKey(path, true)
                     ?? _regRoot?.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    // This three-argument overload overwrites. The backup key always takes the
                    // original's non-null versions, plus brand and product when they are
                    // non-empty.
                    UpdateVersion(registryKey, orignalFirstVersion, originalUpdateVersion);

                    UpdateBrandAndProduct(registryKey, brand, product);
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取原始信息
        /// </summary>
        /// <param name="firstVersion"></param>
        /// <param name="updateVersion"></param>
        /// <param name="brand"></param>
        /// <param name="product"></param>
        private static void GetOriginalInfo(out Version firstVersion, out Version updateVersion, out string brand, out string product)
        {
            firstVersion = null;
            updateVersion = null;
            brand = "";
            product = "";
            var config = GetRegisterConfig();
            if(config == null || string.IsNullOrEmpty(config.Brand) || string.IsNullOrEmpty(config.Product))
            {
                return;
            }
            brand = config.Brand;
            product = config.Product;

            // Path.Combine joins with the Windows backslash, giving SOFTWARE\Brand\Product. The
            // 32-bit view is tried before the 64-bit one.
            var path = Path.Combine(_regBasePath, brand, product);
            var root32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            var root64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var registryKey = root32?.OpenSubKey(path, true) ?? root64?.OpenSubKey(path, true);
            if(registryKey == null)
            {
                // Both base keys are disposed on each return path; the opened subkey is disposed
                // by the using block below.
                root32?.Dispose();
                root64?.Dispose();
                return;
            }

            using(registryKey)
            {
                //Get reg info
                string regBrand;
                string regProduct;
                GetRegVersionInfo(registryKey, out firstVersion, out updateVersion, out regBrand, out regProduct);
            }

            root32?.Dispose();
            root64?.Dispose();
        }

        /// <summary>
        /// 获取注册配置
        /// </summary>
        /// <returns></returns>
        private static StartupRegisterConfig GetRegisterConfig()
        {
            try
            {
                // Resolved from the executing assembly's folder, not the working directory.
                var codeFilePath = Assembly.GetExecutingAssembly().Location;
                var registerConfigFile = Path.Combine(Path.GetDirectoryName(codeFilePath), _compatibleConfigFile);
                if(!File.Exists(registerConfigFile))
                {
                    return null;
                }
                var json = File.ReadAllText(registerConfigFile);
                // Json.NET fills Brand and Product. A missing file or invalid JSON gives null.
                return JsonConvert.DeserializeObject<StartupRegisterConfig>(json);
            }
            catch { }
            return null;
        }       

        /// <summary>
        /// 兼容1.0备份的注册信息
        /// </summary>
        /// <param name="mainPid"></param>
        private static void CompatibleBackupRegInfo(int mainPid)
        {
            try
            {
                Version backupFirstVersion = null;
                Version backupUpdateVersion = null;

                var path = GetRegStartupPath(mainPid, true);
                // The backup key is only opened, never created. Without a backup, both versions
                // stay null and the method ends.
                using(RegistryKey registryKey = _regRoot?.OpenSubKey(path, true))
                {
                    if(registryKey != null)
                    {
                        //Get reg info
                        string regBrand;
                        string regProduct;
                        GetRegVersionInfo(registryKey, out backupFirstVersion, out backupUpdateVersion, out regBrand, out regProduct);
                    }
                }

                //No backup reg info
                if(backupFirstVersion == null && backupUpdateVersion == null)
                {
                    return;
                }

                path = GetRegStartupPath(mainPid);
                using(RegistryKey registryKey = _regRoot?.OpenSubKey(path, true)
                     ?? _regRoot?.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    // Restores into the live key only what it lacks; a live value wins even if it
                    // is older than the backup's.
                    UpdateVersionIfNeed(registryKey, backupFirstVersion, backupUpdateVersion);
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取版本
        /// </summary>
        /// <param name="versionStr"></param>
        /// <returns></returns>
        private static Version GetVersion(string versionStr)
        {
            Version version;
            // Version.TryParse needs two to four numeric parts, so '3' or '1.0-rc' give null just
            // as empty text does.
            if(string.IsNullOrEmpty(versionStr) || !Version.TryParse(versionStr, out version))
            {
                return null;
            }
            return version;
        }

        /// <summary>
        /// 获取版本信息
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="firstVersion"></param>
        /// <param name="updateVersion"></param>
        /// <param name="brand"></param>
        /// <param name="product"></param>
        private static void GetRegVersionInfo(RegistryKey registryKey, out Version firstVersion, out Version updateVersion, out string brand, out string product)
        {
            // Missing or unparsable versions come back null; brand and product come back as empty
            // strings when absent.
            firstVersion = GetVersion(GetRegValueString(registryKey, _firstVersionValueName));
            updateVersion = GetVersion(GetRegValueString(registryKey, _updateVersionValueName));
            brand = GetRegValueString(registryKey, _brandValueName);
            product = GetRegValueString(registryKey, _productValueName);
        }

        /// <summary>
        /// 获取注册表启动路径
        /// </summary>
        /// <param name="mainPid"></param>
        /// <param name="isBackup"></param>
        /// <returns></returns>
        private static string GetRegStartupPath(int mainPid, bool isBackup = false)
        {
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.CurrencyGroupSeparator = "";
            nfi.NumberGroupSeparator = "";
            nfi.PercentGroupSeparator = "";
            // Per-pid subkey, e.g. pid 1234 gives SOFTWARE\Peldabex\StartupConfig\1234, or
            // ...\Compatible\1234 for the backup. The group separators are blanked so digits are
            // never grouped.
            return isBackup ? Path.Combine(_regBasePath, _regStartupPath, _compatiblePath, mainPid.ToString("D", nfi))
                : Path.Combine(_regBasePath, _regStartupPath, mainPid.ToString("D", nfi));
        }

        /// <summary>
        /// 从注册表获取某个值
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="valueName"></param>
        /// <returns></returns>
        private static string GetRegValueString(RegistryKey registryKey, string valueName)
        {
            try
            {
                if(registryKey == null || string.IsNullOrEmpty(valueName))
                {
                    return string.Empty;
                }
                // An absent value gives an empty string. Other value kinds are converted with
                // ToString, so a DWORD 5 reads as '5'.
                return registryKey.GetValue(valueName)?.ToString() ?? "";
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// 将某个值放入注册表
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="valueName"></param>
        /// <param name="value"></param>
        private static bool SetRegValueString(RegistryKey registryKey, string valueName, string value)
        {
            try
            {
                if(registryKey == null || string.IsNullOrEmpty(valueName))
                {
                    return false;
                }
                // Passing a string stores a string value, and null is stored as empty. Callers
                // ignore the bool result.
                registryKey.SetValue(valueName, value ?? "");
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 更新注册表版本
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="firstVersion"></param>
        /// <param name="updateVersion"></param>
        private static void UpdateVersion(RegistryKey registryKey, Version firstVersion, Version updateVersion)
        {
            if(registryKey == null)
            {
                return;
            }
            // Overwrites each non-null version and leaves the value untouched for a null one.
            if(firstVersion != null)
            {
                SetRegValueString(registryKey, _firstVersionValueName, firstVersion.ToString());
            }
            if(updateVersion != null)
            {
                SetRegValueString(registryKey, _updateVersionValueName, updateVersion.ToString());
            }
        }

        /// <summary>
        /// 更新版本
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="restoreFirstVersion"></param>
        /// <param name="restoreUpdateVersion"></param>
        private static void UpdateVersionIfNeed(RegistryKey registryKey, Version restoreFirstVersion, Version restoreUpdateVersion)
        {
            if(registryKey == null)
            {
                return;
            }
            Version curFirstVersion;
            Version curUpdateVersion;
            string curBrand;
            string curProduct;
            // E.g. a live FirstVersion of 2.0 with a restore value of 1.0 stays 2.0, while a
            // missing UpdateVersion with a restore value of 1.5 becomes 1.5.
            GetRegVersionInfo(registryKey, out curFirstVersion, out curUpdateVersion, out curBrand, out curProduct);
            //Need restore first version
            if(curFirstVersion == null && restoreFirstVersion != null)
            {
                SetRegValueString(registryKey, _firstVersionValueName, restoreFirstVersion.ToString());
            }
            //Need restore update version
            if(curUpdateVersion == null && restoreUpdateVersion != null)
            {
                SetRegValueString(registryKey, _updateVersionValueName, restoreUpdateVersion.ToString());
            }
        }

        /// <summary>
        /// 更新brand和product
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="brand"></param>
        /// <param name="product"></param>
        private static void UpdateBrandAndProduct(RegistryKey registryKey, string brand, string product)
        {
            try
            {
                // Empty arguments leave any stored Brand or Product as they are.
                if(!string.IsNullOrEmpty(brand))
                {
                    SetRegValueString(registryKey, _brandValueName, brand);
                }
                if(!string.IsNullOrEmpty(product))
                {
                    SetRegValueString(registryKey, _productValueName, product);
                }
            }
            catch { }
        }

        #endregion
    }

    /// <summary>
    /// 启动注册配置
    /// </summary>
    public class StartupRegisterConfig
    {
        /// <summary>
        /// Filled from register.json. Both must be non-empty for GetOriginalInfo to look up the
        /// older key.
        /// </summary>
        public string Brand { get; set; }
        public string Product { get; set; }
    }
}
