/*
 * Routed event arguments that carry one double, Interval, alongside the routed event they are
 * raised for.
 */
using System.Windows;

namespace CYSAREX.UI.Controls.NumericUpDown
{
    /// <summary>
    /// 自定义路由消息事件参数
    /// </summary>
    public class NumericUpDownChangedRoutedEventArgs : RoutedEventArgs
    {
        public double Interval { get; set; }

        public NumericUpDownChangedRoutedEventArgs(RoutedEvent routedEvent, double interval)
            : base(routedEvent)
        {
            this.Interval = interval;
        }
    }
}
