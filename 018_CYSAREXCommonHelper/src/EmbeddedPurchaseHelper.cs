/*
 * Reports whether the SiteSetting section of TSConfig.json, stored beside this assembly, sets
 * IsNeedHideEmbeddedPurchase to true. Each property read opens and parses the file again, so an
 * edit takes effect on the next read. A missing file, section or key, or any read or parse error,
 * gives false.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CYSAREX.Common.Helper
{
    public static class EmbeddedPurchaseHelper
    {
        #region 私有字段
        private static readonly string _configFileName = "TSConfig.json";
        private static readonly string _configType = "SiteSetting";
        private static readonly string _configKey = "IsNeedHideEmbeddedPurchase";
        #endregion
        #region 公有属性
        //Is need hide embedded purchase
        public static bool IsNeedHideEmbeddedPurchase
        {
            get
            {
                return CheckNeedHideEmbeddedPurchase();
            }
        }
        #endregion
        #region 内部方法
        /// <summary>
        /// 检查是否需要隐藏内嵌购买
        /// </summary>
        private static bool CheckNeedHideEmbeddedPurchase()
        {
            try
            {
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
                    // JObject lookups are case-sensitive. A root that isn't a JSON object makes
                    // the cast above throw, which is logged and returns false.
                    if(o.ContainsKey(_configType) && o[_configType] != null && o[_configType][_configKey] != null)
                    {
                        bool needHide;
                        // A JSON true counts, as does a string such as "True". Other values, e.g.
                        // 1 or "yes", fail TryParse and give false.
                        return bool.TryParse(o[_configType][_configKey].ToString(), out needHide) && needHide;
                    }
                    reader.Close();
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("EmbeddedPurchaseHelper.CheckNeedHideEmbeddedPurchase Exception:",ex);
            }
            return false;
        }
        #endregion
    }
}
