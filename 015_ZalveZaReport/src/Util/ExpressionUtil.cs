/*
 * Builds report expression strings for fields and parameters, in both the standard form and a form
 * labelled in Chinese, and turns free text into names fit for use as identifiers.
 */
namespace ZalveZa.Report.Util {
    using System;
    using System.Text.RegularExpressions;

    public class ExpressionUtil {

        /// <summary>
        /// For "Amount" this gives Fields!Amount.Value; the name is inserted without any check or
        /// escaping.
        /// </summary>
        public static string FieldExpression(string field) {
            return "Fields!" + field + ".Value";
        }

        public static string ParameterExpression(string parameter) {
            return "Parameters!" + parameter + ".Value";
        }

        /// <summary>
        /// 字段的中文翻译表达式
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static string ChineseFieldExpression(string field) {
            // For "Amount" this gives {字段:Amount}, where the label is the Chinese word for field;
            // the parameter form below works the same with the word for parameter.
            return "{"+"字段"+":" + field + "}";
        }

        /// <summary>
        /// 参数的中文翻译表达式
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public static string ChineseParameterExpression(string parameter) {
            return "{" + "参数" + ":" + parameter + "}";
        }

        /// <summary>
        /// 将标准名称
        /// 1.去掉空格
        /// 2.将标点符号替换为_
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string StandName(string name) {
            //去掉空格
            Regex reg = new Regex("[ ]");
            name = reg.Replace(name, "");
            //非法字符将转换为_
            reg = new Regex(@"[~!@#$%^&*()+|\\=\-`{}[\];':""<>?,./]");
            // Example: "Order No.(A)" loses its space to become "OrderNo.(A)", then the dot and
            // both brackets become underscores, giving "OrderNo__A_". Tabs and other whitespace
            // stay, and letters, digits and underscores pass through.
            name = reg.Replace(name, "_");
            return name;
        }

        /// <summary>
        /// 将字段数字开头转化为f_开头的标准字段名称
        /// </summary>
        public static string MakeFieldName(string name) {
            // Null or empty names come back unchanged; otherwise only the first character is
            // tested, so "1st" becomes "f_1st" while "a1" stays as it is.
            if (!string.IsNullOrEmpty(name)) {
                string x = name.Substring(0, 1);
                try {
                    if (System.Text.RegularExpressions.Regex.IsMatch(x, @"^\d+$")) {
                        name = "f_" + name;
                    }
                } catch { }
            }
            return name;
        }
    }
}
