/*
 * Shows a piece of content as an overlay on a FrameworkElement, switched on and off by the
 * attached IsOpen property. Setting IsOpen to true builds a ContentAdorner from the current
 * Content, Size, Position and Margin values. It stamps the element with a new Id and adds the
 * adorner to the element's adorner layer, waiting for Loaded if the element is not loaded yet. The
 * Id is how GetAdorner finds the element's own adorner among others on the same layer. Setting
 * IsOpen to false unhooks the visibility handler and removes the adorner. Content, Size, Position
 * and Margin have no change callbacks, so editing them does not rebuild an open overlay.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using CYSAREX.ControlLibV2.Adorners;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class ContentAttribute
    {
        /// <summary>
        /// Written only by CreateAdorner in this class, with a new GUID string each time an overlay
        /// is built; GetAdorner compares it against each adorner's Id.
        /// </summary>
        public static readonly DependencyPropertyKey IdPropertyKey = DependencyProperty.RegisterAttachedReadOnly("Id", typeof(string), typeof(ContentAttribute), new PropertyMetadata(null));

        public static DependencyProperty IdProperty = IdPropertyKey.DependencyProperty;

        public static string GetId(DependencyObject obj)
        {
            // Returns null until an overlay has been created, because the default value is null.
            return obj.GetValue(IdProperty)?.ToString();
        }

        public static readonly DependencyProperty ContentProperty =
           DependencyProperty.RegisterAttached("Content", typeof(object), typeof(ContentAttribute), new PropertyMetadata(null));

        public static object GetContent(DependencyObject dp)
        {
            return dp.GetValue(ContentProperty);
        }

        public static void SetContent(DependencyObject dp, object value)
        {
            dp.SetValue(ContentProperty, value);
        }

        public static readonly DependencyProperty SizeProperty =
           DependencyProperty.RegisterAttached("Size", typeof(Size), typeof(ContentAttribute), new PropertyMetadata(new Size()));

        public static Size GetSize(DependencyObject dp)
        {
            return (Size)dp.GetValue(SizeProperty);
        }

        public static void SetSize(DependencyObject dp, Size value)
        {
            dp.SetValue(SizeProperty, value);
        }

        /// <summary>
        /// Defaults to RightTop; the value is handed unchanged to the ContentAdorner when the
        /// overlay opens.
        /// </summary>
        public static readonly DependencyProperty PositionProperty =
           DependencyProperty.RegisterAttached("Position", typeof(Position), typeof(ContentAttribute), new PropertyMetadata(Position.RightTop));

        public static Position GetPosition(DependencyObject dp)
        {
            return (Position)dp.GetValue(PositionProperty);
        }

        public static void SetPosition(DependencyObject dp, Position value)
        {
            dp.SetValue(PositionProperty, value);
        }

        public static readonly DependencyProperty MarginProperty =
           DependencyProperty.RegisterAttached("Margin", typeof(Thickness), typeof(ContentAttribute), new PropertyMetadata(new Thickness()));

        public static Thickness GetMargin(DependencyObject dp)
        {
            return (Thickness)dp.GetValue(MarginProperty);
        }

        public static void SetMargin(DependencyObject dp, Thickness value)
        {
            dp.SetValue(MarginProperty, value);
        }

        /// <summary>
        /// Holds the IsVisibleChanged delegate that OnIsOpenChanged attached, so the same instance
        /// can be removed later; a newly written lambda would not match, and -= would remove
        /// nothing.
        /// </summary>
        private static readonly DependencyProperty VisibleHandlerProperty =
           DependencyProperty.RegisterAttached("VisibleHandler", typeof(DependencyPropertyChangedEventHandler), typeof(ContentAttribute), new PropertyMetadata(null));

        /// <summary>
        /// Does nothing when no handler is stored, so calling it before any open, or twice in a
        /// row, has no effect.
        /// </summary>
        private static void DetachVisibleHandler(FrameworkElement element)
        {
            if (element.GetValue(VisibleHandlerProperty) is DependencyPropertyChangedEventHandler handler)
            {
                element.IsVisibleChanged -= handler;
                element.ClearValue(VisibleHandlerProperty);
            }
        }

        public static readonly DependencyProperty IsOpenProperty =
           DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(ContentAttribute), new PropertyMetadata(false, new PropertyChangedCallback(OnIsOpenChanged)));

        public static void SetIsOpen(DependencyObject dp, bool value)
        {
            dp.SetValue(IsOpenProperty, value);
        }

        public static bool GetIsOpen(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsOpenProperty);
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                if ((bool)e.NewValue == true)
                {
                    // If an adorner with the element's current Id is already in the layer, it is
                    // kept as it is and nothing is reattached, including the visibility handler.
                    var adorner = GetAdorner(element);
                    if (adorner != null)
                    {
                        return;
                    }
                    adorner = CreateAdorner(element);

                    // An element that is not loaded may not have an adorner layer yet, so adding
                    // is put off until Loaded; when loaded but GetAdornerLayer returns null,
                    // nothing is added.
                    if (element.IsLoaded)
                    {
                        var adl = AdornerLayer.GetAdornerLayer(element);
                        adl?.Add(adorner);
                    }
                    else
                    {
                        RoutedEventHandler onLoaded = null;
                        // Runs on every load while this overlay is open, so it comes back after a
                        // reload; it detaches once the overlay is closed or replaced.
                        onLoaded = (s, arg) =>
                        {
                            // Example: open (Id A), close, then open again (Id B) before the
                            // element loads. The first handler sees B instead of A and
                            // unsubscribes, and only the second handler adds B.
                            if (!GetIsOpen(element) || GetId(element) != adorner.Id)
                            {
                                element.Loaded -= onLoaded;
                                return;
                            }
                            // Checked so that a load which finds the adorner still in the layer
                            // does not add it a second time.
                            if (GetAdorner(element) == null)
                            {
                                var adl = AdornerLayer.GetAdornerLayer(element);
                                adl?.Add(adorner);
                            }
                        };
                        element.Loaded += onLoaded;
                    }

                    // Keeps the overlay's visibility in step with whether the element is visible.
                    DetachVisibleHandler(element);
                    DependencyPropertyChangedEventHandler onVisibleChanged = (s, arg) =>
                    {
                        // Hiding passes Collapsed to the adorner instead of removing it, so the
                        // same adorner stays in the layer and is shown again when the element
                        // becomes visible.
                        adorner.SetVisible(element.IsVisible ? Visibility.Visible : Visibility.Collapsed);
                    };
                    element.SetValue(VisibleHandlerProperty, onVisibleChanged);
                    element.IsVisibleChanged += onVisibleChanged;
                }
                else
                {
                    // The visibility handler is unhooked before looking for the adorner, so it is
                    // detached even when no adorner is found.
                    DetachVisibleHandler(element);
                    var adorner = GetAdorner(element);
                    if (adorner == null)
                    {
                        return;
                    }
                    // GetAdorner has just found the adorner in this element's layer, so the layer
                    // exists here. The Id is not cleared, and a pending Loaded handler then sees
                    // IsOpen as false and detaches.
                    AdornerLayer.GetAdornerLayer(element).Remove(adorner);
                }
            }
        }

        private static ContentAdorner CreateAdorner(FrameworkElement element)
        {
            // Each creation gets a fresh GUID, so an adorner built earlier for the same element no
            // longer matches GetId.
            var id = Guid.NewGuid().ToString();
            element.SetValue(IdPropertyKey, id);

            // Content, Size, Position and Margin are read only once, here; the adorner keeps the
            // values they had when the overlay opened.
            return new ContentAdorner(element, id, GetContent(element), GetSize(element), GetPosition(element), GetMargin(element));
        }

        private static ContentAdorner GetAdorner(FrameworkElement element)
        {
            if (element == null)
            {
                return null;
            }
            // Checks every adorner on the element and returns only the ContentAdorner whose Id
            // equals the element's current Id; other adorners, including older ContentAdorners,
            // are skipped. It returns null when there is no layer or no match.
            var layer = AdornerLayer.GetAdornerLayer(element);
            if (layer != null)
            {
                var groups = layer.GetAdorners(element);
                if (groups != null)
                {
                    foreach (var group in groups)
                    {
                        if (group is ContentAdorner adorner && adorner.Id == GetId(element))
                        {
                            return adorner;
                        }
                    }
                }
            }

            return null;
        }
    }
}
