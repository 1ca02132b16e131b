/*
 * Event data for a change of field status. The page status is fixed at construction.
 * VisibleChanged starts at the value the constructor received and stays writable, so a handler can
 * report whether visibility changed.
 */
using System.Runtime.CompilerServices;

namespace ZalveZa.Presentation
{
	public class ChangeFieldsStatusEventArgs
	{
		private string __pageStatus;

		private bool __visibleChanged;

		public string PageStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __pageStatus;
			}
		}

		public bool VisibleChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __visibleChanged;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				__visibleChanged = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeFieldsStatusEventArgs(string strPageStatus, bool bVisibleChanged)
		{
			__pageStatus = strPageStatus;
			__visibleChanged = bVisibleChanged;
		}
	}
}
