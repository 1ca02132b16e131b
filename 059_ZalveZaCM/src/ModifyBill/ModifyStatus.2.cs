namespace ZalveZa.CM.ModifyBill
{
    /// <summary>
    /// 改单状态
    /// </summary>
    public enum ModifyStatus
    {
        /// <summary>
        /// 非改单状态
        /// </summary>
        None = 0,

        /// <summary>
        /// 改单模式
        /// </summary>
        ModifyMode = 1,

        /// <summary>
        /// 开始改单
        /// </summary>
        BeginModify = 2,

        /// <summary>
        /// 申请确认改单修改
        /// </summary>
        ApplyModify = 3,

        /// <summary>
        /// 正在改单
        /// </summary>
        UnderModify = 4,

        /// <summary>
        /// 完成改单
        /// </summary>
        FinishModify = 5
    }
}
