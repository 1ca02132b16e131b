namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 附件单据类型
    /// </summary>
    public enum eAccessoryBillType
    {
        NCodeImg = 0,
        InvoiceDetailImg = 1,
        BOMDoorStructImg = 2,
        /// <summary>
        /// Values jump from 2 to 20 and 30, so they cannot be treated as a contiguous range or an
        /// array index.
        /// </summary>
        ThumbImage = 20,
        BOMDoorHeader = 30
    }
}
