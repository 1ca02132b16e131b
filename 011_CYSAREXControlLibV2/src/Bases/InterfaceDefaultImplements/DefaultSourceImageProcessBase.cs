/*
 * Loads an image from a URI string into a BitmapImage, optionally decoded at a given pixel size,
 * and reports the outcome through three events. A source that is not downloading raises Completed
 * at once with a frozen bitmap. A download raises ImageStateChanged(Loading), then Progress as
 * data arrives, and finally Completed or ImageStateChanged(Fail). An exception during setup, such
 * as an invalid URI string, is reported as Fail instead of being thrown.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Interfaces;

namespace CYSAREX.ControlLibV2.Bases.InterfaceDefaultImplements
{
    public class DefaultSourceImageProcessBase : ISourceImageProcess
    {
        public event EventHandler<ImageState> ImageStateChanged;

        public event EventHandler<double> Progress;

        public event EventHandler<ImageSource> Completed;

        public void ProcessImage(string sourceImage, int width = 0, int height = 0)
        {
            try
            {
                var bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(sourceImage);
                // A zero, which is the default, keeps the image's own size in that dimension;
                // setting only one of the two keeps the aspect ratio.
                bmp.DecodePixelHeight = height;
                bmp.DecodePixelWidth = width;
                bmp.EndInit();
                // A source that is not downloading (a local file or resource) completes at once and
                // is frozen so it can be used from other threads. A download reports through the
                // bitmap's events.
                if (!bmp.IsDownloading)
                {
                    bmp.Freeze();
                    Completed?.Invoke(this, bmp);
                }
                else
                {
                    // Loading is raised before the bitmap's events are hooked.
                    ImageStateChanged?.Invoke(this, ImageState.Loading);
                    bmp.DecodeFailed += Bmp_DecodeFailed;
                    bmp.DownloadProgress += Bmp_DownloadProgress;
                    bmp.DownloadCompleted += Bmp_DownloadCompleted;
                    bmp.DownloadFailed += Bmp_DownloadFailed;
                }
            }
            catch (Exception)
            {
                ImageStateChanged?.Invoke(this, ImageState.Fail);
            }
        }

        private void Bmp_DownloadProgress(object sender, System.Windows.Media.Imaging.DownloadProgressEventArgs e)
        {
            // e.Progress is a whole percentage from 0 to 100.
            Progress?.Invoke(this, e.Progress);
        }

        private void Bmp_DecodeFailed(object sender, System.Windows.Media.ExceptionEventArgs e)
        {
            ImageStateChanged?.Invoke(this, ImageState.Fail);
        }

        private void Bmp_DownloadFailed(object sender, System.Windows.Media.ExceptionEventArgs e)
        {
            ImageStateChanged?.Invoke(this, ImageState.Fail);
        }

        private void Bmp_DownloadCompleted(object sender, EventArgs e)
        {
            if (sender is BitmapImage bmp)
            {
                // Unlike the immediate path, this bitmap is passed on without being frozen.
                Completed?.Invoke(this, bmp);
            }
            else
            {
                ImageStateChanged?.Invoke(this, ImageState.Fail);
            }
        }
    }
}
