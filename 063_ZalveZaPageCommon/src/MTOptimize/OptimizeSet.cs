namespace ZalveZa.PageCommon.MTOptimize
{
    /// <summary>
    /// 优化工具类
    /// </summary>
    public class OptimizeSet
    {
        /// <summary>
        /// 裁片裁剪缝份（CM）
        /// </summary>
        public int CuttingSew;

        /// <summary>
        /// 头尾损耗(CM)
        /// </summary>
        public int RejectLenght;

        /// <summary>
        /// 优化长度范围
        /// </summary>
        public string OptimizeRange;

        /// <summary>
        /// 优化定长方式
        /// </summary>
        public int RegularRuler;

        /// <summary>
        /// 是否按每件长度计算排料
        /// </summary>
        public bool ConsiderLenStep;

        /// <summary>
        /// 是否考虑布匹库存排料
        /// </summary>
        public bool ConsiderStock;

        public OptimizeSet()
        {

            // Starts as an empty string rather than null; the other fields keep their default of 0
            // or false.
            OptimizeRange = "";
        }
    }
}
