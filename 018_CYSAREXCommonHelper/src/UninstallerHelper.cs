/*
 * Writes a user status number into the UserTag property of an uninstaller's Configure.json and
 * reports the outcome as a code. The codes are 0 written, 1 status outside 1–9, 2 file not found,
 * 3 file empty, 4 serialized text empty, and 5 exception. Every non-zero outcome is logged as a
 * warning, and in those cases nothing is written.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CYSAREX.Common.Helper
{
    public static class UninstallerHelper
    {
        #region 私有字段
        private static readonly string _regStatusKey = "UserTag";
        private static readonly string _uninstallerFolderName = "Uninstall";
        private static readonly string _configFileName = "Configure.json";
        #endregion
        //Registry user status
        public static int UpdateUserRegistryStatus(int userRegStatus, string uninstallerFolderPath = "")
        {
            var code = 0;
            try
            {
                var minUrStatus = 1;
                var maxUrStatus = 9;
                // E.g. 0 or 10 returns 1 before any file is touched.
                if (userRegStatus < minUrStatus || userRegStatus > maxUrStatus)
                {
                    code = 1;
                    LogHelper.Warn(string.Format("UninstallerHelper.UpdateUserRegistryStatus Faild! Code: [{0}]", code));
                    return code;
                }

                var uninstallerConfigPath = "";
                var baseUninstallerPath = AppDomain.CurrentDomain.BaseDirectory.ToLower() ?? "";
                // Folder choice: empty means <base>\Uninstall. Text without a colon is joined to
                // the lowercased base directory, e.g. 'Tools\Un' gives
                // <base>\Tools\Un\Configure.json. Text with a colon, e.g. 'D:\App\Uninstall', is
                // used as the folder itself.
                if (string.IsNullOrEmpty(uninstallerFolderPath))
                {
                    uninstallerConfigPath = Path.Combine(baseUninstallerPath, _uninstallerFolderName, _configFileName);
                }
                else if (!uninstallerFolderPath.ToLower().Contains(":"))
                {
                    uninstallerConfigPath = Path.Combine(baseUninstallerPath, uninstallerFolderPath, _configFileName);
                }
                else
                {
                    uninstallerConfigPath = Path.Combine(uninstallerFolderPath, _configFileName);
                }

                if (string.IsNullOrEmpty(uninstallerConfigPath) || !File.Exists(uninstallerConfigPath))
                {
                    code = 2;
                    LogHelper.Warn(string.Format("UninstallerHelper.UpdateUserRegistryStatus Faild! Code: [{0}]", code));
                    return code;
                }

                //配置文件的编码是UTF8，不是UTF8是不会生效的
                var configJson = File.ReadAllText(uninstallerConfigPath, new UTF8Encoding(false));
                if (string.IsNullOrEmpty(configJson))
                {
                    code = 3;
                    LogHelper.Warn(string.Format("UninstallerHelper.UpdateUserRegistryStatus Faild! Code: [{0}]", code));
                    return code;
                }

                // Parse throws for text that isn't a JSON object, which ends in code 5. The status
                // replaces any existing UserTag or adds one, stored as a JSON number; other
                // properties are kept.
                var jsonObj = JObject.Parse(configJson);
                jsonObj[_regStatusKey] = userRegStatus;
                configJson = JsonConvert.SerializeObject(jsonObj, Newtonsoft.Json.Formatting.Indented);

                if (!string.IsNullOrEmpty(configJson))
                {
                    code = 0;
                    LogHelper.Warn(string.Format("UninstallerHelper.UpdateUserRegistryStatus Success! Code: [{0}]", code));

                    // The whole file is rewritten, indented, as UTF-8 without a byte order mark.
                    var utf8WithoutBom = new UTF8Encoding(false);
                    File.WriteAllText(uninstallerConfigPath, configJson, utf8WithoutBom);
                    return code;
                }

                code = 4;
                LogHelper.Warn(string.Format("UninstallerHelper.UpdateUserRegistryStatus Faild! Code: [{0}]", code));
                return code;
            }
            catch (Exception ex)
            {
                code = 5;
                // Logging is wrapped so a logger failure can't escape; code 5 is returned either
                // way.
                try
                {
                    LogHelper.Warn(string.Format("UninstallerHelper.UpdateUserRegistryStatus Faild! Code: [{0}]", code));
                    LogHelper.Error("UninstallerHelper.UpdateUserRegistryStatus Exception:", ex);
                }
                catch { }
            }
            return code;
        }

    }
}
