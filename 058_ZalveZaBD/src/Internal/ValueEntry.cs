/*
 * Pairs a long key with an object value, filled from a string; construction first runs a static
 * setup step and hands the new instance to a helper.
 */
namespace Internal
{
    using System.Runtime.CompilerServices;

    internal partial class ValueEntry
    {
        public long Key;
        public object Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueEntry(long key, string text)
        {
            Initialize();
            // abv sees this entry before assignment, so Key is still 0 and Value null.
            abv(this);
            this.Key = key;
            this.Value = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            u.ba.ytt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsFalse()
        {
            return false;
        }
    }
}
