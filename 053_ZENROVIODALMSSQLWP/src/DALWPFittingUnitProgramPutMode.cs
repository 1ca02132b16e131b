/*
 * Stores and queries rows of dbo.WPFittingUnitProgramPutMode, each pairing a UnitProgramID with a
 * FittingPutModeID and an IsContainsShaShan flag. Each method builds its own named parameter
 * collection and runs one SQL text through DBHelper with the caller's DALExecuteArgs. Insert and
 * update work on single rows. Delete and Exists are keyed by UnitProgramID, so delete clears every
 * row of that program at once.
 */
using System.Data;


using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using System.Data.SqlClient;

namespace ZENROVIO.DALMSSQLWP
{
	public partial class DALWPFittingUnitProgramPutMode : IDALWPFittingUnitProgramPutMode
	{
		#region 新的代码区域


		public void WPFittingUnitProgramPutMode_Insert(DALExecuteArgs args, 
			ref t_BigID FittingUnitProgramPutModeID, 
			t_BigID UnitProgramID, 
			t_BigID FittingPutModeID, 
			t_Bool IsContainsShaShan
		)
		{
			// scope_identity() in the same batch picks up the identity made by this insert and
			// assigns it to the output parameter.
			const string x_sql = @"
insert	dbo.WPFittingUnitProgramPutMode
(	UnitProgramID, FittingPutModeID,  IsContainsShaShan )
values(	@UnitProgramID, @FittingPutModeID,  @IsContainsShaShan )

set	@FittingUnitProgramPutModeID = scope_identity()
";
			#region 创建SQL参数
			
			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			// The true flag marks this as the parameter whose value is read back after the command
			// runs.
			x_dbParameterCollection.Add(new TSDbParameter("FittingUnitProgramPutModeID"
				, FittingUnitProgramPutModeID
				, true));
			x_dbParameterCollection.Add(new TSDbParameter("UnitProgramID"
				, UnitProgramID));
			x_dbParameterCollection.Add(new TSDbParameter("FittingPutModeID"
				, FittingPutModeID));
			x_dbParameterCollection.Add(new TSDbParameter("IsContainsShaShan"
				, IsContainsShaShan));
			
			#endregion

				DBHelper.ExecuteNonQuery(args, CommandType.Text
					, x_sql, x_dbParameterCollection, false);
				
				// Writes the new row's key back through the ref argument, which is how the caller
				// learns the inserted FittingUnitProgramPutModeID.
				FittingUnitProgramPutModeID.SetValueWithObject(
					((TSDbParameter)(x_dbParameterCollection["FittingUnitProgramPutModeID"])).Value);

		}

		public void WPFittingUnitProgramPutMode_Update(DALExecuteArgs args, 
			t_BigID FittingUnitProgramPutModeID, 
			t_BigID FittingPutModeID, 
			t_Bool IsContainsShaShan
		)
		{
			// UnitProgramID is not in the SET list, so an update can change the put mode and the
			// flag but never moves a row to another program.
			const string x_sql = @"
update dbo.WPFittingUnitProgramPutMode
set   FittingPutModeID = @FittingPutModeID,  
    IsContainsShaShan = @IsContainsShaShan 
where FittingUnitProgramPutModeID = @FittingUnitProgramPutModeID
";
			#region 创建SQL参数

			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			x_dbParameterCollection.Add(new TSDbParameter("FittingUnitProgramPutModeID"
				, FittingUnitProgramPutModeID));
			x_dbParameterCollection.Add(new TSDbParameter("FittingPutModeID"
				, FittingPutModeID));
			x_dbParameterCollection.Add(new TSDbParameter("IsContainsShaShan"
				, IsContainsShaShan));
			
			#endregion

				DBHelper.ExecuteNonQuery(args, CommandType.Text
					, x_sql, x_dbParameterCollection, false);

		}

		/// <summary>
		/// The parameter is a UnitProgramID, not a row key, so this removes all put-mode rows of
		/// that program: a program with three rows loses all three.
		/// </summary>
		public void WPFittingUnitProgramPutMode_Delete(DALExecuteArgs args, 
			t_BigID UnitProgramID
		)
		{
			const string x_sql = @"
delete dbo.WPFittingUnitProgramPutMode
where UnitProgramID = @UnitProgramID
";
			#region 创建SQL参数

			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			x_dbParameterCollection.Add(new TSDbParameter("UnitProgramID"
				, UnitProgramID));
			
			#endregion

				DBHelper.ExecuteNonQuery(args, CommandType.Text
					, x_sql, x_dbParameterCollection, false);

		}

		/// <summary>
		/// Returns the query's table rather than a bool, so the caller decides by its row count; a
		/// row with this UnitProgramID and FittingPutModeID gives one row per match, and none gives
		/// zero.
		/// </summary>
		public DataTable Exists(DALExecuteArgs args, t_BigID UnitProgramID, t_BigID FittingPutModeID)
		{
			DataTable x_result = null;
			
			const string x_sql = @"
select 1 
from dbo.WPFittingUnitProgramPutMode
where UnitProgramID = @UnitProgramID and FittingPutModeID = @FittingPutModeID
";
			
			#region 创建SQL参数

			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			// Parameters are added by name, so the order here differs from the order of the
			// placeholders in the SQL.
			x_dbParameterCollection.Add(new TSDbParameter("FittingPutModeID" 
			    , FittingPutModeID)); 
			x_dbParameterCollection.Add(new TSDbParameter("UnitProgramID"
				, UnitProgramID));
			
			#endregion

				x_result = (DataTable)(DBHelper.ExecuteQueryUnCommitted(args, 
					x_sql, x_dbParameterCollection));
			
			return x_result;


		}

		#endregion

		


		#region 类初始化,释放资源相关代码区域
		
		/// <summary>
		/// 构造器
		/// </summary>
		public DALWPFittingUnitProgramPutMode()
		{
			AssemblyFlag._Flag();
			DALWPFittingUnitProgramPutModeCtorChecker.CtorCheck(this,true);
		}
		
		#endregion 类初始化,释放资源相关代码区域
	}
		
}
