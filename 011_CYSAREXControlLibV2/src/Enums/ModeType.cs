namespace CYSAREX.ControlLibV2.Enums
{
    public enum ModeType
    {
        /// <summary>
        /// None is 0, so an unset mode means no selection mode.
        /// </summary>
        None,
        /// <summary>
        /// 框选模式
        /// </summary>
        BoxSelection,
        /// <summary>
        /// 多选模式
        /// </summary>
        MultSelection,
        /// <summary>
        /// 框选+多选模式
        /// </summary>
        BoxAndMult
    }
}
