/*
 * Declares formula operations: building generated SQL, approving and unapproving, lookups by door
 * BOM header or parameter reference, an existence check, deletion and copying. Every member takes
 * DALExecuteArgs first. Two lookups return a DataTable directly, and the others use ref, out or a
 * bool.
 */
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// 门窗公式
    /// </summary>
    public interface IBLLWPFormula
    {
        /// <summary>
        /// GenerateSQL is passed by ref, so the implementation can read it and replace it. Related
        /// parameter codes come back through the out list.
        /// </summary>
        void WPFormula_GetFormula(DALExecuteArgs args, t_BigID FormulaID, ref t_nText GenerateSQL,
            List<string> listFixationParmCode, List<string> lisCodeCal, out List<string> lstRelateParm, string strParmCode);

        /// <summary>
        /// Approve takes SQL text alongside the ID, while unapprove takes only the ID.
        /// </summary>
        void WPFormula_ApproveOnly(DALExecuteArgs args, t_BigID FormulaID, t_nText GenerateSQL);
        void WPFormula_UnApproveOnly(DALExecuteArgs args, t_BigID FormulaID);
        void WPFormula_GetByBOMDoorHeaderID(DALExecuteArgs args, t_BigID BOMDoorHeaderID, ref t_BigDesc FormulaIDStr);

        /// <summary>
        /// 处理表达式并将结果返回给调用者
        /// </summary>
        /// <param name="args"></param>
        /// <param name="Formula"></param>
        void WPFormula_HandleFormula(DALExecuteArgs args, ref t_Formula Formula);
        DataTable WPFormula_GetAllByBOMDoorHeaderID(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// 通用公式编码是否已存在
        /// </summary>
        /// <returns></returns>
        bool WPFormula_ExistsBOMCommonFormulaCode(DALExecuteArgs args, t_nCode Code);

        DataTable WPFormula_GetAllByParmTypeRefID(DALExecuteArgs args,
            t_BigID FormulaParmTypeRefID, t_Status FormulaParmType);


        void WPFormula_Delete(DALExecuteArgs args, t_BigID FormulaID);

        /// <summary>
        /// Copy takes the target door BOM header, program and reference IDs and returns nothing
        /// about the new formula.
        /// </summary>
        void WPFormula_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID NewBOMDoorHeaderID
            , t_BigID NewProgramID, t_BigID NewFormulaParmTypeRefID);
    }
}
