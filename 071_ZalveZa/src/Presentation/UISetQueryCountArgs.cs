/*
 * Read-only event data holding a page count and a time used. Both are kept as strings exactly as
 * passed in. Nothing is parsed or checked here.
 */
namespace ZalveZa.Presentation
{
	using System.Runtime.CompilerServices;

	public class UISetQueryCountArgs
	{
		/// <summary>
		/// These "" defaults are always overwritten by the constructor, so a null argument stays
		/// null.
		/// </summary>
		private string __PageCount = "";

		private string __UsedTime = "";

		public string PageCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __PageCount;
			}
		}

		public string UsedTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __UsedTime;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UISetQueryCountArgs(string strCount, string strTimes)
		{
			__PageCount = strCount;
			__UsedTime = strTimes;
		}
	}
}
