/*
 * Declares WinFunction's enums and delegate signatures, and gives AggregateFieldType a constructor
 * that starts each instance with an empty fbv and an empty DicGrpTatol.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ZalveZa.Helper
{
	public partial class WinFunction
	{
		public partial class AggregateFieldType
		{
			public AggregateFieldType()
			{
				this.fbv = "";
				// Each instance gets its own dictionary, so callers can add keys without a null
				// check.
				this.DicGrpTatol = new Dictionary<string, decimal>();
			}
		}
		public enum enAggregateType
		{
			Sum = 0,
			Average,
			Last,
			None
		}
		public enum enJoinType
		{
			Left = 0,
			Full,
			RightInner
		}
		public enum enMultiInputType
		{
			/// <summary>
			/// Numbering starts at 1, so Update is 2, Delete is 3, and the default value 0 matches
			/// no named member.
			/// </summary>
			Insert = 1,
			Update,
			Delete
		}
		public enum enAggregateRowLocationType
		{
			Header = 0,
			Footer,
			Both
		}
		public enum enAggregateRowType
		{
			/// <summary>
			/// The next values are 9998 for PageFooter and 9999 for ReportFooter.
			/// </summary>
			PageHeader = 9997,
			PageFooter,
			ReportFooter
		}
		public delegate int JoinComparison(DataRow drLeft, DataRow drRight);
		internal delegate object GetComputeValueHandler(string strComputeFieldName, string strRelateFieldName, object objTarget, object objMethodParms);
		internal delegate Type GetComputeTypeHandler(string strComputeFieldName, string strRelateFieldName, object objTarget, object objMethodParms);
		internal delegate void SetComputeValueHandler(string strComputeFieldName, object objValue, object objTarget, object objMethodParms);
		internal delegate string GetFormulaHandler(string strComputeFieldName, string strCauseByColFieldName, object objTarget, object objMethodParms, string strFormula);
	}
}
