/*
 * Loads goods configuration records from a JSON file and writes them back as JSON. ParseJson reads
 * the file and finds the MainProductGoodsConfig node in either of two shapes. It passes the array
 * to ParseGoodsConfigInfos, which validates each entry using the Read* and TryRead* helpers. Bad
 * data makes these helpers throw InvalidDataException, naming a location such as
 * GoodsConfigInfos[2].PID. ParseJson catches every exception, so callers get either a config or
 * null. ToJson always writes the array shape directly under MainProductGoodsConfig, which
 * ParseJson reads back through its array branch.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace CYSAREX.Common.Helper.TSConfig
{
    public class MainProductGoodsConfig
    {
        /// <summary>
        /// These property names are used for both writing and reading. Reads match them ignoring
        /// case, except the root key, which is looked up with exact case.
        /// </summary>
        private static readonly string _keyMainProductGoodsConfig = "MainProductGoodsConfig";
        private static readonly string _keyGoodsConfigInfos = "GoodsConfigInfos";
        private static readonly string _keyLanguage = "Language";
        private static readonly string _keyPid = "PID";
        private static readonly string _keyGoodsInfos = "GoodsInfos";
        private static readonly string _keyGoodsId = "GoodsId";
        private static readonly string _keyDescription = "Description";
        private static readonly string _keyCurrency = "Currency";
        private static readonly string _keyIsUsed = "IsUsed";

        /// <summary>
        /// 主产品语言PID禁用表
        /// </summary>
        public List<GoodsConfigInfo> GoodsConfigInfos { get; set; }

        /// <summary>
        /// 支持两种格式：
        /// 1){ "MainProductGoodsConfig":[ ... ] }
        /// 2){ "MainProductGoodsConfig":{ "GoodsConfigInfos":[ ... ] } }
        /// 内层属性名忽略大小写。
        /// </summary>
        public static MainProductGoodsConfig ParseJson(string sourceTsConfigPath)
        {
            // A blank path, a missing file, malformed JSON and every InvalidDataException from the
            // helpers all end in the catch below and return null.
            try
            {
                if (string.IsNullOrWhiteSpace(sourceTsConfigPath)) return null;
                if (!File.Exists(sourceTsConfigPath)) return null;

                string json;
                // Reads as UTF-8 by default. Byte-order-mark detection is on, so a file that
                // starts with another Unicode BOM is still decoded.
                using (var sr = new StreamReader(sourceTsConfigPath, Encoding.UTF8, true))
                {
                    json = sr.ReadToEnd();
                }

                // A top-level array or scalar is not a JObject, so it gives null here.
                var root = JToken.Parse(json) as JObject;
                if (root == null) return null;

                // This lookup uses exact case, so a root property spelled mainproductgoodsconfig
                // is not found.
                var mainNode = root[_keyMainProductGoodsConfig];
                if (mainNode == null || mainNode.Type == JTokenType.Null) return null;

                // This is shape 1, the shape ToJson writes. The node name passed on is used only
                // in error messages.
                if (mainNode.Type == JTokenType.Array)
                {
                    var cfg = new MainProductGoodsConfig();
                    cfg.GoodsConfigInfos = ParseGoodsConfigInfos(mainNode, sourceTsConfigPath, _keyMainProductGoodsConfig);
                    return cfg;
                }

                // This is shape 2, where the array sits under GoodsConfigInfos, matched ignoring
                // case. A node that is neither an array nor an object, or an object without that
                // property, falls through to return null.
                var mainObj = mainNode as JObject;
                if (mainObj != null)
                {
                    var gNode = TryGetTokenIgnoreCase(mainObj, _keyGoodsConfigInfos);
                    if (gNode != null && gNode.Type != JTokenType.Null)
                    {
                        var cfg = new MainProductGoodsConfig();
                        cfg.GoodsConfigInfos = ParseGoodsConfigInfos(gNode, sourceTsConfigPath, _keyGoodsConfigInfos);
                        return cfg;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 将配置对象序列化为主产品专用JSON结构。
        /// </summary>
        public static string ToJson(MainProductGoodsConfig config)
        {
            if (config == null) return null;

            try
            {
                var arr = BuildGoodsConfigInfosNode(config.GoodsConfigInfos);
                var root = new JObject();
                root[_keyMainProductGoodsConfig] = arr;
                return root.ToString(Formatting.Indented);
            }
            catch
            {
            }
            return null;
        }

        private static JArray BuildGoodsConfigInfosNode(List<GoodsConfigInfo> goodsConfigInfos)
        {
            var goodsConfigInfosNode = new JArray();
            // An empty array is returned instead of null, so the output always contains the root
            // key. Reading it back gives a config with an empty list.
            if (goodsConfigInfos == null || goodsConfigInfos.Count == 0) return goodsConfigInfosNode;

            foreach (var item in goodsConfigInfos)
            {
                var itemObj = new JObject();
                // A null entry is written as empty strings and PID 0 instead of being skipped, so
                // the output keeps one element per input element. Description and Currency fall
                // back to empty strings; Language is written as it is.
                itemObj[_keyLanguage] = item == null ? string.Empty : item.Language;
                itemObj[_keyPid] = item == null ? 0 : item.PID;
                itemObj[_keyDescription] = item == null ? string.Empty : item.Description ?? string.Empty;
                itemObj[_keyCurrency] = item == null ? string.Empty : item.Currency ?? string.Empty;

                var goodsInfosNode = new JArray();
                // A null GoodsInfos list is written as an empty array, and reading that back gives
                // an empty list, not null.
                if (item != null && item.GoodsInfos != null)
                {
                    foreach (var goods in item.GoodsInfos)
                    {
                        var goodsObj = new JObject();
                        goodsObj[_keyGoodsId] = goods == null ? 0 : goods.GoodsId;
                        // A null goods entry is written as GoodsId 0 with IsUsed false.
                        goodsObj[_keyIsUsed] = goods != null && goods.IsUsed;
                        goodsInfosNode.Add(goodsObj);
                    }
                }
                itemObj[_keyGoodsInfos] = goodsInfosNode;
                goodsConfigInfosNode.Add(itemObj);
            }

            return goodsConfigInfosNode;
        }

        private static List<GoodsConfigInfo> ParseGoodsConfigInfos(JToken goodsConfigInfosToken, string sourcePath, string parentName)
        {
            // Error messages name parentName and the element index, for example
            // GoodsConfigInfos[1] must be an object.
            var arr = goodsConfigInfosToken as JArray;
            if (arr == null)
            {
                throw new InvalidDataException(string.Format("source config invalid: {0} must be an array. file: {1}", parentName, sourcePath));
            }

            var result = new List<GoodsConfigInfo>();
            int index = 0;
            foreach (var token in arr)
            {
                var configObj = token as JObject;
                if (configObj == null)
                {
                    throw new InvalidDataException(string.Format(
                        "source config invalid: {0}[{1}] must be an object. file: {2}", parentName, index, sourcePath));
                }

                // Each entry is checked in this order: Language must not be blank, and PID must be
                // a positive int. Description and Currency may be absent and then stay null. The
                // first failure aborts the whole parse.
                var language = ReadRequiredString(configObj, _keyLanguage, sourcePath, parentName, index);
                var pid = ReadRequiredPositiveInt(configObj, _keyPid, sourcePath, parentName, index);
                var description = ReadOptionalString(configObj, _keyDescription);
                var currency = ReadOptionalString(configObj, _keyCurrency);

                var goodsInfos = ParseGoodsInfos(configObj, sourcePath, index, parentName);

                result.Add(new GoodsConfigInfo
                {
                    Language = language,
                    PID = pid,
                    Description = description,
                    Currency = currency,
                    GoodsInfos = goodsInfos
                });
                index++;
            }
            return result;
        }

        private static List<GoodsInfo> ParseGoodsInfos(JObject goodsConfigInfoNode, string sourcePath, int index, string parentName)
        {
            // A missing or null GoodsInfos property leaves GoodsInfos null. An empty array gives
            // an empty list.
            var goodsPropNode = TryGetTokenIgnoreCase(goodsConfigInfoNode, _keyGoodsInfos);
            if (goodsPropNode == null || goodsPropNode.Type == JTokenType.Null)
            {
                return null;
            }

            var goodsArr = goodsPropNode as JArray;
            if (goodsArr == null)
            {
                throw new InvalidDataException(string.Format(
                    "source config invalid: {0}[{1}].{2} must be an array. file: {3}",
                    parentName, index, _keyGoodsInfos, sourcePath));
            }

            var result = new List<GoodsInfo>();
            int goodsIndex = 0;
            foreach (var token in goodsArr)
            {
                int goodsId;
                // An element may be a bare id (a JSON integer or an integer string) or an object.
                // A bare id keeps IsUsed at its default of true. For example, [5,
                // {"goodsid":"7","isused":0}] gives (5, true) and (7, false).
                if (TryReadInt(token, out goodsId))
                {
                    if (goodsId <= 0)
                    {
                        throw new InvalidDataException(string.Format(
                            "source config invalid: {0}[{1}].{2}[{3}] must be positive. file: {4}",
                            parentName, index, _keyGoodsInfos, goodsIndex, sourcePath));
                    }
                    result.Add(new GoodsInfo
                    {
                        GoodsId = goodsId
                    });
                    goodsIndex++;
                    continue;
                }

                // Anything else is rejected here, including floats, booleans, non-numeric strings
                // and nested arrays.
                var goodsObj = token as JObject;
                if (goodsObj == null)
                {
                    throw new InvalidDataException(string.Format(
                        "source config invalid: {0}[{1}].{2}[{3}] must be object or int. file: {4}",
                        parentName, index, _keyGoodsInfos, goodsIndex, sourcePath));
                }

                // Errors for object elements report GoodsInfos with the inner goodsIndex, not the
                // outer entry index.
                goodsId = ReadRequiredPositiveInt(goodsObj, _keyGoodsId, sourcePath, _keyGoodsInfos, goodsIndex);
                // An absent or null IsUsed defaults to true, the same as GoodsInfo's own default.
                var isUsed = ReadOptionalBool(goodsObj, _keyIsUsed, true, sourcePath, _keyGoodsInfos, goodsIndex);
                result.Add(new GoodsInfo
                {
                    GoodsId = goodsId,
                    IsUsed = isUsed
                });
                goodsIndex++;
            }
            return result;
        }

        private static bool TryReadInt(JToken token, out int value)
        {
            value = 0;
            if (token == null || token.Type == JTokenType.Null) return false;

            if (token.Type == JTokenType.Integer)
            {
                // A JSON integer outside the int range makes ToObject<int> throw instead of
                // returning false. ParseJson's catch then turns that exception into null.
                value = token.ToObject<int>();
                return true;
            }

            if (token.Type == JTokenType.String)
            {
                // NumberStyles.Integer allows surrounding whitespace and a sign. So " -4 " parses
                // to -4 and is then rejected by the positivity checks, while "4.0" fails to parse.
                return int.TryParse(token.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            }

            return false;
        }

        private static bool TryReadBool(JToken token, out bool value)
        {
            value = false;
            if (token == null || token.Type == JTokenType.Null) return false;

            if (token.Type == JTokenType.Boolean)
            {
                value = token.ToObject<bool>();
                return true;
            }
            // Only 0 and 1 count as booleans. Any other integer, such as 2, returns false, and
            // ReadOptionalBool reports that as an error.
            if (token.Type == JTokenType.Integer)
            {
                int i;
                if (!TryReadInt(token, out i)) return false;
                if (i == 0 || i == 1)
                {
                    value = i == 1;
                    return true;
                }
                return false;
            }
            if (token.Type == JTokenType.String)
            {
                // The trimmed strings "1" and "0" are checked first. Any other text goes to
                // bool.TryParse, which accepts true or false in any letter case.
                var s = token.ToString().Trim();
                if (string.Equals(s, "1", StringComparison.Ordinal))
                {
                    value = true;
                    return true;
                }
                if (string.Equals(s, "0", StringComparison.Ordinal))
                {
                    value = false;
                    return true;
                }
                return bool.TryParse(s, out value);
            }
            return false;
        }

        private static JToken TryGetTokenIgnoreCase(JObject node, params string[] keyCandidates)
        {
            if (node == null || keyCandidates == null || keyCandidates.Length == 0) return null;
            for (int i = 0; i < keyCandidates.Length; i++)
            {
                var key = keyCandidates[i];
                if (string.IsNullOrWhiteSpace(key)) continue;
                // An exact-case match is preferred. Otherwise the first property in document order
                // that matches ignoring case is used, so if both pid and Pid exist, a lookup of
                // PID returns whichever appears first.
                var t = node[key];
                if (t != null) return t;
                var prop = node.Properties()
                    .FirstOrDefault(p => string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase));
                if (prop != null) return prop.Value;
            }
            return null;
        }

        private static string ReadRequiredString(JObject node, string propertyName, string sourcePath, string parentName, int index)
        {
            var token = TryGetTokenIgnoreCase(node, propertyName);
            if (token == null || token.Type == JTokenType.Null)
            {
                throw new InvalidDataException(string.Format(
                    "source config invalid: {0}[{1}].{2} is empty. file: {3}", parentName, index, propertyName, sourcePath));
            }
            // ToString gives the raw text of a string value, but numbers or objects also pass as
            // their JSON text. Only missing, null or blank values fail.
            var value = token.ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new InvalidDataException(string.Format(
                    "source config invalid: {0}[{1}].{2} is empty. file: {3}", parentName, index, propertyName, sourcePath));
            }
            return value;
        }

        private static string ReadOptionalString(JObject node, string propertyName)
        {
            var token = TryGetTokenIgnoreCase(node, propertyName);
            if (token == null || token.Type == JTokenType.Null) return null;
            return token.ToString();
        }

        private static int ReadRequiredPositiveInt(JObject node, string propertyName, string sourcePath, string parentName, int index)
        {
            var token = TryGetTokenIgnoreCase(node, propertyName);
            int value;
            // Missing, null, unparsable and non-positive values all give the same message. So
            // "PID": "abc" and "PID": 0 both report must be positive.
            if (token == null || token.Type == JTokenType.Null || !TryReadInt(token, out value) || value <= 0)
            {
                throw new InvalidDataException(string.Format(
                    "source config invalid: {0}[{1}].{2} must be positive. file: {3}", parentName, index, propertyName, sourcePath));
            }
            return value;
        }

        private static bool ReadOptionalBool(JObject node, string propertyName, bool defaultValue,
            string sourcePath, string parentName, int index)
        {
            var token = TryGetTokenIgnoreCase(node, propertyName);
            // A value that is present but that TryReadBool cannot read throws instead of falling
            // back to the default.
            if (token == null || token.Type == JTokenType.Null) return defaultValue;
            bool value;
            if (!TryReadBool(token, out value))
            {
                throw new InvalidDataException(string.Format(
                    "source config invalid: {0}[{1}].{2} must be bool. file: {3}", parentName, index, propertyName, sourcePath));
            }
            return value;
        }
    }
}
