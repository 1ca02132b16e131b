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
            // a prompt editor keeps the ID as its value and shows the record's name (or code)
            object code = !string.IsNullOrEmpty(codeColumn) && row.Table.Columns.Contains(codeColumn) ? row[codeColumn] : DBNull.Value;
            if (!string.IsNullOrEmpty(textColumn) && row.Table.Columns.Contains(textColumn))
                editor.InitSelectedValue(value, code, row[textColumn]);
            else if (code != DBNull.Value)
                editor.InitSelectedValue(value, code, code);
        }

    }
}
