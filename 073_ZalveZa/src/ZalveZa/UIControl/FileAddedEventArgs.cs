/*
 * Read-only event data pairing a ListViewItem with a path string; both values are fixed by the
 * constructor and only exposed through getters.
 */
namespace ZalveZa.UIControl
{
    public class FileAddedEventArgs
    {
        private string fPath;
        private System.Windows.Forms.ListViewItem fItem;

        public string Path
        {
            get
            {
                return this.fPath;
            }
        }
        public System.Windows.Forms.ListViewItem Item
        {
            get
            {
                return this.fItem;
            }
        }

        /// <summary>
        /// Argument order is item first, then path.
        /// </summary>
        public FileAddedEventArgs(System.Windows.Forms.ListViewItem item, string path)
        {
            this.fItem = item;
            this.fPath = path;
        }
    }
}
