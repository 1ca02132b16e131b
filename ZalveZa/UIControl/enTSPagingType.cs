// Paging step requested by the grid's paging bar.
namespace ZalveZa.UIControl
{
    public enum enTSPagingType
    {
        First,
        Last,
        Next,
        NextMore,
        Normal,
        Previous,
        PreviousMore
    }
}
