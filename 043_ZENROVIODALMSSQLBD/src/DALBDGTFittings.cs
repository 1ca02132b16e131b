/*
 * Writes rows of dbo.BDGTFittings, a table keyed by NCodeItemID that holds a fittings height and
 * width. Each method builds a new parameter collection and names each parameter after its @
 * placeholder in a text SQL statement. It then passes both, with the caller's execute arguments,
 * to DBHelper.ExecuteNonQuery. No method reads data back or returns a row count, and nothing is
 * kept between calls.
 */
using System.Data;


namespace ZENROVIO.DALMSSQLBD
{
	public class DALBDGTFittings : ZENROVIO.IDALBD.IDALBDGTFittings
	{

		#region 方法
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID, CYSAREX.DWPUB.BLL.t_Qty FittingsHeight, CYSAREX.DWPUB.BLL.t_Qty FittingsWidth)
		{

			// The parameter names added below must match the @ placeholders in the SQL text,
			// without the @ sign.
			ZENROVIO.DALProfile.TSDbParameterCollection args1Parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();

			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("NCodeItemID", NCodeItemID));
			
			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("FittingsHeight", FittingsHeight));
			
			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("FittingsWidth", FittingsWidth));
			
			string SQLString = @"
insert into dbo.BDGTFittings(NCodeItemID,FittingsHeight,FittingsWidth)
values(@NCodeItemID,@FittingsHeight,@FittingsWidth)
";
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, args1Parameters, true);

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID, CYSAREX.DWPUB.BLL.t_Qty FittingsHeight, CYSAREX.DWPUB.BLL.t_Qty FittingsWidth)
		{

			ZENROVIO.DALProfile.TSDbParameterCollection args1Parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();

			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("NCodeItemID", NCodeItemID));
			
			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("FittingsHeight", FittingsHeight));
			
			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("FittingsWidth", FittingsWidth));
			
			// Only the two measurements change and NCodeItemID is the match key. If no row has
			// that id, no row is created and the statement affects zero rows.
			string SQLString =  @"
update dbo.BDGTFittings
set FittingsHeight = @FittingsHeight,
    FittingsWidth = @FittingsWidth
where NCodeItemID = @NCodeItemID
";
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, args1Parameters, true);
		
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID)
		{

			ZENROVIO.DALProfile.TSDbParameterCollection args1Parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();

			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("NCodeItemID", NCodeItemID));
			
			// Removes each row whose NCodeItemID equals the argument. An id with no row leaves the
			// table unchanged.
			string SQLString = @"
delete dbo.BDGTFittings
where NCodeItemID = @NCodeItemID
";
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, args1Parameters, true);
		}

		#endregion 方法		
	}

}
