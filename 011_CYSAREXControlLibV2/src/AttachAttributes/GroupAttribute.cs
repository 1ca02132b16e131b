/*
 * Attached properties that let an ItemsControl show a group collection through its own Items
 * collection and, when laid out horizontally, report how many fixed-size columns fit its width.
 * Setting Groups copies the source's elements into Items. Through reflection on a
 * CollectionChanged event it then keeps appending later additions, and the handler is kept in a
 * private attached property so the next Groups change can detach it. Setting Orientation drives
 * the rest: it computes or clears Columns, and on load rebinds ItemsSource one-way to Items and
 * tracks SizeChanged for non-vertical layouts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CYSAREX.ControlLibV2.Extends;
namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class GroupAttribute
    {
        #region 字段
        /// <summary>
        /// The default is Vertical, and the change callback runs only when the value actually
        /// changes, so an element that keeps the default never has its ItemsSource rebound to Items
        /// or its columns tracked.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.RegisterAttached("Orientation", typeof(Orientation), typeof(GroupAttribute), new PropertyMetadata(Orientation.Vertical, OnOrientationChanged));
        public static void SetOrientation(DependencyObject d, Orientation value)
        {
            d.SetValue(OrientationProperty, value);
        }

        public static Orientation GetOrientation(DependencyObject d)
        {
            return (Orientation)d.GetValue(OrientationProperty);
        }
        /// <summary>
        /// Width of one item, used to derive Columns. The default Size has zero width, which makes
        /// UpdateColumns do nothing until a positive width is set. Changing it does not itself
        /// recompute Columns; the next resize or Orientation change picks it up.
        /// </summary>
        public static readonly DependencyProperty ItemSizeProperty = DependencyProperty.RegisterAttached("ItemSize", typeof(Size), typeof(GroupAttribute), new PropertyMetadata(new Size()));
        public static void SetItemSize(DependencyObject d, Size value)
        {
            d.SetValue(ItemSizeProperty, value);
        }

        public static Size GetItemSize(DependencyObject d)
        {
            return (Size)d.GetValue(ItemSizeProperty);
        }
        /// <summary>
        /// Read-only attached property: only code holding this private key can set it, so Columns
        /// is written solely by UpdateColumns and OnOrientationChanged, and it is 0 in vertical
        /// mode.
        /// </summary>
        private static readonly DependencyPropertyKey ColumnsPropertyKey = DependencyProperty.RegisterAttachedReadOnly("Columns", typeof(int), typeof(GroupAttribute), new PropertyMetadata(default(int)));
        public static DependencyProperty ColumnsProperty = ColumnsPropertyKey.DependencyProperty;
        public static int GetColumns(DependencyObject d)
        {
            return (int)d.GetValue(ColumnsProperty);
        }
        /// <summary>
        /// Typed as object so any enumerable can be bound; OnGroupsChanged casts it to IEnumerable,
        /// so a non-enumerable value throws there.
        /// </summary>
        public static readonly DependencyProperty GroupsProperty = DependencyProperty.RegisterAttached("Groups", typeof(object), typeof(GroupAttribute), new PropertyMetadata(null, OnGroupsChanged));
        /// <summary>
        /// Remembers, per element, the delegate attached to the current Groups collection's event,
        /// since a lambda cannot be recreated later to remove it.
        /// </summary>
        private static readonly DependencyProperty GroupsHandlerProperty = DependencyProperty.RegisterAttached("GroupsHandler", typeof(NotifyCollectionChangedEventHandler), typeof(GroupAttribute), new PropertyMetadata(null));

        public static void SetGroups(DependencyObject d, object value)
        {
            d.SetValue(GroupsProperty, value);
        }

        public static object GetGroups(DependencyObject d)
        {
            return (object)d.GetValue(GroupsProperty);
        }
        /// <summary>
        /// Collection the ItemsControl displays once Loaded rebinds ItemsSource to it. If none is
        /// supplied, OnGroupsChanged or Loaded creates it, and both use the same instance, so
        /// elements added through Groups appear in the control.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.RegisterAttached("Items", typeof(BindableCollection<object>), typeof(GroupAttribute), new PropertyMetadata(null));

        public static void SetItems(DependencyObject d, BindableCollection<object> value)
        {
            d.SetValue(ItemsProperty, value);
        }

        public static BindableCollection<object> GetItems(DependencyObject d)
        {
            return (BindableCollection<object>)d.GetValue(ItemsProperty);
        }
        public static readonly DependencyProperty HeaderTypeProperty = DependencyProperty.RegisterAttached("HeaderType", typeof(Type), typeof(GroupAttribute), new PropertyMetadata(null));

        public static void SetHeaderType(DependencyObject d, Type value)
        {
            d.SetValue(HeaderTypeProperty, value);
        }

        public static Type GetHeaderType(DependencyObject d)
        {
            return (Type)d.GetValue(HeaderTypeProperty);
        }
        public static readonly DependencyProperty ItemTypeProperty = DependencyProperty.RegisterAttached("ItemType", typeof(Type), typeof(GroupAttribute), new PropertyMetadata(null));

        public static void SetItemType(DependencyObject d, Type value)
        {
            d.SetValue(ItemTypeProperty, value);
        }

        public static Type GetItemType(DependencyObject d)
        {
            return (Type)d.GetValue(ItemTypeProperty);
        }
        public static readonly DependencyProperty ColumnsTypeProperty = DependencyProperty.RegisterAttached("ColumnsType", typeof(Type), typeof(GroupAttribute), new PropertyMetadata(null));

        public static void SetColumnsType(DependencyObject d, Type value)
        {
            d.SetValue(ColumnsTypeProperty, value);
        }

        public static Type GetColumnsType(DependencyObject d)
        {
            return (Type)d.GetValue(ColumnsTypeProperty);
        }
        public static readonly DependencyProperty DisplayGroupItemsPathProperty = DependencyProperty.RegisterAttached("DisplayGroupItemsPath", typeof(string), typeof(GroupAttribute), new PropertyMetadata(null));

        public static void SetDisplayGroupItemsPath(DependencyObject d, string value)
        {
            d.SetValue(DisplayGroupItemsPathProperty, value);
        }

        public static string GetDisplayGroupItemsPath(DependencyObject d)
        {
            return (string)d.GetValue(DisplayGroupItemsPathProperty);
        }

        #endregion

        #region 方法
        static void OnOrientationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemsControl itemsControl)
            {
                // Vertical detaches resizing and forces Columns to 0; any other value recomputes
                // Columns at once.
                if (e.NewValue is Orientation value && object.Equals(Orientation.Vertical, value))
                {
                    itemsControl.SizeChanged -= ItemsControl_SizeChanged;
                    itemsControl.SetValue(ColumnsPropertyKey, 0);
                }
                else { UpdateColumns(itemsControl); }
                // Rebinding happens only once the element is loaded; until then it waits for
                // Loaded, removing the handler before adding it so repeated orientation changes
                // leave a single subscription.
                if (itemsControl.IsLoaded) { Loaded(itemsControl); }
                else
                {

                    itemsControl.Loaded -= ItemsControl_Loaded;
                    itemsControl.Loaded += ItemsControl_Loaded;
                }
            }
        }

        private static void ItemsControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is ItemsControl itemsControl)
            {
                // Columns are recomputed on load because ActualWidth is 0 before the first layout
                // pass.
                UpdateColumns(itemsControl);
                Loaded(itemsControl);
            }
        }

        static void Loaded(ItemsControl itemsControl)
        {
            // Unsubscribing first keeps a single SizeChanged handler however many times this runs,
            // for example on each reload of the element.
            itemsControl.SizeChanged -= ItemsControl_SizeChanged;
            if (GetOrientation(itemsControl) != Orientation.Vertical) { itemsControl.SizeChanged += ItemsControl_SizeChanged; }
            var collection = itemsControl.ItemsSource;
            var newitems = GetItems(itemsControl);
            if (newitems == null)
            {
                newitems = new BindableCollection<object>();
                SetItems(itemsControl, newitems);
            }

            // Replaces whatever ItemsSource held with a one-way binding to Items, so the control
            // shows Items rather than its previously assigned source.
            var binding = new Binding
            {
                Source = newitems,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            BindingOperations.SetBinding(itemsControl, ItemsControl.ItemsSourceProperty, binding);
        }
        private static void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender is ItemsControl itemsControl)
            {
                UpdateColumns(itemsControl);
            }
        }
        private static void UpdateColumns(ItemsControl itemsControl)
        {
            var _size = GetItemSize(itemsControl);
            // Also returns when the width is NaN, since the negated comparison is true for it.
            if (!(_size.Width > 0)) { return; }
            double num = (itemsControl.ActualWidth / _size.Width);
            // Rounds the ratio up. ActualWidth 250 with item width 100 gives 2.5, which
            // Convert.ToInt32 rounds half to even to 2; that is below 2.5 and becomes 3. A width
            // of 350 gives 3.5, which rounds to 4 and stays. An ActualWidth of 0 yields 0 columns.
            int nums = Convert.ToInt32(num);
            if (nums < num) { nums++; }
            itemsControl.SetValue(ColumnsPropertyKey, nums);
        }

        static void OnGroupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newvalue = (IEnumerable)e.NewValue;
            var oldHandler = (NotifyCollectionChangedEventHandler)d.GetValue(GroupsHandlerProperty);
            // Detaches from the previous collection by looking up its CollectionChanged event by
            // name, the same way the handler was attached.
            if (e.OldValue != null && oldHandler != null)
            {
                e.OldValue.GetType().GetEvent("CollectionChanged")?.RemoveEventHandler(e.OldValue, oldHandler);
                d.ClearValue(GroupsHandlerProperty);
            }
            var items = GetItems(d);
            // Items is created here if absent, so the handler and the later-loaded binding share
            // one instance.
            if (items == null) { items = new BindableCollection<object>(); SetItems(d, items); }
            if (newvalue == null) { return; }
            // Copies the new collection's current elements into Items in order.
            foreach (var item in newvalue)
            {
                items.Add(item);
            }
            // Reflection lets any object with a CollectionChanged event work. AddEventHandler
            // throws if that event's delegate type cannot take a
            // NotifyCollectionChangedEventHandler.
            var collectionChangedEvent = e.NewValue.GetType().GetEvent("CollectionChanged");
            var displaypath = GetDisplayGroupItemsPath(d);
            var orientation = GetOrientation(d);
            var columns = GetColumns(d);
            if (collectionChangedEvent != null)
            {
                NotifyCollectionChangedEventHandler action = (sender, args) =>
                {
                    // Every item in NewItems is appended at the end, whatever the action; a Remove
                    // or Reset carries no NewItems and changes nothing in Items.
                    if (args.NewItems == null) { return; }
                    foreach (var item in args.NewItems)
                    {
                        items.Add(item);
                    }
                };
                collectionChangedEvent.AddEventHandler(e.NewValue, action);
                // Stored so the next Groups change can remove exactly this delegate.
                d.SetValue(GroupsHandlerProperty, action);
            }
            else
            {
                // Without the event, Items holds a one-time snapshot of the collection.
                Console.WriteLine("事件未找到");
            }
        }

        private static void Groups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
        #endregion
    }
}
