/*
 * Recalculates one BOM door header in a fixed sequence of stages: it rewrites the header's
 * parameter values, evaluates the header's formula pieces, then the diagram dimensions and
 * quantities, the seven label counts and each child material row, and finally checks the header
 * constraint. Three parallel lists (lParmCode, lParmValue, lDBType) act as a growing symbol table
 * shared by all stages. Each stage evaluates against it and appends its own results, so later
 * stages can reference values computed earlier and the stage order matters. Before evaluation,
 * formulas are parsed into the codes they reference, and SortFormulaCode orders them so each runs
 * only after everything it uses is known. Results are written back through mMMBOMDoorCal and
 * related helpers, and evaluation errors are rethrown with the product name attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorCal : BLLObjectBase, IBLLMMBOMDoorCal
    {
        /// <summary>
        /// 按照BOM门窗进行门窗的计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="BOMDoorHeaderID"></param>
        public void CalByBOM(DALProfile.DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID)
        {
            //计价方式
            int CalMode = 0;

            #region 表头参数

            // Saved parameter values for this header. They are used here only to carry each value
            // over while the header's parameter rows are rebuilt, and are disposed in the finally
            // block.
            DataTable dtFixationParm = (DataTable)GetFixationParm2(mMMBOMDoorCal, args, BOMDoorHeaderID);
            try
            {
                // Only the BOMDoorHeaderType column of the first header row is used, to choose
                // CalMode.
                DataTable dtBOMDoorHeader = (DataTable)FetchBOMDoorHeader(mMMBOMDoorHeaderAndPram, args, BOMDoorHeaderID);//查询表头类型
                DataTable dtParm = (DataTable)FetchParmView(mMMBOMDoorParm, args, default(t_BigID), BOMDoorHeaderID);
                // The existing header parameter values are deleted first and every parameter in
                // dtParm is inserted again. The header ends up with one row per listed parameter,
                // carrying its saved value or an empty one.
                DeleteHeaderParmValue(mMMBOMDoorHeaderAndPram, args, BOMDoorHeaderID);
                foreach (DataRow row in dtParm.Rows)
                {
                    t_ID tID = default(t_ID);
                    t_nDesc tDes = new t_nDesc("");
                    // Only the first matching saved row is used. A parameter with no saved row is
                    // inserted with an empty value.
                    DataRow[] rowsValue = dtFixationParm.Select("BOMDoorParmID=" + row["BOMDoorParmID"].ToString());
                    if (rowsValue.Length != 0)
                    {
                        tDes.Value = rowsValue[0]["BOMDoorParmValue"].ToString();
                    }
                    tID.SetValueWithObject(row["BOMDoorParmID"]);
                    InsertHeaderParmValue(mMMBOMDoorHeaderAndPram, args, BOMDoorHeaderID, tID, tDes, new t_nDesc(""));
                }
                if (dtBOMDoorHeader.Rows.Count > 0)
                {
                    // A DBNull type gives CalMode 0. A non-numeric value makes Int32.Parse throw
                    // before any formula is evaluated.
                    CalMode = dtBOMDoorHeader.Rows[0]["BOMDoorHeaderType"] == DBNull.Value ? 0 : Int32.Parse(dtBOMDoorHeader.Rows[0]["BOMDoorHeaderType"].ToString());
                }
            }
            finally
            {
                if (dtFixationParm != null)
                {
                    dtFixationParm.Dispose();
                }
            }

            #endregion

            #region 公式变量初始化

            //公式代码与解析后的公式
            Dictionary<string, string> dicFormula = new Dictionary<string, string>();
            //参数代码、参数值、参数DataType: 0~DBNull 1~Int 2~Float 3~String
            List<string> lParmCode = new List<string>();
            // lParmCode, lParmValue and lDBType are parallel: index i of each describes one known
            // symbol. Every stage below must add or remove at the same index in all three before
            // an evaluation call reads them.
            List<string> lParmValue = new List<string>();
            List<int> lDBType = new List<int>();
            //公式代码、公式、公式DataType
            List<string> lFormulaCode = new List<string>();
            // lFormulaCode, lFormula and lFormulaDBType stay aligned while formulas are collected.
            // After sorting, lFormulaDBType is rebuilt to follow lSortedCode instead.
            List<string> lFormula = new List<string>();
            List<int> lFormulaDBType = new List<int>();
            // Keyed by formula code, so a code that appears twice across the formula sources below
            // makes Dictionary.Add throw.
            Dictionary<string, int> dicFormulaDBType = new Dictionary<string, int>();
            //公式块的值和公式
            List<string> lFormulaValue = new List<string>();
            List<string> lParmFormula = new List<string>();
            //计价方式公式
            string strPriceFormula = "";
            //公式所引用的参数
            Dictionary<string, List<string>> dicFormulaParms = new Dictionary<string, List<string>>();
            //BOM门窗选型参数代码
            List<string> lBOMParmCode = new List<string>();

            // Every selectable parameter code, trimmed and upper-cased. It is passed to parsing
            // and evaluation as the set of codes that are parameters rather than formulas.
            DataTable dtBOMDoorParm = (DataTable)GetAllParms(mMMBOMDoorParm, args);
            try
            {
                foreach (DataRow row in dtBOMDoorParm.Rows)
                {
                    lBOMParmCode.Add(row["BOMParmCode"].ToString().TrimEnd().ToUpper());
                }
            }
            finally
            {
                if (dtBOMDoorParm != null)
                {
                    dtBOMDoorParm.Dispose();
                }
            }

            //门窗选型参数值
            DataTable dtParmValue = (DataTable)GetFixationParm2(mMMBOMDoorCal, args, BOMDoorHeaderID);
            try
            {
                for (int i = 0; i < dtParmValue.Rows.Count; ++i)
                {
                    DataRow row = dtParmValue.Rows[i];
                    // Codes are upper-cased to match parsed references. Values are kept as text
                    // with only trailing spaces trimmed.
                    string strParmCode = row["BOMParmCode"].ToString().TrimEnd().ToUpper();
                    int nParmDBType = Convert.ToInt32(row["DoorParmDBType"]);
                    string strValue = row["BOMDoorParmValue"].ToString().TrimEnd();
                    lParmCode.Add(strParmCode);
                    lParmValue.Add(strValue);
                    lDBType.Add(nParmDBType);
                }

                // In calculation mode 5, TS_FH and TS_FW must exist as float (type 2) parameters,
                // so they default to 0 when the header has no value for them.
                if (CalMode == 5)
                {
                    if (!lParmCode.Contains("TS_FH"))
                    {
                        lParmCode.Add("TS_FH");
                        lParmValue.Add("0");
                        lDBType.Add(2);
                    }
                    if (!lParmCode.Contains("TS_FW"))
                    {
                        lParmCode.Add("TS_FW");
                        lParmValue.Add("0");
                        lDBType.Add(2);
                    }
                }
            }
            finally
            {
                if (dtParmValue != null)
                {
                    dtParmValue.Dispose();
                }
            }

            //产品名称
            t_nDesc DoorItemName = default(t_nDesc);
            DataTable dtSysWin = (DataTable)LoadDoorHeader(mMMBOMDoorCal, args, BOMDoorHeaderID);
            try
            {
                // If no header row comes back, CPMC and the price formula are never registered,
                // and DoorItemName stays default in later error messages.
                if (dtSysWin.Rows.Count > 0)
                {
                    DoorItemName.Value = dtSysWin.Rows[0]["ItemNCodeName"].ToString().TrimEnd();
                    // CPMC's formula is the item name wrapped in single quotes, so it evaluates as
                    // a text literal; an item name ABC becomes the formula 'ABC'.
                    lFormulaCode.Add("CPMC"); lFormula.Add("'" + DoorItemName.Value + "'"); lFormulaDBType.Add(0); dicFormulaDBType.Add("CPMC", 0);

                    strPriceFormula = dtSysWin.Rows[0]["DoorPriceQtyFormula"].ToString().TrimEnd();
                    // The price formula is registered as an ordinary formula piece under a fixed
                    // code, so it is parsed, sorted and evaluated like the others.
                    lFormulaCode.Add("计价方式公式"); lFormula.Add(strPriceFormula); lFormulaDBType.Add(3); dicFormulaDBType.Add("计价方式公式", 3);
                }
            }
            finally
            {
                if (dtSysWin != null)
                {
                    dtSysWin.Dispose();
                }
            }

            foreach (string strCode in new string[] { "WINFN", "WINAN", "WINGLSQTY", "WINGAZQTY" })
            {
                // These four codes are always registered with the constant formula 1, so other
                // formulas can reference them.
                lFormulaCode.Add(strCode); lFormula.Add("1"); lFormulaDBType.Add(3); dicFormulaDBType.Add(strCode, 3);
            }

            //门窗定制公式
            DataTable dtWPFormula = (DataTable)GetFormulasByHeaderID(WpFormula, args, BOMDoorHeaderID);
            try
            {
                // Only this table is checked for null; a null result simply adds no custom
                // formulas.
                if (dtWPFormula != null)
                {
                    for (int i = 0; i < dtWPFormula.Rows.Count; ++i)
                    {
                        DataRow row = dtWPFormula.Rows[i];
                        string strFormulaCode = row["FormulaCode"].ToString().TrimEnd().ToUpper();
                        int nFormulaType = Convert.ToInt32(row["DoorParmDBType"]);
                        t_nText txtFormula = default(t_nText);
                        WpFormula.WPFormula_GetFormula(args, new t_BigID(row["FormulaID"]), ref txtFormula, new List<string>(), lFormulaCode, out Messages, strFormulaCode);
                        txtFormula.IsNullToEmpty();
                        string strFormula = txtFormula.Value;

                        // Each custom formula is registered under its upper-cased code with its
                        // DoorParmDBType, in the same way as the formulas before and after it.
                        lFormulaCode.Add(strFormulaCode);
                        lFormula.Add(strFormula);
                        lFormulaDBType.Add(nFormulaType);
                        dicFormulaDBType.Add(strFormulaCode, nFormulaType);
                    }
                }
            }
            finally
            {
                if (dtWPFormula != null)
                {
                    dtWPFormula.Dispose();
                }
            }

            //门窗参数公式
            DataTable dtDoorFormula = (DataTable)GetDoorFormula2(mMMBOMDoorCal, args, BOMDoorHeaderID);
            try
            {
                for (int i = 0; i < dtDoorFormula.Rows.Count; ++i)
                {
                    DataRow row = dtDoorFormula.Rows[i];
                    string strFormulaCode = row["FormulaCode"].ToString().TrimEnd().ToUpper();
                    string strFormula = row["ParmFormula"].ToString().TrimEnd();
                    int nFormulaType = Convert.ToInt32(row["DoorParmDBType"]);
                    //数值型公式取整
                    if (strFormula != "" && nFormulaType == 2)
                    {
                        // A type 2 formula W/2, for example, is stored as round(W/2,0). Empty
                        // formulas stay empty and are not wrapped.
                        strFormula = "round(" + strFormula + ",0)";
                    }

                    lFormulaCode.Add(strFormulaCode);
                    lFormula.Add(strFormula);
                    lFormulaDBType.Add(nFormulaType);
                    dicFormulaDBType.Add(strFormulaCode, nFormulaType);
                }
            }
            finally
            {
                if (dtDoorFormula != null)
                {
                    dtDoorFormula.Dispose();
                }
            }

            #endregion

            #region 计算公式块

            //解析公式
            for (int i = 0, nCount = lFormulaCode.Count; i < nCount; ++i)
            {
                string strFormulaCode = lFormulaCode[i].ToUpper();
                string strParsed;
                // Each formula is parsed once. The parsed text goes into dicFormula, and the list
                // ParseFormula returns goes into dicFormulaParms, which SortFormulaCode reads as
                // the codes this formula depends on.
                Messages = ParseFormula(strFormulaCode, lFormula[i], out strParsed, lBOMParmCode, lFormulaCode);
                // A repeated formula code makes this Add throw.
                dicFormula.Add(strFormulaCode, strParsed);
                dicFormulaParms.Add(strFormulaCode, Messages);
            }

            //按引用关系排序
            List<string> lSortedCode = new List<string>();
            // SortFormulaCode empties lFormulaCode as it moves codes into lSortedCode, so
            // lFormulaCode holds nothing useful until it is refilled.
            SortFormulaCode(lFormulaCode, lSortedCode, dicFormulaParms, lBOMParmCode);

            // Rebuilt in sorted order so that lFormulaDBType[i] is the type of lSortedCode[i]. The
            // evaluation and pruning loops below depend on this alignment.
            lFormulaDBType.Clear();
            foreach (string strCode in lSortedCode)
            {
                if (dicFormulaDBType.ContainsKey(strCode))
                {
                    lFormulaDBType.Add(dicFormulaDBType[strCode]);
                }
            }

            // Only codes in lRelateCode are evaluated below. The rest are dropped before any
            // results are saved.
            List<string> lRelateCode = GetRelateFormulaPiece(args, BOMDoorHeaderID, lParmCode, lSortedCode, dicFormula);

            Dictionary<string, ParmCodeInfo> dicParmCodeInfo = new Dictionary<string, ParmCodeInfo>();
            for (int i = 0, nCount = lParmCode.Count; i < nCount; ++i)
            {
                string strParmCode = lParmCode[i];
                int nParmDBType = lDBType[i];
                string strValue = lParmValue[i];
                // When a parameter code repeats, the first value is kept.
                if (dicParmCodeInfo.ContainsKey(strParmCode))
                {
                    continue;
                }
                dicParmCodeInfo.Add(strParmCode, new ParmCodeInfo(strParmCode, nParmDBType, strParmCode, strValue, ""));
            }

            for (int i = 0, nCount = lSortedCode.Count; i < nCount; ++i)
            {
                string strCode = lSortedCode[i];
                string strFormula = dicFormula[strCode].TrimEnd();
                int nFormulaType = lFormulaDBType[i];
                // A formula whose code equals a parameter code is skipped, so the parameter's
                // value wins. Formulas outside lRelateCode are not evaluated at all.
                if (dicParmCodeInfo.ContainsKey(strCode) || !lRelateCode.Contains(strCode))
                {
                    continue;
                }
                ParmCodeInfo info = new ParmCodeInfo(strCode, nFormulaType, strCode, "", strFormula);
                // The parsed formula is set as both ParmFormula and ParmFormulaSP before the batch
                // evaluation.
                info.ParmFormulaSP = strFormula;
                dicParmCodeInfo.Add(strCode, info);
            }

            try
            {
                // All selected formula pieces are evaluated in one call, and their results are
                // read back from each entry's ParmValue in the loop below.
                mMMBOMDoorCal.GenFormulaParmValue(args, ref dicParmCodeInfo);
            }
            catch (Exception ex)
            {
                // Any evaluation failure is rethrown with a message that names the product,
                // followed by the original message.
                throw new Exception("产品[" + DoorItemName.Value + "]所使用到的公式块计算发生错误：\n" + ex.Message);
            }

            //只保留用到的公式块
            int nSortedCount = lSortedCode.Count;
            // Pruning loop: removing an entry shifts the rest left, so i and nSortedCount are both
            // decremented to revisit the same index. lFormulaDBType is removed at the same index
            // so it stays aligned with lSortedCode.
            for (int i = 0; i < nSortedCount; ++i)
            {
                string strCode = lSortedCode[i];
                // An entry is kept only if it is related (or its code is empty) and it has an
                // entry in dicParmCodeInfo.
                if ((strCode != "" && !lRelateCode.Contains(strCode)) || !dicParmCodeInfo.ContainsKey(strCode))
                {
                    lFormulaDBType.RemoveAt(i);
                    lSortedCode.RemoveAt(i);
                    --i;
                    --nSortedCount;
                    continue;
                }

                ParmCodeInfo info = dicParmCodeInfo[strCode];
                // Each kept result is appended to the shared parameter lists with its
                // DoorParmDBType, so the diagrams, labels, detail rows and constraint can
                // reference it by code.
                lParmCode.Add(strCode.ToUpper());
                lParmValue.Add(info.ParmValue.TrimEnd());
                lDBType.Add(info.DoorParmDBType);
                lFormulaValue.Add(info.ParmValue);
                lParmFormula.Add(info.ParmFormula);
            }

            // The four lists passed here are aligned by index after pruning.
            mMMBOMDoorCal.UpdateDetailFormula(args, SessionID, LoginName, BOMDoorHeaderID, lSortedCode, lFormulaValue, lFormulaDBType, lParmFormula);

            #endregion

            #region 计算图示

            // These collections are reused for each diagram and each detail row below.
            lFormulaCode.Clear();
            dicFormula.Clear();
            dicFormulaParms.Clear();

            DataTable dtImage = (DataTable)GetDoorImage(mMMBOMDoorCal, args, BOMDoorHeaderID);
            try
            {
                for (int i = 0; i < dtImage.Rows.Count; ++i)
                {
                    DataRow row = dtImage.Rows[i];
                    t_BigID BOMDoorImageID = new t_BigID(new long?(Convert.ToInt64(row["BOMDoorDetailImageID"])));
                    string strQtyFormula = row["ChildItemQtyFormula"].ToString().TrimEnd();
                    string strCode = "";
                    string strParsed = "";

                    // Cleared for each diagram, so formulas from one diagram do not carry over to
                    // the next.
                    lFormulaCode.Clear();
                    dicFormula.Clear();
                    dicFormulaParms.Clear();

                    DataTable dtImageAttr = (DataTable)GetDoorImageFormula(mMMBOMDoorCal, args, BOMDoorImageID);
                    try
                    {
                        //图示尺寸代码先作为参数参与解析
                        for (int j = 0; j < dtImageAttr.Rows.Count; ++j)
                        {
                            // Dimension codes are pushed into lParmCode only, without values, so
                            // parsing treats references between dimensions as known names. They
                            // are removed again before any evaluation, which restores the parallel
                            // lists.
                            lParmCode.Add(dtImageAttr.Rows[j]["DoorImageLenCode"].ToString().TrimEnd());
                        }

                        for (int j = 0; j < dtImageAttr.Rows.Count; ++j)
                        {
                            DataRow rowAttr = dtImageAttr.Rows[j];
                            strCode = rowAttr["DoorImageLenCode"].ToString().TrimEnd();
                            string strAttrFormula = rowAttr["DoorImageLenFormula"].ToString().TrimEnd();
                            lFormulaCode.Add(strCode);
                            strParsed = "";
                            if (strAttrFormula != "")
                            {
                                // Because the dimension codes are in lParmCode at this point, one
                                // dimension formula can reference another dimension of the same
                                // diagram.
                                Messages = ParseFormula(strCode, strAttrFormula, out strParsed, lParmCode, lFormulaCode);
                                dicFormula.Add(strCode, strParsed);
                                dicFormulaParms.Add(strCode, Messages);
                            }
                            else
                            {
                                // A dimension with no formula gets an empty parsed text and no
                                // dependencies, so it sorts at once and evaluates to an empty
                                // value.
                                dicFormula.Add(strCode, strParsed);
                                dicFormulaParms.Add(strCode, new List<string>());
                            }
                        }

                        for (int j = 0; j < dtImageAttr.Rows.Count; ++j)
                        {
                            strCode = dtImageAttr.Rows[j]["DoorImageLenCode"].ToString().TrimEnd();
                            // LastIndexOf removes the copy just pushed, leaving any earlier
                            // parameter with the same code in place.
                            lParmCode.RemoveAt(lParmCode.LastIndexOf(strCode));
                        }
                    }
                    finally
                    {
                        if (dtImageAttr != null)
                        {
                            dtImageAttr.Dispose();
                        }
                    }

                    long? nImageID = BOMDoorImageID.Value;
                    // The diagram's quantity formula gets a code built from the image ID, for
                    // example 图示_42 for ID 42, which keeps it distinct across diagrams.
                    strCode = "图示_" + nImageID.ToString().TrimEnd();
                    lFormulaCode.Add(strCode);
                    strParsed = "";
                    if (strQtyFormula != "")
                    {
                        Messages = ParseFormula(strCode, strQtyFormula, out strParsed, lParmCode, lFormulaCode);
                        dicFormula.Add(strCode, strParsed);
                        dicFormulaParms.Add(strCode, Messages);
                    }
                    else
                    {
                        dicFormula.Add(strCode, strParsed);
                        dicFormulaParms.Add(strCode, new List<string>());
                    }

                    lSortedCode.Clear();
                    // The dimension codes are no longer in lParmCode, so the sort orders them by
                    // their references to each other, and the quantity formula waits for any
                    // dimension it uses.
                    SortFormulaCode(lFormulaCode, lSortedCode, dicFormulaParms, lParmCode);

                    List<string> lImageValue = new List<string>();
                    List<string> lImageFormula = new List<string>();
                    for (int j = 0, nCount = lSortedCode.Count; j < nCount; ++j)
                    {
                        strCode = lSortedCode[j];
                        string strFormula = dicFormula[strCode].TrimEnd();
                        string strValue = "";
                        if (strFormula != "")
                        {
                            // Evaluated against the shared lists, which by now hold the header
                            // parameters, the kept formula pieces and the results of earlier
                            // dimensions and diagrams.
                            strValue = mMMBOMDoorCal.GetFormulaParmValue(args, strCode, strFormula, lBOMParmCode, lParmCode, lParmValue, lDBType);
                        }
                        // Each result is appended as text (type 3) and remains in the shared lists
                        // for the rest of the calculation, including later diagrams.
                        lParmCode.Add(strCode);
                        lParmValue.Add(strValue.TrimEnd());
                        lDBType.Add(3);
                        lImageValue.Add(strValue);
                        lImageFormula.Add(strFormula);
                    }

                    // lSortedCode, lImageValue and lImageFormula are aligned by index.
                    mMMBOMDoorCal.UpdateImage(args, SessionID, LoginName, BOMDoorHeaderID, BOMDoorImageID, lSortedCode, lImageValue, lImageFormula);
                    UpdateSteelImageContent(mIBLLMMBOMDoorDetailImage, args, BOMDoorImageID);
                }
            }
            finally
            {
                if (dtImage != null)
                {
                    dtImage.Dispose();
                }
            }

            #endregion

            #region 计算标签

            // lSNColumn and lSNName are paired by index, and their order must match the argument
            // order of UpdateSNFormulaValue.
            string[] lSNColumn = new string[] { "FramSNFormula", "FanSNFormula", "GlassSNFormula", "BoardSNFormula", "WaistSNFormula", "FittingSNFormula", "OtherSNFormula" };
            string[] lSNName = new string[] { "框", "扇", "玻璃", "板材", "腰头", "配件", "其他" };

            DataTable dtSNFormula = (DataTable)GetSNFormulaByHeaderID(mMMBOMDoorSNFormula, args, BOMDoorHeaderID);
            try
            {
                foreach (DataRow row in dtSNFormula.Rows)
                {
                    string[] lSNParsed = new string[lSNColumn.Length];
                    string[] lSNValue = new string[lSNColumn.Length];
                    for (int k = 0; k < lSNColumn.Length; ++k)
                    {
                        string strFormula = row[lSNColumn[k]].ToString().TrimEnd();
                        string strParsed = "";
                        string strValue = "0";
                        string strMessage;
                        try
                        {
                            // The value is computed first. The formula is then parsed only to
                            // store its parsed form, and the message from GetFormulaValue is not
                            // used.
                            strValue = GetFormulaValue(args, lSNName[k], strFormula, lBOMParmCode, lParmCode, lParmValue, lDBType, out strMessage);
                            ParseFormula(lSNName[k], strFormula, out strParsed, lParmCode, lFormulaCode);
                        }
                        catch (Exception ex)
                        {
                            // The label name is included so the failing label column can be
                            // identified.
                            throw new Exception("产品[" + DoorItemName.Value + "]所对应的[" + lSNName[k] + "标签]计算发生错误：\n" + ex.Message);
                        }
                        lSNParsed[k] = strParsed;
                        lSNValue[k] = strValue;
                    }

                    t_ID[] SNQty = new t_ID[lSNColumn.Length];
                    for (int k = 0; k < lSNColumn.Length; ++k)
                    {
                        // An empty value counts as 0; other values go through decimal to int,
                        // where Convert.ToInt32 rounds to the nearest integer with ties to even.
                        // So 2.6 gives 3, 2.5 gives 2, and non-numeric text throws.
                        SNQty[k] = new t_ID(new int?(Convert.ToInt32(Convert.ToDecimal(lSNValue[k] == "" ? "0" : lSNValue[k]))));
                    }

                    UpdateSNFormulaValue(mMMBOMDoorSNFormula, args, BOMDoorHeaderID,
                        new t_Formula(lSNParsed[0]), new t_Formula(lSNParsed[1]), new t_Formula(lSNParsed[2]), new t_Formula(lSNParsed[3]), new t_Formula(lSNParsed[4]), new t_Formula(lSNParsed[5]), new t_Formula(lSNParsed[6]),
                        SNQty[0], SNQty[1], SNQty[2], SNQty[3], SNQty[4], SNQty[5], SNQty[6]);
                }
            }
            finally
            {
                if (dtSNFormula != null)
                {
                    dtSNFormula.Dispose();
                }
            }

            #endregion

            #region 计算子料清单

            DataTable dtDetail = (DataTable)GetDoorDetail(mMMBOMDoorCal, args, BOMDoorHeaderID);
            try
            {
                for (int i = 0; i < dtDetail.Rows.Count; ++i)
                {
                    DataRow row = dtDetail.Rows[i];
                    t_Qty Length = default(t_Qty);
                    t_Qty Width = default(t_Qty);
                    t_Qty Attrib3 = default(t_Qty);
                    t_nDesc Color = default(t_nDesc);
                    t_nDesc Material = default(t_nDesc);
                    t_nDesc Attrib6 = default(t_nDesc);
                    t_Qty Qty = default(t_Qty);
                    t_BigID BOMDetailID = new t_BigID(row["BomDetailID"]);

                    // These results are used as formula texts, one per attribute column, and are
                    // evaluated further down for this row.
                    string strAttrib1 = GetFormulaValue(args, "ItemAttrib1Formula", row);
                    string strAttrib2 = GetFormulaValue(args, "ItemAttrib2Formula", row);
                    string strAttrib3 = GetFormulaValue(args, "ItemAttrib3Formula", row);
                    string strAttrib4 = GetFormulaValue(args, "ItemAttrib4Formula", row);
                    string strAttrib5 = GetFormulaValue(args, "ItemAttrib5Formula", row);
                    string strAttrib6 = GetFormulaValue(args, "ItemAttrib6Formula", row);
                    string strAttrib7 = GetFormulaValue(args, "ItemAttrib7Formula", row);
                    string strStructName = row["BOMDoorStructNCodeName"].ToString().TrimEnd();
                    string strStyleFormula = row["GTStyleFormula"].ToString().TrimEnd();
                    string strFittingFormula = row["GTFittingFormula"].ToString().TrimEnd();
                    string strModelFormula = row["GTModelFormula"].ToString().TrimEnd();

                    t_BigID StyleID = default(t_BigID);
                    t_BigID FittingID = default(t_BigID);
                    t_nDesc Model = default(t_nDesc);

                    //切割数量作为参数参与计算
                    string strCutName = "切割";
                    string strIncisionQty = row["DoorIncisionQty"].ToString().TrimEnd();
                    string strQtyName = "数量";
                    // The row's incision quantity is made available to this row's formulas under
                    // the code 切割 with type 0, and is removed again at the end of the row.
                    lParmCode.Add(strCutName);
                    lParmValue.Add(strIncisionQty);
                    lDBType.Add(0);

                    //格条款式
                    Messages = null;
                    string strStyleParsed = "";
                    if (strStyleFormula != "")
                    {
                        string strValue = GetFormulaValue(args, "格条款式", strStyleFormula, lBOMParmCode, lParmCode, lParmValue, lDBType, out strStyleParsed);
                        long nStyleID;
                        // A value that is not a whole number leaves StyleID at its default instead
                        // of failing; the fitting ID below behaves the same way.
                        if (strValue != "" && long.TryParse(strValue, out nStyleID))
                        {
                            StyleID = new t_BigID(new long?(nStyleID));
                        }
                    }

                    //格条饰件
                    Messages = null;
                    string strFittingParsed = "";
                    if (strFittingFormula != "")
                    {
                        string strValue = GetFormulaValue(args, "格条饰件", strFittingFormula, lBOMParmCode, lParmCode, lParmValue, lDBType, out strFittingParsed);
                        long nFittingID;
                        if (strValue != "" && long.TryParse(strValue, out nFittingID))
                        {
                            FittingID = new t_BigID(new long?(nFittingID));
                        }
                    }

                    //格条型号
                    Messages = null;
                    string strModelParsed = "";
                    if (strModelFormula != "")
                    {
                        string strValue = GetFormulaValue(args, "格条型号", strModelFormula, lBOMParmCode, lParmCode, lParmValue, lDBType, out strModelParsed);
                        if (strValue != "")
                        {
                            // The model is kept as text, with no numeric check.
                            Model = new t_nDesc(strValue);
                        }
                    }

                    //长度
                    string strLengthParsed = "";
                    if (strAttrib1 != "")
                    {
                        string strValue;
                        try
                        {
                            // Evaluation errors are rethrown with both the product and the
                            // structure name. The same pattern repeats for the other attributes.
                            strValue = GetFormulaValue(args, "长度", strAttrib1, lBOMParmCode, lParmCode, lParmValue, lDBType, out strLengthParsed);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("产品[" + DoorItemName.Value + "]结构描述[" + strStructName + "]计算发生错误：\n" + ex.Message);
                        }
                        if (strValue != "")
                        {
                            // A non-numeric length throws. This exception is raised outside the
                            // try, so its message has no product or structure prefix.
                            if (IsNumeric(strValue))
                            {
                                Length = new t_Qty(new decimal?(Convert.ToDecimal(strValue)));
                            }
                            else
                            {
                                throw new Exception("[长度]的值必须为数值");
                            }
                        }
                    }

                    //宽度
                    Messages = null;
                    string strWidthParsed = "";
                    if (strAttrib2 != "")
                    {
                        string strValue;
                        try
                        {
                            strValue = GetFormulaValue(args, "宽度", strAttrib2, lBOMParmCode, lParmCode, lParmValue, lDBType, out strWidthParsed);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("产品[" + DoorItemName.Value + "]结构描述[" + strStructName + "]计算发生错误：\n" + ex.Message);
                        }
                        if (strValue != "")
                        {
                            if (IsNumeric(strValue))
                            {
                                Width = new t_Qty(new decimal?(Convert.ToDecimal(strValue)));
                            }
                            else
                            {
                                throw new Exception("[宽度]的值必须为数值");
                            }
                        }
                    }

                    //辅助属性3
                    Messages = null;
                    string strAttrib3Parsed = "";
                    if (strAttrib3 != "")
                    {
                        string strValue;
                        try
                        {
                            strValue = GetFormulaValue(args, "辅助属性3", strAttrib3, lBOMParmCode, lParmCode, lParmValue, lDBType, out strAttrib3Parsed);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("产品[" + DoorItemName.Value + "]结构描述[" + strStructName + "]计算发生错误：\n" + ex.Message);
                        }
                        if (strValue != "")
                        {
                            if (IsNumeric(strValue))
                            {
                                Attrib3 = new t_Qty(new decimal?(Convert.ToDecimal(strValue)));
                            }
                            else
                            {
                                throw new Exception("辅助属性3的值必须为数值");
                            }
                        }
                    }

                    //颜色
                    Messages = null;
                    string strColorParsed = "";
                    if (strAttrib4 != "")
                    {
                        string strValue;
                        try
                        {
                            strValue = GetFormulaValue(args, "颜色", strAttrib4, lBOMParmCode, lParmCode, lParmValue, lDBType, out strColorParsed);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("产品[" + DoorItemName.Value + "]结构描述[" + strStructName + "]计算发生错误：\n" + ex.Message);
                        }
                        if (strValue != "")
                        {
                            // Color, material and attribute 6 are stored as text and need no
                            // numeric check.
                            Color = new t_nDesc(strValue);
                        }
                    }

                    //材质
                    Messages = null;
                    string strMaterialParsed = "";
                    if (strAttrib5 != "")
                    {
                        string strValue;
                        try
                        {
                            strValue = GetFormulaValue(args, "材质", strAttrib5, lBOMParmCode, lParmCode, lParmValue, lDBType, out strMaterialParsed);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("产品[" + DoorItemName.Value + "]结构描述[" + strStructName + "]计算发生错误：\n" + ex.Message);
                        }
                        if (strValue != "")
                        {
                            Material = new t_nDesc(strValue);
                        }
                    }

                    //辅助属性6
                    Messages = null;
                    string strAttrib6Parsed = "";
                    if (strAttrib6 != "")
                    {
                        string strValue;
                        try
                        {
                            strValue = GetFormulaValue(args, "辅助属性6", strAttrib6, lBOMParmCode, lParmCode, lParmValue, lDBType, out strAttrib6Parsed);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("产品[" + DoorItemName.Value + "]结构描述[" + strStructName + "]计算发生错误：\n" + ex.Message);
                        }
                        if (strValue != "")
                        {
                            Attrib6 = new t_nDesc(strValue);
                        }
                    }

                    //数量
                    string strQtyFormula = "";
                    lFormulaCode.Clear();
                    lFormulaCode.Add(strQtyName);
                    string strQtyParsed = "";
                    Messages = null;
                    dicFormula.Clear();
                    dicFormulaParms.Clear();
                    // The quantity formula is parsed even when its text is empty. It is the only
                    // code to sort, so everything it references must already be in lParmCode.
                    Messages = ParseFormula(strQtyName, strAttrib7, out strQtyParsed, lParmCode, lFormulaCode);
                    dicFormula.Add(strQtyName, strQtyParsed);
                    dicFormulaParms.Add(strQtyName, Messages);

                    lSortedCode.Clear();
                    // If the quantity formula references a code that is not in lParmCode,
                    // SortFormulaCode throws with the message 数量.
                    SortFormulaCode(lFormulaCode, lSortedCode, dicFormulaParms, lParmCode);

                    for (int j = 0, nCount = lSortedCode.Count; j < nCount; ++j)
                    {
                        string strCode = lSortedCode[j];
                        string strFormula = dicFormula[strCode].TrimEnd();
                        string strValue = "";
                        if (strFormula != "")
                        {
                            try
                            {
                                strValue = mMMBOMDoorCal.GetFormulaParmValue(args, strCode, strFormula, lBOMParmCode, lParmCode, lParmValue, lDBType);
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("产品[" + DoorItemName.Value + "]结构描述[" + strStructName + "]计算发生错误：\n" + ex.Message);
                            }
                        }
                        if (strCode == strQtyName)
                        {
                            if (strValue == "")
                            {
                                // An empty quantity, for example from an empty formula, counts as
                                // 0.
                                strValue = "0";
                            }
                            if (IsNumeric(strValue))
                            {
                                Qty = new t_Qty(new decimal?(Convert.ToDecimal(strValue)));
                                strQtyFormula = strFormula;
                            }
                            else
                            {
                                throw new Exception("数量的值必须为数值");
                            }
                        }
                        // The result is pushed as a text parameter only if no parameter with that
                        // code exists yet.
                        if (!lParmCode.Contains(strCode))
                        {
                            lParmCode.Add(strCode);
                            lParmValue.Add(strValue.TrimEnd());
                            lDBType.Add(3);
                        }
                    }

                    //移除本行的临时参数
                    if (lParmCode.Contains(strQtyName))
                    {
                        // IndexOf removes the first entry with the code from all three lists
                        // together, keeping them aligned. This makes 数量 and 切割 apply to one row
                        // only, so the next detail row starts without them.
                        int nIndex = lParmCode.IndexOf(strQtyName);
                        lParmCode.RemoveAt(nIndex);
                        lParmValue.RemoveAt(nIndex);
                        lDBType.RemoveAt(nIndex);
                    }
                    if (lParmCode.Contains(strCutName))
                    {
                        int nIndex = lParmCode.IndexOf(strCutName);
                        lParmCode.RemoveAt(nIndex);
                        lParmValue.RemoveAt(nIndex);
                        lDBType.RemoveAt(nIndex);
                    }

                    // The values passed as defaults after Qty are not calculated here. The parsed
                    // formula texts are saved together with the computed values.
                    UpdateDoorDetail(mMMBOMDoorCal, args, SessionID, LoginName, BOMDetailID, Length, Width, Attrib3, Color, Material, Attrib6, Qty,
                        default(t_Qty), default(t_Price), default(t_Float), default(t_Price), StyleID, FittingID, Model,
                        strLengthParsed, strWidthParsed, strAttrib3Parsed, strColorParsed, strMaterialParsed, strAttrib6Parsed, strQtyFormula,
                        strStyleParsed, strFittingParsed, strModelParsed);
                }
            }
            finally
            {
                if (dtDetail != null)
                {
                    dtDetail.Dispose();
                }
            }

            #endregion

            #region 计算约束关系

            t_Formula MMWSFormula = GetDoorConstraint(mMMBOMDoorCal, args, BOMDoorHeaderID);
            string PlugFormula = "";
            string strConstraintName = "Z约束条件";
            if (MMWSFormula.Value != null)
            {
                string strConstraint = MMWSFormula.Value.ToString().TrimEnd();
                // Parsed against all parameters gathered so far and no formula codes. The
                // constraint can therefore reference header parameters, formula pieces and diagram
                // values, but not the per-row 数量 or 切割.
                ParseFormula(strConstraintName, strConstraint, out PlugFormula, lParmCode, new List<string>());
                MMWSFormula = new t_Formula(PlugFormula);
                // The parsed constraint replaces the raw text before it is verified against the
                // full parameter lists.
                mMMBOMDoorCal.VefiyBOMDoorConstraint(args, SessionID, LoginName, BOMDoorHeaderID, MMWSFormula, lParmCode, lParmValue, lDBType);
            }

            #endregion
        }

        /// <summary>
        /// 按公式之间的引用关系排序，引用的参数都已确定的公式先计算
        /// </summary>
        private void SortFormulaCode(List<string> lFormulaCode, List<string> lSortedCode, Dictionary<string, List<string>> dicFormulaParms, List<string> lKnownCode)
        {
            // A pass that places nothing leaves the state unchanged, so no later pass can place
            // anything either. Each productive pass places at least one code, so the starting
            // count bounds the number of passes needed.
            int nMaxLoop = lFormulaCode.Count;
            int nLoop = 0;
            // Each pass scans the remaining codes and moves every ready code into lSortedCode. A
            // code placed earlier in the same pass already counts as known for codes checked after
            // it.
            while (lFormulaCode.Count > 0)
            {
                for (int i = 0; i < lFormulaCode.Count; ++i)
                {
                    bool bReady = true;
                    // Every code in lFormulaCode must have an entry in dicFormulaParms, otherwise
                    // the lookup throws.
                    foreach (string strParm in dicFormulaParms[lFormulaCode[i]])
                    {
                        // References are upper-cased before lookup, so they match only upper-cased
                        // codes in lSortedCode or lKnownCode.
                        if (lSortedCode.Contains(strParm.ToUpper()) || lKnownCode.Contains(strParm.ToUpper()))
                        {
                            continue;
                        }
                        bReady = false;
                        break;
                    }
                    if (bReady)
                    {
                        lSortedCode.Add(lFormulaCode[i]);
                        // Removing at i shifts the next code into slot i, so i is decremented to
                        // check that code too.
                        lFormulaCode.RemoveAt(i);
                        --i;
                    }
                }

                ++nLoop;
                //公式存在循环引用或引用了不存在的参数
                if (nLoop > nMaxLoop && lFormulaCode.Count > 0)
                {
                    // Example: A references B, and B references the known code W. Pass 1 places B
                    // and pass 2 places A, giving B, A. If A and B reference each other, no pass
                    // places anything, and after pass 3 (more than the 2 codes) the exception
                    // lists A,B.
                    throw new Exception(string.Join(",", lFormulaCode));
                }
            }
        }
    }
}
