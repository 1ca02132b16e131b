/*
 * Builds a signature by joining a fixed prefix with two caller strings, hashing the UTF-8 bytes
 * with SHA-1 and returning the hash as Base64 text.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ZalveZa.PageCommon
{
    class SignatureHelper
    {
        public static string ComputeSignature(string first, string second)
        {
            // The parts are joined with no separator, so ("ab", "c") and ("a", "bc") give the same
            // signature.
            string[] sa = new[] { "AlteFenWareGuideSystem", first, second };
            StringBuilder tsb = new StringBuilder();
            foreach (string st in sa)
            {
                tsb.Append(st);
            }
            return GetSha1Base64(tsb.ToString());
        }

        public static string GetSha1Base64(string str)
        {
            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            //转化为二进制
            byte[] buffer = Encoding.UTF8.GetBytes(str);
            //计算哈希
            byte[] ss = sha.ComputeHash(buffer);
            //释放资源
            sha.Clear();
            sha.Dispose();
            // SHA-1 yields 20 bytes, so the returned text is always 28 Base64 characters.
            return Convert.ToBase64String(ss);
        }
    }
}
