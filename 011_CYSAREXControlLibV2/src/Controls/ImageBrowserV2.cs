/*
 * Shows an image viewer as an adorner that covers a host element, or a window's content, and
 * follows its size. The user can step through a list of image paths, save the current image, or
 * close the viewer. Both Show overloads, one taking a list with an index and one taking a
 * dictionary with a key, chain to the private constructor that binds the Prev, Next, Save and
 * Close commands and adds the adorner. Image holds the current path, Images the ordered list and
 * _index the position; the command handlers and UpdateBtnStatus keep the three in step. Close
 * removes the adorner, unhooks the size handler and raises the bubbling Closed event.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CYSAREX.ControlLibV2.Adorners;
using CYSAREX.ControlLibV2.Commands;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Controls
{
    [TemplatePart(Name = PART_Image, Type = typeof(Image))]
    [TemplatePart(Name = PART_Prev, Type = typeof(Button))]
    [TemplatePart(Name = PART_Next, Type = typeof(Button))]
    [TemplatePart(Name = PART_Save, Type = typeof(Button))]
    [TemplatePart(Name = PART_Close, Type = typeof(Button))]
    public class ImageBrowserV2 : Control
    {
        #region 公共属性
        /// <summary>
        /// The path of the image on screen; the constructors, navigation and UpdateImage set it,
        /// and Save copies from it.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = Register<string>(nameof(Image), null);

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }
        #endregion
        #region 成员变量
        /// <summary>
        /// These are the names the template must use for its parts; a part that is missing is null
        /// after OnApplyTemplate.
        /// </summary>
        private const string PART_Image = "PART_Image";
        private const string PART_Prev = "PART_Prev";
        private const string PART_Next = "PART_Next";
        private const string PART_Save = "PART_Save";
        private const string PART_Close = "PART_Close";
        // 图片
        private Image _imageMain;
        // 前一张按钮
        private Button _btnPrev;
        // 后一张按钮
        private Button _btnNext;
        // 另存为按钮
        private Button _btnSave;
        // 关闭预览按钮
        private Button _btnClose;
        // 图片预览的装饰层
        private AdornerLayer _layer;
        // 装饰层
        private ContentAdorner _adorner;
        private string _id;
        // 图片字典
        private Dictionary<string, string> _images;
        // 当前的键
        private string _currentKey;
        // 使用的属性
        private bool _isKey;
        // 当前的图片
        private int _index;
        /// <summary>
        /// The ordered paths that navigation indexes into; for a dictionary this is a copy of its
        /// values, rebuilt when a key's image changes.
        /// </summary>
        public List<string> Images;
        #endregion
        #region 构造函数
        private ImageBrowserV2(FrameworkElement element)
        {
            CommandBindings.Add(new CommandBinding(ControlCommand.Prev, ButtonPrev_OnClick));
            CommandBindings.Add(new CommandBinding(ControlCommand.Next, ButtonNext_OnClick));
            CommandBindings.Add(new CommandBinding(ControlCommand.Save, ButtonSave_OnClick));
            CommandBindings.Add(new CommandBinding(ControlCommand.Close, ButtonClose_OnClick));
            // AdornerLayer.GetAdornerLayer searches upward from the element it is given, so for a
            // Window its Content is used to find the layer inside the window; that Content must be
            // a FrameworkElement for the cast to succeed.
            if (element is Window window)
            {
                var c = (FrameworkElement)window.Content;
                _layer = AdornerLayer.GetAdornerLayer(c);
                _id = Guid.NewGuid().ToString();
                c.SizeChanged += Child_SizeChanged;
                // The adorner starts at the host's current actual size; Child_SizeChanged keeps it
                // in step after that.
                _adorner = new ContentAdorner(c, _id, this, new Size(c.ActualWidth, c.ActualHeight), Position.LeftTop, default(Thickness));
                _layer.Add(_adorner);
            }
            else
            {
                element.SizeChanged += Child_SizeChanged;
                _layer = AdornerLayer.GetAdornerLayer(element);
                _id = Guid.NewGuid().ToString();
                _adorner = new ContentAdorner(element, _id, this, new Size(element.ActualWidth, element.ActualHeight), Position.LeftTop, default(Thickness));
                _layer.Add(_adorner);
            }
        }

        private void Child_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Resizes both the adorner rectangle and this control, so the viewer keeps covering
            // the host from its top-left corner.
            _adorner.SetRect(new Rect(e.NewSize));
            Width = e.NewSize.Width;
            Height = e.NewSize.Height;
        }

        private ImageBrowserV2(FrameworkElement element, List<string> images, int index) : this(element)
        {
            Images = images;
            // Index -1, the Show default, selects the first image. Any other index must lie within
            // the list; for example index 2 of a 3-item list shows the last image, and Next starts
            // disabled.
            if (index > -1)
            {
                _index = index;
                Image = images[_index];
            }
            else
            {
                // FirstOrDefault gives null for an empty list, so Image is null and _index is 0.
                Image = images?.FirstOrDefault();
                _index = 0;
            }
        }

        private ImageBrowserV2(FrameworkElement element, Dictionary<string, string> images, string key) : this(element)
        {
            _isKey = true;
            _images = images;
            // Images, key lookup and _index all follow the same dictionary enumeration order.
            Images = images.Values.ToList();
            if (string.IsNullOrEmpty(key))
            {
                // On an empty dictionary the default pair has a null Value, so Image is null.
                Image = images?.FirstOrDefault().Value;

                _index = 0;
            }
            else
            {
                Image = images[key];
                // The position of the key in enumeration order; for keys a, b and c with key b,
                // _index is 1.
                _index = images.Select(x => x.Key).ToList().IndexOf(key);
            }
        }

        public static ImageBrowserV2 Show(FrameworkElement element, List<string> images, int index = -1)
        {
            return new ImageBrowserV2(element, images, index);
        }

        public static ImageBrowserV2 Show(FrameworkElement element, Dictionary<string, string> images, string key = null)
        {
            return new ImageBrowserV2(element, images, key);
        }
        #endregion
        #region 事件处理函数
        private void ButtonPrev_OnClick(object sender, ExecutedRoutedEventArgs e)
        {
            // Steps back one image and refreshes the buttons; going from index 1 to 0 disables
            // Prev.
            _index--;
            Image = Images[_index];
            UpdateBtnStatus();
        }

        private void ButtonNext_OnClick(object sender, ExecutedRoutedEventArgs e)
        {
            // Steps forward one image; with 3 images, going from index 1 to 2 disables Next.
            _index++;
            Image = Images[_index];
            UpdateBtnStatus();
        }

        private void ButtonSave_OnClick(object sender, ExecutedRoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Image))
            {
                return;
            }
            // The filter offers only the current file's extension, so a .png path filters to
            // *.png, and the suggested name is a timestamp.
            string ext = System.IO.Path.GetExtension(Image);
            SaveFileDialog sfd = new SaveFileDialog { Filter = @"图片|*" + ext };
            sfd.FileName = $"{DateTime.Now:yyyy-M-d-h-m-s.fff}";
            if (sfd.ShowDialog() == true)
            {
                try
                {
                    // Only a path that exists on disk is copied, overwriting the chosen file; any
                    // copy error is swallowed, so the dialog gives no feedback.
                    if (File.Exists(Image))
                    {
                        File.Copy(Image, sfd.FileName, true);
                    }
                }
                catch
                {
                    // 忽略
                }
            }
        }

        private void ButtonClose_OnClick(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }
        #endregion
        #region 公共方法
        public void Close()
        {
            // The adorned element is the same element that had the size handler attached (a
            // window's Content in the Window case), so the unhook matches the hook.
            _layer.Remove(_adorner);
            if (_adorner.AdornedElement is FrameworkElement host)
            {
                host.SizeChanged -= Child_SizeChanged;
            }
            RaiseEvent(new RoutedEventArgs(ClosedEvent, this));
        }

        /// <summary>
        /// Out-of-range indexes are ignored. Image also changes only if the current path sits at
        /// this index, found with IndexOf, so with duplicates only the first match counts. For
        /// example, Images [a, b] showing b with UpdateImage(1, c) shows c.
        /// </summary>
        public void UpdateImage(int index, string image)
        {
            if (index < 0 || index >= Images.Count)
            {
                return;
            }
            if (index == Images.IndexOf(Image))
            {
                Image = image;
            }
            Images[index] = image;
        }

        /// <summary>
        /// Unknown or empty keys are ignored. The method writes the dictionary, rebuilds Images
        /// from its values, and changes Image only when the key's position equals _index. It needs
        /// a browser created from a dictionary, because _images is set only there.
        /// </summary>
        public void UpdateImage(string key, string image)
        {
            if (string.IsNullOrEmpty(key) || !_images.ContainsKey(key))
            {
                return;
            }
            _images[key] = image;
            Images = _images.Values.ToList();
            if (_images.Keys.ToList().IndexOf(key) == _index)
            {
                Image = image;
            }
        }
        #endregion
        #region 内部事件
        /// <summary>
        /// Bubbles, so ancestors of the browser can listen for Closed.
        /// </summary>
        public static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ImageBrowserV2));

        public event RoutedEventHandler Closed
        {
            add => AddHandler(ClosedEvent, value);
            remove => RemoveHandler(ClosedEvent, value);
        }
        #endregion

        /// <summary>
        /// Picks the PropertyMetadata overload from the callbacks given; a coerce callback passed
        /// without a change callback is not used.
        /// </summary>
        private static DependencyProperty Register<T>(string key, T defaultValue, PropertyChangedCallback propertyChangedCallback = null, CoerceValueCallback coerceValueCallback = null)
        {
            if (propertyChangedCallback == null)
            {
                return DependencyProperty.Register(key, typeof(T), typeof(ImageBrowserV2), new PropertyMetadata(defaultValue));
            }
            else
            {
                if (coerceValueCallback == null)
                {
                    return DependencyProperty.Register(key, typeof(T), typeof(ImageBrowserV2), new PropertyMetadata(defaultValue, propertyChangedCallback));
                }
                else
                {
                    return DependencyProperty.Register(key, typeof(T), typeof(ImageBrowserV2), new PropertyMetadata(defaultValue, propertyChangedCallback, coerceValueCallback));
                }
            }
        }

        /// <summary>
        /// Parts are looked up with as, so a template that lacks a part leaves its field null; the
        /// buttons are then set for the starting index.
        /// </summary>
        public override void OnApplyTemplate()
        {
            _imageMain = GetTemplateChild(PART_Image) as Image;
            _btnPrev = GetTemplateChild(PART_Prev) as Button;
            _btnNext = GetTemplateChild(PART_Next) as Button;
            _btnSave = GetTemplateChild(PART_Save) as Button;
            _btnClose = GetTemplateChild(PART_Close) as Button;
            UpdateBtnStatus();
        }

        /// <summary>
        /// Both buttons are enabled first, then Prev is disabled at index 0 and Next at or past the
        /// last index; for example, with Count 3, index 0 disables Prev, index 2 disables Next, and
        /// a one-image list disables both.
        /// </summary>
        private void UpdateBtnStatus()
        {
            _btnPrev.IsEnabled = true;
            _btnNext.IsEnabled = true;
            if (Equals(0, _index))
            {
                _btnPrev.IsEnabled = false;
            }
            if (_index >= Images.Count - 1)
            {
                _btnNext.IsEnabled = false;
            }
        }
    }
}
