using System.Runtime.CompilerServices;
using RuntimeSupport.Startup;

namespace RuntimeSupport.Holders
{
	internal partial class PlaceholderFields
	{
		/// <summary>
		/// Each of the seven fields starts as an empty string rather than null, and this happens
		/// before atkc runs on the new instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlaceholderFields()
		{
			// EnsureRuntime runs first, so startup is attempted before any field is assigned.
			EnsureRuntime();
			Value1 = "";
			Value2 = "";
			Value3 = "";
			Value4 = "";
			Value5 = "";
			Value6 = "";
			Value7 = "";
			atkc(this);
		}

		/// <summary>
		/// The seven fields are typed object, so any value can replace the initial empty strings.
		/// </summary>
		public object Value1;

		public object Value2;

		public object Value3;

		public object Value4;

		public object Value5;

		public object Value6;

		public object Value7;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureRuntime()
		{
			RuntimeStartup.Initialize();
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
}
