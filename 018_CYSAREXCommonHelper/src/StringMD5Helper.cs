/*
 * Two helpers that hash text with MD5 and return 32 uppercase hex digits. CalcMD5 encodes with
 * Encoding.Default, which depends on the platform, and rethrows every error, including one for
 * null input. CalcMD5ForString uses UTF-8 and returns empty for null or empty input, so the two
 * can differ for non-ASCII text.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// MD5加密算法
    /// </summary>
    public class StringMD5Helper
    {
        public static string CalcMD5(string text)
        {
            try
            {
                Encoding code = Encoding.Default;
                byte[] b = code.GetBytes(text);

                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                {
                    byte[] hashBytes = md5.ComputeHash(b);

                    string md5Str = "";
                    foreach (byte singleByte in hashBytes)
                    {
                        // Bytes below 16 get a leading zero, e.g. 0x0A becomes '0A' rather than
                        // 'A', keeping two digits per byte. ToString("X") already yields
                        // uppercase.
                        if (singleByte < 16)
                        {
                            md5Str += "0" + singleByte.ToString("X");
                        }
                        else
                        {
                            md5Str += singleByte.ToString("X");
                        }
                    }
                    return md5Str.ToUpper();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 计算字符串MD5
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string CalcMD5ForString(string str)
        {
            if(string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            try
            {
                var stringBuilder = new StringBuilder();
                using(var md5 = MD5.Create())
                {
                    var bytes = Encoding.UTF8.GetBytes(str);
                    var hashBytes = md5.ComputeHash(bytes, 0, bytes.Length);
                    for(int i = 0; i < hashBytes.Length; i++)
                    {
                        // X2 pads each byte to two uppercase digits, the same format CalcMD5
                        // produces.
                        stringBuilder.Append(hashBytes[i].ToString("X2"));
                    }
                }
                return stringBuilder.ToString();
            }
            catch
            {
                throw;
            }
            // Not reached: a failure is passed on to the caller.
            return str;
        }
    }
}
