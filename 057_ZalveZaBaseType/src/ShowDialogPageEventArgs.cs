/*
 * Declares the handler delegate and argument object for asking that an IPageApp be shown as a
 * dialog. The page is fixed at construction; a receiver reports back through Handled and
 * DialogResult.
 */
using ZalveZa.IUI;
using System.Windows.Forms;

namespace ZalveZa.BaseType
{
    public delegate void ShowDialogPageEventHandle(object sender, ShowDialogPageEventArgs e);

    /// <summary>
    /// 此为告诉FormManager，当前有IPageApp要显示，它会触发ShowDialogPage
    /// </summary>
    public class ShowDialogPageEventArgs
    { 
        private bool _handled = false;

        private IPageApp _ipage;
        /// <summary>
        /// Abort is the default, so a caller sees Abort unless something assigns DialogResult.
        /// </summary>
        private DialogResult _dialogResult = DialogResult.Abort;

        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }

        public IPageApp IPage
        {
            get { return _ipage; }
        }

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        public ShowDialogPageEventArgs(IPageApp ipage)
        {
            _ipage = ipage;
        }
    }
}
