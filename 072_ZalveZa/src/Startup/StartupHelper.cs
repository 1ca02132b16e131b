/*
 * Declares an empty helper class with only a parameterless constructor.
 */
namespace Startup
{
    internal class StartupHelper
    {
        public StartupHelper()
        {
        }
    }
}
