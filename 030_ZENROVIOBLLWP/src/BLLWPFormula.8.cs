/*
 * Copies a formula block under new codes and names, and saves formula positions.
 * WPFormula_CopySelf parses a code/name string and reads the source formula's row through idal. It
 * refuses to proceed when the owning BOM door header or program is approved. Then, by
 * FormulaOperateType, it checks each new code and name with WPFormula_CheckExists before running
 * DBHelper.ExecInTransaction. WPFormulaPosition_Insert updates a position when its ID is set and
 * otherwise inserts one, returning the new ID through ref.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using System.Data;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula:ZENROVIO.BLLCommon.BLLObjectBase,ZENROVIO.IBLLWP.IBLLWPFormula
    {
        //复制新公式块
        public void WPFormula_CopySelf(DALExecuteArgs args,t_BigID FormulaID, 
            t_BigID BOMDoorHeaderID, t_BigID ProgramID, t_BigID FormulaParmTypeRefID,
            t_BigDesc NewFormulaCodeAndName)
        {
            // An empty input is a silent no-op rather than an error.
            if (string.IsNullOrEmpty(NewFormulaCodeAndName.Value))
            {
                return;
            }

            //新公式块的编码及名称：编码之间用逗号分隔，编码与名称之间用分号分隔
            string[] barr = NewFormulaCodeAndName.Value.Split(new string[] { ";" }, 
                StringSplitOptions.RemoveEmptyEntries);
            // For example, "A1,A2;N1,N2" gives barr ["A1,A2","N1,N2"]. "A1;" gives only one entry
            // because empty entries are removed, so the method returns quietly.
            if (barr.Length < 2)
            {
                return;
            }

            string[] fc1farr = barr[0].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            string[] fc1sarr = barr[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (fc1farr.Length == 0 || fc1sarr.Length == 0)
            {
                return;
            }
            // The codes and names are paired by index, so their counts must match. "A1,A2;N1"
            // throws.
            if (fc1farr.Length != fc1sarr.Length)
            {
                throw new System.Exception("输入的编码及名称不对称");
            }

            DataTable df = (DataTable)idal.WPFormula_GetFew(args, FormulaID);

            // When a BOM door header ID is given, only that header's approval is checked. The
            // program's approval is checked only when the header ID is null.
            if (BOMDoorHeaderID.Value.HasValue)
            {
                if (idal.MMBOMDoorHeader_HasApproved(args, BOMDoorHeaderID))
                {
                    throw new Exception("公式BOM已审核，不能复制新公式块");
                }
            }
            else if (idal.WPProgram_HasApproved(args, ProgramID))
            {
                throw new System.Exception("复制的新公式块已审核，不能复制");
            }

            // The approval checks run before this test, so an approved owner throws even when the
            // source formula is not found.
            if (df == null || df.Rows.Count == 0)
            {
                return;
            }

            DataRow dr = df.Rows[0];
            int FormulaOperateType = Convert.ToInt32(dr["FormulaOperateType"]);
            int FormulaParmInitType = Convert.ToInt32(dr["FormulaParmInitType"]);
            // A source with FormulaParmInitType 2 is never copied.
            if (FormulaParmInitType == 2)
            {
                return;
            }
            // The source's parameter type is passed as the status for every duplicate check below.
            int FormulaParmType = Convert.ToInt32(dr["FormulaParmType"]);

            // Types 0 and 1 use only the first code/name pair. Any further pairs are ignored.
            if (FormulaOperateType == 0 || FormulaOperateType == 1)
            {
                t_Code fecd = new t_Code(fc1farr[0]);
                t_nDesc fecn = new t_nDesc(fc1sarr[0]);
                WPFormula_CheckExists(args, new t_BigID(), fecd, fecn,
                    BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID, new t_Status((object)FormulaParmType), new t_Status());

                if (FormulaOperateType == 0)
                {
                    ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate dit = delegate
                    {
                    };
                    DBHelper.ExecInTransaction(args, dit);
                }
                else
                {
                    ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate dit_me = delegate
                    {
                    };
                    DBHelper.ExecInTransaction(args, dit_me);
                }
            }
            else if (FormulaOperateType == 2)
            {
                DataTable dh = (DataTable)idal.WPFormulaMoreVariableHeader_Get(args, FormulaID);
                if (dh == null || dh.Rows.Count == 0)
                {
                    return;
                }

                // Only the first header row is used.
                DataRow header = dh.Rows[0];
                t_BigID FormulaMoreVariableHeaderID = new t_BigID(header["FormulaMoreVariableHeaderID"]);
                t_ID ConditionColumnCount = new t_ID(header["ConditionColumnCount"]);

                // All four maps share the key di, counting from 1. de holds the source variable
                // row, dcode and dname hold the new code and name, and dg holds the Variable
                // column number i.
                Dictionary<int, DataRow> de = new Dictionary<int, DataRow>(0);
                Dictionary<int, t_Code> dcode = new Dictionary<int, t_Code>(0);
                Dictionary<int, t_nDesc> dname = new Dictionary<int, t_nDesc>(0);
                Dictionary<int, int> dg = new Dictionary<int, int>(0);

                int di = 0;
                // Scans columns Variable1FormulaID through Variable5FormulaID. Pairs are given out
                // in order to the variables found. For example, with Variable1 and Variable3 set
                // and two pairs, Variable1 gets pair 0 under key 1, and Variable3 gets pair 1
                // under key 2, with dg[2] = 3.
                for (int i = 1; i <= 5; ++i)
                {
                    t_BigID dj = default(t_BigID);
                    string dk = string.Format("Variable{0}FormulaID", i);
                    if (header[dk] != DBNull.Value)
                    {
                        dj.SetValueWithObject(header[dk]);
                    }
                    if (!dj.Value.HasValue)
                    {
                        continue;
                    }

                    DataTable dl = (DataTable)idal.WPFormula_GetFew(args, dj);
                    // Skips a variable whose formula is not found, and every later variable once
                    // the pairs run out. Surplus pairs are left unused.
                    if (dl == null || dl.Rows.Count == 0 || fc1farr.Length <= di)
                    {
                        continue;
                    }

                    DataRow fedu = dl.Rows[0];
                    t_Code fecd = new t_Code(fc1farr[di]);
                    t_nDesc fecn = new t_nDesc(fc1sarr[di]);
                    // The duplicate check runs before di is advanced, so a failing pair leaves the
                    // maps unchanged.
                    WPFormula_CheckExists(args, new t_BigID(), fecd, fecn,
                        BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID, new t_Status((object)FormulaParmType), new t_Status());

                    ++di;
                    de.Add(di, fedu);
                    dcode.Add(di, fecd);
                    dname.Add(di, fecn);
                    dg.Add(di, i);
                }

                ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate dit_ti = delegate
                {
                };
                DBHelper.ExecInTransaction(args, dit_ti);
            }
            else if (FormulaOperateType == 3)
            {
                // Type 3 uses only the first pair. Operate types other than 0 to 3 fall through
                // and do nothing.
                t_Code je = new t_Code(fc1farr[0]);
                t_nDesc jf = new t_nDesc(fc1sarr[0]);
                WPFormula_CheckExists(args, new t_BigID(), je, jf,
                    BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID, new t_Status((object)FormulaParmType), new t_Status());

                ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate dit_fm = delegate
                {
                };
                DBHelper.ExecInTransaction(args, dit_fm);
            }
        }

        public void WPFormulaPosition_Insert(DALExecuteArgs args, ref t_BigID FormulaPositionID,
            t_BigID ProgramID, t_BigID FormulaID, t_BigID FormulaMoreVariableHeaderID, t_Status FormulaOperateType, 
            t_Float Width, t_Float Height, t_Float PositionX, t_Float PositionY)
        {
            // A value in FormulaPositionID decides between update and insert. Callers pass an
            // empty ID to create a new position.
            long? jpk = FormulaPositionID.Value;
            if (jpk.HasValue)
            {
                idal.WPFormulaPosition_Update(args, FormulaPositionID, ProgramID, FormulaID,
                    FormulaMoreVariableHeaderID, FormulaOperateType, Width, Height, PositionX, PositionY);
            }
            else
            {
                // Insert fills FormulaPositionID through ref, so the caller receives the new key.
                idal.WPFormulaPosition_Insert(args, ref FormulaPositionID, ProgramID, FormulaID, FormulaMoreVariableHeaderID, 
                    FormulaOperateType, Width, Height, PositionX, PositionY);
            }
        }
    }
}
