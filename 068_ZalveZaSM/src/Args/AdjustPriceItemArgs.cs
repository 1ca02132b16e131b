using System.Data;


namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 修改工料清单的产地及厂家使用
    /// </summary>
    public class AdjustPriceItemArgs
    {

        /// <summary>
        /// 产地及厂家的DataTable
        /// </summary>
        private DataTable m_dtAdjustPriceItem;

        /// <summary>
        /// 产地及厂家的DataTable
        /// </summary>
        public DataTable AdjustPriceItem { 
            // The table is handed over by reference, so edits made by the receiving screen show up
            // in the caller's table and vice versa.
            get { return m_dtAdjustPriceItem; } 
        }

        /// <summary>
        /// 成员方法初始化
        /// </summary>
        /// <param name="dtAdjustPriceItem">产地及厂家的DataTable</param>
        public AdjustPriceItemArgs(DataTable dtAdjustPriceItem)
        {

            // No null check here: a null table is stored as given, and AdjustPriceItem then
            // returns null.
            this.m_dtAdjustPriceItem = dtAdjustPriceItem;
        }
    }
}
