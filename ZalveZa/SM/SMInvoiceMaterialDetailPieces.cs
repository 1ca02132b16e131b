// The material sale bill's line grids (SMInvoiceMaterialDetail_b: profile lines, SMInvoiceMaterialDetail_Result;
// fitting lines, SMInvoiceMaterialDetailFitting_Result) and their line query: the switches their item lookups read
// (sales-invoice warehouse limit, header warehouse, stock only, rotation, no-stock filter) and the refresh flags
// they set around binding, lost with their fields and set by no file (off); the query's item-prompt switch, likewise,
// and its item type (the bill page sets it per grid: profiles 1, fittings 3).
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterialDetail_Result
    {
        private bool blnIsSalesBillInvoice;
        private bool blnIsFilterByHeaderWarehouse;
        private bool blnIsOnlyHasStock;
        private bool blnIsGridWillRenderForLoad;
    }

    public partial class SMInvoiceMaterialDetailFitting_Result
    {
        private bool HasMaterialCodeContinueFunction;
        private bool m_IsAdapterRefreshGrd;
        private bool m_IsPermitRotate;
        private bool m_IsFilterNoStock;
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceMaterialDetail_Query
    {
        internal int ItemType { get; set; }

        internal bool SetItemPrompt { get; set; }
    }
}
