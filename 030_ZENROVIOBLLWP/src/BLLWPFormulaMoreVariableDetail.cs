/*
 * Replaces the condition detail rows under one multi-variable formula header and then re-approves
 * some of the formulas it lists. The insert/update method builds a delegate and hands it to
 * DBHelper.ExecInTrans, so every data call inside receives the same execution args. The delete
 * runs first, then one insert per condition row, and then each listed formula is read and,
 * depending on its parameter types, has its SQL regenerated and is approved. The dispatch override
 * maps type code 1221610 to this method's name.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL._String;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFormulaMoreVariableDetail : BLLObjectBase
    {

        #region << Var Define >>

        /// <summary>
        /// Created by the data-operation factory in the constructor; it does the detail delete and
        /// insert calls.
        /// </summary>
        public IDALWPFormulaMoreVariableDetail mWPFormulaMoreVariableDetail;
        /// <summary>
        /// Used to read each listed formula, generate its SQL and approve it.
        /// </summary>
        public BLLWPFormula mWPFormula;

        #endregion

        #region << Construction >>

        public BLLWPFormulaMoreVariableDetail()
        {
            mWPFormulaMoreVariableDetail = DataOpeartion.CreateWPFormulaMoreVariableDetail() as IDALWPFormulaMoreVariableDetail;
            mWPFormula = new BLLWPFormula();
        }

        #endregion


        #region << Method >>

        /// <summary>
        /// Only code 1221610 is mapped; any other code gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string SPTypeMethod = "";
            switch (iSPType)
            {
                case 1221610: SPTypeMethod = "WPFormulaMoreVariableDetail_InsertUpdate"; break;
            }
            return SPTypeMethod;
        }


        public void WPFormulaMoreVariableDetail_InsertUpdate(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID, t_nDesc strFormulaIDs, t_Formula ElseValueFormula, t_ID ConditionColumnCount, t_Table DTSingleCondition)
        {
            // Normalized here because it is passed to the delete call inside the transaction.
            ElseValueFormula.IsNullToEmpty();
            DBHelper.ExecInTransDelegate execInTransDelegate = delegate(DALExecuteArgs e)
            {
                // The delete runs before the inserts, with the header ID, formula ID list, column
                // count and else formula.
                this.mWPFormulaMoreVariableDetail.WPFormulaMoreVariableDetail_Delete(e, FormulaMoreVariableHeaderID, strFormulaIDs, ConditionColumnCount, ElseValueFormula);
                // A null table ends the delegate here, so the formula approval loop below is
                // skipped too.
                if (DTSingleCondition.Value == null)
                {
                    return;
                }
                foreach (DataRow dr in DTSingleCondition.Value.Rows)
                {
                    t_BigID FormulaMoreVariableDetailID = default(t_BigID);

                    // Each row supplies ten condition columns, five variable columns and its
                    // DetailIndex; the new detail ID comes back through the out parameter.
                    this.mWPFormulaMoreVariableDetail.WPFormulaMoreVariableDetail_Insert(e, FormulaMoreVariableHeaderID, new t_Formula(dr["HorCondition1"]),
                        new t_Formula(dr["HorCondition2"]), new t_Formula(dr["HorCondition3"]),
                        new t_Formula(dr["HorCondition4"]), new t_Formula(dr["HorCondition5"]),
                        new t_Formula(dr["HorCondition6"]), new t_Formula(dr["HorCondition7"]),
                        new t_Formula(dr["HorCondition8"]), new t_Formula(dr["HorCondition9"]),
                        new t_Formula(dr["HorCondition10"]), new t_Formula(dr["Variable1"]),
                        new t_Formula(dr["Variable2"]), new t_Formula(dr["Variable3"]),
                        new t_Formula(dr["Variable4"]), new t_Formula(dr["Variable5"]),
                        ConditionColumnCount, new t_ID(dr["DetailIndex"]), out FormulaMoreVariableDetailID
                        );
                    // Writing the new ID back gives the caller's table the stored IDs.
                    dr["FormulaMoreVariableDetailID"] = Convert.ToInt64(FormulaMoreVariableDetailID.Value);
                }
                // Marks the written-back rows as unchanged.
                DTSingleCondition.Value.AcceptChanges();

                // The IDs are comma-separated text, for example "12,15" gives 12 and 15; an empty
                // or non-numeric entry makes Convert.ToInt64 throw.
                string[] strArrFormulaID = strFormulaIDs.Value.Split(',');
                for (int i = 0; i <= strArrFormulaID.Length - 1; i++)
                {
                    t_BigID FormulaID = new t_BigID(Convert.ToInt64(strArrFormulaID[i]));
                    DataTable dtFormulaInfo = mWPFormula.WPFormula_Get(e, FormulaID);
                    if (dtFormulaInfo != null)
                    {
                        // Only the first row is read, so the result is expected to hold at least
                        // one row.
                        string FormulaParmType = dtFormulaInfo.Rows[0]["FormulaParmType"].ToString();
                        string FormulaParmInitType = dtFormulaInfo.Rows[0]["FormulaParmInitType"].ToString();
                        bool IsApprove = false;
                        // Types 0 and 1 are approved only when the init type is "1"; types 5 and 6
                        // always are; for example, type "1" with init "0" is skipped.
                        if (FormulaParmType == "0" || FormulaParmType == "1")
                        {
                            if (FormulaParmInitType == "1")
                            {
                                IsApprove = true;
                            }
                        }
                        else if (FormulaParmType == "5" || FormulaParmType == "6")
                        {
                            IsApprove = true;
                        }
                        if (IsApprove)
                        {
                            t_nText GenerateSQL = default(t_nText);
                            List<string> listSQL;
                            mWPFormula.WPFormula_GetFormula(e, new t_BigID(FormulaID.Value.Value), ref GenerateSQL, new List<string>(), new List<string>(), out listSQL, "");
                            // The generated SQL is normalized before it is passed to the approval
                            // call.
                            GenerateSQL.IsNullToEmpty();
                            mWPFormula.WPFormula_ApproveOnly(e, new t_BigID(FormulaID.Value.Value), GenerateSQL);
                        }
                    }
                }

            };
            DBHelper.ExecInTrans(args, execInTransDelegate);
        }

        #endregion
    }
}
