/*
 * Two members of the partial formula class, both working through the shared idal data-access
 * object. WPFormula_GetHasParmBOM queries where the given formulas are in use now. It folds the
 * rows into one row per owning program or BOM door header, joining each formula's code and name,
 * then publishes the table through SetSelectResult. bmb checks whether a formula block taken from
 * formulaRow may be imported or updated against a matching referenced header. It throws on any
 * conflict, and otherwise returns the header's operate type and formula ID through its out and ref
 * parameters, or -1 and a default ID when no header exists.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLWP;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.IBLLMM;
using ZENROVIO.DBWork;
using ZENROVIO.Base;
using System.Data.Common;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula : BLLObjectBase, IBLLWPFormula
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFormula_GetHasParmBOM(DALExecuteArgs args, t_BigDesc FormulaIDs, t_Status FormulaParmType)
        {
            DataTable result = new DataTable("result");
            // A nonzero parm type builds a table keyed by ProgramID, and zero builds one keyed by
            // BOMDoorHeaderID. The two shapes have different columns, so the caller must know
            // which one to expect.
            if (FormulaParmType.Value.ToInt() != 0)
            {
                result.Columns.Add("ProgramID", typeof(long));
                result.Columns.Add("ParmCodeNames", typeof(string));
                result.Columns.Add("ProgramName", typeof(string));
                using (DataTable searchNowTable = idal.GetNowUsedByBosBBomUsed(args, FormulaIDs, FormulaParmType))
                {
                    // When the query returns null or no rows, the result keeps its columns but has
                    // no rows, and it is still published below.
                    if (searchNowTable != null && searchNowTable.Rows.Count > 0)
                    {
                        // pdic maps each ProgramID to its output row, so later rows for the same
                        // program extend that row instead of adding another. Example: rows (P1,
                        // F01, Alpha) and (P1, F02, Beta) give one row whose ParmCodeNames is
                        // "F01(Alpha)；F02(Beta)".
                        Dictionary<long, DataRow> pdic = new Dictionary<long, DataRow>();
                        foreach (DataRow dr in searchNowTable.Rows)
                        {
                            DataRow nr;
                            long pid = dr["ProgramID"].ToLong();
                            if (pdic.ContainsKey(pid))
                            {
                                nr = pdic[pid];
                                // The entries are joined with a full-width semicolon. ProgramName
                                // keeps the value from the first row seen for this program.
                                nr["ParmCodeNames"] = nr["ParmCodeNames"].ToString() + ("；") + dr["FormulaCode"].ToString().Trim() + "(" + dr["FormulaName"].ToString().Trim() + ")";
                            }
                            else
                            {
                                nr = result.NewRow();
                                nr["ProgramID"] = dr["ProgramID"];
                                nr["ProgramName"] = dr["ProgramName"];
                                nr["ParmCodeNames"] = dr["FormulaCode"].ToString().Trim() + "(" + dr["FormulaName"].ToString().Trim() + ")";
                                result.Rows.Add(nr);
                                pdic.Add(pid, nr);
                            }
                        }
                    }
                }
            }
            else
            {
                result.Columns.Add("BOMDoorHeaderID", typeof(long));
                result.Columns.Add("ParmCodeNames", typeof(string));
                result.Columns.Add("NCode", typeof(string));
                result.Columns.Add("NCodeName", typeof(string));
                using (DataTable searchNowTable1 = idal.GetNowUsedByBosBBomUsed(args, FormulaIDs, FormulaParmType))
                {
                    if (searchNowTable1 != null && searchNowTable1.Rows.Count > 0)
                    {
                        // This uses the same grouping as the program branch, keyed by
                        // BOMDoorHeaderID. NCode and NCodeName come from the first row seen for
                        // each header.
                        Dictionary<long, DataRow> dic = new Dictionary<long, DataRow>();
                        foreach (DataRow dr in searchNowTable1.Rows)
                        {
                            DataRow nr;
                            long hid = dr["BOMDoorHeaderID"].ToLong();
                            if (dic.ContainsKey(hid))
                            {
                                nr = dic[hid];
                                nr["ParmCodeNames"] = nr["ParmCodeNames"].ToString() + ("；") + dr["FormulaCode"].ToString().Trim() + "(" + dr["FormulaName"].ToString().Trim() + ")";
                            }
                            else
                            {
                                nr = result.NewRow();
                                nr["NCode"] = dr["NCode"];
                                nr["NCodeName"] = dr["NCodeName"];
                                nr["BOMDoorHeaderID"] = dr["BOMDoorHeaderID"];
                                nr["ParmCodeNames"] = dr["FormulaCode"].ToString().Trim() + "(" + dr["FormulaName"].ToString().Trim() + ")";
                                result.Rows.Add(nr);
                                dic.Add(hid, nr);
                            }

                        }
                    }
                }
            }
            // Accepting changes marks the newly added rows as unchanged, so the table reads as a
            // plain result rather than as pending inserts.
            result.AcceptChanges();
            // The table is handed back through args. The method returns nothing itself.
            SetSelectResult(args, result);
        }

        /// <summary>
        /// 更新或引入公式块参数
        /// </summary>
        /// <param name="planHeaderID">要引用的plan头ID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bmb(DALExecuteArgs args, DataRow formulaRow, CYSAREX.DWPUB.BLL.t_BigID planHeaderID, CYSAREX.DWPUB.BLL.t_BigID programID, CYSAREX.DWPUB.BLL.t_BigID bomHeaderID, int targetOperateType, out int operateType, ref t_BigID formulaID)
        {
            // Code, name and parm type are trimmed before use, so padded database values still
            // match stored codes.
            CYSAREX.DWPUB.BLL.t_Code code = new CYSAREX.DWPUB.BLL.t_Code(formulaRow["FormulaCode"].ToString().Trim());
            CYSAREX.DWPUB.BLL.t_nDesc name = new CYSAREX.DWPUB.BLL.t_nDesc(formulaRow["FormulaName"].ToString().Trim());
            int initType = formulaRow["FormulaParmInitType"].ToInt();
            CYSAREX.DWPUB.BLL.t_Status parmType = new CYSAREX.DWPUB.BLL.t_Status(formulaRow["FormulaParmType"].ToString().Trim());
            // The lookup for an existing referenced header is scoped by code, plan header,
            // program, BOM header and parm type. Only its first row is read.
            DataTable headerTable = (DataTable)idal.GetReferenceFormulaHeader(args, code, planHeaderID, programID, bomHeaderID, parmType);
            // These defaults stand for "no existing block" and survive when the lookup finds
            // nothing. That is why the operateType check below can tell a new block from an
            // update.
            operateType = -1;
            formulaID = default(CYSAREX.DWPUB.BLL.t_BigID);
            if (headerTable != null && headerTable.Rows.Count > 0)
            {
                int headerInitType = headerTable.Rows[0]["FormulaParmInitType"].ToInt();
                int headerParmType = headerTable.Rows[0]["FormulaParmType"].ToInt();
                // A DBNull IsApproved counts as not approved. An approved header rejects the
                // update whatever the other values are.
                if (headerTable.Rows[0]["IsApproved"] != System.DBNull.Value ? headerTable.Rows[0]["IsApproved"].ToInt32() == 1 : false)
                {
                    throw new Exception(string.Format("编码[{0}]的公式块已审核，不能更新", code.Value));
                }
                // Only an incoming init type of 2 is limited here. An existing init type of 1 is a
                // general block, and 0 means the block is already in use. It is in use by a
                // pricing scheme when its parm type is nonzero, and by a formula BOM otherwise.
                // Other header init types pass.
                if (initType == 2)
                {
                    if (headerInitType == 1)
                    {
                        throw new Exception(string.Format("编码[{0}]的公式块已在通用公式块中存在，不能更新", code.Value));
                    }
                    if (headerInitType == 0)
                    {
                        if (headerParmType != 0)
                        {
                            throw new Exception(string.Format("编码[{0}]的公式块已在计价方案使用，不能更新", code.Value));
                        }
                        throw new Exception(string.Format("编码[{0}]的公式块已在公式BOM使用，不能更新", code.Value));
                    }
                }
                // The operate type and ID of the existing header go back to the caller for the
                // update path.
                operateType = headerTable.Rows[0]["FormulaOperateType"].ToInt();
                formulaID.SetValueWithObject(headerTable.Rows[0]["FormulaID"]);
            }
            // Name clashes are checked only for new blocks, against old blocks in the same plan.
            // Code is checked first, so a block that clashes on both is reported by its code.
            if (operateType == -1)
            {
                if (idal.IsFormulaCodeUsed_Old(args, code, planHeaderID))
                {
                    throw new Exception(string.Format("已存在相同编码[{0}]的旧公式块", code.Value.Trim()));
                }
                else if (idal.IsFormulaNameUsed_Old(args, name, planHeaderID))
                {
                    throw new Exception(string.Format("已存在相同名称[{0}]的旧公式块", name.Value.Trim()));
                }
            }
            // The type names serve only the error message. A value outside 0 to 3, including -1,
            // leaves an empty name.
            string targetTypeName = string.Empty;
            switch (targetOperateType)
            {
                case 0:
                    targetTypeName = "单条件";
                    break;
                case 1:
                    targetTypeName = "多条件";
                    break;
                case 2:
                    targetTypeName = "多条件多变量";
                    break;
                case 3:
                    targetTypeName = "参数公式";
                    break;
            }
            string currentTypeName = string.Empty;
            switch (operateType)
            {
                case 0:
                    currentTypeName = "单条件";
                    break;
                case 1:
                    currentTypeName = "多条件";
                    break;
                case 2:
                    currentTypeName = "多条件多变量";
                    break;
                case 3:
                    currentTypeName = "参数公式";
                    break;
            }
            // The mismatch is checked only when a block already exists. A new block accepts any
            // target operate type.
            if (operateType != -1 && targetOperateType != operateType)
            {
                throw new Exception(string.Format("编码[{0}]:公式块类型[{1}]与要更新到的公式块类型[{2}]不一致", code.Value, targetTypeName, currentTypeName));
            }
        }



    }



}
