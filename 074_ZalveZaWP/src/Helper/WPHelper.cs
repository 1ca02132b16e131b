/*
 * Declares the public WPHelper class, which has no members.
 */
namespace ZalveZa.WP.Helper
{
    public class WPHelper
    {
    }
}
