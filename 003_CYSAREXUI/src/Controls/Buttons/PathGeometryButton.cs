/*
 * Button subclass that carries a Geometry plus the stroke, fill, thickness and size values a
 * control template needs to draw it as the button's icon. Each value is a dependency property, so
 * it can be styled, bound or animated, and the CLR properties only wrap GetValue and SetValue.
 * Nothing in the class draws or validates anything; how the values are used depends on the
 * template applied to it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYSAREX.UI.Controls.Buttons
{
    /// <summary>
    /// 图形按钮
    /// </summary>
    public class PathGeometryButton : Button
    {
        #region Propertys

        /// <summary>
        /// 图形数据
        /// </summary>
        public static readonly DependencyProperty ShapeDataProperty =
            DependencyProperty.Register("ShapeData", typeof(Geometry), typeof(PathGeometryButton), new PropertyMetadata(null));

        /// <summary>
        /// 获得或设置图形数据
        /// </summary>
        public Geometry ShapeData
        {
            // Null by default, so a template that draws this geometry shows no shape until it is
            // set.
            get { return (Geometry)GetValue(ShapeDataProperty); }
            set { SetValue(ShapeDataProperty, value); }
        }

        /// <summary>
        /// 图形描边宽度
        /// </summary>
        public static readonly DependencyProperty ShapeStrokeThicknessProperty =
            DependencyProperty.Register("ShapeStrokeThickness", typeof(double), typeof(PathGeometryButton), new PropertyMetadata(1.0));

        /// <summary>
        /// 获得或设置 图形描边宽度
        /// </summary>
        public double ShapeStrokeThickness
        {
            // Defaults to 1.0; no validate or coerce callback is registered, so negative or NaN
            // values are stored as given.
            get { return (double)GetValue(ShapeStrokeThicknessProperty); }
            set { SetValue(ShapeStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// 图形描边
        /// </summary>
        public static readonly DependencyProperty ShapeStrokeProperty =
            DependencyProperty.Register("ShapeStroke", typeof(Brush), typeof(PathGeometryButton), new PropertyMetadata(null));

        /// <summary>
        /// 获得或设置图形描边
        /// </summary>
        public Brush ShapeStroke
        {
            // Both brushes default to null, so a style or local value must supply them before the
            // shape has any stroke or fill.
            get { return (Brush)GetValue(ShapeStrokeProperty); }
            set { SetValue(ShapeStrokeProperty, value); }
        }

        /// <summary>
        /// 图形填充
        /// </summary>
        public static readonly DependencyProperty ShapeFillProperty =
            DependencyProperty.Register("ShapeFill", typeof(Brush), typeof(PathGeometryButton), new PropertyMetadata(null));

        /// <summary>
        /// 获得或设置图形填充
        /// </summary>
        public Brush ShapeFill
        {
            // Kept separate from ShapeStroke so outline and interior can be painted with different
            // brushes.
            get { return (Brush)GetValue(ShapeFillProperty); }
            set { SetValue(ShapeFillProperty, value); }
        }

        /// <summary>
        /// 图形宽度
        /// </summary>
        public static readonly DependencyProperty ShapeWidthProperty =
            DependencyProperty.Register("ShapeWidth", typeof(double), typeof(PathGeometryButton), new PropertyMetadata(16.0));

        /// <summary>
        /// 获得或设置图形宽度
        /// </summary>
        public double ShapeWidth
        {
            // Width and height both default to 16.0 and are set independently, so a 24 by 16 size
            // is stored as is; any scaling of the geometry to this box is up to the template.
            get { return (double)GetValue(ShapeWidthProperty); }
            set { SetValue(ShapeWidthProperty, value); }
        }

        /// <summary>
        /// 图形高度
        /// </summary>
        public static readonly DependencyProperty ShapeHeightProperty =
            DependencyProperty.Register("ShapeHeight", typeof(double), typeof(PathGeometryButton), new PropertyMetadata(16.0));

        /// <summary>
        /// 获得或设置图形高度
        /// </summary>
        public double ShapeHeight
        {
            get { return (double)GetValue(ShapeHeightProperty); }
            set { SetValue(ShapeHeightProperty, value); }
        }
        #endregion
    }
}
