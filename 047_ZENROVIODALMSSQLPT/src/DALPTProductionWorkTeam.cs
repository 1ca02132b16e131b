/*
 * Inserts, updates and deletes rows of PTProductionWorkTeam, each with one parameterised SQL text
 * run through DBHelper.ExecuteNonQuery under the caller's DALExecuteArgs. Insert hands back the
 * new row's identity, which is the key Update and Delete take. The class keeps no state between
 * calls.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.DALFactoryPT;


namespace ZENROVIO.DALMSSQLPT
{
	/// <summary>
	/// Data access class : PTProductionWorkTeam
	/// </summary>
	public class DALPTProductionWorkTeam:ZENROVIO.IDALPT.IDALPTProductionWorkTeam
	{
		#region generate function

		#region "Insert"

		/// <summary>
		/// Insert Records
		/// </summary>
		public void Insert ( DALExecuteArgs args , out t_BigID PTProductionWorkTeamID , t_BigID WorkProcedureNCodeID , t_BigID WorkTeamNCodeID , t_BigID ProductionProcessID , t_Qty InvoiceQty )
		{
			// The out argument must be assigned before the parameter constructor below can read
			// it. Its real value is set after the statement runs.
			PTProductionWorkTeamID = default ( t_BigID ) ;
			TSDbParameterCollection prams = null ;
			// scope_identity() returns the identity made by this insert in this scope, so one made
			// elsewhere, such as by a trigger, is not picked up.
			string cmdText =
				@"
insert PTProductionWorkTeam( WorkProcedureNCodeID, WorkTeamNCodeID, ProductionProcessID, InvoiceQty)
values(  @WorkProcedureNCodeID, @WorkTeamNCodeID, @ProductionProcessID, @InvoiceQty)

set	@PTProductionWorkTeamID = scope_identity()
" ;

			prams = new TSDbParameterCollection ( ) ;

			prams.Add ( new TSDbParameter ( "PTProductionWorkTeamID" , PTProductionWorkTeamID , true ) ) ;
			prams.Add ( new TSDbParameter ( "WorkProcedureNCodeID" , WorkProcedureNCodeID ) ) ;
			prams.Add ( new TSDbParameter ( "WorkTeamNCodeID" , WorkTeamNCodeID ) ) ;
			prams.Add ( new TSDbParameter ( "ProductionProcessID" , ProductionProcessID ) ) ;
			prams.Add ( new TSDbParameter ( "InvoiceQty" , InvoiceQty ) ) ;


			int rtnVal = DBHelper.ExecuteNonQuery ( args , CommandType.Text , cmdText , prams ) ;


			// The identity set by the SQL is read back from the parameter collection by name and
			// copied into the out argument.
			PTProductionWorkTeamID.SetValueWithObject ( prams [ "PTProductionWorkTeamID" ].Value ) ;

			return ;
		}


		#endregion

		#region "Update"

		/// <summary>
		/// Update Records
		/// </summary>
		public void Update ( DALExecuteArgs args , t_BigID PTProductionWorkTeamID , t_BigID WorkTeamNCodeID , t_Qty InvoiceQty )
		{
			TSDbParameterCollection prams = null ;
			// Only the team and quantity change; the work procedure and process a row belongs to
			// stay as inserted.
			string cmdText =
				@"
update dbo.PTProductionWorkTeam
set WorkTeamNCodeID = @WorkTeamNCodeID,
    InvoiceQty = @InvoiceQty
where PTProductionWorkTeamID = @PTProductionWorkTeamID
" ;

			prams = new TSDbParameterCollection ( ) ;

			prams.Add ( new TSDbParameter ( "PTProductionWorkTeamID" , PTProductionWorkTeamID ) ) ;
			prams.Add ( new TSDbParameter ( "WorkTeamNCodeID" , WorkTeamNCodeID ) ) ;
			prams.Add ( new TSDbParameter ( "InvoiceQty" , InvoiceQty ) ) ;


			int rtnVal = DBHelper.ExecuteNonQuery ( args , CommandType.Text , cmdText , prams ) ;


			return ;
		}


		#endregion

		#region "Delete"

		/// <summary>
		/// Delete Records
		/// </summary>
		public void Delete ( DALExecuteArgs args , t_BigID PTProductionWorkTeamID )
		{
			TSDbParameterCollection prams = null ;
			// An ID with no matching row deletes nothing and raises no SQL error.
			string cmdText =
				@"
delete dbo.PTProductionWorkTeam
where PTProductionWorkTeamID = @PTProductionWorkTeamID
" ;

			prams = new TSDbParameterCollection ( ) ;

			prams.Add ( new TSDbParameter ( "PTProductionWorkTeamID" , PTProductionWorkTeamID ) ) ;


			int rtnVal = DBHelper.ExecuteNonQuery ( args , CommandType.Text , cmdText , prams ) ;


			return ;
		}

		#endregion

		#endregion
	}
}
