/*
 * Token kinds start at 1, so the default value 0 has no name.
 */
namespace CYSAREX.Foundation.Helper
{
    public enum TOKEN_TYPE
    {
        TokenPrimary = 1,
        TokenImpersonation,
    }
}
