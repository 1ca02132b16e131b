namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 转退料类型
    /// </summary>
    public enum TOLeftOrRight
    {
        /// <summary>
        /// 转料
        /// </summary>
        Left=0,
        /// <summary>
        /// 退料
        /// </summary>
        Right=1
    }
}
