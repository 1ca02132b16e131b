namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// Explicit values 0 to 9. Canceled is last, so it is not a step in the forward flow.
    /// </summary>
    public enum MTPageStatus
    {
        /// <summary>
        /// 新增
        /// </summary>
        Add = 0,
        /// <summary>
        /// 编辑
        /// </summary>
        Edit = 1,
        /// <summary>
        /// 审核
        /// </summary>
        Approve = 2,
        /// <summary>
        /// 退回
        /// </summary>
        Returned = 3,
        /// <summary>
        /// 入库
        /// </summary>
        InStock = 4,
         /// <summary>
        /// 出库
        /// </summary>
        OutStock = 5,
        /// <summary>
        /// 收款
        /// </summary>
        Gathering = 6,
        /// <summary>
        /// 允许生产
        /// </summary>
        AllowProduce = 7,
        /// <summary>
        /// 完结
        /// </summary>
        Completed = 8,
        /// <summary>
        /// 取消
        /// </summary>
        Canceled = 9
    }
}
