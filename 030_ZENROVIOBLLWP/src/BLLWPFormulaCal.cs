/*
 * Computes and stores the values of a set of WP formulas. GetFormulaCalData reads each formula
 * row, gets its text and the codes it references, and orders the codes so that every formula comes
 * after the codes it uses. Codes that cannot be ordered become fixed parameters with empty values.
 * NewFormulaCal then evaluates the ordered formulas in one of two ways: one at a time with error
 * collection, or in batches of up to 4000 codes through the BOM door DAL. It then keys the results
 * by formula ID and passes them to SaveFormulaValue, which writes them only when a BOM header ID
 * is given.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// Business object for formula calculation. Each instance creates its own DAL objects and
    /// formula helper in the constructor, so every method depends on those three members being set.
    /// </summary>
    public class BLLWPFormulaCal : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLWP.IBLLWPFormulaCal
    {
        /// <summary>
        /// Evaluates formula text and resets the steel image IDs. It is public, so callers can swap
        /// it after construction.
        /// </summary>
        public IDALMMBOMDoorCal mMMBOMDoorCal;
        /// <summary>
        /// Looks up formula type reference names and does the insert/update of formula values.
        /// </summary>
        public IDALWPFormulaCal midalWPFormulaCal;
        private BLLWPFormula mbllWPFormula;

        public BLLWPFormulaCal()
        {
            this.mMMBOMDoorCal = (IDALMMBOMDoorCal)ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorCal();

            this.mbllWPFormula = new BLLWPFormula();  // WP自定义组合公式的参考原始数据的解析计算以及计价方案和特殊单元公式组合参考自定义组合公式的解析计算

            this.midalWPFormulaCal = (IDALWPFormulaCal)ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFormulaCal();
        }

        /// <summary>
        /// Maps the stored-procedure type code to the method name NewFormulaCal; any other code
        /// returns an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sStoredProcedureMethod;

            if (iSPType == 1221612)
            {
                sStoredProcedureMethod = "NewFormulaCal";
            }
            else
            {
                sStoredProcedureMethod = "";
            }

            return sStoredProcedureMethod;
        }

        /// <summary>
        /// Shared preparation step for both calculation entry points. The fixed-parameter inputs
        /// are copied into new result lists, so the caller's lists are never changed; later steps
        /// append formula results to the copies. dicCodeAndValue_WPFormula and
        /// dicFormulaResultValue come back empty for the caller to fill. listCode is emptied by the
        /// sort, or keeps only the codes that could not be ordered.
        /// </summary>
        private void GetFormulaCalData(DALExecuteArgs args, bool bGetGenerateSQL,
            List<int> listFixationDBType, List<string> listFixationParmCode, List<string> listFixationParmValue,
            DataTable dtWPFormula,
            out Dictionary<string, int> dicCodeAndDBType_WPFormula, out Dictionary<string, string> dicCodeAndValue_WPFormula,
            out List<string> listFormulaSortCodes, out Dictionary<long, string> dicFormulaResultValue,
            out List<string> listCode, out List<string> listFormula,
            out Dictionary<string, string> dicCodeAndFormula, out Dictionary<string, List<string>> dicCodeAndRefCode,
            out List<int> listDBType, out List<string> listFixationParmCodeResult, out List<string> listFixationParmValueResult,
            out Dictionary<string, long> dicCodeAndFormulaID)
        {
            dicCodeAndDBType_WPFormula = new Dictionary<string, int>();
            dicCodeAndValue_WPFormula = new Dictionary<string, string>();
            dicFormulaResultValue = new Dictionary<long, string>();
            listCode = new List<string>();
            listFormula = new List<string>();
            dicCodeAndFormula = new Dictionary<string, string>();
            dicCodeAndRefCode = new Dictionary<string, List<string>>();
            listDBType = new List<int>();
            listFixationParmCodeResult = new List<string>();
            listFixationParmValueResult = new List<string>();
            listDBType.AddRange(listFixationDBType);
            listFixationParmCodeResult.AddRange(listFixationParmCode);
            listFixationParmValueResult.AddRange(listFixationParmValue);
            dicCodeAndFormulaID = new Dictionary<string, long>();

            foreach (DataRow row in dtWPFormula.Rows)
            {
                // Codes are trimmed and upper-cased before use as keys, so "ab " and "AB" are the
                // same code; a repeated code makes the Dictionary.Add calls below throw.
                string sCode = row["FormulaCode"].ToString().TrimEnd().ToUpper();
                long lFormulaID = Convert.ToInt64(row["FormulaID"]);
                // Convert.ToInt16 throws OverflowException for a DB type outside the short range.
                int iDBType = Convert.ToInt16(row["DoorParmDBType"]);
                string sInitType = row["FormulaParmInitType"].ToString().TrimEnd();
                string sFormula;

                // With bGetGenerateSQL set, rows of init type "0" or "1" use their stored
                // GenerateSQL text as the formula. Every other row asks the formula helper to
                // build its text, passing the codes read so far.
                if (bGetGenerateSQL && (sInitType == "0" || sInitType == "1"))
                {
                    sFormula = row["GenerateSQL"].ToString().TrimEnd();
                }
                else
                {
                    t_nText formulaText = default(t_nText);
                    List<string> listFormulaRefCode;
                    // The reference list returned here is not used; references are worked out
                    // again for every code after all rows are read.
                    this.mbllWPFormula.WPFormula_GetFormula(args, new t_BigID(row["FormulaID"]), ref formulaText, new List<string>(), listCode, out listFormulaRefCode, sCode);
                    // A formula with no text becomes an empty string, which the check-mode
                    // evaluation skips, leaving an empty value.
                    sFormula = formulaText.Value == null ? string.Empty : formulaText.Value;
                }

                listCode.Add(sCode);
                listFormula.Add(sFormula);
                dicCodeAndDBType_WPFormula.Add(sCode, iDBType);
                dicCodeAndFormulaID.Add(sCode, lFormulaID);
            }

            for (int i = 0, j = listCode.Count; i < j; i++)
            {
                string sCode = listCode[i];
                string sFormulaResult;
                // Returns the codes this formula references, checked against the fixed parameter
                // codes and all formula codes. It also returns a rewritten formula, and that
                // rewritten text, not the raw one, is what gets evaluated.
                List<string> listRefCode = BLLStaticFunc.cMy_GetFormulaRefCode(sCode, listFormula[i], out sFormulaResult, listFixationParmCodeResult, listCode);
                dicCodeAndFormula.Add(sCode, sFormulaResult);
                dicCodeAndRefCode.Add(sCode, listRefCode);
            }

            // 按引用关系排出计算顺序
            listFormulaSortCodes = new List<string>();
            // Each pass scans the remaining codes. A code is moved to the sorted list once every
            // code it references is either already sorted or a fixed parameter. Example: remaining
            // [A, B] where A uses B and B uses only fixed code W: pass 1 skips A and places B,
            // pass 2 places A.
            int iMaxPass = listCode.Count;
            int iPass = 0;
            while (listCode.Count > 0)
            {
                for (int i = 0; i < listCode.Count; i++)
                {
                    List<string> listRefCode = dicCodeAndRefCode[listCode[i]];
                    bool bCanCal = true;
                    foreach (string sRefCode in listRefCode)
                    {
                        if (!listFormulaSortCodes.Contains(sRefCode.ToUpper()) && !listFixationParmCodeResult.Contains(sRefCode.ToUpper()))
                        {
                            bCanCal = false;
                        }
                    }
                    if (bCanCal)
                    {
                        listFormulaSortCodes.Add(listCode[i]);
                        // RemoveAt shifts the next code into slot i, so i-- makes the loop look at
                        // that slot again instead of skipping a code.
                        listCode.RemoveAt(i);
                        i--;
                    }
                }

                iPass++;
                // With n codes there can be at most n+1 passes. Codes still waiting by then, such
                // as members of a reference cycle or formulas that use an unknown code, are
                // treated as fixed parameters with value "". Each keeps its own DB type, and
                // evaluation still goes ahead.
                if (iPass > iMaxPass && listCode.Count > 0)
                {
                    // 无法排序的公式作为空值固定参数处理
                    foreach (string sCode in listCode)
                    {
                        listFixationParmCodeResult.Add(sCode);
                        listFixationParmValueResult.Add("");
                        if (dicCodeAndDBType_WPFormula.ContainsKey(sCode))
                        {
                            listDBType.Add(dicCodeAndDBType_WPFormula[sCode]);
                        }
                        else
                        {
                            listDBType.Add(0);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Full calculation. bIsCheckFormula picks one-by-one evaluation with an error report;
        /// otherwise evaluation is batched. In both cases the values end up in
        /// dicCodeAndValue_WPFormula and are saved per formula ID.
        /// </summary>
        public void NewFormulaCal(DALExecuteArgs args, bool bGetGenerateSQL, bool bIsCheckFormula, t_Status FormulaParmType,
         t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_BigID ProgramID, t_BigID FormulaParmTypeRefID,
            List<int> listFixationDBType, List<string> listFixationParmCode, List<string> listFixationParmValue,
            DataTable dtWPFormula,
            out Dictionary<string, int> dicCodeAndDBType_WPFormula, out Dictionary<string, string> dicCodeAndValue_WPFormula)
        {
            Dictionary<long, string> dicFormulaResultValue;
            List<string> listCode;
            List<string> listFormula;
            Dictionary<string, string> dicCodeAndFormula;
            Dictionary<string, List<string>> dicCodeAndRefCode;
            List<int> listDBType;
            List<string> listFixationParmCodeResult;
            List<string> listFixationParmValueResult;
            Dictionary<string, long> dicCodeAndFormulaID;
            List<string> listFormulaSortCodes;
            // 增加按计算顺序返回所得字符串
            this.GetFormulaCalData(args, bGetGenerateSQL, listFixationDBType, listFixationParmCode, listFixationParmValue, dtWPFormula,
                out dicCodeAndDBType_WPFormula, out dicCodeAndValue_WPFormula, out listFormulaSortCodes,
                out dicFormulaResultValue, out listCode, out listFormula,
                out dicCodeAndFormula, out dicCodeAndRefCode, out listDBType,
                out listFixationParmCodeResult, out listFixationParmValueResult, out dicCodeAndFormulaID);

            long? lNullID = null;
            // Passes null for both steel image IDs before any formula is evaluated.
            this.mMMBOMDoorCal.SetCurrentSteelImageID(args, new t_BigID(lNullID), new t_BigID(lNullID));

            if (bIsCheckFormula)
            {
                string sComputeParm = "";

                // Builds the starting parameter string from all fixed parameters, including codes
                // that could not be sorted, which carry "".
                for (int i = 0, j = listFixationParmCodeResult.Count; i < j; i++)
                {
                    string sCode = listFixationParmCodeResult[i];
                    int iDBType = listDBType[i];
                    string sFixationParmValue = listFixationParmValueResult[i];

                    BLLStaticFunc.cMy_AddComputeParmValue(sCode, sFixationParmValue, iDBType, ref sComputeParm);
                }

                StringBuilder sbError = new StringBuilder();
                string title = "";
                string FormulaParmTypeRefName = "";

                // Only the first non-null ID is used, in the order door BOM header, program, type
                // reference ID. Only the first returned row supplies the name.
                if (BOMDoorHeaderID.Value != null)
                {
                    DataTable dtFormulaParmTypeRef = midalWPFormulaCal.GetFormulaParmTypeRef(args, BOMDoorHeaderID, FormulaParmType);
                    if (dtFormulaParmTypeRef.Rows.Count > 0)
                    {
                        FormulaParmTypeRefName = dtFormulaParmTypeRef.Rows[0]["FormulaParmTypeRefName"].ToString().Trim();
                    }
                }
                else if (ProgramID.Value != null)
                {
                    DataTable dtFormulaParmTypeRef = midalWPFormulaCal.GetFormulaParmTypeRef(args, ProgramID, FormulaParmType);
                    if (dtFormulaParmTypeRef.Rows.Count > 0)
                    {
                        FormulaParmTypeRefName = dtFormulaParmTypeRef.Rows[0]["FormulaParmTypeRefName"].ToString().Trim();
                    }
                }
                else if (FormulaParmTypeRefID.Value != null)
                {
                    DataTable dtFormulaParmTypeRef = midalWPFormulaCal.GetFormulaParmTypeRef(args, FormulaParmTypeRefID, FormulaParmType);
                    if (dtFormulaParmTypeRef.Rows.Count > 0)
                    {
                        FormulaParmTypeRefName = dtFormulaParmTypeRef.Rows[0]["FormulaParmTypeRefName"].ToString().Trim();
                    }
                }
                // The title prefixes the error message: type 0 uses the door BOM header ID and
                // name, 1 the program name, 2 the special-unit name. Any other type, or a null ID
                // for that type, leaves the title empty.
                if ((int?)FormulaParmType.Value == 0)
                {
                    title = BOMDoorHeaderID.Value != null ? "公式BOM[" + BOMDoorHeaderID.Value.ToString() + "][" + FormulaParmTypeRefName + "]" : "";
                }
                if ((int?)FormulaParmType.Value == 1)
                {
                    title = ProgramID.Value != null ? "计价方案[" + FormulaParmTypeRefName + "]" : "";
                }
                if ((int?)FormulaParmType.Value == 2)
                {
                    title = FormulaParmTypeRefID.Value != null ? "窗特殊单元公式[" + FormulaParmTypeRefName + "]" : "";
                }
                // Evaluates in dependency order so that every code a formula uses is already in
                // sComputeParm.
                foreach (string saveFormulaCode in listFormulaSortCodes) 
                {
                    string sCode = saveFormulaCode; 
                    string sFormula = dicCodeAndFormula[sCode].TrimEnd();
                    int iDBType = Convert.ToInt32(dicCodeAndDBType_WPFormula[sCode]);

                    string sComputeValue = "";

                    if (sFormula != "")
                    {
                        // A failing formula is recorded and given an empty value instead of
                        // stopping the loop, so all formulas are tried and all errors are reported
                        // together.
                        try
                        {
                            sComputeValue = this.mMMBOMDoorCal.GetFormulaParmValue_BOMDetail(args, sCode, sFormula, iDBType, sComputeParm);
                        }
                        catch (Exception ex)
                        {
                            sbError.AppendLine("公式编码[" + sCode + "]" +"公式【"+ sFormula + "】计算有误" + "：" + ex.Message.ToString());
                        }
                    }

                    dicCodeAndValue_WPFormula.Add(sCode, sComputeValue);
                    listFixationParmCodeResult.Add(sCode);
                    // The result list gets the trimmed value, while sComputeParm below gets the
                    // untrimmed one.
                    listFixationParmValueResult.Add(sComputeValue.TrimEnd());
                    listDBType.Add(dicCodeAndDBType_WPFormula[sCode]);

                    // Appends this result so that later formulas in the order can refer to it.
                    BLLStaticFunc.cMy_AddComputeParmValue(sCode, sComputeValue, iDBType, ref sComputeParm);
                }

                // Throwing here ends the method before SaveFormulaValue, so nothing from a check
                // run with errors is saved.
                if (sbError.Length > 0)
                {
                    throw new Exception(title + Environment.NewLine + sbError.ToString());
                   
                }
            }
            else
            {
                // Splits the ordered codes into chunks of at most 4000, keyed 0, 1, 2 and so on.
                // Example: 9001 codes gives number = 3, with chunks 0–3999, 4000–7999 and
                // 8000–9000 (1001 codes). 4000 or fewer codes form a single chunk that is the
                // sorted list itself.
                Dictionary<int, List<string>> dicSaveFormulaCode4000 = new Dictionary<int, List<string>>();
                int numFormula = 4000;
                if (listFormulaSortCodes.Count > numFormula)
                {
                    int number = 0;
                    if (listFormulaSortCodes.Count % numFormula == 0)
                    {
                        number = listFormulaSortCodes.Count / numFormula;
                    }
                    else
                    {
                        number = listFormulaSortCodes.Count / numFormula + 1;
                    }

                    for (int i = 0; i < number; i++)
                    {
                        if (i + 1 == number)
                        {
                            string[] strFormula = new string[listFormulaSortCodes.Count - numFormula * i];
                            listFormulaSortCodes.CopyTo(numFormula * i, strFormula, 0, listFormulaSortCodes.Count - numFormula * i);
                            List<string> listSaveFormula = new List<string>();
                            listSaveFormula.AddRange(strFormula);
                            dicSaveFormulaCode4000.Add(i, listSaveFormula);
                        }
                        else
                        {
                            string[] strFormula = new string[numFormula];
                            listFormulaSortCodes.CopyTo(i * numFormula, strFormula, 0, numFormula);
                            List<string> listSaveFormula = new List<string>();
                            listSaveFormula.AddRange(strFormula);
                            dicSaveFormulaCode4000.Add(i, listSaveFormula);
                        }
                    }
                }
                else
                {
                    dicSaveFormulaCode4000.Add(0, listFormulaSortCodes);
                }

                //调用公式解析计算方法   按照计算顺序返回公式结果
                foreach (List<string> listCodeValue in dicSaveFormulaCode4000.Values)
                {
                    // Each chunk gets the same shared formula, DB type, fixed-parameter and value
                    // collections. The ID mapping that follows reads only
                    // dicCodeAndValue_WPFormula, so results must come back through it.
                    this.mMMBOMDoorCal.GetFormulaParmValue_All(args, BOMDoorHeaderID, listCodeValue, dicCodeAndFormula, dicCodeAndDBType_WPFormula,
                            listFixationParmCodeResult, listFixationParmValueResult, listDBType, dicCodeAndValue_WPFormula
                            );
                }
            }

            //重新赋值，以ID为key处理
            foreach (string sCode in dicCodeAndValue_WPFormula.Keys)
            {
                // Re-keys results by formula ID for saving. Two codes that share one FormulaID
                // would make this Add throw.
                dicFormulaResultValue.Add(dicCodeAndFormulaID[sCode], dicCodeAndValue_WPFormula[sCode]);
            }

            // Saving is skipped inside SaveFormulaValue when BOMHeaderID is null, so a calculation
            // without a BOM header only returns its values.
            this.SaveFormulaValue(args, BOMHeaderID, dicFormulaResultValue);
        }

        /// <summary>
        /// Writes each formula value for the BOM header through the DAL insert/update, one call per
        /// formula ID. An empty dictionary writes nothing.
        /// </summary>
        public void SaveFormulaValue(DALExecuteArgs args, t_BigID BOMHeaderID, Dictionary<long, string> dicFormulaResultValue)
        {
            if (BOMHeaderID.Value == null)
            {
                return;
            }

            foreach (long lFormulaID in dicFormulaResultValue.Keys)
            {
                t_BigID FormulaID = new t_BigID(lFormulaID);
                t_Formula FormulaValue = new t_Formula(dicFormulaResultValue[lFormulaID]);
                this.midalWPFormulaCal.WPFormulaValue_InsertUpdate(args, BOMHeaderID, FormulaID, FormulaValue);
            }
        }



        /// <summary>
        /// Runs only the preparation step, with the stored GenerateSQL texts never used. The caller
        /// gets the code-to-DB-type map and an empty value map; nothing is evaluated or saved.
        /// </summary>
        public void NewFormulaCal_MT(DALExecuteArgs args,
            bool bIsCheckFormula,
            t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_BigID ProgramID,
            List<int> listFixationDBType, List<string> listFixationParmCode, List<string> listFixationParmValue,
            DataTable dtWPFormula,
            out Dictionary<string, int> dicCodeAndDBType_WPFormula, out Dictionary<string, string> dicCodeAndValue_WPFormula)
        {
            Dictionary<long, string> dicFormulaResultValue;
            List<string> listCode;
            List<string> listFormula;
            Dictionary<string, string> dicCodeAndFormula;
            Dictionary<string, List<string>> dicCodeAndRefCode;
            List<int> listDBType;
            List<string> listFixationParmCodeResult;
            List<string> listFixationParmValueResult;
            Dictionary<string, long> dicCodeAndFormulaID;

            List<string> listFormulaSortCodes;

            // 增加按计算顺序返回所得字符串
            this.GetFormulaCalData(args, false, listFixationDBType, listFixationParmCode, listFixationParmValue, dtWPFormula,
                out  dicCodeAndDBType_WPFormula, out dicCodeAndValue_WPFormula, out listFormulaSortCodes,
                out  dicFormulaResultValue, out listCode, out listFormula,
                out  dicCodeAndFormula, out dicCodeAndRefCode, out listDBType,
                out  listFixationParmCodeResult, out listFixationParmValueResult, out dicCodeAndFormulaID);
        
        }




    }
}
