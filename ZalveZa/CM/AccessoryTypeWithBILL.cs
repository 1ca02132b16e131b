// The attachment kind TSCMProductList reads a product's picture under (AccessoryBillType of the attachment table,
// keyed by the product's ItemNCodeID). No file declares it; a product is a coded item, and its siblings read the
// same item's picture under kind 0 (CMEditItem, TSCMNCodeImage; PageCommon's eAccessoryBillType.NCodeImg).
namespace ZalveZa.CM.Controls
{
    public enum AccessoryTypeWithBILL : byte
    {
        PRODUCT = 0,
    }
}
