/*
 * Builds and stores the evaluation order of formula parameters for one door BOM header, in three
 * stages that share one growing list of known parameter codes. First it loads the header's fixed
 * parameters as known codes. It then reads each header formula and asks GetFormulaRelateParm for
 * its rewritten formula and the codes it depends on. It orders those formulas so each comes after
 * its dependencies, saves them with their position, and adds them to the known list. Next, for
 * each door image, the image's length formulas and a quantity formula are ordered the same way
 * against that list and saved. Finally, each detail row's six attribute formulas and its quantity
 * formula are rewritten and written back in one update, and a formula whose dependencies never
 * become known raises an exception naming the stuck codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        #region 生成门下料BOM公式参数的生成、计算
        /// <summary>
        /// 生成条件参数公式及参数计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="LockerID"></param>
        /// <param name="BOMDoorHeaderID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenCalFormula(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID BOMDoorHeaderID)
        {
            // Scratch flag for the ordering passes: it is set true for each pending code and
            // cleared as soon as one of that code's dependencies is still unknown.
            bool bfc = false;
            string sPramCode = "";
            string sPramFormula = "";

            // Keyed by the fixed parameter's ID, so two fixed rows with the same BOMDoorParmID
            // make Add throw an ArgumentException.
            Dictionary<int, string> dSortIDPram = new Dictionary<int, string>();
            List<int> liSortID = new List<int>();
            //已经确定的参数集合
            List<string> lParam = new List<string>();
            // Holds the DB type of each header formula in read order, parallel to lFormulaCode and
            // lFormula.
            List<int> liParmDBType = new List<int>();
            List<string> lFormulaCode = new List<string>();
            List<string> lFormula = new List<string>();
            //待排序的参数集合
            List<string> lPram = new List<string>();
            //公式以及对应的公式
            Dictionary<string, string> dFormulaPram = new Dictionary<string, string>();
            //公式以及公式中的依赖参数
            Dictionary<string, List<string>> dtRelateFormulaPram = new Dictionary<string, List<string>>();

            #region 计算条件表头部分的参数
            #region 找出需要进行公式解析的参数
            // Fixed parameters need no ordering; their codes seed lParam, which is the list every
            // later dependency check treats as already known.
            using (DataTable dtFixParm = (DataTable)mMMBOMDoorHeaderAndPram.GetFixationParm(args, BOMDoorHeaderID))
            {
                foreach (DataRow drFix in dtFixParm.Rows)
                {
                    string sFixCode = drFix["BOMParmCode"].ToString().TrimEnd();
                    // Convert.ToInt16 throws an OverflowException if the ID or DB type is outside
                    // the Int16 range, even though the result is stored in an int.
                    int iParmID = Convert.ToInt16(drFix["BOMDoorParmID"]);
                    int iParmDBType = Convert.ToInt16(drFix["DoorParmDBType"]);
                    dSortIDPram.Add(iParmID, sFixCode);
                    lParam.Add(sFixCode);
                    liSortID.Add(iParmDBType);
                }
            }

            using (DataTable dtHeaderParm = (DataTable)mMMBOMDoorHeaderAndPram.GetBOMDoorFormula(args, BOMDoorHeaderID))
            {
                foreach (DataRow drHeader in dtHeaderParm.Rows)
                {
                    #region
                    string sFormulaCode = drHeader["FormulaCode"].ToString().TrimEnd();
                    string sFormula = drHeader["ParmFormula"].ToString().TrimEnd();
                    int iParmDBType = Convert.ToInt16(drHeader["DoorParmDBType"]);
                    // An empty formula is never wrapped. For DB type 2, a formula such as W-10
                    // becomes round(W-10,0), so the saved formula rounds to zero decimals.
                    if (sFormula != "" && iParmDBType == 2)
                    {
                        sFormula = "round(" + sFormula.TrimEnd() + ",0)";
                    }
                    // lPram is the pending list that the ordering loop empties, while
                    // lFormulaCode, lFormula and liParmDBType keep the original read order and are
                    // indexed by position.
                    lPram.Add(sFormulaCode);
                    lFormulaCode.Add(sFormulaCode);
                    lFormula.Add(sFormula);
                    liParmDBType.Add(iParmDBType);
                    #endregion
                }
            }

            // j is taken once before the loop, so it is the number of header formulas read.
            // lFormula[i] lines up with lPram[i] because nothing has been removed from lPram yet.
            for (int i = 0, j = lPram.Count; i < j; i++)
            {
                sPramCode = lPram[i];
                // GetFormulaRelateParm returns the codes the formula depends on and gives back,
                // through sPramFormula, the formula text that is stored. Both the known list and
                // the pending list are passed in.
                List<string> lRelatePram = GetFormulaRelateParm(sPramCode, lFormula[i], out sPramFormula, lParam, lPram);
                // A formula code that appears twice in the header rows makes both dictionary Adds
                // throw.
                dFormulaPram.Add(sPramCode, sPramFormula);
                dtRelateFormulaPram.Add(sPramCode, lRelatePram);
            }
            #endregion

            #region 将门下料BOM参数公式进行排序计算
            //按照依赖关系排好序的参数
            List<string> lResolvedFormulaPram = new List<string>();
            // The number of passes is capped at the number of pending formulas, because each pass
            // that makes progress resolves at least one of them.
            int iAllFprmulaSortIDs = lPram.Count;
            int iSortID = 0;
            // Each pass walks the pending list and moves every code whose dependencies are all
            // known into lResolvedFormulaPram. Codes resolved earlier in the same pass already
            // count as known, so one pass can resolve a whole chain that is listed in dependency
            // order.
            while (lPram.Count > 0)
            {
                for (int i = 0; i < lPram.Count; i++)
                {
                    List<string> lRS = dtRelateFormulaPram[lPram[i]];
                    bfc = true;
                    foreach (var iFormula in lRS)
                    {
                        // The dependency name is upper-cased before it is looked up in the
                        // resolved and known lists. A code with no dependencies leaves bfc true
                        // and is resolved on the first pass.
                        if (lResolvedFormulaPram.Contains(iFormula.ToUpper()) || lParam.Contains(iFormula.ToUpper()))
                        {
                        }
                        else
                        {
                            bfc = false;
                        }
                    }

                    if (bfc == true)
                    {
                        lResolvedFormulaPram.Add(lPram[i]);
                        // After RemoveAt, the decrement keeps the index on the element that moved
                        // into the freed slot, so no pending code is skipped.
                        lPram.RemoveAt(i);
                        i--;
                    }
                }

                iSortID++;
                // Trace with pending [A,B,C], where A needs B and B needs C. Pass 1 resolves C,
                // pass 2 resolves B and pass 3 resolves A, so iSortID ends at 3 and nothing
                // throws. If instead A and B need each other, no pass makes progress, and after
                // pass 3 (3 > 2) the exception message is "A,B".
                if ((iSortID > iAllFprmulaSortIDs) && (lPram.Count > 0))
                {
                    sPramCode = "";
                    foreach (var item in lPram)
                    {
                        sPramCode += (sPramCode == "" ? "" : ",") + item;
                    }
                    throw new Exception(sPramCode);
                }
            }
            #endregion

            #region 保存门下料BOM参数公式
            // Saves in dependency order, with the position in lResolvedFormulaPram (starting at 0)
            // as the sort ID passed to UpdateFormuParm.
            for (int i = 0, j = lResolvedFormulaPram.Count; i < j; i++)
            {
                sPramCode = lResolvedFormulaPram[i];
                CYSAREX.DWPUB.BLL.t_Code tPramCode = new CYSAREX.DWPUB.BLL.t_Code(sPramCode);
                CYSAREX.DWPUB.BLL.t_Formula tPramVal = new CYSAREX.DWPUB.BLL.t_Formula(dFormulaPram[sPramCode].TrimEnd());
                CYSAREX.DWPUB.BLL.t_ID tSortID = new CYSAREX.DWPUB.BLL.t_ID(i);
                // Adding each saved header code to lParam makes it a known code for the image and
                // detail formulas that follow.
                lParam.Add(sPramCode);
                liSortID.Add(liParmDBType[i]);
                mMMBOMDoorHeaderAndPram.UpdateFormuParm(args, BOMDoorHeaderID, tPramCode, tPramVal, tSortID);
            }
            #endregion
            #endregion

            #region 生成门下料单下料image对应的参数公式
            lPram.Clear();
            dFormulaPram.Clear();
            dtRelateFormulaPram.Clear();
            //获取门图示集合
            using (DataTable dtDoorImage = (DataTable)mMMBOMDoorHeaderAndPram.GetMMBOMDoorImage(args, BOMDoorHeaderID))
            {
                // Each image is ordered independently: the pending list, formulas and dependencies
                // are cleared at the start of every iteration, and only lParam carries over
                // between images.
                for (int k = 0, m = dtDoorImage.Rows.Count; k < m; k++)
                {
                    DataRow drImage = dtDoorImage.Rows[k];
                    // Convert.ToInt64 throws if BOMDoorDetailImageID is DBNull.
                    CYSAREX.DWPUB.BLL.t_BigID tImageID = new CYSAREX.DWPUB.BLL.t_BigID(Convert.ToInt64(drImage["BOMDoorDetailImageID"]));
                    string sImageQtyFormula = drImage["ChildItemQtyFormula"].ToString().TrimEnd();
                    sPramCode = "";
                    sPramFormula = "";
                    lPram.Clear();
                    dFormulaPram.Clear();
                    dtRelateFormulaPram.Clear();

                    //获取图示的长度公式集合
                    using (DataTable dtImageFormula = (DataTable)mMMBOMDoorHeaderAndPram.GetMMBOMDoorHeaderImageFormula(args, tImageID))
                    {
                        for (int i = 0, j = dtImageFormula.Rows.Count; i < j; i++)
                        {
                            DataRow drImageFormula = dtImageFormula.Rows[i];
                            sPramCode = drImageFormula["DoorImageLenCode"].ToString().TrimEnd();
                            string sLenFormula = drImageFormula["DoorImageLenFormula"].ToString().TrimEnd();
                            lPram.Add(sPramCode);
                            sPramFormula = "";
                            // A length code with an empty formula is still recorded, with an empty
                            // formula and no dependencies. It therefore resolves on the first pass
                            // and is saved with an empty formula.
                            if (sLenFormula != "")
                            {
                                // Here lPram already contains this image's length codes read so
                                // far, including the current one, when it is passed as the pending
                                // list.
                                List<string> lRelatePram = GetFormulaRelateParm(sPramCode, sLenFormula, out sPramFormula, lParam, lPram);
                                dFormulaPram.Add(sPramCode, sPramFormula);
                                dtRelateFormulaPram.Add(sPramCode, lRelatePram);
                            }
                            else
                            {
                                dFormulaPram.Add(sPramCode, sPramFormula);
                                dtRelateFormulaPram.Add(sPramCode, new List<string>());
                            }
                        }
                    }

                    //图示数量公式
                    sPramCode = "图示_" + tImageID.Value.ToString().TrimEnd();
                    lPram.Add(sPramCode);
                    sPramFormula = "";
                    // The quantity formula is handled the same way as a length formula, including
                    // the empty-formula case.
                    if (sImageQtyFormula != "")
                    {
                        List<string> lRelatePram = GetFormulaRelateParm(sPramCode, sImageQtyFormula, out sPramFormula, lParam, lPram);
                        dFormulaPram.Add(sPramCode, sPramFormula);
                        dtRelateFormulaPram.Add(sPramCode, lRelatePram);
                    }
                    else
                    {
                        dFormulaPram.Add(sPramCode, sPramFormula);
                        dtRelateFormulaPram.Add(sPramCode, new List<string>());
                    }

                    lResolvedFormulaPram.Clear();
                    // The pass cap and counter are reset for this image's own pending count. One
                    // image's cycle throws and stops all processing for the remaining images and
                    // detail rows.
                    iAllFprmulaSortIDs = lPram.Count;
                    iSortID = 0;
                    while (lPram.Count > 0)
                    {
                        for (int i = 0; i < lPram.Count; i++)
                        {
                            List<string> lRS = dtRelateFormulaPram[lPram[i]];
                            bfc = true;
                            foreach (var iFormula in lRS)
                            {
                                if (lResolvedFormulaPram.Contains(iFormula.ToUpper()) || lParam.Contains(iFormula.ToUpper()))
                                {
                                }
                                else
                                {
                                    bfc = false;
                                }
                            }

                            if (bfc == true)
                            {
                                lResolvedFormulaPram.Add(lPram[i]);
                                lPram.RemoveAt(i);
                                i--;
                            }
                        }

                        iSortID++;
                        if ((iSortID > iAllFprmulaSortIDs) && (lPram.Count > 0))
                        {
                            sPramCode = "";
                            foreach (var item in lPram)
                            {
                                sPramCode += (sPramCode == "" ? "" : ",") + item;
                            }
                            throw new Exception(sPramCode);
                        }
                    }

                    // Saved per image, with sort positions again starting at 0. Image codes are
                    // not added to lParam, so they stay invisible to other images and to the
                    // detail formulas.
                    for (int i = 0, j = lResolvedFormulaPram.Count; i < j; i++)
                    {
                        sPramCode = lResolvedFormulaPram[i];
                        CYSAREX.DWPUB.BLL.t_Code tPramCode = new CYSAREX.DWPUB.BLL.t_Code(sPramCode);
                        CYSAREX.DWPUB.BLL.t_Formula tPramVal = new CYSAREX.DWPUB.BLL.t_Formula(dFormulaPram[sPramCode].TrimEnd());
                        CYSAREX.DWPUB.BLL.t_ID tSortID = new CYSAREX.DWPUB.BLL.t_ID(i);
                        mMMBOMDoorHeaderAndPram.UpdateImageSeq(args, BOMDoorHeaderID, tImageID, tPramCode, tPramVal, tSortID);
                    }
                }
            }
            #endregion

            #region 门下料明细的属性公式
            // Each detail row is rewritten on its own, against the known list of fixed and header
            // codes built above.
            using (DataTable dtHeaderParm = (DataTable)mMMBOMDoorHeaderAndPram.GetBOMDoorDetail(args, BOMDoorHeaderID))
            {
                foreach (DataRow drHeader in dtHeaderParm.Rows)
                {
                    #region
                    CYSAREX.DWPUB.BLL.t_BigID tDetailID = new CYSAREX.DWPUB.BLL.t_BigID(drHeader["BomDetailID"]);
                    string ItemAttrib1Formula = drHeader["ItemAttrib1Formula"].ToString().TrimEnd();
                    string ItemAttrib2Formula = drHeader["ItemAttrib2Formula"].ToString().TrimEnd();
                    string ItemAttrib3Formula = drHeader["ItemAttrib3Formula"].ToString().TrimEnd();
                    string ItemAttrib4Formula = drHeader["ItemAttrib4Formula"].ToString().TrimEnd();
                    string ItemAttrib5Formula = drHeader["ItemAttrib5Formula"].ToString().TrimEnd();
                    string ItemAttrib6Formula = drHeader["ItemAttrib6Formula"].ToString().TrimEnd();
                    string ChildItemQtyFormula = drHeader["ChildItemQtyFormula"].ToString().TrimEnd();
                    string sTitle = "数量";
                    // Every formula defaults to empty and every sort ID defaults to 1. The
                    // initial-height and original-number formulas and the four attribute sort IDs
                    // are never reassigned below, so they are always written back with these
                    // defaults.
                    CYSAREX.DWPUB.BLL.t_Formula tAttrib1Formula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_Formula tAttrib2Formula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_Formula tAttrib3Formula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_Formula tAttrib4Formula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_Formula tAttrib5Formula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_Formula tAttrib6Formula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_Formula tChildItemQtyFormula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_Formula tInitHeightFormula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_Formula tOrginNumFormula = new t_Formula("");
                    CYSAREX.DWPUB.BLL.t_ID tChildItemQtySortID = new t_ID(1);
                    CYSAREX.DWPUB.BLL.t_ID tAttrib1SortID = new t_ID(1);
                    CYSAREX.DWPUB.BLL.t_ID tAttrib2SortID = new t_ID(1);
                    CYSAREX.DWPUB.BLL.t_ID tAttrib3SortID = new t_ID(1);
                    CYSAREX.DWPUB.BLL.t_ID tAttrib4SortID = new t_ID(1);

                    string sPramFormula1 = "";
                    string sPramCode1 = "";
                    List<string> NotDealHeaderParam = new List<string>();

                    #region 属性1
                    sPramCode1 = "长度";
                    // Attribute formulas get a fresh empty pending list and their returned
                    // dependency list is discarded, so they are neither ordered nor checked for
                    // unknown codes here. Only the rewritten text is kept.
                    GetFormulaRelateParm(sPramCode1, ItemAttrib1Formula, out sPramFormula1, lParam, new List<string>());
                    // If the rewritten formula is empty, the attribute keeps its empty default.
                    if (sPramFormula1 != "")
                    {
                        tAttrib1Formula = new CYSAREX.DWPUB.BLL.t_Formula(sPramFormula1);
                    }
                    NotDealHeaderParam.Add(sPramCode1);
                    #endregion 

                    #region 属性2
                    sPramFormula1 = "";
                    sPramCode1 = "";
                    List<string> NotDealHeaderParam_1 = null;
                    sPramCode1 = "宽度";
                    // Same handling as attribute 1, applied to ItemAttrib2Formula.
                    GetFormulaRelateParm(sPramCode1, ItemAttrib2Formula, out sPramFormula1, lParam, new List<string>());
                    if (sPramFormula1 != "")
                    {
                        tAttrib2Formula = new CYSAREX.DWPUB.BLL.t_Formula(sPramFormula1);
                    }
                    NotDealHeaderParam.Add(sPramCode1);
                    #endregion

                    #region 属性3
                    sPramFormula1 = "";
                    sPramCode1 = "";
                    NotDealHeaderParam_1 = null;
                    sPramCode1 = "辅助属性3";
                    // Same handling as attribute 1, applied to ItemAttrib3Formula.
                    GetFormulaRelateParm(sPramCode1, ItemAttrib3Formula, out sPramFormula1, lParam, new List<string>());
                    if (sPramFormula1 != "")
                    {
                        tAttrib3Formula = new CYSAREX.DWPUB.BLL.t_Formula(sPramFormula1);
                    }
                    NotDealHeaderParam.Add(sPramCode1);
                    #endregion

                    #region 属性4
                    sPramFormula1 = "";
                    sPramCode1 = "";
                    NotDealHeaderParam_1 = null;
                    sPramCode1 = "颜色";
                    // Same handling as attribute 1, applied to ItemAttrib4Formula.
                    GetFormulaRelateParm(sPramCode1, ItemAttrib4Formula, out sPramFormula1, lParam, new List<string>());
                    if (sPramFormula1 != "")
                    {
                        tAttrib4Formula = new CYSAREX.DWPUB.BLL.t_Formula(sPramFormula1);
                    }
                    NotDealHeaderParam.Add(sPramCode1);
                    #endregion

                    #region 属性5
                    sPramFormula1 = "";
                    sPramCode1 = "";
                    NotDealHeaderParam_1 = null;
                    sPramCode1 = "材质";
                    // Same handling as attribute 1, applied to ItemAttrib5Formula.
                    GetFormulaRelateParm(sPramCode1, ItemAttrib5Formula, out sPramFormula1, lParam, new List<string>());
                    if (sPramFormula1 != "")
                    {
                        tAttrib5Formula = new CYSAREX.DWPUB.BLL.t_Formula(sPramFormula1);
                    }
                    NotDealHeaderParam.Add(sPramCode1);
                    #endregion

                    #region 属性6
                    sPramFormula1 = "";
                    sPramCode1 = "";
                    NotDealHeaderParam_1 = null;
                    sPramCode1 = "辅助属性6";
                    // Same handling as attribute 1, applied to ItemAttrib6Formula.
                    GetFormulaRelateParm(sPramCode1, ItemAttrib6Formula, out sPramFormula1, lParam, new List<string>());
                    if (sPramFormula1 != "")
                    {
                        tAttrib6Formula = new CYSAREX.DWPUB.BLL.t_Formula(sPramFormula1);
                    }
                    NotDealHeaderParam.Add(sPramCode1);
                    #endregion

                    #region 子项数量
                    NotDealHeaderParam.Add("B");
                    //清除已经处理过的参数
                    lPram.Clear();

                    //数量列 要进行处理
                    lPram.Add(sTitle);
                    sPramFormula1 = "";
                    NotDealHeaderParam_1 = null;
                    //清空公式字典
                    dFormulaPram.Clear();
                    //清空参数依赖字典
                    dtRelateFormulaPram.Clear();
                    //添加ChildQtyformula 的处理
                    sPramCode1 = sTitle;
                    // Unlike the attributes, the quantity formula's dependencies are kept and run
                    // through the ordering loop. This means a quantity that references an unknown
                    // code raises an exception.
                    NotDealHeaderParam_1 = GetFormulaRelateParm(sPramCode1, ChildItemQtyFormula, out sPramFormula1, lParam, lPram);
                    //字典增加参数和公式
                    dFormulaPram.Add(sPramCode1, sPramFormula1);
                    //字典内追加参数集合
                    dtRelateFormulaPram.Add(sPramCode1, NotDealHeaderParam_1);

                    lResolvedFormulaPram.Clear();
                    iAllFprmulaSortIDs = lPram.Count;
                    iSortID = 0;
                    // With a single pending code, the loop either resolves it on pass 1 or, on
                    // pass 2 (2 > 1), throws with the message 数量.
                    while (lPram.Count > 0)
                    {
                        for (int i = 0; i < lPram.Count; i++)
                        {
                            List<string> sNewPram = dtRelateFormulaPram[lPram[i]];
                            bfc = true;
                            foreach (var iFormula in sNewPram)
                            {
                                if (lResolvedFormulaPram.Contains(iFormula.ToUpper())
                                    || lParam.Contains(iFormula.ToUpper()))
                                {
                                }
                                else
                                {
                                    bfc = false;
                                }
                            }

                            if (bfc == true)
                            {
                                lResolvedFormulaPram.Add(lPram[i]);
                                lPram.RemoveAt(i);
                                i--;
                            }
                        }

                        iSortID++;
                        if ((iSortID > iAllFprmulaSortIDs) && (lPram.Count > 0))
                        {
                            sPramCode = "";
                            foreach (var item in lPram)
                            {
                                sPramCode += (sPramCode == "" ? "" : ",") + item;
                            }
                            throw new Exception(sPramCode);
                        }
                    }

                    //循环检查参数变量，找出其中有 数量=的参数公式
                    for (int i = 0, j = lResolvedFormulaPram.Count; i < j; i++)
                    {
                        sPramCode1 = lResolvedFormulaPram[i];
                        string sPramVal = dFormulaPram[sPramCode1].TrimEnd();
                        if (sPramVal != "" && sPramCode1 == sTitle)
                        {
                            tChildItemQtyFormula = new CYSAREX.DWPUB.BLL.t_Formula(sPramVal);
                            tChildItemQtySortID = new CYSAREX.DWPUB.BLL.t_ID(i + 1);
                        }
                    }
                    #endregion

                    // One call per detail row writes all seven rewritten formulas together with
                    // the unchanged defaults and the sort IDs.
                    mMMBOMDoorHeaderAndPram.UpdateDetialFormu(args, tDetailID, tAttrib1Formula, tAttrib2Formula, tAttrib3Formula, tAttrib4Formula, tAttrib5Formula,
                        tAttrib6Formula, tChildItemQtyFormula, tInitHeightFormula, tOrginNumFormula, tChildItemQtySortID, tAttrib1SortID, tAttrib2SortID,
                        tAttrib3SortID, tAttrib4SortID);
                    #endregion
                }
            }
            #endregion
        }
        #endregion
    }
}
