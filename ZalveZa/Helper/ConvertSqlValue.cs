using System;
using System.Data;

namespace ZalveZa.Helper
{
    /// <summary>
    /// Reads values of configuration rows as the edit presentation's result configuration uses them
    /// (PresentationEdit.11): a DBNull or missing value reads as the type's empty value.
    /// </summary>
    public static class ConvertSqlValue
    {
        public static int ConvertToInt32(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public static bool ConvertToBoolean(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        public static string ConvertToString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>The table behind the view, not a copy, so changes to its rows reach the view's owner.</summary>
        public static DataTable ConvertToDataTable(DataView view)
        {
            return view == null ? null : view.Table;
        }
    }
}
