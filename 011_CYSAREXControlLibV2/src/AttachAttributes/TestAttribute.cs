/*
 * Shows a TestAdorner over a FrameworkElement while IsShow is true and forwards Text changes to
 * it. Each adorner gets a new GUID string, which is also recorded on the element through the
 * read-only Id property. GetAdorner finds the element's adorner by matching that Id in its adorner
 * layer. When no adorner layer exists yet, showing is deferred to the element's Loaded event;
 * setting IsShow to false removes the matching adorner.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using CYSAREX.ControlLibV2.Adorners;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class TestAttribute
    {
        /// <summary>
        /// Only the latest Id is kept per element, so GetAdorner finds only the most recently
        /// created adorner.
        /// </summary>
        public static readonly DependencyPropertyKey IdPropertyKey = DependencyProperty.RegisterAttachedReadOnly("Id", typeof(string), typeof(TestAttribute), new PropertyMetadata(null));
        public static DependencyProperty IdProperty = IdPropertyKey.DependencyProperty;

        public static string GetId(DependencyObject obj)
        {
            // Returns null when no adorner has been created for the element.
            return obj.GetValue(IdProperty)?.ToString();
        }
        public static readonly DependencyProperty IsShowProperty = DependencyProperty.RegisterAttached(
   "IsShow", typeof(bool), typeof(TestAttribute), new PropertyMetadata(false, OnIsShowChanged));
        public static void SetIsShow(DependencyObject element, Boolean value)
        {
            element.SetValue(IsShowProperty, value);
        }
        public static Boolean GetIsShow(DependencyObject element)
        {
            return (Boolean)element.GetValue(IsShowProperty);
        }


        public static readonly DependencyProperty TextProperty = DependencyProperty.RegisterAttached(
   "Text", typeof(string), typeof(TestAttribute), new PropertyMetadata(null, OnTextChanged));
        public static void SetText(DependencyObject element, string value)
        {
            element.SetValue(TextProperty, value);
        }
        public static string GetText(DependencyObject element)
        {
            return (string)element.GetValue(TextProperty);
        }
        private static void OnIsShowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newvalue = (bool)e.NewValue;
            if (newvalue)
            {
                if (d is FrameworkElement element)
                {
                    var adornerLayer = AdornerLayer.GetAdornerLayer(element);
                    // Without a layer to add to, the adorner is created on the element's Loaded
                    // event instead.
                    if (adornerLayer == null)
                    {
                        RoutedEventHandler onLoaded = null;
                        // Runs on every load while IsShow stays true, so the adorner comes back
                        // after a reload; it detaches once IsShow is false.
                        onLoaded = (s1, e1) =>
                        {
                            if (!GetIsShow(element)) { element.Loaded -= onLoaded; return; }
                            // Skips creation when the adorner from an earlier load is still in the
                            // layer.
                            if (GetAdorner(element) != null) { return; }
                            adornerLayer = AdornerLayer.GetAdornerLayer(element);
                            adornerLayer.Add(CreateAdorner(element));
                        };
                        element.Loaded += onLoaded;
                    }
                    else { adornerLayer.Add(CreateAdorner(element)); }
                }
            }
            else
            {
                // A found adorner implies the layer existed, so the layer fetched below is the one
                // holding it.
                var adorner = GetAdorner(d);
                if (adorner == null) { return; }
                if (d is FrameworkElement element)
                {
                    var adornerLayer = AdornerLayer.GetAdornerLayer(element);
                    adornerLayer.Remove(adorner);
                }
            }
        }
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // If no adorner is showing, the new text is only stored, and CreateAdorner picks it up
            // on the next show.
            var value = e.NewValue?.ToString();
            var adorner = GetAdorner(d);
            adorner?.UpdateText(value);
        }
        static TestAdorner CreateAdorner(FrameworkElement element)
        {
            // The new GUID replaces any earlier Id on the element, which detaches GetAdorner from
            // older adorners.
            var uuid = Guid.NewGuid().ToString();
            var testAdorner = new TestAdorner(element, uuid, GetText(element));
            element.SetValue(IdPropertyKey, uuid);
            return testAdorner;
        }
        static TestAdorner GetAdorner(DependencyObject d)
        {
            if (d is FrameworkElement element)
            {
                var adornerLayer = AdornerLayer.GetAdornerLayer(element);
                if (adornerLayer != null)
                {
                    var adorners = adornerLayer.GetAdorners(element);
                    if (adorners != null)
                    {
                        foreach (var adorner in adorners)
                        {
                            // Matches by Id, so other adorners on the same element are left alone.
                            if (adorner is TestAdorner testAdorner && testAdorner.Id == GetId(element))
                            {
                                return testAdorner;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
