/*
 * Holds a sort direction for one grid column, identified either by a column object or by a plain
 * name given at construction.
 */
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TSColumnSortInfo
    {
        public enum enSortMode
        {
            None = 0,
            Ascending = 1,
            /// <summary>
            /// Desc gets the implicit value 2.
            /// </summary>
            Desc,
        }

        private string columnName;
        private TSDataGridViewTextBoxColumn column;

        /// <summary>
        /// 排序模式
        /// </summary>
        public enSortMode SortMode { get; set; }
        /// <summary>
        /// 排序字段
        /// </summary>
        public string ColumnName
        {
            get
            {
                // An instance built from a column returns its DataPropertyName, and one built from
                // a name returns that name, since each constructor sets only one field.
                if (column != null)
                    return column.DataPropertyName;
                return columnName;
            }
        }

        internal TSColumnSortInfo(TSDataGridViewTextBoxColumn column)
        {
            this.column = column;
        }
        internal TSColumnSortInfo(string columnName)
        {
            this.columnName = columnName;
        }
    }   
}
