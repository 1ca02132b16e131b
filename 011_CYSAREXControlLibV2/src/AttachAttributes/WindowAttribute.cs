/*
 * Attached properties that give a Window drag, resize and occlusion flags. IsDrag hooks
 * MouseLeftButtonDown, so a press that reaches the window starts DragMove. IsResize puts a
 * WindowResizeAdorner on the window's Content element, waiting for Loaded when no adorner layer
 * exists yet. Each adorner gets a new GUID that is also written to the element's read-only Id
 * property, which GetAdorner later matches to find and remove it. IsOcclusion only stores a flag,
 * and nothing here reacts to it.
 */
using System;
using System.Collections.Generic;
using CYSAREX.ControlLibV2.Adorners;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class WindowAttribute
    {
        #region IsDrag

        public static readonly DependencyProperty IsDragProperty =
            DependencyProperty.RegisterAttached("IsDrag", typeof(bool), typeof(WindowAttribute), new PropertyMetadata(default(bool), OnIsDragChanged));

        public static void SetIsDrag(DependencyObject element, bool value)
        {
            element.SetValue(IsDragProperty, value);
        }

        public static bool GetIsDrag(DependencyObject element)
        {
            return (bool)element.GetValue(IsDragProperty);
        }

        /// <summary>
        /// Only Window targets react; on any other element the value is stored but does nothing.
        /// The handler is subscribed on true and unsubscribed on false.
        /// </summary>
        private static void OnIsDragChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Window window)
            {
                if ((bool)e.NewValue)
                {
                    window.MouseLeftButtonDown += DragElement_MouseLeftButtonDown;
                }
                else
                {
                    window.MouseLeftButtonDown -= DragElement_MouseLeftButtonDown;
                }
            }
        }

        private static void DragElement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is Window window)
            {
                // Any exception from DragMove is swallowed, so a press that cannot start a drag
                // just leaves the window where it is.
                try
                {
                    window.DragMove();
                }
                catch
                {

                }
            }
        }

        #endregion

        #region IsResize

        /// <summary>
        /// Key for the read-only Id attached property; writing the value needs this key, and
        /// CreateAdorner uses it to stamp the element with its adorner's GUID.
        /// </summary>
        public static readonly DependencyPropertyKey IdPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("Id", typeof(string), typeof(WindowAttribute), new PropertyMetadata(null));

        public static DependencyProperty IdProperty = IdPropertyKey.DependencyProperty;

        /// <summary>
        /// Returns null for an element that never got an adorner, since the registered default is
        /// null.
        /// </summary>
        public static string GetId(DependencyObject obj)
        {
            return (obj.GetValue(IdProperty))?.ToString();
        }

        public static readonly DependencyProperty IsResizeProperty =
            DependencyProperty.RegisterAttached("IsResize", typeof(bool), typeof(WindowAttribute), new PropertyMetadata(default(bool), IsResizeChangedCallBack));

        public static bool GetIsResize(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsResizeProperty);
        }

        public static void SetIsResize(DependencyObject obj, bool value)
        {
            obj.SetValue(IsResizeProperty, value);
        }

        /// <summary>
        /// Defaults to 5. CreateAdorner reads it from the window's Content element, not from the
        /// window, so it must be set on that element to take effect.
        /// </summary>
        public static readonly DependencyProperty SideSizeProperty =
            DependencyProperty.RegisterAttached("SideSize", typeof(double), typeof(WindowAttribute), new PropertyMetadata(5D));

        public static double GetSideSize(DependencyObject obj)
        {
            return (double)obj.GetValue(SideSizeProperty);
        }

        public static void SetSideSize(DependencyObject obj, double value)
        {
            obj.SetValue(SideSizeProperty, value);
        }

        /// <summary>
        /// Also 5 by default and also read from the Content element; it is passed to
        /// WindowResizeAdorner alongside SideSize.
        /// </summary>
        public static readonly DependencyProperty AngleSizeProperty =
          DependencyProperty.RegisterAttached("AngleSize", typeof(double), typeof(WindowAttribute), new PropertyMetadata(5D));

        public static double GetAngleSize(DependencyObject obj)
        {
            return (double)obj.GetValue(AngleSizeProperty);
        }

        public static void SetAngleSize(DependencyObject obj, double value)
        {
            obj.SetValue(AngleSizeProperty, value);
        }

        /// <summary>
        /// Window only. When true, the adorner goes straight onto the Content element's layer if
        /// one exists; otherwise ResizeWindow_Loaded is hooked, after first being removed so it is
        /// never attached twice.
        /// </summary>
        private static void IsResizeChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(d is Window window)
            {
                //生效
                if ((bool)e.NewValue)
                {
                    //获取窗体第一个子级，如果是FrameworkElement
                    if (window.Content is FrameworkElement currentElement)
                    {
                        //创建装饰器
                        WindowResizeAdorner resizeAdorner = CreateAdorner(currentElement);
                        //将装饰器添加到装饰器层
                        AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(currentElement);
                        // A null layer means there is nowhere to add the adorner yet, so the work
                        // is deferred to the window's Loaded event.
                        if (adornerLayer == null)
                        {
                            window.Loaded -= ResizeWindow_Loaded;
                            window.Loaded += ResizeWindow_Loaded;
                        }
                        else
                        {
                            adornerLayer.Add(resizeAdorner);
                        }
                    }
                    else
                    {
                        // Content is not a FrameworkElement in this branch, so the window's own
                        // layer is checked; even when that layer exists, nothing is added unless
                        // Content has become a FrameworkElement.
                        AdornerLayer windowAdornerLayer = AdornerLayer.GetAdornerLayer(window);
                        //如果装饰器层没有被加载，则在Loaded时候再处理
                        if (windowAdornerLayer == null)
                        {
                            window.Loaded -= ResizeWindow_Loaded;
                            window.Loaded += ResizeWindow_Loaded;

                        }
                        else
                        {
                            //获取窗体第一个子级，如果是FrameworkElement
                            if (window.Content is FrameworkElement element)
                            {
                                //创建装饰器
                                WindowResizeAdorner resizeAdorner = CreateAdorner(element);
                                //将装饰器添加到装饰器层
                                windowAdornerLayer.Add(resizeAdorner);
                            }
                        }
                    }
                }
                else if (window.Content is FrameworkElement element)
                {
                    //如果是FrameworkElement,非生效，获取装饰器，移除
                    WindowResizeAdorner adorner = GetAdorner(element);
                    // With no matching adorner, for example when none was ever added, there is
                    // nothing to remove.
                    if (adorner == null)
                    {
                        return;
                    }
                    AdornerLayer.GetAdornerLayer(element).Remove(adorner);
                }
            }
        }

        /// <summary>
        /// Unhooks itself first so it runs once per deferral, then re-checks IsResize in case it
        /// was turned off before the window loaded.
        /// </summary>
        private static void ResizeWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = (Window)sender;
            window.Loaded -= ResizeWindow_Loaded;
            //获取窗体第一个子级，如果是FrameworkElement
            if (GetIsResize(window) && window.Content is FrameworkElement element)
            {
                //创建装饰器
                WindowResizeAdorner resizeAdorner = CreateAdorner(element);
                //将装饰器添加到装饰器层
                var adornerLayer = AdornerLayer.GetAdornerLayer(element);
                adornerLayer.Add(resizeAdorner);
            }
        }

        /// <summary>
        /// Each call makes a new GUID and overwrites the element's Id, so after two calls only the
        /// most recent adorner is found by GetAdorner.
        /// </summary>
        private static WindowResizeAdorner CreateAdorner(FrameworkElement element)
        {
            string id = Guid.NewGuid().ToString();
            //创建装饰器
            WindowResizeAdorner resizeAdorner = new WindowResizeAdorner(element, id, GetSideSize(element), GetAngleSize(element));
            //给传入元素设置ID的依赖属性
            element.SetValue(IdPropertyKey, id);
            return resizeAdorner;
        }


        /// <summary>
        /// 从特定对象中拿到装饰器
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static WindowResizeAdorner GetAdorner(DependencyObject d)
        {
            // Scans every adorner on the element's layer and returns the WindowResizeAdorner whose
            // Id equals the element's Id. It returns null when d is not a FrameworkElement, there
            // is no layer, there are no adorners, or none match.
            if (d is FrameworkElement element)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
                //拿到当前从UIElement中所有装饰器，这个装饰器类型是Array
                var adorners = layer?.GetAdorners(element);

                if (adorners != null)
                {
                    foreach (Adorner adorner in adorners)
                    {
                        if (adorner is WindowResizeAdorner resizeAdorner && resizeAdorner.Id == GetId(element))
                        {
                            return resizeAdorner;
                        }
                    }
                    return null;
                }
                return null;
            }
            return null;
        }
        #endregion

        #region IsOcclusion

        /// <summary>
        /// Plain flag with no change callback; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty IsOcclusionProperty =
            DependencyProperty.RegisterAttached("IsOcclusion", typeof(bool), typeof(WindowAttribute), new PropertyMetadata(default(bool)));

        public static void SetIsOcclusion(DependencyObject element, bool value)
        {
            element.SetValue(IsOcclusionProperty, value);
        }

        public static bool GetIsOcclusion(DependencyObject element)
        {
            return (bool)element.GetValue(IsOcclusionProperty);
        }

        #endregion
    }
}
