/*
 * Draws one rectangle with a given fill, stroke, dash pattern and corner radius over an adorned
 * element. At construction it creates a new GUID string and writes it through an attached-property
 * key onto both the element and the adorner, so the two share an identifier. SetRect places the
 * rectangle after cutting off any part above or left of the origin.
 */
using System;
using System.Windows;
using System.Windows.Media;
using CYSAREX.ControlLibV2.AttachAttributes;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.Adorners
{
    /// <summary>
    /// 使用两个矩形绑定在对象上
    /// </summary>
    public class RectAdorner : Adorner
    {

        /// <summary>
        /// 装饰层子元素
        /// </summary>
        private VisualCollection _visuals;


        private Rectangle _rect;

        /// <summary>
        /// Offset of the adorned element's top-left corner within its window, taken once at
        /// construction.
        /// </summary>
        private Point _inWindowPoint;
        
        public string Id { get; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public RectAdorner(UIElement adornedElement, Brush background, Brush borderBrush, double borderThickness, DoubleCollection strokeDashArray,double radius) : base(adornedElement)
        {
            Id = Guid.NewGuid().ToString();
           var ss= Window.GetWindow(adornedElement);
            _inWindowPoint = adornedElement.TranslatePoint(new Point(0, 0), ss);
            // The same Id is set on the element and on the adorner, so either one can be matched
            // to the other by this value.
            adornedElement.SetValue(ItemsControlAttribute.IdPropertyKey, Id);
            this.SetValue(ItemsControlAttribute.IdPropertyKey, Id);
            _visuals = new VisualCollection(this);
            _rect = new Rectangle();
            _rect.Fill = background;
            _rect.Stroke = borderBrush;
            _rect.StrokeThickness = borderThickness;
            // Hit testing is off, so the drawn rectangle does not take mouse input.
            _rect.IsHitTestVisible = false;
            _rect.StrokeDashArray = strokeDashArray;
            _rect.RadiusX = radius;
            _rect.RadiusY = radius;
            _visuals.Add(_rect);
        }

        /// <summary>
        /// 获取装饰层中的视觉对象
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }



        /// <summary>
        /// 重写父类的获取视觉对象数量的方法
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return this._visuals.Count;
            }
        }

        public void SetRect(Rect rect)
        {
            // A negative top is clipped to 0 and the height shrinks by the overshoot: Y -10 with
            // height 30 gives Y 0 and height 20. Y -50 with height 30 gives height 0.
            if (rect.Y < 0)
            {
                var height = rect.Height + rect.Y;
                rect.Height = height > 0 ? height : 0;
                rect.Y = 0;
            }
            // The left edge is clipped the same way. Right and bottom edges are never clipped.
            if (rect.X < 0)
            {
                var width = rect.Width + rect.X;
                rect.Width = width > 0 ? width : 0;
                rect.X = 0;
            }
            _rect.Arrange(rect);
        }

    }
}
