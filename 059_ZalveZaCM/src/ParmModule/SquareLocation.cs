namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 方形母材位置
    /// </summary>
    public enum  SquareLocation
    { 
        /// <summary>
        /// 左按扭
        /// </summary>
        Left = 0,
        /// <summary>
        /// 右按扭
        /// </summary>
        Right = 1
    }
}
