/*
 * Builds and checks SHA-1 signatures over a shared token, a timestamp and a nonce. The three
 * strings are joined in that fixed order with no separator. The joined text is hashed as UTF-8 and
 * Base64-encoded. One overload compares the result with a supplied signature, and the other
 * returns it to be sent.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
namespace ZENROVIO.BLLSBBase
{
    public class GetToken
    {
        /// <summary>
        /// Both signer and verifier must hold the same value, or no signature will match.
        /// </summary>
        public static string strToken = "YOUR_SIGNATURE_TOKEN";

        public static bool CheckSignatrue(string timestamp, string nonce, string signature)
        {
            string[] ArrTmp = { strToken, timestamp, nonce };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ArrTmp.Length; i++)
            {
                sb.Append(ArrTmp[i]);
            }
            if (FixedTimeEquals(SHA1_Encrypt(sb.ToString()), signature))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static bool FixedTimeEquals(string expected, string actual)
        {
            if (expected == null || actual == null)
            {
                // Two nulls count as equal; one null never does.
                return expected == actual;
            }
            // A length mismatch makes diff nonzero, and the loop still walks every expected
            // character, padding a short actual with '\0'.
            int diff = expected.Length ^ actual.Length;
            for (int i = 0; i < expected.Length; i++)
            {
                char c = i < actual.Length ? actual[i] : '\0';
                diff |= expected[i] ^ c;
            }
            return diff == 0;
        }
        public static string CheckSignatrue(string timestamp, string nonce)
        {
            string[] ArrTmp = { strToken, timestamp, nonce };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ArrTmp.Length; i++)
            {
                sb.Append(ArrTmp[i]);
            }
            return (SHA1_Encrypt(sb.ToString()));
        }

        // 加密C#版本 (SHA1)
        public static string SHA1_Encrypt(string strsignature)
        {
            var sha1 = new SHA1CryptoServiceProvider();
            byte[] StrRes1 = Encoding.UTF8.GetBytes(strsignature);
            byte[] StrRes2 = sha1.ComputeHash(StrRes1);
            sha1.Clear();
            ((IDisposable)sha1).Dispose();
            // A 20-byte SHA-1 digest encodes to 28 Base64 characters, compared case-sensitively.
            return Convert.ToBase64String(StrRes2);
        }
        /// <summary>
        /// 获取当前的时间戳，校验签名需要
        /// </summary>
        public static string GetTimeStamp()
        {
            // Seconds since the Unix epoch, rounded to the nearest whole second.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

    }
}
