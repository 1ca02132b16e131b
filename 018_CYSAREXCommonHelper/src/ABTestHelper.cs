/*
 * Decides whether this machine is in an A/B test and applies the test by copying replacement files
 * over the running program's folder. CanUpdateABTest queries a strategy endpoint and deserializes
 * the reply into ABTestResult/ABTestInfo. It passes the info to the private UpdateABTest overload,
 * which filters on channel, country and language and returns the test type. The caller then hands
 * that type, with the lib and UI source folders, to the public UpdateABTest, which uses CopyDir to
 * overwrite files in the entry assembly's directory. Nothing is kept between calls; the returned
 * int is the only link between the two steps.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using CYSAREX.Base;

namespace CYSAREX.Common.Helper
{

    public static class ABTestHeper
    {
        /// <summary>
        /// 执行ab逻辑
        /// </summary>
        /// <param name="type">ab类型 0 无操作, 1 执行lib替换, 2 执行UI替换, 3 执行全部操作</param>
        /// <param name="libTestDir">lib替换资源目录</param>
        /// <param name="uiTestDir">UI替换资源目录</param>
        public static void UpdateABTest(int type, string libTestDir, string uiTestDir)
        {
            // The target is the entry assembly's own folder, so copied files replace the running
            // program's files. That folder already exists, so CopyDir only has to create
            // subfolders.
            var currentDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            switch (type)
            {
                case 1:
                    CopyDir(libTestDir, currentDir);
                    break;
                case 2:
                    CopyDir(uiTestDir, currentDir);
                    break;
                // The UI folder is copied second, so a file present in both sources ends up as the
                // UI version.
                case 3:
                    CopyDir(libTestDir, currentDir);
                    CopyDir(uiTestDir, currentDir);
                    break;
                // Type 0 and every other value, including any type the server returns outside 1–3,
                // copy nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// http请求获取是否支持ab测试
        /// </summary>
        /// <param name="httpRequest"></param>
        /// <param name="logger"></param>
        /// <param name="domain"></param>
        /// <param name="channel"></param>
        /// <param name="language"></param>
        /// <param name="version"></param>
        /// <param name="millisecondsTimeout"></param>
        /// <returns>null 表示请求错误， 0表示ab不支持，1 lib支持 2 ui更新 3 全量更新</returns>
        public static int? CanUpdateABTest(IHttpRequestBase httpRequest, ILogBase logger, string domain,
            string channel, string language, string version, uint millisecondsTimeout = 5 * 1000)
        {
            try
            {
                // The installed UI culture name, such as "en-US", is sent as the country
                // independently of the language argument.
                var registerLanFlag = CultureInfo.InstalledUICulture.Name;
                // domain is concatenated directly, so it must end with a slash for the path to
                // form correctly; none of the values are URL-encoded.
                var requestUrl = $"{domain}machine/strategy/info?channel={channel}&language={language}&country={registerLanFlag}&version={version}&platform=win";
                // millisecondsTimeout is passed for both timeout arguments of Get.
                var ret = httpRequest.Get(requestUrl, new Dictionary<string, string>() { { "Content-Type", "application/json" } }, millisecondsTimeout, millisecondsTimeout);
                if (ret != null && !string.IsNullOrWhiteSpace(ret.Content))
                {
                    logger.Info($"abtest request success");
                    // A reply without data, or one that deserializes to null, counts as "no test"
                    // and returns 0 rather than null.
                    var obj = JsonConvert.DeserializeObject<ABTestResult>(ret.Content);
                    if (obj != null && obj.Data != null)
                    {
                        return UpdateABTest(logger, obj.Data, language, channel);
                    }
                    else
                    {
                        logger.Info($"abtest no need update");
                        return 0;
                    }
                }
                else
                {
                    logger.Info($"abtest request failed");
                }
            }
            catch (Exception ex)
            {
                logger.Error(nameof(UpdateABTest), ex);
            }
            // Reached when the response is missing or blank or when anything above throws, so
            // callers can tell a failed request (null) from "not eligible" (0).
            return null;
        }

        /// <summary>
        /// 是否支持ab
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="info"></param>
        /// <param name="registerLanFlag"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        static int UpdateABTest(ILogBase logger, ABTestInfo info, string registerLanFlag, string channel)
        {
            try
            {
                // All three filters follow one rule. A null or empty list sets no limit, and a
                // list containing "All" admits everyone. Otherwise the value must match an entry
                // exactly through case-sensitive List.Contains, so Channel ["store"] with channel
                // "Store" returns 0.
                if (info.Channel != null && info.Channel.Count > 0)
                {
                    if (!info.Channel.Contains("All") && !info.Channel.Contains(channel))
                    {
                        logger.Info($"abtest channel not support");
                        return 0;
                    }
                }
                if (info.Country != null && info.Country.Count > 0)
                {
                    // Country is compared with the installed UI culture again rather than with any
                    // argument.
                    if (!info.Country.Contains("All") && !info.Country.Contains(CultureInfo.InstalledUICulture.Name))
                    {
                        logger.Info($"abtest country not support");
                        return 0;
                    }
                }
                if (info.Language != null && info.Language.Count > 0)
                {
                    // registerLanFlag carries the language argument passed from CanUpdateABTest.
                    if (!info.Language.Contains("All") && !info.Language.Contains(registerLanFlag))
                    {
                        logger.Info($"abtest language not support");
                        return 0;
                    }
                }
                logger.Info($"abtest update success...");
                // Type is returned unchecked; the public UpdateABTest acts only on 1, 2 or 3.
                return info.Type;
            }
            catch (Exception ex)
            {
                logger.Error(nameof(UpdateABTest), ex);
            }
            return 0;
        }

        static void CopyDir(string sourceDir, string targetDir)
        {
            // A blank or missing source is treated as nothing to copy, so an absent test folder is
            // not an error.
            if (string.IsNullOrWhiteSpace(sourceDir) || !Directory.Exists(sourceDir))
            {
                return;
            }
            var files = Directory.GetFiles(sourceDir);
            foreach (var file in files)
            {
                try
                {
                    var destFile = Path.Combine(targetDir, Path.GetFileName(file));
                    // Existing files are overwritten. A file whose copy throws is skipped
                    // silently, and the remaining files are still copied.
                    File.Copy(file, destFile, true);
                }
                catch
                {

                }
            }
            var dirs = Directory.GetDirectories(sourceDir);
            foreach (var dir in dirs)
            {
                // Subfolders are mirrored by name and created when absent before recursing.
                // Existing target subfolders are merged into, not cleared.
                var destDir = Path.Combine(targetDir, Path.GetFileName(dir));
                if (!Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }
                CopyDir(dir, destDir);
            }
        }
    }

    /// <summary>
    /// Envelope of the strategy reply; only Data is read, and Msg and Code are not checked.
    /// </summary>
    internal class ABTestResult
    {
        [JsonProperty("msg")]
        public string Msg { get; set; }
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("data")]
        public ABTestInfo Data { get; set; }
    }

    /// <summary>
    /// Filter lists plus the test type; Version is deserialized but takes no part in the matching.
    /// </summary>
    internal class ABTestInfo
    {
        [JsonProperty("type")]
        public int Type { get; set; }
        [JsonProperty("channel")]
        public List<string> Channel { get; set; }
        [JsonProperty("country")]
        public List<string> Country { get; set; }
        [JsonProperty("language")]
        public List<string> Language { get; set; }
        [JsonProperty("version")]
        public string Version { get; set; }
    }
}
