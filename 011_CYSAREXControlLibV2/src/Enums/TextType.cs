using System;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 文本框类型，用于判断输入的文本是否满足此类型
    /// </summary>
    public enum TextType
    {
        /// <summary>
        /// 普通模式，任意都可以
        /// </summary>
        Common,

        /// <summary>
        /// 手机
        /// </summary>
        Phone,

        /// <summary>
        /// 邮箱
        /// </summary>
        Mail,

        /// <summary>
        /// url
        /// </summary>
        Url,

        /// <summary>
        /// 中文
        /// </summary>
        Chinese,

        /// <summary>
        /// 数值型
        /// </summary>
        Number,

        /// <summary>
        /// 正整数
        /// </summary>
        PositiveInt,

        /// <summary>
        /// 负整数
        /// </summary>
        NegativeInt,

        /// <summary>
        /// 整数
        /// </summary>
        Int,

        /// <summary>
        /// 非负整数
        /// </summary>
        NotNegativeInt,

        /// <summary>
        /// 非正整数
        /// </summary>
        NotPositiveInt,

        /// <summary>
        /// 正小数
        /// </summary>
        PositiveDouble,

        /// <summary>
        /// 负小数
        /// </summary>
        NegativeDouble,

        /// <summary>
        /// 小数
        /// </summary>
        Double,

        /// <summary>
        /// 非负小数
        /// </summary>
        NotNegativeDouble,

        /// <summary>
        /// 非正小数
        /// </summary>
        NotPositiveDouble
    }
}
