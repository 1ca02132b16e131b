/*
 * Stores receivers for a module configuration header in dbo.BDMSBossModuleReceiver. Each row links
 * an employee id and an IsIncept flag to a ModuleConfgHeaderID. Insert lets the database assign
 * the row id and returns it through an out parameter, and Update and Delete find rows by that id.
 * Each method sends parameterized text SQL through DBHelper.ExecuteNonQuery with the caller's
 * execute arguments. Insert and Update also add a LoginName parameter built from args.LoginName.
 */
using DWPUB = CYSAREX.DWPUB;
using System.Data;


namespace ZENROVIO.DALMSSQLBD
{
	public class DALBDMSBossModuleReceiver : ZENROVIO.IDALBD.IDALBDMSBossModuleReceiver
	{

		#region 方法


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args ,out CYSAREX.DWPUB.BLL.t_BigID ModuleReceiverID, CYSAREX.DWPUB.BLL.t_BigID ModuleConfgHeaderID, CYSAREX.DWPUB.BLL.t_BigID EmployeeNCodeID, CYSAREX.DWPUB.BLL.t_Bool IsIncept )
		{
			// The out argument needs a value before it can be wrapped as the output parameter
			// below. The real id replaces it after the statement runs.
			ModuleReceiverID = default(CYSAREX.DWPUB.BLL.t_BigID);

			ZENROVIO.DALProfile.TSDbParameterCollection parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();

            parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LoginName", new DWPUB.BLL.t_nUser((string)args.LoginName)));

			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ModuleReceiverID", ModuleReceiverID, true));

            parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ModuleConfgHeaderID", ModuleConfgHeaderID));

            parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("EmployeeNCodeID", EmployeeNCodeID));

            parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("IsIncept", IsIncept));


			// scope_identity() returns the last identity value generated in this statement's
			// scope. An identity created by a trigger on the table therefore does not take its
			// place.
			string SQLString = @"
insert dbo.BDMSBossModuleReceiver
(
    ModuleConfgHeaderID, EmployeeNCodeID, IsIncept  )
values
(   @ModuleConfgHeaderID, @EmployeeNCodeID, @IsIncept )
set @ModuleReceiverID = scope_identity()
";

			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args,CommandType.Text, SQLString, parameters, true);

            // Reads the output parameter back by name and stores its value in the out id. This
            // must come after ExecuteNonQuery, since before it the parameter holds only the
            // default.
            ModuleReceiverID.SetValueWithObject((object)((ZENROVIO.DALProfile.TSDbParameter)parameters["ModuleReceiverID"]).Value);

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ModuleReceiverID, CYSAREX.DWPUB.BLL.t_BigID ModuleConfgHeaderID, CYSAREX.DWPUB.BLL.t_BigID EmployeeNCodeID, CYSAREX.DWPUB.BLL.t_Bool IsIncept )
		{


			ZENROVIO.DALProfile.TSDbParameterCollection parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();

			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LoginName", new DWPUB.BLL.t_nUser((string)args.LoginName)));

			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("EmployeeNCodeID", EmployeeNCodeID));

			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("IsIncept", IsIncept));

			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ModuleReceiverID", ModuleReceiverID));

			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ModuleConfgHeaderID", ModuleConfgHeaderID));

			
			
			// All three columns are overwritten together, so a caller changing one field must also
			// pass the current values of the others.
			string SQLString = @"
update  dbo.BDMSBossModuleReceiver
set ModuleConfgHeaderID = @ModuleConfgHeaderID,
    EmployeeNCodeID = @EmployeeNCodeID,
    IsIncept = @IsIncept

where ModuleReceiverID = @ModuleReceiverID
";

			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parameters, true);

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ModuleReceiverID)
		{ 
			ZENROVIO.DALProfile.TSDbParameterCollection parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();

			parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ModuleReceiverID", ModuleReceiverID));

			// Deleting an id that has no row changes nothing.
			string SQLString = 
			
@"
Delete	dbo.BDMSBossModuleReceiver
where	ModuleReceiverID = @ModuleReceiverID
";
			ZENROVIO.DALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parameters, true);
		
		}

		#endregion 方法		
	}

}
