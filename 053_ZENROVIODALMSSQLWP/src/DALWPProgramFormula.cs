/*
 * Writes and checks rows of dbo.WPProgramFormula using parameterized SQL text that DBHelper runs.
 * Each method builds a TSDbParameterCollection whose names match the @-variables in its SQL and
 * passes the caller's DALExecuteArgs through unchanged. Insert returns the new row's identity
 * through an out value, while Update and Delete find a row by ProgramFormulaID. CheckFormulaCode
 * writes nothing: it raises a database error when a formula code clashes with an existing code.
 */
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// 方案公式
	/// </summary>
    public class DALWPProgramFormula : IDALWPProgramFormula
    {
        /// <summary>
        /// 新增一条数据
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ProgramFormulaID, 
		t_BigID ProgramID, t_nCode FormulaCode, t_nDesc FormulaName, 
		t_Status DoorParmDBType, t_Status FormulaType, t_nText FormulaSQL, 
		t_nDesc Description)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

			// An out value must be assigned before it is used; this default is only what the
			// parameter wraps, and the real ID is filled in from the parameter's Value after
			// execution.
			ProgramFormulaID = default(t_BigID);

			parameters = new TSDbParameterCollection();
			// Only this parameter gets the true flag, and it is the one whose Value is read back
			// after the batch runs; the SQL assigns scope_identity() to it.
			parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID, true));
			parameters.Add(new TSDbParameter("ProgramID", ProgramID));
			parameters.Add(new TSDbParameter("FormulaCode", FormulaCode));
			parameters.Add(new TSDbParameter("FormulaName", FormulaName));
			parameters.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));
			parameters.Add(new TSDbParameter("FormulaType", FormulaType));
			parameters.Add(new TSDbParameter("FormulaSQL", FormulaSQL));
			parameters.Add(new TSDbParameter("Description", Description));

			// scope_identity() gives the identity made by this insert in the current scope, so an
			// identity created by a trigger on another table is not returned.
			sql = @"
insert dbo.WPProgramFormula(ProgramID, FormulaCode, FormulaName, DoorParmDBType, FormulaType, FormulaSQL, Description)
values(@ProgramID, @FormulaCode, @FormulaName, @DoorParmDBType, @FormulaType, @FormulaSQL, @Description)

set @ProgramFormulaID = scope_identity()
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
			// Converts the object written into the parameter by the batch back into the caller's
			// t_BigID.
			ProgramFormulaID.SetValueWithObject(((TSDbParameter)parameters["ProgramFormulaID"]).Value);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(DALExecuteArgs args, 
		t_BigID ProgramFormulaID, t_BigID ProgramID, t_nCode FormulaCode, 
		t_nDesc FormulaName, t_Status DoorParmDBType, t_Status FormulaType, 
		t_nText FormulaSQL, t_nDesc Description)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID));
			parameters.Add(new TSDbParameter("ProgramID", ProgramID));
			parameters.Add(new TSDbParameter("FormulaCode", FormulaCode));
			parameters.Add(new TSDbParameter("FormulaName", FormulaName));
			parameters.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));
			parameters.Add(new TSDbParameter("FormulaType", FormulaType));
			parameters.Add(new TSDbParameter("FormulaSQL", FormulaSQL));
			parameters.Add(new TSDbParameter("Description", Description));

			// The row is matched only by ProgramFormulaID, and ProgramID is not among the columns
			// set; an ID with no matching row updates zero rows, and the SQL raises no error for
			// it.
			sql = @"
update  dbo.WPProgramFormula
set     FormulaCode = @FormulaCode,
        FormulaName = @FormulaName,
        DoorParmDBType = @DoorParmDBType,
        FormulaType = @FormulaType,
        FormulaSQL = @FormulaSQL,
        Description = @Description
where   ProgramFormulaID = @ProgramFormulaID
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ProgramFormulaID)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID));

			// Deletes only the formula row; its rows in dbo.WPProgramFormulaCondition are removed
			// separately, for example by DeleteByProgramFormulaID in the condition class.
			sql = @"
delete  dbo.WPProgramFormula
where   ProgramFormulaID = @ProgramFormulaID
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }


        /// <summary>
        /// 检查FormulaCode是否可用
        /// </summary>
        /// <param name="args">数据操作参数</param>
        /// <param name="ProgramFormulaID">ProgramFormulaID为0时。进行检查，大于0时，传递方案公式ID进去</param>
        /// <param name="ProgramID">方案ID</param>
        /// <param name="FormulaCode">编码</param>
        public void CheckFormulaCode(DALExecuteArgs args, t_BigID ProgramFormulaID, t_BigID ProgramID, t_nCode FormulaCode)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID));
            parameters.Add(new TSDbParameter("ProgramID", ProgramID));
            parameters.Add(new TSDbParameter("FormulaCode", FormulaCode));

            // The checks run in order and the first conflict raises severity-11 error 80001 and
            // returns, so later checks are skipped. The first two checks compare the code against
            // every door-parameter code and every custom-parameter code, in any program. The third
            // looks only within the same ProgramID and skips the row whose ID is ProgramFormulaID.
            // Passing 0 for a new formula flags any existing match. When editing formula 12,
            // keeping its own code passes, but a code already used by formula 15 in the same
            // program fails.
            sql = @"
if exists (select 1 from dbo.MMBOMDoorParm 
	where BOMParmCode = @FormulaCode)
begin
	raiserror( 80001, 11, 1, 60004,'编码与下单参数编码冲突，请修改！' )
	return
end

if exists (select 1 from dbo.WPProgramParm 
	where ParmCode = @FormulaCode)
begin
	raiserror( 80001, 11, 1, 60004,'编码与自定义参数编码冲突，请修改！' )
	return
end

if exists (select 1 from dbo.WPProgramFormula 
	where ProgramID = @ProgramID and FormulaCode = @FormulaCode and ProgramFormulaID <> @ProgramFormulaID)
begin
	raiserror( 80001, 11, 1, 60004,'编码已存在，不能重复！' )
	return
end
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

    }
}
