/*
 * Attached properties let a WPF element receive files dropped onto its window through an
 * ElevatedFileDroperUtil hook. Setting IsOpen to true registers the element, at once or on Loaded,
 * with one droper per window handle, held in a static concurrent dictionary that all windows
 * share. The first element of a window creates and hooks the droper, and later elements just join
 * its Elements list. When the droper raises DragDrop, each listed element whose bounds contain the
 * drop point gets the files that pass its Filter, through its IDragDropFiles DataContext. The hook
 * is removed and the entry dropped when the window closes or when the last element leaves.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using CYSAREX.ControlLibV2.Interfaces;
using CYSAREX.ControlLibV2.Utils;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class DragDropAttribute
    {
        // Declare the key using RegisterAttachedReadOnly, which returns a DependencyPropertyKey
        private static readonly DependencyPropertyKey IdPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "Id",
                typeof(string),
                typeof(DragDropAttribute),
                new PropertyMetadata(null)
            );

        // Public DependencyProperty referencing the read-only key's property
        public static DependencyProperty IdProperty = IdPropertyKey.DependencyProperty;

        public static string GetId(DependencyObject obj)
        {
            // No setter is shown, so this returns null unless the value was set elsewhere, because
            // the metadata default is null.
            return obj.GetValue(IdProperty)?.ToString();
        }

        /// <summary>
        /// Defaults to false, and every change is routed to OnIsOpenChanged.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(DragDropAttribute), new PropertyMetadata(false, OnIsOpenChanged));

        public static void SetIsOpen(DependencyObject dp, bool value)
        {
            dp.SetValue(IsOpenProperty, value);
        }
        public static bool GetIsOpen(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsOpenProperty);
        }

        /// <summary>
        /// The default "*.*" turns filtering off in the drop handler. Otherwise the part after the
        /// last '|' is split on ';', and each entry is compared exactly with Path.GetExtension,
        /// which includes the dot. For example, "Images|.png;.jpg" keeps "a.png" but drops "b.gif".
        /// </summary>
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.RegisterAttached("Filter", typeof(string), typeof(DragDropAttribute), new PropertyMetadata("*.*"));

        public static void SetFilter(DependencyObject dp, string value)
        {
            dp.SetValue(FilterProperty, value);
        }
        public static string GetFilter(DependencyObject dp)
        {
            return (string)dp.GetValue(FilterProperty);
        }

        /// <summary>
        /// Keyed by window handle, so all elements in one window share a single droper and hook.
        /// </summary>
        static ConcurrentDictionary<IntPtr, ElevatedFileDroperUtil> _dropers =
            new ConcurrentDictionary<IntPtr, ElevatedFileDroperUtil>();

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                bool isOpen = (bool)e.NewValue; // new value

                if (isOpen)
                {
                    // An element that is not loaded has no window yet, so registration waits for
                    // Loaded.
                    if (element.IsLoaded)
                    {
                        AddDrag(element);
                    }
                    else
                    {
                        // This handler is never removed, so AddDrag runs on every Loaded. It
                        // relies on the duplicate check to avoid adding the element twice.
                        element.Loaded += (s, a) => AddDrag(element);
                    }
                }
                else
                {
                    RemoveDrag(element);
                }
            }
        }

        private static void AddDrag(FrameworkElement element)
        {
            Window window = Window.GetWindow(element);
            // An element that is not in a Window is silently left unregistered.
            if (window == null) return;

            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(window).Handle;

            // A window that already has a droper only gains the element. The hook, the Closed
            // handler and the Unloaded handler are set up only on the first call for that handle.
            if (_dropers.TryGetValue(hwnd, out var droper))
            {
                if (!droper.Elements.Contains(element)) droper.Elements.Add(element);
                return;
            }

            droper = new ElevatedFileDroperUtil();
            // The hook is attached to the HwndSource of the window handle, so drops anywhere on
            // the window reach the droper.
            droper.HwndSource = System.Windows.Interop.HwndSource.FromHwnd(hwnd);
            droper.AddHook();
            droper.Elements.Add(element);
            // Closing the window releases the hook and frees the handle slot, whatever elements
            // remain.
            window.Closed += (sender, args) => { droper.RemoveHook(); _dropers.TryRemove(hwnd, out _); };
            // The handler is kept in a variable so that Unloaded can detach exactly this delegate.
            var handler = DragDrop(window, droper);
            element.Unloaded += (sender, args) =>
            {
                droper.Elements.Remove(element);
                // Like RemoveDrag, the hook is released only when the last element leaves, and
                // only while this droper is still the window's registered one.
                if (droper.Elements.Any() || !_dropers.TryGetValue(hwnd, out var current) || current != droper) return;
                droper.DragDrop -= handler;
                droper.RemoveHook();
                _dropers.TryRemove(hwnd, out _);
            };
            // The droper is registered under the handle only after it is hooked and holds its
            // first element.
            _dropers.TryAdd(hwnd, droper);
            droper.DragDrop += handler;
        }

        /// <summary>
        /// Builds a handler that closes over the window and droper. Its argument is the list of
        /// registered elements to test against the drop point.
        /// </summary>
        private static EventHandler<List<FrameworkElement>> DragDrop(Window window, ElevatedFileDroperUtil droper) =>
            (object sender, List<FrameworkElement> args) =>
            {
                foreach (FrameworkElement element in args)
                {
                    if (element.IsVisible)
                    {
                        // The element's top-left corner is translated into window coordinates, so
                        // the rectangle and DropPoint are compared in the same space.
                        Point origin = element.TranslatePoint(new Point(0, 0), window);
                        Rect rect = new Rect(origin.X, origin.Y, element.ActualWidth, element.ActualHeight);
                        if (element.DataContext is IDragDropFiles dd)
                        {
                            // Edges are inclusive. An element at (10,20) that is 100 by 50 accepts
                            // X from 10 to 110 and Y from 20 to 70. Overlapping elements each
                            // receive the drop.
                            if (droper.DropPoint.X >= rect.X && droper.DropPoint.X <= rect.X + rect.Width &&
                                droper.DropPoint.Y >= rect.Y && droper.DropPoint.Y <= rect.Y + rect.Height)
                            {
                                string filter = GetFilter(element);
                                if (string.IsNullOrEmpty(filter) || "*.*".Equals(filter))
                                    dd.DropFiles(element.Name, droper.DropFilePaths);
                                else
                                {
                                    string[] filters = filter.Split('|').LastOrDefault()?.Split(';');
                                    var path = droper.DropFilePaths.Where(x =>
                                    {
                                        return filters.Contains(Path.GetExtension(x));
                                    }).ToArray();
                                    // If no file passes the filter, DropFiles is not called at
                                    // all.
                                    if(path.Any()) dd.DropFiles(element.Name, path);
                                }
                            }
                        }
                    }
                }
            };

        private static void RemoveDrag(FrameworkElement element)
        {
            Window window = Window.GetWindow(element);
            if (window == null) return;
            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(window).Handle;
            if (_dropers.TryGetValue(hwnd, out var droper))
            {
                droper.Elements.Remove(element);
                // The hook stays in place while any element remains registered for the window.
                if (!droper.Elements.Any())
                {
                    droper.RemoveHook();
                    _dropers.TryRemove(hwnd, out _);
                }
            }
        }

        /// <summary>
        /// Copy is allowed only when the DataContext implements IDragDropFiles and the data holds a
        /// file list. With a non-empty filter, a single file whose extension is not listed rejects
        /// the whole drag.
        /// </summary>
        private static void Element_DragOver(object sender, DragEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                if (element.DataContext is IDragDropFiles)
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        string filter = GetFilter(element);
                        if (!string.IsNullOrEmpty(filter))
                        {
                            if (e.Data.GetData(DataFormats.FileDrop) is string[] strs)
                            {
                                string[] filters = filter.Split('|').LastOrDefault()?.Split(';');
                                if (filters == null || !filters.Any() || strs.Any(x => !filters.Contains(Path.GetExtension(x))))
                                {
                                    e.Effects = DragDropEffects.None;
                                    e.Handled = true;
                                    return;
                                }
                            }
                        
                        }
                        // Also reached when the file data is not a string array, which skips the
                        // extension check.
                        e.Effects = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effects = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effects = DragDropEffects.None;
                }
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Unlike the hook handler, this passes every dropped file with no filter and an empty
        /// name.
        /// </summary>
        private static void Element_Drop(object sender, DragEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                if (element.DataContext is IDragDropFiles dd)
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        if (e.Data.GetData(DataFormats.FileDrop) is string[] strs)
                        {
                            dd.DropFiles("", strs);
                        }
                    }
                }
            }
        }
    }
}
