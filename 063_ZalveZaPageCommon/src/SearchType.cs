namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 查找方式
    /// </summary>
    public enum SearchType
    {
        /// <summary>
        /// 查找全部
        /// </summary>
        SearchAll = 0,

        /// <summary>
        /// 查找下一个
        /// </summary>
        SearchNextOne = 1
    }
}
