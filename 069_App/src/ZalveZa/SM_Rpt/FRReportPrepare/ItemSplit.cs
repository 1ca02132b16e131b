namespace ZalveZa.SM_Rpt.FRReportPrepare
{
    /// <summary>
    /// 单品拆分
    /// </summary>
    public class ItemSplit
    {
        /// <summary>
        /// 内单品条码ID
        /// </summary>
        public long InnerItemNCodeID;
        /// <summary>
        /// 外单品条码ID
        /// </summary>
        public long OuterItemNCodeID;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemSplit()
        {
            // Zero means no inner or outer item barcode has been assigned yet; long fields already
            // default to zero, so these lines only make it explicit.
            this.InnerItemNCodeID = 0;
            this.OuterItemNCodeID = 0;
        }
    }
}
