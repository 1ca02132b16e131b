/*
 * Tests and clears bit flags on values cast to int.
 */
using System.Runtime.CompilerServices;

namespace Utilities
{
	internal class FlagHelpers
	{
		#region Other

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasFlags(object value, object flags)
		{
			return ((int)value & (int)flags) == (int)flags;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClearFlags<T0>(T0 flags, ref T0 value)
		{
			if (HasFlags(value, flags))
			{
				// The XOR runs only when all the bits are set, so it clears them: 7 with flags 3
				// becomes 4.
				value = (T0)(object)(((int)(object)value) ^ ((int)(object)flags));
			}
		}

		#endregion
	}
}
