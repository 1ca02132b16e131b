namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// Values are distinct powers of two, so reasons can be combined with bitwise OR and tested one
    /// by one.
    /// </summary>
    public enum InvalidateGeometryReasons
    {
        /// <summary>
        /// 属性已改变
        /// </summary>
        PropertyChanged = 1,

        /// <summary>
        /// 属性是否执行动画
        /// </summary>
        IsAnimated = 2,

        /// <summary>
        /// 子元素修改
        /// </summary>
        ChildInvalidated = 4,

        /// <summary>
        /// 父元素修改
        /// </summary>
        ParentInvalidated = 8,

        /// <summary>
        /// 控件模板修改
        /// </summary>
        TemplateChanged = 16
    }
}
