using System;

namespace ZalveZa.Reports
{
    /// <summary>
    /// Reads configuration cells and page parameters (DataRow values, strings) as plain values; an empty cell
    /// (null, DBNull, blank text) reads as false / 0.
    /// </summary>
    public static class FieldUtil
    {
        public static bool GetBoolean(object value)
        {
            if (value == null || value == DBNull.Value) return false;
            string text = value as string;
            if (text == null) return Convert.ToBoolean(value);
            text = text.Trim();
            if (text == "") return false;
            int number;
            if (int.TryParse(text, out number)) return number != 0;
            return bool.Parse(text);
        }

        public static int GetInt32(object value)
        {
            if (value == null || value == DBNull.Value) return 0;
            string text = value as string;
            if (text != null && text.Trim() == "") return 0;
            return Convert.ToInt32(value);
        }
    }
}
