namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 移动方式
    /// </summary>
    public enum MoveWay
    {
        /// <summary>
        /// 1-向前换位
        /// </summary>
        Forward=0,
        /// <summary>
        /// 2-向后换位
        /// </summary>
        Back=1
    }
}
