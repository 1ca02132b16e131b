using System.Data;

namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 参数编辑界面数据源参数
    /// </summary>
    public class TSParmDataSourceArgs
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:ZalveZa.SM.ParmModule.TSParmDataSourceArgs">TSParmDataSourceArgs</see>
        /// class.
        /// </summary>
        /// <param name="dtParmSource">参数数据源</param>
        public TSParmDataSourceArgs(DataTable dtParmSource)
        {
            // The table is stored by reference, not copied, so edits made through the screen
            // change the caller's table, and a null table stays null.
            DTParmSource = dtParmSource;
        }

        /// <summary>
        /// 参数数值 无需拷贝的DataTable
        /// </summary>
        public DataTable DTParmSource;
    }
}
