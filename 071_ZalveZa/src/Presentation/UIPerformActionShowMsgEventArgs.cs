/*
 * Read-only event data that pairs a message with an ActionDone flag. Both are fixed at
 * construction, so a handler can read them but cannot change them.
 */
namespace ZalveZa.Presentation
{
	using System.Runtime.CompilerServices;

	public class UIPerformActionShowMsgEventArgs
	{
		/// <summary>
		/// The "" default is always overwritten by the constructor argument, null included.
		/// </summary>
		private string __message = "";

		private bool __actionDone;

		public string Message
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __message;
			}
		}

		public bool ActionDone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __actionDone;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIPerformActionShowMsgEventArgs(string message, bool bActionDone)
		{
			__message = message;
			__actionDone = bActionDone;
		}
	}
}
