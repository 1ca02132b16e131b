/*
 * Extends the WPF Image so that the string in SourceImage is decoded into a BitmapImage when the
 * control is loaded, or when the path changes while it is loaded. LoadingImage is shown while a
 * download runs and ErrorImage is shown on failure. The Loaded handler and the SourceImage
 * callback both go through the parameterless OnLoaded, which picks the decode size; the virtual
 * OnLoaded(string,int,int) then builds the bitmap. _currentBitmap holds the latest bitmap, so
 * events from a replaced download are ignored. State and Progress are read-only and are set
 * through their keys by ImageStateChanged, ProgressChanged and Completed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CYSAREX.ControlLibV2.Bases.InterfaceDefaultImplements;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Interfaces;

namespace CYSAREX.ControlLibV2.Controls
{
    public class Image : System.Windows.Controls.Image
    {
        #region   属性

        /// <summary>
        /// A change reloads the bitmap only when the control is already loaded; before that, the
        /// Loaded handler picks up whatever value is set.
        /// </summary>
        public static readonly DependencyProperty SourceImageProperty = DependencyProperty.Register(nameof(SourceImage), typeof(string), typeof(Image),
            new PropertyMetadata(null, OnSourceImageChanged));

        public static readonly DependencyProperty LoadingImageProperty = DependencyProperty.Register(nameof(LoadingImage), typeof(ImageSource), typeof(Image), new PropertyMetadata(null));

        public static readonly DependencyProperty ErrorImageProperty = DependencyProperty.Register(nameof(ErrorImage), typeof(ImageSource), typeof(Image), new PropertyMetadata(null));

        /// <summary>
        /// The first change installs a VisualBrush opacity mask over a rounded white Border; later
        /// changes only update that Border's radius.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(nameof(CornerRadius), typeof(CornerRadius), typeof(Image),new PropertyMetadata(default(CornerRadius), OnCornerRadiusChanged));
        /// <summary>
        /// Only this class can set State, through the key; bindings can read it, and it starts as
        /// NotLoaded.
        /// </summary>
        public static readonly DependencyPropertyKey StatePropertyKey = DependencyProperty.RegisterReadOnly(nameof(State), typeof(ImageState), typeof(Image),
            new PropertyMetadata(ImageState.NotLoaded));
        public static DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;
        /// <summary>
        /// Holds the DownloadProgress percentage from 0 to 100; Completed sets it to 100 even for
        /// local files, which raise no progress events.
        /// </summary>
        public static readonly DependencyPropertyKey ProgressPropertyKey = DependencyProperty.RegisterReadOnly(nameof(Progress), typeof(double), typeof(Image),
            new PropertyMetadata(0d));
        public static DependencyProperty ProgressProperty = ProgressPropertyKey.DependencyProperty;

        /// <summary>
        /// Scales Width and Height into the decode pixel size; for example Width 120, Height 80 and
        /// multiplier 2 decode at 240 by 160.
        /// </summary>
        public static readonly DependencyProperty BitmapMultiplierProperty = DependencyProperty.Register(nameof(BitmapMultiplier), typeof(int), typeof(Image), new PropertyMetadata(1));

        /// <summary>
        /// The default instance sits in the metadata, so every Image that does not assign its own
        /// shares that one object.
        /// </summary>
        public static readonly DependencyProperty SourceImageProcessProperty = DependencyProperty.Register(nameof(SourceImageProcess), typeof(ISourceImageProcess), typeof(Image),
            new PropertyMetadata(new DefaultSourceImageProcessBase()));

        #endregion
        #region 公共属性
        public string SourceImage
        {
            get => (string)GetValue(SourceImageProperty);
            set => SetValue(SourceImageProperty, value);
        }

        public ImageSource LoadingImage
        {
            get => (ImageSource)GetValue(LoadingImageProperty);
            set => SetValue(LoadingImageProperty, value);
        }

        public ImageSource ErrorImage
        {
            get => (ImageSource)GetValue(ErrorImageProperty);
            set => SetValue(ErrorImageProperty, value);
        }

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public ImageState State => (ImageState)GetValue(StateProperty);

        public double Progress => (double)GetValue(ProgressProperty);

        public int BitmapMultiplier
        {
            get => (int)GetValue(BitmapMultiplierProperty);
            set => SetValue(BitmapMultiplierProperty, value);
        }

        public ISourceImageProcess SourceImageProcess
        {
            get => (ISourceImageProcess)GetValue(SourceImageProcessProperty);
            set => SetValue(SourceImageProcessProperty, value);
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// Mirrors the Loaded and Unloaded events for subclasses; the SourceImage callback checks
        /// the framework's IsLoaded instead.
        /// </summary>
        protected bool _isLoaded;
        /// <summary>
        /// The bitmap of the latest load request; each download handler compares its sender with
        /// this, so a late event from a replaced bitmap cannot overwrite the newer Source or State.
        /// </summary>
        private BitmapImage _currentBitmap;
        public Image()
        {
            Loaded += Image_Loaded;
            Unloaded += Image_Unloaded;
        }

        private static void OnSourceImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Image img)
            {
                // Before Loaded nothing is decoded, so a value set in XAML is loaded once, by
                // Image_Loaded.
                if (!img.IsLoaded)
                {
                    return;
                }
                img.OnLoaded();
            }
        }

        private void Image_Unloaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = false;
            OnUnLoaded();
        }

        private void Image_Loaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;
            OnLoaded();
        }

        private static void OnCornerRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Image img)
            {
                // The mask is created only once. If a user-set OpacityMask is not a VisualBrush
                // over a Border, it is left as it is and the radius has no effect.
                if (img.OpacityMask == null)
                {
                    Border border = new Border { Background = Brushes.White };
                    VisualBrush brush = new VisualBrush { Visual = border };
                    img.OpacityMask = brush;
                    // Keeps the Border the same size as the control, so the radius is applied in
                    // the control's own units rather than being scaled by the brush.
                    img.SizeChanged += (a, c) =>
                    {
                        border.Width = img.ActualWidth;
                        border.Height = img.ActualHeight;
                    };
                }

                if (img.OpacityMask is VisualBrush visualBrush && visualBrush.Visual is Border border1)
                {
                    border1.CornerRadius = (CornerRadius)e.NewValue;
                }
            }
        }

        private void OnLoaded()
        {
            // Width and Height are NaN when unset, and NaN > 0 is false, so an auto-sized control
            // decodes at the image's natural size.
            if (Width > 0 && Height > 0)
            {
                // Convert.ToInt32 rounds half to even; for example Width 50.25 with multiplier 2
                // gives 100.5, which decodes 100 pixels wide.
                OnLoaded(SourceImage, Convert.ToInt32(Width * BitmapMultiplier), Convert.ToInt32(Height * BitmapMultiplier));
                return;
            }
            OnLoaded(SourceImage);
        }

        private void Bmp_DownloadProgress(object sender, DownloadProgressEventArgs e)
        {
            // Ignores events from any bitmap that a newer load has replaced.
            if (sender != _currentBitmap) return;
            ProgressChanged(e.Progress);
        }

        private void Bmp_DecodeFailed(object sender, ExceptionEventArgs e)
        {
            if (sender != _currentBitmap) return;
            // The state change runs synchronously through the application dispatcher, which swaps
            // in ErrorImage.
            Application.Current.Dispatcher.Invoke(() =>
            {
                ImageStateChanged(ImageState.Fail);
            });
        }

        private void Bmp_DownloadFailed(object sender, ExceptionEventArgs e)
        {
            if (sender != _currentBitmap) return;
            Application.Current.Dispatcher.Invoke(() =>
            {
                ImageStateChanged(ImageState.Fail);
            });
        }

        private void Bmp_DownloadCompleted(object sender, EventArgs e)
        {
            if (sender != _currentBitmap) return;
            if (sender is BitmapImage bmp)
            {
                Dispatcher.Invoke(() =>
                {
                    Completed(bmp);
                });
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ImageStateChanged(ImageState.Fail);
                });
            }
        }

        /// <summary>
        /// Virtual so that subclasses can react to progress; the base class only stores the value
        /// through the read-only key.
        /// </summary>
        protected virtual void ProgressChanged(double e)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                SetValue(ProgressPropertyKey, e);
            });
        }

        /// <summary>
        /// Only Loading and Fail swap Source for a placeholder; for other states only State
        /// changes. A null LoadingImage or ErrorImage clears the displayed image.
        /// </summary>
        protected virtual void ImageStateChanged(ImageState e)
        {
            switch (e)
            {
                case ImageState.Loading:
                    Source = LoadingImage;
                    break;
                case ImageState.Fail:
                    Source = ErrorImage;
                    break;
            }
            SetValue(StatePropertyKey, e);
        }
        /// <summary>
        /// Source and Progress are set before State, so a handler that reacts to Success already
        /// sees the final image and 100.
        /// </summary>
        protected virtual void Completed(ImageSource e)
        {
            Source = e;
            SetValue(ProgressPropertyKey, 100d);
            SetValue(StatePropertyKey, ImageState.Success);
        }

        /// <summary>
        /// A path that exists on disk, or any source that is not downloading, is decoded and
        /// completed at once; a download is finished by the download events. A null or relative path makes the Uri
        /// constructor throw and ends in Fail.
        /// </summary>
        protected virtual void OnLoaded(string sourceImage, int width = 0, int height = 0)
        {
            // Any exception raised while building the bitmap, including one from the Uri
            // constructor or from EndInit, is caught below and ends in Fail.
            try
            {
                BitmapImage bmp = new BitmapImage();
                // Recorded before BeginInit, so events from any earlier bitmap are ignored from
                // this point on, even if this load throws.
                _currentBitmap = bmp;
                bmp.BeginInit();
                bmp.UriSource = new Uri(sourceImage);
                // A zero for either dimension keeps the natural size on that axis; the decode
                // sizes take effect only because they are set between BeginInit and EndInit.
                bmp.DecodePixelHeight = height;
                bmp.DecodePixelWidth = width;
                bmp.EndInit();
                //判断是否为本地图片
                if (System.IO.File.Exists(sourceImage) || !bmp.IsDownloading)
                {
                    // Freezing happens only in this branch, where no download is pending; a frozen
                    // bitmap cannot be modified and can be used from other threads.
                    bmp.Freeze();
                    Dispatcher.Invoke(() =>
                    {
                        Completed(bmp);
                    });
                }
                else
                {
                    // The loading placeholder is shown first; the handlers attached next finish
                    // the load as Completed or Fail.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        ImageStateChanged(ImageState.Loading);
                    });

                    // The handlers stay attached after a newer load replaces this bitmap; the
                    // sender check in each handler is what discards its events.
                    bmp.DecodeFailed += Bmp_DecodeFailed;
                    bmp.DownloadProgress += Bmp_DownloadProgress;
                    bmp.DownloadCompleted += Bmp_DownloadCompleted;
                    bmp.DownloadFailed += Bmp_DownloadFailed;
                }
            }
            catch (Exception )
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ImageStateChanged(ImageState.Fail);
                });
            }
        }

        /// <summary>
        /// Runs after Unloaded and does nothing here; the current bitmap and any pending download
        /// are left as they are.
        /// </summary>
        protected virtual void OnUnLoaded()
        {

        }
        #endregion
    }
}
