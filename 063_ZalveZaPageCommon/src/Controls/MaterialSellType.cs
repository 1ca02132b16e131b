using ZalveZa.PERef;
using ZalveZa.Presentation;

namespace ZalveZa.PageCommon.Controls
{
    /// <summary>
    /// 订单类型
    /// </summary>
    public enum MaterialSellType
    { 
        /// <summary>
        /// Values are explicit, so they can be stored or compared as numbers; changing one changes
        /// what stored values mean.
        /// </summary>
        AddBill = 0,
        BillVersionDone = 1,
        BillGathering = 2,
        PlanOutStock = 3,
        OutStock = 4,
        GatheringList = 5,
        AllBill = 6,
        PlanInStock = 7,
        InStock = 8,
        // The scene SM's invoice material stock-in page (30075) opens the filter with: the filter has no
        // scene-specific row or criterion for it, only its common ones.
        InvoiceMaterialInStock = 9,
        // The scenes SM's material-sale pages open the filter with: prefactory bills (30072) and reconciliation
        // (30074); as for the stock-in scene, the filter has no scene-specific row or criterion for them, only its
        // common ones.
        PrefactoryInvoice = 10,
        Reconciliation = 11,
        // The scenes SM's stock-out and sale order page (30068, SMInvoiceMaterialHeader_q) opens the filter with, by its
        // menu scene; served with the common criteria as well.
        MaterialOut = 12,
        MaterialSell = 13
    }
}
