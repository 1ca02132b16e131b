/*
 * Holds one int that is set in the constructor and read back by GetValue. Before storing the
 * value, the constructor calls EnsureRuntime, but only when IsRuntimeRequired allows it.
 */
using System.Runtime.CompilerServices;

namespace n
{
	internal partial class IntegerHolder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public int GetValue()
		{
			return this.value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IntegerHolder(int e)
		{
			// IsRuntimeRequired always returns true, so EnsureRuntime runs on every construction.
			if (IntegerHolder.IsRuntimeRequired())
			{
				IntegerHolder.EnsureRuntime();
			}
			aes(this);
			this.value = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureRuntime()
		{
			global::aj.cv.azil();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRuntimeRequired()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRuntimeSkipped()
		{
			return false;
		}

		private int value;
	}
}
