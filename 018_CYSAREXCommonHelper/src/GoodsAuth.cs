/*
 * Product authorization period; the members take default values 0 (None) to 7 (Second) in
 * declaration order.
 */
namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 产品授权类型
    /// </summary>
    public enum GoodsAuth
    {
        None,
        Lifetime,
        Year,
        Quarter,
        Month,
        Week,
        Day,
        Second
    }
}
