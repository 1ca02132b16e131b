namespace ZENROVIO.BLLSN
{
    /// <summary>
    /// Issued piece counts per category, all zero at creation; nothing here keeps OutStockAll equal
    /// to the sum of the others.
    /// </summary>
    public class OBJOutStockQty
    {
        /// <summary>
        /// 框数量
        /// </summary>
        public int OutStockFrame = 0;

        /// <summary>
        /// 扇数量
        /// </summary>
        public int OutStockFan = 0;

        /// <summary>
        /// 玻璃数量
        /// </summary>
        public int OutStockGlass = 0;

        /// <summary>
        /// 腰线数量
        /// </summary>
        public int OutStockWaist = 0;

        /// <summary>
        /// 板材数量
        /// </summary>
        public int OutStockBoard = 0;

        /// <summary>
        /// 五金数量
        /// </summary>
        public int OutStockFitting = 0;

        /// <summary>
        /// 配套数量
        /// </summary>
        public int OutStockOther = 0;

        /// <summary>
        /// 合计数量
        /// </summary>
        public int OutStockAll = 0;
    }
}
