/*
 * Orders impersonation levels from 0, SecurityAnonymous, up to 3, SecurityDelegation.
 */
namespace CYSAREX.Foundation.Helper
{
    public enum SECURITY_IMPERSONATION_LEVEL
    {
        SecurityAnonymous = default,
        SecurityIdentification,
        SecurityImpersonation,
        SecurityDelegation,
    }
}
