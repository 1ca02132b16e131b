/*
 * Holds event data for file delete and download actions on list view rows, each carrying the
 * affected ListViewItem. Only FileDeletingEventArgs adds a writable Cancel flag, which a handler
 * can set to ask that the delete be stopped.
 */
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class FileDeletingEventArgs
    {
        private bool mcancel;
        public bool Cancel
        {
            get
            {
                return this.mcancel;
            }
            set
            {
                this.mcancel = value;
            }           
        }

        private ListViewItem mitem;
        /// <summary>
        /// Read-only and set once in the constructor, which does no null check, so Item can be
        /// null.
        /// </summary>
        public ListViewItem Item
        {
            get 
            {
                return this.mitem;
            }
        }

        public FileDeletingEventArgs(ListViewItem item)
        {
            this.mitem = item;
            // Explicitly starts the flag at false, though a bool field already defaults to false.
            this.Cancel = false;
        }
    }

    public class FileDownloadEventArgs
    {
        private ListViewItem mitem;
        public ListViewItem Item
        {
            get 
            {
                return this.mitem;
            }
        }

        public FileDownloadEventArgs(ListViewItem item)
        {
            this.mitem = item;
        }
    }

    public class FileDeletedEventArgs
    {
        private ListViewItem mitem;
        public ListViewItem Item
        {
            get
            {
                return this.mitem;
            }
        }
        /// <summary>
        /// Same shape as the download payload, with no Cancel flag, so handlers can only read which
        /// item was deleted.
        /// </summary>
        public FileDeletedEventArgs(ListViewItem item)
        {
            this.mitem = item;
        }
    }
}
