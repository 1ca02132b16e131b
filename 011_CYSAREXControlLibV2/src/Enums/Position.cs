namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 装饰层方位
    /// </summary>
    public enum Position
    {
        /// <summary>
        /// 左上角
        /// </summary>
        LeftTop = 0,

        /// <summary>
        /// 右上角
        /// </summary>
        RightTop = 1,

        /// <summary>
        /// 右下角
        /// </summary>
        RightBottom = 2,

        /// <summary>
        /// 左下角
        /// </summary>
        LeftBottom = 3,

        /// <summary>
        /// 正中
        /// </summary>
        Center = 4,

        /// <summary>
        /// 左中
        /// </summary>
        LeftCenter = 5,

        /// <summary>
        /// 上中
        /// </summary>
        TopCenter = 6,

        /// <summary>
        /// 右中
        /// </summary>
        RightCenter = 7,

        /// <summary>
        /// 下中
        /// </summary>
        BottomCenter = 8
    }
}
