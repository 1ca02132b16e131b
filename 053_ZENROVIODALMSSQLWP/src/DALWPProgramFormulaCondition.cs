/*
 * Stores the condition rows of dbo.WPProgramFormulaCondition, each tied to a formula by
 * ProgramFormulaID and ordered by a DetailIndex, using parameterized SQL that DBHelper runs.
 * Besides single-row insert, update and delete, it can remove a formula's conditions in bulk,
 * either all of them or all except a given list of IDs. It can also read a formula's conditions as
 * a DataTable. Update inserts a row when its ID is not found. A caller can therefore bring a
 * formula's condition list in line with an edited one: delete the IDs that were not sent, then
 * update or insert each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// 方案明细公式条件
	/// </summary>
    public class DALWPProgramFormulaCondition : IDALWPProgramFormulaCondition
    {
        /// <summary>
        /// 新增一条数据
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ProgramFormulaConditionID, 
		t_BigID ProgramFormulaID, t_nText ConditionFormula, t_Formula ValueFormula, 
		t_nDesc Description, t_ID DetailIndex)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

			// Gives the out value its required initial assignment; the real identity replaces it
			// after execution.
			ProgramFormulaConditionID = default(t_BigID);

			parameters = new TSDbParameterCollection();
			// Only this parameter gets the true flag, and its Value is read after the batch,
			// holding the scope_identity() that the SQL assigns.
			parameters.Add(new TSDbParameter("ProgramFormulaConditionID", ProgramFormulaConditionID, true));
			parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID));
			parameters.Add(new TSDbParameter("ConditionFormula", ConditionFormula));
			parameters.Add(new TSDbParameter("ValueFormula", ValueFormula));
			parameters.Add(new TSDbParameter("Description", Description));
			parameters.Add(new TSDbParameter("DetailIndex", DetailIndex));

			sql = @"
insert dbo.WPProgramFormulaCondition(ProgramFormulaID, ConditionFormula, ValueFormula, Description, DetailIndex)
values(@ProgramFormulaID, @ConditionFormula, @ValueFormula, @Description, @DetailIndex)

set @ProgramFormulaConditionID = scope_identity()
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
			// Copies the new identity from the parameter's Value into the caller's t_BigID.
			ProgramFormulaConditionID.SetValueWithObject(((TSDbParameter)parameters["ProgramFormulaConditionID"]).Value);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(DALExecuteArgs args, 
		t_BigID ProgramFormulaConditionID, t_BigID ProgramFormulaID, t_nText ConditionFormula, 
		t_Formula ValueFormula, t_nDesc Description, t_ID DetailIndex)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ProgramFormulaConditionID", ProgramFormulaConditionID));
			parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID));
			parameters.Add(new TSDbParameter("ConditionFormula", ConditionFormula));
			parameters.Add(new TSDbParameter("ValueFormula", ValueFormula));
			parameters.Add(new TSDbParameter("Description", Description));
			parameters.Add(new TSDbParameter("DetailIndex", DetailIndex));

			// This is an upsert. An ID with no row, such as 0 for a new condition, takes the
			// insert branch, which creates a fresh identity instead of using the passed ID, and
			// the method does not return that identity. The update branch matches by condition ID
			// only and leaves ProgramFormulaID as stored.
			sql = @"
if exists (select 1 from dbo.WPProgramFormulaCondition where ProgramFormulaConditionID = @ProgramFormulaConditionID)
begin
    update  dbo.WPProgramFormulaCondition
    set     ConditionFormula = @ConditionFormula,
            ValueFormula = @ValueFormula,
            Description = @Description,
            DetailIndex = @DetailIndex
    where   ProgramFormulaConditionID = @ProgramFormulaConditionID
end
else
begin
    insert dbo.WPProgramFormulaCondition(ProgramFormulaID, ConditionFormula, ValueFormula, Description, DetailIndex)
    values(@ProgramFormulaID, @ConditionFormula, @ValueFormula, @Description, @DetailIndex)
end
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ProgramFormulaConditionID)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ProgramFormulaConditionID", ProgramFormulaConditionID));

			// Deleting an ID that does not exist affects zero rows.
			sql = @"
delete  dbo.WPProgramFormulaCondition
where   ProgramFormulaConditionID = @ProgramFormulaConditionID
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }


        /// <summary>
        /// 按方案公式ID删除记录
        /// </summary>
        /// <param name="args">数据操作参数</param>
        /// <param name="ProgramFormulaID">方案公式ID</param>
        public void DeleteByProgramFormulaID(DALExecuteArgs args, t_BigID ProgramFormulaID)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID));

            // Removes every condition of the formula; a formula with none affects zero rows.
            sql = @"
delete	dbo.WPProgramFormulaCondition
where	ProgramFormulaID = @ProgramFormulaID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>
        /// 按ProgramFormulaConditionIDstr删除记录
        /// </summary>
        /// <param name="args">数据操作参数</param>
        /// <param name="ProgramFormulaID">方案公式ID</param>
        /// <param name="ProgramFormulaConditionIDstr">条件明细ProgramFormulaConditionIDstr字符串</param>
        public void DeleteByProgramFormulaConditionIDstr(DALExecuteArgs args, t_BigID ProgramFormulaID, t_nDesc ProgramFormulaConditionIDstr)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID));

            // Only items that parse as a long are kept and then written back with ToString(), so
            // the text placed into the SQL holds digits, minus signs and commas only. Blank items,
            // non-numbers and values too large for a long are dropped.
            List<string> conditionIDs = new List<string>();
            // Convert.ToString returns an empty string for a null Value. Splitting it gives one
            // empty item that fails to parse, so the list ends up empty.
            foreach (string item in Convert.ToString(ProgramFormulaConditionIDstr.Value).Split(','))
            {
                long conditionID;
                if (long.TryParse(item.Trim(), out conditionID))
                    conditionIDs.Add(conditionID.ToString());
            }

            // Deletes the formula's conditions whose IDs are not in the list. For example, "5,
            // 7,x" becomes "5,7", and every other condition of that formula is removed. An empty
            // list uses a subquery that returns no rows, and NOT IN over no rows is true for every
            // row, so all of the formula's conditions are deleted.
            sql = string.Format(@"
delete	dbo.WPProgramFormulaCondition
where	ProgramFormulaID = @ProgramFormulaID and 
        ProgramFormulaConditionID not in ({0})
", conditionIDs.Count > 0 ? string.Join(",", conditionIDs) : "select null where 1 = 0");

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }


        /// <summary>
        /// 按方案公式ID获取方案明细条件
        /// </summary>
        /// <param name="args">数据操作参数</param>
        /// <param name="ProgramFormulaID">方案公式ID</param>
        /// <returns>方案明细条件</returns>
        public DataTable WPProgramFormulaCondition_Get(DALExecuteArgs args, t_BigID ProgramFormulaID)
        {
            TSDbParameterCollection parameters = null;
            string sql = "";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProgramFormulaID", ProgramFormulaID));

            sql = @"
select	* 
from	dbo.WPProgramFormulaCondition
where	ProgramFormulaID = @ProgramFormulaID
";

            // The query returns every column of the formula's condition rows in no set order,
            // since there is no ORDER BY. The result is cast to DataTable, so this relies on
            // DBHelper returning one.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

    }
}
