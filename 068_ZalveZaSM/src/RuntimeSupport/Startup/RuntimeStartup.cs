using System.Runtime.CompilerServices;

namespace RuntimeSupport.Startup
{
	internal partial class RuntimeStartup
	{
		/// <summary>
		/// Initialize never reads or sets this flag.
		/// </summary>
		private static bool initialized;

		/// <summary>
		/// This method is empty, so every EnsureRuntime caller does no startup work at present.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeStartup()
		{
			azim(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeStartup()
		{
		}
	}
}
