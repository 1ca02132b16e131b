namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// The grid kinds are 0 for aluminium, 1 for glass and 2 for other, and callers may index by
    /// these values.
    /// </summary>
    public enum GrdMainType
    {
        /// <summary>
        /// 铝材类型
        /// </summary>
        GrdMeterial=0,

        /// <summary>
        /// 玻璃类型
        /// </summary>
        GrdGlass=1,

        /// <summary>
        /// 其他材料
        /// </summary>
        GrdOther=2
    }
}
