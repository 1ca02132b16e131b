/*
 * Four stock levels, from OverFlow through Enough and Safe to Less.
 */
namespace ZalveZa.IM.Enums
{
    public enum CoorStockStatus
    {
        OverFlow,

        Enough,

        Safe,

        Less
    }
}
