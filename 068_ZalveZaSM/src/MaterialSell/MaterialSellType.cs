namespace ZalveZa.SM.MaterialSell
{
    /// <summary>
    /// The numbers rise with the sales stage, from a bill being created to payment received, so
    /// numeric comparisons follow that order.
    /// </summary>
    public enum MaterialSellType
    {
        /// <summary>
        /// 正在新建
        /// </summary>
        AddBill = 0,
        /// <summary>
        /// 版本完结
        /// </summary>
        BillVersionDone = 1,
        /// <summary>
        /// 已计划出库
        /// </summary>
        PlanOutStock = 2,
        /// <summary>
        /// 已出库
        /// </summary>
        OutStock = 3,
        /// <summary>
        /// 已收款
        /// </summary>
        GatheringList = 4
    }
}
