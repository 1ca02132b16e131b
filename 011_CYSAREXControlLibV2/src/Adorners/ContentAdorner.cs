/*
 * Draws arbitrary content in a fixed-size ContentControl over an adorned element, at one of nine
 * positions inset by a margin. The constructor builds the control and registers it as the only
 * entry of a VisualCollection, which backs the child count and lookup. Each layout pass computes
 * the control's top-left corner from the position, the arranged size and the margin. SetRect and
 * SetVisible run on the application dispatcher to re-arrange, show or hide the content.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using CYSAREX.ControlLibV2.Enums;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.Adorners
{
    /// <summary>
    /// 内容装饰层
    /// </summary>
    public class ContentAdorner : Adorner
    {
        /// <summary>
        /// Width and Height come from the constructor's size argument and drive every offset in
        /// ArrangeOverride.
        /// </summary>
        private ContentControl _content;

        /// <summary>
        /// Set once at construction and never changed; it selects the branch in ArrangeOverride.
        /// </summary>
        private Position _position;

        /// <summary>
        /// Only the sides facing the chosen edges are used: Left and Top near left and top edges,
        /// Right and Bottom near right and bottom ones.
        /// </summary>
        private Thickness _margin;

        /// <summary>
        /// 装饰层子元素
        /// </summary>
        private VisualCollection _visuals;

        /// <summary>
        /// 构造方法，自定义
        /// </summary>
        /// <param name="adornedElement">绑定装饰层的元素</param>
        /// <param name="obj">装饰层显示内容</param>
        public ContentAdorner(UIElement adornedElement, string id, object obj, Size size, Position position, Thickness margin) : base(adornedElement)
        {
            Id = id;
            _position = position;
            _margin = margin;
            // Children added here get this adorner as their visual parent.
            _visuals = new VisualCollection(this);
            // 初始化装饰层显示内容
            _content = new ContentControl();
            _content.Content = obj;
            _content.Width = size.Width;
            _content.Height = size.Height;
            // Hit testing is turned off while the control is added and turned back on afterwards,
            // so the content ends up able to receive mouse input.
            _content.IsHitTestVisible = false;
            _visuals.Add(_content);
            _content.IsHitTestVisible = true;
            
        }

        public string Id { get; }


        /// <summary>
        /// 获取装饰层中的视觉对象
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        /// <summary>
        /// 装饰层中视觉元素个数
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return this._visuals.Count;
            }
        }

        /// <summary>
        /// 装饰层的布局函数
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Any position outside the nine cases leaves both offsets at 0, which puts the content
            // at the top-left corner.
            double X = 0;
            double Y = 0;
            switch (_position)
            {
                case Position.LeftTop:
                    X = _margin.Left;
                    Y = _margin.Top;
                    break;
                case Position.RightTop:
                    X = finalSize.Width - _content.Width - _margin.Right;
                    Y = _margin.Top;
                    break;
                // Example: arranged size 200×100, content 40×20, Right and Bottom margin 10 give X
                // = 200-40-10 = 150 and Y = 100-20-10 = 70.
                case Position.RightBottom:
                    X = finalSize.Width - _content.Width - _margin.Right;
                    Y = finalSize.Height - _content.Height - _margin.Bottom;
                    break;
                case Position.LeftBottom:
                    X = _margin.Left;
                    Y = finalSize.Height - _content.Height - _margin.Bottom;
                    break;
                // The centered cases subtract only the Right or Bottom margin before halving. With
                // width 200, content 40 and Right 10, X = (200-40-10)/2 = 75.
                case Position.Center:
                    X = (finalSize.Width - _content.Width - _margin.Right) / 2;
                    Y = (finalSize.Height - _content.Height - _margin.Bottom) / 2;
                    break;
                case Position.LeftCenter:
                    X = _margin.Left;
                    Y = (finalSize.Height - _content.Height - _margin.Bottom) / 2;
                    break;
                case Position.TopCenter:
                    X = (finalSize.Width - _content.Width - _margin.Right) / 2;
                    Y = _margin.Top;
                    break;
                case Position.RightCenter:
                    X = finalSize.Width - _content.Width - _margin.Right;
                    Y = (finalSize.Height - _content.Height - _margin.Bottom) / 2;
                    break;
                case Position.BottomCenter:
                    X = (finalSize.Width - _content.Width - _margin.Right) / 2;
                    Y = finalSize.Height - _content.Height - _margin.Bottom;
                    break;
            }
            // 为内容装饰层进行布局
            _content.Arrange(new Rect(X, Y, _content.Width, _content.Height));

            // The adorner reports the full size it was given, wherever the content sits.
            return finalSize;
        }

        public void SetRect(Rect rect)
        {
            // Invoke blocks the caller until the arrange runs on the UI thread. A later
            // ArrangeOverride puts the content back at its position-based rectangle.
            Application.Current.Dispatcher.Invoke(() =>
            {
                _content.Arrange(rect);
            });
        }

        public void SetVisible(Visibility Visible)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // The lambda returns the assigned value, so the Func overload of Invoke is used
                // and its result is discarded.
                return _content.Visibility = Visible;
            });
        }
    }
}
