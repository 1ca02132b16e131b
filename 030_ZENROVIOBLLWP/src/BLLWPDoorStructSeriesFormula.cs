/*
 * Keeps door-structure series formulas and their child condition rows in step, using one
 * data-access object for the formula and another for its conditions. Insert writes the formula
 * first and then inserts each condition row under the ID it gets back. Update rewrites the formula
 * and collects the existing condition IDs into one list, which goes to the condition layer. It
 * then updates the rows that carry an ID and inserts the rest. Delete removes the conditions
 * before the formula, and every call reuses the caller's DALExecuteArgs.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPDoorStructSeriesFormula : BLLObjectBase
    {
        private IDALWP.IDALWPDoorStructSeriesFormula dalDoorStructSeriesFormula;

        private IDALWP.IDALWPDoorStructSeriesFormulaCondition dalDoorStructSeriesFormulaCondition;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLWPDoorStructSeriesFormula()
        {
            i.cj.ekx();
            dpu(this);
            dalDoorStructSeriesFormula = (IDALWP.IDALWPDoorStructSeriesFormula)DataOpeartion.CreateWPDoorStructSeriesFormula();
            dalDoorStructSeriesFormulaCondition = (IDALWP.IDALWPDoorStructSeriesFormulaCondition)DataOpeartion.CreateWPDoorStructSeriesFormulaCondition();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // The case labels are out of numeric order but each breaks, so order does not matter:
            // 1230801 gives the Update name and any unlisted code gives "".
            string result;
            switch (iSPType)
            {
            case 1230800:
                result = "WPDoorStructSeriesFormula_Insert";
                break;
            default:
                result = "";
                break;
            case 1230802:
                result = "WPDoorStructSeriesFormula_Delete";
                break;
            case 1230801:
                result = "WPDoorStructSeriesFormula_Update";
                break;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorStructSeriesFormula_Insert(DALExecuteArgs args, out t_BigID DoorStructSeriesFormulaID, t_BigID DoorStructSeriesID, t_BigID UnitProgramID, t_nCode FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, t_nText FormulaSQL, t_Table dtDoorStructSeriesFormulaCondition)
        {
            // The formula code is passed as a string to these three calls before anything is
            // written, and Update repeats the same sequence.
            f.bs.cvr(FormulaCode.Value.ToString());
            f.bs.cvt(FormulaCode.Value.ToString());
            f.bs.cvs(FormulaCode.Value.ToString());
            dalDoorStructSeriesFormula.Insert(args, out DoorStructSeriesFormulaID, DoorStructSeriesID, UnitProgramID, FormulaCode, FormulaName, DoorParmDBType, FormulaSQL);
            DataTable dataTable = dtDoorStructSeriesFormulaCondition.Value;
            long? formulaID = DoorStructSeriesFormulaID.Value;
            // Conditions are written only if the formula got a positive ID and a table was given.
            // A null ID makes the lifted comparison false, so null, 0 or a missing table all skip
            // the rows.
            if (formulaID > 0L && dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    t_BigID conditionID = default(t_BigID);
                    t_nText conditionFormula = new t_nText(row["ConditionFormula"].ToString());
                    t_Formula valueFormula = new t_Formula(row["ValueFormula"].ToString());
                    // A blank DetailIndex cell becomes 0, so "" gives 0 and "3" gives 3.
                    t_ID detailIndex = new t_ID((int?)Convert.ToInt32(row["DetailIndex"].ToString() != "" ? row["DetailIndex"] : (object)0));
                    // Each row is inserted as a new condition linked to the formula ID that the
                    // header insert returned.
                    dalDoorStructSeriesFormulaCondition.WPDoorStructSeriesFormulaCondition_Insert(args, out conditionID, DoorStructSeriesFormulaID, conditionFormula, valueFormula, detailIndex);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorStructSeriesFormula_Update(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID, t_BigID DoorStructSeriesID, t_BigID UnitProgramID, t_nCode FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, t_nText FormulaSQL, t_Table dtDoorStructSeriesFormulaCondition)
        {
            f.bs.cvr(FormulaCode.Value.ToString());
            f.bs.cvt(FormulaCode.Value.ToString());
            f.bs.cvs(FormulaCode.Value.ToString());
            dalDoorStructSeriesFormula.Update(args, DoorStructSeriesFormulaID, DoorStructSeriesID, UnitProgramID, FormulaCode, FormulaName, DoorParmDBType, FormulaSQL);
            DataTable dataTable = dtDoorStructSeriesFormulaCondition.Value;
            long? formulaID = DoorStructSeriesFormulaID.Value;
            if (formulaID > 0L && dataTable != null)
            {
                // The list starts as "0", so it is never empty. For example, rows with IDs 12 and
                // 15 and one blank row give "0,12,15".
                string conditionIDList = "0";
                foreach (DataRow row in dataTable.Rows)
                {
                    // TrimEnd with an empty array trims trailing whitespace. Rows whose ID is
                    // blank are new, so they are left out of the list.
                    string conditionIDText = row["DoorStructSeriesFormulaConditionID"].ToString().TrimEnd(new char[0]);
                    if (conditionIDText != "")
                    {
                        conditionIDList = conditionIDList + "," + conditionIDText;
                    }
                }
                // Runs once, with the formula ID and the full collected list, before the second
                // loop updates or inserts any condition row.
                dalDoorStructSeriesFormulaCondition.DeleteByDoorStructSeriesFormulaConditionIDstr(args, DoorStructSeriesFormulaID, new t_nDesc(conditionIDList));

                foreach (DataRow row in dataTable.Rows)
                {
                    t_BigID conditionID = default(t_BigID);
                    t_nText conditionFormula = new t_nText(row["ConditionFormula"].ToString());
                    t_Formula valueFormula = new t_Formula(row["ValueFormula"].ToString());
                    t_ID detailIndex = new t_ID((int?)Convert.ToInt32(row["DetailIndex"].ToString() != "" ? row["DetailIndex"] : (object)0));
                    // A row with an ID is updated in place, its ID cell read as a long. A row
                    // without one is inserted as a new condition under this formula.
                    if (row["DoorStructSeriesFormulaConditionID"].ToString() != "")
                    {
                        conditionID.SetValueWithObject(Convert.ToInt64(row["DoorStructSeriesFormulaConditionID"]));
                        dalDoorStructSeriesFormulaCondition.WPDoorStructSeriesFormulaCondition_Update(args, conditionID, DoorStructSeriesFormulaID, conditionFormula, valueFormula, detailIndex);
                    }
                    else
                    {
                        dalDoorStructSeriesFormulaCondition.WPDoorStructSeriesFormulaCondition_Insert(args, out conditionID, DoorStructSeriesFormulaID, conditionFormula, valueFormula, detailIndex);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorStructSeriesFormula_Delete(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID)
        {
            // Conditions go first and the formula second, and both calls use the same args.
            dalDoorStructSeriesFormulaCondition.DeleteByDoorStructSeriesFormulaID(args, DoorStructSeriesFormulaID);
            dalDoorStructSeriesFormula.Delete(args, DoorStructSeriesFormulaID);
        }
    }
}
