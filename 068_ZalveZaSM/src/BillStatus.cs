namespace ZalveZa.SM
{
    //订单状态类型枚举
    public enum BillStatus
    {
        /// <summary>
        /// 已新增
        /// </summary>
        AddBill,
        /// <summary>
        /// 已保存
        /// </summary>
        CommonBill,
        /// <summary>
        /// 已提交
        /// </summary>
        Submit,
        /// <summary>
        /// 已核准
        /// </summary>
        Approve,
        /// <summary>
        /// 已允许排产
        /// </summary>
        AllowProcedure,
        /// <summary>
        /// 已计划
        /// </summary>
        Planned,
        /// <summary>
        /// 已入库
        /// </summary>
        InStock,
        /// <summary>
        /// 已出库
        /// </summary>
        OutStock,
        /// <summary>
        /// 已收款
        /// </summary>
        Completed
    }
}
