/*
 * Holder for a column data request. The constructor fixes the criteria string, column name and
 * tag, which stay read-only afterwards, while a handler may later fill ColumnTable and change
 * IsRunning. It does not derive from EventArgs.
 */
namespace ZalveZa.UIControl
{
    public class TSGetColumnDataEventArgs
    {
        private System.Data.DataTable tbl_ColumnTable;
        private string str_ColumnCriteria;

        /// <summary>
        /// Null until something assigns a table, and the assigned value is not checked.
        /// </summary>
        public System.Data.DataTable ColumnTable
        {
            get
            {
                return tbl_ColumnTable;
            }
            set
            {
                tbl_ColumnTable = value;
            }
        }

        public string ColumnCriteria
        {
            get
            {
                return str_ColumnCriteria;
            }
        }

        private string str_ColumnName;
        public string ColumnName
        {
            get
            {
                return str_ColumnName;
            }
        }

        private object obj_Tag;

        public object Tag
        {
            get
            {
                return obj_Tag;
            }
        }

        /// <summary>
        /// 是否正在执行
        /// </summary>
        private bool bln_IsRunning;

        public bool IsRunning
        {
            get
            {
                return bln_IsRunning;
            }
            set
            {
                bln_IsRunning = value;
            }
        }


        /// <summary>
        /// No arguments are validated, so a null criteria, name or tag is stored as given.
        /// </summary>
        public TSGetColumnDataEventArgs(string strColumnCriteria, string strColumnName, object objTag)
        {
            str_ColumnCriteria = strColumnCriteria;
            str_ColumnName = strColumnName;
            obj_Tag = objTag;
        }
    }
}
