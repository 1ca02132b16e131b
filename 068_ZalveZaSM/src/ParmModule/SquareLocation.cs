namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 异形位置
    /// </summary>
    public enum SquareLocation
    {
        /// <summary>
        /// Left is 0 here, the reverse of MoveForward.
        /// </summary>
        Left = 0, Right = 1
    }
}
