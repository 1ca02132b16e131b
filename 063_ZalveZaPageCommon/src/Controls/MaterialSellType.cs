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
        // The scenes SM's material-sale pages open the filter with (stock-out, sale, prefactory bills,
        // reconciliation, invoice in-stock): the filter has no scene-specific row or criterion for them,
        // only its common ones.
        MaterialOut = 9,
        MaterialSell = 10,
        PrefactoryInvoice = 11,
        Reconciliation = 12,
        InvoiceMaterialInStock = 13
    }
}
