/*
 * Keeps ItemsActualHeight equal to the total rendered height of the items and raises a direct
 * ItemsSourceChanged routed event that carries the old and new sources. The total is rebuilt from
 * scratch whenever ItemsSource changes and on every render. Between rebuilds, each item's
 * SizeChanged handler adjusts it by the change in height.
 */
using System.Collections;
using System.Windows;
using System.Windows.Media;
using CYSAREX.ControlLibV2.ControlEventArgs;

namespace CYSAREX.ControlLibV2.Controls
{
    public class ItemsControl : System.Windows.Controls.ItemsControl
    {
        #region ItemsActualHeight

        /// <summary>
        /// This is an ordinary settable property with a default of 0; the control overwrites it on
        /// every recalculation.
        /// </summary>
        public static readonly DependencyProperty ItemsActualHeightProperty = DependencyProperty.Register(
            "ItemsActualHeight", typeof(double), typeof(ItemsControl), new PropertyMetadata(0.0d));

        public double ItemsActualHeight
        {
            get { return (double)GetValue(ItemsActualHeightProperty); }
            set { SetValue(ItemsActualHeightProperty, value); }
        }

        #endregion        

        #region 事件

        /// <summary>
        /// 动态ItemsSource更改事件
        /// </summary>
        public event RoutedEventHandler ItemsSourceChanged
        {
            add { AddHandler(ItemsSourceChangedEvent, value); }
            remove { RemoveHandler(ItemsSourceChangedEvent, value); }
        }

        /// <summary>
        /// 动态ItemsSource更改事件标识
        /// </summary>
        public static RoutedEvent ItemsSourceChangedEvent;

        #endregion

        static ItemsControl()
        {
            ItemsSourceChangedEvent = EventManager.RegisterRoutedEvent("ItemsSourceChanged", RoutingStrategy.Direct,
                typeof(RoutedEventHandler), typeof(ItemsControl));
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            RaiseEvent(
                new ItemsSourceChangedEventArgs(oldValue, newValue, ItemsSourceChangedEvent, this));
            ComputeItemsActualHeight();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // ContainerFromItem returns null for containers that have not been generated yet, so
            // recounting on each render picks up items that were skipped right after a source
            // change.
            ComputeItemsActualHeight();
        }

        private void ComputeItemsActualHeight()
        {
            double actualHeight = 0;

            // Data objects in Items are measured through their generated containers.
            foreach (object entry in Items)
            {
                // An element placed directly in Items counts itself; a data object counts through
                // its generated container and adds 0 while it has none.
                var item = entry as FrameworkElement
                           ?? ItemContainerGenerator.ContainerFromItem(entry) as FrameworkElement;
                if (item == null)
                    continue;
                actualHeight += item.ActualHeight;
                // Removing the handler before adding it leaves one handler per item, however often
                // this runs.
                item.SizeChanged -= Item_SizeChanged;
                item.SizeChanged += Item_SizeChanged;
            }

            ItemsActualHeight = actualHeight;
        }

        private void Item_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A size change of an element that has no Parent leaves the total unchanged.
            if (((FrameworkElement)sender)?.Parent == null)
                return;

            if (e.HeightChanged)
                ItemsActualHeight = ItemsActualHeight - e.PreviousSize.Height + e.NewSize.Height;
        }
    }
}
