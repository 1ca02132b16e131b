/*
 * Event data for a change in a bill's displayed status. The bill status and edit page status are
 * read-only. A handler may replace DisplayStatusName and set Handled to report that it acted.
 */
using System.Runtime.CompilerServices;

namespace ZalveZa.Presentation
{
	public class BillStatus4DisplayChangedEventArgs
	{
		/// <summary>
		/// The "" initialisers are always overwritten by the constructor, so passing null leaves
		/// null here.
		/// </summary>
		private string __BillStatus4Display = "";

		private string __EditPageStatus = "";

		private string __displayStatusName = "";

		/// <summary>
		/// False until a handler sets it.
		/// </summary>
		private bool __handled;

		public string BillStatus4Display
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __BillStatus4Display;
			}
		}

		public string EditPageStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __EditPageStatus;
			}
		}

		public string DisplayStatusName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __displayStatusName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				__displayStatusName = value;
			}
		}

		public bool Handled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.__handled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.__handled = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BillStatus4DisplayChangedEventArgs(string billStatus4Display, string editPageStatus, string displayStatusName)
		{
			__BillStatus4Display = billStatus4Display;
			__EditPageStatus = editPageStatus;
			__displayStatusName = displayStatusName;
		}
	}
}
