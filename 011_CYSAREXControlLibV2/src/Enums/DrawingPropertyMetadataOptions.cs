using System.Security.Policy;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 定义指定属性如何影响呈现渲染系统属性值更改。
    /// </summary>
    internal enum DrawingPropertyMetadataOptions
    {
        /// <summary>
        /// 该属性不影响任何渲染状态，因此不会断开现成的几何图形对象的效果.
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// 如果值改变，此属性会影响布局和呈现。
        /// </summary>
        AffectsMeasure = 0x00000001,

        /// <summary>
        /// 如果值改变，此属性会影响呈现视图的元素，但不影响布局。
        /// </summary>
        AffectsRender = 0x00000010,

    }
}
