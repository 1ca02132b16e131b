/*
 * Stock categories with explicit values: material zero, glass one, fitting two.
 */
namespace ZalveZa.IM.Presentation
{
    public enum StockEnum
    {
        MaterialStock = 0,
        GlassStock = 1,
        FittingStock = 2
    }
}
