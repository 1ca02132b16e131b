/*
 * Asks for the value type of a computed field. The compute field name, the related field name, the
 * grid object and the method parameters are fixed at construction. ValueType is the only writable
 * value and starts as null. A handler, such as one run through CalGetRelateFieldValueTypeMethod,
 * fills it in. Data to Data4 and CalculatedValueType are read-only or pass-through aliases over
 * the same fields.
 */
namespace ZalveZa.Presentation
{
	using System;
	using System.Runtime.CompilerServices;

	/// <summary>The page's own handling that a plug-in may run or replace.</summary>
	public delegate void CalGetRelateFieldValueTypeMethod(CalGetRelateFieldValueTypeEventArgs e);

	public class CalGetRelateFieldValueTypeEventArgs
	{
		private string __computeFieldName;

		private string __relateFieldName;

		private object __targetDataGridView;

		private object __methodParms;

		/// <summary>
		/// Null until a handler assigns it, so callers must treat null as "no answer".
		/// </summary>
		private Type __valueType;

		public string ComputeFieldName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __computeFieldName;
			}
		}

		public string RelateFieldName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __relateFieldName;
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

		public Type ValueType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __valueType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				__valueType = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CalGetRelateFieldValueTypeEventArgs(string strComputeFieldName, string strRelateFieldName, object objTargetDataGridView, object objMethodParms)
		{
			__computeFieldName = strComputeFieldName;
			__relateFieldName = strRelateFieldName;
			__targetDataGridView = objTargetDataGridView;
			__methodParms = objMethodParms;
		}
		// The names the other version of the framework (the adapters, the edit presentation) reads these by.
		public object Data { get { return this.ComputeFieldName; } }
		/// <summary>
		/// The order here does not follow the constructor. Data3 returns MethodParms and Data4
		/// returns the grid, the reverse of their argument positions.
		/// </summary>
		public object Data2 { get { return this.RelateFieldName; } }
		public object Data3 { get { return this.MethodParms; } }
		public object Data4 { get { return this.TargetDataGridView; } }
		/// <summary>
		/// Reads and writes the same field as ValueType, so a value set through either property is
		/// seen through both.
		/// </summary>
		public Type CalculatedValueType { get { return this.ValueType; } set { this.ValueType = value; } }
	}
}
