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
        /// TextAlign, FormatString, IsNChar a row; the lengths are those of the database's user types (database/schema.sql).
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
            string intMax = int.MaxValue.ToString(), intMin = int.MinValue.ToString();
            object[][] rows =
            {
                new object[] { "t_BigID", 19, long.MaxValue.ToString(), long.MinValue.ToString(), "Right", "", false },
                new object[] { "t_ID", 10, intMax, intMin, "Right", "", false },
                new object[] { "t_SmallID", 5, short.MaxValue.ToString(), short.MinValue.ToString(), "Right", "", false },
                new object[] { "t_Status", 10, intMax, intMin, "Right", "", false },
                new object[] { "t_Version", 10, intMax, intMin, "Right", "", false },
                new object[] { "t_Bool", 1, "", "", "Center", "", false },
                new object[] { "t_Amount", 18, "", "", "Right", "#,##0.00", false },
                new object[] { "t_Money", 18, "", "", "Right", "#,##0.00", false },
                new object[] { "t_Qty", 18, "", "", "Right", "0.####", false },
                new object[] { "t_QtyPlus", 18, "", "0", "Right", "0.####", false },
                new object[] { "t_Price", 18, "", "", "Right", "0.######", false },
                new object[] { "t_Discount", 18, "", "", "Right", "0.####", false },
                new object[] { "t_Float", 18, "", "", "Right", "", false },
                new object[] { "t_Code", 50, "", "", "Left", "", false },
                new object[] { "t_nCode", 50, "", "", "Left", "", true },
                new object[] { "t_NumCode", 100, "", "", "Left", "", true },
                new object[] { "t_Desc", 255, "", "", "Left", "", false },
                new object[] { "t_nDesc", 255, "", "", "Left", "", true },
                new object[] { "t_nLongDesc", 1000, "", "", "Left", "", true },
                new object[] { "t_nUser", 50, "", "", "Left", "", true },
                new object[] { "t_nText", 0, "", "", "Left", "", true },
                new object[] { "t_Formula", 0, "", "", "Left", "", true },
                new object[] { "t_DT", 19, "", "", "Left", "yyyy-MM-dd HH:mm:ss", false },
                new object[] { "t_DTSmall", 10, "", "", "Left", "yyyy-MM-dd", false },
            };
            foreach (object[] row in rows)
                table.Rows.Add(row);
            return table;
        }
    }
}
