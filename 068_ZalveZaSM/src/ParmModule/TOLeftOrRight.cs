namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// Left is 0 and Right is 1, the opposite numbering to MoveForward.
    /// </summary>
    public enum TOLeftOrRight
    {
        /// <summary>
        /// 向左
        /// </summary>
        Left = 0,
        /// <summary>
        /// 向右
        /// </summary>
        Right = 1
    }
}
