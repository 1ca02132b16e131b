/*
 * Extension methods that test a string against a regular expression, given either as a raw pattern
 * or looked up by TextType name in one shared RegexPatterns instance.
 */
using System; using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Models.Constants;
using System.Text.RegularExpressions;

namespace CYSAREX.ControlLibV2.Utils {
    public static class RegexUtil {
        #region 公共属性及私有变量

        public static readonly RegexPatterns Patterns = new RegexPatterns();

        #endregion

        #region 构造函数

        #endregion

        #region 公共方法

        /// <summary>
        /// Regex.IsMatch throws ArgumentNullException when str or pattern is null.
        /// </summary>
        public static bool IsMatch(this string str, string pattern) {
            return Regex.IsMatch(str, pattern);
        }

        #region 根据正则类型匹配字符串

        /// <summary>
        /// 根据正则类型匹配字符串
        /// </summary>
        /// <param name="text">源字符串</param>
        /// <param name="textType">正则类型</param>
        /// <returns></returns>
        public static bool IsMatch(this string text, TextType textType) {
            // Common accepts any text without matching; any other value's enum name is the key, so
            // a value named X looks up "X", and the result's string form becomes the pattern.
            return TextType.Common.Equals(textType)
                       ? true
                       : Regex.IsMatch(text,
                                       Patterns.GetValue(Enum.GetName(typeof(TextType), textType)).ToString());
        }

        #endregion

        #endregion

        #region 私有方法

        #endregion

    }
}
