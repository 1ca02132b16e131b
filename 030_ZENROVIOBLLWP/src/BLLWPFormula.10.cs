/*
 * Nested helpers save one formula and its condition or variable data, each through an Execute
 * method that passes the same DALExecuteArgs to every data-access call. FormulaSaveScope carries
 * the edited row, the type values, the linked formula IDs, the source formula to copy from and the
 * owning BLLWPFormula, whose idal, idalMore and idalSingle objects do the work. The two condition
 * savers insert a new formula when RowIndex is -1 and otherwise update the existing one. They then
 * replace its condition rows with copies taken from SourceFormulaID. The variable savers write one
 * formula per expression row, then copy the variable details using an IndexMap from save position
 * to row key.
 */
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLWP.IBLLWPFormula
    {
        /// <summary>
        /// Shared inputs for one save; none of the savers here change its fields.
        /// </summary>
        private sealed class FormulaSaveScope
        {
            /// <summary>
            /// Row holding the edited values; the columns read include FormulaCode, FormulaName,
            /// DoorParmDBType, FormulaParmType, Description, BOMDoorParmID, ElseValueFormula and,
            /// for the multi-condition case, MoreConditionColumnCount.
            /// </summary>
            public DataRow FormulaRow;
            public int FormulaType;
            public t_BigID ParentFormulaID; //表格输入公式ID
            public t_BigID UpperFormulaID; //上级公式
            public t_BigID LowerFormulaID; //下级公式
            public int InputType;
            public t_BigID SourceFormulaID;
            /// <summary>
            /// Instance whose data-access fields every Execute method calls through.
            /// </summary>
            public BLLWPFormula Owner;
        }

        private sealed class MoreConditionSave
        {
            public int RowIndex;
            public t_BigID FormulaID;
            public FormulaSaveScope Scope;

            internal void Execute(DALProfile.DALExecuteArgs e)
            {
                DataRow formulaElseValue = Scope.FormulaRow;
                // -1 means the formula has no saved row yet and must be inserted; any other value
                // updates the formula already named by FormulaID.
                if (RowIndex == -1)
                {
                    t_BigID lNewFormulaID = new t_BigID();
                    t_BigID lNewSubFormulaID = new t_BigID();
                    // InsertFew returns two IDs; only the first is kept here, as the saved
                    // formula's ID.
                    Scope.Owner.idal.WPFormula_InsertFew(e, ref lNewFormulaID, ref lNewSubFormulaID,
                        new t_Code(formulaElseValue["FormulaCode"]),
                        new t_nDesc(formulaElseValue["FormulaName"]),
                        new t_Status(formulaElseValue["DoorParmDBType"]),
                        new t_Status((object)Scope.FormulaType),
                        Scope.ParentFormulaID,
                        Scope.UpperFormulaID,
                        Scope.LowerFormulaID,
                        new t_Status(formulaElseValue["FormulaParmType"]),
                        new t_Status((object)Scope.InputType),
                        new t_nDesc(formulaElseValue["Description"]),
                        new t_ID(formulaElseValue["BOMDoorParmID"]));
                    // Write the new ID into FormulaID so the column-count, Else-formula, delete
                    // and copy calls below all target the inserted formula.
                    FormulaID.SetValueWithObject(lNewFormulaID.Value);
                }
                else
                {
                    // The update path only changes code, name, DB type, description and
                    // BOMDoorParmID; formula type, linked IDs and input type are not passed.
                    Scope.Owner.idal.WPFormula_UpdateFew(e, FormulaID,
                        new t_Code(formulaElseValue["FormulaCode"]),
                        new t_nDesc(formulaElseValue["FormulaName"]),
                        new t_Status(formulaElseValue["DoorParmDBType"]),
                        new t_nDesc(formulaElseValue["Description"]),
                        new t_ID(formulaElseValue["BOMDoorParmID"]));
                }
                Scope.Owner.idal.WPFormula_UpdateMoreConditionColumnCount(e, FormulaID, new t_ID(formulaElseValue["MoreConditionColumnCount"]));
                //更新Else公式
                Scope.Owner.idal.WPFormula_UpdateElseValueFormula(e, FormulaID, new t_Formula(formulaElseValue["ElseValueFormula"]));
                //删除掉公式的多条件
                Scope.Owner.idalMore.WPFormulaMoreCondition_DeleteOnly(e, FormulaID);
                // Deleting first keeps the conditions copied from SourceFormulaID from being added
                // on top of the old ones.
                Scope.Owner.idalMore.WPFormulaMoreCondition_Copy(e, Scope.SourceFormulaID, FormulaID);
            }
        }

        private sealed class MoreVariableInsert
        {
            /// <summary>
            /// Expression rows keyed by caller-chosen ints; each row becomes one formula.
            /// </summary>
            public Dictionary<int, DataRow> ExpreRows;
            /// <summary>
            /// Filled by position (1, 2, ...) with the new formula IDs; it must not already hold
            /// those positions, since Dictionary.Add throws on a duplicate key.
            /// </summary>
            public Dictionary<int, t_BigID> ExpreFormulaIDs;
            /// <summary>
            /// Maps save position to ExpreRows key; it is passed to the detail copy.
            /// </summary>
            public Dictionary<int, int> IndexMap;
            public t_ID HeaderColumnID;
            public t_BigID SourceFormulaID;
            public FormulaSaveScope Scope;

            internal void Execute(DALProfile.DALExecuteArgs e)
            {
                // Position counter starting at 1; the first row creates the group and later rows
                // get i as their ordinal.
                int i = 1;
                t_BigID lSingleFormulaID = default(t_BigID);
                foreach (int lk in ExpreRows.Keys)
                {
                    DataRow lExpreRow = ExpreRows[lk];
                    t_BigID lExpreFormulaID = new t_BigID();
                    if (i == 1)
                    {
                        // The first row is inserted with InsertFew, which also returns
                        // lSingleFormulaID, the ID that every later row is attached to.
                        Scope.Owner.idal.WPFormula_InsertFew(e, ref lExpreFormulaID, ref lSingleFormulaID,
                            new t_Code(lExpreRow["FormulaCode"]),
                            new t_nDesc(lExpreRow["FormulaName"]),
                            new t_Status(lExpreRow["DoorParmDBType"]),
                            new t_Status((object)Scope.FormulaType),
                            Scope.ParentFormulaID,
                            Scope.UpperFormulaID,
                            Scope.LowerFormulaID,
                            new t_Status(lExpreRow["FormulaParmType"]),
                            new t_Status((object)Scope.InputType),
                            new t_nDesc(lExpreRow["Description"]),
                            new t_ID(Scope.FormulaRow["BOMDoorParmID"]));
                    }
                    else
                    {
                        // Later rows hang under lSingleFormulaID with ordinal i; for keys 3 and 7,
                        // key 7 is inserted with ordinal 2 and IndexMap becomes {1:3, 2:7}.
                        Scope.Owner.idal.WPFormula_InsertVariable(e, ref lExpreFormulaID,
                            new t_Code(lExpreRow["FormulaCode"]),
                            new t_nDesc(lExpreRow["FormulaName"]),
                            new t_Status(lExpreRow["DoorParmDBType"]),
                            new t_Status((object)Scope.FormulaType),
                            Scope.ParentFormulaID,
                            Scope.UpperFormulaID,
                            Scope.LowerFormulaID,
                            new t_Status(lExpreRow["FormulaParmType"]),
                            lSingleFormulaID,
                            new t_ID(i),
                            new t_Status((object)Scope.InputType),
                            new t_nDesc(lExpreRow["Description"]));
                    }
                    Scope.Owner.idal.WPFormula_UpdateElseValueFormula(e, lExpreFormulaID, new t_Formula(lExpreRow["ElseValueFormula"]));
                    ExpreFormulaIDs.Add(i, lExpreFormulaID);
                    IndexMap.Add(i, lk);
                    i++;
                }
                // The column count is the row total; with no rows the loop inserts nothing, and
                // this call and the copy receive lSingleFormulaID at its default value.
                Scope.Owner.idal.WPFormulaMoreVariableHeader_UpdateColumnCount(e, lSingleFormulaID, HeaderColumnID, new t_ID(ExpreRows.Count));
                //复制公式变量
                Scope.Owner.idal.WPFormulaMoreVariableDetail_Copy(e, SourceFormulaID, lSingleFormulaID, IndexMap);
            }
        }

        private sealed class MoreVariableUpdate
        {
            public t_BigID FormulaID;
            public MoreVariableInsert Variables;

            internal void Execute(DALProfile.DALExecuteArgs e)
            {
                FormulaSaveScope scope = Variables.Scope;
                // Detach the existing expression formulas from the header first; the loop re-links
                // those that are already saved, at their new positions.
                scope.Owner.idal.WPFormulaMoreVariableHeader_ClearFormulaID(e, FormulaID);
                int j = 1;
                foreach (int lk in Variables.ExpreRows.Keys)
                {
                    DataRow lModeExpreRow = Variables.ExpreRows[lk];
                    // Looked up by ExpreRows key, so ExpreFormulaIDs needs an entry for every key
                    // or the indexer throws.
                    t_BigID mFormulaID = Variables.ExpreFormulaIDs[lk];
                    long? lExistingID = mFormulaID.Value;
                    // A null Value marks an expression not saved yet; those rows are inserted and
                    // the rest are updated.
                    if (lExistingID.HasValue)
                    {
                        // Update the saved expression, then link it back to the header at position
                        // j.
                        scope.Owner.idal.WPFormula_UpdateFew(e, mFormulaID,
                            new t_Code(lModeExpreRow["FormulaCode"]),
                            new t_nDesc(lModeExpreRow["FormulaName"]),
                            new t_Status(lModeExpreRow["DoorParmDBType"]),
                            new t_nDesc(lModeExpreRow["Description"]),
                            new t_ID(scope.FormulaRow["BOMDoorParmID"]));
                        //关联MoreHeader
                        scope.Owner.idal.WPFormulaMoreVariableHeader_UpdateFormulaID(e, FormulaID, mFormulaID, j);
                    }
                    else
                    {
                        // Insert the new expression with FormulaID as its group ID and j as its
                        // ordinal.
                        scope.Owner.idal.WPFormula_InsertVariable(e, ref mFormulaID,
                            new t_Code(lModeExpreRow["FormulaCode"]),
                            new t_nDesc(lModeExpreRow["FormulaName"]),
                            new t_Status(lModeExpreRow["DoorParmDBType"]),
                            new t_Status((object)scope.FormulaType),
                            scope.ParentFormulaID,
                            scope.UpperFormulaID,
                            scope.LowerFormulaID,
                            new t_Status(lModeExpreRow["FormulaParmType"]),
                            FormulaID,
                            new t_ID(j),
                            new t_Status((object)scope.InputType),
                            new t_nDesc(lModeExpreRow["Description"]));
                        // Store the produced ID under the same key so the caller's dictionary
                        // holds it.
                        Variables.ExpreFormulaIDs[lk] = mFormulaID;
                    }
                    scope.Owner.idal.WPFormula_UpdateElseValueFormula(e, mFormulaID, new t_Formula(lModeExpreRow["ElseValueFormula"]));
                    // IndexMap must not already hold j, because Add throws on a duplicate key.
                    Variables.IndexMap.Add(j, lk);
                    j++;
                }
                // The header count and the detail copy use FormulaID and the final row count.
                scope.Owner.idal.WPFormulaMoreVariableHeader_UpdateColumnCount(e, FormulaID, Variables.HeaderColumnID, new t_ID(Variables.ExpreRows.Count));
                scope.Owner.idal.WPFormulaMoreVariableDetail_Copy(e, Variables.SourceFormulaID, FormulaID, Variables.IndexMap);
            }
        }

        private sealed class SingleConditionSave
        {
            public int RowIndex;
            public t_BigID FormulaID;
            public FormulaSaveScope Scope;

            internal void Execute(DALProfile.DALExecuteArgs e)
            {
                DataRow formulaElseValue = Scope.FormulaRow;
                // Same insert-or-update rule as the multi-condition saver, but no condition column
                // count is written.
                if (RowIndex == -1)
                {
                    t_BigID lSingleExpreFormulaID = new t_BigID();
                    t_BigID lSingleFormulaID = new t_BigID();
                    Scope.Owner.idal.WPFormula_InsertFew(e, ref lSingleExpreFormulaID, ref lSingleFormulaID,
                        new t_Code(formulaElseValue["FormulaCode"]),
                        new t_nDesc(formulaElseValue["FormulaName"]),
                        new t_Status(formulaElseValue["DoorParmDBType"]),
                        new t_Status((object)Scope.FormulaType),
                        Scope.ParentFormulaID,
                        Scope.UpperFormulaID,
                        Scope.LowerFormulaID,
                        new t_Status(formulaElseValue["FormulaParmType"]),
                        new t_Status((object)Scope.InputType),
                        new t_nDesc(formulaElseValue["Description"]),
                        new t_ID(formulaElseValue["BOMDoorParmID"]));
                    // Keep the first ID from InsertFew as the saved formula's ID.
                    FormulaID.SetValueWithObject(lSingleExpreFormulaID.Value);
                }
                else
                {
                    Scope.Owner.idal.WPFormula_UpdateFew(e, FormulaID,
                        new t_Code(formulaElseValue["FormulaCode"]),
                        new t_nDesc(formulaElseValue["FormulaName"]),
                        new t_Status(formulaElseValue["DoorParmDBType"]),
                        new t_nDesc(formulaElseValue["Description"]),
                        new t_ID(formulaElseValue["BOMDoorParmID"]));
                }
                //更新Else公式
                Scope.Owner.idal.WPFormula_UpdateElseValueFormula(e, FormulaID, new t_Formula(formulaElseValue["ElseValueFormula"]));
                // Remove the formula's existing single conditions before copying in the source
                // formula's conditions.
                Scope.Owner.idalSingle.WPFormulaParmConditon_DeleteOnly(e, FormulaID);
                Scope.Owner.idalSingle.WPFormulaSingleCondition_Copy(e, Scope.SourceFormulaID, FormulaID);
            }
        }
    }
}
