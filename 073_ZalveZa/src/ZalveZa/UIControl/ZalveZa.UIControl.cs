/*
 * Carries data for a column header filter or sort display event. The constructor fixes the column
 * name and the IsGetAdd flag. ColumnTable, IsRunning and the auto-properties can be changed
 * afterwards by whoever handles or raises the event.
 */
using System.Data;

namespace ZalveZa.UIControl
{
	public partial class TSBeforeColumnHeaderFilterSortShowArgs
	{
		/// <summary>
		/// Backing fields for the read-only ColumnName and IsGetAdd; columnTable stays null until
		/// the setter assigns it.
		/// </summary>
		string columnName;
		System.Data.DataTable columnTable;
		bool isGetAdd;
		bool isRunning;
		public string ColumnName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return columnName; }
		}
		public DataTable ColumnTable
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return columnTable; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { columnTable = value; }
		}
		public bool IsGetAdd
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return isGetAdd; }
		}
		/// <summary>
		/// Unlike IsGetAdd, this flag has a setter, so it can be changed after the args are
		/// created.
		/// </summary>
		public bool IsRunning
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return isRunning; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { isRunning = value; }
		}
		// The column's filter already set and whether the values a handler supplies are final (071 AdapterResultGrid).
		public string ColumnFilter { get; set; }
		public bool IsTermianlValue { get; set; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSBeforeColumnHeaderFilterSortShowArgs(string strColumnName, bool bIsGetAdd)
		{
			ReportSortFailure();
			agr(this);
			columnName = strColumnName;
			isGetAdd = bIsGetAdd;
		}
		/// <summary>
		/// Leaves isGetAdd at its default of false, so IsGetAdd reports false for objects built
		/// this way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSBeforeColumnHeaderFilterSortShowArgs(string strColumnName)
		{
			ReportSortFailure();
			agr(this);
			columnName = strColumnName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReportSortFailure()
		{
			Bootstrap.StartupGuard.NoOp();
		}
	}
}
