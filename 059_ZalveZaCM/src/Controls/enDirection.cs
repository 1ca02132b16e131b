namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 方向
    /// </summary>
    public enum enDirection
    {
        /// <summary>
        /// 左
        /// </summary>
        Left = 0,

        /// <summary>
        /// 右
        /// </summary>
        Right = 1,

        /// <summary>
        /// 上
        /// </summary>
        Up = 2,

        /// <summary>
        /// 下
        /// </summary>
        Down = 3
    }
}
