/*
 * Event data carrying a path fixed at construction and a writable Cancel flag that handlers may
 * set.
 */
namespace ZalveZa.UIControl
{
    public class FileAddingEventArgs
    {
        private bool fCancel;
        private string fPath;

        public bool Cancel
        {
            get
            {
                return this.fCancel;
            }
            set
            {
                this.fCancel = value;
            }
        }
        public string Path
        {
            get
            {
                return this.fPath;
            }
        }

        public FileAddingEventArgs(string path)
        {
            // Cancel starts false and stays false unless some code sets it.
            this.fCancel = false;
            this.fPath = path;
        }
    }
}
