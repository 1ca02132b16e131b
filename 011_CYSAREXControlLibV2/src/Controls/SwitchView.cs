/*
 * Switches between views inside a templated panel, sliding the new view in and the old one out by
 * animating their Margin. Each view is wrapped in a SwitchViewItem that is sized to the control
 * and kept in the PART_Panel panel. Items are found again by their Content, so a view that is
 * already in the panel reuses its item. Setting CurrentView drives each switch through its change
 * callback. Items not marked for caching are removed once they leave, while cached ones stay in
 * the panel, parked out of sight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CYSAREX.ControlLibV2.Enums;
using System.Windows.Media.Animation;
using System.Collections;
using CYSAREX.ControlLibV2.Utils;
using CYSAREX.ControlLibV2.AttachAttributes;

namespace CYSAREX.ControlLibV2.Controls
{
    /// <summary>
    /// The template must supply a Panel named PART_Panel; without it no items are added and
    /// switching does nothing.
    /// </summary>
    [TemplatePart(Name = ElementPanel, Type = typeof(Panel))]
    public class SwitchView : ContentControl
    {
        public static readonly DependencyProperty DurationProperty = Register<Int32>("Duration", 200);
        public static readonly DependencyProperty DirectionProperty = Register<Direction>("Direction", Direction.Bottom);
        public static readonly DependencyProperty AnimationTypeProperty = Register<AnimationType>("AnimationType", AnimationType.None);
        public static readonly DependencyProperty CurrentViewProperty = Register<Object>("CurrentView", null, OnCurrentViewChanged);
        private const string ElementPanel = "PART_Panel";

        /// <summary>
        /// Panel from the template that holds the SwitchViewItem children; null until
        /// OnApplyTemplate finds it.
        /// </summary>
        private Panel ItemsHost { get; set; }

        public SwitchView()
        {
            SizeChanged += SwitchView_SizeChanged;
        }

        /// <summary>
        /// Items get a fixed Width and Height when created, so each child is resized here to keep
        /// it filling the control; the cast expects only SwitchViewItem children.
        /// </summary>
        private void SwitchView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (ItemsHost == null) return;

            foreach (var view in ItemsHost.Children)
            {
                var item = (SwitchViewItem)view;
                item.Width = ActualWidth;
                item.Height = ActualHeight;
            }
        }

        public override void OnApplyTemplate()
        {
            // Empties the previous template's panel so its items are not left behind when a new
            // template is applied.
            ItemsHost?.Children.Clear();
            base.OnApplyTemplate();
            ItemsHost = GetTemplateChild(ElementPanel) as Panel;
            // Shows the current view with no old view, so it appears at once without animation.
            UpdateCurrent(CreateSwitchViewItem(CurrentView), null);
        }

        /// <summary>
        /// Picks the PropertyMetadata overload by which callbacks are passed; a coerce callback is
        /// only used when a change callback is also given.
        /// </summary>
        private static DependencyProperty Register<T>(string key, T defaultValue, PropertyChangedCallback propertyChangedCallback = null, CoerceValueCallback coerceValueCallback = null)
        {
            return propertyChangedCallback == null ? DependencyProperty.Register(key, typeof(T), typeof(SwitchView), new PropertyMetadata(defaultValue)) :
                (coerceValueCallback == null ? DependencyProperty.Register(key, typeof(T), typeof(SwitchView), new PropertyMetadata(defaultValue, propertyChangedCallback)) :
                DependencyProperty.Register(key, typeof(T), typeof(SwitchView), new PropertyMetadata(defaultValue, propertyChangedCallback, coerceValueCallback)));
        }

        /// <summary>
        /// Dispatcher.Invoke runs the read on the control's thread and waits, so result is filled
        /// before it is returned, even when the property is read from another thread.
        /// </summary>
        protected object GetValueV2(DependencyProperty dp)
        {
            object result = null;
            Dispatcher.Invoke(() => result = GetValue(dp));
            return result;
        }

        protected void SetValueV2(DependencyProperty dp, object value)
        {
            Dispatcher.Invoke(() => SetValue(dp, value));
        }

        /// <summary>
        /// 切换视图所需的动画时间(单位:ms)
        /// </summary>
        public int Duration
        {
            get { return (int)GetValueV2(DurationProperty); }
            set { SetValueV2(DurationProperty, value); }
        }

        /// <summary>
        /// 切换视图的动画方向
        /// </summary>
        public Direction Direction
        {
            get { return (Direction)GetValueV2(DirectionProperty); }
            set { SetValueV2(DirectionProperty, value); }
        }

        /// <summary>
        /// 切换视图的动画类型
        /// </summary>
        public AnimationType AnimationType
        {
            get { return (AnimationType)GetValueV2(AnimationTypeProperty); }
            set { SetValueV2(AnimationTypeProperty, value); }
        }

        /// <summary>
        /// 当前视图
        /// </summary>
        public object CurrentView
        {
            get { return GetValueV2(CurrentViewProperty); }
            set { SetValueV2(CurrentViewProperty, value); }
        }

        /// <summary>
        /// With no previous value the new view is shown without animation; otherwise the old
        /// value's item is looked up in the panel, or created if it is not there, so it can be
        /// moved out.
        /// </summary>
        private static void OnCurrentViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SwitchView switchView)
            {
                if (e.OldValue == null)
                    switchView.UpdateCurrent(switchView.CreateSwitchViewItem(e.NewValue), null);
                else
                    switchView.UpdateCurrent(switchView.CreateSwitchViewItem(e.NewValue), switchView.CreateSwitchViewItem(e.OldValue));
            }
        }

        /// <summary>
        /// Builds the item ahead of time and adds it to the panel off-screen; a view already in the
        /// panel is not added twice, and before the template is applied the item is not kept.
        /// </summary>
        public void AddView(object view)
        {
            CreateSwitchViewItem(view);
        }

        public void AddViews(IEnumerable views)
        {
            foreach (var view in views)
            {
                AddView(view);
            }
        }

        private void UpdateCurrent(SwitchViewItem newView, SwitchViewItem oldView)
        {
            if (ItemsHost == null) return;

            newView.Visibility = Visibility.Visible;
            if (oldView == null)
            {
                newView.SetValue(MarginProperty, new Thickness(0D, 0D, 0D, 0D));
                return;
            }

            // Without animation a cached old view is shifted one control width to the left, out of
            // sight, and an uncached one is removed from the panel at once.
            if (AnimationType.None.Equals(AnimationType))
            {
                // 没有动画
                newView.SetValue(MarginProperty, new Thickness(0D, 0D, 0D, 0D));
                if (oldView != null)
                {
                    if (oldView.IsCache)
                    {
                        oldView.SetValue(MarginProperty, new Thickness(-ActualWidth, 0D, 0D, 0D));
                    }
                    else
                    {
                        ItemsHost.Children.Remove(oldView);
                    }
                }

                return;
            }

            // Each direction names the way the content moves: the new view starts one full size
            // away and slides to zero while the old view slides the same distance out. For Top
            // with ActualHeight 300, the new top margin goes from 300 to 0 and the old one from 0
            // to -300.
            switch (Direction)
            {
                case Direction.Top:
                    NewViewBeginAnimation(newView, AnimationUtil.CreateAnimation(new Thickness(0D, ActualHeight, 0D, 0D), new Thickness(0D, 0D, 0D, 0D), Duration));
                    OldViewBeginAnimation(oldView, AnimationUtil.CreateAnimation(new Thickness(0D, 0D, 0D, 0D), new Thickness(0D, -ActualHeight, 0D, 0D), Duration));
                    break;
                case Direction.Bottom:
                    NewViewBeginAnimation(newView, AnimationUtil.CreateAnimation(new Thickness(0D, -ActualHeight, 0D, 0D), new Thickness(0D, 0D, 0D, 0D), Duration));
                    OldViewBeginAnimation(oldView, AnimationUtil.CreateAnimation(new Thickness(0D, 0D, 0D, 0D), new Thickness(0D, ActualHeight, 0D, 0D), Duration));
                    break;
                case Direction.Left:
                    NewViewBeginAnimation(newView, AnimationUtil.CreateAnimation(new Thickness(ActualWidth, 0D, 0D, 0D), new Thickness(0D, 0D, 0D, 0D), Duration));
                    OldViewBeginAnimation(oldView, AnimationUtil.CreateAnimation(new Thickness(0D, 0D, 0D, 0D), new Thickness(-ActualWidth, 0D, 0D, 0D), Duration));
                    break;
                case Direction.Right:
                    NewViewBeginAnimation(newView, AnimationUtil.CreateAnimation(new Thickness(-ActualWidth, 0D, 0D, 0D), new Thickness(0D, 0D, 0D, 0D), Duration));
                    OldViewBeginAnimation(oldView, AnimationUtil.CreateAnimation(new Thickness(0D, 0D, 0D, 0D), new Thickness(ActualWidth, 0D, 0D, 0D), Duration));
                    break;
            }
        }

        /// <summary>
        /// A cached item shown again has stayed in the panel, so WPF raises no fresh Loaded on its
        /// content; the event raised below, with the SwitchView as source, takes its place.
        /// </summary>
        private void NewViewBeginAnimation(SwitchViewItem view, ThicknessAnimation animation)
        {
            // 支持Cache的View需要发送Loaded自定义事件
            if (view.IsLoaded && view.IsCache)
                if (view.Content is UIElement content)
                    content.RaiseEvent(new RoutedEventArgs(LoadedEvent, this));

            view.BeginAnimation(MarginProperty, animation);
        }

        private void OldViewBeginAnimation(SwitchViewItem view, ThicknessAnimation animation)
        {
            // An uncached item is removed only after its slide-out finishes, so it stays visible
            // during the animation.
            animation.Completed += (sender, e) =>
            {
                if (!view.IsCache)
                    ItemsHost.Children.Remove(view);
            };

            view.BeginAnimation(MarginProperty, animation);
        }

        private SwitchViewItem CreateSwitchViewItem(object obj)
        {
            // A null view gets an empty item that is never added to the panel.
            if (obj == null)
            {
                return new SwitchViewItem
                {
                    Width = ActualWidth,
                    Height = ActualHeight,
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left
                };
            }

            // The lookup compares Content by reference, so the same view object always maps to the
            // same item.
            var viewItem = GetViewItem(obj);
            if (viewItem != null)
                return viewItem;

            // New items start one width to the left, out of sight, until UpdateCurrent moves them;
            // IsCache comes from the SwitchViewAttribute attached to the view, which must be a
            // DependencyObject.
            viewItem = new SwitchViewItem
            {
                Content = obj,
                Width = ActualWidth,
                Height = ActualHeight,
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(-ActualWidth, 0D, 0D, 0D),
                IsCache = SwitchViewAttribute.GetIsCache((DependencyObject)obj)
            };

            if (ItemsHost != null)
            {
                ItemsHost.Children.Add(viewItem);
            }

            return viewItem;
        }

        private SwitchViewItem GetViewItem(object obj)
        {
            if (ItemsHost == null) return null;

            foreach (var item in ItemsHost.Children)
            {
                if (item is SwitchViewItem viewItem && viewItem.Content == obj)
                    return viewItem;
            }

            return null;
        }

    }
}
