// The window hook behind 073's PopupWindow: attached to the owner form's handle, it shows a popup form at a
// screen point and closes it when a mouse button goes down outside it (through PopupFilters.PopupCancelFilter,
// whose handlers may cancel). Written from its callers.
using System.Drawing;
using System.Windows.Forms;
using PopupCallbacks;
using PopupFilters;

namespace f
{
    internal class PopupHost : NativeWindow
    {
        private readonly PopupCancelFilter filter;
        private Form popup;

        public PopupHost()
        {
            filter = new PopupCancelFilter(this);
        }

        public event PopupCancelEventHandler PopupCancel
        {
            add { filter.AddCancelPopupHandler(value); }
            remove { filter.RemoveCancelPopupHandler(value); }
        }

        public void Show(Form owner, Form popupForm, Point location)
        {
            popup = popupForm;
            popup.Location = location;
            filter.SetPopupForm(popup);
            Application.AddMessageFilter(filter);
            if (!popup.Visible)
                popup.Show(owner);
            popup.Activate();
        }

        /// <summary>Closes the popup (an outside click that no handler cancelled).</summary>
        public void aeo()
        {
            Application.RemoveMessageFilter(filter);
            if (popup != null && !popup.IsDisposed)
                popup.Hide();
            popup = null;
        }
    }
}
