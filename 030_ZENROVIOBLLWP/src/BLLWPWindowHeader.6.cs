/*
 * Builds the formula parameters for one window or door header and then hands each formula row of
 * cju to GenerateSeriesMaterialItem, passing dtOut by ref. The more-bind rows in dtMoreBind, the
 * ckl entries and the flagged ckn script entries are collected first into prms and paramsDic.
 * Scalar values are then read from drParam and the leaf row in cjo. The method returns early
 * unless StructItem is one of five values. Otherwise it adds unit, colour and whole-window
 * parameters and one parameter per non-empty formula of each cju row. It then evaluates them with
 * ExecuteParametersFormula and reads the results back per row. Instance fields are shared: the
 * RowFilter of the views cju, cjv, cjs and cjr is rewritten, and the strings clb and clc grow
 * across calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 窗形参数业务处理类.
    /// </summary>
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {       
        /// <summary>
        /// 门窗计算表头参数(更多绑定：BindType=0, UseLocation=0/1)
        /// </summary>
        /// <param name="e"></param>
        /// <param name="iFactoryWID"></param>
        /// <param name="iFactoryWHID"></param>
        /// <param name="drParam"></param>
        /// <param name="dtMoreBind"></param>
        /// <param name="iStatus"></param>
        /// <param name="dtOut"></param>
        private void cme(DALExecuteArgs e, t_BigID iFactoryWID, t_BigID iFactoryWHID, DataRow drParam, DataTable dtMoreBind, t_Status iStatus, ref DataTable dtOut)
        {
            // prms and paramsDic travel by ref through every builder call in order and are finally
            // passed to GenerateSeriesMaterialItem, so each later step can see what the earlier
            // ones added under the same parameter code.
            TSDbParameterCollection prms;
            Dictionary<string, IDALWP.ParamCodeInfo> paramsDic;
            string sResult;

            int iCellConvertType;
            bool bIsContainScreen;
            bool bIsContainLayer;
            bool bIsContainAgainstLine;
            int iScreenWaistType;

            string sUnitName;
            string sWidth;
            string sHeight;
            string sWPGFQ;
            string sWPSFQ;
            int iIsContainLayer;
            int iIsContainScreen;
            int iIsContainAgainstLine;
            int iIsCellConvert;
            decimal dLockToLeafBottom;
            long lUnitProgramID;
            decimal dSmallFanWidth;
            decimal dBigFanWidth;
            int iSlidingPutModeIndex;
            string sUnitSlidingMode;
            decimal dScreenFanHeight;
            long lDoorFanMaterialSetID;
            string sDoorFanMaterialSetName;
            string sFanOpen;
            string sCustomerCode;
            int iDoorUnitID;
            string sLeafName;
            int iStructItem;
            int iLeftStruct;
            int iRightStruct;
            int iTopStruct;
            int iBottomStruct;
            DataTable dtDTFan;
            DataView dvDTFan;
            DataRow drLeaf;
            string sSlidingTrack;
            string sLocation;
            int iWaistNum;
            string sColorDirection;
            DataTable dtMaterialSet;

            // This is the first filter on the shared cju view; it is narrowed later by
            // UseLocation, and because it is set on a field it stays in place after the method
            // returns.
            cju.RowFilter = "BindType=0";
            prms = new TSDbParameterCollection();
            paramsDic = new Dictionary<string, IDALWP.ParamCodeInfo>();
            sResult = "";

            #region 更多绑定参数
            // A dtMoreBind row becomes a parameter only when its code is not yet in paramsDic and
            // not a ckl key, so the first row with a given BOMParmCode wins and later duplicates
            // are ignored.
            foreach (DataRow drMoreBind in dtMoreBind.Rows)
            {
                // The code is keyed after passing through cpw, so the dictionary key is cpw's
                // result rather than the raw column text.
                string sParmCode = (string)cpw(drMoreBind["BOMParmCode"].ToString().Trim());
                int iDoorParmDBType = ObjToInt(drMoreBind["DoorParmDBType"]);
                string sValue = drMoreBind["BOMParmValue"].ToString().Trim();

                if (paramsDic.ContainsKey(sParmCode))
                    continue;
                // ckl codes are skipped here because the next loop builds them from the ckl
                // entries themselves.
                if (ckl.ContainsKey(sParmCode))
                    continue;

                // More-bind parameters pass the trimmed value twice and false as the last
                // argument, unlike the whole-window and formula parameters later, which pass an
                // empty string, the value and true.
                IDALWP.ParamCodeInfo cpiParam = new IDALWP.ParamCodeInfo(sParmCode, (IDALWP.enDoorParmDBType)iDoorParmDBType, sParmCode, sValue, sValue, false);
                BuildParameters(e, cpiParam, paramsDic, ref prms, ref sResult);

                // BuildParameters is given paramsDic, so the code is checked again before Add,
                // which would throw ArgumentException on a key already present.
                if (paramsDic.ContainsKey(sParmCode))
                    continue;
                paramsDic.Add(sParmCode, cpiParam);
            }

            // A ckl key already present in paramsDic only has its entry replaced by the ckl
            // ParamCodeInfo, without another BuildParameters call; a missing key is built and then
            // added.
            foreach (KeyValuePair<string, IDALWP.ParamCodeInfo> o in ckl)
            {
                string sKey = o.Key;
                if (paramsDic.ContainsKey(sKey))
                {
                    paramsDic[sKey] = o.Value;
                    continue;
                }

                BuildParameters(e, o.Value, paramsDic, ref prms, ref sResult);
                if (!paramsDic.ContainsKey(sKey))
                    paramsDic.Add(sKey, o.Value);
            }
            #endregion

            #region 脚本参数
            // Each script value falls back to 0 or false when drParam's table lacks the column, so
            // a parameter row without these columns yields "0" for the matching script parameters
            // instead of throwing.
            iCellConvertType = 0;
            if (drParam.Table.Columns.Contains("CellConvertType"))
                iCellConvertType = ObjToInt(drParam["CellConvertType"]);

            bIsContainScreen = false;
            if (drParam.Table.Columns.Contains("IsContainScreen"))
                bIsContainScreen = ObjToBool(drParam["IsContainScreen"]);

            bIsContainLayer = false;
            if (drParam.Table.Columns.Contains("IsContainLayer"))
                bIsContainLayer = ObjToBool(drParam["IsContainLayer"]);

            bIsContainAgainstLine = false;
            if (drParam.Table.Columns.Contains("IsContainAgainstLine"))
                bIsContainAgainstLine = ObjToBool(drParam["IsContainAgainstLine"]);

            iScreenWaistType = 0;
            if (drParam.Table.Columns.Contains("ScreenWaistType"))
                iScreenWaistType = ObjToInt(drParam["ScreenWaistType"]);

            // Only seven ckn keys are used and every other key reaches default and continue, so it
            // is neither built nor added. P_IFC and P_IAC share the CellConvertType number, P_IPC
            // and T_PIC share the screen flag, P_ICS takes the layer flag, and P_ICA takes the
            // against-line flag.
            foreach (KeyValuePair<string, IDALWP.ParamCodeInfo> o in ckn)
            {
                IDALWP.ParamCodeInfo cpiParam;

                switch (o.Key)
                {
                    case "P_IFC":
                    case "P_IAC":
                        // The entry is passed through cqc and the result, cast back to
                        // ParamCodeInfo, is the object whose ParmValue is set and stored.
                        cpiParam = (IDALWP.ParamCodeInfo)cqc(o.Value);
                        cpiParam.ParmValue = iCellConvertType.ToString();
                        break;
                    case "P_ICS":
                        cpiParam = (IDALWP.ParamCodeInfo)cqc(o.Value);
                        cpiParam.ParmValue = bIsContainLayer ? "1" : "0";
                        break;
                    case "P_ICA":
                        cpiParam = (IDALWP.ParamCodeInfo)cqc(o.Value);
                        cpiParam.ParmValue = bIsContainAgainstLine ? "1" : "0";
                        break;
                    case "P_IPC":
                    case "T_PIC":
                        cpiParam = (IDALWP.ParamCodeInfo)cqc(o.Value);
                        cpiParam.ParmValue = bIsContainScreen ? "1" : "0";
                        break;
                    case "T_SCW":
                        cpiParam = (IDALWP.ParamCodeInfo)cqc(o.Value);
                        cpiParam.ParmValue = iScreenWaistType.ToString();
                        break;
                    default:
                        continue;
                }

                BuildParameters(e, cpiParam, paramsDic, ref prms, ref sResult);
                // The dictionary key is the entry's ParmCode, not the ckn key, so a ckn entry
                // whose key and ParmCode differ is stored under ParmCode.
                if (!paramsDic.ContainsKey(o.Value.ParmCode))
                    paramsDic.Add(o.Value.ParmCode, cpiParam);
            }
            #endregion

            #region 取具体数据
            // These defaults are what reach the whole-window parameters when a later lookup finds
            // nothing; for example, a DoorUnitID with no cjs row leaves sUnitName and the
            // WPGFQ/WPSFQ values as "".
            sUnitName = "";
            sWidth = "";
            sHeight = "";
            sWPGFQ = "";
            sWPSFQ = "";
            iIsContainLayer = 0;
            iIsContainScreen = 0;
            iIsContainAgainstLine = 0;
            iIsCellConvert = 0;
            dLockToLeafBottom = 0;
            lUnitProgramID = 0;
            dSmallFanWidth = 0;
            dBigFanWidth = 0;
            iSlidingPutModeIndex = 0;
            sUnitSlidingMode = "";
            lDoorFanMaterialSetID = 0;
            sDoorFanMaterialSetName = "";
            sFanOpen = "";

            // FrameComBoName is later used as the DoorName in the cjr filter, and LeafName is used
            // as both the cjo key and the DistrictName in that same filter.
            sCustomerCode = "";
            if (drParam.Table.Columns.Contains("FrameComBoName"))
                sCustomerCode = drParam["FrameComBoName"].ToString();

            iDoorUnitID = 0;
            if (drParam.Table.Columns.Contains("DoorUnitID"))
                iDoorUnitID = ObjToInt(drParam["DoorUnitID"]);

            sLeafName = "";
            if (drParam.Table.Columns.Contains("LeafName"))
                sLeafName = drParam["LeafName"].ToString().Trim();

            iStructItem = 0;
            if (drParam.Table.Columns.Contains("StructItem"))
                iStructItem = ObjToInt(drParam["StructItem"]);

            iLeftStruct = 0;
            if (drParam.Table.Columns.Contains("LeftStruct"))
                iLeftStruct = ObjToInt(drParam["LeftStruct"]);

            iRightStruct = 0;
            if (drParam.Table.Columns.Contains("RightStruct"))
                iRightStruct = ObjToInt(drParam["RightStruct"]);

            iTopStruct = 0;
            if (drParam.Table.Columns.Contains("TopStruct"))
                iTopStruct = ObjToInt(drParam["TopStruct"]);

            iBottomStruct = 0;
            if (drParam.Table.Columns.Contains("BottomStruct"))
                iBottomStruct = ObjToInt(drParam["BottomStruct"]);

            // The fan widths stay 0 when the columns are absent and feed WPXSK and WPDSK.
            if (drParam.Table.Columns.Contains("SmallFanWidth"))
                dSmallFanWidth = ObjToDecimal(drParam["SmallFanWidth"]);

            if (drParam.Table.Columns.Contains("BigFanWidth"))
                dBigFanWidth = ObjToDecimal(drParam["BigFanWidth"]);
            #endregion

            #region 扇信息
            // Leaf data is looked up by LeafName in cjo. When the name is not a key,
            // SlidingPutModeIndex and the material set id stay 0 and dtDTFan stays null, so
            // sFanOpen remains "".
            dtDTFan = null;
            if (cjo.ContainsKey(sLeafName))
            {
                drLeaf = cjo[sLeafName];

                // A DBNull SlidingPutModeIndex counts as 0, which makes the sliding-mode text end
                // in "_0".
                if (drLeaf["SlidingPutModeIndex"] == DBNull.Value)
                    iSlidingPutModeIndex = 0;
                else
                    iSlidingPutModeIndex = Convert.ToInt32(drLeaf["SlidingPutModeIndex"]);

                if (drLeaf.Table.Columns.Contains("DoorFanMaterialSetID"))
                {
                    if (drLeaf["DoorFanMaterialSetID"] == DBNull.Value)
                        lDoorFanMaterialSetID = 0;
                    else
                        lDoorFanMaterialSetID = Convert.ToInt64(drLeaf["DoorFanMaterialSetID"]);
                }

                if (drLeaf.Table.Columns.Contains("DTFan"))
                    dtDTFan = (DataTable)drLeaf["DTFan"];
            }

            // The view from cqf is filtered to fan names containing an S, and the FanOpen of its
            // first row is used, so with several matches the view's row order decides which one is
            // used.
            if (dtDTFan != null)
            {
                dvDTFan = (DataView)cqf(dtDTFan);
                dvDTFan.RowFilter = "FanName like '%S%'";
                if (dvDTFan.Count > 0)
                    sFanOpen = dvDTFan[0]["FanOpen"].ToString();
            }
            #endregion

            // Only StructItem 1, 4, 6, 42 and 45 go on. For any other value, the parameters built
            // so far stay in the local collections, GenerateSeriesMaterialItem is never called,
            // and clb and clc are left unchanged.
            if (iStructItem != 1 && iStructItem != 4 && iStructItem != 6 && iStructItem != 45 && iStructItem != 42)
                return;

            #region 单元及母料色
            // cjs is filtered numerically on DoorUnitID; for example, DoorUnitID 12 gives
            // "ConstValue=12". With a unit text of "A1" and sliding index 2, sUnitSlidingMode
            // becomes "A1_2".
            cjs.RowFilter = "ConstValue=" + iDoorUnitID;
            if (cjs.Count > 0)
            {
                sUnitName = cjs[0]["ConstText"].ToString().Trim();
                lUnitProgramID = ObjToLong(cjs[0]["UnitProgramID"]);
                sUnitSlidingMode = sUnitName + "_" + iSlidingPutModeIndex.ToString();

                // Single quotes in the door and leaf names are doubled so they do not end the
                // quoted literal in the RowFilter expression. WPGFQ and WPSFQ are looked up only
                // when a cjs row matched.
                cjr.RowFilter = string.Format("DoorName='{0}' and DistrictName = '{1}' and ParmName = 'WPGFQ'", sCustomerCode.Replace("'", "''"), sLeafName.Replace("'", "''"));
                if (cjr != null && cjr.Count > 0)
                    sWPGFQ = cjr[0]["ParmValue"].ToString().Trim();

                cjr.RowFilter = string.Format("DoorName='{0}' and DistrictName = '{1}' and ParmName = 'WPSFQ'", sCustomerCode.Replace("'", "''"), sLeafName.Replace("'", "''"));
                if (cjr != null && cjr.Count > 0)
                    sWPSFQ = cjr[0]["ParmValue"].ToString().Trim();
            }
            #endregion

            // From here these columns are read without a Contains check, so drParam must carry
            // them once StructItem passes; Convert.ToDecimal throws InvalidCastException on
            // DBNull.
            sWidth = drParam["SizeW"].ToString().Trim();
            sHeight = drParam["SizeH"].ToString().Trim();
            dLockToLeafBottom = Convert.ToDecimal(drParam["LockToLeafBottom"]);
            dScreenFanHeight = Convert.ToDecimal(drParam["ScreenFanHeight"]);
            // A flag becomes 1 only when the value's text is exactly "True", as a boolean true
            // prints. iIsCellConvert is 1 for any CellConvertType above zero; for example, 2 gives
            // 1.
            iIsContainLayer = drParam["IsContainLayer"].ToString() == "True" ? 1 : 0;
            iIsContainScreen = drParam["IsContainScreen"].ToString() == "True" ? 1 : 0;
            iIsContainAgainstLine = drParam["IsContainAgainstLine"].ToString() == "True" ? 1 : 0;
            iIsCellConvert = ObjToInt(drParam["CellConvertType"]) > 0 ? 1 : 0;

            sSlidingTrack = "";
            if (drParam.Table.Columns.Contains("SlidingTrack"))
            {
                if (drParam["SlidingTrack"] == DBNull.Value)
                    sSlidingTrack = "";
                else
                    sSlidingTrack = drParam["SlidingTrack"].ToString();
            }

            // StructItem 1 or 42 selects the UseLocation=1 rows of cju and the other three types
            // select UseLocation=0.
            if (iStructItem == 1 || iStructItem == 42)
                cju.RowFilter = "BindType=0 and UseLocation=1";
            else
                cju.RowFilter = "BindType=0 and UseLocation=0";

            sLocation = "";
            if (drParam.Table.Columns.Contains("Location"))
            {
                if (drParam["Location"] == DBNull.Value)
                    sLocation = "";
                else
                    sLocation = drParam["Location"].ToString();
            }

            iWaistNum = 0;
            if (drParam.Table.Columns.Contains("WaistNum"))
            {
                if (drParam["WaistNum"] == DBNull.Value)
                    iWaistNum = 0;
                else
                    iWaistNum = ObjToInt(drParam["WaistNum"]);
            }

            // A non-null iStatus overrides the StructItem choice: 1 selects UseLocation=1 and any
            // other value selects UseLocation=0. For example, StructItem 4 with iStatus 1 uses
            // UseLocation=1.
            if (iStatus.Value.HasValue)
            {
                if (iStatus.Value.Value == 1)
                    cju.RowFilter = "BindType=0 and UseLocation=1";
                else
                    cju.RowFilter = "BindType=0 and UseLocation=0";
            }

            // cob receives the four struct ids and the same prms and paramsDic by ref. It runs
            // after the script parameters and before the whole-window loop, which skips any code
            // already in the dictionary.
            cob(e, new t_ID(new int?(iLeftStruct)), new t_ID(new int?(iRightStruct)), new t_ID(new int?(iTopStruct)), new t_ID(new int?(iBottomStruct)), ref prms, ref paramsDic);

            // The direction text is a quoted literal with the inner colour first; ckw equal to 1
            // puts the outer colour first. For example, clf "X" and clg "Y" give '内X外Y', or '外Y内X'
            // when ckw is 1.
            sColorDirection = "'内" + clf + "外" + clg + "'";
            if (ckw == 1L)
                sColorDirection = "'外" + clg + "内" + clf + "'";

            cjv.RowFilter = "BindType=0";
            // The material set id comes from the leaf row and is 0 when no leaf matched. A null or
            // empty table from GetMaterialSet leaves the set name "".
            dtMaterialSet = (DataTable)cis.GetMaterialSet(e, new t_BigID(new long?(lDoorFanMaterialSetID)));
            if (dtMaterialSet != null && dtMaterialSet.Rows.Count > 0)
                sDoorFanMaterialSetName = dtMaterialSet.Rows[0]["DoorFanMaterialSetName"].ToString();

            #region 整窗参数
            // Each BindType=0 row of cjv becomes one parameter whose formula is the value chosen
            // by its code. Text values for WPY, WPTJ, WPSO, WPUN and WPBF are wrapped in single
            // quotes, while numbers and flags stay bare, and an unlisted code gets an empty
            // formula.
            foreach (DataRowView drvBind in cjv)
            {
                string sBindParmCode = drvBind["BindParmCode"].ToString().Trim();
                int iDoorParmDBType = ObjToInt(drvBind["DoorParmDBType"]);
                string sValue = "";

                switch (sBindParmCode)
                {
                    case "WPCH":
                        sValue = sHeight;
                        break;
                    case "WPCW":
                        sValue = sWidth;
                        break;
                    case "WPGFQ":
                        sValue = sWPGFQ;
                        break;
                    case "WPSFQ":
                        sValue = sWPSFQ;
                        break;
                    case "WPY":
                        // WPY uses the inner/outer direction text when clk is true; otherwise it
                        // uses cle alone in quotes.
                        sValue = clk ? sColorDirection : "'" + cle + "'";
                        break;
                    case "WPICL":
                        sValue = iIsContainLayer.ToString();
                        break;
                    case "WPICS":
                        sValue = iIsContainScreen.ToString();
                        break;
                    case "WPICA":
                        sValue = iIsContainAgainstLine.ToString();
                        break;
                    case "WPICC":
                        sValue = iIsCellConvert.ToString();
                        break;
                    case "WPTJ":
                        sValue = "'" + sDoorFanMaterialSetName + "'";
                        break;
                    case "WPSO":
                        sValue = "'" + sFanOpen + "'";
                        break;
                    case "WPSB":
                        sValue = dLockToLeafBottom.ToString();
                        break;
                    case "WPUN":
                        sValue = "'" + sUnitName + "'";
                        break;
                    case "WPBF":
                        sValue = "'" + sUnitSlidingMode + "'";
                        break;
                    case "WPXSK":
                        sValue = dSmallFanWidth.ToString();
                        break;
                    case "WPDSK":
                        sValue = dBigFanWidth.ToString();
                        break;
                    case "WPSL":
                        sValue = dScreenFanHeight.ToString();
                        break;
                }

                // A code already in paramsDic keeps its earlier entry, so a more-bind, script or
                // cob parameter with the same code wins over the whole-window value.
                if (paramsDic.ContainsKey(sBindParmCode))
                    continue;

                IDALWP.ParamCodeInfo cpiParam = new IDALWP.ParamCodeInfo(sBindParmCode, (IDALWP.enDoorParmDBType)iDoorParmDBType, sBindParmCode, "", sValue, true);
                BuildParameters(e, cpiParam, paramsDic, ref prms, ref sResult);
                paramsDic.Add(sBindParmCode, cpiParam);
            }

            // This runs only after all whole-window parameters are in paramsDic, first with status
            // 3 and then with status 5, on the same prms and sResult.
            pdpGetvarCommbindparmCalcFormulaSBPlanAttribute(e, iFactoryWHID, paramsDic, ref prms, ref sResult, new t_Status(new byte?(3)));
            pdpGetvarCommbindparmCalcFormulaSBPlanAttribute(e, iFactoryWHID, paramsDic, ref prms, ref sResult, new t_Status(new byte?(5)));
            #endregion

            #region 单元公式参数
            // For each cju row, every non-empty formula becomes a parameter named by a prefix plus
            // FactorySeriesBindDetailID; for example, detail id 1005 with an attribute-1 formula
            // gives IC1_1005. IC1–IC3, CQ and SQ are Decimal, IC4–IC6 and DF are String, and EC is
            // Boolean.
            foreach (DataRowView drvFormula in cju)
            {
                string sError = "";
                string sParmCode;
                IDALWP.ParamCodeInfo cpiParam;

                t_nDesc iFactoryWNCodeName = new t_nDesc(drvFormula["BOMDoorStructNCodeName"]);
                t_nDesc iItemNCodeName = new t_nDesc(drvFormula["ItemNCodeName"]);
                t_BigID iFactoryWDetailID = new t_BigID(drvFormula["FactorySeriesBindDetailID"]);
                t_Formula eItemAttrib1Formula = new t_Formula(drvFormula["ItemAttrib1Formula"]);
                t_Formula eItemAttrib2Formula = new t_Formula(drvFormula["ItemAttrib2Formula"]);
                t_Formula eItemAttrib3Formula = new t_Formula(drvFormula["ItemAttrib3Formula"]);
                t_Formula eItemAttrib4Formula = new t_Formula(drvFormula["ItemAttrib4Formula"]);
                t_Formula eItemAttrib5Formula = new t_Formula(drvFormula["ItemAttrib5Formula"]);
                t_Formula eItemAttrib6Formula = new t_Formula(drvFormula["ItemAttrib6Formula"]);
                t_Formula eChildItemQtyFormula = new t_Formula(drvFormula["ChildItemQtyFormula"]);
                t_Formula eChildItemSndQtyFormula = new t_Formula(drvFormula["ChildItemSndQtyFormula"]);
                t_Formula eEffectFormula = new t_Formula(drvFormula["EffectFormula"]);
                t_Formula eDoorIncisionFormula = new t_Formula(drvFormula["DoorIncisionFormula"]);
                int iSortID = ObjToInt(drvFormula["DetailIndex"]);
                int iBOMDoorFormulaType = ObjToInt(drvFormula["BOMDoorFormulaType"]);

                // A formula type of 0 is written back into the underlying row as 4, so the detail
                // loop below, which reads the column again, sees 4 too.
                if (iBOMDoorFormulaType == 0)
                {
                    drvFormula["BOMDoorFormulaType"] = 4;
                    iBOMDoorFormulaType = 4;
                }

                // The working type is the stored value minus one; for example, a stored 4
                // (including a rewritten 0) gives 3.
                t_Status eFormulaType = new t_Status(iBOMDoorFormulaType - 1);

                // For working types 2 and 3, the secondary-quantity formula is replaced by the
                // main-quantity formula, so SQ_ and CQ_ are built from the same text.
                if (eFormulaType.Value == 2)
                {
                    eChildItemSndQtyFormula.Value = eChildItemQtyFormula.Value;
                }
                else if (eFormulaType.Value == 3)
                {
                    eChildItemSndQtyFormula.Value = eChildItemQtyFormula.Value;
                }

                // sItemDesc names the row by sort order, item and structure. Each formula call
                // appends the field label from ckg or a fixed name, so a failing formula can be
                // traced to its row and field.
                string sItemDesc = string.Concat(new string[] { "【显示顺序：", iSortID.ToString(), " 物料：", iItemNCodeName.Value, " 结构描述：", iFactoryWNCodeName.Value, "】->" });

                if (!string.IsNullOrEmpty(eItemAttrib1Formula.Value))
                {
                    sParmCode = "IC1_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.Decimal, sParmCode, "", eItemAttrib1Formula.Value, true);
                    // BuildParameters_TryCatch writes into the row's own sError instead of
                    // sResult, and that text is appended to sResult once the row's formulas are
                    // done.
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【" + ckg["ItemAttrib1"] + "】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (!string.IsNullOrEmpty(eItemAttrib2Formula.Value))
                {
                    sParmCode = "IC2_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.Decimal, sParmCode, "", eItemAttrib2Formula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【" + ckg["ItemAttrib2"] + "】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (!string.IsNullOrEmpty(eItemAttrib3Formula.Value))
                {
                    sParmCode = "IC3_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.Decimal, sParmCode, "", eItemAttrib3Formula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【" + ckg["ItemAttrib3"] + "】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (!string.IsNullOrEmpty(eItemAttrib4Formula.Value))
                {
                    sParmCode = "IC4_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.String, sParmCode, "", eItemAttrib4Formula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【" + ckg["ItemAttrib4"] + "】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (!string.IsNullOrEmpty(eItemAttrib5Formula.Value))
                {
                    sParmCode = "IC5_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.String, sParmCode, "", eItemAttrib5Formula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【" + ckg["ItemAttrib5"] + "】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (!string.IsNullOrEmpty(eItemAttrib6Formula.Value))
                {
                    sParmCode = "IC6_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.String, sParmCode, "", eItemAttrib6Formula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【" + ckg["ItemAttrib6"] + "】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (eChildItemQtyFormula.Value != "")
                {
                    sParmCode = "CQ_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.Decimal, sParmCode, "", eChildItemQtyFormula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【主数量】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (eChildItemSndQtyFormula.Value != "")
                {
                    sParmCode = "SQ_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.Decimal, sParmCode, "", eChildItemSndQtyFormula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【辅助数量】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (!string.IsNullOrEmpty(eDoorIncisionFormula.Value))
                {
                    sParmCode = "DF_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.String, sParmCode, "", eDoorIncisionFormula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【切角角度】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                if (eEffectFormula.Value != "")
                {
                    sParmCode = "EC_" + iFactoryWDetailID.Value.ToString();
                    cpiParam = new IDALWP.ParamCodeInfo(sParmCode, IDALWP.enDoorParmDBType.Boolean, sParmCode, "", eEffectFormula.Value, true);
                    BuildParameters_TryCatch(e, cpiParam, paramsDic, sItemDesc + "【生效】", ref prms, ref sError);
                    if (!paramsDic.ContainsKey(sParmCode))
                        paramsDic.Add(sParmCode, cpiParam);
                }

                // sError is declared fresh inside the loop, so each row adds only its own text to
                // sResult.
                sResult = sResult + sError;
            }

            // The formula parameters are evaluated only when sResult is non-empty. The detail loop
            // below reads ParmValue from paramsDic after this call.
            if (sResult != "")
            {
                ExecuteParametersFormula(e, prms, sResult, "更多绑定(单元公式绑定)", ref paramsDic);
            }
            #endregion

            #region 母料色累计
            // clb and clc are fields that grow across calls, joined with "+"; for example, an
            // empty clb and a value of 2 give "2", and a later call with 3 gives "2+3". A value is
            // added only when the cjr lookup found a non-empty text.
            if (paramsDic.ContainsKey("WPGFQ") && sWPGFQ != "")
            {
                if (clb != "")
                    clb = clb + "+";
                clb = clb + paramsDic["WPGFQ"].ParmValue;
            }

            if (paramsDic.ContainsKey("WPSFQ") && sWPSFQ != "")
            {
                if (clc != "")
                    clc = clc + "+";
                clc = clc + paramsDic["WPSFQ"].ParmValue;
            }
            #endregion

            #region 生成明细
            // This second pass walks the same cju rows under the same filter, so it sees the
            // BOMDoorFormulaType values rewritten in the formula loop.
            foreach (DataRowView drvFormula in cju)
            {
                t_BigID iFactoryWDetailID = new t_BigID(drvFormula["FactorySeriesBindDetailID"]);
                t_BigID lItemSourceNCodeID = new t_BigID(new long?(ObjToLong(drvFormula["BOMDoorStructNCodeID"])));
                t_BigID iChildItemNCodeID = new t_BigID(new long?(ObjToLong(drvFormula["ChildItemNCodeID"])));
                t_Formula eItemAttrib5 = default(t_Formula);
                t_Status eFormulaType = new t_Status(ObjToInt(drvFormula["BOMDoorFormulaType"]) - 1);
                t_nDesc iDescription = new t_nDesc(drvFormula["Description"]);
                t_ID iSortID = new t_ID(drvFormula["DetailIndex"]);
                // An InStallDirection of 横 gives 0, and any other text, including empty, gives 1.
                t_Status eInstallDirection = new t_Status(drvFormula["InStallDirection"].ToString() == "横" ? 0 : 1);
                t_Status eMaterialColorType = new t_Status(drvFormula["MaterialColorType"]);
                t_nDesc iInnerMaterial = new t_nDesc(drvFormula["InnerMaterial"]);
                t_nDesc iOuterMaterial = new t_nDesc(drvFormula["OuterMaterial"]);

                // UseQtyFormulaType defaults to 0 when its column is missing, and ItemIsLockRate
                // defaults to 0 when its column is missing or DBNull.
                t_Status eUseQtyFormulaType = new t_Status(new byte?(0));
                if (drvFormula.Row.Table.Columns.Contains("UseQtyFormulaType"))
                    eUseQtyFormulaType = new t_Status(ObjToInt(drvFormula["UseQtyFormulaType"]));

                t_Float iItemSndUOMRate = new t_Float(drvFormula["ItemSndUOMRate"]);

                t_Bool iItemIsLockRate = new t_Bool(new byte?(0));
                if (drvFormula.Row.Table.Columns.Contains("ItemIsLockRate") && drvFormula["ItemIsLockRate"] != DBNull.Value)
                    iItemIsLockRate = new t_Bool(new byte?(Convert.ToByte(drvFormula["ItemIsLockRate"])));

                string sAttrib1 = "";
                string sAttrib2 = "";
                string sSndQty = "";
                string sDoorIncision = "";
                string sEffect = "";
                string sAttrib4 = "";
                string sAttrib5 = "";

                string sIC1 = "IC1_" + iFactoryWDetailID.Value.ToString();
                string sIC2 = "IC2_" + iFactoryWDetailID.Value.ToString();
                string sIC4 = "IC4_" + iFactoryWDetailID.Value.ToString();
                string sIC5 = "IC5_" + iFactoryWDetailID.Value.ToString();
                string sSQ = "SQ_" + iFactoryWDetailID.Value.ToString();
                string sDF = "DF_" + iFactoryWDetailID.Value.ToString();
                string sEC = "EC_" + iFactoryWDetailID.Value.ToString();

                // Working type 1 takes IC1 as attribute 1, IC2 as attribute 2 and IC5 as attribute
                // 5. Other types swap IC1 and IC2 and leave attribute 5 empty. Because sAttrib2 is
                // passed before sAttrib1, type 1 sends IC2 first, and the other types send IC1
                // first.
                if (eFormulaType.Value == 1)
                {
                    if (paramsDic.ContainsKey(sIC1))
                        sAttrib1 = paramsDic[sIC1].ParmValue;
                    if (paramsDic.ContainsKey(sIC2))
                        sAttrib2 = paramsDic[sIC2].ParmValue;
                    if (paramsDic.ContainsKey(sIC5))
                        sAttrib5 = paramsDic[sIC5].ParmValue;
                }
                else
                {
                    if (paramsDic.ContainsKey(sIC1))
                        sAttrib2 = paramsDic[sIC1].ParmValue;
                    if (paramsDic.ContainsKey(sIC2))
                        sAttrib1 = paramsDic[sIC2].ParmValue;
                }

                if (paramsDic.ContainsKey(sIC4))
                    sAttrib4 = paramsDic[sIC4].ParmValue;
                if (paramsDic.ContainsKey(sSQ))
                    sSndQty = paramsDic[sSQ].ParmValue;
                if (paramsDic.ContainsKey(sDF))
                    sDoorIncision = paramsDic[sDF].ParmValue;
                if (paramsDic.ContainsKey(sEC))
                    sEffect = paramsDic[sEC].ParmValue;

                // An effect text that parses as an integer, such as "1", is passed on unchanged.
                // Anything else, including "" when no EC_ parameter exists, is evaluated again as
                // a Boolean formula through cis.CalculateFormula.
                int iEffect;
                if (!int.TryParse(sEffect, out iEffect))
                {
                    IDALWP.ParamCodeInfo cpiEffect = new IDALWP.ParamCodeInfo("Effect", IDALWP.enDoorParmDBType.Boolean, "Effect", "", sEffect, true);
                    cis.CalculateFormula(e, ref cpiEffect);
                    sEffect = cpiEffect.ParmValue;
                }

                #region 颜色
                // The colour overrides the IC4 result only when clk is true: type 1 uses clf, type
                // 2 uses clg, and type 3 combines the A and B materials. For example, inner A,
                // outer B, clf X and clg Y give 'AXBY', or 'BYAX' when ckw is 1; any other type
                // keeps IC4.
                if (clk)
                {
                    if (eMaterialColorType.Value == 1)
                    {
                        sAttrib4 = "'" + clf + "'";
                    }
                    else if (eMaterialColorType.Value == 2)
                    {
                        sAttrib4 = "'" + clg + "'";
                    }
                    else if (eMaterialColorType.Value == 3)
                    {
                        string sColorA;
                        string sColorB;

                        if (iInnerMaterial.Value == "A")
                            sColorA = "A" + clf;
                        else if (iOuterMaterial.Value == "A")
                            sColorA = "A" + clg;
                        else
                            sColorA = "";

                        if (iInnerMaterial.Value == "B")
                            sColorB = "B" + clf;
                        else if (iOuterMaterial.Value == "B")
                            sColorB = "B" + clg;
                        else
                            sColorB = "";

                        sAttrib4 = "'" + sColorA + sColorB + "'";
                        if (ckw == 1L)
                            sAttrib4 = "'" + sColorB + sColorA + "'";
                    }
                }
                #endregion

                // Attribute 5 is empty except for working type 1, where it holds the IC5 result.
                eItemAttrib5.Value = sAttrib5;

                DataRow drDetail;
                // Each formula row is passed with the leaf name, unit program and unit ids, the
                // struct ids, the computed attribute, quantity, incision and effect texts, and the
                // shared prms and paramsDic. dtOut is passed by ref, and the track, location and
                // waist values read from drParam earlier are passed as well.
                GenerateSeriesMaterialItem(e, iFactoryWDetailID, drvFormula.Row, new t_Desc(sLeafName), new t_ID((int?)eFormulaType.Value), new t_BigID(new long?(lUnitProgramID)), new t_ID(new int?(iDoorUnitID)), iFactoryWID, new t_ID(new int?(0)), ref iChildItemNCodeID, lItemSourceNCodeID, new t_Formula(sAttrib2), new t_Formula(sAttrib1), default(t_Formula), new t_Formula(sAttrib4), eItemAttrib5, default(t_Formula), new t_Formula(sSndQty), eInstallDirection, new t_ID(new int?(iLeftStruct)), new t_ID(new int?(iRightStruct)), new t_ID(new int?(iTopStruct)), new t_ID(new int?(iBottomStruct)), new t_Formula(sDoorIncision), new t_Formula(sEffect), iSortID, default(t_BigID), default(t_ID), iDescription, new t_Status(new byte?(0)), default(t_Status), default(t_Qty), default(t_nDesc), prms, new t_Status(new byte?(2)), default(t_nText), default(t_nDesc), paramsDic, dtMoreBind, drvFormula.Row, out drDetail, ref dtOut, eUseQtyFormulaType, iItemSndUOMRate, iItemIsLockRate, new t_nDesc(sSlidingTrack), new t_nDesc(sLocation), iWaistNum);
            }
            #endregion
        }
        
    }
}
