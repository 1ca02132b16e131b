/*
 * Shows a small red rounded badge with centered black text, placed over the adorned element's
 * top-right corner. The border is added as the only visual child, and UpdateText changes the shown
 * text in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CYSAREX.ControlLibV2.Bases;

namespace CYSAREX.ControlLibV2.Adorners
{
    public class TestAdorner : AdornerBase
    {
        public TestAdorner(UIElement adornedElement, string id,string text) :base(adornedElement,id)
        {
            _text = new TextBlock();
            _text.Text = text;
            _text.FontSize = 12;
            _text.Foreground = Brushes.Black;
            _text.VerticalAlignment = VerticalAlignment.Center;
            _text.HorizontalAlignment = HorizontalAlignment.Center;
            _border = new Border();
            _border.Background = Brushes.Red;
            _border.Child = _text;
            _border.CornerRadius = new CornerRadius(8);
            AddVisualChild(_border);
        }

        private Border _border;

        private TextBlock _text;

        protected override Visual GetVisualChild(int index)
        {
            // Returns the border for any index, which matches the constant count of one.
            return _border;
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return 1;
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
          // A 16×16 box at (width-8, -8) straddles the corner by half its size on each axis. With
          // width 100, it spans x 92 to 108 and y -8 to 8.
          _border.Arrange(new Rect(finalSize.Width-8,-8,16,16));
            return finalSize;
        }

        public void UpdateText(String text)
        {
           _text.Text = text;
        }
    }

}
