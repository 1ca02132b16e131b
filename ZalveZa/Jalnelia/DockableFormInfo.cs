// What the docking library keeps of one dockable form (AddDockableForm's answer in 061, the slot lists of 072):
// the form, where and how it docks, and its selected/auto-hide state. Written from its callers.
using System.Windows.Forms;
using ZalveZa.Jalnelia.Public.Docking.Enums;

namespace ZalveZa.Jalnelia.Public.Docking.Helpers
{
    public class DockableFormInfo
    {
        public Form DockableForm { get; set; }
        public DockStyle Dock { get; set; }
        public zDockMode DockMode { get; set; }
        public bool IsSelected { get; set; }
    }
}
