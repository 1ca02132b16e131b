/*
 * Wraps one view shown by SwitchView and carries the IsCache flag that decides whether the item
 * stays in the panel after being switched away.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.Controls
{
    public class SwitchViewItem : ContentControl
    {
        /// <summary>
        /// 标识 IsCache 依赖属性。
        /// </summary>
        public static readonly DependencyProperty IsCacheProperty =
            DependencyProperty.Register("IsCache", typeof(bool), typeof(SwitchView), new PropertyMetadata(false));

        public bool IsCache
        {
            get { return (bool)GetValue(IsCacheProperty); }
            set { SetValue(IsCacheProperty, value); }
        }
    }
}
