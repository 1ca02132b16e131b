namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// The numbers 0 to 18 are explicit. Several names do not match their descriptions: ReveiveBill
    /// is unapproved bills, Gathering is unlaid-out bills, InStock is unscheduled bills and
    /// OutStock is unproduced bills. Go by the descriptions.
    /// </summary>
    public enum CustomerListViewType
    {
        /// <summary>
        /// 未通过审核单据
        /// </summary>
        ReveiveBill = 0,
        /// <summary>
        /// 未排版单据
        /// </summary>
        Gathering = 1,
        /// <summary>
        /// 未排产单据
        /// </summary>
        InStock = 2,
        /// <summary>
        /// 未生产单据
        /// </summary>
        OutStock =3,
        /// <summary>
        /// 已打印未审核
        /// </summary>
        Print = 4,
        /// <summary>
        /// 退单
        /// </summary>
        Return = 5,
        /// <summary>
        /// 有效预约单
        /// </summary>
        Subscription = 6,
        /// <summary>
        /// 单据查询
        /// </summary>
        AllBill = 7,
        /// <summary>
        /// 智能排产查询
        /// </summary>
        ProductProcess = 8,
        /// <summary>
        /// 智能出库查询
        /// </summary>
        OutStockPlan = 9,
        /// <summary>
        /// 出库实发数量
        /// </summary>
        OutStockFact = 10,
        /// <summary>
        /// 出库完工数量查询
        /// </summary>
        OutStockFinish = 11,
        /// <summary>
        /// 经理审核
        /// </summary>
        Bill4ManagerApprove=12,
        /// <summary>
        /// 价格审核
        /// </summary>
        Bill4PriceApprove=13,
        /// <summary>
        /// 出库统计表
        /// </summary>
        OutStockList = 14,

        /// <summary>
        /// 余料出库记录查询
        /// </summary>
        OutStockFactNew=15,

        /// <summary>
        /// 余料出库统计表
        /// </summary>
        OutStockFinishNew=16,

        /// <summary>
        /// 计划部单据
        /// </summary>
        PMCBill=17, 
        /// <summary>
        /// This member has no description. Like the others, its value is explicit, so new members
        /// should take 19 and up.
        /// </summary>
        WebOrder=18,
        /// <summary>
        /// 新增单据 (QueryFilterField4AddBill)
        /// </summary>
        AddBill = 19,
    }
}
