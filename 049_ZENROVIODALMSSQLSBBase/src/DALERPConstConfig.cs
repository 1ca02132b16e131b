/*
 * Writes rows of the dbo.ERP_ConstConfig table through DBHelper.ExecuteNonQuery, with every value
 * passed as a named TSDbParameter rather than placed in the SQL text. Insert hands the new row's
 * identity back through its ref argument. Update finds a row by that identity, while Delete finds
 * rows by the FieldName and VariableName pair instead. Each method builds its own parameter
 * collection, so calls share no state.
 */
namespace ZENROVIO.DALMSSQLSBBase
{
    using System.Data;
    using System.Data.SqlClient;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSBBase;
    using CYSAREX.DWPUB.BLL;

    public class DALERPConstConfig : IDALERPConstConfig
    {
        /// <summary>
        /// Deletes every row whose FieldName and VariableName both match, so a pair stored more
        /// than once loses all its rows, and a pair not found leaves the table unchanged.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_Desc FieldName, t_Desc VariableName)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FieldName", FieldName));
            parameters.Add(new TSDbParameter("VariableName", VariableName));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sqlText = @"
delete	dbo.ERP_ConstConfig
where	FieldName = @FieldName	and
	VariableName = @VariableName
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, false);
        }

        public void Insert(DALExecuteArgs args, ref t_ID ConstConfigID, t_Desc FieldName, t_Desc VariableName, t_Desc ConstValue, t_nDesc ConstText)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // The true flag goes with reading this parameter's Value back after execution. The
            // batch's set @ConstConfigID = scope_identity() stores in it the identity made by this
            // insert in the same scope.
            parameters.Add(new TSDbParameter("ConstConfigID", ConstConfigID, true));
            parameters.Add(new TSDbParameter("FieldName", FieldName));
            parameters.Add(new TSDbParameter("VariableName", VariableName));
            parameters.Add(new TSDbParameter("ConstValue", ConstValue));
            parameters.Add(new TSDbParameter("ConstText", ConstText));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sqlText = @"
insert	dbo.ERP_ConstConfig
(	FieldName, VariableName, ConstValue, ConstText )
values(	@FieldName, @VariableName, @ConstValue, @ConstText )

set	@ConstConfigID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, false);
            // Copies the identity read back from the parameter into the caller's ConstConfigID,
            // which is why that argument is passed by ref; this must follow ExecuteNonQuery.
            ConstConfigID.SetValueWithObject(((TSDbParameter)parameters["ConstConfigID"]).Value);
        }

        /// <summary>
        /// Overwrites all four data columns of the row with this ConstConfigID, so a caller
        /// changing one column must still pass the current values of the other three.
        /// </summary>
        public void Update(DALExecuteArgs args, t_ID ConstConfigID, t_Desc FieldName, t_Desc VariableName, t_Desc ConstValue, t_nDesc ConstText)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ConstConfigID", ConstConfigID));
            parameters.Add(new TSDbParameter("FieldName", FieldName));
            parameters.Add(new TSDbParameter("VariableName", VariableName));
            parameters.Add(new TSDbParameter("ConstValue", ConstValue));
            parameters.Add(new TSDbParameter("ConstText", ConstText));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sqlText = @"
update	dbo.ERP_ConstConfig
set	FieldName = @FieldName,
	VariableName = @VariableName,
	ConstValue = @ConstValue,
	ConstText = @ConstText
where	ConstConfigID = @ConstConfigID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, false);
        }
    }
}
