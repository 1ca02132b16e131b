/*
 * Attached properties that store icon settings on any element: images for the normal, hover,
 * pressed and enabled states, plus geometries, a stroke flag, size, margin and direction. In this
 * class only Mark has a change callback; the other values are just stored for whatever reads them.
 * Setting Mark creates an IconAdorner badge tagged with a new GUID, which is kept in the read-only
 * MarkId. The badge is added to the element's adorner layer at once, or on Loaded if the element
 * is not loaded yet. Later Mark values replace the badge's image, and null removes the badge.
 * Adorners are always looked up by matching that id.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using CYSAREX.ControlLibV2.Adorners;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    /// <summary>
    /// 添加Icon支持
    /// </summary>
    public class IconAttribute
    {
        /// <summary>
        /// 图标
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.RegisterAttached("Icon", typeof(ImageSource), typeof(IconAttribute), new PropertyMetadata(null));

        /// <summary>
        /// 图标
        /// </summary>
        public static ImageSource GetIcon(DependencyObject dp)
        {
            return (ImageSource)dp.GetValue(IconProperty);
        }

        /// <summary>
        /// 图标
        /// </summary>
        public static void SetIcon(DependencyObject dp, ImageSource value)
        {
            dp.SetValue(IconProperty, value);
        }

        /// <summary>
        /// 高亮
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.RegisterAttached("HoverIcon", typeof(ImageSource), typeof(IconAttribute), new PropertyMetadata(null));

        /// <summary>
        /// 高亮
        /// </summary>
        public static ImageSource GetHoverIcon(DependencyObject dp)
        {
            return (ImageSource)dp.GetValue(HoverIconProperty);
        }

        /// <summary>
        /// 高亮
        /// </summary>
        public static void SetHoverIcon(DependencyObject dp, ImageSource value)
        {
            dp.SetValue(HoverIconProperty, value);
        }

        /// <summary>
        /// 按下
        /// </summary>
        public static readonly DependencyProperty PressedIconProperty =
            DependencyProperty.RegisterAttached("PressedIcon", typeof(ImageSource), typeof(IconAttribute), new PropertyMetadata(null));

        /// <summary>
        /// 按下
        /// </summary>
        public static ImageSource GetPressedIcon(DependencyObject dp)
        {
            return (ImageSource)dp.GetValue(PressedIconProperty);
        }

        /// <summary>
        /// 按下
        /// </summary>
        public static void SetPressedIcon(DependencyObject dp, ImageSource value)
        {
            dp.SetValue(PressedIconProperty, value);
        }


        /// <summary>
        /// Disabled
        /// </summary>
        public static readonly DependencyProperty EnabledIconProperty =
            DependencyProperty.RegisterAttached("EnabledIcon", typeof(ImageSource), typeof(IconAttribute), new PropertyMetadata(null));

        public static ImageSource GetEnabledIcon(DependencyObject dp)
        {
            return (ImageSource)dp.GetValue(EnabledIconProperty);
        }

        public static void SetEnabledIcon(DependencyObject dp, ImageSource value)
        {
            dp.SetValue(EnabledIconProperty, value);
        }

        public static readonly DependencyProperty GeometryProperty =
            DependencyProperty.RegisterAttached("Geometry", typeof(Geometry), typeof(IconAttribute), new PropertyMetadata(null));

        /// <summary>
        /// 设置Geometry
        /// </summary>
        public static void SetGeometry(DependencyObject dp, Geometry value)
        {
            dp.SetValue(GeometryProperty, value);
        }

        /// <summary>
        /// 获取Geometry
        /// </summary>
        public static Geometry GetGeometry(DependencyObject dp)
        {
            return (Geometry)dp.GetValue(GeometryProperty);
        }

        public static readonly DependencyProperty HoverGeometryProperty =
            DependencyProperty.RegisterAttached("HoverGeometry", typeof(Geometry), typeof(IconAttribute), new PropertyMetadata(null));

        /// <summary>
        /// 设置Geometry
        /// </summary>
        public static void SetHoverGeometry(DependencyObject dp, Geometry value)
        {
            dp.SetValue(HoverGeometryProperty, value);
        }

        /// <summary>
        /// 获取Geometry
        /// </summary>
        public static Geometry GetHoverGeometry(DependencyObject dp)
        {
            return (Geometry)dp.GetValue(HoverGeometryProperty);
        }

        public static readonly DependencyProperty IsStrokeProperty =
            DependencyProperty.RegisterAttached("IsStroke", typeof(bool), typeof(IconAttribute), new PropertyMetadata(false));

        public static void SetIsStroke(DependencyObject dp, bool value)
        {
            dp.SetValue(IsStrokeProperty, value);
        }

        public static bool GetIsStroke(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsStrokeProperty);
        }

        /// <summary>
        /// Defaults to double.NaN, which WPF treats as auto size when the value is bound to a
        /// FrameworkElement Width or Height. HeightProperty below works the same way.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.RegisterAttached("Width", typeof(double), typeof(IconAttribute), new PropertyMetadata(double.NaN));

        public static void SetWidth(DependencyObject dp, double value)
        {
            dp.SetValue(WidthProperty, value);
        }

        public static double GetWidth(DependencyObject dp)
        {
            return (double)dp.GetValue(WidthProperty);
        }

        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.RegisterAttached("Height", typeof(double), typeof(IconAttribute), new PropertyMetadata(double.NaN));

        public static void SetHeight(DependencyObject dp, double value)
        {
            dp.SetValue(HeightProperty, value);
        }

        public static double GetHeight(DependencyObject dp)
        {
            return (double)dp.GetValue(HeightProperty);
        }

        /// <summary>
        /// Defaults to a zero Thickness on all four sides.
        /// </summary>
        public static readonly DependencyProperty MarginProperty =
            DependencyProperty.RegisterAttached("Margin", typeof(Thickness), typeof(IconAttribute), new PropertyMetadata(new Thickness()));

        /// <summary>
        /// 设置Margin
        /// </summary>
        public static void SetMargin(DependencyObject dp, Thickness value)
        {
            dp.SetValue(MarginProperty, value);
        }

        /// <summary>
        /// 获取Margin
        /// </summary>
        public static Thickness GetMargin(DependencyObject dp)
        {
            return (Thickness)dp.GetValue(MarginProperty);
        }

        /// <summary>
        /// Defaults to Direction.Left unless set.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty =
            DependencyProperty.RegisterAttached("Direction", typeof(Direction), typeof(IconAttribute), new PropertyMetadata(Direction.Left));

        public static void SetDirection(DependencyObject dp, Direction value)
        {
            dp.SetValue(DirectionProperty, value);
        }
        public static Direction GetDirection(DependencyObject dp)
        {
            return (Direction)dp.GetValue(DirectionProperty);
        }

        #region 提示Mark

        /// <summary>
        /// Read-only attached property, so only code holding this key can write it. CreateAdorner
        /// stores the current badge's GUID here, and GetAdorner and the Loaded handler compare
        /// adorner ids against it.
        /// </summary>
        public static readonly DependencyPropertyKey MarkIdPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("MarkId", typeof(string), typeof(DragDropAttribute), new PropertyMetadata(null));

        public static DependencyProperty MarkIdProperty = MarkIdPropertyKey.DependencyProperty;

        public static string GetMarkId(DependencyObject obj)
        {
            // Returns null when no badge has been created for the element yet.
            return obj.GetValue(MarkIdProperty)?.ToString();
        }

        /// <summary>
        /// MarkSize, MarkPosition and MarkMargin have no callbacks, and in this class they are read
        /// only in CreateAdorner. Setting them after a badge exists does not trigger anything here;
        /// only a change to Mark does.
        /// </summary>
        public static readonly DependencyProperty MarkProperty =
            DependencyProperty.RegisterAttached("Mark", typeof(ImageSource), typeof(IconAttribute),
                new PropertyMetadata(null, OnMarkChanged));

        public static ImageSource GetMark(DependencyObject dp)
        {
            return (ImageSource)dp.GetValue(MarkProperty);
        }

        public static void SetMark(DependencyObject dp, ImageSource value)
        {
            dp.SetValue(MarkProperty, value);
        }

        /// <summary>
        /// default(Size) is 0 by 0.
        /// </summary>
        public static readonly DependencyProperty MarkSizeProperty =
            DependencyProperty.RegisterAttached("MarkSize", typeof(Size), typeof(IconAttribute),
                new PropertyMetadata(default(Size)));

        public static Size GetMarkSize(DependencyObject dp)
        {
            return (Size)dp.GetValue(MarkSizeProperty);
        }

        public static void SetMarkSize(DependencyObject dp, Size value)
        {
            dp.SetValue(MarkSizeProperty, value);
        }

        /// <summary>
        /// Badges go in the right-top position unless another Position is set.
        /// </summary>
        public static readonly DependencyProperty MarkPositionProperty =
            DependencyProperty.RegisterAttached("MarkPosition", typeof(Position), typeof(IconAttribute),
                new PropertyMetadata(Position.RightTop));

        public static Position GetMarkPosition(DependencyObject dp)
        {
            return (Position)dp.GetValue(MarkPositionProperty);
        }

        public static void SetMarkPosition(DependencyObject dp, Position value)
        {
            dp.SetValue(MarkPositionProperty, value);
        }

        public static readonly DependencyProperty MarkMarginProperty =
            DependencyProperty.RegisterAttached("MarkMargin", typeof(Thickness), typeof(IconAttribute),
                new PropertyMetadata(default(Thickness)));

        public static Thickness GetMarkMargin(DependencyObject dp)
        {
            return (Thickness)dp.GetValue(MarkMarginProperty);
        }

        public static void SetMarkMargin(DependencyObject dp, Thickness value)
        {
            dp.SetValue(MarkMarginProperty, value);
        }

        /// <summary>
        /// Targets that are not a FrameworkElement are ignored, since an adorner layer needs one.
        /// </summary>
        private static void OnMarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                // Clearing Mark removes the badge only if it is already in the layer. MarkId keeps
                // its old value, and the IsVisibleChanged handler stays attached.
                if (e.NewValue == null)
                {
                    var adorner = GetAdorner(element);
                    if (adorner == null)
                    {
                        return;
                    }

                    // Reaching this line means GetAdorner found the badge, so it also found a
                    // non-null layer.
                    AdornerLayer.GetAdornerLayer(element).Remove(adorner);
                    return;
                }

                // An adorner is found only once it sits in the adorner layer, so a value set twice
                // before Loaded creates a second adorner and Loaded handler; only the adorner whose
                // id the element holds is added.
                var iconAdorner = GetAdorner(element);
                if (iconAdorner == null)
                {
                    iconAdorner = CreateAdorner(element);
                    // A loaded element with no adorner layer above it gets a null layer. In that
                    // case the badge is never added, and the next non-null Mark creates a new one
                    // with a new id.
                    if (element.IsLoaded)
                    {
                        var layer = AdornerLayer.GetAdornerLayer(element);
                        layer?.Add(iconAdorner);
                    }
                    else
                    {
                        // Loaded fires each time the element re-enters the tree; the flag makes
                        // the add happen once, and the handler detaches itself on first run.
                        var isLoaded = false;
                        RoutedEventHandler onLoaded = null;
                        onLoaded = (s, arg) =>
                        {
                            element.Loaded -= onLoaded;
                            // The handler also bails out when Mark was cleared before Loaded, or
                            // when a newer CreateAdorner call has replaced MarkId. Both cases
                            // leave this adorner unused.
                            if (isLoaded || GetMark(element) == null || GetMarkId(element) != iconAdorner.Id)
                            {
                                return;
                            }

                            isLoaded = true;
                            var layer = AdornerLayer.GetAdornerLayer(element);
                            layer?.Add(iconAdorner);
                        };
                        element.Loaded += onLoaded;
                    }

                    // Keeps the badge's visibility in step with the element. The handler is
                    // attached at most once per element.
                    element.IsVisibleChanged -= OnMarkElementIsVisibleChanged;
                    element.IsVisibleChanged += OnMarkElementIsVisibleChanged;

                    return;
                }

                // Only the image changes on an existing badge. Its size, position and margin keep
                // the values they had when it was created.
                iconAdorner.SetIcon((ImageSource)e.NewValue);
            }
        }

        private static void OnMarkElementIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            // The badge is collapsed while the element is not visible, for example when a parent
            // is hidden. It is shown again once the element becomes visible.
            GetAdorner(element)?.SetVisible(element.IsVisible ? Visibility.Visible : Visibility.Collapsed);
        }

        private static IconAdorner CreateAdorner(FrameworkElement element)
        {
            // Each call writes a fresh id over MarkId. Any earlier adorner still waiting for
            // Loaded then no longer matches and is never added.
            string id = Guid.NewGuid().ToString();
            element.SetValue(MarkIdPropertyKey, id);
            var adorner = new IconAdorner(element, id, GetMark(element), GetMarkSize(element), GetMarkPosition(element),
                GetMarkMargin(element));
            return adorner;
        }

        /// <summary>
        /// Scans the adorners on the element's own layer and returns the IconAdorner whose id
        /// equals the current MarkId. It returns null when there is no element, no layer, no
        /// adorners or no match. A badge still waiting for Loaded is not in the layer, so it is not
        /// found.
        /// </summary>
        private static IconAdorner GetAdorner(FrameworkElement element)
        {
            if (element == null)
            {
                return null;
            }

            var layer = AdornerLayer.GetAdornerLayer(element);
            if (layer == null)
            {
                return null;
            }

            var adorners = layer.GetAdorners(element);
            if (adorners == null)
            {
                return null;
            }

            foreach (var adorner in adorners)
            {
                if (adorner is IconAdorner iconAdorner && iconAdorner.Id == GetMarkId(element))
                {
                    return iconAdorner;
                }
            }

            return null;
        }

        #endregion
    }
}
