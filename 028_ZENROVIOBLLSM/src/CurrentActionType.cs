namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// Workflow actions on a production order. Several come in pairs where one undoes the other,
    /// such as ArrangeBill and UnArrangeBill or ReturnBill and UnReturnBill. Values are implicit,
    /// so inserting a member shifts the numbers of those after it.
    /// </summary>
    public enum CurrentActionType
    { 
        /// <summary>
        /// 接收
        /// </summary>
        ReceiveBill, 
        /// <summary>
        /// 审核通过
        /// </summary>
        ApproveBill, 
        /// <summary>
        /// 退回
        /// </summary>
        ReturnBill, 
        /// <summary>
        /// 允许备工艺单生产
        /// </summary>
        AllowProcedureBill, 
        /// <summary>
        /// 排产
        /// </summary>
        ArrangeBill, 
        /// <summary>
        /// 入库
        /// </summary>
        InStockBill, 
        /// <summary>
        /// 收款
        /// </summary>
        GathingBill, 
        /// <summary>
        /// 允许出货
        /// </summary>
        AllowOutStockBill, 
        /// <summary>
        /// 不允许出货
        /// </summary>
        UnAllowOutStockBill, 
        /// <summary>
        /// 取消排产
        /// </summary>
        UnArrangeBill, 
        /// <summary>
        /// 不允许备货
        /// </summary>
        UnAllowProcedureBill, 
        /// <summary>
        /// 撤消退回
        /// </summary>
        UnReturnBill
    }
}
