namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 移动方向，向左还是向右
    /// </summary>
    public enum MoveForward
    {
        /// <summary>
        /// Right is 0 here, while TOLeftOrRight has Left as 0. Do not cast one to the other.
        /// </summary>
        Right = 0,Left =1
    }
}
