/*
 * Maintains dbo.BDItemLocation, which pairs an ItemLocationID with a LocationSNCode. GetMaxCode
 * returns the highest code that starts with a given prefix. Insert stores a caller-supplied id and
 * code, and Delete removes rows by id. All three send parameterized text SQL through DBHelper with
 * the caller's execute arguments.
 */
using System.Data;


namespace ZENROVIO.DALMSSQLBD
{
	public class DALBDItemLocation : ZENROVIO.IDALBD.IDALBDItemLocation
	{

		#region 方法

		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetMaxCode(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Desc HeaderFont, out CYSAREX.DWPUB.BLL.t_nDesc MaxSNCode)
		{
			// The out value must be assigned before it can be used as a parameter value below, so
			// it starts as an empty string.
			MaxSNCode = new CYSAREX.DWPUB.BLL.t_nDesc("");

			ZENROVIO.DALProfile.TSDbParameterCollection args1Parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();


			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("CurrentFont", HeaderFont));
			
			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MaxSNCode", MaxSNCode, true));

			// Codes are compared as strings. With codes A8, A10 and B1 and prefix A, the result is
			// A8, because A8 sorts after A10. If no code starts with the prefix, the select
			// assigns nothing.
			string SQLString = 
			
	   @"

    select 	top 1 @MaxSNCode = LocationSNCode 
	from 	dbo.BDItemLocation
	where	LocationSNCode like @CurrentFont+'%'
	order by LocationSNCode desc

";

			ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted(args, SQLString, args1Parameters);


			// The output parameter's value is read back from the collection by name and turned
			// into a string. This only makes sense after the query has run.
			MaxSNCode.Value = ((object)((ZENROVIO.DALProfile.TSDbParameter)args1Parameters["MaxSNCode"]).Value).ToString();

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemLocationID, CYSAREX.DWPUB.BLL.t_Code LocationSNCode)
		{

			ZENROVIO.DALProfile.TSDbParameterCollection args1Parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();

			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemLocationID", ItemLocationID));
			
			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LocationSNCode", LocationSNCode));
			
			// The id is passed in, not read back, so the caller chooses the key of the new row.
			string SQLString = @"

    insert dbo.BDItemLocation(ItemLocationID,LocationSNCode)
    values(@ItemLocationID,@LocationSNCode)

";
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, args1Parameters, true);

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemLocationID)
		{

			ZENROVIO.DALProfile.TSDbParameterCollection args1Parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();

			args1Parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemLocationID", ItemLocationID));
			
			string SQLString = 
			
	@"

    delete dbo.BDItemLocation
    where ItemLocationID = @ItemLocationID

";
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, args1Parameters, true);
		}

		#endregion 方法		
	}

}
