namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 开扇方式按下键入左移/右移
    /// </summary>
    public enum MoveWay
    {
        /// <summary>
        /// Forward is 0 and Back is 1.
        /// </summary>
        Forward = 0, Back = 1
    }
}
