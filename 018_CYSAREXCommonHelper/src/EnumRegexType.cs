/*
 * Pattern kinds to match; the members take default values 0 to 4 in declaration order.
 */
namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 正则表达式匹配类型
    /// </summary>
    public enum EnumRegexType
    {
        Email,
        IP,
        Telephone,
        Numerber,
        URI
    }
}
