namespace ZENROVIO.BLLSN
{
    /// <summary>
    /// Stocked piece counts per category, all zero at creation; InStockAll is set on its own and is
    /// not worked out from the category fields.
    /// </summary>
    public class OBJStockSNQty
    {
        /// <summary>
        /// 框数量
        /// </summary>
        public int InStockFrame = 0;

        /// <summary>
        /// 扇数量
        /// </summary>
        public int InStockFan = 0;

        /// <summary>
        /// 玻璃数量
        /// </summary>
        public int InStockGlass = 0;

        /// <summary>
        /// 腰线数量
        /// </summary>
        public int InStockWaist = 0;

        /// <summary>
        /// 板材数量
        /// </summary>
        public int InStockBoard = 0;

        /// <summary>
        /// 五金数量
        /// </summary>
        public int InStockFitting = 0;

        /// <summary>
        /// 配套数量
        /// </summary>
        public int InStockOther = 0;

        /// <summary>
        /// 合计数量
        /// </summary>
        public int InStockAll = 0;
    }
}
