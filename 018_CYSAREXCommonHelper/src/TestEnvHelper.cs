/*
 * Reads a named boolean flag from the TestEnvConfig section of TSConfig.json beside this assembly,
 * reading the file again on every call. Anything other than a value that parses as true gives
 * false. That covers a missing file, section or key, an empty key, and any error, which is logged.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 测试环境帮助类
    /// </summary>
    public class TestEnvHelper
    {
        #region 私有字段
        private static readonly string _configFileName = "TSConfig.json";
        private static readonly string _configType = "TestEnvConfig";
        #endregion

        /// <summary>
        /// 检查某个flag, 默认false
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool CheckTestEnvFlag(string key)
        {
            try
            {
                // A null or empty key returns false without touching the file.
                if(string.IsNullOrEmpty(key))
                {
                    return false;
                }
                var configPath = Assembly.GetExecutingAssembly().Location;
                configPath = Path.Combine(Path.GetDirectoryName(configPath), _configFileName);
                if(!File.Exists(configPath))
                {
                    return false;
                }
                using(StreamReader file = new StreamReader(configPath))
                using(JsonTextReader reader = new JsonTextReader(file))
                {
                    JObject o = (JObject)JToken.ReadFrom(reader);
                    // The key lookup is case-sensitive, e.g. 'UseMock' won't find 'usemock'. A
                    // JSON true, or the string "true" in any casing, counts as set.
                    if(o.ContainsKey(_configType) && o[_configType] != null && o[_configType][key] != null)
                    {
                        bool flag;
                        return bool.TryParse(o[_configType][key].ToString(), out flag) && flag;
                    }
                    reader.Close();
                    file.Close();
                }
            }
            catch(Exception ex)
            {
                LogHelper.Error("TestEnvHelper.CheckTestEnvFlag Exception:", ex);
            }
            return false;
        }
    }
}
