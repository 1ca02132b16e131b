/*
 * Constructing a SupportObject passes the new instance to OnConstructed and does nothing more.
 */
namespace Frame.Support
{
    using Frame;

    using System.Runtime.CompilerServices;

    internal partial class SupportObject
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        public SupportObject()
        {
            OnConstructed(this);
        }
    }

}
