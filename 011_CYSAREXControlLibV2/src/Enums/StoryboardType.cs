using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// Storyboard动画的类型，不同行为促发
    /// </summary>
    public enum StoryboardType
    {
        /// <summary>
        /// 正常的待着的
        /// </summary>
        Normal,

        /// <summary>
        /// 鼠标进入
        /// </summary>
        MouseEnter,

        /// <summary>
        /// 鼠标离开
        /// </summary>
        MouseLeave,

        /// <summary>
        /// 通过鼠标获得焦点
        /// </summary>
        GotFocusByMouseEnter,

        /// <summary>
        /// 正常模式获得焦点
        /// </summary>
        GotFocusByNormal,

        /// <summary>
        /// 通过鼠标失去焦点
        /// </summary>
        LostFocusToMouseEnter,

        /// <summary>
        /// 正常模式失去焦点
        /// </summary>
        LostFocusToNormal,

        /// <summary>
        /// 禁用到获得焦点
        /// </summary>
        DisableToGotFocus,

        /// <summary>
        /// 禁用到鼠标进入
        /// </summary>
        DisableToMouseEnter,

        /// <summary>
        /// 禁用到正常状态，表示如果控件支持焦点的话，将有虚线框；否则与DisableToMouseEnter没区别
        /// </summary>
        DisableToNormal,

        /// <summary>
        /// 获得焦点到禁用
        /// </summary>
        GotFocusToDisable,

        /// <summary>
        /// 鼠标进入到清禁用
        /// </summary>
        MouseEnterToDisable,

        /// <summary>
        /// 正常状态到禁用
        /// </summary>
        NormalToDisable,

    }
}
