/*
 * Data-access contract for the conditions under a program formula, each holding a condition
 * formula, a value formula, a description and a detail index. Every call takes the shared
 * DALExecuteArgs first.
 */
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPProgramFormulaCondition
    {
        void Insert(DALExecuteArgs args, out t_BigID ProgramFormulaConditionID,
           t_BigID ProgramFormulaID, t_nText ConditionFormula, t_Formula ValueFormula, t_nDesc Description, t_ID DetailIndex);
        void Update(DALExecuteArgs args, t_BigID ProgramFormulaConditionID,
           t_BigID ProgramFormulaID, t_nText ConditionFormula, t_Formula ValueFormula, t_nDesc Description, t_ID DetailIndex);
        void Delete(DALExecuteArgs args, t_BigID ProgramFormulaConditionID);
        void DeleteByProgramFormulaID(DALExecuteArgs args, t_BigID ProgramFormulaID);
        /// <summary>
        /// Removes conditions of one formula that are selected through the text parameter
        /// ProgramFormulaConditionIDstr.
        /// </summary>
        void DeleteByProgramFormulaConditionIDstr(DALExecuteArgs args, t_BigID ProgramFormulaID, t_nDesc ProgramFormulaConditionIDstr);
        DataTable WPProgramFormulaCondition_Get(DALExecuteArgs args, t_BigID ProgramFormulaID);
    }
}
