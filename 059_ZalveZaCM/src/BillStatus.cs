namespace ZalveZa.CM
{
    /// <summary>
    /// 单据状态
    /// </summary>
    public enum BillStatus
    { 
        /// <summary>
        /// 新增
        /// </summary>
        AddBill  = 0, 

        /// <summary>
        /// 保存
        /// </summary>
        CommonBill = 1,

        /// <summary>
        /// 提交
        /// </summary>
        Submit = 2,

        /// <summary>
        /// 批准
        /// </summary>
        Approve = 3,

        /// <summary>
        /// 允许加工
        /// </summary>
        AllowProcedure = 4,

        /// <summary>
        /// 已计划
        /// </summary>
        Planned = 5,

        /// <summary>
        /// 已入库
        /// </summary>
        InStock = 6,

        /// <summary>
        /// 已出库
        /// </summary>
        OutStock = 7,

        /// <summary>
        /// 已完成
        /// </summary>
        Completed = 8
    }    
}
