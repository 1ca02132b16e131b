using System;
using System.Globalization;

namespace ZENROVIO.Base
{
    /// <summary>Reads a database cell as a number or flag: DBNull, null and blank text read as 0 / false.</summary>
    public static class stringHelper
    {
        private static bool IsEmpty(object value)
        {
            return value == null || value is DBNull || (value is string && ((string)value).Trim().Length == 0);
        }

        public static long getLong(object value)
        {
            return IsEmpty(value) ? 0L : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        public static int getInteger(object value)
        {
            return IsEmpty(value) ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>true for a non-zero number, "true" or "1".</summary>
        public static bool getBool(object value)
        {
            if (IsEmpty(value)) return false;
            if (value is bool) return (bool)value;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            bool flag;
            if (bool.TryParse(text, out flag)) return flag;
            return Convert.ToDecimal(text, CultureInfo.InvariantCulture) != 0m;
        }
    }
}
