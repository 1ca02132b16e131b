// WP's business helpers (ZalveZa.WP.Bus) its pages call and no file holds, written from their calls in
// frmDoubleColorSetting: a data row's value by column name (blank/false where the row lacks the column or
// holds no value; a value is set only where the row has the column), and the message box it shows a refusal in.
using System;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.WP.Bus
{
    public static class ConstList
    {
        public static string DataRowGetStr(DataRow row, string column)
        {
            if (row == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value) return "";
            return Convert.ToString(row[column]);
        }

        public static bool DataRowGetBool(DataRow row, string column)
        {
            string value = DataRowGetStr(row, column);
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public static void DataRowSetValue(DataRow row, string column, object value)
        {
            if (row != null && row.Table.Columns.Contains(column))
            {
                row[column] = value ?? DBNull.Value;
            }
        }
    }

    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }
    }
}
