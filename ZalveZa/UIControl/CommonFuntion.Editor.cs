using System;
using System.Data;

namespace ZalveZa.UIControl
{
    public static partial class CommonFuntion
    {
        /// <summary>Puts a record's value into an editor; a prompt editor also gets its ID/code/name columns.</summary>
        public static void AssignEditorValue(ITSEditor editor, DataRow row, object value, string idColumn, string codeColumn, string textColumn)
        {
            if (editor == null)
                return;
            if (!string.IsNullOrEmpty(idColumn) && row.Table.Columns.Contains(idColumn))
                value = row[idColumn];
            editor.Value4DB = value;
            if (!string.IsNullOrEmpty(textColumn) && row.Table.Columns.Contains(textColumn))
                editor.Text = Convert.ToString(row[textColumn]);
            else if (!string.IsNullOrEmpty(codeColumn) && row.Table.Columns.Contains(codeColumn))
                editor.Text = Convert.ToString(row[codeColumn]);
        }

    }
}
