/*
 * Evaluates the door BOM formulas for one header in three stages and writes the results back
 * through mMMBOMDoorCal. First, the header parameters and formulas, including those read through
 * WpFormula, are parsed with ParseFormula, put in dependency order, saved with
 * UpdateDetailFormula4Gen, and then appended as parameters so later stages can use them. Next,
 * each cut image resolves its own length codes plus one per-image quantity code and saves them
 * with UpdateImage4Gen. Last, each cut detail row parses six attribute formulas and resolves a
 * quantity formula before UpdateDoorDetailFields stores them. ParmNames, ParmValues and
 * ParmDBTypes are parallel lists that are always added to and removed from at the same index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSL;
using ZENROVIO.DBWork;


namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorCal : BLLObjectBase, IBLLMMBOMDoorCal
    {
        /// <summary>
        /// 计算门板公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        public void GenComputeFormula(DALExecuteArgs args,
            CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
        {
            Dictionary<string, string> FormulaValues = new Dictionary<string, string>();//存取所有公式的结果值
            // ParmNames is the list of known names handed to ParseFormula and checked by every
            // dependency loop; ParmValues and ParmDBTypes hold the value and type for the same
            // index.
            List<int> ParmDBTypes = new List<int>();
            List<string> ParmNames = new List<string>();
            List<string> ParmValues = new List<string>();
            List<string> ParmShows = new List<string>();
            List<int> FormulaDBTypes = new List<int>();
            List<string> FormulaCodes = new List<string>();
            List<string> CalNames = new List<string>();
            List<string> FormulaTexts = new List<string>();
            // Maps each formula code to the list ParseFormula returned for it, which the
            // resolution loops treat as the names that code depends on.
            Dictionary<string, List<string>> CalFormula2 = new Dictionary<string, List<string>>();
            // Maps each header formula code to its DoorParmDBType so the type can go with the code
            // when it is turned into a parameter.
            Dictionary<string, int> DoBOMQty;
            List<string> CalFormula_OK;
            // Num is the number of codes when a resolution starts and Times counts passes;
            // together they bound the loop so that a cycle throws instead of spinning forever.
            int CalFormula_Num = 0;
            int CalFormula_Times = 0;

            //获取页头上的参数
            using (DataTable tbParm = (DataTable)GetFixationParm2(mMMBOMDoorCal, args, BOMDoorHeaderID))
            {
                if (tbParm.Rows.Count > 0)
                {
                    for (int i = 0, n = tbParm.Rows.Count; i < n; i++)
                    {
                        DataRow Row = tbParm.Rows[i];
                        string tParmCode = Row["BOMParmCode"].ToString().TrimEnd();
                        ToShort(Row["BOMDoorParmID"]);
                        int TmpParmDBType = ToShort(Row["DoorParmDBType"]);
                        string tParmValue = Row["BOMDoorParmValue"].ToString().TrimEnd();
                        // Names are upper-cased because the dependency checks upper-case each
                        // dependency before looking it up in ParmNames.
                        ParmNames.Add(tParmCode.ToUpper());
                        ParmValues.Add(tParmValue.TrimEnd());
                        ParmDBTypes.Add(TmpParmDBType);
                    }
                }
            }

            //获取页头上的公式
            using (DataTable tbFormula = (DataTable)GetDoorFormula2(mMMBOMDoorCal, args, BOMDoorHeaderID))
            {
                for (int i = 0, n = tbFormula.Rows.Count; i < n; i++)
                {
                    DataRow Row = tbFormula.Rows[i];
                    string tFormulaCode = Row["FormulaCode"].ToString().TrimEnd();
                    string tParmFormula = Row["ParmFormula"].ToString().TrimEnd();
                    int TmpParmDBType = ToShort(Row["DoorParmDBType"]);
                    // Integer-typed formulas are rounded to whole numbers, e.g. "H-20" with
                    // DoorParmDBType 2 becomes "round(H-20,0)"; an empty formula is left empty.
                    if (tParmFormula != "" && TmpParmDBType == 2)
                    {
                        tParmFormula = "round(" + tParmFormula.TrimEnd() + ",0)";
                    }
                    // Header formula codes keep their stored case here, while WP formula codes
                    // below are upper-cased.
                    CalNames.Add(tFormulaCode);
                    FormulaCodes.Add(tFormulaCode);
                    FormulaTexts.Add(tParmFormula);
                    FormulaDBTypes.Add(TmpParmDBType);
                }
            }

            using (DataTable tbWP = (DataTable)GetFormulasByHeaderID(WpFormula, args, BOMDoorHeaderID))
            {
                // A null result from GetFormulasByHeaderID simply adds no WP formulas.
                if (tbWP != null)
                {
                    for (int i = 0, n = tbWP.Rows.Count; i < n; i++)
                    {
                        DataRow Row = tbWP.Rows[i];
                        string tFormulaCode = Row["FormulaCode"].ToString().TrimEnd().ToUpper();
                        int TmpParmDBType = ToShort(Row["DoorParmDBType"]);
                        CYSAREX.DWPUB.BLL.t_nText tFormula = default(CYSAREX.DWPUB.BLL.t_nText);
                        // The WP formula text is built by WPFormula_GetFormula, which receives the
                        // current ParmNames and the CalNames collected so far; IsNullToEmpty then
                        // makes a missing text read as an empty value.
                        WpFormula.WPFormula_GetFormula(args, new CYSAREX.DWPUB.BLL.t_BigID(Row["FormulaID"]), ref tFormula, ParmNames, CalNames, out Messages, tFormulaCode);
                        tFormula.IsNullToEmpty();
                        string tFormulaText = tFormula.Value;
                        CalNames.Add(tFormulaCode.ToUpper());
                        FormulaCodes.Add(tFormulaCode.ToUpper());
                        FormulaTexts.Add(tFormulaText);
                        FormulaDBTypes.Add(TmpParmDBType);
                    }
                }
            }

            DoBOMQty = new Dictionary<string, int>();
            // Each collected code is parsed once; the returned list becomes its dependency list,
            // and a code that appears twice makes Dictionary.Add throw.
            for (int i = 0, n = CalNames.Count; i < n; i++)
            {
                string tCode = CalNames[i];
                int tDBType = FormulaDBTypes[i];
                string tValue;
                Messages = ParseFormula(tCode, FormulaTexts[i], out tValue, ParmNames, CalNames);
                FormulaValues.Add(tCode, tValue);
                CalFormula2.Add(tCode, Messages);
                DoBOMQty.Add(tCode, tDBType);
            }

            CalFormula_OK = new List<string>();
            CalFormula_Num = CalNames.Count;
            CalFormula_Times = 0;
            // Resolution works in repeated passes: a code is ready when every dependency is
            // already resolved or is a parameter. Ready codes move to CalFormula_OK, so that list
            // is a valid evaluation order.
            while (CalNames.Count > 0)
            {
                for (int i = 0; i < CalNames.Count; i++)
                {
                    List<string> SSS1 = CalFormula2[CalNames[i]];
                    bool canDo = true;
                    foreach (string str in SSS1)
                    {
                        if ((!CalFormula_OK.Contains(str.ToUpper())) && (!ParmNames.Contains(str.ToUpper())))
                        {
                            canDo = false;
                        }
                    }
                    if (canDo)
                    {
                        CalFormula_OK.Add(CalNames[i]);
                        // RemoveAt plus i-- keeps the index on the element that shifted into this
                        // slot. Codes resolved earlier in the same pass can satisfy later ones,
                        // e.g. [B, A] with A needing only parameters and B needing A resolves A in
                        // pass 1 and B in pass 2, giving [A, B].
                        CalNames.RemoveAt(i);
                        i--;
                    }
                }
                CalFormula_Times++;
                // Without a cycle each pass resolves at least one code, so Num passes are enough.
                // A cycle, or a dependency that is neither a code nor a parameter, stops progress:
                // A↔B has Num 2, and after the third pass it throws "A,B".
                if ((CalFormula_Times > CalFormula_Num) && (CalNames.Count > 0))
                {
                    string errMsg = "";
                    foreach (string str in CalNames)
                    {
                        errMsg = errMsg + (errMsg == "" ? "" : ",") + str;
                    }
                    errMsg = "" + errMsg;
                    throw new System.Exception(errMsg);
                }
            }

            // Resolved header codes become parameters in evaluation order so the image and detail
            // formulas can reference them. ParmValues gets "" and the parsed value goes to
            // ParmShows, which is only written here and so lines up with CalFormula_OK.
            for (int i = 0, n = CalFormula_OK.Count; i < n; i++)
            {
                string tCode = CalFormula_OK[i];
                string tShowParmValue = FormulaValues[tCode].TrimEnd();
                ParmNames.Add(tCode.ToUpper());
                ParmValues.Add("");
                ParmDBTypes.Add(DoBOMQty[tCode]);
                ParmShows.Add(tShowParmValue);
            }
            mMMBOMDoorCal.UpdateDetailFormula4Gen(args, SessionID, LoginName, BOMDoorHeaderID, CalFormula_OK, ParmShows);

            // Emptied so the image stage starts with no header codes in its own resolution state.
            CalNames.Clear();
            FormulaValues.Clear();
            CalFormula2.Clear();

            //获取分段切割公式
            using (DataTable tb = (DataTable)GetDoorImage(mMMBOMDoorCal, args, BOMDoorHeaderID))//切割图形
            {
                for (int r = 0, rn = tb.Rows.Count; r < rn; r++)
                {
                    DataRow tRow = tb.Rows[r];
                    CYSAREX.DWPUB.BLL.t_BigID TmpID = new CYSAREX.DWPUB.BLL.t_BigID(new long?(ToLong(tRow["BOMDoorDetailImageID"])));

                    // The image's own quantity formula, read from the row by GetFormulaValue, is
                    // resolved later under a synthetic code.
                    string tChildItemQtyFormula = GetFormulaValue(args, "ChildItemQtyFormula", tRow);
                    string tChildItemQtyCode = "";
                    string tchidVal = "";

                    // Reset for each image, so length codes from one image are never visible to
                    // another; they are also never added to ParmNames.
                    CalNames.Clear();
                    FormulaValues.Clear();
                    CalFormula2.Clear();
                    using (DataTable tbH = (DataTable)GetDoorImageFormula(mMMBOMDoorCal, args, TmpID))
                    {
                        for (int i = 0, n = tbH.Rows.Count; i < n; i++)
                        {
                            DataRow OneRow = tbH.Rows[i];
                            tChildItemQtyCode = OneRow["DoorImageLenCode"].ToString().TrimEnd();
                            string tLenFormula = OneRow["DoorImageLenFormula"].ToString().TrimEnd();
                            CalNames.Add(tChildItemQtyCode);
                            tchidVal = "";
                            // A blank length formula gets an empty value and no dependencies, so
                            // it resolves in the first pass.
                            if (tLenFormula != "")
                            {
                                Messages = ParseFormula(tChildItemQtyCode, tLenFormula, out tchidVal, ParmNames, CalNames);
                                FormulaValues.Add(tChildItemQtyCode, tchidVal);
                                CalFormula2.Add(tChildItemQtyCode, Messages);
                            }
                            else
                            {
                                FormulaValues.Add(tChildItemQtyCode, tchidVal);
                                CalFormula2.Add(tChildItemQtyCode, new List<string>());
                            }
                        }
                    }

                    // The synthetic code is built from the image ID and added after the length
                    // codes, so the image quantity formula can depend on them through
                    // CalFormula_OK.
                    tChildItemQtyCode = "图示_" + TmpID.Value.ToString().TrimEnd();
                    CalNames.Add(tChildItemQtyCode);
                    tchidVal = "";
                    if (tChildItemQtyFormula != "")
                    {
                        Messages = ParseFormula(tChildItemQtyCode, tChildItemQtyFormula, out tchidVal, ParmNames, CalNames);
                        FormulaValues.Add(tChildItemQtyCode, tchidVal);
                        CalFormula2.Add(tChildItemQtyCode, Messages);
                    }
                    else
                    {
                        FormulaValues.Add(tChildItemQtyCode, tchidVal);
                        CalFormula2.Add(tChildItemQtyCode, new List<string>());
                    }

                    // Same pass-based resolution as for the header formulas, scoped to this
                    // image's codes; an unresolved set throws with the remaining codes joined by
                    // commas.
                    CalFormula_OK.Clear();
                    CalFormula_Num = CalNames.Count;
                    CalFormula_Times = 0;
                    while (CalNames.Count > 0)
                    {
                        for (int i = 0; i < CalNames.Count; i++)
                        {
                            List<string> SSS1 = CalFormula2[CalNames[i]];
                            bool canDo = true;
                            foreach (string str in SSS1)
                            {
                                if ((!CalFormula_OK.Contains(str.ToUpper())) && (!ParmNames.Contains(str.ToUpper())))
                                {
                                    canDo = false;
                                }
                            }
                            if (canDo)
                            {
                                CalFormula_OK.Add(CalNames[i]);
                                CalNames.RemoveAt(i);
                                i--;
                            }
                        }
                        CalFormula_Times++;
                        if ((CalFormula_Times > CalFormula_Num) && (CalNames.Count > 0))
                        {
                            string errMsg = "";
                            foreach (string str in CalNames)
                            {
                                errMsg = errMsg + (errMsg == "" ? "" : ",") + str;
                            }
                            errMsg = "" + errMsg;
                            throw new System.Exception(errMsg);
                        }
                    }

                    // Values are taken in resolved order so each one lines up with its code in
                    // CalFormula_OK for UpdateImage4Gen.
                    List<string> myParmValues = new List<string>();
                    for (int i = 0, n = CalFormula_OK.Count; i < n; i++)
                    {
                        tChildItemQtyCode = CalFormula_OK[i];
                        string tShowChildItemQtyFormula = FormulaValues[tChildItemQtyCode].TrimEnd();
                        myParmValues.Add(tShowChildItemQtyFormula);
                    }

                    //更新Image
                    mMMBOMDoorCal.UpdateImage4Gen(args, SessionID, LoginName, BOMDoorHeaderID, TmpID, CalFormula_OK, myParmValues);
                }
            }

            //获取整体切割公式
            using (DataTable tb = (DataTable)GetDoorDetail(mMMBOMDoorCal, args, BOMDoorHeaderID))//切割信息
            {
                for (int r = 0, rn = tb.Rows.Count; r < rn; r++)
                {
                    DataRow TmpRow = tb.Rows[r];
                    CYSAREX.DWPUB.BLL.t_BigID TmpDetailID = new CYSAREX.DWPUB.BLL.t_BigID(TmpRow["BomDetailID"]);

                    // Seven formula columns are read per detail row; the first six feed attributes
                    // and the seventh is the quantity formula.
                    string TmpCutFormula1 = GetFormulaValue(args, "ItemAttrib1Formula", TmpRow);
                    string TmpCutFormula2 = GetFormulaValue(args, "ItemAttrib2Formula", TmpRow);
                    string TmpCutFormula3 = GetFormulaValue(args, "ItemAttrib3Formula", TmpRow);
                    string TmpCutFormula4 = GetFormulaValue(args, "ItemAttrib4Formula", TmpRow);
                    string TmpCutFormula5 = GetFormulaValue(args, "ItemAttrib5Formula", TmpRow);
                    string TmpCutFormula6 = GetFormulaValue(args, "ItemAttrib6Formula", TmpRow);
                    string TmpCutFormula7 = GetFormulaValue(args, "ItemAttrib7Formula", TmpRow);

                    string tDoCutQtyCode = "切割";
                    string tDoCutQty = TmpRow["DoorIncisionQty"].ToString().TrimEnd();
                    string tDefQty = "数量";
                    // The row's DoorIncisionQty is pushed as a temporary DBType 0 parameter under
                    // 切割 so this row's formulas can use it; it is removed again before the next
                    // row.
                    ParmNames.Add(tDoCutQtyCode);
                    ParmValues.Add(tDoCutQty);
                    ParmDBTypes.Add(0);

                    string tCode = "长度";
                    string tCutFormula8 = "";
                    // Attribute formulas are parsed only when non-empty, and their dependency
                    // lists are discarded, so they are not ordered. CalNames is empty here because
                    // each earlier resolution loop ends only when CalNames is empty.
                    if (TmpCutFormula1 != "")
                    {
                        ParseFormula(tCode, TmpCutFormula1, out tCutFormula8, ParmNames, CalNames);
                    }
                    Messages = null;

                    tCode = "宽度";
                    string tCutFormula9 = "";
                    if (TmpCutFormula2 != "")
                    {
                        ParseFormula(tCode, TmpCutFormula2, out tCutFormula9, ParmNames, CalNames);
                    }
                    Messages = null;

                    tCode = "辅助属性3";
                    string tCutFormula10 = "";
                    if (TmpCutFormula3 != "")
                    {
                        ParseFormula(tCode, TmpCutFormula3, out tCutFormula10, ParmNames, CalNames);
                    }
                    Messages = null;

                    tCode = "颜色";
                    string tCutFormula11 = "";
                    if (TmpCutFormula4 != "")
                    {
                        ParseFormula(tCode, TmpCutFormula4, out tCutFormula11, ParmNames, CalNames);
                    }
                    Messages = null;

                    tCode = "材质";
                    string tCutFormula12 = "";
                    if (TmpCutFormula5 != "")
                    {
                        ParseFormula(tCode, TmpCutFormula5, out tCutFormula12, ParmNames, CalNames);
                    }
                    Messages = null;

                    tCode = "辅助属性6";
                    string tCutFormula13 = "";
                    if (TmpCutFormula6 != "")
                    {
                        ParseFormula(tCode, TmpCutFormula6, out tCutFormula13, ParmNames, CalNames);
                    }

                    string tTmpSOrderQty = "";
                    // The quantity formula is resolved as a one-code set under 数量, and unlike the
                    // attributes it is parsed even when empty.
                    CalNames.Clear();
                    CalNames.Add(tDefQty);
                    string tTmpSOrderQtyFormula1 = "";
                    Messages = null;
                    FormulaValues.Clear();
                    CalFormula2.Clear();
                    tCode = tDefQty;
                    // With one code, Num is 1, so a dependency that is not a parameter makes the
                    // loop throw "数量" after its second pass.
                    Messages = ParseFormula(tCode, TmpCutFormula7, out tTmpSOrderQtyFormula1, ParmNames, CalNames);
                    FormulaValues.Add(tCode, tTmpSOrderQtyFormula1);//数量
                    CalFormula2.Add(tCode, Messages);

                    CalFormula_OK.Clear();
                    CalFormula_Num = CalNames.Count;
                    CalFormula_Times = 0;
                    while (CalNames.Count > 0)
                    {
                        for (int i = 0; i < CalNames.Count; i++)
                        {
                            List<string> SSS1 = CalFormula2[CalNames[i]];
                            bool canDo = true;
                            foreach (string str in SSS1)
                            {
                                if ((!CalFormula_OK.Contains(str.ToUpper())) && (!ParmNames.Contains(str.ToUpper())))
                                {
                                    canDo = false;
                                }
                            }
                            if (canDo)
                            {
                                CalFormula_OK.Add(CalNames[i]);
                                CalNames.RemoveAt(i);
                                i--;
                            }
                        }
                        CalFormula_Times++;
                        if ((CalFormula_Times > CalFormula_Num) && (CalNames.Count > 0))
                        {
                            string errMsg = "";
                            foreach (string str in CalNames)
                            {
                                errMsg = errMsg + (errMsg == "" ? "" : ",") + str;
                            }
                            errMsg = "" + errMsg;
                            throw new System.Exception(errMsg);
                        }
                    }

                    //格式化
                    for (int i = 0, n = CalFormula_OK.Count; i < n; i++)
                    {
                        tCode = CalFormula_OK[i];
                        string tShowParmValue = FormulaValues[tCode].TrimEnd();

                        // The 数量 entry supplies the quantity passed to UpdateDoorDetailFields.
                        if (tCode == tDefQty)
                        {
                            tTmpSOrderQty = tShowParmValue;
                        }
                        // The Contains check is case-sensitive; a missing code is added as a
                        // DBType 3 parameter with an empty value.
                        if (ParmNames.Contains(tCode) == false)
                        {
                            ParmNames.Add(tCode);
                            ParmValues.Add("");
                            ParmDBTypes.Add(3);
                        }
                    }

                    // Removing 数量 and 切割 from all three lists at the same index returns ParmNames
                    // to its state before this row. Otherwise the next row would add a second 切割,
                    // and IndexOf finds only the first.
                    if (ParmNames.Contains(tDefQty))
                    {
                        int canIndex = ParmNames.IndexOf(tDefQty);
                        ParmNames.RemoveAt(canIndex);
                        ParmValues.RemoveAt(canIndex);
                        ParmDBTypes.RemoveAt(canIndex);
                    }
                    if (ParmNames.Contains(tDoCutQtyCode))
                    {
                        int canIndex22 = ParmNames.IndexOf(tDoCutQtyCode);
                        ParmNames.RemoveAt(canIndex22);
                        ParmValues.RemoveAt(canIndex22);
                        ParmDBTypes.RemoveAt(canIndex22);
                    }
                    // Stores the six parsed attribute values and the resolved quantity for this
                    // detail row.
                    UpdateDoorDetailFields(mMMBOMDoorCal, args, SessionID, LoginName, TmpDetailID, tCutFormula8, tCutFormula9, tCutFormula10, tCutFormula11, tCutFormula12, tCutFormula13, tTmpSOrderQty);
                }
            }
        }
    }
}
