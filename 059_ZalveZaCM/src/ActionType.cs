namespace ZalveZa.CM
{
    /// <summary>
    /// Values are fixed as Delete 0 and Add 1; stored or compared numbers depend on them.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// 删除
        /// </summary>
        Delete = 0,
        /// <summary>
        /// 添加
        /// </summary>
        Add = 1,
    }
}
