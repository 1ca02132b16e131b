// Value checks the client helpers use (071 WinFunction).
namespace ZalveZa.Helper
{
    internal static class ClassValidator
    {
        public static bool IsDBNull(object value)
        {
            return System.Convert.IsDBNull(value);
        }
    }

    /// <summary>Ends the client after an error it cannot go on from (a lost session).</summary>
    internal static class ExitAppAtErrorException
    {
        public static void ExitApp()
        {
            System.Windows.Forms.Application.Exit();
        }
    }

    /// <summary>Client-side constant tables.</summary>
    internal static class WinConstants
    {
        /// <summary>
        /// The data types of the business-object maintenance (t_Qty, t_Code ...): DataType, MaxLength, MaxValue, MinValue,
        /// TextAlign, FormatString, IsNChar a row. Empty until the login loads the catalog.
        /// </summary>
        public static readonly System.Data.DataTable D_BIZMAINTENANCE = CreateDataTypeTable();

        private static System.Data.DataTable CreateDataTypeTable()
        {
            System.Data.DataTable table = new System.Data.DataTable("BizMaintenance");
            table.Columns.Add("DataType", typeof(string));
            table.Columns.Add("MaxLength", typeof(int));
            table.Columns.Add("MaxValue", typeof(string));
            table.Columns.Add("MinValue", typeof(string));
            table.Columns.Add("TextAlign", typeof(string));
            table.Columns.Add("FormatString", typeof(string));
            table.Columns.Add("IsNChar", typeof(bool));
            return table;
        }
    }
}
