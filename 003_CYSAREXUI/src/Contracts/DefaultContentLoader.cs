/*
 * Loads XAML content for a URI through Application.LoadComponent, either queued onto the UI thread
 * as a task or run inline. Both entry points refuse calls from any thread but the application
 * dispatcher's, and both go through the overridable LoadContent, which returns null in design
 * mode.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.UI.Contracts
{
    /// <summary>
    /// 默认内容加载器
    /// </summary>
    public class DefaultContentLoader : IContentLoader
    {
        /// <summary>
        /// 加载内容
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">The ui thread is required.</exception>
        public Task<object> LoadContentAsync(Uri uri, CancellationToken cancellationToken)
        {
            // The scheduler captured below targets the UI thread only when this method is called
            // on that thread.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                throw new InvalidOperationException("The ui thread is required.");
            }

            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            // The token stops the load only if it is cancelled before the queued task starts;
            // LoadContent itself never checks it.
            return Task.Factory.StartNew(() => LoadContent(uri), cancellationToken, TaskCreationOptions.None, scheduler);
        }

        /// <summary>
        /// 加载内容同步
        /// </summary>
        /// <param name="uri"></param>
        public object LoadContentSync(Uri uri)
        {
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                throw new InvalidOperationException("The UI Thread is Required.");
            }

            return LoadContent(uri);
        }

        /// <summary>
        /// 加载内容
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        protected virtual object LoadContent(Uri uri)
        {
            try
            {
                // In the designer nothing is loaded and the result is null.
                if (ModernUIHelper.IsInDesignMode)
                {
                    return null;
                }

                return Application.LoadComponent(uri);
            }
            catch (Exception)
            {
                // Rethrown unchanged, so a load error reaches the sync caller or faults the
                // returned task.
                throw;
            }
        }
    }
}
