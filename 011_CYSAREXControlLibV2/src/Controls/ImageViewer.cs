/*
 * Shows the image from ImageSource and handles routed commands for previous, next, zoom out, zoom
 * in and both rotations. The previous and next commands only re-raise direct routed events, so the
 * host decides which image comes next. Zoom and rotate animate the templated Image part. Zoom sets
 * the image to _currentMultiple times a baseline _size, which is captured once per image, and
 * rotation adds up in _angle. A new ImageSource calls Clear, which resets all of this state, and
 * zoom and rotate do nothing until OnApplyTemplate has found PART_Image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CYSAREX.ControlLibV2.Commands;
using CYSAREX.ControlLibV2.Utils;

namespace CYSAREX.ControlLibV2.Controls
{
    /// <summary>
    /// The template should supply an Image named PART_Image; if it is missing or has another type,
    /// _image stays null and zoom and rotate return early.
    /// </summary>
    [TemplatePart(Name = ElementImage, Type = typeof(Image))]
    public class ImageViewer : System.Windows.Controls.Control
    {
        private const string ElementImage = "PART_Image";

        /// <summary>
        /// Zoom factor relative to _size; it starts at 1, moves by ZoomMultiple per command and
        /// goes back to 1 in Clear.
        /// </summary>
        private double _currentMultiple = 1;
        private Image _image;
        /// <summary>
        /// Set once the baseline _size has been taken, either from the image's first SizeChanged or
        /// from the first Zoom call; Clear unsets it.
        /// </summary>
        private bool _isInitSize;
        private Size _size;
        /// <summary>
        /// Accumulated rotation in degrees, never wrapped, so three right turns leave 270 and a
        /// fourth leaves 360.
        /// </summary>
        private int _angle;
        public static RoutedEvent PrevEvent;
        public static RoutedEvent NextEvent;

        public ImageViewer()
        {
            // The bindings sit on the control itself, so these commands are handled here when the
            // control or an element inside its template is the command target.
            CommandBindings.Add(new CommandBinding(ControlCommand.Prev, Prev_Click));
            CommandBindings.Add(new CommandBinding(ControlCommand.Next, Next_Click));
            CommandBindings.Add(new CommandBinding(ControlCommand.Reduce, Reduce_Click));
            CommandBindings.Add(new CommandBinding(ControlCommand.Enlarge, Enlarge_Click));
            CommandBindings.Add(new CommandBinding(ControlCommand.RotateLeft, RotateLeft_Click));
            CommandBindings.Add(new CommandBinding(ControlCommand.RotateRight, RotateRight_Click));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _image = GetTemplateChild(ElementImage) as Image;
            if (_image == null)
                return;
            // Only the image's first size change after a reset is kept as the baseline.
            _image.SizeChanged += Image_SizeChanged;
        }

        private void Image_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Zoom animates Width and Height, which raises SizeChanged again; without this guard
            // each zoom step would overwrite the baseline and the factors would compound.
            if (_isInitSize)
                return;
            _isInitSize = true;
            _size = e.NewSize;
        }

        #region 缩略图路径依赖属性

        public static readonly DependencyProperty ImageSourceProperty;

        #endregion

        #region 圆角

        public static readonly DependencyProperty CornerRadiusProperty;

        #endregion

        #region 缩放倍数

        public static readonly DependencyProperty ZoomMultipleProperty;

        #endregion

        #region 按钮点击事件

        static ImageViewer()
        {
            // The null default is cast so Register infers ImageSource as the property type.
            ImageSourceProperty = Register("ImageSource", (ImageSource)null, OnImageSourceChanged);
            CornerRadiusProperty = Register("CornerRadius", new CornerRadius(), null);
            // Each zoom step changes the factor by 0.25 of the baseline size unless ZoomMultiple
            // is set to something else.
            ZoomMultipleProperty = Register("ZoomMultiple", 0.25, null);
            // Direct routing means only handlers attached to this ImageViewer receive Prev and
            // Next.
            PrevEvent = EventManager.RegisterRoutedEvent("Prev", RoutingStrategy.Direct, typeof(RoutedEventHandler),
                typeof(ImageViewer));
            NextEvent = EventManager.RegisterRoutedEvent("Next", RoutingStrategy.Direct, typeof(RoutedEventHandler),
                typeof(ImageViewer));
        }

        /// <summary>
        /// 上一个按钮事件
        /// </summary>
        public event RoutedEventHandler Prev
        {
            add { AddHandler(PrevEvent, value); }
            remove { RemoveHandler(PrevEvent, value); }
        }

        /// <summary>
        /// 下一个按钮事件
        /// </summary>
        public event RoutedEventHandler Next
        {
            add { AddHandler(NextEvent, value); }
            remove { RemoveHandler(NextEvent, value); }
        }

        #endregion

        /// <summary>
        /// Builds the metadata from whichever callbacks are given; a coerce callback is used only
        /// when a change callback is also passed, because a null change callback takes the first
        /// branch.
        /// </summary>
        private static DependencyProperty Register<T>(string key, T defaultValue,
            PropertyChangedCallback propertyChangedCallback = null, CoerceValueCallback coerceValueCallback = null)
        {
            if (propertyChangedCallback == null)
                return DependencyProperty.Register(key, typeof(T), typeof(ImageViewer),
                    new PropertyMetadata(defaultValue));
            if (coerceValueCallback == null)
                return DependencyProperty.Register(key, typeof(T), typeof(ImageViewer),
                    new PropertyMetadata(defaultValue, propertyChangedCallback));
            return DependencyProperty.Register(key, typeof(T), typeof(ImageViewer),
                new PropertyMetadata(defaultValue, propertyChangedCallback, coerceValueCallback));
        }

        /// <summary>
        /// Reads go through Dispatcher.Invoke, which blocks until the read has run on the control's
        /// thread, so the property wrappers also work when called from other threads.
        /// </summary>
        protected object GetValueV2(DependencyProperty dp)
        {
            object result = null;
            this.Dispatcher.Invoke(() => result = this.GetValue(dp));
            return result;
        }

        protected void SetValueV2(DependencyProperty dp, object value)
        {
            this.Dispatcher.Invoke(() =>
            {
                this.SetValue(dp, value);
            });
        }

        #region 缩略图路径属性        

        /// <summary>
        /// 图片源
        /// </summary>
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValueV2(ImageSourceProperty); }
            set { SetValueV2(ImageSourceProperty, value); }
        }

        /// <summary>
        /// 图片源变化回调函数
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ImageViewer target))
                return;
            // Any change of source, including a change to null, resets zoom and rotation for the
            // next image.
            target.Clear();
        }

        #endregion

        #region 圆角

        /// <summary>
        /// 圆角
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValueV2(CornerRadiusProperty); }
            set { SetValueV2(CornerRadiusProperty, value); }
        }

        #endregion

        #region 缩放比例

        /// <summary>
        /// 缩放倍数
        /// </summary>
        public double ZoomMultiple
        {
            get { return (double)GetValueV2(ZoomMultipleProperty); }
            set { SetValueV2(ZoomMultipleProperty, value); }
        }

        #endregion

        #region 按钮点击事件

        /// <summary>
        /// 点击上一个触发上一个事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Prev_Click(object sender, ExecutedRoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(PrevEvent, this));
        }

        /// <summary>
        /// 点击下一个触发下一个事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Next_Click(object sender, ExecutedRoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(NextEvent, this));
        }

        /// <summary>
        /// 缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reduce_Click(object sender, ExecutedRoutedEventArgs e)
        {
            // Reducing stops before the factor would reach zero or below.
            if (_currentMultiple - ZoomMultiple <= 0)
                return;
            // ZoomMultiple is read again on every step, so with a step of 0.25 the factor goes
            // from 1 to 0.75, 0.5 and 0.25, and the next reduce is refused because 0.25 − 0.25 is
            // 0.
            _currentMultiple -= ZoomMultiple;
            Zoom(_currentMultiple);
        }

        /// <summary>
        /// 放大
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Enlarge_Click(object sender, ExecutedRoutedEventArgs e)
        {
            // There is no upper limit here; four enlarge steps of 0.25 take the factor from 1 to
            // 2.
            _currentMultiple += ZoomMultiple;
            Zoom(_currentMultiple);
        }

        /// <summary>
        /// 向左旋转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RotateLeft_Click(object sender, ExecutedRoutedEventArgs e)
        {
            Revolve(-90);
        }

        /// <summary>
        /// 向右旋转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RotateRight_Click(object sender, ExecutedRoutedEventArgs e)
        {
            Revolve(90);
        }

        /// <summary>
        /// 图片旋转
        /// </summary>
        /// <param name="angle"></param>
        private void Revolve(int angle)
        {
            if (_image == null)
                return;
            // The angle is added up first and the animation is given the total, so every turn
            // animates to an absolute angle.
            _angle += angle;
            // The "RenderTransform.Angle" path resolves only when the image's transform is a
            // RotateTransform, so that case is animated directly.
            if (_image.RenderTransform is RotateTransform)
            {
                var doubleAnimation = AnimationUtil.CreateAnimation(_angle, 200);
                var storyboard = new Storyboard();

                Storyboard.SetTarget(doubleAnimation, _image);
                Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("RenderTransform.Angle"));

                storyboard.Children.Add(doubleAnimation);
                storyboard.Begin();
                return;
            }

            // Any other transform on the image is replaced here, and the new RotateTransform
            // starts at angle 0.
            _image.RenderTransform = new RotateTransform();
            var doubleAnimation1 = AnimationUtil.CreateAnimation(_angle, 200);
            var storyboard1 = new Storyboard();

            Storyboard.SetTarget(doubleAnimation1, _image);
            Storyboard.SetTargetProperty(doubleAnimation1, new PropertyPath("RenderTransform.Angle"));

            storyboard1.Children.Add(doubleAnimation1);
            storyboard1.Begin();
        }

        /// <summary>
        /// 图片缩放动画
        /// </summary>
        private void Zoom(double multiple)
        {
            if (_image == null)
                return;
            // If no SizeChanged has set the baseline since the last reset, the size the image is
            // shown at now becomes the baseline.
            if (!_isInitSize)
            {
                _isInitSize = true;
                _size = new Size(_image.ActualWidth, _image.ActualHeight);
            }
            // Width and Height, which Clear leaves as NaN (auto), are pinned to the size now on
            // screen before the animations start.
            _image.Width = _image.ActualWidth;
            _image.Height = _image.ActualHeight;
            // For example, a 400×300 baseline with a factor of 1.25 animates to 500×375.
            var animationWidth = AnimationUtil.CreateAnimation(_size.Width * multiple, 200);
            var animationHeight = AnimationUtil.CreateAnimation(_size.Height * multiple, 200);
            _image.BeginAnimation(FrameworkElement.WidthProperty, animationWidth);
            _image.BeginAnimation(FrameworkElement.HeightProperty, animationHeight);
        }

        /// <summary>
        /// 切换图片时清除状态
        /// </summary>
        private void Clear()
        {
            // The fields are reset before the null check, so state is cleared even when no
            // template part has been found.
            _size = new Size();
            _isInitSize = false;
            _currentMultiple = 1;
            _angle = 0;
            if (_image == null)
                return;
            // Passing null removes the running size animations; while they run, their animated
            // values would hide the NaN values set below.
            _image.BeginAnimation(FrameworkElement.WidthProperty, null);
            _image.BeginAnimation(FrameworkElement.HeightProperty, null);
            // NaN brings back auto sizing, so the next image is shown at its natural size and its
            // first SizeChanged becomes the new baseline.
            _image.Width = double.NaN;
            _image.Height = double.NaN;
            // Replacing the RotateTransform drops the accumulated angle; a transform of any other
            // type is left in place.
            if (_image.RenderTransform is RotateTransform)
                _image.RenderTransform = new RotateTransform();
        }

        #endregion
    }
}
