/*
 * Computes one product BOM header. It gathers the header's own formulas, its formula-block
 * formulas and, for the header equal to SpecialHeaderID, one SNQTY_ formula per work procedure. It
 * orders them by dependency, evaluates them and appends the results to the caller's formula lists.
 * Those lists then drive FillBomDoorFormulaTable for each door in the bill settings, a
 * RowBatchProcessor run over structure rows, the label accumulators and the priced material rows
 * added to bomHeaderTable. Panel rows produced along the way recurse into this same method with
 * invoice mode 2. Class fields such as keyList, idByName, tablesById, callDepths and exceptions
 * are shared by all these calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLBL;
using ZENROVIO.IBLLSN;
using System.Threading;
using BatchProcessing;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 用途：BOM主表计算
    /// </summary>
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {
        /// <summary>
        /// 更新一个BOM表头
        /// 产品BOM计算
        /// </summary>
        private void CalculateDoorBomHeader(DALExecuteArgs pArgs, t_BigID pInvoiceSQLID
                    , t_nUser pInvoiceUserCode, t_BigID pBOMDoorHeaderID, t_Status pInvoiceMode
                    , bool pIsMustMeterial, List<int> pOperatorModuleType
                    , List<string> pFormulas
                    , List<string> pFormulaOperatorValues, DataRow pItemInfo, t_Object pBillSettingData)
        {
            // These are out targets for VerifyIfForbid and GetNCodeItemIDByNCodeName further down.
            // They are declared once for the whole method and overwritten for each material row,
            // so they only ever hold the latest row's lookup.
            t_nDesc vItemName = new t_nDesc();
            t_Bool vIsForbid = new t_Bool();
            t_BigID vItemNCodeID_GTAttrib = new t_BigID();

            // This is the divisor in the area-based pricing of item type 2. The product attrib1 ×
            // attrib2 is divided by it before it is compared with the item's minimum area and
            // before it is priced.
            int vProductionQtyWasteGreaterThanScale = 1000000;//生产数量公式计算结果放大标度
            // This is the divisor for the base material price and for attrib1 when weight-priced
            // items are computed (types other than 2 and 3). A base price of 12000, for example,
            // becomes 12 per unit.
            int vEvaluatingPriceWasteGreaterThanScale = 1000;//估价公式计算结果放大标度

            // This multiplier is applied to every child quantity when the material rows are
            // written. It stays 1 for a top-level call. When the method recurses for a panel, the
            // panel row arrives as pItemInfo and its ChildItemQty (DBNull counts as 1) scales each
            // child, so a panel quantity of 2 turns a row quantity of 4 into 8.
            decimal vItemQty = 1.0M;
            if (pItemInfo != null && pItemInfo.Table.Columns.Contains("ChildItemQty"))
            {
                vItemQty = pItemInfo["ChildItemQty"] == DBNull.Value ? 1.0M : Convert.ToDecimal(pItemInfo["ChildItemQty"]);
            }


            //回刷BOM主档
            if (mMMBOMHeaderCal.VerifyIfReCalculate(pArgs, pBOMDoorHeaderID))
            {
                // The header's compute formulas are regenerated before anything below reads them,
                // and only when VerifyIfReCalculate asks for it. An empty ID is passed as the
                // second argument.
                mIBLLMMBOMDoorCal.GenComputeFormula(pArgs, new t_BigID(), pInvoiceUserCode, pBOMDoorHeaderID);
            }

            // The next three lists stay parallel by index: code, raw formula text and data type
            // for every formula gathered. vSrcStandardFormulas is emptied later by the ordering
            // loop. vFormularParms keeps the full set until GetRelateFormulaPiece has used it.
            List<string> vSrcStandardFormulas = new List<string>();
            List<int> vSrcFormulaParmType = new List<int>();
            List<string> vFormularParms = new List<string>();

            List<string> vSrcStandardFormulaValues = new List<string>();

            List<string> vSrcFormularValueDT = new List<string>();

            Dictionary<string, int> vSrcFormulaParmTypes = new Dictionary<string, int>();
            // These two are filled only at the end of formula evaluation, mapping an uppercase
            // code to its computed value and to its type. Both are handed unchanged to every
            // FillBomDoorFormulaTable call.
            Dictionary<string, string> vSrcStandardFormularValues = new Dictionary<string, string>();
            Dictionary<string, int> vSrcStandardFormularTypes = new Dictionary<string, int>();

            // Both dictionaries are keyed by uppercase code. vFormularDesc holds the processed
            // formula text returned by GetFormulaRelateParm, and vPareparedFormulars holds the
            // names each formula refers to.
            Dictionary<string, string> vFormularDesc = new Dictionary<string, string>();

            Dictionary<string, List<string>> vPareparedFormulars = new Dictionary<string, List<string>>();

            // This receives the panel count table from FillBomDoorFormulaTable. After merging, it
            // holds the summed counts that feed the label accumulators.
            t_Table vPanelSizeInfoData = new t_Table();
            t_nDesc vDoorSize = new t_nDesc();
            t_BigID vDoorNCodeID = new t_BigID();
            // This holds the SNQTY_ codes added for this header. They are evaluated and published
            // even when GetRelateFormulaPiece does not return them.
            List<string> vLocalSNQtyPieces = new List<string>();
            using (DataTable vDoorHeader = mMMBOMHeaderCal.GetBOMDoorHeader(pArgs, pBOMDoorHeaderID))
            {
                if (vDoorHeader.Rows.Count > 0)
                {
                    // Only the first header row is read. Its item name is the default product
                    // name, used for CPMC and in every error message below.
                    vDoorSize.Value = vDoorHeader.Rows[0]["ItemNCodeName"].ToString().TrimEnd();
                    vDoorNCodeID.SetValueWithObject(vDoorHeader.Rows[0]["ItemNCodeID"]);


                    if (pInvoiceMode.Value == 1)
                    {
                        // In invoice mode 1 the product name is taken from descText instead of the
                        // header row.
                        vDoorSize.Value = descText.Value;
                    }

                    // CPMC is always the first formula and has type 0. Its text is the product
                    // name wrapped in single quotes, so a name X becomes the formula 'X' and is
                    // evaluated as a string literal.
                    vSrcStandardFormulas.Add("CPMC");
                    vFormularParms.Add("CPMC");
                    vSrcStandardFormulaValues.Add("'" + vDoorSize.Value + "'");
                    vSrcFormulaParmType.Add(0);
                    vSrcFormulaParmTypes.Add("CPMC", 0);

                    // Only a header equal to SpecialHeaderID adds per-procedure SNQTY_ formulas.
                    // Any other header skips this block, and that includes panel headers reached
                    // by recursion unless they match it.
                    if (pBOMDoorHeaderID.Value == SpecialHeaderID.Value)
                    {
                        //生产资料
                        long vRouteNCodeID = vDoorHeader.Rows[0]["RouteNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(vDoorHeader.Rows[0]["RouteNCodeID"]);
                        // Each work procedure found in doorParmTable is handled once, and a DBNull
                        // procedure ID counts as 0. A procedure with no row in the route detail
                        // adds nothing. For procedure 57 with a route row, the code SNQTY_57 gets
                        // that row's SNQtyFormula with type 2.
                        List<long> vTempPTIDS = new List<long>();

                        // This loads the route detail for the header's route. A DBNull route ID is
                        // read as 0.
                        DataTable vPtRouteDetail = mMMBOMHeaderCal.GetPTRouteDetailFew(pArgs, new t_BigID(vRouteNCodeID));

                        foreach (DataRow vDR in doorParmTable.Rows)
                        {
                            long vPTID = Convert.ToInt64(vDR["WorkProcedureNCodeID"] == DBNull.Value ? 0 : vDR["WorkProcedureNCodeID"]);
                            if (!vTempPTIDS.Contains(vPTID) == true)
                            {
                                vTempPTIDS.Add(vPTID);

                                DataRow[] vRows = vPtRouteDetail.Select("WorkProcedureNCodeID=" + vPTID);

                                if (vRows.Length > 0)
                                {
                                    string vSNQtyFormula = vRows[0]["SNQtyFormula"].ToString();

                                    vSrcStandardFormulas.Add("SNQTY_" + vPTID);


                                    vFormularParms.Add("SNQTY_" + vPTID);

                                    vSrcStandardFormulaValues.Add(vSNQtyFormula);
                                    vSrcFormulaParmType.Add(2);

                                    vSrcFormulaParmTypes.Add("SNQTY_" + vPTID, 2);

                                    vLocalSNQtyPieces.Add("SNQTY_" + vPTID);
                                }

                            }

                        }

                    }



                }
            }

            //把MMBOMDoorFormula分配好
            using (DataTable vDoorFormulaSrc = mMMBOMHeaderCal.GetBOMDoorFormula(pArgs, pBOMDoorHeaderID))
            {
                // Each header formula row is trimmed and uppercased so its code matches the
                // uppercase keys used later. Its DoorParmDBType becomes the formula's data type.
                for (int i = 0, j = vDoorFormulaSrc.Rows.Count; i < j; i++)
                {
                    DataRow vDR = vDoorFormulaSrc.Rows[i];

                    string vFormulaCode = vDR["FormulaCode"].ToString().TrimEnd().ToUpper();
                    string vFormulaValue = vDR["ParmFormula"].ToString().TrimEnd();
                    int vFormulaType = System.Convert.ToInt16(vDR["DoorParmDBType"]);


                    vSrcStandardFormulas.Add(vFormulaCode);
                    vFormularParms.Add(vFormulaCode);
                    vSrcStandardFormulaValues.Add(vFormulaValue);
                    vSrcFormulaParmType.Add(vFormulaType);

                }
            }

            //加入公式块的公式
            IBLLWPFormula vBLLWPFormula = (IBLLWPFormula)BLLHelper.RaiseGetBLLObjectEvent(1221600);
            // Formula-block formulas for this header come from the BLL object returned by
            // RaiseGetBLLObjectEvent. A null table adds nothing.
            using (DataTable vDataTableFormula = vBLLWPFormula.WPFormula_GetAllByBOMDoorHeaderID(pArgs, pBOMDoorHeaderID))
            {
                if (vDataTableFormula != null)
                {
                    for (int i = 0, j = vDataTableFormula.Rows.Count; i < j; i++)
                    {
                        DataRow vDR = vDataTableFormula.Rows[i];

                        //分配公式
                        string vFormulaCode = vDR["FormulaCode"].ToString().TrimEnd().ToUpper();
                        int vDoorParmDBType = System.Convert.ToInt16(vDR["DoorParmDBType"]);
                        t_nText vFormulaValue = new t_nText();
                        List<string> vRelFormularCode;
                        // WPFormula_GetFormula receives the codes gathered so far and returns the
                        // formula text by ref. A null text is turned into an empty string before
                        // the formula is appended to the three parallel lists.
                        vBLLWPFormula.WPFormula_GetFormula(pArgs, new t_BigID(vDR["FormulaID"]),
                            ref vFormulaValue, new List<string>(), vSrcStandardFormulas,
                            out vRelFormularCode, vFormulaCode);

                        vFormulaValue.IsNullToEmpty();
                        string vFormulaValueString = vFormulaValue.Value;

                        //加入公式 
                        vSrcStandardFormulas.Add(vFormulaCode.ToUpper());
                        vFormularParms.Add(vFormulaCode.ToUpper());
                        vSrcStandardFormulaValues.Add(vFormulaValueString);
                        vSrcFormulaParmType.Add(vDoorParmDBType);
                    }
                }
            }

            // Each gathered formula is analysed once. GetFormulaRelateParm, given keyList and all
            // gathered codes, returns the names the formula refers to and, through vSPValue, the
            // text kept for evaluation. All three dictionaries use Add, so a code gathered twice
            // raises here. That happens, for example, when a header formula and a formula-block
            // formula share one code.
            Dictionary<string, int> vFormularTypes = new Dictionary<string, int>();
            for (int i = 0, j = vSrcStandardFormulas.Count; i < j; i++)
            {
                string vSrcStandardFormula = vSrcStandardFormulas[i].ToUpper();

                int vParmType = vSrcFormulaParmType[i];
                string vSPValue;
                List<string> vRelatedFormulars = GetFormulaRelateParm(vSrcStandardFormula, vSrcStandardFormulaValues[i], out vSPValue, keyList, vSrcStandardFormulas);

                vFormularDesc.Add(vSrcStandardFormula, vSPValue);

                vPareparedFormulars.Add(vSrcStandardFormula, vRelatedFormulars);


                vFormularTypes.Add(vSrcStandardFormula, vParmType);

            }


            // vOrderFormularNames receives codes in evaluation order. A formula is placed only
            // after every name it refers to is already placed or is in keyList.
            List<string> vOrderFormularNames = new List<string>();

            // Each pass over the remaining codes places every formula whose dependencies are met
            // and removes it; RemoveAt with i-- keeps the index on the following item. If A uses B
            // and B uses only keyList names, pass one places B and pass two places A, giving [B,
            // A]. Once the pass count exceeds the starting number of formulas with codes still
            // left, those codes are reported as a cycle. A referenced name that is neither a
            // gathered code nor in keyList also never resolves and ends the same way.
            int vLoopCount = vSrcStandardFormulas.Count;
            int vLoop = 0;

            while (vSrcStandardFormulas.Count > 0)
            {
                for (int i = 0; i < vSrcStandardFormulas.Count; i++)
                {
                    List<string> vCurFormula = vPareparedFormulars[vSrcStandardFormulas[i]];
                    bool vPrepared = true;

                    foreach (string vCurFormularName in vCurFormula)
                    {
                        // A dependency counts as met when its uppercased name is already in the
                        // ordered list or is in keyList.
                        if (!vOrderFormularNames.Contains(vCurFormularName.ToUpper()) && !keyList.Contains(vCurFormularName.ToUpper()))
                        {
                            vPrepared = false;
                            break;
                        }
                    }

                    if (vPrepared)
                    {
                        vOrderFormularNames.Add(vSrcStandardFormulas[i]);

                        vSrcStandardFormulas.RemoveAt(i);
                        i--;
                    }
                }

                vLoop++;

                // The exception message is the fixed prefix followed by the unresolved codes
                // joined with commas, for example A,B.
                if (vLoop > vLoopCount && vSrcStandardFormulas.Count > 0)
                {
                    string vRelAPieces = "";
                    foreach (string vCurFormullarName in vSrcStandardFormulas)
                    {
                        vRelAPieces += (vRelAPieces == "" ? "" : ",") + vCurFormullarName;
                    }

                    vRelAPieces = "公式块以下公式存在循环引用，请修正：" + vRelAPieces;
                    throw new Exception(vRelAPieces);
                }
            }

            //重描型态
            vSrcFormulaParmType.Clear();
            // The type list is rebuilt in evaluation order so that index i again matches
            // vOrderFormularNames[i]. Every ordered code is a key of vFormularTypes, so both lists
            // end with the same length.
            foreach (string vCurFormula in vOrderFormularNames)
            {
                if (vFormularTypes.ContainsKey(vCurFormula))
                {
                    vSrcFormulaParmType.Add(vFormularTypes[vCurFormula]);
                }
            }


            // GetRelateFormulaPiece picks the ordered formulas that need evaluating. Only those,
            // plus the SNQTY_ codes, get a formula entry in vCalFormularValue below.
            List<string> vRelFramularPiece = GetRelateFormulaPiece(pArgs, pBOMDoorHeaderID,
                vFormularParms, vOrderFormularNames, vFormularDesc);

            #region  生成更新计算公式

            // Caller-supplied values go in first as fixed inputs with no formula. pFormulas,
            // pOperatorModuleType and pFormulaOperatorValues are read as parallel lists, and when
            // a code repeats only its first value is kept.
            Dictionary<string, ParmCodeInfo> vCalFormularValue = new Dictionary<string, ParmCodeInfo>();
            for (int i = 0, j = pFormulas.Count; i < j; i++)
            {
                string vInputFormulaCode = pFormulas[i];
                int vInputFormulaParmType = pOperatorModuleType[i];
                string vInputFormulaValue = pFormulaOperatorValues[i];

                if (!vCalFormularValue.ContainsKey(vInputFormulaCode))
                {
                    ParmCodeInfo vParmCodeInfo = new ParmCodeInfo(vInputFormulaCode, vInputFormulaParmType, vInputFormulaCode,
                         vInputFormulaValue, "");
                    vCalFormularValue.Add(vInputFormulaCode, vParmCodeInfo);
                }
            }




            // Next, each relevant formula in evaluation order that the caller did not already
            // supply gets an entry with its processed text as ParmFormulaSP and an empty value. A
            // caller value therefore overrides a formula with the same code.
            for (int i = 0, j = vOrderFormularNames.Count; i < j; i++)
            {
                string vFormulaCode = vOrderFormularNames[i];
                string vFormulaValue = vFormularDesc[vFormulaCode].TrimEnd();

                int vDoorParmDBType = vSrcFormulaParmType[i];

                if (!vCalFormularValue.ContainsKey(vFormulaCode) && vRelFramularPiece.Contains(vFormulaCode))
                {
                    ParmCodeInfo vParmCodeInfo = new ParmCodeInfo(vFormulaCode, vDoorParmDBType, vFormulaCode,
                         "", vFormulaValue);

                    vParmCodeInfo.ParmFormulaSP = vFormulaValue;
                    vCalFormularValue.Add(vFormulaCode, vParmCodeInfo);
                }
            }


            //WP公式块生产数量单独来算加进来            
            for (int i = 0, j = vLocalSNQtyPieces.Count; i < j; i++)
            {
                // Each SNQTY_ code is added with type 2 and its processed text, whether or not it
                // was among the relevant formulas. Add requires that the code was not already
                // entered above.
                string vField = vLocalSNQtyPieces[i];
                string vFormulaValue = vFormularDesc[vField].TrimEnd();

                ParmCodeInfo vParmCodeInfo = new ParmCodeInfo(vField, 2, vField,
                     "", vFormulaValue);

                vParmCodeInfo.ParmFormulaSP = vFormulaValue;

                vCalFormularValue.Add(vField, vParmCodeInfo);

            }


            try
            {
                // GenFormulaParmValue fills ParmValue for the entries through the ref dictionary.
                // Any failure is rethrown with the product name in front, keeping only the inner
                // message.
                mMMBOMHeaderCal.GenFormulaParmValue(pArgs, ref vCalFormularValue);
            }
            catch (Exception vE)
            {
                throw new Exception("产品[" + vDoorSize.Value + "]所使用到的公式块计算发生错误：\n" + vE.Message);
            }

            // The three lists are reused to hold the evaluated output later given to
            // UpdateDoorFormula, so they are emptied first.
            vFormularParms.Clear();

            vSrcFormulaParmType.Clear();

            vSrcFormularValueDT.Clear();


            // Results are published in evaluation order. The pricing-mode formula, CPMC, the
            // relevant formulas and the SNQTY_ codes that have an entry are appended to the
            // caller's three lists, so every later step and the caller see them. They also go to
            // the local lists and the two dictionaries passed to FillBomDoorFormulaTable. The
            // dictionaries use Add, so each ordered code must appear only once.
            for (int i = 0, j = vOrderFormularNames.Count; i < j; i++)
            {
                string vParm = vOrderFormularNames[i];
                if (vParm == "计价方式公式" || vParm == "CPMC" || vRelFramularPiece.Contains(vParm) || vLocalSNQtyPieces.Contains(vParm))
                {
                    if (vCalFormularValue.ContainsKey(vParm))
                    {
                        ParmCodeInfo vParmCodeInfo = vCalFormularValue[vParm];

                        pFormulas.Add(vParm.ToUpper());
                        pFormulaOperatorValues.Add(vParmCodeInfo.ParmValue);
                        pOperatorModuleType.Add(vParmCodeInfo.DoorParmDBType);

                        vFormularParms.Add(vParm);
                        vSrcFormulaParmType.Add(vParmCodeInfo.DoorParmDBType);

                        vSrcFormularValueDT.Add(vParmCodeInfo.ParmValue);

                        vSrcStandardFormularValues.Add(vParm.ToUpper(), vParmCodeInfo.ParmValue);
                        vSrcStandardFormularTypes.Add(vParm.ToUpper(), vParmCodeInfo.DoorParmDBType);
                    }
                }

            }
            #endregion

            //------------------------------------------------------------------
            if (pBOMDoorHeaderID.Value == SpecialHeaderID.Value)
            {
                //插入图片计算
                #region 插入图片计算

                List<string> vImagePiece = new List<string>();
                // For the SpecialHeaderID header, every image length formula of the header is
                // evaluated with type 3 against keyList and the caller's lists, which by now hold
                // this header's results. bomDoorTable is replaced with a fresh three-column table
                // on each such call.
                List<int> vImageParmDataType = new List<int>();
                List<long> vBOMDoorDetailImageIDS = new List<long>();
                bomDoorTable = new DataTable();
                bomDoorTable.Columns.Add("BOMDoorDetailImageID", typeof(long));
                bomDoorTable.Columns.Add("ImageCode");
                bomDoorTable.Columns.Add("ImageValue");

                using (DataTable vTable = mMMBOMHeaderCal.GetMMBOMDoorDetailImageFormula(pArgs, pBOMDoorHeaderID))
                {
                    for (int i = 0, j = vTable.Rows.Count; i < j; i++)
                    {
                        DataRow vDR = vTable.Rows[i];
                        long vBOMDoorDetailImageID = Convert.ToInt64(vDR["BOMDoorDetailImageID"]);
                        string vImageCode = vDR["DoorImageLenCode"].ToString().TrimEnd();
                        string vImageFormula = vDR["DoorImageLenFormulaGen"].ToString().TrimEnd();

                        snList.Add(vImageCode);
                        vImagePiece.Add(vImageFormula);
                        vImageParmDataType.Add(3);//图片变数为数值
                        vBOMDoorDetailImageIDS.Add(vBOMDoorDetailImageID);
                    }

                    List<string> vResults = new List<string>();
                    // GetFormulaParmValue returns one result per image formula. Each result is
                    // written with the image ID at the same index and with the code at the same
                    // index of snList. The image codes are appended to the shared snList, which
                    // this method does not empty.
                    vResults = mMMBOMHeaderCal.GetFormulaParmValue(pArgs, snList, vImagePiece,
                         vImageParmDataType, keyList, pFormulas, pFormulaOperatorValues, pOperatorModuleType);

                    for (int i = 0, j = vResults.Count; i < j; i++)
                    {
                        long vBOMDoorDetailImageID = vBOMDoorDetailImageIDS[i];

                        DataRow vDR = bomDoorTable.NewRow();
                        vDR["BOMDoorDetailImageID"] = vBOMDoorDetailImageID;
                        vDR["ImageCode"] = snList[i];
                        vDR["ImageValue"] = vResults[i];
                        bomDoorTable.Rows.Add(vDR);
                    }
                }
                #endregion


            }


            //按产品进行算料=====================================================
            t_ID vQtyScale1 = new t_ID(10);
            t_ID vQtyScale2 = new t_ID(10);
            // Both quantity scales start at 10 and may be overwritten by GetQtyScale for this
            // invoice and user. They, like the six item attribute scales below (defaults 2, 2, 2,
            // 10, 10, 10), are used here only as arguments to the RowBatchProcessor.
            mMMBOMHeaderCal.GetQtyScale(pArgs, ref vQtyScale1, ref vQtyScale2, pInvoiceSQLID, pInvoiceUserCode);

            t_ID vItemAttribScale1 = new t_ID(2);
            t_ID vItemAttribScale2 = new t_ID(2);
            t_ID vItemAttribScale3 = new t_ID(2);
            t_ID vItemAttribScale4 = new t_ID(10);
            t_ID vItemAttribScale5 = new t_ID(10);
            t_ID vItemAttribScale6 = new t_ID(10);
            mMMBOMHeaderCal.GetItemAttribScale(pArgs, ref vItemAttribScale1, ref vItemAttribScale2, ref vItemAttribScale3,
                ref vItemAttribScale4, ref vItemAttribScale5, ref vItemAttribScale6);

            //按生产单算料
            DataTable vDoorFormula = mMMBOMHeaderCal.GetBOMDoorDetail(pArgs, pBOMDoorHeaderID, new t_BigID(0), new t_Status((byte)1));

            // vDoorFormula, loaded just above, holds the header's detail rows and is passed by ref
            // to every FillBomDoorFormulaTable call. vPanelDetail collects the panel rows those
            // calls return and stays null when no bill-setting table is given.
            DataTable vPanelDetail = null;

            // The door-by-door expansion runs only when the bill-setting data is a DataTable with
            // at least one row. Only its first row is read, and that row's cells hold further
            // DataTables.
            if (pBillSettingData.Value != null && pBillSettingData.Value is DataTable)
            {
                DataTable vTableAll = pBillSettingData.Value as DataTable;

                if (vTableAll.Rows.Count > 0)
                {
                    DataRow vDRAll = vTableAll.Rows[0];

                    long vDoorSeriesChannelID = Convert.ToInt64(vDRAll["DoorStructSeriesID"]);

                    t_Table vInsertCP = new t_Table();

                    t_Table vTableV = new t_Table(vDRAll["ParmInfo"] as DataTable);


                    // Series 3 runs one product-wide pass and then one pass per door. Every other
                    // series runs only the per-door passes.
                    if (vDoorSeriesChannelID == 3)
                    {
                        //标准体

                        t_Table vTableKS = new t_Table(vDRAll["BillSettingData"] as DataTable);
                        t_Table vTableBJCZ = new t_Table(vDRAll["LapData"] as DataTable);
                        t_Table vTableDWCL = new t_Table(vDRAll["FrameUnitData"] as DataTable);
                        t_Table vTableQY = new t_Table(vDRAll["DistrictInfo"] as DataTable);



                        DataTable vWPDoorNames = vDRAll["WPDoor"] as DataTable;

                        string vWHString = "";



                        string vWidthField = "";
                        string vHeightField = "";

                        // valueByKey gives the width field name under key 2 and the height field
                        // name under key 1. Their current values in the caller's lists form the
                        // size string. Width 800 and height 2000 give "W=800;H=2000", height alone
                        // gives "H=2000", and neither gives an empty string. IndexOf takes the
                        // first occurrence of each field.
                        if (valueByKey.ContainsKey(2))
                        {
                            vWidthField = valueByKey[2];
                        }
                        if (valueByKey.ContainsKey(1))
                        {
                            vHeightField = valueByKey[1];
                        }

                        if (pFormulas.Contains(vWidthField))
                        {
                            vWHString = "W=" + pFormulaOperatorValues[pFormulas.IndexOf(vWidthField)];
                        }
                        if (pFormulas.Contains(vHeightField))
                        {
                            if (vWHString != "")
                            {
                                vWHString += ";";
                            }

                            vWHString += "H=" + pFormulaOperatorValues[pFormulas.IndexOf(vHeightField)];
                        }


                        // The product-wide pass uses empty clones of the lap, frame-unit and
                        // district tables, no door name and the flag false. Its detail output is
                        // not merged.
                        DataTable vCPDetailNoUsed = null;

                        //先处理整体还没算扇和面板的公式
                        FillBomDoorFormulaTable(pArgs, ref vDoorFormula, bigIdInvoice, vDoorNCodeID, new t_Desc(""), vTableKS, new t_Table(vTableBJCZ.Value.Clone()), new t_Table(vTableDWCL.Value.Clone()), new t_Table(vTableQY.Value.Clone()), new t_nDesc(vWHString)
                           , pFormulas, pOperatorModuleType, pFormulaOperatorValues, false, vSrcStandardFormularValues, vSrcStandardFormularTypes, vTableV, ref vPanelSizeInfoData, out vCPDetailNoUsed);


                        // Lap rows whose FrameComboName starts with T are linked to their WPDoor
                        // row: ComboBindDoorName goes into ConnectFrameComboName and
                        // FactorySeriesMaterialID into StructMaterialID. This has to happen before
                        // the per-door filters, which select T rows by ConnectFrameComboName. A T
                        // row with no matching door keeps its previous values.
                        vTableBJCZ.Value.DefaultView.RowFilter = "FrameComboName like 'T%'";
                        foreach (DataRowView vRV in vTableBJCZ.Value.DefaultView)
                        {
                            string vComboWPName = vRV["FrameComboName"].ToString().TrimEnd();

                            DataRow[] vRows = vWPDoorNames.Select("WPDoorName='" + vComboWPName + "'");

                            if (vRows.Length > 0)
                            {
                                vRV["ConnectFrameComboName"] = vRows[0]["ComboBindDoorName"];
                                vRV["StructMaterialID"] = vRows[0]["FactorySeriesMaterialID"];
                            }

                        }



                        //先处理产品的公式
                        foreach (DataRow vRowWPDoor in vWPDoorNames.Select("InvoiceDetailID=" + bigIdInvoice.Value + " and WPDoorName not like 'T%'"))
                        {
                            // This loops over the doors of this invoice detail, excluding names
                            // that start with T. Each door is computed with its own invoice detail
                            // ID, item ID, name and DoorSize, with the flag true.
                            t_BigID vItemDoorInstanceInvoiceDetailID = new t_BigID();

                            t_BigID vItemNCodeID_DoorInstance = new t_BigID();

                            vItemNCodeID_DoorInstance.SetValueWithObject(vRowWPDoor["ItemNCodeID"]);

                            vItemDoorInstanceInvoiceDetailID.SetValueWithObject(vRowWPDoor["InvoiceDetailID"]);

                            string vWPDoorName = vRowWPDoor["WPDoorName"].ToString().TrimEnd();
                            string vWPDoorSize = vRowWPDoor["DoorSize"].ToString().TrimEnd();

                            // RowFilter on the tables' DefaultView selects this door's rows. The
                            // lap rows are the door's own plus the T rows connected to it. ToTable
                            // then copies the filtered rows, so each call receives its own tables.
                            vTableBJCZ.Value.DefaultView.RowFilter = "FrameComboName='" + vWPDoorName + "' or (ConnectFrameComboName='" + vWPDoorName + "' and FrameComboName like 'T%')";
                            vTableDWCL.Value.DefaultView.RowFilter = "FrameComboName='" + vWPDoorName + "'";
                            vTableQY.Value.DefaultView.RowFilter = "WPDoorName='" + vWPDoorName + "'";

                            DataTable vDataTable1 = null;


                            FillBomDoorFormulaTable(pArgs, ref vDoorFormula, vItemDoorInstanceInvoiceDetailID, vItemNCodeID_DoorInstance, new t_Desc(vWPDoorName), vTableKS, new t_Table(vTableBJCZ.Value.DefaultView.ToTable()),
                                        new t_Table(vTableDWCL.Value.DefaultView.ToTable()), new t_Table(vTableQY.Value.DefaultView.ToTable()), new t_nDesc(vWPDoorSize)
                           , pFormulas, pOperatorModuleType, pFormulaOperatorValues, true,
                           vSrcStandardFormularValues, vSrcStandardFormularTypes, vTableV,
                            ref vPanelSizeInfoData, out vDataTable1);

                            //合并对象
                            if (vInsertCP.Value == null || vInsertCP.Value.Rows.Count == 0)
                            {
                                // Until vInsertCP has rows, the current panel count table is
                                // copied into it. After that, each door adds its seven counts into
                                // the first row, so doors with DoorFanCount 2 and 3 leave 5.
                                // vPanelSizeInfoData then refers to vInsertCP itself, so the next
                                // FillBomDoorFormulaTable call receives the merged table by ref.
                                vInsertCP.Value = vPanelSizeInfoData.Value.Copy();
                            }
                            else
                            {
                                if (vPanelSizeInfoData.Value != null && vPanelSizeInfoData.Value.Rows.Count > 0)
                                {
                                    DataRow vDRCP = vInsertCP.Value.Rows[0];
                                    vDRCP["DoorFrameCount"] = Convert.ToInt32(vDRCP["DoorFrameCount"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorFrameCount"]);
                                    vDRCP["DoorFanCount"] = Convert.ToInt32(vDRCP["DoorFanCount"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorFanCount"]);
                                    vDRCP["DoorWaist"] = Convert.ToInt32(vDRCP["DoorWaist"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorWaist"]);
                                    vDRCP["DoorFitting"] = Convert.ToInt32(vDRCP["DoorFitting"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorFitting"]);
                                    vDRCP["DoorBoard"] = Convert.ToInt32(vDRCP["DoorBoard"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorBoard"]);
                                    vDRCP["DoorGlass"] = Convert.ToInt32(vDRCP["DoorGlass"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorGlass"]);
                                    vDRCP["DoorOther"] = Convert.ToInt32(vDRCP["DoorOther"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorOther"]);
                                }

                                vPanelSizeInfoData = vInsertCP;

                            }

                            // The first door's detail table becomes vPanelDetail. The rows of
                            // later doors are copied into it with ImportRow.
                            if (vPanelDetail == null)
                            {
                                vPanelDetail = vDataTable1;
                            }
                            else
                            {
                                //把节点计算到的物料，加入到原有的地方
                                foreach (DataRow vDR in vDataTable1.Rows)
                                {
                                    vPanelDetail.ImportRow(vDR);
                                }
                            }
                        }


                    }
                    else
                    {
                        //简易和框架门
                        t_nDesc vItemWHString = new t_nDesc();

                        // Simple and frame series set the source tables' DefaultView filters in
                        // place for each door and then copy the filtered rows. bigIdInvoice is
                        // passed as the invoice detail for every door, and the door's ItemNCodeID
                        // goes in the next argument. The size string is the door's DoorSize and
                        // the flag is false.
                        DataTable vWPDoorNames = vDRAll["WPDoor"] as DataTable;

                        DataTable vLapData = vDRAll["LapData"] as DataTable;

                        t_Table vTableBJCZ = new t_Table(vLapData.DefaultView.ToTable());

                        vTableBJCZ.Value.DefaultView.RowFilter = "FrameComboName like 'T%'";
                        foreach (DataRowView vRV in vTableBJCZ.Value.DefaultView)
                        {
                            string vComboWPName = vRV["FrameComboName"].ToString().TrimEnd();

                            DataRow[] vRows = vWPDoorNames.Select("WPDoorName='" + vComboWPName + "'");

                            if (vRows.Length > 0)
                            {
                                vRV["ConnectFrameComboName"] = vRows[0]["ComboBindDoorName"];
                                vRV["StructMaterialID"] = vRows[0]["FactorySeriesMaterialID"];
                            }

                        }


                        //先处理扇子产品的喉宽等公式 + 产品的公式
                        foreach (DataRow vRowWPDoor in vWPDoorNames.Select("InvoiceDetailID=" + bigIdInvoice.Value + " and WPDoorName not like 'T%'"))
                        {
                            string vWPDoorName = vRowWPDoor["WPDoorName"].ToString().TrimEnd();

                            vItemWHString = new t_nDesc(vRowWPDoor["DoorSize"]);

                            // A new wrapper over the same BillSettingData table is made for each
                            // door.
                            t_Table vTableKS = new t_Table(vDRAll["BillSettingData"] as DataTable);

                            //DWCL
                            DataTable vFrameUnitData = vDRAll["FrameUnitData"] as DataTable;
                            vLapData.DefaultView.RowFilter = "FrameComboName='" + vWPDoorName + "' or (ConnectFrameComboName='" + vWPDoorName + "' and FrameComboName like 'T%')";
                            vFrameUnitData.DefaultView.RowFilter = "FrameComboName='" + vWPDoorName + "'";


                            //QY
                            DataTable vDistrictInfo = vDRAll["DistrictInfo"] as DataTable;
                            vDistrictInfo.DefaultView.RowFilter = "WPDoorName='" + vWPDoorName + "'";

                            t_Table vTableBJCZNew = new t_Table(vLapData.DefaultView.ToTable());
                            t_Table vTableDWCL = new t_Table(vFrameUnitData.DefaultView.ToTable());
                            t_Table vTableQY = new t_Table(vDistrictInfo.DefaultView.ToTable());

                            t_BigID vItemDoorInstanceInvoiceDetailID = new t_BigID(vRowWPDoor["ItemNCodeID"]);

                            DataTable vDataTable1 = null;

                            FillBomDoorFormulaTable(pArgs, ref vDoorFormula, bigIdInvoice, vItemDoorInstanceInvoiceDetailID, new t_Desc(vWPDoorName), vTableKS, vTableBJCZNew,
                                        vTableDWCL, vTableQY, vItemWHString,
                           pFormulas, pOperatorModuleType, pFormulaOperatorValues, false,
                           vSrcStandardFormularValues, vSrcStandardFormularTypes, vTableV,
                            ref vPanelSizeInfoData, out vDataTable1);



                            //合并对象
                            if (vInsertCP.Value == null || vInsertCP.Value.Rows.Count == 0)
                            {
                                // Panel counts and detail rows are merged exactly as in the series
                                // 3 branch.
                                vInsertCP.Value = vPanelSizeInfoData.Value.Copy();
                            }
                            else
                            {
                                if (vPanelSizeInfoData.Value != null && vPanelSizeInfoData.Value.Rows.Count > 0)
                                {
                                    DataRow vDRCP = vInsertCP.Value.Rows[0];
                                    vDRCP["DoorFrameCount"] = Convert.ToInt32(vDRCP["DoorFrameCount"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorFrameCount"]);
                                    vDRCP["DoorFanCount"] = Convert.ToInt32(vDRCP["DoorFanCount"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorFanCount"]);
                                    vDRCP["DoorWaist"] = Convert.ToInt32(vDRCP["DoorWaist"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorWaist"]);
                                    vDRCP["DoorFitting"] = Convert.ToInt32(vDRCP["DoorFitting"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorFitting"]);
                                    vDRCP["DoorBoard"] = Convert.ToInt32(vDRCP["DoorBoard"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorBoard"]);
                                    vDRCP["DoorGlass"] = Convert.ToInt32(vDRCP["DoorGlass"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorGlass"]);
                                    vDRCP["DoorOther"] = Convert.ToInt32(vDRCP["DoorOther"]) + Convert.ToInt32(vPanelSizeInfoData.Value.Rows[0]["DoorOther"]);
                                }

                                vPanelSizeInfoData = vInsertCP;

                            }

                            if (vPanelDetail == null)
                            {
                                vPanelDetail = vDataTable1;
                            }
                            else
                            {
                                //把节点计算到的物料，加入到原有的地方
                                foreach (DataRow vDR in vDataTable1.Rows)
                                {
                                    vPanelDetail.ImportRow(vDR);
                                }
                            }

                        }

                    }




                }
            }


            // This makes sure the detail table has a ChildBOMHeaderType column, and the material
            // table cloned from it further down inherits that column.
            if (!vDoorFormula.Columns.Contains("ChildBOMHeaderType"))
            {
                vDoorFormula.Columns.Add("ChildBOMHeaderType", typeof(int));
            }


            // Rows with a non-empty BOMDoorStructID are handed to the batch processor and are
            // later turned into material rows. Rows without it are neither priced nor written by
            // this method.
            List<DataRow> vDelayRows = new List<DataRow>();

            for (int i = 0; i < vDoorFormula.Rows.Count; i++)
            {
                DataRow vDRBOMDoor = vDoorFormula.Rows[i];
                if (vDRBOMDoor["BOMDoorStructID"].ToString().TrimEnd() != "")
                {
                    vDelayRows.Add(vDRBOMDoor);
                }


            }

            //批量线程算料
            if (vDelayRows.Count > 0)
            {
                // An entry is pushed on callDepths before the processor starts, and PopCallDepth
                // is handed to it as the completion callback. The wait below ends only when
                // callDepths is empty, so that entry has to be removed for this method to
                // continue.
                callDepths.Push(1);
                calcHelper = new RowBatchProcessor(vDelayRows, pArgs, pInvoiceSQLID, pInvoiceUserCode, keyList, pFormulas
                     , pFormulaOperatorValues, pOperatorModuleType, pBOMDoorHeaderID, vQtyScale1, vQtyScale2,
                     vItemAttribScale1, vItemAttribScale2, vItemAttribScale3, vItemAttribScale4, vItemAttribScale5,
                     vItemAttribScale6, exceptions, new RowBatchProcessor.CompletionCallback(PopCallDepth));
                calcHelper.Run();
            }

            // This polls every 50 ms until callDepths is empty. When no rows were delayed nothing
            // is pushed, so the loop exits at once unless some other entry is still on callDepths.
            while (true)
            {
                if (callDepths.Count == 0)
                {
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(50);
                }
            }

            // Errors gathered in the shared exceptions collection are combined into one exception.
            // Each message is numbered from 1 on its own line, such as "1. first" and "2. second".
            if (exceptions.Count > 0)
            {
                string vExcepMsg = "";
                int vExcepCount = 1;
                foreach (Exception vExcepTion in exceptions)
                {
                    if (vExcepMsg != "")
                    {
                        vExcepMsg += Environment.NewLine;
                    }

                    vExcepMsg += string.Format("{0}. {1}", vExcepCount++, vExcepTion.Message);
                }
                throw new Exception(vExcepMsg);
            }


            // The BOMHeaderID of every material row written below comes from bigIdDoorStruct.
            // bigIdInvoice is the detail ID given to CalSNFormula.
            t_BigID vSourceInvoiceDetailID = new t_BigID(bigIdDoorStruct.Value);
            t_BigID vDetailInvoiceDetailID = new t_BigID(bigIdInvoice.Value);

            DALExecuteArgs vArgs = pArgs;
            // The evaluated output lists built in the publishing step are saved with
            // UpdateDoorFormula only when pIsMustMeterial is false and the header equals
            // SpecialHeaderID.
            if (!pIsMustMeterial)
            {
                if (pBOMDoorHeaderID.Value == SpecialHeaderID.Value)
                {

                    mMMBOMHeaderCal.UpdateDoorFormula(vArgs, pInvoiceSQLID, pInvoiceUserCode, vSourceInvoiceDetailID,
                        SpecialHeaderID, vFormularParms, vSrcFormularValueDT, vSrcFormulaParmType);



                }
            }

            // Label counting runs only when both isReCal and isCalBool are 0. Any failure inside
            // it is rethrown with the product name in front.
            if (isReCal.Value == 0)
            {
                if (isCalBool.Value == 0)
                {
                    try
                    {
                        t_ID vFrameQty;
                        t_ID vFanQty;
                        t_ID vGlassQty;

                        t_ID vWaistQty;
                        t_ID vBoardQty;
                        t_ID vFittingQty;
                        t_ID vOtherQty;
                        // When merged panel counts exist, each of the seven counts is parsed, with
                        // non-integer text counting as 0. Each count is multiplied by
                        // QtyMultiplier and added to its accumulator field, so a DoorFrameCount of
                        // 2 with a multiplier of 3 adds 6 to factorySeriesId. Otherwise the
                        // quantities come from CalSNFormula and are added without the multiplier.
                        if (vPanelSizeInfoData.Value != null && vPanelSizeInfoData.Value.Rows.Count > 0)
                        {
                            DataRow vDRCPDetail = vPanelSizeInfoData.Value.Rows[0];
                            int vDoorFrameCount;
                            int vDoorFanCount;

                            int vDoorGlass;

                            int vDoorWaist;
                            int vDoorBoard;
                            int vDoorFitting;
                            int vDoorOther;


                            int.TryParse(vDRCPDetail["DoorFrameCount"].ToString(), out vDoorFrameCount);
                            int.TryParse(vDRCPDetail["DoorFanCount"].ToString(), out vDoorFanCount);
                            int.TryParse(vDRCPDetail["DoorGlass"].ToString(), out vDoorGlass);

                            int.TryParse(vDRCPDetail["DoorWaist"].ToString(), out vDoorWaist);
                            int.TryParse(vDRCPDetail["DoorBoard"].ToString(), out vDoorBoard);
                            int.TryParse(vDRCPDetail["DoorFitting"].ToString(), out vDoorFitting);
                            int.TryParse(vDRCPDetail["DoorOther"].ToString(), out vDoorOther);

                            factorySeriesId.Value = factorySeriesId.Value + vDoorFrameCount * (int)QtyMultiplier.Value;
                            bomHeaderId.Value = bomHeaderId.Value + vDoorFanCount * (int)QtyMultiplier.Value;
                            bomDoorId.Value = bomDoorId.Value + vDoorGlass * (int)QtyMultiplier.Value;

                            detailId.Value = detailId.Value + vDoorWaist * (int)QtyMultiplier.Value;
                            sessionId.Value = sessionId.Value + vDoorBoard * (int)QtyMultiplier.Value;
                            parentId.Value = parentId.Value + vDoorFitting * (int)QtyMultiplier.Value;
                            lineId.Value = lineId.Value + vDoorOther * (int)QtyMultiplier.Value;

                        }
                        else
                        {
                            // CalSNFormula receives the detail invoice ID, this header, keyList
                            // and the caller's lists, which now include this header's results,
                            // with the flag true.
                            CalSNFormula(vArgs, vDetailInvoiceDetailID, pBOMDoorHeaderID, keyList, pFormulas,
                                pFormulaOperatorValues, pOperatorModuleType, true,
                                out vFrameQty, out vFanQty, out vGlassQty, out vWaistQty, out vBoardQty, out vFittingQty, out vOtherQty);


                            factorySeriesId.Value = factorySeriesId.Value + vFrameQty.Value;
                            bomHeaderId.Value = bomHeaderId.Value + vFanQty.Value;
                            bomDoorId.Value = bomDoorId.Value + vGlassQty.Value;
                            detailId.Value = detailId.Value + vWaistQty.Value;
                            sessionId.Value = sessionId.Value + vBoardQty.Value;
                            parentId.Value = parentId.Value + vFittingQty.Value;
                            lineId.Value = lineId.Value + vOtherQty.Value;

                        }


                        // When bill-setting data was given and the seven accumulators add up to 0,
                        // factorySeriesId is set to 1.
                        if (pBillSettingData.Value != null && pBillSettingData.Value is DataTable)
                        {
                            int? vFrameTotalCount = factorySeriesId.Value + bomHeaderId.Value + bomDoorId.Value
                            + detailId.Value + sessionId.Value + parentId.Value + lineId.Value;

                            if (vFrameTotalCount == 0)
                            {
                                factorySeriesId.Value = 1;
                            }
                        }
                    }
                    catch (Exception vE)
                    {
                        throw new Exception("产品[" + vDoorSize.Value + "]标签计算发生错误：\n" + vE.Message);
                    }
                }
            }


            if (vDelayRows.Count > 0)
            {
                // The delayed rows are imported into a fresh clone of their table, and
                // ChildItemEvaluatePrice is added to the clone if it is missing. Each copied row
                // becomes one new row in bomHeaderTable unless one of the skips below applies.
                DataTable vCPDetail = vDelayRows[0].Table.Clone();

                if (!vCPDetail.Columns.Contains("ChildItemEvaluatePrice"))
                {
                    vCPDetail.Columns.Add("ChildItemEvaluatePrice", typeof(decimal));
                }


                for (int i = 0; i < vDelayRows.Count; i++)
                {
                    vCPDetail.ImportRow(vDelayRows[i]);
                }

                foreach (DataRow vDRCPDetail in vCPDetail.Rows)
                {
                    t_BigID vChildItemNCodeID = new t_BigID();

                    t_Qty vChildItemQty = new t_Qty();
                    t_Price vItemEvaluatePrice = new t_Price();
                    t_Amount vItemEvaluateAmount = new t_Amount();
                    t_nDesc vChildItemDescription = new t_nDesc(vDRCPDetail["Description"].ToString().TrimEnd());
                    t_Qty vItemAttrib1Value = new t_Qty();
                    t_Qty vItemAttrib2Value = new t_Qty();
                    t_Qty vItemAttrib3Value = new t_Qty();

                    t_nDesc vItemAttrib4Value = new t_nDesc();
                    t_nDesc vItemAttrib5Value = new t_nDesc();
                    t_nDesc vItemAttrib6Value = new t_nDesc();

                    t_Desc vItemStruct = new t_Desc();

                    t_BigID vWorkProcedureNCodeID = new t_BigID();

                    t_Bool vChildItemIsBackFlush = new t_Bool(0);//发料方式

                    t_ID vChildItemDetailIndex = new t_ID();

                    t_Status vChildItemFormulaType = new t_Status(vDRCPDetail["BOMDoorFormulaType"]);

                    t_Desc vUOM = new t_Desc(vDRCPDetail["UOM"]);


                    t_BigID vChildItemBOMHeaderDoorInstanceID = new t_BigID();


                    t_nDesc vGTStyleValue = new t_nDesc();

                    t_BigID vBomDetailID = new t_BigID();
                    t_BigID vMeterialSeriesNCodeID = new t_BigID();

                    t_Desc vDoorIncisionQty = new t_Desc(vDRCPDetail["DoorIncisionQty"]);
                    t_Desc vMeterialTypeName = new t_Desc(vDRCPDetail["MeterialTypeName"]);
                    t_Desc vInStallDirection = new t_Desc("");

                    t_Desc vDoorShapeIndexName = new t_Desc("");

                    t_Desc vSingleNum = new t_Desc();
                    t_nText vParmDescription = new t_nText("");

                    t_ID vGlassSpaceWidth = new t_ID();
                    t_Status vGlassInstallType = new t_Status();
                    t_Status vSpecialType = new t_Status();

                    t_Qty vMeterialWeight = new t_Qty();


                    // Optional columns are read only when the detail table has them. Otherwise the
                    // defaults declared above stay in place.
                    if (vCPDetail.Columns.Contains("InStallDirection"))
                    {
                        vInStallDirection = new t_Desc(vDRCPDetail["InStallDirection"]);
                    }

                    if (vCPDetail.Columns.Contains("GlassSpaceWidth"))
                    {
                        vGlassSpaceWidth = new t_ID(vDRCPDetail["GlassSpaceWidth"]);
                    }

                    if (vCPDetail.Columns.Contains("GlassInstallType"))
                    {
                        vGlassInstallType = new t_Status(vDRCPDetail["GlassInstallType"]);
                    }
                    if (vCPDetail.Columns.Contains("SpecialType"))
                    {
                        vSpecialType = new t_Status(vDRCPDetail["SpecialType"]);
                    }

                    if (vCPDetail.Columns.Contains("BOMDoorShapeIndexName"))
                    {
                        vDoorShapeIndexName = new t_Desc(vDRCPDetail["BOMDoorShapeIndexName"]);
                    }

                    if (vCPDetail.Columns.Contains("SingleNumName"))
                    {
                        vSingleNum = new t_Desc(vDRCPDetail["SingleNumName"]);
                    }



                    // A null invoice mode is turned into 0 before it is written as
                    // ChildBOMHeaderType.
                    pInvoiceMode.IsNullToZero();


                    if (vDRCPDetail["BomDetailID"].ToString().TrimEnd() != "")
                    {
                        vBomDetailID = new t_BigID(vDRCPDetail["BomDetailID"]);
                    }

                    decimal vItemEvaluatePriceInteral = 0.0M;

                    bool vHas = false;
                    DataTable vItemInfo = null;

                    // A blank quantity counts as 0. The result is then multiplied by vItemQty,
                    // which is the parent panel row's quantity in a recursive call.
                    if (vDRCPDetail["ChildItemQty"].ToString().TrimEnd() != "")
                    {
                        vChildItemQty = new t_Qty(vDRCPDetail["ChildItemQty"]);
                    }
                    else
                    {
                        vChildItemQty = new t_Qty(0);


                    }

                    vChildItemQty.Value = vItemQty * vChildItemQty.Value;

                    if (vDRCPDetail["ItemAttrib1Value"].ToString().TrimEnd() != "")
                    {
                        vItemAttrib1Value = new t_Qty(vDRCPDetail["ItemAttrib1Value"]);
                    }
                    if (vDRCPDetail["ItemAttrib2Value"].ToString().TrimEnd() != "")
                    {
                        vItemAttrib2Value = new t_Qty(vDRCPDetail["ItemAttrib2Value"]);
                    }
                    if (vDRCPDetail["ItemAttrib3Value"].ToString().TrimEnd() != "")
                    {
                        vItemAttrib3Value = new t_Qty(vDRCPDetail["ItemAttrib3Value"]);
                    }
                    if (vDRCPDetail["ItemAttrib4Value"].ToString().TrimEnd() != "")
                    {
                        vItemAttrib4Value = new t_nDesc(vDRCPDetail["ItemAttrib4Value"].ToString().TrimEnd());
                    }
                    if (vDRCPDetail["ItemAttrib5Value"].ToString().TrimEnd() != "")
                    {
                        vItemAttrib5Value = new t_nDesc(vDRCPDetail["ItemAttrib5Value"].ToString().TrimEnd());
                    }
                    if (vDRCPDetail["ItemAttrib6Value"].ToString().TrimEnd() != "")
                    {
                        vItemAttrib6Value = new t_nDesc(vDRCPDetail["ItemAttrib6Value"].ToString().TrimEnd());
                    }

                    if (vDRCPDetail["WorkProcedureNCodeID"].ToString().TrimEnd() != "")
                    {
                        vWorkProcedureNCodeID = new t_BigID(vDRCPDetail["WorkProcedureNCodeID"]);
                    }
                    // This is the row's evaluated price, or 0 when it is DBNull. It feeds the
                    // pricing of types 2 and 3 and of rows that have no item.
                    vItemEvaluatePriceInteral = vDRCPDetail["ChildItemEvaluatePrice"] == DBNull.Value ? 0.0M : Convert.ToDecimal(vDRCPDetail["ChildItemEvaluatePrice"]);

                    // Rows of formula type 4 whose first attribute is below zero are dropped, and
                    // no row is written for them.
                    if (vChildItemFormulaType.Value == 4)
                    {
                        if (vItemAttrib1Value.Value < 0.0M)
                        {
                            continue;
                        }
                    }



                    //计算物料
                    if (vDRCPDetail["ChildItemValueMode"] != DBNull.Value)
                    {
                        // In value mode the item is found by name. The code names an evaluated
                        // formula, and that formula's value is searched as an item name. The
                        // search type comes from the row's formula type: 0 gives 1, 1 gives 2, 2
                        // gives 3, and anything else gives 1. A code that was not evaluated leaves
                        // the item unset.
                        string vFormularCode = vDRCPDetail["ChildItemValueModeCode"].ToString().TrimEnd().ToUpper();

                        if (vCalFormularValue.ContainsKey(vFormularCode))
                        {
                            t_Status vSearchParmType = new t_Status((byte)1);

                            if (vChildItemFormulaType.Value == 0)
                            {
                                vSearchParmType.Value = 1;
                            }
                            else if (vChildItemFormulaType.Value == 1)
                            {
                                vSearchParmType.Value = 2;
                            }
                            else if (vChildItemFormulaType.Value == 2)
                            {
                                vSearchParmType.Value = 3;
                            }

                            if (vCalFormularValue[vFormularCode].ParmValue != "")
                            {
                                string vFormularChange = vCalFormularValue[vFormularCode].ParmValue;
                                // idByName caches each lookup under the value plus "__" plus the
                                // search type, such as "X__2". A stored 0 records a name that
                                // found no item, so that name is not searched again and the item
                                // stays unset.
                                string vKeyCache = vFormularChange + "__" + vSearchParmType.Value;

                                if (idByName.ContainsKey(vKeyCache))
                                {
                                    if (idByName[vKeyCache] != 0)
                                    {
                                        vChildItemNCodeID.SetValueWithObject(idByName[vKeyCache]);
                                    }
                                }
                                else
                                {
                                    // The name search uses the formula's value, and the first row
                                    // found supplies NCodeItemID.
                                    vItemInfo = mMMBOMHeaderCal.GetItemInfoByNameFew(vArgs, new t_nDesc(vCalFormularValue[vFormularCode].ParmValue), vSearchParmType);
                                    if (vItemInfo.Rows.Count > 0)
                                    {
                                        vChildItemNCodeID.SetValueWithObject(vItemInfo.Rows[0]["NCodeItemID"]);
                                        idByName.Add(vKeyCache, vChildItemNCodeID.Value.Value);
                                    }
                                    else
                                    {
                                        idByName.Add(vKeyCache, 0);
                                    }
                                }
                            }

                            // When an item ID is set, tablesById is read or filled with the
                            // current item table, and the row is marked as having an item.
                            if (vChildItemNCodeID.Value != null)
                            {
                                if (tablesById.ContainsKey(vChildItemNCodeID.Value.Value))
                                {
                                    vItemInfo = tablesById[vChildItemNCodeID.Value.Value];
                                }
                                else
                                {
                                    tablesById.Add(vChildItemNCodeID.Value.Value, vItemInfo);
                                }
                                vHas = true;
                            }

                            //特殊底图规则
                            if (vDRCPDetail["ChildItemValueModeClassID"].ToString() == "2085")
                            {
                                // For this value-mode class, the formula value is also stored in
                                // textByLongId under the row's BomDetailID, replacing any earlier
                                // value for the same detail.
                                long vDetailID = Convert.ToInt64(vDRCPDetail["BomDetailID"]);
                                if (textByLongId.ContainsKey(vDetailID))
                                {
                                    textByLongId[vDetailID] = vCalFormularValue[vFormularCode].ParmValue;
                                }
                                else
                                {
                                    textByLongId.Add(vDetailID, vCalFormularValue[vFormularCode].ParmValue);
                                }
                            }
                        }
                    }
                    else if (vDRCPDetail["ChildItemNCodeID"] != DBNull.Value)
                    {
                        // A fixed item is checked first. A forbidden item stops the whole
                        // calculation with an exception that names it.
                        t_BigID vChildItemNCodeIDSource = new t_BigID();
                        vChildItemNCodeIDSource.SetValueWithObject(vDRCPDetail["ChildItemNCodeID"]);
                        mIBLLDBNCode.VerifyIfForbid(vArgs, vChildItemNCodeIDSource, out vItemName, out vIsForbid);
                        if (vIsForbid.Value == 1)
                        {
                            throw new Exception("[" + vItemName.Value + "]已被禁用，且该生产单不能算料");
                        }

                        vChildItemNCodeID = new t_BigID(vDRCPDetail["ChildItemNCodeID"]);

                        vHas = true;
                    }

                    //事先获取物料资料
                    if (vChildItemNCodeID.Value != null && vItemInfo == null)
                    {
                        // Item master data is loaded once per item ID and kept in tablesById for
                        // later rows and later calls.
                        if (tablesById.ContainsKey(vChildItemNCodeID.Value.Value))
                        {
                            vItemInfo = tablesById[vChildItemNCodeID.Value.Value];
                        }
                        else
                        {
                            //批次
                            vItemInfo = mMMBOMHeaderCal.GetMMItemBaseByNCodeItemIDFew(vArgs, vChildItemNCodeID);
                            tablesById.Add(vChildItemNCodeID.Value.Value, vItemInfo);
                        }
                    }

                    // Rows with an item and non-empty item data are priced by the item's type.
                    // Rows without an item keep the row's own evaluated price, and their amount is
                    // that price times the quantity, so 2.5 × 8 gives 20.
                    if (vHas)
                    {
                        if (vItemInfo.Rows.Count > 0)
                        {
                            // A DBNull ItemType counts as 0, so such an item is priced by weight.
                            int vItemType = vItemInfo.Rows[0]["ItemType"] != DBNull.Value ? Convert.ToInt32(vItemInfo.Rows[0]["ItemType"]) : 0;
                            if (vItemType == 2 || vItemType == 3)
                            {
                                //底图就从料件资料里取，扇子就取后台算料的费用

                                decimal vItemPrice = vItemEvaluatePriceInteral > decimal.Zero ? vItemEvaluatePriceInteral : (vItemInfo.Rows[0]["ItemEvaluatePrice"] != DBNull.Value ? Convert.ToDecimal(vItemInfo.Rows[0]["ItemEvaluatePrice"]) : 0.0M);

                                // Types 2 and 3 use the row's evaluated price when it is above
                                // zero, and otherwise the item master's ItemEvaluatePrice (0 when
                                // DBNull). DoorComputePriceMinArea (0 when DBNull) is the minimum
                                // area used by type 2.
                                vItemEvaluatePrice.SetValueWithObject(vItemPrice);
                                decimal vMinPrice = vItemInfo.Rows[0]["DoorComputePriceMinArea"] != DBNull.Value ? Convert.ToDecimal(vItemInfo.Rows[0]["DoorComputePriceMinArea"]) : 0.0M;

                                switch (vItemType)
                                {
                                    case 2:
                                        {
                                            // Type 2 is priced by area. When attrib1 × attrib2 /
                                            // 1,000,000 is below the minimum area, the amount is
                                            // price × minimum area × quantity. For example,
                                            // 500 × 400 / 1e6 = 0.2 against a minimum of 0.5
                                            // gives price × 0.5 per piece.
                                            if ((vItemAttrib1Value.Value * vItemAttrib2Value.Value) / (decimal)vProductionQtyWasteGreaterThanScale < vMinPrice)
                                            {
                                                vItemEvaluateAmount.Value = vItemPrice * vMinPrice * vChildItemQty.Value;
                                            }
                                            else
                                            {
                                                vItemEvaluateAmount.Value = vItemPrice * vItemAttrib1Value.Value * vItemAttrib2Value.Value / (decimal)vProductionQtyWasteGreaterThanScale * vChildItemQty.Value;
                                            }
                                            break;
                                        }

                                    case 3:
                                        {
                                            // Type 3 is priced per piece: price × quantity.
                                            vItemEvaluateAmount.Value = vItemPrice * vChildItemQty.Value;
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                // Other types are priced by weight. The unit price is the base
                                // material price divided by 1000, plus the colour price of the
                                // item named by attrib4 when such an item is found. Weight is
                                // attrib1 / 1000 × ItemSndUOMRate × quantity, and the amount is
                                // price × weight rounded to two places. For example, base 12000
                                // and colour 3 give 15; attrib1 6000, rate 0.5 and quantity 2 give
                                // weight 6; the amount is then 90.
                                t_Price vItemBasePrice = new t_Price(0.0M);
                                mMMBOMHeaderCal.GetItemBaseMeterialPrice(vArgs, out vItemBasePrice);
                                mMMBOMHeaderCal.GetNCodeItemIDByNCodeName(vArgs, vItemAttrib4Value, out vItemNCodeID_GTAttrib);
                                t_Price vItemPriceColor = new t_Price(0.0M);

                                if (vItemNCodeID_GTAttrib.Value != null)
                                {
                                    mMMBOMHeaderCal.GetColorPriceByNCodeItemID(vArgs,
                                        vItemNCodeID_GTAttrib, out vItemPriceColor);
                                }

                                vItemEvaluatePrice.Value = vItemBasePrice.Value / (decimal)vEvaluatingPriceWasteGreaterThanScale + vItemPriceColor.Value;

                                decimal vItemSndUOMRate = vItemInfo.Rows[0]["ItemSndUOMRate"] == DBNull.Value ? 0.0M : Convert.ToDecimal(vItemInfo.Rows[0]["ItemSndUOMRate"]);

                                vMeterialWeight.Value = vItemAttrib1Value.Value / (decimal)vEvaluatingPriceWasteGreaterThanScale * vItemSndUOMRate * vChildItemQty.Value;//mm

                                if (vMeterialWeight.Value != null)
                                {
                                    vItemEvaluateAmount.Value = vItemEvaluatePrice.Value * Math.Round(vMeterialWeight.Value.Value, 2);
                                }
                            }
                        }
                    }
                    else
                    {
                        vItemEvaluatePrice.Value = vItemEvaluatePriceInteral;
                        vItemEvaluateAmount.Value = vItemEvaluatePriceInteral * vChildItemQty.Value;
                    }

                    if (vDRCPDetail["MeterialSeriesNCodeID"] != DBNull.Value)
                    {
                        vMeterialSeriesNCodeID = new t_BigID(vDRCPDetail["MeterialSeriesNCodeID"]);
                    }

                    // DetailIndex defaults to 0 when it is blank.
                    vChildItemDetailIndex = (vDRCPDetail["DetailIndex"].ToString().TrimEnd() != "" ? (new t_ID(vDRCPDetail["DetailIndex"])) : (new t_ID(0)));

                    if (vDRCPDetail["BOMDoorStructID"].ToString().TrimEnd() != "")
                    {
                        vChildItemBOMHeaderDoorInstanceID = new t_BigID(vDRCPDetail["BOMDoorStructID"]);
                    }

                    if (vDRCPDetail["GTStyleValue"].ToString().TrimEnd() != "")
                    {
                        vGTStyleValue = new t_nDesc(vDRCPDetail["GTStyleValue"]);
                    }


                    t_BigID vAChildItemNCodeID = new t_BigID();
                    t_BigID vBChildItemNCodeID = new t_BigID();
                    t_nDesc vAChildItemColor = new t_nDesc();
                    t_nDesc vBChildItemColor = new t_nDesc();

                    // When attrib4 contains both A and B, the item's MSItemNCodeID and
                    // MBItemNCodeID become the A and B items, and the text is split into two
                    // colours. With B placed later, the text between the first character and B is
                    // the A colour and the text after B is the B colour, so "A12B34" gives "12"
                    // and "34". In "AB" neither colour is set.
                    if (vChildItemNCodeID.Value != null && vItemAttrib4Value.Value != null && vItemAttrib4Value.Value.Contains("A") && vItemAttrib4Value.Value.Contains("B"))
                    {
                        vAChildItemNCodeID.SetValueWithObject(vItemInfo.Rows[0]["MSItemNCodeID"]);
                        vBChildItemNCodeID.SetValueWithObject(vItemInfo.Rows[0]["MBItemNCodeID"]);

                        if (vItemAttrib4Value.Value.IndexOf("B") > 1)
                        {
                            vAChildItemColor.Value = vItemAttrib4Value.Value.Substring(1, vItemAttrib4Value.Value.IndexOf("B") - 1);
                            vBChildItemColor.Value = vItemAttrib4Value.Value.Substring(vItemAttrib4Value.Value.IndexOf("B") + 1, vItemAttrib4Value.Value.Length - vItemAttrib4Value.Value.IndexOf("B") - 1);
                        }
                        else if (vItemAttrib4Value.Value.IndexOf("A") > 1)
                        {
                            vAChildItemColor.Value = vItemAttrib4Value.Value.Substring(1, vItemAttrib4Value.Value.IndexOf("A") - 1);
                            vBChildItemColor.Value = vItemAttrib4Value.Value.Substring(vItemAttrib4Value.Value.IndexOf("A") + 1, vItemAttrib4Value.Value.Length - vItemAttrib4Value.Value.IndexOf("A") - 1);
                        }

                    }

                    t_Status vMaterialClassType = new t_Status();


                    // The material class type comes from the row when it is present and non-blank.
                    // Otherwise it comes from the parent row passed as pItemInfo.
                    if (vCPDetail.Columns.Contains("MaterialClassType") && vDRCPDetail["MaterialClassType"].ToString() != "")
                    {
                        vMaterialClassType.SetValueWithObject(vDRCPDetail["MaterialClassType"]);
                    }
                    else if (pItemInfo != null && pItemInfo.Table.Columns.Contains("MaterialClassType") && pItemInfo["MaterialClassType"].ToString() != "")
                    {
                        vMaterialClassType.SetValueWithObject(pItemInfo["MaterialClassType"]);
                    }



                    // While isBusy is set, rows whose class type is set but not listed in rowIds
                    // are skipped. Rows with no class type are still written.
                    if (isBusy)
                    {
                        if (vMaterialClassType.Value != null && !rowIds.Contains((int)vMaterialClassType.Value))
                        {
                            continue;
                        }
                    }



                    // Each column is written only when its value is non-null, so unset columns
                    // keep the new row's defaults. The row carries bigIdDoorStruct as BOMHeaderID,
                    // this call's header ID, and the invoice mode as ChildBOMHeaderType, which is
                    // 2 for rows written by a panel recursion.
                    DataRow vDRCPNew = bomHeaderTable.NewRow();



                    if (vChildItemNCodeID.Value != null)
                    {
                        vDRCPNew["ChildItemNCodeID"] = vChildItemNCodeID.Value;
                    }

                    if (vMeterialSeriesNCodeID.Value != null)
                    {
                        vDRCPNew["MeterialSeriesNCodeID"] = vMeterialSeriesNCodeID.Value;
                    }

                    if (vChildItemQty.Value != null)
                    {
                        vDRCPNew["ChildItemQty"] = vChildItemQty.Value;
                    }

                    if (vSourceInvoiceDetailID.Value != null)
                    {
                        vDRCPNew["BOMHeaderID"] = vSourceInvoiceDetailID.Value;
                    }

                    if (vBomDetailID.Value != null)
                    {
                        vDRCPNew["BOMDetailID"] = vBomDetailID.Value;
                    }

                    if (vItemAttrib1Value.Value != null)
                    {
                        vDRCPNew["ItemAttrib1Value"] = vItemAttrib1Value.Value;
                    }
                    if (vItemAttrib2Value.Value != null)
                    {
                        vDRCPNew["ItemAttrib2Value"] = vItemAttrib2Value.Value;
                    }
                    if (vItemAttrib3Value.Value != null)
                    {
                        vDRCPNew["ItemAttrib3Value"] = vItemAttrib3Value.Value;
                    }
                    if (vItemAttrib4Value.Value != null)
                    {
                        vDRCPNew["ItemAttrib4Value"] = vItemAttrib4Value.Value;
                    }
                    if (vItemAttrib5Value.Value != null)
                    {
                        vDRCPNew["ItemAttrib5Value"] = vItemAttrib5Value.Value;
                    }
                    if (vItemAttrib6Value.Value != null)
                    {
                        vDRCPNew["ItemAttrib6Value"] = vItemAttrib6Value.Value;
                    }
                    if (vItemAttrib6Value.Value != null)
                    {
                        vDRCPNew["ItemStruct"] = vItemStruct.Value;
                    }

                    if (vWorkProcedureNCodeID.Value != null)
                    {
                        vDRCPNew["WorkProcedureNCodeID"] = vWorkProcedureNCodeID.Value;
                    }
                    if (vChildItemIsBackFlush.Value != null)
                    {
                        vDRCPNew["IsBackFlush"] = vChildItemIsBackFlush.Value;
                    }
                    if (vChildItemDetailIndex.Value != null)
                    {
                        vDRCPNew["DetailIndex"] = vChildItemDetailIndex.Value;
                    }
                    if (vChildItemBOMHeaderDoorInstanceID.Value != null)
                    {
                        vDRCPNew["BOMDoorStructID"] = vChildItemBOMHeaderDoorInstanceID.Value;
                    }
                    if (pBOMDoorHeaderID.Value != null)
                    {
                        vDRCPNew["BOMDoorHeaderID"] = pBOMDoorHeaderID.Value;
                    }

                    if (vChildItemFormulaType.Value != null)
                    {
                        vDRCPNew["BOMDoorFormulaType"] = vChildItemFormulaType.Value;
                    }
                    if (vUOM.Value != null)
                    {
                        vDRCPNew["UOM"] = vUOM.Value;
                    }

                    if (vGTStyleValue.Value != null)
                    {
                        vDRCPNew["GTStyleValue"] = vGTStyleValue.Value;
                    }
                    if (pInvoiceMode.Value != null)
                    {
                        vDRCPNew["ChildBOMHeaderType"] = pInvoiceMode.Value;
                    }

                    if (vDoorIncisionQty.Value != null)
                    {
                        vDRCPNew["DoorIncisionQty"] = vDoorIncisionQty.Value;
                    }
                    if (vMeterialTypeName.Value != null)
                    {
                        vDRCPNew["MeterialTypeName"] = vMeterialTypeName.Value;
                    }
                    if (vInStallDirection.Value != null)
                    {
                        vDRCPNew["InStallDirection"] = vInStallDirection.Value;
                    }

                    if (vDoorShapeIndexName.Value != null)
                    {
                        vDRCPNew["BOMDoorShapeIndexName"] = vDoorShapeIndexName.Value;
                    }
                    if (vParmDescription.Value != null)
                    {
                        vDRCPNew["ParmDescription"] = vParmDescription.Value;
                    }

                    if (vItemEvaluatePrice.Value != null)
                    {
                        vDRCPNew["ChildItemEvaluatePrice"] = vItemEvaluatePrice.Value;
                    }
                    if (vItemEvaluateAmount.Value != null)
                    {
                        vDRCPNew["ChildItemEvaluateAmount"] = vItemEvaluateAmount.Value;
                    }
                    if (vSpecialType.Value != null)
                    {
                        vDRCPNew["SpecialType"] = vSpecialType.Value;
                    }

                    if (vGlassSpaceWidth.Value != null)
                    {
                        vDRCPNew["GlassSpaceWidth"] = vGlassSpaceWidth.Value;
                    }

                    if (vGlassInstallType.Value != null)
                    {
                        vDRCPNew["GlassInstallType"] = vGlassInstallType.Value;
                    }

                    if (vSingleNum.Value != null)
                    {
                        vDRCPNew["SingleNumName"] = vSingleNum.Value;
                    }

                    if (vAChildItemNCodeID.Value != null)
                    {
                        vDRCPNew["ChildAItemNCodeID"] = vAChildItemNCodeID.Value;
                    }

                    if (vBChildItemNCodeID.Value != null)
                    {
                        vDRCPNew["ChildBItemNCodeID"] = vBChildItemNCodeID.Value;
                    }

                    if (vAChildItemColor.Value != null)
                    {
                        vDRCPNew["ChildAItemColor"] = vAChildItemColor.Value;
                    }

                    if (vBChildItemColor.Value != null)
                    {
                        vDRCPNew["ChildBItemColor"] = vBChildItemColor.Value;
                    }

                    if (vChildItemDescription.Value != null)
                    {
                        vDRCPNew["Description"] = vChildItemDescription.Value;
                    }

                    if (vMaterialClassType.Value != null)
                    {
                        vDRCPNew["MaterialClassType"] = vMaterialClassType.Value;
                    }

                    if (vMeterialWeight.Value != null)
                    {
                        vDRCPNew["MaterialWeight"] = vMeterialWeight.Value;
                    }

                    // The width and height formula columns, the custom unit program columns, and
                    // the merge and series fields are copied unchanged whenever the detail table
                    // has them.
                    if (vDRCPDetail.Table.Columns.Contains("FormulaW"))
                    {
                        vDRCPNew["FormulaW"] = vDRCPDetail["FormulaW"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("FormulaWText"))
                    {
                        vDRCPNew["FormulaWText"] = vDRCPDetail["FormulaWText"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("FormulaWValueText"))
                    {
                        vDRCPNew["FormulaWValueText"] = vDRCPDetail["FormulaWValueText"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("FormulaWValue"))
                    {
                        vDRCPNew["FormulaWValue"] = vDRCPDetail["FormulaWValue"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("FormulaH"))
                    {
                        vDRCPNew["FormulaH"] = vDRCPDetail["FormulaH"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("FormulaHText"))
                    {
                        vDRCPNew["FormulaHText"] = vDRCPDetail["FormulaHText"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("FormulaHValueText"))
                    {
                        vDRCPNew["FormulaHValueText"] = vDRCPDetail["FormulaHValueText"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("FormulaHValue"))
                    {
                        vDRCPNew["FormulaHValue"] = vDRCPDetail["FormulaHValue"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("UnitProgramCustomID"))
                    {
                        vDRCPNew["UnitProgramCustomID"] = vDRCPDetail["UnitProgramCustomID"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("UnitProgramCustomName"))
                    {
                        vDRCPNew["UnitProgramCustomName"] = vDRCPDetail["UnitProgramCustomName"];
                    }

                    if (vDRCPDetail.Table.Columns.Contains("NotMerge"))
                    {
                        vDRCPNew["NotMerge"] = vDRCPDetail["NotMerge"];
                    }
                    if (vDRCPDetail.Table.Columns.Contains("SeriesMaterialName"))
                    {
                        vDRCPNew["SeriesMaterialName"] = vDRCPDetail["SeriesMaterialName"];
                    }
                    if (vDRCPDetail.Table.Columns.Contains("IsArcMaterial"))
                    {
                        vDRCPNew["IsArcMaterial"] = vDRCPDetail["IsArcMaterial"];
                    }

                    // Rows from this call and from every panel recursion all go into the same
                    // shared bomHeaderTable.
                    bomHeaderTable.Rows.Add(vDRCPNew);
                }
            }


            // For the SpecialHeaderID header, each work procedure's evaluated SNQTY_ entry is
            // stored in parmCodeInfos. A procedure that is already present keeps its first entry.
            if (pBOMDoorHeaderID.Value == SpecialHeaderID.Value)
            {
                foreach (DataRow vDR in doorParmTable.Rows)
                {
                    long vWorkProcedureNCodeID = Convert.ToInt64(vDR["WorkProcedureNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(vDR["WorkProcedureNCodeID"]));
                    if (vCalFormularValue.ContainsKey("SNQTY_" + vWorkProcedureNCodeID) && !parmCodeInfos.ContainsKey("SNQTY_" + vWorkProcedureNCodeID))
                    {
                        parmCodeInfos.Add("SNQTY_" + vWorkProcedureNCodeID, vCalFormularValue["SNQTY_" + vWorkProcedureNCodeID]);
                    }

                }
            }


            //生成面板资料  
            if (vPanelDetail != null && vPanelDetail.Rows.Count > 0)
            {

                // Panel rows recurse into this method. The BOMParmCode of rowsById entries 163 and
                // 164 gives the codes of the width and height formulas. The base type, code and
                // formula lists are copied from partIds, codeList and nameList.
                string vWFormularValue = "";
                string vHFormularValue = "";
                if (rowsById.ContainsKey(163))
                {
                    vWFormularValue = rowsById[163]["BOMParmCode"].ToString().TrimEnd();
                }

                if (rowsById.ContainsKey(164))
                {
                    vHFormularValue = rowsById[164]["BOMParmCode"].ToString().TrimEnd();
                }

                List<int> vDataTypes = new List<int>();
                List<string> vFormularNames = new List<string>();
                List<string> vFormulars = new List<string>();
                vDataTypes.AddRange(partIds);
                vFormularNames.AddRange(codeList);
                vFormulars.AddRange(nameList);

                foreach (DataRow vDR in vPanelDetail.Rows)
                {
                    t_BigID vItemNCodeID = new t_BigID(vDR["ChildItemNCodeID"]);

                    // The panel row's ItemAttrib1Formula replaces the height formula and its
                    // ItemAttrib2Formula replaces the width formula. vFormulars is reused across
                    // panel rows, so each row overwrites the same two slots, and a code that is
                    // not in the list leaves it unchanged.
                    if (vFormularNames.Contains(vHFormularValue))
                    {
                        //需要把模型计算出的高、宽公式替换掉原来计算出的高、宽公式
                        vFormulars[vFormularNames.IndexOf(vHFormularValue)] = vDR["ItemAttrib1Formula"].ToString();
                    }

                    if (vFormularNames.Contains(vWFormularValue))
                    {
                        //需要把模型计算出的高、宽公式替换掉原来计算出的高、宽公式
                        vFormulars[vFormularNames.IndexOf(vWFormularValue)] = vDR["ItemAttrib2Formula"].ToString();
                    }

                    // A panel whose item has a BOM door header is computed recursively with
                    // invoice mode 2. The recursion receives copies of the lists, so its appended
                    // results do not reach this call's lists. It also gets the panel row as
                    // pItemInfo, for quantity and class type, and a fresh t_Object in place of the
                    // bill settings. Panels without a header add nothing.
                    DataTable vDataTableUnitHeader = mMMBOMHeaderCal.GetBOMDoorHeaderByItemFew(pArgs, vItemNCodeID);

                    if (vDataTableUnitHeader.Rows.Count > 0)
                    {
                        t_BigID vPanelBOMDoorHeaderID = new t_BigID();

                        vPanelBOMDoorHeaderID.SetValueWithObject(vDataTableUnitHeader.Rows[0]["BOMDoorHeaderID"]);
                        if (vPanelBOMDoorHeaderID.Value != null)
                        {
                            CalculateDoorBomHeader(pArgs, pInvoiceSQLID, pInvoiceUserCode, vPanelBOMDoorHeaderID, new t_Status((byte)2), pIsMustMeterial, new List<int>(vDataTypes), new List<string>(vFormularNames), new List<string>(vFormulars), vDR, new t_Object());
                        }
                    }
                }


            }

        }

    }
}
