/*
 * Stores lattice formulas and their single-condition rows in dbo.WPLatticeFormula and
 * dbo.WPLatticeFormulaSingleCondition using parameterized T-SQL batches. Each method fills a
 * TSDbParameterCollection and runs one text batch through DBHelper.ExecuteNonQuery with the
 * caller's DALExecuteArgs. The two insert methods then copy the new identity back into their ref
 * argument. Conditions are linked to a formula through its LatticeFormulaID, and both delete
 * methods remove condition rows before changing or removing the parent row.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPLatticeFormula : IDALWPLatticeFormula
    {
        public void WPLatticeFormula_Insert(DALExecuteArgs args, ref t_BigID LatticeFormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_Status FormulaOperateType, t_Formula ElseValueFormula, t_nDesc Description)
        {
            TSDbParameterCollection pms = new TSDbParameterCollection();
            // The true flag is set on the parameter that the batch assigns with scope_identity().
            // After execution its Value holds the new key, so any value passed in is never
            // inserted.
            pms.Add(new TSDbParameter("LatticeFormulaID", LatticeFormulaID, true));
            pms.Add(new TSDbParameter("FormulaCode", FormulaCode));
            pms.Add(new TSDbParameter("FormulaName", FormulaName));
            pms.Add(new TSDbParameter("FormulaOperateType", FormulaOperateType));
            pms.Add(new TSDbParameter("ElseValueFormula", ElseValueFormula));
            pms.Add(new TSDbParameter("Description", Description));
            // scope_identity() returns the identity created by the insert in this same batch, not
            // one produced by triggers or by other sessions.
            const String cmdText = @"
insert dbo.WPLatticeFormula
(FormulaCode,FormulaName,FormulaOperateType,ElseValueFormula,Description)
values
(@FormulaCode,@FormulaName,@FormulaOperateType,@ElseValueFormula,@Description)

set	@LatticeFormulaID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, pms, false);
            // Writes through the ref argument, so the caller's variable holds the new
            // LatticeFormulaID once the call returns.
            LatticeFormulaID.SetValueWithObject(pms["LatticeFormulaID"].Value);

        }

        public void WPLatticeFormula_Update(DALExecuteArgs args, t_BigID LatticeFormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_Status FormulaOperateType, t_Formula ElseValueFormula, t_nDesc Description)
        {
            TSDbParameterCollection pms = new TSDbParameterCollection();
            pms.Add(new TSDbParameter("LatticeFormulaID", LatticeFormulaID));
            pms.Add(new TSDbParameter("FormulaCode", FormulaCode));
            pms.Add(new TSDbParameter("FormulaName", FormulaName));
            pms.Add(new TSDbParameter("FormulaOperateType", FormulaOperateType));
            pms.Add(new TSDbParameter("ElseValueFormula", ElseValueFormula));
            pms.Add(new TSDbParameter("Description", Description));
            const String cmdText = @"
update dbo.WPLatticeFormula set
    FormulaCode = @FormulaCode,
    FormulaName = @FormulaName,
    FormulaOperateType = @FormulaOperateType,
    ElseValueFormula = @ElseValueFormula,
    Description = @Description
where LatticeFormulaID = @LatticeFormulaID
";
            // The affected-row count is discarded, so an unknown LatticeFormulaID updates nothing
            // and raises no error here.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, pms, false);

        }

        public void WPLatticeFormula_Delete(DALExecuteArgs args, t_BigID LatticeFormulaID)
        {
            TSDbParameterCollection pms = new TSDbParameterCollection();
            pms.Add(new TSDbParameter("LatticeFormulaID", LatticeFormulaID));
            // Conditions are deleted before the parent row so that no condition rows are left
            // pointing at a removed formula. Both statements share the one parameter.
            const String cmdText = @"
delete dbo.WPLatticeFormulaSingleCondition where LatticeFormulaID = @LatticeFormulaID

delete dbo.WPLatticeFormula where LatticeFormulaID = @LatticeFormulaID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, pms, false);

        }

        public void WPLatticeFormulaSingleCondition_Delete(DALExecuteArgs args, t_BigID LatticeFormulaID, t_Formula ElseValueFormula)
        {
            TSDbParameterCollection pms = new TSDbParameterCollection();
            pms.Add(new TSDbParameter("LatticeFormulaID", LatticeFormulaID));
            pms.Add(new TSDbParameter("ElseValueFormula", ElseValueFormula));
            // Removes every condition of the formula, not just one, and in the same batch replaces
            // the formula's ElseValueFormula with the value passed in.
            const String cmdText = @"
delete dbo.WPLatticeFormulaSingleCondition 
where LatticeFormulaID = @LatticeFormulaID

update dbo.WPLatticeFormula set
ElseValueFormula = @ElseValueFormula
where LatticeFormulaID = @LatticeFormulaID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, pms, false);

        }

        public void WPLatticeFormulaSingleCondition_Insert(DALExecuteArgs args,ref t_BigID LatticeFormulaSingleConditionID, t_BigID LatticeFormulaID, t_Formula SingleCondition, t_Formula FormulaValue)
        {
            TSDbParameterCollection pms = new TSDbParameterCollection();
            pms.Add(new TSDbParameter("LatticeFormulaSingleConditionID", LatticeFormulaSingleConditionID, true));
            pms.Add(new TSDbParameter("LatticeFormulaID", LatticeFormulaID));
            pms.Add(new TSDbParameter("SingleCondition", SingleCondition));
            pms.Add(new TSDbParameter("FormulaValue", FormulaValue));
            // The condition is tied to its formula by LatticeFormulaID. Its new identity is
            // returned through the ref argument the same way as in WPLatticeFormula_Insert.
            const String cmdText = @"
insert dbo.WPLatticeFormulaSingleCondition
(LatticeFormulaID,SingleCondition,FormulaValue)
values
(@LatticeFormulaID,@SingleCondition,@FormulaValue)

set @LatticeFormulaSingleConditionID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, pms, false);
            LatticeFormulaSingleConditionID.SetValueWithObject(pms["LatticeFormulaSingleConditionID"].Value);
        }
    }
}
