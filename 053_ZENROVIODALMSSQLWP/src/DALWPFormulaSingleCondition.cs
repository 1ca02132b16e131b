/*
 * Reads and writes the condition rows of a formula, held in two tables keyed by FormulaID and
 * ordered by DetailIndex: single-value conditions in dbo.WPFormulaSingleCondition and parameter
 * conditions in dbo.WPFormulaParmConditon. Each method builds a parameterized SQL batch as a
 * string, binds its arguments through a TSDbParameterCollection and hands both to DBHelper
 * together with the caller's DALExecuteArgs. Each table gets the same five operations. The first
 * is a delete that also writes the formula's ElseValueFormula on dbo.WPFormula. The others are a
 * plain delete, a one-row insert that returns its identity, a copy of all rows to another formula,
 * and a read into a DataTable. No state is kept between calls.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using CYSAREX.DWPUB.BLL;        /* 业务实体 */
using ZENROVIO.DALProfile;    /* 数据执行；DBHelper, DALExecuteArgs, TSDbParameterCollection, TSDbParameter */
using ZENROVIO.IDALWP;        /* 数据接口 */

namespace ZENROVIO.DALMSSQLWP
{
	#region 类：DALWPFormulaSingleCondition

	/// <summary>
	/// 方案公式 - 单值条件 - 数据访问；表名=WPFormulaSingleCondition；说明=方案公式(WPFormula)的单个条件值，Else语句单独处理，objname=wp.stpfmlasinglecondition
	/// </summary>
	public class DALWPFormulaSingleCondition : IDALWPFormulaSingleCondition
	{
		#region 方法

		/// <summary>
		/// 方案公式 - 单值条件 - 删除 & Else值公式；objname=wp.stpfmlasinglecondition_d
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		/// <param name="ElseValueFormula">Else值公式</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPFormulaSingleCondition_Delete(DALExecuteArgs args, t_BigID FormulaID, t_Formula ElseValueFormula)
		{
			// Both statements run in one batch and share the single @FormulaID binding. First
			// every condition row of the formula is removed, then the Else value is written onto
			// the formula's own row in dbo.WPFormula. A formula with no conditions still gets its
			// Else value set. If no WPFormula row has that FormulaID, the update touches zero rows
			// and raises no SQL error.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));
			gcParams.Add(new TSDbParameter("ElseValueFormula", ElseValueFormula));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "delete	dbo.WPFormulaSingleCondition";
			gcSQL = gcSQL + "\r\n" + "where	FormulaID = @FormulaID";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "";
			gcSQL = gcSQL + "\r\n" + "update dbo.WPFormula";
			gcSQL = gcSQL + "\r\n" + "set ElseValueFormula =@ElseValueFormula";
			gcSQL = gcSQL + "\r\n" + "where   FormulaID = @FormulaID";
			gcSQL = gcSQL + "\r\n";

			// The last argument is false here, as in both Insert methods and the
			// parameter-condition Delete, while both DeleteOnly methods and both Copy methods pass
			// true.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, gcSQL, gcParams, false);
		}

