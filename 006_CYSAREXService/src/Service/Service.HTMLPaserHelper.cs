/*
 * Declares the public class HTMLPaserHelper, which has no members.
 */
namespace CYSAREX.Service.Service
{
    public class HTMLPaserHelper
    {
    }
}
