/*
 * Writes rows of dbo.WPMaterialParm with SQL text commands: insert, update by MaterialParmID, and
 * delete by MaterialParmID. Each method builds a new parameter collection whose names match the @
 * placeholders in its SQL. It then runs the command through DBHelper.ExecuteNonQuery with the
 * caller's DALExecuteArgs. Only the insert reads a value back: the identity the database gave the
 * new row.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{	
    ///	<summary>
    ///WPMaterialParm
    ///</summary>	
	
	public class DALWPMaterialParm:IDALWPMaterialParm
	{
	   
		public void WPMaterialParm_Insert(DALExecuteArgs args,
			out t_BigID MaterialParmID,
			t_BigID MaterialTypeID,
			t_nCode MaterialParmCode,
			t_nDesc MaterialParmName )
		{
			TSDbParameterCollection parameterCollection = null;
			string strSql = null;
			
			// The insert and the SET run in one batch, so scope_identity() returns the identity
			// produced by this insert, not one produced in another scope.
			strSql = @"
insert dbo.WPMaterialParm(MaterialTypeID, MaterialParmCode, MaterialParmName)
values(@MaterialTypeID, @MaterialParmCode, @MaterialParmName)

set @MaterialParmID = scope_identity()
";
			{
			// An out parameter must be assigned before use. This empty t_BigID goes in as the
			// MaterialParmID parameter and is filled later from the value the batch wrote.
			MaterialParmID = new t_BigID();
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("MaterialParmID", MaterialParmID,true));

			}
			
			{
			parameterCollection.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));

			}
			
			
			{
			parameterCollection.Add(new TSDbParameter("MaterialParmCode", MaterialParmCode));

			}

			{
			parameterCollection.Add(new TSDbParameter("MaterialParmName", MaterialParmName));

			}

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameterCollection, true);
			// Copies the identity set by the batch back into the caller's out value. This only
			// works after ExecuteNonQuery has run.
			MaterialParmID.SetValueWithObject(parameterCollection["MaterialParmID"].Value);
		}
		///	<summary>
		///更新记录
		///</summary>
		
		public void WPMaterialParm_Update(DALExecuteArgs args, 				
			t_BigID MaterialParmID,
			t_BigID MaterialTypeID,
			t_nCode MaterialParmCode,
			t_nDesc MaterialParmName )
		{

			TSDbParameterCollection parameterCollection = null;
			string strSql = null;

			// All three columns are overwritten, so callers must pass the current values of any
			// columns they want to keep.
			strSql = @"
update dbo.WPMaterialParm
    set MaterialTypeID = @MaterialTypeID, 
    MaterialParmCode = @MaterialParmCode, 
    MaterialParmName = @MaterialParmName
where MaterialParmID = @MaterialParmID
";
			
			
			{
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("MaterialParmID", MaterialParmID,true));

			}
			
			{
			parameterCollection.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));

			}
			
			{
			parameterCollection.Add(new TSDbParameter("MaterialParmCode", MaterialParmCode));

			}

			{
			parameterCollection.Add(new TSDbParameter("MaterialParmName", MaterialParmName));

			}

			// No row count is passed back, so an ID that matches no row finishes without any sign
			// to the caller.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameterCollection, true);

		}
	
		public void WPMaterialParm_Delete(DALExecuteArgs args,
			t_BigID MaterialParmID
			)
		{
			TSDbParameterCollection parameterCollection = null;
			string strSql = null;
			
			// Removes the rows whose MaterialParmID matches. Nothing here checks whether any row
			// did.
			strSql = @"
delete dbo.WPMaterialParm
where MaterialParmID = @MaterialParmID
";

			{
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("MaterialParmID", MaterialParmID,true));

			}
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameterCollection, true);


		}

	}

}
