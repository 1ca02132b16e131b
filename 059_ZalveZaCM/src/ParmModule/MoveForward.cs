namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 移动方向
    /// </summary>
    public enum MoveForward
    {
        /// <summary>
        /// 向右
        /// </summary>
        Right = 0,
        /// <summary>
        /// 向左
        /// </summary>
        Left = 1
    }
}
