/*
 * Inserts, updates and deletes rows of dbo.WPSingleFrameConnecterConstraint by sending
 * parameterized SQL text through DBHelper.ExecuteNonQuery. Each method builds its own
 * TSDbParameterCollection, and the parameter names must match the @-placeholders in its statement,
 * so renaming only one side breaks the binding. Rows are keyed by
 * SingleFrameConnecterConstraintID. Insert hands that ID back to the caller, and update and delete
 * use it as their filter. No state is kept between calls.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// 参数相关约束数据库访问类。
	/// </summary>
	public class DALWPSingleFrameConnecterConstraint:IDALWPSingleFrameConnecterConstraint
	{
		/// <summary>
		/// 插入参数相关约束。
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void WPSingleFrameConnecterConstraint_Insert(DALExecuteArgs args, ref t_BigID SingleFrameConnecterConstraintID
			,t_BigID FactorySeriesID
			,t_BigID FactorySeriesMaterialID
			,t_BigID MaterialTypeID)
		{   


				TSDbParameterCollection loTSDbParameterCollection;
				string lsSql;

				// The caller's ref value is replaced by a new object before use, so any ID passed
				// in is ignored and the caller ends up holding this new instance.
				SingleFrameConnecterConstraintID = new t_BigID();
				loTSDbParameterCollection = new TSDbParameterCollection();
				// Only this parameter carries the true flag, and it is the one whose value is read
				// back after the statement runs.
				loTSDbParameterCollection.Add(new TSDbParameter("SingleFrameConnecterConstraintID",SingleFrameConnecterConstraintID,true));
				loTSDbParameterCollection.Add(new TSDbParameter("FactorySeriesID",FactorySeriesID));
				loTSDbParameterCollection.Add(new TSDbParameter("FactorySeriesMaterialID",FactorySeriesMaterialID));
				loTSDbParameterCollection.Add(new TSDbParameter("MaterialTypeID",MaterialTypeID));

					
				// scope_identity() returns the identity generated by this INSERT in the current
				// scope, so an identity created by a trigger on the table does not end up in the
				// output value.
				lsSql = @"
INSERT dbo.WPSingleFrameConnecterConstraint (FactorySeriesID, FactorySeriesMaterialID, MaterialTypeID)
VALUES (@FactorySeriesID, @FactorySeriesMaterialID, @MaterialTypeID)

set @SingleFrameConnecterConstraintID = scope_identity()
";
				DBHelper.ExecuteNonQuery(args,CommandType.Text,lsSql,loTSDbParameterCollection,true);
				// This must come after the execute call, because only then does the parameter hold
				// the generated key written by the SET statement.
				SingleFrameConnecterConstraintID.SetValueWithObject(((TSDbParameter)loTSDbParameterCollection["SingleFrameConnecterConstraintID"]).Value);
		}

		/// <summary>
		/// 更新参数相关约束。
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void WPSingleFrameConnecterConstraint_Update(DALExecuteArgs args, t_BigID SingleFrameConnecterConstraintID
			,t_BigID FactorySeriesID
			,t_BigID FactorySeriesMaterialID)
		{   


			TSDbParameterCollection loTSDbParameterCollection;
			string lsSql;

			loTSDbParameterCollection = new TSDbParameterCollection();
			loTSDbParameterCollection.Add(new TSDbParameter("SingleFrameConnecterConstraintID",SingleFrameConnecterConstraintID));
			loTSDbParameterCollection.Add(new TSDbParameter("FactorySeriesID",FactorySeriesID));
			loTSDbParameterCollection.Add(new TSDbParameter("FactorySeriesMaterialID",FactorySeriesMaterialID));

			// MaterialTypeID is not in the SET list, so it keeps its inserted value. If no row has
			// the ID, nothing changes, and this code does not check the affected row count.
			lsSql = @"
UPDATE dbo.WPSingleFrameConnecterConstraint
SET FactorySeriesID = @FactorySeriesID,
    FactorySeriesMaterialID = @FactorySeriesMaterialID
WHERE SingleFrameConnecterConstraintID = @SingleFrameConnecterConstraintID
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,lsSql,loTSDbParameterCollection,true);
		}


		/// <summary>
		/// 删除参数相关约束
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void WPSingleFrameConnecterConstraint_Delete(DALExecuteArgs args, t_BigID SingleFrameConnecterConstraintID)
		{

			TSDbParameterCollection loTSDbParameterCollection;
			string lsSql;

			loTSDbParameterCollection = new TSDbParameterCollection();
			loTSDbParameterCollection.Add(new TSDbParameter("SingleFrameConnecterConstraintID",SingleFrameConnecterConstraintID));
				
			lsSql = @"
Delete dbo.WPSingleFrameConnecterConstraint
WHERE SingleFrameConnecterConstraintID = @SingleFrameConnecterConstraintID
";

			DBHelper.ExecuteNonQuery(args,CommandType.Text,lsSql,loTSDbParameterCollection,true);
		}

	}

}
