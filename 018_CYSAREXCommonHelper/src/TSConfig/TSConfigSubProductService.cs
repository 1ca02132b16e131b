/*
 * Reads a sub-product's PID and goods settings from a tsconfig JSON file and validates them. It
 * can then render them as a standalone JSON fragment, or merge them into the AgentSupport section
 * of an override file placed beside a base tsconfig. Reading starts at ReadSubProductConfigByKey,
 * which loads the file, detects whether the SubProductPidConfig section is an array or an object,
 * and passes both layouts through BuildSubProductPidConfig so they face the same checks. Writing
 * starts at ApplyToAgentSupport, which loads the existing override, decrypts its AgentSupport
 * through ParseAgentSupportNode, records UpdateIds before overwriting ProdutctIds, then
 * re-encrypts the object and writes the file through a temporary copy. The instance holds only
 * read-only key names, so its methods need no particular call order.
 */
namespace CYSAREX.Common.Helper.TSConfig
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.ServiceProcess;
    using System.Text;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// 子产品 tsconfig 服务
    /// </summary>
    public class TsConfigSubProductService
    {
        #region fields

        /// <summary>
        /// JSON property names used when reading and writing sub-product entries. config_key is
        /// consulted only in the array layout, where it identifies which array element belongs to
        /// the requested key.
        /// </summary>
        private readonly string _config_key = "config_key";
        private readonly string _pidinfos_key = "pidinfos";
        private readonly string _mainpid_key = "MainPid";
        private readonly string _isEnableGoodsConfigKey = "IsEnableGoodsConfig";
        /// <summary>
        /// Name of the goods-config array that ApplyToAgentSupport writes at the override root,
        /// outside the encrypted AgentSupport string, and strips from inside AgentSupport.
        /// </summary>
        private readonly string _keyMainProductGoodsConfig = "MainProductGoodsConfig";
        //子产品buy_入参匹配
        private readonly string _keyGoodsConfigInfos = "GoodsConfigInfos";
        /// <summary>
        /// Property names inside each GoodsConfigInfos element and its GoodsInfos items. Lookups
        /// through TryGetTokenIgnoreCase match them in any letter case, while the Build methods
        /// write them exactly as spelled here.
        /// </summary>
        private readonly string _keyLanguage = "Language";
        private readonly string _keyPid = "PID";
        private readonly string _keyGoodsInfos = "GoodsInfos";
        private readonly string _keyGoodsId = "GoodsId";
        private readonly string _keyCurrency = "Currency";
        private readonly string _keyDescription = "Description";
        private readonly string _keyIsUsed = "IsUsed";

        /// <summary>
        /// Section and property names of the tsconfig layout. MainPID here is the spelling written
        /// into AgentSupport, while sub-product entries and ToJson use the MainPid key from the
        /// fields above.
        /// </summary>
        private const string SubProductSectionName = "SubProductPidConfig";
        private const string AgentSupportSectionName = "AgentSupport";
        private const string ProductIdsPropertyName = "ProdutctIds";
        private const string UpdateIdsPropertyName = "UpdateIds";
        private const string MainPidPropertyName = "MainPID";
        private const string ProductNameKey = "ProductName";
        /// <summary>
        /// The override file always sits in the same directory as the base tsconfig;
        /// GetOverrideTsConfigPath combines that directory with this name.
        /// </summary>
        private const string OverrideTsConfigFileName = "TSConfig.override.json";
        /// <summary>
        /// Key and IV text for the AgentSupport cipher. BuildFixedLengthBytes turns each into
        /// exactly 16 bytes, so an override written with one pair of strings can only be read back
        /// with the same pair.
        /// </summary>
        private const string AesKey = "YOUR_AES_KEY_HERE";
        private const string AesVector = "YOUR_AES_IV_HERE";
        /// <summary>
        /// Writing uses UTF-8 without a byte order mark. Reading uses the strict variant on the
        /// next line, so malformed bytes raise DecoderFallbackException instead of being silently
        /// replaced.
        /// </summary>
        private static readonly UTF8Encoding Utf8NoBom = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false);
        private static readonly UTF8Encoding Utf8Strict = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false, throwOnInvalidBytes: true);

        #endregion

        #region public methods

        /// <summary>
        /// 从源 tsconfig 读取指定子产品 key 的配置
        /// </summary>
        /// <param name="sourceTsConfigPath">源 tsconfig 文件路径</param>
        /// <param name="key">子产品 key，例如 Sample-Product</param>
        /// <returns>子产品 PID 配置</returns>
        public SubProductPidConfig ReadSubProductConfigByKey(string sourceTsConfigPath, string key)
        {
            // Both arguments are checked before any file access, so a blank path or key fails with
            // ArgumentException rather than an IO error.
            if (string.IsNullOrWhiteSpace(sourceTsConfigPath))
            {
                throw new ArgumentException("sourceTsConfigPath cannot be empty", nameof(sourceTsConfigPath));
            }

            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException("sub-product key cannot be empty", nameof(key));
            }

            // LoadRootObjectFromFile throws FileNotFoundException for a missing file, or
            // InvalidDataException for bad UTF-8, bad JSON, or a root that is not an object.
            var root = LoadRootObjectFromFile(sourceTsConfigPath);
            // Exact-case lookup: a section name spelled with different casing is treated as
            // missing.
            var sectionToken = root[SubProductSectionName];
            if (sectionToken == null || sectionToken.Type == JTokenType.Null)
            {
                throw new InvalidDataException($"Source file missing \"{SubProductSectionName}\" node: {sourceTsConfigPath}");
            }

            // The section may be an array of entries each tagged with config_key, or an object
            // keyed by sub-product key. Any other JSON type falls through to the final throw.
            if (sectionToken.Type == JTokenType.Array)
            {
                return ReadFromArrayFormat((JArray)sectionToken, key, sourceTsConfigPath);
            }

            if (sectionToken.Type == JTokenType.Object)
            {
                return ReadFromObjectFormat((JObject)sectionToken, key, sourceTsConfigPath);
            }

            throw new InvalidDataException($"\"{SubProductSectionName}\" node format is invalid. Only Array or Object is supported");
        }

        /// <summary>
        /// 将子产品配置序列化为 JSON 字符串
        /// </summary>
        /// <param name="config">子产品 PID 配置</param>
        /// <returns>JSON 字符串</returns>
        public string ToJson(SubProductPidConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            // Validation runs first, so a config with no PIDs, a MainPid outside PidInfos, or
            // goods entries that reference unknown PIDs never reaches the output.
            ValidateSubProductConfig(config);

            // Builds the object layout that ReadFromObjectFormat accepts, so the returned text can
            // be read back through ReadSubProductConfigByKey. Example: key "Sample-Product" with
            // PidInfos {English: 101} and nothing else yields {"SubProductPidConfig":
            // {"Sample-Product": {"pidinfos": {"English": 101}, "IsEnableGoodsConfig": false}}}.
            var root = new JObject();
            root[_pidinfos_key] = BuildPidInfosNode(config.PidInfos);
            // Optional fields are omitted rather than written as null; the readers treat a missing
            // property the same as a null one.
            if (config.MainPid.HasValue)
                root[_mainpid_key] = config.MainPid.Value;
            if (!string.IsNullOrWhiteSpace(config.ProductName))
                root[ProductNameKey] = config.ProductName;
            // Written even when false, unlike the optional fields around it.
            root[_isEnableGoodsConfigKey] = config.IsEnableGoodsConfig;
            // GoodsConfigInfos is emitted whenever it has entries, regardless of
            // IsEnableGoodsConfig. The count check also keeps BuildGoodsConfigInfosNode from
            // throwing on an empty list.
            if (config.GoodsConfigInfos != null && config.GoodsConfigInfos.Count > 0)
                root[_keyGoodsConfigInfos] = BuildGoodsConfigInfosNode(config.GoodsConfigInfos);
            var model = new JObject();
            model[config.Key] = root;

            // The sub-product entry sits under SubProductPidConfig, keyed by config.Key, which
            // validation has already confirmed is not blank.
            return new JObject { [SubProductSectionName] = model }.ToString(Formatting.Indented);
        }

        /// <summary>
        /// 将子产品配置写入或覆盖 override 文件的 AgentSupport.ProdutctIds（默认文件：TSConfig.override.json）
        /// </summary>
        /// <param name="targetTsConfigPath">当前服务使用的 base tsconfig 路径（用于定位同目录 override 文件）</param>
        /// <param name="subProductConfig">子产品 PID 配置</param>
        public void ApplyToAgentSupport(string targetTsConfigPath, SubProductPidConfig subProductConfig)
        {
            // The config is validated before the try block, so its ArgumentException reaches the
            // caller unwrapped. Every failure inside the try, including an invalid path from
            // GetOverrideTsConfigPath, becomes InvalidOperationException.
            if (string.IsNullOrWhiteSpace(targetTsConfigPath))
            {
                throw new ArgumentException("targetTsConfigPath cannot be empty", nameof(targetTsConfigPath));
            }

            ValidateSubProductConfig(subProductConfig);

            try
            {
                var overrideTsConfigPath = this.GetOverrideTsConfigPath(targetTsConfigPath);
                // A missing override file starts from an empty root. An existing one keeps all its
                // other top-level properties, since only AgentSupport and MainProductGoodsConfig
                // are touched below.
                var root = File.Exists(overrideTsConfigPath)
                    ? LoadRootObjectFromFile(overrideTsConfigPath)
                    : new JObject();

                // The base file's AgentSupport serves only as a fallback source for UpdateIds.
                // This returns null when the base file does not exist, but a base file with broken
                // JSON or an undecryptable AgentSupport still throws.
                var baselineAgentSupport = TryLoadAgentSupportFromTsConfig(targetTsConfigPath);
                // Works on a decrypted or cloned copy of the override's AgentSupport, or on an
                // empty object if the override has none yet.
                var agentSupport = GetAgentSupportObjectForUpdate(root);

                // Must run before ProdutctIds is overwritten on the next line. Otherwise UpdateIds
                // would capture the new sub-product PIDs instead of the ones in effect before the
                // first apply.
                EnsureUpdateIdsBeforeOverwrite(agentSupport, baselineAgentSupport);

                // Replaces the whole ProdutctIds object, so language keys from a previous apply
                // that are absent from the new PidInfos disappear.
                agentSupport[ProductIdsPropertyName] = BuildPidInfosNode(subProductConfig.PidInfos);
                // MainPID and ProductName mirror the config exactly: when a value is missing, any
                // stale property left by an earlier apply is removed rather than kept.
                if (subProductConfig.MainPid.HasValue)
                {
                    agentSupport[MainPidPropertyName] = subProductConfig.MainPid.Value;
                }
                else
                {
                    agentSupport.Remove(MainPidPropertyName);
                }

                if (!string.IsNullOrWhiteSpace(subProductConfig.ProductName))
                {
                    agentSupport[ProductNameKey] = subProductConfig.ProductName;
                }
                else
                {
                    agentSupport.Remove(ProductNameKey);
                }

                // 误导：IsEnableGoodsConfig和MainProductGoodsConfig不一定是主产品的配置
                // 这两个都是由子产品使用
                agentSupport[_isEnableGoodsConfigKey] = subProductConfig.IsEnableGoodsConfig;
                // Goods settings are never kept inside the encrypted AgentSupport. Any copy there
                // is dropped, and when goods config is enabled the data goes to the plain root
                // property below.
                agentSupport.Remove(_keyMainProductGoodsConfig);
                agentSupport.Remove(_keyGoodsConfigInfos);

                // When disabled, GoodsConfigInfos is not written anywhere even if it has entries,
                // and a root MainProductGoodsConfig from a previous apply is removed. When
                // enabled, validation has already ensured the list is non-empty, so the build call
                // cannot hit its empty-list guard.
                if(subProductConfig.IsEnableGoodsConfig)
                {
                    root[_keyMainProductGoodsConfig] = BuildGoodsConfigInfosNode(subProductConfig.GoodsConfigInfos);
                } 
                else
                {
                    root.Remove(_keyMainProductGoodsConfig);
                }
                
                // The updated object is stored as a Base64 string, replacing a plain-object
                // AgentSupport if the override previously held one. ParseAgentSupportNode accepts
                // both forms on the next read.
                root[AgentSupportSectionName] = EncryptAgentSupport(agentSupport);

                // Written through a temporary file, so a failure while writing the JSON text
                // leaves any existing override untouched.
                WriteJsonToFile(overrideTsConfigPath, root);
            }
            catch (Exception ex)
            {
                // The base path is included in the message, and the original cause stays available
                // as the inner exception.
                throw new InvalidOperationException($"Failed to write AgentSupport override. Base file: {targetTsConfigPath}", ex);
            }
        }

        /// <summary>
        /// 根据 base tsconfig 路径推导同目录 override 文件路径
        /// </summary>
        /// <param name="baseTsConfigPath">base tsconfig 文件路径</param>
        /// <returns>override tsconfig 文件路径</returns>
        public string GetOverrideTsConfigPath(string baseTsConfigPath)
        {
            if (string.IsNullOrWhiteSpace(baseTsConfigPath))
            {
                throw new ArgumentException("baseTsConfigPath cannot be empty", nameof(baseTsConfigPath));
            }

            string baseFullPath;
            try
            {
                // GetFullPath resolves a relative path against the process's current directory. A
                // malformed path is rethrown as ArgumentException, with the original exception
                // kept as the inner exception.
                baseFullPath = Path.GetFullPath(baseTsConfigPath);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("baseTsConfigPath is invalid", nameof(baseTsConfigPath), ex);
            }

            // GetDirectoryName yields null for a root path; in that case the current directory is
            // used instead. Example: "config/TSConfig.json" run from working directory D resolves
            // to D/config/TSConfig.override.json.
            var baseDirectory = Path.GetDirectoryName(baseFullPath);
            if (string.IsNullOrWhiteSpace(baseDirectory))
            {
                baseDirectory = Directory.GetCurrentDirectory();
            }

            return Path.Combine(baseDirectory, OverrideTsConfigFileName);
        }

        /// <summary>
        /// Returns an editable AgentSupport object from either stored form: a plain JSON object, or
        /// the Base64 ciphertext produced by EncryptAgentSupport. Throws InvalidDataException when
        /// the node is missing, null, of another JSON type, or cannot be decrypted and parsed.
        /// </summary>
        public JObject ParseAgentSupportNode(JToken agentSupportNode)
        {
            if (agentSupportNode == null || agentSupportNode.Type == JTokenType.Null)
            {
                throw new InvalidDataException("AgentSupport node is missing");
            }

            if (agentSupportNode.Type == JTokenType.Object)
            {
                // Deep clone, so edits to the result do not alter the document the node belongs
                // to.
                return (JObject)agentSupportNode.DeepClone();
            }

            // Any string is treated as ciphertext. A plain string that is not Base64 output of
            // EncryptAgentSupport fails during decoding or decryption.
            if (agentSupportNode.Type == JTokenType.String)
            {
                var encryptedValue = agentSupportNode.ToString();
                return DecryptAgentSupport(encryptedValue);
            }

            throw new InvalidDataException("AgentSupport node must be object or encrypted string");
        }

        /// <summary>
        /// 验证子产品配置数据完整性
        /// </summary>
        private void ValidateSubProductConfig(SubProductPidConfig subProductConfig)
        {
            // Mirrors the checks of BuildSubProductPidConfig and adds per-entry PidInfos checks.
            // Failures raise ArgumentException naming subProductConfig, because this data comes
            // from the caller rather than from a file.
            if (subProductConfig == null)
            {
                throw new ArgumentNullException(nameof(subProductConfig));
            }

            if (string.IsNullOrWhiteSpace(subProductConfig.Key))
            {
                throw new ArgumentException("subProductConfig.Key cannot be empty", nameof(subProductConfig));
            }

            if (subProductConfig.PidInfos == null || subProductConfig.PidInfos.Count == 0)
            {
                throw new ArgumentException("subProductConfig.PidInfos cannot be empty", nameof(subProductConfig));
            }

            // Each PID must be positive and each language key non-blank. The same PID under two
            // different languages is accepted.
            foreach (var item in subProductConfig.PidInfos)
            {
                if (string.IsNullOrWhiteSpace(item.Key))
                {
                    throw new ArgumentException("subProductConfig.PidInfos contains empty language key", nameof(subProductConfig));
                }

                if (item.Value <= 0)
                {
                    throw new ArgumentException($"subProductConfig.PidInfos.{item.Key} must be a positive integer", nameof(subProductConfig));
                }
            }

            // 验证 MainPid 存在于 PidInfos 中
            if (subProductConfig.MainPid.HasValue)
            {
                // Checked against values, not keys. Example: PidInfos {English: 101, German: 102}
                // accepts MainPid 102 but rejects 103.
                if (!subProductConfig.PidInfos.Values.Contains(subProductConfig.MainPid.Value))
                {
                    throw new ArgumentException($"subProductConfig.MainPid must exist in PidInfos", nameof(subProductConfig));
                }
            }

            // Null means no product name. A name that is present but blank or whitespace-only is
            // rejected rather than treated as absent.
            if (subProductConfig.ProductName != null && string.IsNullOrWhiteSpace(subProductConfig.ProductName))
            {
                throw new ArgumentException("subProductConfig.ProductName cannot be empty", nameof(subProductConfig));
            }

            // Enabling goods config requires at least one entry. The reverse is allowed, so
            // entries may exist while the flag is false.
            if (subProductConfig.IsEnableGoodsConfig)
            {
                if (subProductConfig.GoodsConfigInfos == null || subProductConfig.GoodsConfigInfos.Count == 0)
                {
                    throw new ArgumentException($"subProductConfig.{_isEnableGoodsConfigKey} is true but {_keyGoodsConfigInfos} is empty", nameof(subProductConfig));
                }
            }

            // With no goods entries there is nothing more to check.
            if (subProductConfig.GoodsConfigInfos == null || subProductConfig.GoodsConfigInfos.Count == 0)
            {
                return;
            }

            // Every goods entry must point at a PID from PidInfos; the set makes each lookup
            // constant time. Example: with PidInfos {English: 101}, an entry with PID 102 fails,
            // and its index appears in the message.
            var pidSet = new HashSet<int>(subProductConfig.PidInfos.Values);
            for (int index = 0; index < subProductConfig.GoodsConfigInfos.Count; index++)
            {
                var goodsConfigInfo = subProductConfig.GoodsConfigInfos[index];
                if (goodsConfigInfo == null)
                {
                    throw new ArgumentException($"subProductConfig.{_keyGoodsConfigInfos}[{index}] cannot be null", nameof(subProductConfig));
                }

                if (string.IsNullOrWhiteSpace(goodsConfigInfo.Language))
                {
                    throw new ArgumentException($"subProductConfig.{_keyGoodsConfigInfos}[{index}].{_keyLanguage} cannot be empty", nameof(subProductConfig));
                }

                if (goodsConfigInfo.PID <= 0)
                {
                    throw new ArgumentException($"subProductConfig.{_keyGoodsConfigInfos}[{index}].{_keyPid} must be a positive integer", nameof(subProductConfig));
                }

                if (!pidSet.Contains(goodsConfigInfo.PID))
                {
                    throw new ArgumentException($"subProductConfig.{_keyGoodsConfigInfos}[{index}].{_keyPid}={goodsConfigInfo.PID} must exist in PidInfos", nameof(subProductConfig));
                }

                if (goodsConfigInfo.GoodsInfos == null || goodsConfigInfo.GoodsInfos.Count == 0)
                {
                    throw new ArgumentException($"subProductConfig.{_keyGoodsConfigInfos}[{index}].{_keyGoodsInfos} cannot be empty", nameof(subProductConfig));
                }

                // Every goods item must be non-null with a positive GoodsId; IsUsed is not
                // checked.
                for (int goodsIndex = 0; goodsIndex < goodsConfigInfo.GoodsInfos.Count; goodsIndex++)
                {
                    var goodsInfo = goodsConfigInfo.GoodsInfos[goodsIndex];
                    if (goodsInfo == null || goodsInfo.GoodsId <= 0)
                    {
                        throw new ArgumentException($"subProductConfig.{_keyGoodsConfigInfos}[{index}].{_keyGoodsInfos}[{goodsIndex}].{_keyGoodsId} must be a positive integer", nameof(subProductConfig));
                    }
                }
            }
        }

        /// <summary>
        /// Records the product IDs that were in force before the first sub-product apply. Once the
        /// override's AgentSupport has a non-null UpdateIds, it is left as is, so repeated applies
        /// never change it.
        /// </summary>
        private void EnsureUpdateIdsBeforeOverwrite(JObject overrideAgentSupportObject, JObject baselineAgentSupportObject)
        {
            if (overrideAgentSupportObject == null)
            {
                throw new ArgumentNullException(nameof(overrideAgentSupportObject));
            }

            var existingUpdateIdsToken = overrideAgentSupportObject[UpdateIdsPropertyName];
            if (existingUpdateIdsToken != null && existingUpdateIdsToken.Type != JTokenType.Null)
            {
                return;
            }

            // The override's own ProdutctIds is preferred; the base file's value is used only when
            // the override has none.
            var productIdsSource = overrideAgentSupportObject[ProductIdsPropertyName];
            if (productIdsSource == null || productIdsSource.Type == JTokenType.Null)
            {
                // 当前override中没有可供作为UpdateIds的来源时，再回退用base的productIds
                //UpdateIds基于Base的ProductIds
                if (baselineAgentSupportObject != null)
                {
                    // baselineAgentSupportObject is null when the base file is missing or has no
                    // AgentSupport, which leaves no source at all.
                    productIdsSource = baselineAgentSupportObject[ProductIdsPropertyName];
                }
            }

            // With no source in either file, UpdateIds stays absent. A later apply would then find
            // the ProdutctIds written by this one and copy those instead.
            if (productIdsSource != null && productIdsSource.Type != JTokenType.Null)
            {
                // Deep clone, so UpdateIds gets its own copy of the token rather than sharing one
                // with ProdutctIds.
                overrideAgentSupportObject[UpdateIdsPropertyName] = productIdsSource.DeepClone();
            }
        }

        /// <summary>
        /// A missing or null AgentSupport yields a fresh empty object, so a first apply on an empty
        /// override needs no special case.
        /// </summary>
        private JObject GetAgentSupportObjectForUpdate(JObject root)
        {
            if (root == null)
            {
                throw new ArgumentNullException(nameof(root));
            }

            var node = root[AgentSupportSectionName];
            if (node == null || node.Type == JTokenType.Null)
            {
                return new JObject();
            }

            return ParseAgentSupportNode(node);
        }

        /// <summary>
        /// Unlike LoadRootObjectFromFile, returns null instead of throwing for a blank path or a
        /// missing file. It also returns null for a file without AgentSupport.
        /// </summary>
        private JObject TryLoadAgentSupportFromTsConfig(string tsConfigPath)
        {
            if (string.IsNullOrWhiteSpace(tsConfigPath) || !File.Exists(tsConfigPath))
            {
                return null;
            }

            var root = LoadRootObjectFromFile(tsConfigPath);
            var node = root[AgentSupportSectionName];
            if (node == null || node.Type == JTokenType.Null)
            {
                return null;
            }

            return ParseAgentSupportNode(node);
        }

        /// <summary>
        /// 从数组格式读取子产品配置
        /// </summary>
        private SubProductPidConfig ReadFromArrayFormat(JArray sectionArray, string key, string sourcePath)
        {
            // Entries that are not objects are skipped silently. If several entries share a
            // config_key value, the first match wins.
            foreach (var item in sectionArray)
            {
                if (item is JObject itemObject)
                {
                    var keyToken = itemObject[_config_key];
                    // Ordinal comparison, so the key's casing must match exactly. A missing
                    // config_key gives null, which never equals the non-blank key.
                    if (!string.Equals(keyToken?.ToString(), key, StringComparison.Ordinal))
                    {
                        continue;
                    }

                    // Only pidinfos is looked up with exact casing here; the other fields go
                    // through the case-insensitive readers. ParsePidInfos throws if pidinfos is
                    // missing or is not an object.
                    var pidInfos = ParsePidInfos(itemObject[_pidinfos_key], sourcePath, key);
                    var mainPid = TryReadMainPid(itemObject);
                    var productName = TryReadProductName(itemObject);
                    var isEnableGoodsConfig = TryReadIsEnableGoodsConfig(itemObject);
                    var goodsConfigInfos = ParseGoodsConfigInfos(itemObject, sourcePath, key);
                    return BuildSubProductPidConfig(key, pidInfos, mainPid, productName, isEnableGoodsConfig, goodsConfigInfos, sourcePath);
                }
            }

            // Reached when no object element carries the key.
            throw new KeyNotFoundException($"Cannot find key = \"{key}\" in \"{SubProductSectionName}\"");
        }

        /// <summary>
        /// 从对象格式读取子产品配置
        /// </summary>
        private SubProductPidConfig ReadFromObjectFormat(JObject sectionObject, string key, string sourcePath)
        {
            // Exact-case property lookup, unlike the field readers used below.
            var nodeToken = sectionObject[key];
            if (nodeToken == null)
            {
                throw new KeyNotFoundException($"Cannot find key = \"{key}\" in \"{SubProductSectionName}\"");
            }

            // A bare number, or a string holding one, is shorthand for a single PID. Example:
            // "Sample-Product": 101 becomes PidInfos {English: 101}, with no MainPid, ProductName
            // or goods config.
            if (TryReadInt(nodeToken, out var singlePid))
            {
                var pidInfos = new Dictionary<string, int>(StringComparer.Ordinal)
                {
                    ["English"] = singlePid
                };
                return BuildSubProductPidConfig(key, pidInfos, null, null, false, null, sourcePath);
            }

            // Anything other than a number or an object, such as an array or a boolean, is
            // rejected.
            if (!(nodeToken is JObject nodeObject))
            {
                throw new InvalidDataException($"\"{SubProductSectionName}.{key}\" node format is invalid");
            }

            // The entry may hold a nested pidinfos object or list its language PIDs directly;
            // ParsePidInfosFromObject handles both shapes.
            var pidInfos2 = ParsePidInfosFromObject(nodeObject, sourcePath, key);
            var mainPid2 = TryReadMainPid(nodeObject);
            var productName2 = TryReadProductName(nodeObject);
            var isEnableGoodsConfig2 = TryReadIsEnableGoodsConfig(nodeObject);
            var goodsConfigInfos2 = ParseGoodsConfigInfos(nodeObject, sourcePath, key);
            return BuildSubProductPidConfig(key, pidInfos2, mainPid2, productName2, isEnableGoodsConfig2, goodsConfigInfos2, sourcePath);
        }

        /// <summary>
        /// 构建子产品 PID 配置
        /// </summary>
        private SubProductPidConfig BuildSubProductPidConfig(string key, Dictionary<string, int> pidInfos, int? mainPid, string productName, bool isEnableGoodsConfig, List<GoodsConfigInfo> goodsConfigInfos, string sourcePath)
        {
            // Final checks for data read from a file, raising InvalidDataException with the key
            // and source path. Both the array and object readers end here, so both layouts obey
            // the same rules.
            if (pidInfos == null || pidInfos.Count == 0)
            {
                throw new InvalidDataException($"Source config invalid: key={key}, pidinfos is empty. file: {sourcePath}");
            }

            // Example: pidinfos {English: 101} with MainPid 101 passes, while MainPid 7 throws.
            if (mainPid.HasValue && !pidInfos.Values.Contains(mainPid.Value))
            {
                throw new InvalidDataException($"Source config invalid: key={key}, mainpid={mainPid.Value} is not in pidinfos. file: {sourcePath}");
            }

            if (productName != null && string.IsNullOrWhiteSpace(productName))
            {
                throw new InvalidDataException($"Source config invalid: key={key}, {ProductNameKey} cannot be empty. file: {sourcePath}");
            }

            if (isEnableGoodsConfig)
            {
                if (goodsConfigInfos == null || goodsConfigInfos.Count == 0)
                {
                    throw new InvalidDataException($"source config invalid: key={key}, {_isEnableGoodsConfigKey}=true but {_keyGoodsConfigInfos} is empty. file: {sourcePath}");
                }
            }

            // A null GoodsInfos reaches this point when an entry has no GoodsInfos property,
            // because ParseGoodsInfos returns null in that case; it is then rejected as empty.
            if (goodsConfigInfos != null && goodsConfigInfos.Count > 0)
            {
                var pidSet = new HashSet<int>(pidInfos.Values);
                for (int index = 0; index < goodsConfigInfos.Count; index++)
                {
                    var goodsConfigInfo = goodsConfigInfos[index];
                    if (goodsConfigInfo == null)
                    {
                        throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}] is null. file: {sourcePath}");
                    }

                    if (string.IsNullOrWhiteSpace(goodsConfigInfo.Language))
                    {
                        throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}].{_keyLanguage} is empty. file: {sourcePath}");
                    }

                    if (goodsConfigInfo.PID <= 0)
                    {
                        throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}].{_keyPid} must be positive. file: {sourcePath}");
                    }

                    if (!pidSet.Contains(goodsConfigInfo.PID))
                    {
                        throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}].{_keyPid}={goodsConfigInfo.PID} not in pidinfos. file: {sourcePath}");
                    }

                    if (goodsConfigInfo.GoodsInfos == null || goodsConfigInfo.GoodsInfos.Count == 0)
                    {
                        throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}].{_keyGoodsInfos} is empty. file: {sourcePath}");
                    }

                    for (int goodsIndex = 0; goodsIndex < goodsConfigInfo.GoodsInfos.Count; goodsIndex++)
                    {
                        var goodsInfo = goodsConfigInfo.GoodsInfos[goodsIndex];
                        if (goodsInfo == null || goodsInfo.GoodsId <= 0)
                        {
                            throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}].{_keyGoodsInfos}[{goodsIndex}].{_keyGoodsId} must be positive. file: {sourcePath}");
                        }
                    }
                }
            }

            // The dictionary and list are stored as passed in.
            return new SubProductPidConfig
            {
                Key = key,
                PidInfos = pidInfos,
                MainPid = mainPid,
                ProductName = productName,
                IsEnableGoodsConfig = isEnableGoodsConfig,
                GoodsConfigInfos = goodsConfigInfos
            };
        }

        /// <summary>
        /// 解析 pidinfos 节点
        /// </summary>
        private Dictionary<string, int> ParsePidInfos(JToken pidInfosToken, string sourcePath, string key)
        {
            // Anything but a JSON object, including a missing token, is rejected.
            if (!(pidInfosToken is JObject pidInfosObject))
            {
                throw new InvalidDataException($"Source config invalid: key={key}, pidinfos node format is invalid. file: {sourcePath}");
            }

            // Ordinal keys, so language names that differ only in case stay separate entries.
            var pidInfos = new Dictionary<string, int>(StringComparer.Ordinal);
            foreach (var property in pidInfosObject.Properties())
            {
                var language = property.Name;
                // Each value must be a positive integer, written as a JSON number or a numeric
                // string. 0, negatives, decimals and booleans all fail.
                if (!TryReadInt(property.Value, out var pidValue) || pidValue <= 0)
                {
                    throw new InvalidDataException($"Source config invalid: key={key}, pidinfos.{language} must be a positive integer. file: {sourcePath}");
                }

                pidInfos[language] = pidValue;
            }

            // An empty pidinfos object passes the loop but is rejected here.
            if (pidInfos.Count == 0)
            {
                throw new InvalidDataException($"Source config invalid: key={key}, pidinfos is empty");
            }

            return pidInfos;
        }

        /// <summary>
        /// An absent or null MainPid means none. A value that is present must be a positive
        /// integer, or the whole read fails.
        /// </summary>
        private int? TryReadMainPid(JObject node)
        {
            if (node == null)
            {
                return null;
            }

            // Case-insensitive, so MainPid and MainPID are both found.
            var mainPidToken = TryGetTokenIgnoreCase(node, _mainpid_key);
            if (mainPidToken == null || mainPidToken.Type == JTokenType.Null)
            {
                return null;
            }

            if (!TryReadInt(mainPidToken, out var mainPid) || mainPid <= 0)
            {
                throw new InvalidDataException($"{_mainpid_key} must be a positive integer");
            }

            return mainPid;
        }

        /// <summary>
        /// Missing or null means no name. Any other token is converted to text, so a number such as
        /// 5 becomes "5", while a blank string throws.
        /// </summary>
        private string TryReadProductName(JObject node)
        {
            if (node == null)
            {
                return null;
            }

            var token = TryGetTokenIgnoreCase(node, ProductNameKey);
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }

            var value = token.ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new InvalidDataException($"{ProductNameKey} cannot be empty");
            }

            return value;
        }

        /// <summary>
        /// Accepts JSON integers and strings that parse as Int32 under the invariant culture. For
        /// null, floats and every other token type, returns false with value 0.
        /// </summary>
        private bool TryReadInt(JToken token, out int value)
        {
            value = 0;
            if (token == null || token.Type == JTokenType.Null)
            {
                return false;
            }

            if (token.Type == JTokenType.Integer)
            {
                value = token.ToObject<int>();
                return true;
            }

            if (token.Type == JTokenType.String)
            {
                // NumberStyles.Integer allows surrounding whitespace and a leading sign. For
                // example, " -3 " parses to -3, which the callers then reject as non-positive.
                return int.TryParse(token.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            }

            return false;
        }

        /// <summary>
        /// Handles two shapes. If a pidinfos property is present, that object is parsed alone and
        /// sibling properties are ignored. Otherwise, every property that is not a reserved field
        /// name is read as a language-to-PID pair. Example: {"English": 101, "German": "102",
        /// "MainPid": 101} yields {English: 101, German: 102}.
        /// </summary>
        private Dictionary<string, int> ParsePidInfosFromObject(JObject itemObject, string sourcePath, string key)
        {
            if (itemObject == null)
            {
                throw new ArgumentNullException(nameof(itemObject));
            }

            //方案1：对象格式-包含pidinfos字段
            var pidToken = TryGetTokenIgnoreCase(itemObject, _pidinfos_key);
            // A pidinfos property in any letter case takes precedence over the flat form.
            if (pidToken != null && pidToken.Type != JTokenType.Null)
            {
                return ParsePidInfos(pidToken, sourcePath, key);
            }

            var pidInfos = new Dictionary<string, int>(StringComparer.Ordinal);
            foreach (var property in itemObject.Properties())
            {
                // Reserved names are the other sub-product fields. Any other property with a
                // non-numeric value, such as a stray description, makes the read fail.
                if (IsReservedSubProductProperty(property.Name))
                {
                    continue;
                }

                if (!TryReadInt(property.Value, out var pidValue) || pidValue <= 0)
                {
                    throw new InvalidDataException($"Source config invalid: key={key}, {property.Name} must be a positive integer. file: {sourcePath}");
                }

                pidInfos[property.Name] = pidValue;
            }

            if (pidInfos.Count == 0)
            {
                throw new InvalidDataException($"Source config invalid: key={key}, pidinfos is empty. file: {sourcePath}");
            }

            return pidInfos;
        }

        /// <summary>
        /// Missing or null means false. A value that is present must be something TryReadBool
        /// accepts, otherwise the read fails.
        /// </summary>
        private bool TryReadIsEnableGoodsConfig(JObject node)
        {
            if (node == null)
            {
                return false;
            }

            var token = TryGetTokenIgnoreCase(node, _isEnableGoodsConfigKey);
            if (token == null || token.Type == JTokenType.Null)
            {
                return false;
            }

            if (!TryReadBool(token, out var value))
            {
                throw new InvalidDataException($"{_isEnableGoodsConfigKey} must be bool");
            }

            return value;
        }

        /// <summary>
        /// Returns null when GoodsConfigInfos is absent or null, which BuildSubProductPidConfig
        /// accepts unless IsEnableGoodsConfig is true. Each element must be an object, and its
        /// position appears in error messages.
        /// </summary>
        private List<GoodsConfigInfo> ParseGoodsConfigInfos(JObject node, string sourcePath, string key)
        {
            if (node == null)
            {
                return null;
            }

            var token = TryGetTokenIgnoreCase(node, _keyGoodsConfigInfos);
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }

            if (!(token is JArray configInfosArray))
            {
                throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos} must be an array. file: {sourcePath}");
            }

            var result = new List<GoodsConfigInfo>();
            int index = 0;
            // index advances once per element, so messages point at the position of the failing
            // element.
            foreach (var item in configInfosArray)
            {
                if (!(item is JObject itemObject))
                {
                    throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}] must be an object. file: {sourcePath}");
                }

                // Language and PID are required; Description and Currency may be missing and then
                // stay null. The PID is checked against pidinfos later, in
                // BuildSubProductPidConfig.
                var language = this.ReadRequiredString(itemObject, _keyLanguage, sourcePath, key, _keyGoodsConfigInfos, index);
                var pid = this.ReadRequiredPositiveInt(itemObject, _keyPid, sourcePath, key, _keyGoodsConfigInfos, index);
                var description = this.ReadOptionalString(itemObject, _keyDescription);
                var currency = this.ReadOptionalString(itemObject, _keyCurrency);
                var goodsInfos = this.ParseGoodsInfos(itemObject, sourcePath, key, index);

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

        /// <summary>
        /// Items may be plain IDs or objects with GoodsId and IsUsed. A missing GoodsInfos returns
        /// null, which is rejected later as empty.
        /// </summary>
        private List<GoodsInfo> ParseGoodsInfos(JObject goodsConfigInfoNode, string sourcePath, string key, int index)
        {
            var token = TryGetTokenIgnoreCase(goodsConfigInfoNode, _keyGoodsInfos);
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }

            if (!(token is JArray goodsArray))
            {
                throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}].{_keyGoodsInfos} must be an array. file: {sourcePath}");
            }

            var result = new List<GoodsInfo>();
            int goodsIndex = 0;
            foreach (var item in goodsArray)
            {
                // Plain form: a number or a numeric string. Only GoodsId is set, so IsUsed keeps
                // whatever default GoodsInfo gives it.
                if (TryReadInt(item, out var plainGoodsId))
                {
                    if (plainGoodsId <= 0)
                    {
                        throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}].{_keyGoodsInfos}[{goodsIndex}] must be positive. file: {sourcePath}");
                    }

                    result.Add(new GoodsInfo
                    {
                        GoodsId = plainGoodsId,
                    });
                    goodsIndex++;
                    continue;
                }

                // Error messages in this method use goodsIndex for the item and the outer index
                // for the entry. ReadRequiredPositiveInt below receives only goodsIndex.
                if (!(item is JObject goodsObject))
                {
                    throw new InvalidDataException($"source config invalid: key={key}, {_keyGoodsConfigInfos}[{index}].{_keyGoodsInfos}[{goodsIndex}] must be object or int. file: {sourcePath}");
                }

                var goodsId = this.ReadRequiredPositiveInt(goodsObject, _keyGoodsId, sourcePath, key, _keyGoodsInfos, goodsIndex);
                // In the object form, IsUsed defaults to true when it is absent or null. Example:
                // {"GoodsId": 5} gives GoodsId 5 and IsUsed true.
                var isUsed = this.ReadOptionalBool(goodsObject, _keyIsUsed, true, sourcePath, key, _keyGoodsInfos, goodsIndex);
                result.Add(new GoodsInfo
                {
                    GoodsId = goodsId,
                    IsUsed = isUsed
                });

                goodsIndex++;
            }

            return result;
        }

        /// <summary>
        /// Writes every field of each entry, using empty strings for a missing Description or
        /// Currency, so the output always has the same shape. Null entries or items produce empty
        /// or zero placeholders instead of throwing.
        /// </summary>
        private JArray BuildGoodsConfigInfosNode(List<GoodsConfigInfo> goodsConfigInfos)
        {
            if (goodsConfigInfos == null || goodsConfigInfos.Count == 0)
            {
                throw new ArgumentException("goodsConfigInfos cannot be empty", nameof(goodsConfigInfos));
            }

            var array = new JArray();
            foreach (var goodsConfigInfo in goodsConfigInfos)
            {
                var item = new JObject();
                item[_keyLanguage] = goodsConfigInfo == null ? string.Empty : goodsConfigInfo.Language;
                item[_keyPid] = goodsConfigInfo == null ? 0 : goodsConfigInfo.PID;
                item[_keyDescription] = goodsConfigInfo == null ? string.Empty : goodsConfigInfo.Description ?? string.Empty;
                item[_keyCurrency] = goodsConfigInfo == null ? string.Empty : goodsConfigInfo.Currency ?? string.Empty;

                var goodsInfos = new JArray();
                if (goodsConfigInfo != null && goodsConfigInfo.GoodsInfos != null)
                {
                    foreach (var goodsInfo in goodsConfigInfo.GoodsInfos)
                    {
                        var goodsObject = new JObject();
                        goodsObject[_keyGoodsId] = goodsInfo == null ? 0 : goodsInfo.GoodsId;
                        // Goods items are always written in object form with IsUsed explicit, even
                        // if they were read from the plain-number form.
                        goodsObject[_keyIsUsed] = goodsInfo != null && goodsInfo.IsUsed;
                        goodsInfos.Add(goodsObject);
                    }
                }

                item[_keyGoodsInfos] = goodsInfos;
                array.Add(item);
            }

            return array;
        }

        /// <summary>
        /// Accepts JSON booleans, the integers 0 and 1, and the strings "0", "1", "true" or "false"
        /// in any letter case after trimming. Any other value returns false, with value set to
        /// false.
        /// </summary>
        private bool TryReadBool(JToken token, out bool value)
        {
            value = false;
            if (token == null || token.Type == JTokenType.Null)
            {
                return false;
            }

            if (token.Type == JTokenType.Boolean)
            {
                value = token.ToObject<bool>();
                return true;
            }

            if (token.Type == JTokenType.Integer)
            {
                if (!TryReadInt(token, out var intVal))
                {
                    return false;
                }

                // Example: 1 gives true, 0 gives false, and 2 is rejected.
                if (intVal == 0 || intVal == 1)
                {
                    value = intVal == 1;
                    return true;
                }

                return false;
            }

            if (token.Type == JTokenType.String)
            {
                var text = token.ToString().Trim();
                if (string.Equals(text, "1", StringComparison.Ordinal))
                {
                    value = true;
                    return true;
                }

                if (string.Equals(text, "0", StringComparison.Ordinal))
                {
                    value = false;
                    return true;
                }

                return bool.TryParse(text, out value);
            }

            return false;
        }

        /// <summary>
        /// The exact name is tried first, then the first property whose name matches ignoring case,
        /// in document order. Candidates are tried in turn, and blank candidates are skipped.
        /// </summary>
        private JToken TryGetTokenIgnoreCase(JObject node, params string[] keyCandidates)
        {
            if (node == null || keyCandidates == null || keyCandidates.Length == 0)
            {
                return null;
            }

            foreach (var key in keyCandidates)
            {
                if (string.IsNullOrWhiteSpace(key))
                {
                    continue;
                }

                var token = node[key];
                if (token != null)
                {
                    return token;
                }

                var matched = node.Properties().FirstOrDefault(p => string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase));
                if (matched != null)
                {
                    return matched.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Names that ParsePidInfosFromObject must not treat as language keys. The match ignores
        /// case to agree with TryGetTokenIgnoreCase.
        /// </summary>
        private bool IsReservedSubProductProperty(string propertyName)
        {
            if (string.IsNullOrWhiteSpace(propertyName))
            {
                return false;
            }

            return string.Equals(propertyName, _pidinfos_key, StringComparison.OrdinalIgnoreCase)
                || string.Equals(propertyName, _mainpid_key, StringComparison.OrdinalIgnoreCase)
                || string.Equals(propertyName, ProductNameKey, StringComparison.OrdinalIgnoreCase)
                || string.Equals(propertyName, _isEnableGoodsConfigKey, StringComparison.OrdinalIgnoreCase)
                || string.Equals(propertyName, _keyGoodsConfigInfos, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A value that is present but blank fails with the same message as a missing one.
        /// Non-string tokens are accepted through their text form.
        /// </summary>
        private string ReadRequiredString(JObject node, string propertyName, string sourcePath, string key, string parentName, int index)
        {
            var token = TryGetTokenIgnoreCase(node, propertyName);
            if (token == null || token.Type == JTokenType.Null)
            {
                throw new InvalidDataException($"source config invalid: key={key}, {parentName}[{index}].{propertyName} is empty. file: {sourcePath}");
            }

            var value = token.ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new InvalidDataException($"source config invalid: key={key}, {parentName}[{index}].{propertyName} is empty. file: {sourcePath}");
            }

            return value;
        }

        /// <summary>
        /// Returns the token's text without trimming; a missing or null property gives null.
        /// </summary>
        private string ReadOptionalString(JObject node, string propertyName)
        {
            var token = TryGetTokenIgnoreCase(node, propertyName);
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }

            return token.ToString();
        }

        /// <summary>
        /// Fails alike for missing, null, non-integer or non-positive values, with one message
        /// naming parentName[index].
        /// </summary>
        private int ReadRequiredPositiveInt(JObject node, string propertyName, string sourcePath, string key, string parentName, int index)
        {
            var token = TryGetTokenIgnoreCase(node, propertyName);
            if (token == null || token.Type == JTokenType.Null || !TryReadInt(token, out var value) || value <= 0)
            {
                throw new InvalidDataException($"source config invalid: key={key}, {parentName}[{index}].{propertyName} must be positive. file: {sourcePath}");
            }

            return value;
        }

        /// <summary>
        /// A missing or null property gives defaultValue. An unparseable value throws rather than
        /// falling back to the default.
        /// </summary>
        private bool ReadOptionalBool(JObject node, string propertyName, bool defaultValue, string sourcePath, string key, string parentName, int index)
        {
            var token = TryGetTokenIgnoreCase(node, propertyName);
            if (token == null || token.Type == JTokenType.Null)
            {
                return defaultValue;
            }

            if (!TryReadBool(token, out var value))
            {
                throw new InvalidDataException($"source config invalid: key={key}, {parentName}[{index}].{propertyName} must be bool. file: {sourcePath}");
            }

            return value;
        }

        /// <summary>
        /// 构建 pidinfos 节点
        /// </summary>
        private JObject BuildPidInfosNode(Dictionary<string, int> pidInfos)
        {
            // Repeats the key and value checks, so this method cannot emit an invalid node even
            // without prior validation. Properties appear in the dictionary's enumeration order.
            if (pidInfos == null || pidInfos.Count == 0)
            {
                throw new ArgumentException("pidInfos cannot be empty", nameof(pidInfos));
            }

            var pidInfosObject = new JObject();
            foreach (var item in pidInfos)
            {
                if (string.IsNullOrWhiteSpace(item.Key))
                {
                    throw new ArgumentException("pidInfos contains empty language key", nameof(pidInfos));
                }

                if (item.Value <= 0)
                {
                    throw new ArgumentException($"pidInfos.{item.Key} must be a positive integer", nameof(pidInfos));
                }

                pidInfosObject[item.Key] = item.Value;
            }
            return pidInfosObject;
        }

        /// <summary>
        /// Serialises the object compactly to UTF-8, encrypts it with AES in CBC mode with PKCS7
        /// padding, and returns Base64 text. DecryptAgentSupport undoes these steps in reverse
        /// order.
        /// </summary>
        private string EncryptAgentSupport(JObject agentSupport)
        {
            if (agentSupport == null)
            {
                throw new ArgumentNullException(nameof(agentSupport));
            }

            try
            {
                var plainBytes = Encoding.UTF8.GetBytes(agentSupport.ToString(Formatting.None));
                // Any failure, including a cryptographic one, is rethrown as
                // InvalidOperationException.
                return Convert.ToBase64String(this.EncryptAes(plainBytes, AesKey, AesVector));
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("AgentSupport encryption failed", ex);
            }
        }

        /// <summary>
        /// Each stage has its own InvalidDataException message: Base64 decoding, decryption (for
        /// example, invalid padding), JSON parsing, and the requirement that the result be an
        /// object.
        /// </summary>
        private JObject DecryptAgentSupport(string encryptedValue)
        {
            if (string.IsNullOrWhiteSpace(encryptedValue))
            {
                throw new InvalidDataException("AgentSupport encrypted payload is empty");
            }

            byte[] cipherBytes;
            try
            {
                cipherBytes = Convert.FromBase64String(encryptedValue);
            }
            catch (FormatException ex)
            {
                throw new InvalidDataException("AgentSupport encrypted text is not valid Base64", ex);
            }

            byte[] plainBytes;
            try
            {
                plainBytes = this.DecryptAes(cipherBytes, AesKey, AesVector);
            }
            catch (Exception ex)
            {
                throw new InvalidDataException("AgentSupport decrypt failed", ex);
            }

            // Decoded with the default UTF-8 decoder, which does not throw on invalid bytes,
            // unlike the strict decoder used for files.
            var plainText = Encoding.UTF8.GetString(plainBytes);
            JToken parsedToken;
            try
            {
                parsedToken = JToken.Parse(plainText);
            }
            catch (JsonException ex)
            {
                throw new InvalidDataException("AgentSupport decrypt succeeded but JSON parse failed", ex);
            }

            if (!(parsedToken is JObject jObject))
            {
                throw new InvalidDataException("AgentSupport payload must be a JSON object after decrypt");
            }

            return jObject;
        }

        /// <summary>
        /// Encrypts with a 16-byte key and IV built from the given strings, in CBC mode with PKCS7
        /// padding. DecryptAes must use identical settings to recover the data.
        /// </summary>
        private byte[] EncryptAes(byte[] data, string key, string vector)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // A 16-byte key selects AES-128.
            var keyBytes = BuildFixedLengthBytes(key, 16);
            var ivBytes = BuildFixedLengthBytes(vector, 16);

            // AESDecryption uses Rijndael with 128-bit block.
            using (var aes = Rijndael.Create())
            {
                aes.Key = keyBytes;
                aes.IV = ivBytes;
                aes.BlockSize = 128;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                using (var ms = new MemoryStream())
                using (var crypto = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    crypto.Write(data, 0, data.Length);
                    // FlushFinalBlock writes the last padded block; reading the stream before this
                    // call would return output missing that block.
                    crypto.FlushFinalBlock();
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Streams decryption through a 1024-byte buffer until the CryptoStream reports the end of
        /// data. Padding is checked and removed on the final read.
        /// </summary>
        private byte[] DecryptAes(byte[] data, string key, string vector)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            var keyBytes = BuildFixedLengthBytes(key, 16);
            var ivBytes = BuildFixedLengthBytes(vector, 16);

            // AESDecryption uses Rijndael with 128-bit block.
            using (var aes = Rijndael.Create())
            {
                aes.Key = keyBytes;
                aes.IV = ivBytes;
                aes.BlockSize = 128;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                using (var ms = new MemoryStream(data))
                using (var crypto = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var output = new MemoryStream())
                {
                    var buffer = new byte[1024];
                    int readCount;
                    while ((readCount = crypto.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, readCount);
                    }

                    return output.ToArray();
                }
            }
        }

        /// <summary>
        /// Pads the text with spaces to length characters, encodes it as UTF-8 and keeps the first
        /// length bytes. Example: "abc" with length 16 becomes "abc" plus 13 spaces, 16 bytes. A
        /// longer string is cut to its first 16 bytes, and multi-byte characters can be split at
        /// the cut. Null is treated as an empty string.
        /// </summary>
        private byte[] BuildFixedLengthBytes(string text, int length)
        {
            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length), "length must be greater than 0");
            }

            var bytes = new byte[length];
            var raw = Encoding.UTF8.GetBytes((text ?? string.Empty).PadRight(length));
            Array.Copy(raw, bytes, Math.Min(raw.Length, length));
            return bytes;
        }

        /// <summary>
        /// Every file read goes through here: an existence check, a strict UTF-8 read, and a parse
        /// whose root must be a JSON object.
        /// </summary>
        private JObject LoadRootObjectFromFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException("filePath cannot be empty", nameof(filePath));
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("tsconfig file not found", filePath);
            }

            var text = this.ReadAllTextUtf8(filePath);

            JToken parsedToken;
            try
            {
                parsedToken = JToken.Parse(text);
            }
            catch (JsonException ex)
            {
                throw new InvalidDataException($"JSON parse failed: {filePath}", ex);
            }

            if (!(parsedToken is JObject root))
            {
                throw new InvalidDataException($"JSON root node must be an object: {filePath}");
            }

            return root;
        }

        private string ReadAllTextUtf8(string filePath)
        {
            try
            {
                // A byte order mark, if present, overrides the strict UTF-8 encoding; without one,
                // the text must be valid UTF-8.
                using (var reader = new StreamReader(filePath, Utf8Strict, detectEncodingFromByteOrderMarks: true))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (DecoderFallbackException ex)
            {
                // The strict encoding throws DecoderFallbackException when it meets malformed
                // bytes.
                throw new InvalidDataException($"File is not valid UTF-8: {filePath}", ex);
            }
            catch (IOException ex)
            {
                // IO and permission errors are rethrown with the path added, keeping the original
                // exception as the inner exception.
                throw new IOException($"Failed to read file: {filePath}", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new UnauthorizedAccessException($"No permission to read file: {filePath}", ex);
            }
        }

        /// <summary>
        /// Creates the target directory if needed, writes indented JSON without a BOM to filePath
        /// plus ".tmp", then swaps the temp file into place.
        /// </summary>
        private void WriteJsonToFile(string filePath, JObject root)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException("filePath cannot be empty", nameof(filePath));
            }

            if (root == null)
            {
                throw new ArgumentNullException(nameof(root));
            }

            // GetFullPath gives a relative path a directory component, so even a bare file name
            // resolves to a directory that can be created.
            var directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            var json = root.ToString(Formatting.Indented);
            // A stale .tmp file from an earlier run is simply overwritten by WriteAllText.
            var tempPath = filePath + ".tmp";

            try
            {
                File.WriteAllText(tempPath, json, Utf8NoBom);

                if (File.Exists(filePath))
                {
                    // File.Replace swaps in the new content without keeping a backup.
                    // ignoreMetadataErrors lets it proceed when attributes cannot be carried over.
                    File.Replace(tempPath, filePath, destinationBackupFileName: null, ignoreMetadataErrors: true);
                }
                else
                {
                    // Move is used when there is no existing file, because File.Replace requires
                    // its destination to exist.
                    File.Move(tempPath, filePath);
                }
            }
            catch (IOException ex)
            {
                throw new IOException($"Failed to write file: {filePath}", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new UnauthorizedAccessException($"No permission to write file: {filePath}", ex);
            }
            finally
            {
                // Removes a temp file left behind by a failed write. Errors here are ignored so
                // they cannot hide the original exception.
                if (File.Exists(tempPath))
                {
                    try
                    {
                        File.Delete(tempPath);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #endregion
    }
}
