/*
 * Declares an internal class whose only member is an empty public constructor, with no state or
 * behaviour.
 */
namespace Bootstrap2
{
    internal class Bootstrapper
    {
        public Bootstrapper()
        {
        }
    }
}
