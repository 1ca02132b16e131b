/*
 * Two offset directions; Forword is 0 and therefore the default.
 */
namespace ZalveZa.WP.TSEnum
{
    public enum enProduceOffsetType
    {
        Forword,
        Backward
    }
}
