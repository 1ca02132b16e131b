/*
 * Passes a DataTable of selected rows along with an event. The table is held by reference, so the
 * caller's own table is what gets shared, and the setter can swap it later.
 */
using System.Data;

namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 选择工料清单的客户使用
    /// </summary>
    public class MMBOMDoorDetailCustomerArgs
    {
        /// <summary>
        /// 工料清单的DataTable
        /// </summary>
        private DataTable m_dtSelectRows;

        /// <summary>
        /// 工料清单的DataTable
        /// </summary>
        public DataTable SelectRows
        {
            get { return m_dtSelectRows; }
            set { m_dtSelectRows = value; }
        }


        /// <summary>
        /// 成员方法初始化
        /// </summary>
        /// <param name="dtSelectRows">选择出的工料清单的DataTable</param>
        public MMBOMDoorDetailCustomerArgs(DataTable dtSelectRows)
        {
            if (this.SelectRows == null)
            {
                m_dtSelectRows = new DataTable();
            }
            // This assignment replaces whatever was set just above, so SelectRows ends up as the
            // caller's table, or null when null was passed.
            this.m_dtSelectRows = dtSelectRows;
        }
    }
}
