/*
 * Works out which formula pieces a door bill-of-materials calculation depends on.
 * GetRelateFormulaPiece builds a candidate list from the parameters and the upper-cased
 * calculation codes. It then passes seven item-attribute formulas from each detail row and seven
 * serial-number formulas from each serial-formula row to ParseFormula, gathering the returned
 * pieces in the shared Messages member. Pieces that are calculation codes are expanded through
 * CollectDependencies, which recurses through the formulas in dictFormulaParm. Separately,
 * ProcessFormulaGroups uses EvaluateFormulaGroup to replace each key's piece list with the
 * ParseFormula result for that key's formula.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorCal : ZENROVIO.BLLCommon.BLLObjectBase, IBLLMM.IBLLMMBOMDoorCal
    {
        /// <summary>
        /// Parses the formula of each key in dictCodeFormulaPieces. Each key's parsed pieces
        /// replace that key's entry in the dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessFormulaGroups(DALExecuteArgs argObject, Dictionary<string, string> dictCodeFomurla, List<string> lstParms, ref Dictionary<string, List<string>> dictCodeFormulaPieces)
        {
            // Results are gathered in a separate dictionary so that dictCodeFormulaPieces is not
            // written to while the first loop is still enumerating it.
            Dictionary<string, List<string>> dictResults = new Dictionary<string, List<string>>();
            foreach (KeyValuePair<string, List<string>> keyValue in dictCodeFormulaPieces)
            {
                List<string> lstResult = new List<string>();
                EvaluateFormulaGroup(argObject, keyValue.Key, dictCodeFomurla, lstParms, ref lstResult);
                dictResults[keyValue.Key] = lstResult;
            }
            // Copies the results back only after enumeration has finished, so every existing key
            // ends up with its freshly parsed list.
            foreach (KeyValuePair<string, List<string>> result in dictResults)
            {
                dictCodeFormulaPieces[result.Key] = result.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EvaluateFormulaGroup(DALExecuteArgs argObject, string strCalCode, Dictionary<string, string> dictCodeFomurla, List<string> lstParms, ref List<string> lstRelateCalCode)
        {
            string strOtherCalCode = "";
            // The indexer throws KeyNotFoundException when strCalCode has no formula in
            // dictCodeFomurla. The out value is discarded, and each call gets a fresh empty list
            // as its last argument.
            lstRelateCalCode = ParseFormula(strCalCode, dictCodeFomurla[strCalCode], out strOtherCalCode, lstParms, new List<string>());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetRelateFormulaPiece(DALExecuteArgs args, t_BigID BOMDoorHeaderID, List<string> lstParms, List<string> lisCodeCal, Dictionary<string, string> dictFormulaParm)
        {
            // A new list is built so that the appends below leave the caller's lstParms unchanged.
            // Parameters are copied as given and calculation codes are upper-cased, and duplicates
            // are not removed.
            List<string> lstCodeFormula = new List<string>();
            foreach (string strPram in lstParms)
            {
                lstCodeFormula.Add(strPram);
            }
            foreach (string strCodeCal in lisCodeCal)
            {
                lstCodeFormula.Add(strCodeCal.ToUpper());
            }
            string lstRelateCalCode;
            // Messages is replaced on every call, so pieces from an earlier call are dropped. The
            // list returned at the end is this same member instance.
            Messages = new List<string>();
            // The using block disposes the DataTable once all detail rows have been read.
            using (DataTable dt = this.mMMBOMDoorCal.GetBOMDoorDetail(args, BOMDoorHeaderID))
            {
                // j caches the row count so it is read only once.
                for (int i = 0, j = dt.Rows.Count; i < j; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string strParmItemAttrib1 = GetFormulaValue(args, "ItemAttrib1Formula", dr);
                    string strParmItemAttrib2 = GetFormulaValue(args, "ItemAttrib2Formula", dr);
                    string strParmItemAttrib3 = GetFormulaValue(args, "ItemAttrib3Formula", dr);
                    string strParmItemAttrib4 = GetFormulaValue(args, "ItemAttrib4Formula", dr);
                    string strParmItemAttrib5 = GetFormulaValue(args, "ItemAttrib5Formula", dr);
                    string strParmItemAttrib6 = GetFormulaValue(args, "ItemAttrib6Formula", dr);
                    string strParmItemAttrib7 = GetFormulaValue(args, "ItemAttrib7Formula", dr);
                    // Each attribute formula is parsed under its own fixed label. The out value is
                    // overwritten on every call and never read, and only the returned pieces are
                    // kept. They are added without a duplicate check, so the same piece can appear
                    // once per row.
                    foreach (string str in ParseFormula("长度", strParmItemAttrib1, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("宽度", strParmItemAttrib2, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("厚度", strParmItemAttrib3, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("颜色", strParmItemAttrib4, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("玻璃款式", strParmItemAttrib5, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("玻璃材质", strParmItemAttrib6, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("数量", strParmItemAttrib7, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                }
            }
            // The serial-number formula rows for the same header are handled in the same way as
            // the detail rows, with seven formulas per row, each under its own label.
            using (DataTable dt = this.mMMBOMDoorSNFormula.GetMMBOMDoorSNFormulaByHeaderID(args, BOMDoorHeaderID))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string strFramSNFormula = GetFormulaValue(args, "FramSNFormula", dr);
                    string strFanSNFormula = GetFormulaValue(args, "FanSNFormula", dr);
                    string strGlassSNFormula = GetFormulaValue(args, "GlassSNFormula", dr);
                    string strWaistSNFormula = GetFormulaValue(args, "WaistSNFormula", dr);
                    string strBoardSNFormula = GetFormulaValue(args, "BoardSNFormula", dr);
                    string strFittingSNFormula = GetFormulaValue(args, "FittingSNFormula", dr);
                    string strOtherSNFormula = GetFormulaValue(args, "OtherSNFormula", dr);
                    foreach (string str in ParseFormula("框", strFramSNFormula, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("扇", strFanSNFormula, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("玻璃", strGlassSNFormula, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("腰头", strWaistSNFormula, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("板材", strBoardSNFormula, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("配件", strFittingSNFormula, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                    foreach (string str in ParseFormula("其他", strOtherSNFormula, out lstRelateCalCode, lstCodeFormula, new List<string>()))
                    {
                        Messages.Add(str);
                    }
                }
            }
            ///
            /// 根据关系链条，把规则要算的其他部分加上
            /// 
            List<string> lstCodeFormulaAdd = new List<string>();
            // Only pieces that exactly match an entry of lisCodeCal, as List.Contains compares
            // them, are expanded. One accumulator is shared across all of them, so each code is
            // walked at most once per call.
            foreach (string strPart in Messages)
            {
                //如果是其他的，则一级一级，分开来
                if (lisCodeCal.Contains(strPart))
                {
                    CollectDependencies(strPart, lisCodeCal, dictFormulaParm, ref lstCodeFormulaAdd);
                }
            }
            // Merges the expanded codes without adding any that are already present. Example:
            // Messages is [A, X], A is in lisCodeCal, and A's formula yields B. The accumulator
            // becomes [A, B], so Messages becomes [A, X, B]. Duplicates left by the parsing loops
            // above remain.
            foreach (string str in lstCodeFormulaAdd)
            {
                if (!Messages.Contains(str))
                {
                    Messages.Add(str);
                }
            }
            // The caller receives the Messages member itself, so a later call to this method
            // replaces the Messages member with a new list.
            return Messages;
        }

        /// <summary>
        /// 传入的是具体参数配方而不是计算式配方,找最原始的参数调用
        /// </summary>
        /// <param name="dictFormulaParm"></param>
        /// <param name="lisCodeCal"></param>
        /// <param name="lstCodeFormulaAdd"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectDependencies(string strCode, List<string> lisCodeCal, Dictionary<string, string> dictFormulaParm, ref List<string> lstCodeFormulaAdd)
        {
            // A code is recorded before its own formula is parsed, so a cycle such as A→B→A stops
            // when A is met again. The accumulator therefore lists codes in the order they were
            // first visited.
            if (!lstCodeFormulaAdd.Contains(strCode))
            {
                lstCodeFormulaAdd.Add(strCode);
                // A code with no entry in dictFormulaParm stays in the accumulator as a leaf and
                // is not expanded.
                if (dictFormulaParm.ContainsKey(strCode))
                {
                    string strFormula = dictFormulaParm[strCode];
                    string strOtherCalCode;
                    // Here the candidate list is lisCodeCal itself, not the combined, upper-cased
                    // list built in GetRelateFormulaPiece.
                    foreach (string strsOther in ParseFormula("其他", strFormula, out strOtherCalCode, lisCodeCal, new List<string>()))
                    {
                        // The recursion depth follows the length of the dependency chain, and the
                        // shared accumulator keeps each code from being walked twice.
                        CollectDependencies(strsOther, lisCodeCal, dictFormulaParm, ref lstCodeFormulaAdd);
                    }
                }
            }
        }
    }
}
