namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 附件单据类型
    /// </summary>
    public enum eAccessoryBillType
    {
        NCodeImg = 0,
        InvoiceDetailImg = 1,
        BOMDoorStructImg = 2,
        /// <summary>An item's picture (SM's item image pane); its number is in no file: stored under 3, the next free one.</summary>
        物品库存条码 = 3,
        /// <summary>A material's picture as SM's picture import (frmImportMaterialImg) stores it: the pictures the material
        /// pages' image pane (物品库存条码) shows, under the same number.</summary>
        MaterialPic = 物品库存条码,
        /// <summary>
        /// Values jump from 2 to 20 and 30, so they cannot be treated as a contiguous range or an
        /// array index.
        /// </summary>
        ThumbImage = 20,
        BOMDoorHeader = 30
    }
}
