namespace CYSAREX.Downloader
{
    /// <summary>
    /// Represents the method that handles a download progress changed event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="DownloadProgressChangedEventArgs"/> that contains the event data.</param>
    public delegate void DownloadProgressChangedEventHandler(object sender, DownloadProgressChangedEventArgs e);
}
