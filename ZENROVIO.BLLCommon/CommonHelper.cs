using System;
using System.Linq;

namespace ZENROVIO.BLLCommon
{
    public static class CommonHelper
    {
        private static readonly string[] SQLWords =
        {
            "select", "insert", "update", "delete", "drop", "create", "alter", "exec", "execute", "truncate",
            "from", "where", "and", "or", "not", "null", "union", "join", "table", "declare", "set", "case",
            "when", "then", "else", "end", "is", "in", "like", "between", "as", "on", "by", "order", "group"
        };

        /// <summary>A formula/parameter code stands in the SQL the formulas make: it may not be an SQL word.</summary>
        public static void CodeCheckSQLWord(string code)
        {
            string word = (code ?? "").Trim();
            if (SQLWords.Contains(word, StringComparer.OrdinalIgnoreCase))
                throw new Exception("编码不能使用SQL关键字：" + word);
        }
    }

    /// <summary>Named by the WP unit-program classes (a using alias); no member is used.</summary>
    public class BillList { }
}
