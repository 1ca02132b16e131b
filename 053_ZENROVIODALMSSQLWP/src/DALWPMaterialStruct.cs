/*
 * Reads and writes dbo.WPMaterialStruct rows, plus a per-structure class row in
 * dbo.WPFactoryMaterialStructClass, using SQL text run through DBHelper. Write methods build a
 * parameter collection whose names match the @ placeholders and call ExecuteNonQuery with the
 * caller's DALExecuteArgs. The insert also returns the new identity through its out parameter.
 * ChartDescription is written apart from the other columns. The query method builds its SELECT
 * from caller-supplied text, not from parameters.
 */
using System.Linq;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{	
    ///	<summary>
    ///WPMaterialStruct
    ///</summary>	
	
	public class DALWPMaterialStruct : IDALWPMaterialStruct
	{
	   
		public void WPMaterialStruct_Insert(DALExecuteArgs args,
			out t_BigID MaterialStructID,
			t_BigID MaterialTypeID,
			t_ID BOMDoorStructType,
			t_nCode BOMDoorStructCode,
			t_ID DetailIndex,
			t_Status ChildMaterialClassType )
		{
			TSDbParameterCollection parameterCollection = null;
			string strSql = null;
						// Keeping the SET in the same batch as the insert ties scope_identity() to
						// this insert's own identity value.
						strSql = @"
insert dbo.WPMaterialStruct(MaterialTypeID, BOMDoorStructType, BOMDoorStructCode, DetailIndex, ChildMaterialClassType)
values(@MaterialTypeID, @BOMDoorStructType, @BOMDoorStructCode, @DetailIndex, @ChildMaterialClassType)

set @MaterialStructID = scope_identity()
";

			{
			// Satisfies the out rule with an empty value that travels as the MaterialStructID
			// parameter and is read back after execution.
			MaterialStructID = new t_BigID();
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("MaterialStructID", MaterialStructID,true));

			}
			
			{
			parameterCollection.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));

			}
			
			
			{
			parameterCollection.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));

			}

			{
			parameterCollection.Add(new TSDbParameter("BOMDoorStructCode", BOMDoorStructCode));

			}

			{
			parameterCollection.Add(new TSDbParameter("DetailIndex", DetailIndex));

			}

			{
			parameterCollection.Add(new TSDbParameter("ChildMaterialClassType", ChildMaterialClassType));

			}

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameterCollection, true);
			// Reads the identity written by the batch. It must follow ExecuteNonQuery, because the
			// value does not exist before then.
			MaterialStructID.SetValueWithObject(parameterCollection["MaterialStructID"].Value);
		}
		///	<summary>
		///更新记录
		///</summary>
		
		public void WPMaterialStruct_Update(DALExecuteArgs args, 				
			t_BigID MaterialStructID,
			t_BigID MaterialTypeID,
			t_ID BOMDoorStructType,
			t_nCode BOMDoorStructCode,
			t_ID DetailIndex,
			t_Status ChildMaterialClassType )
		{

			
			TSDbParameterCollection parameterCollection = null;
			string strSql = null;

						// ChartDescription is not in this SET list, so a full update keeps the
						// stored description. Only WPMaterialStruct_UpdateDescription changes it.
						strSql = @"
update dbo.WPMaterialStruct
    set MaterialTypeID = @MaterialTypeID, 
        BOMDoorStructType = @BOMDoorStructType, 
        BOMDoorStructCode = @BOMDoorStructCode,
        DetailIndex = @DetailIndex,
        ChildMaterialClassType = @ChildMaterialClassType
where MaterialStructID = @MaterialStructID
";

			
			
			{
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("MaterialStructID", MaterialStructID));

			}
			
			{
			parameterCollection.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));

			}
			
			{
			parameterCollection.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));

			}

			{
			parameterCollection.Add(new TSDbParameter("BOMDoorStructCode", BOMDoorStructCode));

			}

			{
			parameterCollection.Add(new TSDbParameter("DetailIndex", DetailIndex));

			}

			{
			parameterCollection.Add(new TSDbParameter("ChildMaterialClassType", ChildMaterialClassType));

			}

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameterCollection, true);

		}

		public void WPMaterialStruct_UpdateDescription(DALExecuteArgs args,
			t_BigID MaterialStructID,
			t_nLongDesc ChartDescription
			)
		{
			TSDbParameterCollection parameterCollection = null;
			string strSql = null;
			
			// Changes only ChartDescription and leaves the structure fields written by Insert and
			// Update as they are.
			strSql = @"
update dbo.WPMaterialStruct
set ChartDescription = @ChartDescription
where MaterialStructID = @MaterialStructID
";

			{
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("MaterialStructID", MaterialStructID));

			{
			parameterCollection.Add(new TSDbParameter("ChartDescription", ChartDescription));

			}
			}
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameterCollection, true);

		}

		public void WPMaterialStruct_Delete(DALExecuteArgs args,
			t_BigID MaterialStructID
			)
		{
			TSDbParameterCollection parameterCollection = null;
			string strSql = null;
			
			// This statement touches only dbo.WPMaterialStruct. A row with the same
			// MaterialStructID in dbo.WPFactoryMaterialStructClass is not changed by this method.
			strSql = @"
delete dbo.WPMaterialStruct
where MaterialStructID = @MaterialStructID
";

			{
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("MaterialStructID", MaterialStructID,true));

			}
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameterCollection, true);


		}

		/// <summary>
		/// 保存工厂的材料结构分类
		/// </summary>
		/// <param name="args"></param>
		/// <param name="MaterialStructID"></param>
		/// <param name="ChildMaterialClassType"></param>
		public void WPFactoryMaterialStructClass_Save(DALExecuteArgs args,
			t_BigID MaterialStructID,
			t_Status ChildMaterialClassType)
		{
			TSDbParameterCollection parameterCollection = null;
			string strSql = null;

			// Acts as an upsert keyed on MaterialStructID. Example: calling with type 1 and then
			// type 2 for the same ID inserts a row on the first call and updates it to 2 on the
			// second.
			strSql = @"
if exists(select 1 from dbo.WPFactoryMaterialStructClass where MaterialStructID = @MaterialStructID)
begin
    update dbo.WPFactoryMaterialStructClass
    set ChildMaterialClassType = @ChildMaterialClassType
    where MaterialStructID = @MaterialStructID
end
else
begin
    insert dbo.WPFactoryMaterialStructClass(MaterialStructID, ChildMaterialClassType)
    values(@MaterialStructID, @ChildMaterialClassType)
    
end
";

			{
				parameterCollection = new TSDbParameterCollection();
				{
					parameterCollection.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
				}

				parameterCollection.Add(new TSDbParameter("ChildMaterialClassType", ChildMaterialClassType));
			}

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameterCollection, true);
		}

		public DataTable WPMaterialStruct_Get(DALExecuteArgs args,
			t_nDesc SelectField,
			t_nDesc Condition)
		{
			// The collection stays empty because every value in this query arrives as literal text
			// inside Condition.
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();

			// SelectField and Condition are placed into the SQL exactly as given. For example,
			// "MaterialStructID, DetailIndex" and "MaterialTypeID = 5" produce SELECT
			// MaterialStructID, DetailIndex FROM dbo.WPMaterialStruct WHERE MaterialTypeID = 5.
			// Condition must therefore be a complete predicate.
			string strQuery = string.Format(@"SELECT {0} FROM dbo.WPMaterialStruct WHERE {1}", SelectField.Value, Condition.Value);

			// The helper's result is cast directly to DataTable and returned unchanged.
			DataTable dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(
						args,
						strQuery,
						parameterCollection);

			return dt;
		}

	}
}
