/*
 * Checks whether the program's files still carry the expected Authenticode signatures and reports
 * true when any check fails. IsCreacked reads file names, optional subfolders and expected signer
 * text from an embedded CheckFiles.json resource. It resolves each entry under the entry
 * assembly's folder and compares it with the signer subject from GetDigitalSignature. After the
 * listed files it also requires the entry assembly itself to be signed. Configuration problems are
 * thrown as exceptions rather than returned as a result.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO; 
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using CYSAREX.Common.Models;

namespace CYSAREX.Common.Helper
{
    public class CheckCrackHelper
    {
        /// <summary>
        /// Returns true at the first listed file that is unsigned, has an empty subject, or has a
        /// subject lacking the configured SignInfo text; listed files that do not exist are
        /// skipped. Example: SignInfo "foo" matches a subject "CN=FOO Ltd" because the search
        /// ignores case.
        /// </summary>
        public static bool IsCreacked()
        {
            bool isCreack = false;
            Assembly assembly = Assembly.GetEntryAssembly();
            string checkFilesJsonResName = null;
            // The first resource whose name ends with CheckFiles.json, in any case, is used, so
            // the namespace prefix in the resource name does not matter.
            var resNames = assembly.GetManifestResourceNames();
            foreach (var item in resNames)
            {
                if (item.EndsWith("CheckFiles.json", StringComparison.InvariantCultureIgnoreCase))
                {
                    checkFilesJsonResName = item;
                    break;
                }
            }

            if (string.IsNullOrEmpty(checkFilesJsonResName))
            {
                throw new IOException("没有找到CheckFiles.json, CheckCrackHelper");
            }

            using (Stream stream = assembly.GetManifestResourceStream(checkFilesJsonResName))
            {
                using (JsonTextReader reader = new JsonTextReader(new StreamReader(stream)))
                {
                    var serializer = new JsonSerializer();
                    var checkCrackModelList = serializer.Deserialize<List<CheckCrackModel>>(reader);
                    // An empty JSON array passes this check, which leaves only the entry assembly
                    // check below.
                    if (checkCrackModelList == null)
                    {
                        throw new Exception("反序列的文件列表是空的，请检查CheckFiles.json配置文件, CheckCrackHelper");
                    }
                    var assemblyDir = Path.GetDirectoryName(assembly.Location);
                    foreach (var item in checkCrackModelList)
                    {
                        string fullName;
                        if (string.IsNullOrEmpty(item.SubFolder))
                        {
                            fullName = Path.Combine(assemblyDir, item.FileName);
                        }
                        else
                        {
                            fullName = Path.Combine(assemblyDir, item.SubFolder, item.FileName);
                        }
                        if (File.Exists(fullName))
                        {
                            var credent = GetDigitalSignature(fullName);
                            if (credent == null)
                            {
                                isCreack = true;
                                break;
                            }
                            else
                            {
                                // A signed file whose entry has no SignInfo is treated as a
                                // configuration error and throws instead of producing a result.
                                if (string.IsNullOrEmpty(item.SignInfo))
                                {
                                    throw new Exception("请检查CheckFiles.json, {item}配置项没配置签名信息");
                                }
                                //有签名
                                if (string.IsNullOrEmpty(credent.Subject))
                                {
                                    isCreack = true;//.没签名
                                    break;
                                }
                                else if (credent.Subject.IndexOf(item.SignInfo, StringComparison.InvariantCultureIgnoreCase) == -1)
                                {
                                    isCreack = true;//.非指定签名
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // The debugger check comes after the file loop. With a debugger attached the method
            // still throws on configuration errors, but it never reports true.
            if (Debugger.IsAttached)
            {
                return false;
            }
            if (isCreack)
            {
                return isCreack;
            }
            //判断主程序是否自身被改
            //主程序没签名就认为它非法
            var cert = GetDigitalSignature(assembly.Location);
            // The entry assembly needs only some signature with a non-empty subject; its signer is
            // not compared with any SignInfo.
            if (cert == null || string.IsNullOrEmpty(cert.Subject))
            {
                isCreack = true;
            }
            return isCreack;
           
        }

        /// <summary>
        /// CreateFromSignedFile reads the signer certificate embedded in the file. An unsigned file
        /// raises CryptographicException, which is mapped to null so callers test a single value;
        /// exceptions of other types propagate.
        /// </summary>
        protected static X509Certificate GetDigitalSignature(string filePath)
        {
            X509Certificate x509Certifate = null;
            try
            {
                x509Certifate = X509Certificate.CreateFromSignedFile(filePath);
            }
            //对于没有签名文件会抛出此异常
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
            return x509Certifate;
        }

    }
}
