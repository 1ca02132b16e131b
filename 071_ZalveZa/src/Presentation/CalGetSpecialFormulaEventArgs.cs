/*
 * Asks a handler for a replacement formula for a computed field. The field name, the column that
 * caused the recalculation, the grid object, the method parameters and the current formula are
 * fixed at construction. ReturnFormula is the only writable value. It starts null, and a handler
 * such as one run through CalGetSpecialFormulaMethod fills it in.
 */
using System.Runtime.CompilerServices;

namespace ZalveZa.Presentation
{
	/// <summary>The page's own handling that a plug-in may run or replace.</summary>
	public delegate void CalGetSpecialFormulaMethod(CalGetSpecialFormulaEventArgs e);

	public class CalGetSpecialFormulaEventArgs
	{
		private string __computeFieldName;

		private string __causeByColFieldName;

		private object __targetDataGridView;

		private object __methodParms;

		/// <summary>
		/// Holds the formula passed to the constructor. It is kept apart from __returnFormula so a
		/// handler can read the input while writing the result.
		/// </summary>
		private string __oldFormula;

		private string __returnFormula;

		public string ComputeFieldName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __computeFieldName;
			}
		}

		public string CauseByColFieldName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __causeByColFieldName;
			}
		}

		public object TargetDataGridView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __targetDataGridView;
			}
		}

		public object MethodParms
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __methodParms;
			}
		}

		public string OldFormula
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __oldFormula;
			}
		}

		public string ReturnFormula
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __returnFormula;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				__returnFormula = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CalGetSpecialFormulaEventArgs(string strComputeFieldName, string strCauseByColFieldName, object objTargetDataGridView, object objMethodParms, string strFormula)
		{
			__computeFieldName = strComputeFieldName;
			__causeByColFieldName = strCauseByColFieldName;
			__targetDataGridView = objTargetDataGridView;
			__methodParms = objMethodParms;
			__oldFormula = strFormula;
		}
		// The names the other version of the framework (the adapters, the edit presentation) reads these by.
		public object Data5 { get { return this.OldFormula; } }
		/// <summary>
		/// Formula aliases ReturnFormula, not OldFormula. Reading Formula before a handler sets it
		/// gives null, even when a formula was passed in; the passed-in formula is read through
		/// Data5.
		/// </summary>
		public string Formula { get { return this.ReturnFormula; } set { this.ReturnFormula = value; } }
	}
}
