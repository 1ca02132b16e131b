// Which price figure of an order line's item info (TSItemInfo) the user changed: the line's total is worked out
// again from it (quantity, discount and adjustment keep the price; area price, add/minus, priced quantity,
// material discount and repair price work the price out first). Written from TSItemInfo's uses.
namespace ZalveZa.SM.Controls
{
    public enum enPriceItemType
    {
        InvoiceQty,
        Discount,
        DoorPriceAdjust,
        AreaPrice,
        DoorPriceAddMinus,
        PriceQty,
        MeterialDiscount,
        RepairPrice
    }
}
