/*
 * Derives a Base64 text key by hashing with SHA-1. The two-argument overload joins staticSuffix
 * with its two inputs and passes the result to the one-argument overload. That overload encodes
 * the text as UTF-8 and returns the 20-byte digest as 28 Base64 characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZENROVIOWin.Register
{
    internal class Helper4ThrdCrypt
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="arg_str1">输入字符串</param>
        /// <param name="arg_str2">输入字符串</param>
        /// <returns>加密字符串</returns>
        public static string CreateMD5Key(string arg_str1, string arg_str2)
        {
            // Order matters: staticSuffix comes first, then arg_str1, then arg_str2, so swapping
            // the two arguments gives a different key.
            string[] strMD5Val = new string[3] { staticSuffix, arg_str1, arg_str2 };

            StringBuilder sbMD5Val = new StringBuilder();

            for (int i = 0; i < strMD5Val.Length; i++)
            {
                sbMD5Val.Append(strMD5Val[i]);
            }

            return Helper4ThrdCrypt.CreateMD5Key(sbMD5Val.ToString());
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="arg_strVal">输入字符串</param>
        /// <returns>加密字符串</returns>
        public static string CreateMD5Key(string arg_strVal)
        {
            //创建SHA1类实例
            SHA1CryptoServiceProvider sha1CSP = new SHA1CryptoServiceProvider();
            //将输入字符串转换为字符数组
            Byte[] bytVal = UTF8Encoding.UTF8.GetBytes(arg_strVal);
            //获得哈希值
            Byte[] bytValHash = sha1CSP.ComputeHash(bytVal);
            //清除资源
            sha1CSP.Clear();
            // The digest array is already computed, so releasing the provider here does not affect
            // the returned value.
            sha1CSP.Dispose();
            //返回哈希值的Base64格式
            return Convert.ToBase64String(bytValHash);

        }

        /// <summary>
        /// A public mutable static field that is read on every two-argument call, so changing it
        /// changes every key produced afterwards.
        /// </summary>
        public static string staticSuffix = "<SALT_PLACEHOLDER>";
    }
}