		/// <summary>
		/// 方案公式 - 单值条件 - 插入1条记录；objname=wp.stpfmlasinglecondition_i
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		/// <param name="SingleCondition">条件（单值）公式</param>
		/// <param name="FormulaValue">值公式（IF第1个、Else、Case When没有）</param>
		/// <param name="DetailIndex">序号</param>
		/// <param name="FormulaSingleConditionID">参数说明    </param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPFormulaSingleCondition_Insert(DALExecuteArgs args, t_BigID FormulaID, t_Formula SingleCondition, t_Formula FormulaValue, t_ID DetailIndex, out t_BigID FormulaSingleConditionID)
		{
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			// These calls run before the parameters are bound, so whatever they leave in
			// DetailIndex and FormulaValue is what the insert writes.
			DetailIndex.IsNullToZero();
			FormulaValue.IsNullToEmpty();
			// C# requires the out parameter to be assigned; this default value only fills the
			// output slot until the real identity is copied in after execution.
			FormulaSingleConditionID = default(t_BigID);

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));
			gcParams.Add(new TSDbParameter("SingleCondition", SingleCondition));
			gcParams.Add(new TSDbParameter("FormulaValue", FormulaValue));
			gcParams.Add(new TSDbParameter("DetailIndex", DetailIndex));
			// Bound with the extra true flag and read back from the collection by this same name
			// once the batch has run, so the two names must stay identical.
			gcParams.Add(new TSDbParameter("FormulaSingleConditionID", FormulaSingleConditionID, true));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "insert	dbo.WPFormulaSingleCondition";
			gcSQL = gcSQL + "\r\n" + "( FormulaID, SingleCondition, FormulaValue, DetailIndex)";
			gcSQL = gcSQL + "\r\n" + "values";
			gcSQL = gcSQL + "\r\n" + "( @FormulaID, @SingleCondition, @FormulaValue, @DetailIndex)";
			// scope_identity() returns the identity produced by the insert just above in this
			// batch's scope. Identities created by other sessions or by triggers therefore do not
			// end up in the returned ID.
			gcSQL = gcSQL + "\r\n" + "set @FormulaSingleConditionID= scope_identity()";
			gcSQL = gcSQL + "\r\n";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, gcSQL, gcParams, false);

			// The parameter is fetched by name, cast to TSDbParameter, and its Value is handed to
			// SetValueWithObject to fill the out ID.
			FormulaSingleConditionID.SetValueWithObject((object)((TSDbParameter)(gcParams["FormulaSingleConditionID"])).Value);
		}

		/// <summary>
		/// 方案公式 - 单值条件 - 读取；objname=wp.stpfmlasinglecondition_s
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable WPFormulaSingleCondition_Get(DALExecuteArgs args, t_BigID FormulaID)
		{
			// Returns only SingleCondition and FormulaValue, sorted by DetailIndex, so row
			// position in the result stands for condition order. The row ID and DetailIndex are
			// not selected, and a formula without conditions matches no rows.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "select  SingleCondition, FormulaValue";
			gcSQL = gcSQL + "\r\n" + "from    dbo.WPFormulaSingleCondition";
			gcSQL = gcSQL + "\r\n" + "where   FormulaID = @FormulaID";
			gcSQL = gcSQL + "\r\n" + "order   by DetailIndex";
			gcSQL = gcSQL + "\r\n";

			return (DataTable)DBHelper.ExecuteQuery(args, gcSQL, gcParams, DBHelper.enQueryTransType.Normal);
		}

		/// <summary>
		/// 方案公式 - 单值条件 - 删除记录；objname=wp.stpfmlasinglecondition_delonly
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPFormulaSingleCondition_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID)
		{
			// Removes the formula's single-value condition rows and leaves dbo.WPFormula
			// untouched, unlike Delete, which also rewrites ElseValueFormula.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "delete	dbo.WPFormulaSingleCondition";
			gcSQL = gcSQL + "\r\n" + "where	FormulaID = @FormulaID";
			gcSQL = gcSQL + "\r\n";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, gcSQL, gcParams, true);
		}

		/// <summary>
		/// 方案公式 - 单值条件 - 复制记录；objname=wp.stpfmlasinglecondition_copy
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		/// <param name="FormulaIDNew">(新)方案公式代号</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPFormulaSingleCondition_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID FormulaIDNew)
		{
			// An insert-select duplicates every condition of FormulaID under FormulaIDNew, keeping
			// condition, value and DetailIndex so the copy sorts the same way. The ID column is
			// not listed, so new rows get their own IDs. Rows already stored under FormulaIDNew
			// stay, and the copies are added beside them. A source with no rows inserts nothing,
			// and the Else value on dbo.WPFormula is not part of this copy.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));
			gcParams.Add(new TSDbParameter("FormulaIDNew", FormulaIDNew));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "insert	dbo.WPFormulaSingleCondition";
			gcSQL = gcSQL + "\r\n" + "( FormulaID, SingleCondition, FormulaValue, DetailIndex)";
			gcSQL = gcSQL + "\r\n" + "select  @FormulaIDNew, SingleCondition, FormulaValue, DetailIndex";
			gcSQL = gcSQL + "\r\n" + "from    dbo.WPFormulaSingleCondition";
			gcSQL = gcSQL + "\r\n" + "where   FormulaID = @FormulaID";
			gcSQL = gcSQL + "\r\n";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, gcSQL, gcParams, true);
		}

		/// <summary>
		/// 方案公式 - 参数条件 - 删除 & Else值公式；objname=wp.stpformulaparmconditon_deleteonly
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPFormulaParmConditon_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID)
		{
			// Same as the single-condition DeleteOnly but against dbo.WPFormulaParmConditon; the
			// formula's Else value on dbo.WPFormula is left as it is.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "delete	dbo.WPFormulaParmConditon";
			gcSQL = gcSQL + "\r\n" + "where	FormulaID = @FormulaID";
			gcSQL = gcSQL + "\r\n";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, gcSQL, gcParams, true);
		}

		/// <summary>
		/// 方案公式 - 参数条件 - 复制记录；objname=wp.stpformulaparmconditon_copy
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		/// <param name="FormulaIDNew">(新)方案公式代号</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPFormulaParmConditon_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID FormulaIDNew)
		{
			// Copies ParmConditionValue, FormulaValue and DetailIndex of each parameter-condition
			// row from FormulaID to FormulaIDNew, exactly as the single-condition Copy does. Rows
			// already under FormulaIDNew are kept.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));
			gcParams.Add(new TSDbParameter("FormulaIDNew", FormulaIDNew));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "insert	dbo.WPFormulaParmConditon";
			gcSQL = gcSQL + "\r\n" + "( FormulaID, ParmConditionValue, FormulaValue, DetailIndex)";
			// The remaining SQL lines are joined in one expression instead of step by step, giving
			// the same text shape as the other methods.
			gcSQL = gcSQL + "\r\n" + 
			         "select  @FormulaIDNew, ParmConditionValue, FormulaValue, DetailIndex" + "\r\n" +
			         "from    dbo.WPFormulaParmConditon"                                   + "\r\n" +
			         "where   FormulaID = @FormulaID"                                      + "\r\n";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, gcSQL, gcParams, true);
		}

		/// <summary>
		/// 方案公式 - 参数条件 - 删除；objname=wp.stpformulaparmconditon_d
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		/// <param name="ElseValueFormula">ELSE</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPFormulaParmConditon_Delete(DALExecuteArgs args, t_BigID FormulaID, t_Formula ElseValueFormula)
		{
			// Deletes every parameter-condition row of the formula, then sets ElseValueFormula on
			// the formula row, in one batch with a shared @FormulaID. The SQL matches the
			// single-condition Delete apart from the table name.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));
			gcParams.Add(new TSDbParameter("ElseValueFormula", ElseValueFormula));

			gcSQL = 
			         "" + "\r\n" +
			         "delete	dbo.WPFormulaParmConditon" + "\r\n" +
			         "where	FormulaID = @FormulaID"    + "\r\n" +
			         "" + "\r\n" +
			         "update dbo.WPFormula"                             + "\r\n" +
			         "set ElseValueFormula =@ElseValueFormula"          + "\r\n" +
			         "where   FormulaID = @FormulaID" + "\r\n";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, gcSQL, gcParams, false);
		}

		/// <summary>
		/// 方案公式 - 参数条件 - 插入记录；objname=wp.stpformulaparmconditon_i
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		/// <param name="ParmConditionValue">参数条件，当值；例：isnull(sfpropvalue("SalaryNO", SalaryNO, "RecordType"),0)</param>
		/// <param name="FormulaValue">值公式；例：convert(tsstring, year(sfdates("RecordTime")))+"年"+sfempname("SalaryNO", SalaryNO)+sfgs(@TCGS)+"核算的工资"</param>
		/// <param name="DetailIndex">序号 </param>
		/// <param name="FormulaParmConditonID">参数说明</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPFormulaParmConditon_Insert(DALExecuteArgs args, t_BigID FormulaID, t_Formula ParmConditionValue, t_Formula FormulaValue, t_ID DetailIndex, out t_BigID FormulaParmConditonID)
		{
			// Follows the single-condition Insert step for step. It normalizes DetailIndex and
			// FormulaValue, binds FormulaParmConditonID as the slot to read back, then inserts,
			// captures scope_identity() and copies it into the out parameter.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			DetailIndex.IsNullToZero();
			FormulaValue.IsNullToEmpty();
			FormulaParmConditonID = default(t_BigID);

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));
			gcParams.Add(new TSDbParameter("ParmConditionValue", ParmConditionValue));
			gcParams.Add(new TSDbParameter("FormulaValue", FormulaValue));
			gcParams.Add(new TSDbParameter("DetailIndex", DetailIndex));
			gcParams.Add(new TSDbParameter("FormulaParmConditonID", FormulaParmConditonID, true));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "insert	dbo.WPFormulaParmConditon";
			gcSQL = gcSQL + "\r\n" + "( FormulaID, ParmConditionValue, FormulaValue, DetailIndex)";
			// The values list and the identity assignment sit in the same batch, so
			// scope_identity() refers to this insert and not to an earlier one.
			gcSQL = gcSQL + "\r\n" + 
			         "values"                                      + "\r\n" +
			         "( @FormulaID, @ParmConditionValue, @FormulaValue, @DetailIndex)" + "\r\n" +
			         "set @FormulaParmConditonID = scope_identity()"                                       + "\r\n";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, gcSQL, gcParams, false);

			// Reads the identity back through the name bound above and converts it into the out ID
			// with SetValueWithObject.
			FormulaParmConditonID.SetValueWithObject((object)((TSDbParameter)(gcParams["FormulaParmConditonID"])).Value);
		}

		/// <summary>
		/// 方案公式 - 参数条件 - 读取；objname=wp.stpformulaparmconditon_s
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="FormulaID">方案公式代号</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable WPFormulaParmConditon_Get(DALExecuteArgs args, t_BigID FormulaID)
		{
			// Returns ParmConditionValue and FormulaValue in DetailIndex order. Neither
			// DetailIndex nor the row ID is selected, so the order of the DataTable rows carries
			// the sequence.
			TSDbParameterCollection gcParams = null;
			string gcSQL = "";

			gcParams = new TSDbParameterCollection();
			gcParams.Add(new TSDbParameter("FormulaID", FormulaID));

			gcSQL = "";
			gcSQL = gcSQL + "";
			gcSQL = gcSQL + "\r\n" + "select  ParmConditionValue, FormulaValue";
			gcSQL = gcSQL + "\r\n" + "from    dbo.WPFormulaParmConditon";
			gcSQL = gcSQL + "\r\n" + "where   FormulaID = @FormulaID";
			gcSQL = gcSQL + "\r\n" + "order   by DetailIndex";
			gcSQL = gcSQL + "\r\n";

			return (DataTable)DBHelper.ExecuteQuery(args, gcSQL, gcParams, DBHelper.enQueryTransType.Normal);
		}

		#endregion
	}

	#endregion
}
