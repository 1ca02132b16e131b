namespace ZalveZa.SM_Rpt.FRReportPrepare
{
    /// <summary>
    /// SN码的情况
    /// </summary>
    public class SNQtyObject
    {
        /// <summary>
        /// 总框数
        /// </summary>
        public int SNFrameQty;
        /// <summary>
        /// 总扇数
        /// </summary>
        public int SNFanQty;
        /// <summary>
        /// 总片数
        /// </summary>
        public int SNGlassQty;
        /// <summary>
        /// 总件数
        /// </summary>
        public int SNFittingQty;
        /// <summary>
        /// 版份
        /// </summary>
        public int SNBoardQty;
        /// <summary>
        /// 腰数
        /// </summary>
        public int SNWaistQty;
        /// <summary>
        /// 其他
        /// </summary>
        public int SNOtherQty; 
    }
}
