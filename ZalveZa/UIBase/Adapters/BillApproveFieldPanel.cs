// The constructor UIBill reaches through Activator.CreateInstance(AdapterFieldType, pnlFields).
using System.Windows.Forms;

namespace ZalveZa.UIBase.Adapters
{
    internal partial class BillApproveFieldPanel
    {
        public BillApproveFieldPanel(Panel panel)
            : base(panel)
        {
        }
    }
}
