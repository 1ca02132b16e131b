/*
 * Maintains SBOperation rows, each tying an operation group code to a button operation code along
 * with a type, a name, a description and three Forbidden2 flags. Operation_AddSubmit inserts a row
 * only when its group/button pair is not yet present, and returns the new identity through an
 * output parameter. Operation_EditSubmit overwrites a row by ID, and Operation_Delete removes one.
 * Every method builds a TSDbParameterCollection whose names match the @ placeholders in its SQL,
 * then runs it through DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs.
 */
using System.Data;

using System.Data.SqlClient;

using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLSBBase
{
    public class DALSBOperation : IDALSBOperation
    {
        /// <param name="OperationID">编号</param>
        /// <param name="OperationGroupCode">权限组编码(操作组分类代号)</param>
        /// <param name="OperationType">操作类型</param>
        /// <param name="OperationName">操作名</param>
        /// <param name="Description">描述</param>
        /// <param name="ButtonOperationCode">对应按钮操作编码</param>
        /// <param name="Forbidden2MT">限制到移库单</param>
        public void Operation_AddSubmit(DALExecuteArgs args, out t_BigID OperationID, t_Desc OperationGroupCode,
                                        t_Status OperationType, t_nDesc OperationName, t_nDesc Description,
                                        t_nDesc ButtonOperationCode, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA)
        {
            // The out argument must be assigned before use. The same default value seeds the
            // OperationID parameter, which is created with the extra true flag and read back after
            // execution.
            OperationID = default(t_BigID);
            TSDbParameterCollection parameters = null;
            string strSql = string.Empty;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OperationID", OperationID, true));
            parameters.Add(new TSDbParameter("OperationGroupCode", OperationGroupCode));
            parameters.Add(new TSDbParameter("OperationType", OperationType));
            parameters.Add(new TSDbParameter("OperationName", OperationName));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("ButtonOperationCode", ButtonOperationCode));
            parameters.Add(new TSDbParameter("Forbidden2MT", Forbidden2MT));
            parameters.Add(new TSDbParameter("Forbidden2RENVATOR", Forbidden2RENVATOR));
            parameters.Add(new TSDbParameter("Forbidden2SOLRELIA", Forbidden2SOLRELIA));
            // The insert runs only when no row has the same OperationGroupCode and
            // ButtonOperationCode. If one exists, nothing is inserted and @OperationID is never
            // set, so the caller does not receive that row's ID. OperationContent is fixed to an
            // empty string, and OperationNotCheck and DisplayModel to '0'. scope_identity() yields
            // the identity created by this insert in this scope, not one generated by a trigger.
            strSql = @"if not exists(select 1 from SBOperation where OperationGroupCode=@OperationGroupCode and ButtonOperationCode=@ButtonOperationCode)
begin
	insert into SBOperation 
		(OperationGroupCode,OperationType,OperationContent,OperationName,
		OperationNotCheck,[Description],DisplayModel,ButtonOperationCode,Forbidden2MT,Forbidden2RENVATOR,Forbidden2SOLRELIA) 
	values 
		(@OperationGroupCode,@OperationType,'',@OperationName,
		'0',@Description,'0',@ButtonOperationCode,@Forbidden2MT,@Forbidden2RENVATOR,@Forbidden2SOLRELIA) 
    set	@OperationID = scope_identity()
end";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // The raw value left in the OperationID parameter after the batch is converted into
            // the t_BigID out argument.
            OperationID.SetValueWithObject(parameters["OperationID"].Value);
        }

        /// <param name="OperationID">编号</param>
        /// <param name="OperationGroupCode">权限组编码(操作组分类代号)</param>
        /// <param name="OperationType">操作类型</param>
        /// <param name="OperationName">操作名</param>
        /// <param name="Description">描述</param>
        /// <param name="ButtonOperationCode">对应按钮操作编码</param>
        /// <param name="Forbidden2MT">限制到移库单</param>
        public void Operation_EditSubmit(DALExecuteArgs args, t_ID OperationID, t_Desc OperationGroupCode, t_Status OperationType, t_nDesc OperationName, t_nDesc Description, t_nDesc ButtonOperationCode, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA)
        {

            TSDbParameterCollection parameters = null;
            string strSql = string.Empty;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OperationID", OperationID));
            parameters.Add(new TSDbParameter("OperationGroupCode", OperationGroupCode));
            parameters.Add(new TSDbParameter("OperationType", OperationType));
            parameters.Add(new TSDbParameter("OperationName", OperationName));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("ButtonOperationCode", ButtonOperationCode));
            parameters.Add(new TSDbParameter("Forbidden2MT", Forbidden2MT));
            parameters.Add(new TSDbParameter("Forbidden2RENVATOR", Forbidden2RENVATOR));
            parameters.Add(new TSDbParameter("Forbidden2SOLRELIA", Forbidden2SOLRELIA));
            // All editable columns are overwritten from the arguments, so a caller changing one
            // field must pass the current values of the others. OperationContent,
            // OperationNotCheck and DisplayModel are left as they are, and unlike
            // Operation_AddSubmit, no check on the group/button pair runs here.
            strSql = @"
update SBOperation
set OperationGroupCode=@OperationGroupCode,
    OperationType=@OperationType,
    OperationName=@OperationName,
    [Description]=@Description,
    ButtonOperationCode=@ButtonOperationCode,
    Forbidden2MT=@Forbidden2MT,
    Forbidden2RENVATOR=@Forbidden2RENVATOR,
    Forbidden2SOLRELIA=@Forbidden2SOLRELIA
where 
    OperationID=@OperationID";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

        public void Operation_Delete(DALExecuteArgs args, t_ID OperationID)
        {
            TSDbParameterCollection parameters = null;
            string strSql = string.Empty;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OperationID", OperationID));
            // An OperationID that matches no row deletes nothing.
            strSql = "delete from SBOperation where OperationID=@OperationID";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);

        }
    }
}
