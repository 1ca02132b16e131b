/*
 * Item button kinds with explicit values zero to three, including BoardItem.
 */
namespace ZalveZa.IM.Enums
{
    public enum ItemButtonType
    {
        MeterialItem = 0,
        GlassItem = 1,
        FittingsItem = 2,
        BoardItem = 3
    }
}
