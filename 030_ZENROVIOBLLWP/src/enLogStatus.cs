namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 操作编辑类型
    /// Add=0,Edit=1,Delete=2
    /// </summary>
    public enum enLogStatus
    {
        /// <summary>
        /// 添加
        /// </summary>
        Add,

        /// <summary>
        /// 编辑
        /// </summary>
        Edit,

        /// <summary>
        /// 删除
        /// </summary>
        Delete
    }
}
