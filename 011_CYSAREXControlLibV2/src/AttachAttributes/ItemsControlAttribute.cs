/*
 * Adds box (drag-rectangle) selection and click or Shift-range selection to any WPF ItemsControl
 * through attached properties. Setting Mode attaches or detaches tunnelling mouse and key
 * handlers; the box modes also get a RectAdorner and a ScrollViewer scroll hook. Each control's
 * drag state (start and end point, pressed key, items inside the box, Shift anchor) is kept in
 * read-only attached properties written through their keys. Hit tests walk the visual tree, map
 * each element's bounds into the control's coordinates and keep elements whose DataContext is
 * IListSeleced. The selecting itself is left to the IRectProcess in RectProcess: MouseDown on
 * press, MouseMove with added and removed items during a drag, and MouseUp with the final set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using CYSAREX.ControlLibV2.Adorners;
using CYSAREX.ControlLibV2.Controls;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Interfaces;
using CYSAREX.ControlLibV2.Models.Entitys;
using ItemsControl = System.Windows.Controls.ItemsControl;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    /// <summary>
    /// ItemsControl 附加属性
    /// 为操作ItemsControl提高便利性
    /// </summary>
    public class ItemsControlAttribute
    {

        #region 属性

        /// <summary>编辑模式
        /// 
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.RegisterAttached
            (
            "Mode",
            typeof(ModeType),
            typeof(ItemsControlAttribute),
            new PropertyMetadata(ModeType.None, OnModeChanged)
            );

        /// <summary>
        /// Writing Mode runs OnModeChanged, which removes the handlers of the old value before
        /// adding those of the new one, so two modes' handler sets are never attached together.
        /// Writing the value already stored raises no change callback, so the existing wiring stays
        /// as it is.
        /// </summary>
        public static void SetMode(DependencyObject dp, ModeType value)
        {
            dp.SetValue(ModeProperty, value);
        }
        public static ModeType GetMode(DependencyObject dp)
        {
            return (ModeType)dp.GetValue(ModeProperty);
        }

        /// <summary>UI对象的唯一ID
        /// 
        /// </summary>
        public static readonly DependencyPropertyKey IdPropertyKey;
        /// <summary>
        /// Public read side of the read-only Id. GetAdorner compares it with RectAdorner.Id to pick
        /// this control's adorner out of a shared adorner layer. Only code holding IdPropertyKey
        /// can write it.
        /// </summary>
        public static DependencyProperty IdProperty;

        static ItemsControlAttribute()
        {
            // With a null default, GetId returns null until something writes the key.
            IdPropertyKey = DependencyProperty.RegisterAttachedReadOnly("Id", typeof(string), typeof(ItemsControlAttribute), new PropertyMetadata(null));

            IdProperty = IdPropertyKey.DependencyProperty;
        }

        /// <summary>是否为选框第一次按下
        /// 
        /// </summary>
        public static readonly DependencyPropertyKey IsStartPropertyKey = DependencyProperty.RegisterAttachedReadOnly
            (
                "IsStart",
                typeof(bool),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(false)
            );
        /// <summary>
        /// True from a box-mode press until the matching release. MouseMove and the scroll hook do
        /// nothing while it is false. BoxSelectionMouseLeftButtonUp also returns early when it is
        /// false, so a release with no box press only releases capture and resets the cursor.
        /// </summary>
        public static DependencyProperty IsStartProperty = IsStartPropertyKey.DependencyProperty;

        /// <summary>符框第一次按下时的鼠标位置点
        /// 
        /// </summary>
        public static readonly DependencyPropertyKey StartPointPropertyKey = DependencyProperty.RegisterAttachedReadOnly
            (
                "StartPoint",
                typeof(Point),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(new Point())
            );
        /// <summary>
        /// Press position in the control's own coordinates. The scroll hook moves its Y by each
        /// vertical scroll change so the box corner stays on the same content. Release resets it to
        /// (0,0).
        /// </summary>
        public static DependencyProperty StartPointProperty = StartPointPropertyKey.DependencyProperty;

        /// <summary>当前的鼠标位置点
        /// 
        /// </summary>
        public static readonly DependencyPropertyKey EndPointPropertyKey = DependencyProperty.RegisterAttachedReadOnly
            (
                "EndPoint",
                typeof(Point),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(new Point())
            );
        /// <summary>
        /// Last pointer position of the drag. It is written on every move past the size threshold
        /// and on release. The scroll hook rebuilds the box from StartPoint to this value because
        /// it has no mouse position of its own.
        /// </summary>
        public static DependencyProperty EndPointProperty = EndPointPropertyKey.DependencyProperty;

        /// <summary>当前鼠标是否按下键盘上的某按键
        /// 
        /// </summary>
        public static readonly DependencyPropertyKey KeyPropertyKey = DependencyProperty.RegisterAttachedReadOnly
            (
                "Key",
                typeof(Key),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(Key.None)
            );
        /// <summary>
        /// Holds only the most recently pressed key. PreviewKeyDown overwrites it, and PreviewKeyUp
        /// clears it only when the released key matches, so pressing Shift and then Ctrl leaves
        /// Ctrl stored. The selection paths reset it to Key.None after passing it on.
        /// </summary>
        public static DependencyProperty KeyProperty = KeyPropertyKey.DependencyProperty;

        /// <summary>框选adorner的背景
        /// 
        /// </summary>
        public static readonly DependencyProperty RectBackgroundProperty = DependencyProperty.RegisterAttached
            (
                "RectBackground",
                typeof(Brush),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(null)
            );

        /// <summary>
        /// RectBackground and the other Rect* values are passed to the RectAdorner constructor only
        /// when OnModeChanged builds the adorner.
        /// </summary>
        public static void SetRectBackground(DependencyObject dp, Brush value)
        {
            dp.SetValue(RectBackgroundProperty, value);
        }
        public static Brush GetRectBackground(DependencyObject dp)
        {
            return (Brush)dp.GetValue(RectBackgroundProperty);
        }

        /// <summary>框选adorner的测试颜色
        /// 
        /// </summary>
        public static readonly DependencyProperty RectBorderBrushProperty = DependencyProperty.RegisterAttached
            (
                "RectBorderBrush",
                typeof(Brush),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(new SolidColorBrush(Colors.Gray))
            );

        /// <summary>
        /// The gray brush in the metadata is one instance, used as the default by every control
        /// that does not set its own brush.
        /// </summary>
        public static void SetRectBorderBrush(DependencyObject dp, Brush value)
        {
            dp.SetValue(RectBorderBrushProperty, value);
        }
        public static Brush GetRectBorderBrush(DependencyObject dp)
        {
            return (Brush)dp.GetValue(RectBorderBrushProperty);
        }

        /// <summary>框选adorner的测试颜色宽度
        /// 
        /// </summary>
        public static readonly DependencyProperty RectBorderThicknessProperty = DependencyProperty.RegisterAttached
            (
                "RectBorderThickness",
                typeof(double),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(1d)
            );

        /// <summary>
        /// Defaults to a 1-unit outline.
        /// </summary>
        public static void SetRectBorderThickness(DependencyObject dp, double value)
        {
            dp.SetValue(RectBorderThicknessProperty, value);
        }
        public static double GetRectBorderThickness(DependencyObject dp)
        {
            return (double)dp.GetValue(RectBorderThicknessProperty);
        }

        /// <summary>框选adorner的测试线样式
        /// 
        /// </summary>
        public static readonly DependencyProperty RectStrokeDashArrayProperty = DependencyProperty.RegisterAttached
            (
                "RectStrokeDashArray",
                typeof(DoubleCollection),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(new DoubleCollection { 2, 3 })
            );

        /// <summary>
        /// The default dash pattern {2, 3} is a single DoubleCollection shared as the default by
        /// every control.
        /// </summary>
        public static void SetRectStrokeDashArray(DependencyObject dp, DoubleCollection value)
        {
            dp.SetValue(RectStrokeDashArrayProperty, value);
        }
        public static DoubleCollection GetRectStrokeDashArray(DependencyObject dp)
        {
            return (DoubleCollection)dp.GetValue(RectStrokeDashArrayProperty);
        }

        /// <summary>
        /// 框选adorner的四角弧度
        /// </summary>
        public static readonly DependencyProperty RectRadiusProperty = DependencyProperty.RegisterAttached
            (
                "RectRadius",
                typeof(double),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(4d)
            );

        /// <summary>
        /// Corner radius of the drawn box, 4 by default.
        /// </summary>
        public static void SetRectRadius(DependencyObject dp, double value)
        {
            dp.SetValue(RectRadiusProperty, value);
        }
        public static double GetRectRadius(DependencyObject dp)
        {
            return (double)dp.GetValue(RectRadiusProperty);
        }

        /// <summary>
        /// 框选处理类
        /// </summary>
        public static readonly DependencyProperty RectProcessProperty = DependencyProperty.RegisterAttached
            (
                "RectProcess",
                typeof(IRectProcess),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(new Bases.InterfaceDefaultImplements.SelectionRectProcessBase())
            );

        /// <summary>
        /// The default SelectionRectProcessBase is created once with the metadata, so every control
        /// without its own RectProcess shares that one instance and any state it keeps. The
        /// handlers call MouseDown, MouseMove and MouseUp on the stored value directly. Only the
        /// SetCursor and GetFilterTypes calls use ?. and so tolerate a null.
        /// </summary>
        public static void SetRectProcess(DependencyObject dp, IRectProcess value)
        {
            dp.SetValue(RectProcessProperty, value);
        }
        public static IRectProcess GetRectProcess(DependencyObject dp)
        {
            return (IRectProcess)dp.GetValue(RectProcessProperty);
        }

        /// <summary>
        /// Items inside the box as of the last reported change. Each move or scroll compares a new
        /// hit test against this list to find additions and removals. It is replaced only when
        /// something changed and is set to null on release.
        /// </summary>
        public static readonly DependencyPropertyKey MouseMoveListPropertyKey = DependencyProperty.RegisterAttachedReadOnly
            (
                "MouseMoveList",
                typeof(IList<IListSeleced>),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(null)
            );

        public static DependencyProperty MouseMoveListProperty = MouseMoveListPropertyKey.DependencyProperty;
        /// <summary>
        /// 获取框选中的数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IList<IListSeleced> GetMouseMoveList(DependencyObject obj)
        {
            // Returns null before the first change of a drag and after release. Callers in this
            // class substitute an empty list.
            return (IList<IListSeleced>)obj.GetValue(MouseMoveListProperty);
        }

        /// <summary>
        /// 起始点对应的Item
        /// </summary>
        public static readonly DependencyPropertyKey StartItemPropertyKey = DependencyProperty.RegisterAttachedReadOnly
            (
                "StartItem",
                typeof(List<IListSeleced>),
                typeof(ItemsControlAttribute),
                new PropertyMetadata(null)
            );
        /// <summary>
        /// Items hit by the last plain click, or by a Shift-click made while the anchor was empty.
        /// It is the anchor that later Shift-clicks range from, and a Shift-click with a non-empty
        /// anchor does not replace it.
        /// </summary>
        public static DependencyProperty StartItemProperty = StartItemPropertyKey.DependencyProperty;

        public static readonly DependencyPropertyKey EndItemPropertyKey = DependencyProperty.RegisterAttachedReadOnly
           (
               "EndItem",
               typeof(List<IListSeleced>),
               typeof(ItemsControlAttribute),
               new PropertyMetadata(null)
           );
        public static DependencyProperty EndItemProperty = EndItemPropertyKey.DependencyProperty;
        #endregion

        #region 点击处理

        /// <summary>
        /// ItemsControl Mode属性改变的处理方法
        /// </summary>
        private static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A target that is not an ItemsControl accepts the value but gets no behaviour.
            if (d is ItemsControl itemsControl)
            {
                // The old value is torn down first, so a direct switch from one mode to another
                // still leaves only the new mode's handlers attached.
                if (e.OldValue is ModeType v)
                {
                    switch (v)
                    {
                        case ModeType.BoxSelection:
                        case ModeType.BoxAndMult:
                            #region 取消边框选定事件
                            itemsControl.PreviewMouseLeftButtonDown -= ItemsControl_MouseLeftButtonDown;
                            itemsControl.PreviewMouseLeftButtonUp -= ItemsControl_MouseLeftButtonUp;
                            itemsControl.PreviewMouseMove -= ItemsControl_MouseMove;
                            itemsControl.PreviewKeyDown -= ItemsControl_PreviewKeyDown;
                            itemsControl.PreviewKeyUp -= ItemsControl_PreviewKeyUp;
                            // A non-null adorner means GetAdorner already found an adorner layer,
                            // so the layer cannot be null when Remove runs. The scroll hook is not
                            // removed here; it removes itself on its next run, once GetAdorner no
                            // longer returns its adorner. The pending SizeChanged handler also
                            // removes itself when it sees the new mode.
                            var ad = GetAdorner(d);
                            var layer = AdornerLayer.GetAdornerLayer(itemsControl);
                            if (ad != null) layer.Remove(ad);
                            #endregion
                            break;
                        // MultSelection never subscribed PreviewMouseMove, so only four handlers
                        // are removed. Removing a handler that was never added has no effect.
                        case ModeType.MultSelection:
                            itemsControl.PreviewMouseLeftButtonDown -= ItemsControl_MouseLeftButtonDown;
                            itemsControl.PreviewMouseLeftButtonUp -= ItemsControl_MouseLeftButtonUp;
                            itemsControl.PreviewKeyDown -= ItemsControl_PreviewKeyDown;
                            itemsControl.PreviewKeyUp -= ItemsControl_PreviewKeyUp;
                            break;
                        default:
                            break;
                    }
                }

                if (e.NewValue is ModeType type)
                {
                    switch (type)
                    {
                        case ModeType.BoxSelection:
                        case ModeType.BoxAndMult:
                            #region 增加边框选定事件
                            // Preview (tunnelling) events reach the ItemsControl before the
                            // element under the pointer, so the selection logic runs even when an
                            // item container handles the click itself.
                            itemsControl.PreviewMouseLeftButtonDown += ItemsControl_MouseLeftButtonDown;
                            itemsControl.PreviewMouseLeftButtonUp += ItemsControl_MouseLeftButtonUp;
                            itemsControl.PreviewMouseMove += ItemsControl_MouseMove;
                            itemsControl.PreviewKeyDown += ItemsControl_PreviewKeyDown;
                            itemsControl.PreviewKeyUp += ItemsControl_PreviewKeyUp;

                            #region 增加ScrollViewer滚动事件,对边框大小进行适应，注意（刷新边框里面控件的isSelected情况）
                                // Before loading, the adorner layer and the template's
                                // ScrollViewer may not exist yet, so both are set up once the
                                // control gets a size. A loaded control runs the same setup at once.
                                SizeChangedEventHandler onSizeChanged = null;
                                // Runs on each size change until it can attach. It unsubscribes
                                // itself if the mode has left the box modes. It stays subscribed
                                // while no adorner layer exists. Otherwise it reuses or creates
                                // the adorner and hooks the ScrollViewer once. The event arguments
                                // are never read, which is why the loaded branch below can call it
                                // with null.
                                onSizeChanged = (s1, e1) =>
                                {
                                    var mode = GetMode(itemsControl);
                                    if (mode != ModeType.BoxSelection && mode != ModeType.BoxAndMult)
                                    {
                                        itemsControl.SizeChanged -= onSizeChanged;
                                        return;
                                    }
                                    var existing = GetAdorner(itemsControl);
                                    // Reuses the adorner the loaded branch has just added when
                                    // GetAdorner matches it. Otherwise it builds one from the
                                    // current Rect* values.
                                    var adorner = existing ?? new RectAdorner(itemsControl,
                                          GetRectBackground(d),
                                         GetRectBorderBrush(d),
                                         GetRectBorderThickness(d),
                                         GetRectStrokeDashArray(d),
                                         GetRectRadius(d)
                                        );
                                    var layer = AdornerLayer.GetAdornerLayer(itemsControl);
                                    // Without a layer, the handler stays subscribed and retries on
                                    // the next size change.
                                    if (layer == null) return;
                                    // Unsubscribing before hooking the ScrollViewer means each run
                                    // of this setup attaches the scroll hook at most once.
                                    itemsControl.SizeChanged -= onSizeChanged;
                                    if (existing == null)
                                    {
                                        //ItemsControl的Adorner增加处理
                                        layer.Add(adorner);
                                    }
                                    // FindVisualChild returns the first ScrollViewer in
                                    // depth-first order. With no ScrollViewer, the box is simply
                                    // not adjusted while scrolling.
                                    var scrollViewer = FindVisualChild<ScrollViewer>(itemsControl);
                                    if (scrollViewer != null)
                                    {
                                        ScrollChangedEventHandler onScrollChanged = null;
                                        onScrollChanged = (s2, e2) =>
                                        {
                                            // The hook ends itself once the adorner it was created
                                            // with is removed or replaced, for example after Mode
                                            // leaves the box modes.
                                            if (GetAdorner(itemsControl) != adorner)
                                            {
                                                scrollViewer.ScrollChanged -= onScrollChanged;
                                                return;
                                            }
                                            if (GetIsStart(itemsControl) == false) return;
                                            var startPoint = GetStartPoint(itemsControl);
                                            // Only vertical scrolling is applied. For example,
                                            // with the start at Y=200 and the content scrolled
                                            // down by 40, VerticalChange is 40 and the start
                                            // becomes Y=160, so the corner follows the content it
                                            // was pressed on.
                                            startPoint.Y -= e2.VerticalChange;
                                            itemsControl.SetValue(StartPointPropertyKey, startPoint);
                                            var rect = new Rect(startPoint, GetEndPoint(itemsControl));
                                            adorner?.SetRect(rect);

                                            // Repeats the hit test and add/subtract diff of
                                            // ItemsControl_MouseMove against the moved box. Items
                                            // scrolled under the box join it, and items scrolled
                                            // out from under it are reported as removed.
                                            List<FrameworkElement> items = new List<FrameworkElement>();
                                            TraverseTreeViewItems(itemsControl, ref items);
                                            List<IListSeleced> mouseMoveItems = new List<IListSeleced>();
                                            List<IListSeleced> oldMouseMoveItems = new List<IListSeleced>();
                                            foreach (var item in items)
                                            {
                                                if (item.DataContext is IListSeleced selected)
                                                {
                                                    if (selected.IsOpen && !true.Equals(selected.Items?.Any())) continue;

                                                    var rctj = new Rect(item.TransformToAncestor(itemsControl).Transform(new Point(0, 0)), new Size(item.ActualWidth, item.ActualHeight));

                                                    if (rctj.IntersectsWith(rect) && !mouseMoveItems.Contains(selected))
                                                        mouseMoveItems.Add(selected);
                                                    if (!oldMouseMoveItems.Contains(selected))
                                                        oldMouseMoveItems.Add(selected);
                                                }
                                            }
                                            var tmpMouseMoveList = GetMouseMoveList(itemsControl);
                                            if (tmpMouseMoveList == null) tmpMouseMoveList = new List<IListSeleced>();
                                            var removeItems = tmpMouseMoveList.Except(oldMouseMoveItems).ToList();
                                            var addItems = mouseMoveItems.Except(tmpMouseMoveList).ToList();
                                            var subtractItems = tmpMouseMoveList.Except(mouseMoveItems).ToList();
                                            foreach (var selected in removeItems)
                                                subtractItems.Remove(selected);
                                            if (addItems.Any() == true || subtractItems.Any() == true)
                                            {
                                                itemsControl.SetValue(MouseMoveListPropertyKey, mouseMoveItems);
                                                GetRectProcess(itemsControl).MouseMove(itemsControl, addItems, subtractItems);
                                            }
                                        };
                                        scrollViewer.ScrollChanged += onScrollChanged;
                                    }
                                };
                            // A loaded control adds its adorner at once and calls the handler
                            // directly rather than subscribing it. When GetAdorner matches the new
                            // adorner, the handler reuses it instead of adding a second one, then
                            // hooks the ScrollViewer.
                            if (itemsControl.IsLoaded)
                            {
                                var layer = AdornerLayer.GetAdornerLayer(itemsControl);
                                if (layer != null)
                                {
                                    //ItemsControl的Adorner增加处理
                                    layer.Add(
                                        new RectAdorner(
                                            itemsControl,
                                            GetRectBackground(d),
                                             GetRectBorderBrush(d),
                                             GetRectBorderThickness(d),
                                             GetRectStrokeDashArray(d),
                                             GetRectRadius(d)
                                             ));
                                }
                                onSizeChanged(itemsControl, null);
                            }
                            else
                            {
                                // Before load, the first SizeChanged (layout giving the control a
                                // size) performs the setup.
                                itemsControl.SizeChanged += onSizeChanged;
                            }
                            #endregion
                            #endregion
                            break;
                        case ModeType.MultSelection:
                            #region 增加多选事件
                            // MultSelection needs neither PreviewMouseMove nor an adorner, because
                            // the whole click is processed on press.
                            itemsControl.PreviewMouseLeftButtonDown += ItemsControl_MouseLeftButtonDown;
                            itemsControl.PreviewMouseLeftButtonUp += ItemsControl_MouseLeftButtonUp;
                            itemsControl.PreviewKeyDown += ItemsControl_PreviewKeyDown;
                            itemsControl.PreviewKeyUp += ItemsControl_PreviewKeyUp;
                            #endregion
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #region Mouse

        private static void ItemsControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is ItemsControl itemsControl)
            {
                // The key comes from the key tracked by the preview key handlers, not from the
                // current keyboard state.
                var key = GetKey(itemsControl);
                var type = GetMode(itemsControl);

                List<IListSeleced> list = new List<IListSeleced>();

                // 控件上的事件不向框选传递
                if (IsControl(itemsControl, e.GetPosition(itemsControl), GetRectProcess(itemsControl)?.GetFilterTypes())) { return; }
                // Reached only when the press is not over an element whose exact type is in the
                // RectProcess filter list; such presses return first, so those controls keep their
                // own click handling and no selection state changes. Focus is taken so later key
                // presses tunnel through this control's PreviewKeyDown and update Key.
                itemsControl.Focus();

                // MultSelection runs both its down and up steps on press, so click and Shift-click
                // selection happen when the button goes down, and the release handler does nothing
                // in that mode. BoxAndMult starts a box and also applies click selection on press;
                // the release then finishes the box.
                switch (type)
                {
                    case ModeType.BoxSelection:
                        BoxSelectionMouseLeftButtonDown(e, itemsControl, key, type, list);
                        break;
                    case ModeType.MultSelection:
                        MultSelectionMouseLeftButtonDown(e, itemsControl, key, type, list);
                        MultSelectionMouseLeftButtonUp(e, itemsControl, key, type, list);    
                        break;
                    case ModeType.BoxAndMult:
                        BoxSelectionMouseLeftButtonDown(e, itemsControl, key, type, list);
                        MultSelectionMouseLeftButtonDown(e, itemsControl, key, type, list);
                        MultSelectionMouseLeftButtonUp(e, itemsControl, key, type, list);
                        break;
                    default:
                        break;
                }
            }
        }
        private static void ItemsControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (sender is ItemsControl itemsControl)
            {
                var type = GetMode(itemsControl);
                var key = GetKey(itemsControl);
                List<IListSeleced> list = new List<IListSeleced>();

                // Only the box modes have release work; for MultSelection the click was already
                // handled on press.
                switch (type)
                {
                    case ModeType.BoxSelection:
                        BoxSelectionMouseLeftButtonUp(itemsControl, e);
                        break;
                    case ModeType.MultSelection:
                        break;
                    case ModeType.BoxAndMult:
                        BoxSelectionMouseLeftButtonUp(itemsControl, e);
                        break;
                    default:
                        break;
                }
            }
        }
        private static void ItemsControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Acts only while the left button is held and a box press set IsStart. Moves after a
            // filtered press, or after a press that began outside the control, therefore draw
            // nothing.
            if (true.Equals(MouseButtonState.Pressed.Equals(e.LeftButton)))
            {
                if (sender is ItemsControl itemsControl && GetIsStart(itemsControl) == true)
                {
                    var startPoint = GetStartPoint(itemsControl);
                    var rect = new Rect(startPoint, e.GetPosition(itemsControl));
                    // A Rect built from two points is normalised, so dragging in any direction
                    // gives a positive size. Nothing happens until either side reaches 10 units.
                    // For example, 6 right and 4 down is ignored, while 6 right and 12 down draws
                    // the box.
                    if (rect.Width < 10 && rect.Height < 10) return;
                    // 处理鼠标位置的图标，比如在双滑动(Horizontal,Vertical - Two)
                    GetRectProcess(itemsControl)?.SetCursor(itemsControl);
                    GetAdorner(itemsControl)?.SetRect(rect);
                    // Stored so the scroll hook can rebuild the box without a mouse position.
                    itemsControl.SetValue(EndPointPropertyKey, e.GetPosition(itemsControl));
                    List<FrameworkElement> items = new List<FrameworkElement>();
                    // The whole visual tree is walked on every qualifying move, so cost grows with
                    // the number of realized elements.
                    TraverseTreeViewItems(itemsControl, ref items);
                    List<IListSeleced> mouseMoveItems = new List<IListSeleced>();
                    List<IListSeleced> oldMouseMoveItems = new List<IListSeleced>();
                    foreach (var item in items)
                    {
                        // Many elements of one item (container, borders, text) share its
                        // DataContext, so the Contains checks keep each data item once.
                        if (item.DataContext is IListSeleced selected)
                        {
                            // Data that is open (IsOpen) and has a null or empty Items list is
                            // skipped both as a hit and as present.
                            if (selected.IsOpen && !true.Equals(selected.Items?.Any())) continue;

                            // Only the element's origin is mapped through TransformToAncestor;
                            // ActualWidth and ActualHeight are used as they are to form the bounds
                            // in the control's coordinates.
                            var rctj = new Rect(item.TransformToAncestor(itemsControl).Transform(new Point(0, 0)), new Size(item.ActualWidth, item.ActualHeight));

                            // mouseMoveItems collects the data under the box; oldMouseMoveItems
                            // collects all data present among the realized elements.
                            if (rctj.IntersectsWith(rect) && !mouseMoveItems.Contains(selected))
                                mouseMoveItems.Add(selected);
                            if (!oldMouseMoveItems.Contains(selected))
                                oldMouseMoveItems.Add(selected);
                        }
                    }
                    var tmpMouseMoveList = GetMouseMoveList(itemsControl);
                    if (tmpMouseMoveList == null) tmpMouseMoveList = new List<IListSeleced>();
                    // removeItems holds previous members no longer present in the tree. addItems
                    // holds new hits. subtractItems holds previous members no longer hit, minus
                    // those that merely vanished. For example, with previous {A,B,C}, A still hit,
                    // B present but outside the box and C no longer realized: add is {} and
                    // subtract is {B}. The stored list becomes {A}, so C leaves it without being
                    // reported.
                    var removeItems = tmpMouseMoveList.Except(oldMouseMoveItems).ToList();
                    var addItems = mouseMoveItems.Except(tmpMouseMoveList).ToList();
                    var subtractItems = tmpMouseMoveList.Except(mouseMoveItems).ToList();
                    foreach (var selected in removeItems)
                        subtractItems.Remove(selected);
                    // The stored list is replaced and the processor notified only when something
                    // entered or left the box.
                    if (addItems.Any() == true || subtractItems.Any() == true)
                    {
                        itemsControl.SetValue(MouseMoveListPropertyKey, mouseMoveItems);
                        GetRectProcess(itemsControl).MouseMove(itemsControl, addItems, subtractItems);
                    }
                }
            }
        }

        #endregion

        #region Keyboard

        private static void ItemsControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is ItemsControl itemsControl)
            {
                // Keyboard auto-repeat only writes the same key again.
                itemsControl.SetValue(KeyPropertyKey, e.Key);
            }
        }
        private static void ItemsControl_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Releasing a key other than the stored one leaves Key unchanged.
            if (sender is ItemsControl itemsControl && GetKey(itemsControl) == e.Key)
            {
                itemsControl.SetValue(KeyPropertyKey, Key.None);
            }
        }

        #endregion

        #endregion
        public static string GetId(DependencyObject obj)
        {
            // Returns null while Id has never been written.
            return obj.GetValue(IdProperty)?.ToString();
        }

        public static bool GetIsStart(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsStartProperty);
        }

        public static Point GetStartPoint(DependencyObject obj)
        {
            return (Point)obj.GetValue(StartPointProperty);
        }

        public static Point GetEndPoint(DependencyObject obj)
        {
            return (Point)obj.GetValue(EndPointProperty);
        }

        public static Key GetKey(DependencyObject obj)
        {
            return (Key)obj.GetValue(KeyProperty);
        }

        /// <summary>
        /// Returns the first RectAdorner on this element's adorner layer whose Id equals GetId of
        /// the element. It returns null for a non-FrameworkElement, when the element has no adorner
        /// layer yet (for example before it is placed under one), or when no adorner matches.
        /// </summary>
        public static RectAdorner GetAdorner(DependencyObject d)
        {
            if (d is FrameworkElement obj)
            {
                var layer = AdornerLayer.GetAdornerLayer(obj);
                if (layer != null)
                {
                    var adorners = layer.GetAdorners(obj);
                    if (adorners != null)
                    {
                        foreach (var adorner in adorners)
                        {
                            if (adorner is RectAdorner ad && ad.Id == GetId(obj))
                            {
                                return ad;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>遍历可视树,将其中所有的FrameworkElement存储在items中
        /// 
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="items"></param>
        public static void TraverseTreeViewItems(DependencyObject dependencyObject, ref List<FrameworkElement> items)
        {
            // Pre-order walk: the start element comes first and every element precedes its
            // descendants. Visuals that are not FrameworkElements are descended into but not
            // added.
            if (dependencyObject is FrameworkElement dataItemsControl)
            {
                items.Add(dataItemsControl);
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                TraverseTreeViewItems(VisualTreeHelper.GetChild(dependencyObject, i), ref items);
        }

        /// <summary>获取某点的ItemSource的当前项;
        /// 在某点的ItemSource可叠加;
        /// 注:点在某点Item的上方;
        /// (适用于 Shift)
        /// </summary>
        /// <param name="d"></param>
        /// <param name="mousePonit"></param>
        /// <returns></returns>
        private static List<IListSeleced> GetItemsByPoint(FrameworkElement d, Point mousePonit)
        {
            // A zero-size rectangle at the point. Rect.IntersectsWith counts touching edges, so a
            // point exactly on a border shared by two items hits both.
            Rect re = new Rect(mousePonit, mousePonit);
            List<FrameworkElement> items = new List<FrameworkElement>();
            TraverseTreeViewItems(d, ref items);
            List<IListSeleced> list = new List<IListSeleced>();
            // Because the walk is pre-order, outer items come before the items nested in them. A
            // click on a child row inside a group gives [group, child]. Distinct keeps the first
            // occurrence.
            foreach (FrameworkElement item in items)
            {
                Rect i2 = new Rect(item.TransformToAncestor(d).Transform(new Point(0, 0)), new Size(item.ActualWidth, item.ActualHeight));
                if (i2.IntersectsWith(re) == true)
                {
                    if (item.DataContext is IListSeleced rms)
                    {
                        list.Add(rms);
                    }
                }
            }
            return list.Distinct().ToList();
        }

        /// <summary>判断某点处是否存在指定类型的控件(用于阻断框选)
        /// 
        /// </summary>
        /// <param name="d"></param>
        /// <param name="point"></param>
        /// <param name="types"></param>
        /// <returns></returns>
        private static bool IsControl(FrameworkElement d, Point point, List<Type> types)
        {
            // A null or empty filter returns false without walking the tree.
            if (types?.Any() != true)
            {
                return false;
            }
            Rect re = new Rect(point, point);
            List<FrameworkElement> items = new List<FrameworkElement>();
            TraverseTreeViewItems(d, ref items);
            foreach (FrameworkElement item in items)
            {
                Rect i2 = new Rect(item.TransformToAncestor(d).Transform(new Point(0, 0)), new Size(item.ActualWidth, item.ActualHeight));
                if (i2.IntersectsWith(re) == true)
                {
                    // GetType is compared exactly, so subclasses of a filtered type do not block
                    // the box.
                    if (types.Contains(item.GetType()) == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 把ret1 根据ret2的矩形大小,分割后，获取舍弃ret2矩形的矩形
        /// </summary>
        /// <param name="rectA">被分割的矩形</param>
        /// <param name="rectB">分割的矩形</param>
        /// <param name="leftPart">被分割矩形,左边的矩形</param>
        /// <param name="topPart">被分割矩形,上边的矩形</param>
        /// <param name="rightPart">被分割矩形,右边的矩形</param>
        /// <param name="bottomPart">被分割矩形,下边的矩形</param>
        private static void SplitRectangles(Rect rectA, Rect rectB, out Rect leftPart, out Rect topPart, out Rect rightPart, out Rect bottomPart)
        {
            // Each part starts as a copy of rectA and is cut at one edge of rectB. For
            // A=(0,0,100,100) and B=(20,30,50,40): left (0,0,20,100), top (0,0,100,30), right
            // (70,0,30,100), bottom (0,70,100,30). The parts overlap at the corners.
            double wx;
            double hy;

            //左边的部分矩形
            leftPart = rectA;
            // When rectA ends at or before rectB.Left, leftPart is Rect.Empty.
            if (rectA.Right > rectB.Left)
            {
                wx = rectB.Left - rectA.Left;
                // Rect.Width rejects negative values, so a rectB that starts left of rectA gives a
                // zero width instead of an exception. The other parts clamp the same way.
                leftPart.Width = wx < 0 ? 0 : wx;
            }
            else
                leftPart = Rect.Empty;

            //上边的部分矩形
            topPart = rectA;
            if (rectA.Bottom > rectB.Top)
            {
                hy = rectB.Top - rectA.Top;
                topPart.Height = hy < 0 ? 0 : hy;
            }
            else
                topPart = Rect.Empty;

            //右边的部分矩形
            rightPart = rectA;
            if (rectA.Left < rectB.Right)
            {
                // The right part starts at rectB's right edge and keeps whatever of rectA lies
                // beyond it.
                rightPart.X = rectB.Right;

                wx = rectA.Right - rectB.Right;
                rightPart.Width = wx < 0 ? 0 : wx;
            }
            else
                rightPart = Rect.Empty;

            //下边的部分矩形
            bottomPart = rectA;
            if (rectA.Top < rectB.Bottom)
            {
                // The bottom part starts at rectB's bottom edge and keeps whatever of rectA lies
                // below it.
                bottomPart.Y = rectB.Bottom;

                hy = rectA.Bottom - rectB.Bottom;
                bottomPart.Height = hy < 0 ? 0 : hy;
            }
            else
                bottomPart = Rect.Empty;
        }

        /// <summary>去除在oldRect里面的newRect，返回剩余的部分，按左上右下的优先级
        /// 
        /// </summary>
        /// <param name="oldRect"></param>
        /// <param name="newRect"></param>
        private static List<Rect> CalculateDifference(Rect oldRect, Rect newRect)
        {
            // Keeps only parts with positive width and height, in the order left, top, right,
            // bottom. Rect.Empty has a negative-infinity size and is dropped. If newRect covers
            // oldRect completely, the list is empty; with the example in SplitRectangles, all four
            // parts are returned.
            List<Rect> differenceRect = new List<Rect>();
            Rect leftPart, topPart, rightPart, bottomPart;
            SplitRectangles(oldRect, newRect, out leftPart, out topPart, out rightPart, out bottomPart);
            if (leftPart.Size.Width > 0)
                if (leftPart.Size.Height > 0)
                    differenceRect.Add(leftPart);
            if (topPart.Size.Width > 0)
                if (topPart.Size.Height > 0)
                    differenceRect.Add(topPart);
            if (rightPart.Size.Width > 0)
                if (rightPart.Size.Height > 0)
                    differenceRect.Add(rightPart);
            if (bottomPart.Size.Width > 0)
                if (bottomPart.Size.Height > 0)
                    differenceRect.Add(bottomPart);
            return differenceRect;
        }

        /// <summary>递归查找第一个T类型的可视子元素
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static T FindVisualChild<T>(DependencyObject obj)
            where T : DependencyObject
        {
            // Depth-first search that never tests obj itself. Each child is tested and then
            // searched in full before its next sibling, so a match deep under the first child wins
            // over a direct later child.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                    return (T)child;
                else
                {
                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        private static void BoxSelectionMouseLeftButtonDown(
            MouseButtonEventArgs e, ItemsControl itemsControl, Key key, ModeType type, List<IListSeleced> source)
        {
            //鼠标在落下时，IsMouseCapture set to true (on ScrollViewer)
            var scrollViewer = FindVisualChild<ScrollViewer>(itemsControl);
            // Capturing the mouse on the inner ScrollViewer keeps move and release events coming
            // while the pointer leaves the control. Their preview versions tunnel through this
            // ItemsControl, an ancestor of the ScrollViewer, so the handlers here still run.
            if (scrollViewer != null)
                scrollViewer.CaptureMouse();

            // Recorded before IsStart is set so the first qualifying move already has its anchor.
            itemsControl.SetValue(StartPointPropertyKey, e.GetPosition(itemsControl));
            itemsControl.SetValue(IsStartPropertyKey, true);

            // Flattens the items one level: an IListSeleced counts as itself, a GroupColumnItem
            // contributes its IListSeleced children, and an IList its IListSeleced elements.
            // Deeper nesting is not expanded.
            foreach (var item in itemsControl.Items)
            {
                if (item is IListSeleced ss)
                {
                    source.Add(ss);
                }
                else if (item is GroupColumnItem m)
                {
                    foreach (var m1 in m.Items)
                    {
                        if (m1 is IListSeleced subSelected)
                        {
                            source.Add(subSelected);
                        }
                    }
                }
                else if (item is IList m2)
                {
                    foreach (var m3 in m2)
                    {
                        if (m3 is IListSeleced listSelected)
                        {
                            source.Add(listSelected);
                        }
                    }
                }
            }

            // The processor gets every selectable item, the stored key and the mode before any box
            // exists.
            GetRectProcess(itemsControl).MouseDown(itemsControl, source, key, type);

            // An empty rectangle clears any box still drawn from an earlier drag.
            GetAdorner(itemsControl)?.SetRect(new Rect());
        }

        /// <summary>
        /// 选框事件
        /// </summary>
        private static void BoxSelectionMouseLeftButtonUp(ItemsControl itemsControl, MouseButtonEventArgs e)
        {
            //鼠标抬起时，IsMouseCapture set to false (on ScrollViewer)
            var scrollViewer = FindVisualChild<ScrollViewer>(itemsControl);
            // Capture is released and the cursor reset even when no box press preceded this
            // release.
            if (scrollViewer != null)
                scrollViewer.ReleaseMouseCapture();
            itemsControl.Cursor = Cursors.Arrow;
            if (GetIsStart(itemsControl) == false) return;
            // Clearing the list makes the next drag diff against an empty start.
            itemsControl.SetValue(MouseMoveListPropertyKey, null);
            itemsControl.SetValue(EndPointPropertyKey, e.GetPosition(itemsControl));
            GetAdorner(itemsControl)?.SetRect(new Rect());

            var startPoint = GetStartPoint(itemsControl);
            var rect = new Rect(startPoint, e.GetPosition(itemsControl));
            // In BoxSelection, a release within 10 units on both axes counts as a plain click:
            // state is reset and MouseUp is not called. For example, a press at (100,100) and
            // release at (104,103) gives a 4x3 box. In BoxAndMult, the click was already handled
            // on press, and a small box still reaches MouseUp if it hits items.
            if (ModeType.BoxSelection.Equals(GetMode(itemsControl)) && rect.Width < 10 && rect.Height < 10)
            {
                itemsControl.SetValue(StartPointPropertyKey, new Point());
                itemsControl.SetValue(KeyPropertyKey, Key.None);
                itemsControl.SetValue(IsStartPropertyKey, false);
                return;
            }
            List<FrameworkElement> items = new List<FrameworkElement>();
            TraverseTreeViewItems(itemsControl, ref items);
            List<IListSeleced> list = new List<IListSeleced>();
            foreach (var item in items)
            {
                if (item.DataContext is IListSeleced selected)
                {
                    // The same skip rule and bounds as the drag hit test, so the final set matches
                    // what MouseMove reported.
                    if (selected.IsOpen && !true.Equals(selected.Items?.Any())) continue;
                    Rect i2 = new Rect(item.TransformToAncestor(itemsControl).Transform(new Point(0, 0)), new Size(item.ActualWidth, item.ActualHeight));
                    if (i2.IntersectsWith(rect) == true && list.Contains(selected) == false)
                        list.Add(selected);
                }
            }
            if (list.Any() == true)
            {
                // Called only when the box hit something. The Key and Mode passed are those
                // current at release.
                GetRectProcess(itemsControl).MouseUp(itemsControl, list, GetKey(itemsControl), GetMode(itemsControl));
            }
            // Resetting IsStart ends the drag for MouseMove and the scroll hook.
            itemsControl.SetValue(StartPointPropertyKey, new Point());
            itemsControl.SetValue(KeyPropertyKey, Key.None);
            itemsControl.SetValue(IsStartPropertyKey, false);
        }

        /// <summary>
        /// 获取起始端
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static List<IListSeleced> GetStartItem(DependencyObject obj)
        {
            // Returns null until the first click stores an anchor.
            return (List<IListSeleced>)obj.GetValue(StartItemProperty);
        }
        /// <summary>
        /// 获取结束端
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static List<IListSeleced> GetEndItem(DependencyObject obj)
        {
            // Reads EndItem, which is registered like StartItem.
            return (List<IListSeleced>)obj.GetValue(EndItemProperty);
        }

        /// <summary>
        /// 判断 items 中是否含有 contrastList 中的值(跟随规则处理)
        /// (1) 若 items 中包含 startData 中的某个值，则表示起始点也开始选中;
        /// (2) 若 item 存在跟随 startData 中某个值的情况
        /// </summary>
        /// <param name="items"></param>
        /// <param name="contrastList"></param>
        /// <returns></returns>
        private static bool IsParent(IList<IListSeleced> items, List<IListSeleced> contrastList)
        {
            // Returns true when some item in items has a descendant in contrastList. A child that
            // has its own children counts only through those descendants; a childless item is
            // tested itself. With hits [G, L], where L is a childless child of G,
            // IsParent(G.Items, hits) is true and IsParent(L.Items, hits) is false.
            if (items?.Any() != true) return false;
            foreach (var item in items)
            {
                // 如果该点有子孙了,则就需要进行 item.Items 含有 contrastList 中的值，进行递归;
                // 若该点没有子孙，则表示此情况下， items 中是否含有 contrastList 中的值
                if (true.Equals(item.Items?.Any()))
                {
                    foreach (var temp in item.Items)
                    {
                        if (contrastList.Contains(temp)) return true;

                        if (true.Equals(temp.Items?.Any()))
                        {
                            var m = IsParent(temp.Items, contrastList);
                            if (m) return m;
                        }
                    }
                }
                else
                {
                    if (contrastList.Contains(item)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends to datas the items lying between the first start item and the first end item
        /// found at this level, descending into entries that contain an anchor. For items [G1, L2,
        /// G3] with start s in G1 and end e in G3: G1 is descended from s to its end, L2 is added
        /// whole, and G3 is descended from its start to e.
        /// </summary>
        private static void NewMethod(IList<IListSeleced> items, List<IListSeleced> startItems, List<IListSeleced> endItems, ref List<IListSeleced> datas)
        {
            // Only the first start item found at this level sets the index. Because
            // GetItemsByPoint lists outer items first, the outermost match at this level wins.
            int startIndex = -1;
            foreach (var item in startItems)
            {
                if (items.Contains(item))
                {
                    startIndex = items.IndexOf(item);
                    break;
                }
            }

            int endIndex = -1;
            foreach (var item in endItems)
            {
                if (items.Contains(item))
                {
                    endIndex = items.IndexOf(item);
                    break;
                }
            }

            // Both ends in the same entry: a parent entry is descended, and a leaf is added alone.
            if (startIndex == endIndex)
            {
                var current = items[startIndex];
                if (true.Equals(current.Items?.Any()))
                {
                    NewMethod(current.Items, startItems, endItems, ref datas);
                }
                else
                {
                    datas.Add(current);
                }
            }
            else
            {
                // An end that is not at this level runs the range to that boundary. For example, a
                // start at index 2 with no end found in 5 items gives 2..4.
                if (endIndex < 0)
                {
                    endIndex = items.Count - 1;
                }
                if (startIndex < 0)
                {
                    startIndex = 0;
                }

                // A reversed range is swapped. Start at 3 and end at 1 gives 1..3.
                if (startIndex > endIndex)
                {
                    var tmp = startIndex;
                    startIndex = endIndex;
                    endIndex = tmp;
                }

                for (var i = startIndex; i <= endIndex; i++)
                {
                    // At the range ends, an entry with children is descended only if it directly
                    // contains one of the anchor items. Otherwise it is added whole. The first
                    // index is checked against startItems and the last against endItems.
                    if (i == startIndex || i == endIndex)
                    {
                        var curr = items[i];
                        if (true.Equals(curr.Items?.Any()))
                        {
                            bool b1 = false;
                            if (i == startIndex)
                            {
                                foreach (var ss in startItems)
                                {
                                    if (curr.Items.Contains(ss))
                                    {
                                        b1 = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                foreach (var ss in endItems)
                                {
                                    if (curr.Items.Contains(ss))
                                    {
                                        b1 = true;
                                        break;
                                    }
                                }
                            }
                            if (b1)
                            {
                                NewMethod(curr.Items, startItems, endItems, ref datas);
                            }
                            else
                            {
                                datas.Add(curr);
                            }
                        }
                        else
                        {
                            datas.Add(curr);
                        }
                    }
                    else
                    {
                        // Entries strictly between the ends are added whole, without descending.
                        datas.Add(items[i]);
                    }
                }
            }

        }

        /// <summary>
        /// 多选事件
        /// </summary>
        private static void MultSelectionMouseLeftButtonDown(
            MouseButtonEventArgs e, ItemsControl itemsControl, Key key, ModeType type, List<IListSeleced> source)
        {
            // Same one-level flattening as the box press, so MouseDown sees the same item set in
            // both modes.
            foreach (var item in itemsControl.Items)
            {
                if (item is IListSeleced ss)
                {
                    source.Add(ss);
                }
                else if (item is GroupColumnItem m)
                {
                    foreach (var m1 in m.Items)
                    {
                        if (m1 is IListSeleced subSelected)
                        {
                            source.Add(subSelected);
                        }
                    }
                }
                else if (item is IList m2)
                {
                    foreach (var m3 in m2)
                    {
                        if (m3 is IListSeleced listSelected)
                        {
                            source.Add(listSelected);
                        }
                    }
                }
            }

            // The processor is told about the press before the click or range selection below.
            GetRectProcess(itemsControl).MouseDown(itemsControl, source, key, type);
        }

        private static void MultSelectionMouseLeftButtonUp(
            MouseButtonEventArgs e, ItemsControl itemsControl, Key key, ModeType type, List<IListSeleced> source)
        {
            if (itemsControl == null) return;

            // The key is the one stored when the press began, not the current keyboard state.
            if (Key.LeftShift.Equals(key) || Key.RightShift.Equals(key))
            {
                try
                {
                    var startItems = GetStartItem(itemsControl);
                    // With no anchor ever stored, a Shift-click does nothing, and Key is not reset
                    // on this path.
                    if (startItems == null) return;
                    // A non-empty anchor means a range selection. An empty one (the last click hit
                    // nothing) sends control to the branch that makes this click the anchor.
                    if (true.Equals(startItems?.Any()))
                    {
                        // && binds tighter than ||. This branch handles two-level layouts: a
                        // horizontal GroupControl, or any ItemsWrapPanelControl, whose entries are
                        // GroupColumnItems or ILists of leaves.
                        if (itemsControl is GroupControl prcs && Orientation.Horizontal.Equals(prcs.Orientation)
                            || itemsControl is ItemsWrapPanelControl)
                        {
                            List<IListSeleced> endItems = GetItemsByPoint(itemsControl, e.GetPosition(itemsControl));

                            IList<IListSeleced> items = new List<IListSeleced>();
                            int startTopIndex = -1, startCildIndex = -1;
                            // Finds the anchor as (entry index, index within entry), for example
                            // (1, 3). GroupColumnItem children match only when the anchor item is
                            // an IGroupSubItem. The inner break leaves only the inner loop; the
                            // outer check stops at the first anchor item located.
                            foreach (var ss in startItems)
                            {
                                foreach (var c in itemsControl.Items)
                                {
                                    if (c is GroupColumnItem m)
                                    {
                                        if (ss is IGroupSubItem m1)
                                        {
                                            if (m.Items.Contains(m1))
                                            {
                                                startCildIndex = m.Items.IndexOf(m1);
                                                startTopIndex = itemsControl.Items.IndexOf(m);
                                                break;
                                            }
                                        }
                                    }
                                    else if (c is IList m2)
                                    {
                                        if (m2.Contains(ss))
                                        {
                                            startCildIndex = m2.IndexOf(ss);
                                            startTopIndex = itemsControl.Items.IndexOf(m2);
                                            break;
                                        }
                                    }
                                }
                                if (startTopIndex != -1) break;
                            }

                            int endTopIndex = -1, endCildIndex = -1;
                            // The clicked point is located in the same way, giving the range's
                            // other end.
                            foreach (var ss in endItems)
                            {
                                foreach (var c in itemsControl.Items)
                                {
                                    if (c is GroupColumnItem m)
                                    {
                                        if (ss is IGroupSubItem m1)
                                        {
                                            if (m.Items.Contains(m1))
                                            {
                                                endCildIndex = m.Items.IndexOf(m1);
                                                endTopIndex = itemsControl.Items.IndexOf(m);
                                                break;
                                            }
                                        }
                                    }
                                    else if (c is IList m2)
                                    {
                                        if (m2.Contains(ss))
                                        {
                                            endCildIndex = m2.IndexOf(ss);
                                            endTopIndex = itemsControl.Items.IndexOf(m2);
                                            break;
                                        }
                                    }
                                }
                                if (endTopIndex != -1) break;
                            }


                            // Same entry: the child indexes are ordered and that slice is taken.
                            // For example, a start child at 5 and an end child at 2 give children
                            // 2..5.
                            if (startTopIndex == endTopIndex)
                            {
                                if (startCildIndex > endCildIndex)
                                {
                                    var tmp = startCildIndex;
                                    startCildIndex = endCildIndex;
                                    endCildIndex = tmp;
                                }

                                if (itemsControl.Items[startTopIndex] is GroupColumnItem cs1)
                                {
                                    for (int i = startCildIndex; i <= endCildIndex; i++)
                                    {
                                        if (cs1.Items[i] is IListSeleced m)
                                        {
                                            items.Add(m);
                                        }
                                    }
                                }
                                else if (itemsControl.Items[startTopIndex] is IList cs2)
                                {
                                    for (int i = startCildIndex; i <= endCildIndex; i++)
                                    {
                                        if (cs2[i] is IListSeleced m)
                                        {
                                            items.Add(m);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Both index pairs are swapped together so the earlier entry comes
                                // first with its own child index. Start (2,1) and end (0,4) become
                                // entry 0 from child 4 to its end, all of entry 1, and entry 2
                                // children 0..1.
                                if (startTopIndex > endTopIndex)
                                {
                                    var tmp = startTopIndex;
                                    startTopIndex = endTopIndex;
                                    endTopIndex = tmp;
                                    tmp = startCildIndex;
                                    startCildIndex = endCildIndex;
                                    endCildIndex = tmp;
                                }

                                for (int i = startTopIndex; i <= endTopIndex; i++)
                                {
                                    if (itemsControl.Items[i] is GroupColumnItem cs1)
                                    {
                                        if (i == startTopIndex)
                                        {
                                            for (int j = startCildIndex; j < cs1.Items.Count; j++)
                                            {
                                                if (cs1.Items[j] is IListSeleced m)
                                                {
                                                    items.Add(m);
                                                }
                                            }
                                        }
                                        else if (i == endTopIndex)
                                        {
                                            for (int j = 0; j <= endCildIndex; j++)
                                            {
                                                if (cs1.Items[j] is IListSeleced m)
                                                {
                                                    items.Add(m);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (var jj in cs1.Items)
                                            {
                                                if (jj is IListSeleced m)
                                                {
                                                    items.Add(m);
                                                }
                                            }
                                        }
                                    }
                                    else if (itemsControl.Items[i] is IList cs2)
                                    {
                                        if (i == startTopIndex)
                                        {
                                            for (int j = startCildIndex; j < cs2.Count; j++)
                                            {
                                                if (cs2[j] is IListSeleced m)
                                                {
                                                    items.Add(m);
                                                }
                                            }
                                        }
                                        else if (i == endTopIndex)
                                        {
                                            for (int j = 0; j <= endCildIndex; j++)
                                            {
                                                if (cs2[j] is IListSeleced m)
                                                {
                                                    items.Add(m);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (var jj in cs2)
                                            {
                                                if (jj is IListSeleced m)
                                                {
                                                    items.Add(m);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // NewMethod re-walks the collected slice between the anchor and the
                            // clicked items, descending into any collected item that has children.
                            List<IListSeleced> datas2 = new List<IListSeleced>();
                            NewMethod(items, startItems, endItems, ref datas2);

                            if (true.Equals(datas2?.Any()))
                            {
                                GetRectProcess(itemsControl).MouseUp(itemsControl, datas2, key, type);
                            }
                            // Key is cleared after the range, so the next click sees Shift only
                            // after a new PreviewKeyDown stores it.
                            itemsControl.SetValue(KeyPropertyKey, Key.None);
                        }
                        else
                        {
                            // Flat layout: the anchor and the clicked point are located directly
                            // in Items.
                            List<IListSeleced> endItems = GetItemsByPoint(itemsControl, e.GetPosition(itemsControl));

                            IList<IListSeleced> items = new List<IListSeleced>();
                            int startIndex = -1;
                            foreach (var ss in startItems)
                            {
                                if (itemsControl.Items.Contains(ss))
                                {
                                    startIndex = itemsControl.Items.IndexOf(ss);
                                    break;
                                }
                            }

                            int endIndex = -1;
                            foreach (var ss in endItems)
                            {
                                if (itemsControl.Items.Contains(ss))
                                {
                                    endIndex = itemsControl.Items.IndexOf(ss);
                                    break;
                                }
                            }

                            // The lower index comes first. For an anchor at 6 and a click at 2,
                            // entries 2..6 are walked.
                            if (startIndex > endIndex)
                            {
                                var tmp = startIndex;
                                startIndex = endIndex;
                                endIndex = tmp;
                            }

                            // Selectable entries go into items. Children of group or list entries
                            // are appended to source, the list handed in by the press handler,
                            // rather than to items.
                            for (int i = startIndex; i <= endIndex; i++)
                            {
                                if (itemsControl.Items[i] is IListSeleced m)
                                {
                                    items.Add(m);
                                }
                                else if (itemsControl.Items[i] is GroupColumnItem cs1)
                                {
                                    foreach (var jj in cs1.Items)
                                    {
                                        if (jj is IListSeleced subSelected)
                                        {
                                            source.Add(subSelected);
                                        }
                                    }
                                }
                                else if (itemsControl.Items[i] is IList cs2)
                                {
                                    foreach (var jj in cs2)
                                    {
                                        if (jj is IListSeleced listSelected)
                                        {
                                            source.Add(listSelected);
                                        }
                                    }
                                }
                            }

                            List<IListSeleced> datas2 = new List<IListSeleced>();
                            NewMethod(items, startItems, endItems, ref datas2);

                            if (true.Equals(datas2?.Any()))
                            {
                                GetRectProcess(itemsControl).MouseUp(itemsControl, datas2, key, type);
                            }
                            itemsControl.SetValue(KeyPropertyKey, Key.None);
                        }
                    }
                    else
                    {
                        //获取起始端
                        startItems = GetItemsByPoint(itemsControl, e.GetPosition(itemsControl));
                        // GetItemsByPoint always returns a list, so the anchor is always replaced
                        // here, even by an empty list when the click hits nothing.
                        if (startItems != null)
                        {
                            itemsControl.SetValue(StartItemPropertyKey, startItems);
                            // Here MouseUp receives every hit item, outer groups included. The
                            // plain-click branch instead drops ancestors through IsParent.
                            GetRectProcess(itemsControl).MouseUp(itemsControl, startItems, key, type);
                        }
                        itemsControl.SetValue(KeyPropertyKey, Key.None);
                    }
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    // The list is never null, so the check only guards its type.
                    var list = GetItemsByPoint(itemsControl, e.GetPosition(itemsControl));
                    if (list == null) return;
                    // The anchor keeps every hit, outer items included, because the range code
                    // looks up outer entries first.
                    itemsControl.SetValue(StartItemPropertyKey, list);
                    List<IListSeleced> datas = new List<IListSeleced>();
                    foreach (var item in list)
                    {
                        // Keeps only the innermost hits. A click on leaf L inside group G passes
                        // only L to MouseUp.
                        if (IsParent(item.Items, list) == false)
                        {
                            datas.Add(item);
                        }
                    }
                    // MouseUp is called even with an empty list, so a click on empty space still
                    // reaches the processor.
                    GetRectProcess(itemsControl).MouseUp(itemsControl, datas, key, type);
                    itemsControl.SetValue(KeyPropertyKey, Key.None);
                }
                catch
                {

                }
            }
        }
    }
}
