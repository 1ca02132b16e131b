// Toolbar buttons of PT (065) button adapters lost with their designer pieces, typed as their OnButtonCreated
// looks them up.
namespace ZalveZa.PT.Adapter
{
    partial class PTProductionTaskProcessProject_Button
    {
        internal FastReport.DevComponents.DotNetBar.ButtonItem btnLinkageMakeKnown;
    }

    partial class PTInvoiceMeterialList_Button
    {
        private ZalveZa.BaseType.IERPButton btnMeterialproduction;
    }
}
