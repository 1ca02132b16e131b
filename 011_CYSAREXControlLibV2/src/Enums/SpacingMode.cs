namespace CYSAREX.ControlLibV2.Enums
{
    public enum SpacingMode
    {
        /// <summary>
        /// None is 0, so an unset SpacingMode applies no even spacing.
        /// </summary>
        None,
        /// <summary>
        /// 均匀布局
        /// </summary>
        Uniform,

        /// <summary>
        /// 项与项间均匀布局
        /// </summary>
        BetweenItemsOnly,

        /// <summary>
        /// 项与容器之间均匀布局
        /// </summary>
        StartAndEndOnly
    }
}
