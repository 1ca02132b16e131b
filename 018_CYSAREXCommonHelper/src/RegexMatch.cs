/*
 * Keeps a fixed table that maps each regex type to its pattern text. The static constructor fills
 * the table once, and the methods use it for whole-string checks and unanchored searches. The
 * class also offers a general regex replace and case-insensitive literal substring checks. IsMatch
 * and Matches both read the table through GetRegexString; IsMatch wraps the pattern in ^ and $,
 * and Matches does not. Contains escapes its search text so it matches literally, and ContainsOne
 * applies Contains to each string until one hits.
 */
using System.Collections;
using System.Text.RegularExpressions;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 正则匹配
    /// </summary>
    public class RegexMatch
    {
        public RegexMatch()
        {
        }

        /// <summary>
        /// EMAIL 正则
        /// </summary>
        private const string RegexEmail = @"([a-zA-Z0-9_\-\.]+)@(([a-zA-Z0-9\-]+\.)+)([a-zA-Z]{2,4}|[0-9]{1,3})";

        private const string Less255 = @"(\d{1,2}|(1\d{1,2})|(2([0-4]\d?|5[0-5]?)))";

        /// <summary>
        /// Ip  正则
        /// </summary>
        private static readonly string RegexIP = @"((\d{1,2}|(1\d{1,2})|(2([0-4]\d?|5[0-5]?)))\.){3,3}(\d{1,2}|(1\d{1,2})|(2([0-4]\d?|5[0-5]?)))";

        /// <summary>
        /// 座机 正则
        /// </summary>
        private const string RegexTelephone = @"(\+\d{2,3})?((\(0\d{2,3}\))|(0\d{2,3}\-))\d{7,8}";

        /// <summary>
        /// 匹配数字
        /// </summary>
        private const string RegexNumerber = @"\-?[0-9]+(\.[0-9]+)?";

        /// <summary>
        /// 匹配URI
        /// </summary>
        private const string RegexURI = @"\S+://\S+(?::(\S+))?";

        /// <summary>
        /// 正则集合
        /// </summary>
        private static Hashtable regexTable;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static RegexMatch()
        {
            // The table is filled before any static member runs; Hashtable.Add throws
            // ArgumentException on a duplicate key, so each type can appear only once.
            regexTable = new Hashtable();
            regexTable.Add(EnumRegexType.Email, RegexEmail);
            regexTable.Add(EnumRegexType.IP, RegexIP);
            regexTable.Add(EnumRegexType.Telephone, RegexTelephone);
            regexTable.Add(EnumRegexType.Numerber, RegexNumerber);
            regexTable.Add(EnumRegexType.URI, RegexURI);
        }

        /// <summary>
        /// 根据类型获取正则字符
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetRegexString(EnumRegexType type)
        {
            // A type with no entry gives null from the Hashtable, so ToString throws
            // NullReferenceException.
            return regexTable[type].ToString();
        }

        /// <summary>
        /// 验证字符串是否满足正则格式
        /// </summary>
        /// <param name="strInput">被验证字符串</param>
        /// <param name="type">所选类型</param>
        /// <returns>true 表示匹配，或false</returns>
        public static bool IsMatch(string strInput, EnumRegexType type)
        {
            string strRegex = "^" + GetRegexString(type) + "$";
            return Regex.IsMatch(strInput, strRegex);
        }

        /// <summary>
        /// 匹配符合正则格式类型的字符串集合
        /// </summary>
        /// <param name="strInput">被验证字符串</param>
        /// <param name="type">所选类型</param>
        /// <returns>匹配结果集合</returns>
        public static MatchCollection Matches(string strInput, EnumRegexType type)
        {
            string strRegex = GetRegexString(type);
            return Regex.Matches(strInput, strRegex);
        }

        /// <summary>
        /// 通过正则表达式替换指定的字符
        /// </summary>
        /// <param name="origin">替换的源字符串</param>
        /// <param name="expression">正则表达式</param>
        /// <param name="replacement">替换的字符</param>
        /// <returns>替换后的字符</returns>
        public static string ReplaceRegex(string origin, string expression, string replacement)
        {
            // The expression is compiled on every call; an invalid pattern throws
            // ArgumentException, and "$1"-style tokens in replacement refer to capture groups.
            var reg = new Regex(expression);
            return reg.Replace(origin, replacement);
        }

        /// <summary>
        /// 判断源文本中是否含有查找字符串
        /// 不区分大小写
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public static bool Contains(string sourceStr, string searchText)
        {
            // Null or empty search text counts as found, even when sourceStr is null or empty.
            if (string.IsNullOrEmpty(searchText))
            {
                return true;
            }

            if (string.IsNullOrEmpty(sourceStr))
            {
                return false;
            }

            // match all
            return Regex.Matches(sourceStr, Regex.Escape(searchText), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant).Count != 0;
        }

        /// <summary>
        /// 判断字符串数组，是否包含查找字符串
        /// 不区分大小写
        /// </summary>
        /// <param name="searchText">要查找的字符串</param>
        /// <param name="sourceStrs">字符串数组</param>
        /// <returns></returns>
        public static bool ContainsOne(string searchText, params string[] sourceStrs)
        {
            // A null array finds nothing; an empty array also returns false, even for empty search
            // text, because the loop never runs.
            if (sourceStrs == null)
            {
                return false;
            }

            foreach (string s in sourceStrs)
            {
                // Null entries go on to Contains, which returns false for them unless searchText
                // is empty.
                if (Contains(s, searchText))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
