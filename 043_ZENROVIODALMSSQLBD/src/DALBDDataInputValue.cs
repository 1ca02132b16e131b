/*
 * Reads and writes rows of dbo.BDDataInputValue on SQL Server. Each method fills a
 * TSDbParameterCollection whose names match the @-placeholders in its SQL text, then passes both
 * to DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. Insert adds a row and returns its
 * generated key, Update rewrites one row by that key, and UpdateFieldValue sets a value by header
 * and field name. The methods keep no shared state.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// DALBDDataInputValue.
	/// </summary>
	public class DALBDDataInputValue : IDALBDDataInputValue
	{
#region	成员方法

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Insert(DALExecuteArgs args, ref t_BigID BDDataInputValueID, t_BigID BDDataInputHeaderID, t_Desc FieldName,t_nDesc FieldValue,t_Bool FieldVisible,t_Bool ResultVisible,t_Status ColumnWidth,t_Status ShowSeq) 
		{
TSDbParameterCollection parameters = new TSDbParameterCollection();
// The extra true argument goes with this parameter being read back after execution, because the
// SQL assigns it rather than inserting it.
parameters.Add(new TSDbParameter("BDDataInputValueID",BDDataInputValueID,true)); 
parameters.Add(new TSDbParameter("BDDataInputHeaderID",BDDataInputHeaderID)); 
parameters.Add(new TSDbParameter("FieldName",FieldName)); 
parameters.Add(new TSDbParameter("FieldValue",FieldValue)); 
parameters.Add(new TSDbParameter("FieldVisible",FieldVisible)); 
parameters.Add(new TSDbParameter("ResultVisible",ResultVisible)); 
parameters.Add(new TSDbParameter("ColumnWidth",ColumnWidth)); 
parameters.Add(new TSDbParameter("ShowSeq",ShowSeq)); 
// The key column is left out of the insert list, since the database generates it. scope_identity()
// returns the key made in this statement's scope, so inserts done by triggers on other tables do
// not change it.
string strSQL=@"
				Insert into dbo.BDDataInputValue(BDDataInputHeaderID, FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq)
				values (@BDDataInputHeaderID, @FieldName,@FieldValue,@FieldVisible,@ResultVisible,@ColumnWidth,@ShowSeq)

				set	@BDDataInputValueID = scope_identity()	
			";
DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters,true);
// Copies the generated key into the ref argument. Without this line, the caller's
// BDDataInputValueID would keep its old value.
BDDataInputValueID.SetValueWithObject(((TSDbParameter)parameters["BDDataInputValueID"]).Value); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Update(DALExecuteArgs args, t_BigID BDDataInputValueID, t_Desc FieldName,t_nDesc FieldValue,t_Bool FieldVisible,t_Bool ResultVisible,t_Status ColumnWidth,t_Status ShowSeq) 
		{
TSDbParameterCollection parameters = new TSDbParameterCollection();
parameters.Add(new TSDbParameter("BDDataInputValueID",BDDataInputValueID)); 
parameters.Add(new TSDbParameter("FieldName",FieldName)); 
parameters.Add(new TSDbParameter("FieldValue",FieldValue)); 
parameters.Add(new TSDbParameter("FieldVisible",FieldVisible)); 
parameters.Add(new TSDbParameter("ResultVisible",ResultVisible)); 
parameters.Add(new TSDbParameter("ColumnWidth",ColumnWidth)); 
parameters.Add(new TSDbParameter("ShowSeq",ShowSeq)); 
// BDDataInputHeaderID is not in the set list, so a row never moves to another header. A key that
// matches no row changes nothing.
string strSQL=@"
				Update dbo.BDDataInputValue
				set FieldName = @FieldName,
					FieldValue = @FieldValue,
					FieldVisible = @FieldVisible,
					ResultVisible = @ResultVisible,
					ColumnWidth = @ColumnWidth,
					ShowSeq = @ShowSeq
				where BDDataInputValueID = @BDDataInputValueID
			";
DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters,true);
		}

		
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void UpdateFieldValue(DALExecuteArgs args, t_BigID BDDataInputHeaderID, t_Desc FieldName,t_nDesc FieldValue) 
		{
TSDbParameterCollection parameters = new TSDbParameterCollection();
parameters.Add(new TSDbParameter("BDDataInputHeaderID",BDDataInputHeaderID)); 
parameters.Add(new TSDbParameter("FieldName",FieldName)); 
parameters.Add(new TSDbParameter("FieldValue",FieldValue)); 
// Every row matching the header and field name is updated. FieldVisible follows the value: null,
// '' or '   ' give 0, and 'abc' gives 1. Because rtrim removes only trailing spaces, ' a' gives 1.
string strSQL=@"
				update dbo.BDDataInputValue
				set FieldValue = @FieldValue,
					FieldVisible = (case when rtrim(isnull(@FieldValue,''))='' then 0 else 1 end)
				where BDDataInputHeaderID = @BDDataInputHeaderID and
					FieldName = @FieldName
			";
DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters,true);
	    }

		#endregion
	}
}
