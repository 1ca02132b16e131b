using System.Runtime.CompilerServices;

/// <summary>
/// Hashes strings with 32-bit FNV-1a: xor in each character, then multiply by the FNV prime.
/// </summary>
internal sealed class StringHasher
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static uint ComputeStringHash(string s)
	{
		// A null string hashes to 0, while an empty string keeps the offset basis 2166136261, so
		// the two never collide.
		uint hash = 0u;
		if (s != null)
		{
			hash = 2166136261u;
			for (int i = 0; i < GetLength(s); i++)
			{
				// uint arithmetic wraps modulo 2^32, which FNV depends on; checked arithmetic
				// would throw here.
				hash = (CharAt(s, i) ^ hash) * 16777619u;
			}
		}
		return hash;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static char CharAt(object e, int o)
	{
		return ((string)e)[o];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetLength(object e)
	{
		return ((string)e).Length;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool AlwaysTrue()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool AlwaysFalse()
	{
		return false;
	}
}
