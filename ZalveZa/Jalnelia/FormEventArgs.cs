// The docking library's event arguments about one dockable form (its container's FormClosed/close-request/
// state events handled in 061, 064, 066, 068; the hover arguments of 072 derive from it): the form, and Cancel
// for a handler to stop the close. Written from its callers.
using System;
using System.Windows.Forms;

namespace ZalveZa.Jalnelia.Public.Docking.IEventArgs
{
    public class FormEventArgs : EventArgs
    {
        public Form Form { get; set; }
        public bool Cancel { get; set; }
    }
}
