/*
 * Hosts one UIElement as the visual content of an adorner over another element, and stretches it
 * to the adorner's full arranged size. Setting Child swaps the single visual child. The child
 * count and index lookup report a child only while one is set.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;

namespace CYSAREX.ControlLibV2.Adorners
{
    /// <summary>
    /// 元素的装饰层的容器
    /// </summary>
    public class AdornerContainer : Adorner
    {

		private UIElement _child;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="adornedElement">绑定层的元素</param>
        public AdornerContainer(UIElement adornedElement) : base(adornedElement) { /*Do Nothing*/ }

        /// <summary>
        /// 作为装饰层的显示内容
        /// </summary>
        public UIElement Child
        {
            get { return _child; }
            set
            {
                if (value == null)
                {
                    RemoveVisualChild(_child);
                    _child = value;
                }
                else
                {
                    // The old child is detached before the new one is attached, so this adorner
                    // holds at most one visual child at a time.
                    if (_child != null)
                        RemoveVisualChild(_child);
                    AddVisualChild(value);
                    _child = value;
                }
            }
        }

        /// <summary>
        /// 装饰层子元素的数量
        /// </summary>
        protected override int VisualChildrenCount { get { if (_child == null) return 0; else return 1; } }

        /// <summary>
        /// 装饰层的布局
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The child fills the whole area from the origin. With no child, nothing is arranged,
            // but the full size is still returned.
            _child?.Arrange(new Rect(finalSize));
            return finalSize;
        }

        /// <summary>
        /// 获取装饰层中的视觉元素
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            // Index 0 maps to the child. Any other index, or index 0 with no child, falls through
            // to the base lookup.
            if (index == 0 && _child != null)
                return _child;
            else
                return base.GetVisualChild(index);
        }
    }
}
