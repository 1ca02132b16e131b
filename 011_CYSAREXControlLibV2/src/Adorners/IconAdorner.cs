/*
 * Draws an image at a fixed size over an adorned element, at one of nine positions inset by a
 * margin. The constructor builds the Image and registers it as the only entry of a
 * VisualCollection, which backs the child count and lookup. Each layout pass computes the image's
 * top-left corner from the position, the arranged size and the margin. SetIcon, SetRect and
 * SetVisible run on the application dispatcher to swap the picture, re-arrange it, or show and
 * hide it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Adorners
{
    /// <summary>
    /// 一个图片作为装饰层
    /// </summary>
    public class IconAdorner : Adorner
    {
        /// <summary>
        /// Width and Height are fixed by the constructor's size argument and used for every offset
        /// in ArrangeOverride.
        /// </summary>
        private Image _icon;

        private Position _position;

        /// <summary>
        /// Only the sides facing the chosen edges matter: Left and Top near left and top edges,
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
        /// <param name="icon">装饰层显示的图片</param>
        public IconAdorner(UIElement adornedElement, string id, ImageSource icon, Size size, Position position, Thickness margin) : base(adornedElement)
        {
            Id = id;
            _position = position;
            _margin = margin;
            _visuals = new VisualCollection(this);
            // 初始化装饰层显示内容
            _icon = new Image();
            _icon.Source = icon;
            _icon.Width = size.Width;
            _icon.Height = size.Height;
            // Hit testing stays off, so the image does not take mouse input.
            _icon.IsHitTestVisible = false;
            _visuals.Add(_icon);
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
            // A position matching no case keeps both offsets at 0, which puts the image at the
            // top-left corner.
            double X = 0;
            double Y = 0;
            switch (_position)
            {
                case Position.LeftTop:
                    X = _margin.Left;
                    Y = _margin.Top;
                    break;
                // Example: arranged size 300×150, icon 16×16 and margin 4 give RightTop X =
                // 300-16-4 = 280 and Y = 4.
                case Position.RightTop:
                    X = finalSize.Width - _icon.Width - _margin.Right;
                    Y = _margin.Top;
                    break;
                case Position.RightBottom:
                    X = finalSize.Width - _icon.Width - _margin.Right;
                    Y = finalSize.Height - _icon.Height - _margin.Bottom;
                    break;
                // With the same numbers, LeftBottom gives X = 4 and Y = 150-16-4 = 130.
                case Position.LeftBottom:
                    X = _margin.Left;
                    Y = finalSize.Height - _icon.Height - _margin.Bottom;
                    break;
                // Centering subtracts only the Right or Bottom margin before halving. Width 300,
                // icon 16 and Right 4 give X = (300-16-4)/2 = 140.
                case Position.Center:
                    X = (finalSize.Width - _icon.Width - _margin.Right) / 2;
                    Y = (finalSize.Height - _icon.Height - _margin.Bottom) / 2;
                    break;
                case Position.LeftCenter:
                    X = _margin.Left;
                    Y = (finalSize.Height - _icon.Height - _margin.Bottom) / 2;
                    break;
                case Position.TopCenter:
                    X = (finalSize.Width - _icon.Width - _margin.Right) / 2;
                    Y = _margin.Top;
                    break;
                case Position.RightCenter:
                    X = finalSize.Width - _icon.Width - _margin.Right;
                    Y = (finalSize.Height - _icon.Height - _margin.Bottom) / 2;
                    break;
                case Position.BottomCenter:
                    X = (finalSize.Width - _icon.Width - _margin.Right) / 2;
                    Y = finalSize.Height - _icon.Height - _margin.Bottom;
                    break;
            }
            // 为图片装饰层进行布局
            _icon.Arrange(new Rect(X, Y, _icon.Width, _icon.Height));
            return finalSize;
        }

        public void SetIcon(ImageSource icon)
        {
            // Invoke blocks the calling thread until the source is replaced on the UI thread. The
            // returned value is discarded.
            Application.Current.Dispatcher.Invoke(() =>
            {
                return _icon.Source = icon;
            });
        }


        public void SetRect(Rect rect)
        {
            // An explicit rectangle holds only until the next ArrangeOverride call re-places the
            // image by position.
            Application.Current.Dispatcher.Invoke(() =>
            {
                _icon.Arrange(rect);
            });
        }

        public void SetVisible(Visibility Visible)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Runs synchronously on the UI thread. The assignment's value is returned by the
                // lambda and ignored.
                return _icon.Visibility = Visible;
            });
        }
    }
}
