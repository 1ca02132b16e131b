/*
 * Works out the surcharge lines and the base price and discount values for a pricing project by
 * evaluating a set of interdependent named formulas. CalculateAddPrice puts every input into one
 * code-keyed dictionary: the project's three base formulas, quoted product and customer values,
 * door parameters with their entered values, product formulas built by BuildBomFormulaSql, and
 * four formulas for each surcharge item. ExtractFormulaParamCodes gives each entry its dependency
 * list, and SortFormulaDependencies orders the codes so each comes after the codes it depends on.
 * mMMBOMHeaderCal then fills and evaluates the values, and the results are written back into the
 * formula and surcharge tables it returns. LoadFactorySeriesFormula is a separate helper that
 * fetches a factory and series formula table through another business object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLMM;
using System.Data;
using System.Data.Common;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLSL;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {
        #region 计算附加价
        /// <summary>
        /// Gets the business object for id 1101404 from GetBllObject, casts it to
        /// IBLLSLBOMDoorStructHeader and passes ProductID first, then FactoryID and SeriesID, which
        /// is not the order of this method's own parameters.
        /// </summary>
        private DataTable LoadFactorySeriesFormula(DALExecuteArgs args, t_BigID FactoryID, t_BigID SeriesID, t_BigID ProductID)
        {
            // Starts empty; GetFactorySeriesFormulaGen fills it through the ref argument, and only
            // its inner DataTable is returned.
            t_Table FormulaTable = new t_Table();
            ((IBLLSLBOMDoorStructHeader)GetBllObject(1101404)).GetFactorySeriesFormulaGen(args, ProductID, FactoryID, SeriesID, ref FormulaTable);
            return FormulaTable.Value;
        }

        /// <summary>
        /// 计算附加价
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductName">产品系类名</param>
        /// <param name="PriceAreaQty">计价面积</param>
        /// <param name="DoorFanQty">产品扇数</param>
        /// <param name="DTParmValue">产品参数VALUE值</param>
        /// <param name="DTOutBOMDoorFormula">输出:产品配置表</param>
        /// <param name="DTOutAddPrice">输出:附加价表</param>
        public void CalculateAddPrice(DALExecuteArgs args, t_BigID ProjectID, t_nDesc ProductName, t_Qty PriceAreaQty, t_Qty DoorFanQty, t_Table DTParmValue,
            out t_Table DTOutBOMDoorFormula, out t_Table DTOutAddPrice,
            out t_Price PriceFormulaValue,
            t_nDesc CustomerName, t_nDesc CustomerRegionNCodeName, t_nDesc ProductClassification, t_nDesc CreditLevelNCodeName,
            out t_Float MeterialDiscountFormulaValue, out t_Float DiscountFormulaValue, t_BigID InvoiceDetailID)
        {
            // Any failure in the body, including the circular reference errors from
            // SortFormulaDependencies, reaches the catch at the end and is rethrown as a plain
            // Exception that carries only the message.
            try
            {
                #region===================变量定义===================
                // The out tables are assigned before any data access. If the project has no row,
                // they come back as fresh t_Table objects whose Value was never set.
                DTOutBOMDoorFormula = new t_Table();
                DTOutAddPrice = new t_Table();

                string strParmName;
                int intParmNameCType;
                ParamCodeInfo DataRowParmCodeInfo;
                string strFormulaName;
                int intFormulaDBType;
                string strRetValue = "";
                Int64 intBOMDoorFormulaID = 0;
                string strFormulaCode;
                ParamCodeInfo DataRowParmCodeInfoRet;
                #endregion

                //初始化输出值
                PriceFormulaValue = new t_Price(0M);
                // Defaults of 0 for the price and 100 for both discounts are what the caller gets
                // when the project row is missing.
                MeterialDiscountFormulaValue = new t_Float(100M);
                DiscountFormulaValue = new t_Float(100M);
                DataTable dtParmValue = DTParmValue.Value;

                //取产品参数
                DataTable dtProductFormula = mMMBOMHeaderCal.MMAdjustPriceProject_Get(args, ProjectID);

                #region===================替换公式中的参数,得到公式值===================                
                // Only the first project row is read; when there is none, the whole calculation is
                // skipped and the defaults above are returned.
                if (dtProductFormula.Rows.Count > 0)
                {

                // The dictionary holds one ParamCodeInfo per uppercase code, and the list keeps
                // the order of insertion for the dependency sort. Because every later addition
                // first checks ContainsKey, the first entry for a code wins. The base entries are
                // added first, so door parameters or formulas that reuse one of their codes are
                // ignored.
                Dictionary<string, ParamCodeInfo> CFormulaParmNameDic = new Dictionary<string, ParamCodeInfo>();
                List<string> CFormulaParmCodeList = new List<string>();

                #region 添加基础公式	材料单价、材料打折、整套门折扣、产品名称、产品类别、计价面积、产品扇数、客户名称、客户等级
                DataRow productFormulaRow = dtProductFormula.Rows[0];
                string PriceFormula = productFormulaRow["PriceFormula"].ToString().TrimEnd();
                string MeterialDiscountFormula = productFormulaRow["MeterialDiscountFormula"].ToString().TrimEnd();
                string DiscountFormula = productFormulaRow["DiscountFormula"].ToString().TrimEnd();

                const string c_PriceFormula = "材料单价";
                const string c_MeterialDiscountFormula = "材料打折";
                const string c_DiscountFormula = "整套门折扣";
                // The three base formulas are keyed by their Chinese names, and the dictionary
                // keeps those exact keys. The output section at the end looks them up by the same
                // literals, so the two places must stay in step.
                ParamCodeInfo infoPriceFormula = new ParamCodeInfo(c_PriceFormula, 3, c_PriceFormula, "", PriceFormula);
                CFormulaParmNameDic.Add(c_PriceFormula, infoPriceFormula);
                CFormulaParmCodeList.Add(c_PriceFormula);

                ParamCodeInfo infoMeterialDiscountFormula = new ParamCodeInfo(c_MeterialDiscountFormula, 3, c_MeterialDiscountFormula, "", MeterialDiscountFormula);
                CFormulaParmNameDic.Add(c_MeterialDiscountFormula, infoMeterialDiscountFormula);
                CFormulaParmCodeList.Add(c_MeterialDiscountFormula);

                ParamCodeInfo infoDiscountFormula = new ParamCodeInfo(c_DiscountFormula, 3, c_DiscountFormula, "", DiscountFormula);
                CFormulaParmNameDic.Add(c_DiscountFormula, infoDiscountFormula);
                CFormulaParmCodeList.Add(c_DiscountFormula);

                const string c_ProductName = "CPMC";
                // Text values are turned into quoted literals with embedded single quotes doubled,
                // so A'B becomes 'A''B'. A null Value becomes an empty quoted literal. These
                // entries use type 0, while numeric values and formulas use 3.
                ParamCodeInfo infoProductName = new ParamCodeInfo(c_ProductName, 0, "产品名称", "", "'" + (ProductName.Value ?? "").Replace("'", "''") + "'");
                CFormulaParmNameDic.Add(c_ProductName, infoProductName);
                CFormulaParmCodeList.Add(c_ProductName);

                const string c_ProductClassification = "CPLB";
                ParamCodeInfo infoProductClassification = new ParamCodeInfo(c_ProductClassification, 0, "产品类别", "", "'" + (ProductClassification.Value ?? "").Replace("'", "''") + "'");
                CFormulaParmNameDic.Add(c_ProductClassification, infoProductClassification);
                CFormulaParmCodeList.Add(c_ProductClassification);


                const string c_PriceAreaQty = "JJMJ";
                // The area and fan count go in unquoted, as the ToString form of their values.
                ParamCodeInfo infoPriceAreaQty = new ParamCodeInfo(c_PriceAreaQty, 3, "计价面积", "", PriceAreaQty.Value.ToString());
                CFormulaParmNameDic.Add(c_PriceAreaQty, infoPriceAreaQty);
                CFormulaParmCodeList.Add(c_PriceAreaQty);

                const string c_DoorFanQty = "CPSS";
                ParamCodeInfo infoDoorFanQty = new ParamCodeInfo(c_DoorFanQty, 3, "产品扇数", "", DoorFanQty.Value.ToString());
                CFormulaParmNameDic.Add(c_DoorFanQty, infoDoorFanQty);
                CFormulaParmCodeList.Add(c_DoorFanQty);

                const string c_CustomerName = "KHMC";
                ParamCodeInfo infoCustomerName = new ParamCodeInfo(c_CustomerName, 0, "客户名称", "", "'" + (CustomerName.Value ?? "").Replace("'", "''") + "'");
                CFormulaParmNameDic.Add(c_CustomerName, infoCustomerName);
                CFormulaParmCodeList.Add(c_CustomerName);

                const string c_CustomerRegionNCodeName = "KHQY";
                ParamCodeInfo infoCustomerRegionNCodeName = new ParamCodeInfo(c_CustomerRegionNCodeName, 0, "客户区域", "", "'" + (CustomerRegionNCodeName.Value ?? "").Replace("'", "''") + "'");
                CFormulaParmNameDic.Add(c_CustomerRegionNCodeName, infoCustomerRegionNCodeName);
                CFormulaParmCodeList.Add(c_CustomerRegionNCodeName);

                const string c_CreditLevelNCodeName = "KHDJ";
                ParamCodeInfo infoCreditLevelNCodeName = new ParamCodeInfo(c_CreditLevelNCodeName, 0, "客户等级", "", "'" + (CreditLevelNCodeName.Value ?? "").Replace("'", "''") + "'");
                CFormulaParmNameDic.Add(c_CreditLevelNCodeName, infoCreditLevelNCodeName);
                CFormulaParmCodeList.Add(c_CreditLevelNCodeName);

                #endregion

                #region 添加参数
                using (DataTable dtDoorParm = mMMBOMDoorParm.GetAllParm(args))
                {
                    foreach (DataRow ParmRow in dtDoorParm.Rows)
                    {
                        // Codes are trimmed and uppercased here and at every later lookup. The
                        // dictionary uses the default comparer, so keys match only because both
                        // sides are uppercased.
                        strFormulaCode = ParmRow["BOMParmCode"].ToString().TrimEnd().ToUpper();
                        strParmName = ParmRow["BOMParmName"].ToString().TrimEnd();
                        // DoorParmDBType 2 is stored as type 3; every other value is kept as it
                        // is, so 0 stays 0 and 3 stays 3.
                        intParmNameCType = Convert.ToInt16(ParmRow["DoorParmDBType"]) == 2 ? 3 : Convert.ToInt16(ParmRow["DoorParmDBType"]);
                        if (!CFormulaParmNameDic.ContainsKey(strFormulaCode))
                        {
                            // A door parameter starts with an empty formula and value. The entered
                            // values from DTParmValue are applied in the next loop.
                            DataRowParmCodeInfo = new ParamCodeInfo(strFormulaCode, intParmNameCType, strParmName, "", "");
                            CFormulaParmNameDic.Add(strFormulaCode, DataRowParmCodeInfo);
                            CFormulaParmCodeList.Add(strFormulaCode);
                        }
                    }
                    //输入参数值
                    foreach (DataRow ParmRow in dtParmValue.Rows)
                    {
                        strFormulaCode = ParmRow["BOMParmCode"].ToString().TrimEnd().ToUpper();
                        string strValue = "";
                        strValue = ParmRow["BOMDoorParmValue"].ToString().TrimEnd();
                        if (CFormulaParmNameDic.ContainsKey(strFormulaCode))
                        {
                            CFormulaParmNameDic[strFormulaCode].ParmValue = strValue;
                        }
                    }
                }
                #endregion

                #region 添加产品公式
                // DTFormula is the product formula table. Its rows get FormulaValue written later,
                // and it is returned as DTOutBOMDoorFormula.
                DataTable DTFormula = mMMBOMHeaderCal.MMAdjustPriceBOMDoorFormula_Get(args, ProjectID);

                List<string> ValueFormulaCodeList = new List<string>();
                // The formula detail rows for the whole project are fetched once. For each
                // formula, RowFilter plus ToTable hands BuildBomFormulaSql only the rows with that
                // BOMDoorFormulaID.
                using (DataTable dtBOMDoorFormula = mMMBOMHeaderCal.GetBOMDoorFormula(args, ProjectID))
                {
                    DataView DVBOMDoorFormula = new DataView(dtBOMDoorFormula);
                    foreach (DataRow CFormulaRowI in DTFormula.Rows)
                    {
                        strFormulaCode = CFormulaRowI["FormulaCode"].ToString().TrimEnd().ToUpper();
                        strFormulaName = CFormulaRowI["FormulaName"].ToString().TrimEnd();
                        intFormulaDBType = Convert.ToInt16(CFormulaRowI["FormulaDBType"]);
                        intBOMDoorFormulaID = Convert.ToInt64(CFormulaRowI["BOMDoorFormulaID"]);
                        DVBOMDoorFormula.RowFilter = "BOMDoorFormulaID=" + intBOMDoorFormulaID;
                        // Formulas of FormulaType 3 are listed for GetSQLValue. A code is listed
                        // even when the dictionary already has an entry for it.
                        if (Convert.ToInt32(CFormulaRowI["FormulaType"]) == 3)
                        {
                            ValueFormulaCodeList.Add(strFormulaCode);
                        }
                        // The SQL is built before the duplicate check, so BuildBomFormulaSql also
                        // runs for codes that end up skipped.
                        string strFormulaStr = BuildBomFormulaSql(args, CFormulaRowI, DVBOMDoorFormula.ToTable());
                        if (!CFormulaParmNameDic.ContainsKey(strFormulaCode))
                        {
                            DataRowParmCodeInfoRet = new ParamCodeInfo(strFormulaCode, intFormulaDBType, strFormulaName, "", strFormulaStr);
                            CFormulaParmNameDic.Add(strFormulaCode, DataRowParmCodeInfoRet);
                            CFormulaParmCodeList.Add(strFormulaCode);
                        }
                    }
                }

                #endregion

                #region 添加附加价公式
                DataTable DTAddPricecheme = mMMBOMHeaderCal.MMAdjustPriceItem_Get(args, ProjectID);                

                foreach (DataRow DRAddPricecheme in DTAddPricecheme.Rows)
                {
                    string strPriceFormula = DRAddPricecheme["PriceFormula"].ToString();
                    string strNumFormula = DRAddPricecheme["NumFormula"].ToString();
                    string strDiscountFormula = DRAddPricecheme["DiscountFormula"].ToString();
                    string strConditionFormula = DRAddPricecheme["ConditionFormula"].ToString();
                    string strAdjustPriceItemName = DRAddPricecheme["AdjustPriceItemName"].ToString();
                    
                    // The condition becomes an expression that evaluates to 1 or 0, so JJMJ > 2
                    // turns into case when JJMJ > 2 then 1 else 0 end. An empty condition still
                    // gets wrapped, leaving nothing between when and then.
                    strConditionFormula = "case when " + strConditionFormula + " then 1 else 0 end";

                    // Each surcharge item adds four entries keyed by its id and a suffix, stored
                    // in uppercase: item 15 gives 15_PRICEFORMULA, 15_NUMFORMULA,
                    // 15_DISCOUNTFORMULA and 15_CONDITIONFORMULA. The condition entry uses type 1
                    // and the others use 3.
                    strFormulaCode = DRAddPricecheme["AdjustPriceItemID"].ToString() + "_PriceFormula";
                    if (!CFormulaParmNameDic.ContainsKey(strFormulaCode))
                    {
                        ParamCodeInfo item1 = new ParamCodeInfo(strFormulaCode.ToUpper(), 3, strAdjustPriceItemName + "", "", strPriceFormula);
                        CFormulaParmNameDic.Add(strFormulaCode.ToUpper(), item1);
                        CFormulaParmCodeList.Add(strFormulaCode.ToUpper());
                    }

                    strFormulaCode = DRAddPricecheme["AdjustPriceItemID"].ToString() + "_NumFormula";
                    if (!CFormulaParmNameDic.ContainsKey(strFormulaCode))
                    {
                        ParamCodeInfo item2 = new ParamCodeInfo(strFormulaCode.ToUpper(), 3, strAdjustPriceItemName + "", "", strNumFormula);
                        CFormulaParmNameDic.Add(strFormulaCode.ToUpper(), item2);
                        CFormulaParmCodeList.Add(strFormulaCode.ToUpper());
                    }

                    strFormulaCode = DRAddPricecheme["AdjustPriceItemID"].ToString() + "_DiscountFormula";
                    if (!CFormulaParmNameDic.ContainsKey(strFormulaCode))
                    {
                        ParamCodeInfo item3 = new ParamCodeInfo(strFormulaCode.ToUpper(), 3, strAdjustPriceItemName + "", "", strDiscountFormula);
                        CFormulaParmNameDic.Add(strFormulaCode.ToUpper(), item3);
                        CFormulaParmCodeList.Add(strFormulaCode.ToUpper());
                    }

                    strFormulaCode = DRAddPricecheme["AdjustPriceItemID"].ToString() + "_ConditionFormula";
                    if (!CFormulaParmNameDic.ContainsKey(strFormulaCode))
                    {
                        ParamCodeInfo item4 = new ParamCodeInfo((strFormulaCode.ToUpper()), 1, strAdjustPriceItemName + "", "", strConditionFormula);
                        CFormulaParmNameDic.Add(strFormulaCode.ToUpper(), item4);
                        CFormulaParmCodeList.Add(strFormulaCode.ToUpper());
                    }               
                }
                #endregion

                #region 增加公式依赖关系
                // For every code in insertion order, ExtractFormulaParamCodes returns the codes
                // its formula refers to. Its out string replaces the entry's ParmFormula, so the
                // rewritten formula is what gets evaluated later.
                Dictionary<string, List<string>> DicFormulaCodeCFormulaParms = new Dictionary<string, List<string>>();
                for (int i = 0; i < CFormulaParmCodeList.Count; i++)
                {
                    string strFormulaCodeI = CFormulaParmCodeList[i].ToUpper();
                    try
                    {
                        DataRowParmCodeInfoRet = CFormulaParmNameDic[strFormulaCodeI];
                        string strExceptFormulaCode;
                        List<string> CFormulaParms = ExtractFormulaParamCodes(DataRowParmCodeInfoRet, CFormulaParmNameDic, out strExceptFormulaCode);
                        DataRowParmCodeInfoRet.ParmFormula = strExceptFormulaCode;
                        DicFormulaCodeCFormulaParms.Add(strFormulaCodeI, CFormulaParms);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
              

                // SortFormulaDependencies fills the sorted list and removes each code from
                // CFormulaParmCodeList through the ref argument, so that list is empty after a
                // successful sort.
                List<string> CFormulaParmFilterAndSortList = new List<string>();
                SortFormulaDependencies(ref CFormulaParmFilterAndSortList, DicFormulaCodeCFormulaParms, ref CFormulaParmCodeList, 0);

                // 非公式参数比如其它问题单金额 物料调价金额，根据InvoiceDetailID赋值
                Dictionary<string, ParamCodeInfo> DicCFormulaCodeParm = new Dictionary<string, ParamCodeInfo>();
                for (int CFormulaParmFilterAndSortListi = 0; CFormulaParmFilterAndSortListi < CFormulaParmFilterAndSortList.Count; CFormulaParmFilterAndSortListi++)
                {
                    string strFormulaCodeI = CFormulaParmFilterAndSortList[CFormulaParmFilterAndSortListi];
                    if (!DicCFormulaCodeParm.ContainsKey(strFormulaCodeI))
                    {
                        if (CFormulaParmNameDic.ContainsKey(strFormulaCodeI))
                        {
                            DicCFormulaCodeParm.Add(strFormulaCodeI, CFormulaParmNameDic[strFormulaCodeI]);
                        }
                    }
                }

                // GetSQLValue receives InvoiceDetailID and the FormulaType 3 codes and updates
                // DicCFormulaCodeParm by ref. This must run before GetFormulaParmValue so those
                // values are in place when the formulas are evaluated.
                mMMBOMHeaderCal.GetSQLValue(args, InvoiceDetailID, ref DicCFormulaCodeParm, ValueFormulaCodeList);
                #endregion

                #region ======解析公式=========                
                // Evaluates the entries and leaves the results in ParmValue, which the sections
                // below copy into the output tables.
                mMMBOMHeaderCal.GetFormulaParmValue(args, ref DicCFormulaCodeParm);
                #endregion

                #region ====生成配置明细和公式明细====
                // Fetches the formula details again and adds entries only for product formulas
                // that the sorted dictionary still lacks, using the freshly built formula text.
                // Codes that are already present are skipped, but BuildBomFormulaSql still runs
                // for them before the check.
                using (DataTable dtBOMFormula = mMMBOMHeaderCal.GetBOMDoorFormula(args, ProjectID))
                {
                    DataView DVBOMBOMFormula = new DataView(dtBOMFormula);
                    foreach (DataRow dr in DTFormula.Rows)
                    {
                        strFormulaCode = dr["FormulaCode"].ToString().TrimEnd().ToUpper();
                        strFormulaName = dr["FormulaName"].ToString().TrimEnd();
                        intFormulaDBType = Convert.ToInt16(dr["FormulaDBType"]);
                        intBOMDoorFormulaID = Convert.ToInt64(dr["BOMDoorFormulaID"]);
                        DVBOMBOMFormula.RowFilter = "BOMDoorFormulaID=" + intBOMDoorFormulaID;
                        strRetValue = BuildBomFormulaSql(args, dr, DVBOMBOMFormula.ToTable());
                        if (DicCFormulaCodeParm.ContainsKey(strFormulaCode))
                        {
                            continue;
                        }
                        DataRowParmCodeInfoRet = new ParamCodeInfo(strFormulaCode, intFormulaDBType, strFormulaName, "", strRetValue);
                        DicCFormulaCodeParm.Add(strFormulaCode, DataRowParmCodeInfoRet);
                    }
                }
                #endregion

                #region =================更新配置表变量值================
                // FormulaValue is written only for codes present in the dictionary. Rows whose
                // code is missing keep the value they had.
                foreach (DataRow dr in DTFormula.Rows)
                {
                    strFormulaCode = dr["FormulaCode"].ToString().TrimEnd().ToUpper();
                    if (!(DicCFormulaCodeParm.ContainsKey(strFormulaCode)))
                    {
                        continue;
                    }
                    dr["FormulaValue"] = DicCFormulaCodeParm[strFormulaCode].ParmValue;
                }
                #endregion

                #region=================将计价项 附加价  的值 赋值======
                // Each surcharge row gets up to four test values. The condition value is the 1 or
                // 0 produced by the case expression. A column is left unchanged when its key is
                // missing.
                foreach (DataRow item in DTAddPricecheme.Rows)
                {
                    strFormulaCode = item["AdjustPriceItemID"].ToString() + "_PriceFormula";
                    if (DicCFormulaCodeParm.ContainsKey(strFormulaCode.ToUpper()))
                    {
                        item["PriceFormulaTestValue"] = DicCFormulaCodeParm[strFormulaCode.ToUpper()].ParmValue;
                    }

                    strFormulaCode = item["AdjustPriceItemID"].ToString() + "_NumFormula";
                    if (DicCFormulaCodeParm.ContainsKey(strFormulaCode.ToUpper()))
                    {
                        item["NumFormulaTestValue"] = DicCFormulaCodeParm[strFormulaCode.ToUpper()].ParmValue;
                    }

                    strFormulaCode = item["AdjustPriceItemID"].ToString() + "_DiscountFormula";
                    if (DicCFormulaCodeParm.ContainsKey(strFormulaCode.ToUpper()))
                    {
                        item["DiscountFormulaTestValue"] = DicCFormulaCodeParm[strFormulaCode.ToUpper()].ParmValue;
                    }

                    strFormulaCode = item["AdjustPriceItemID"].ToString() + "_ConditionFormula";
                    if (!DicCFormulaCodeParm.ContainsKey(strFormulaCode.ToUpper()))
                    {
                        continue;
                    }
                    item["ConditionFormulaTestValue"] = DicCFormulaCodeParm[strFormulaCode.ToUpper()].ParmValue;
                }
                #endregion

                #region=========输出单价打折整套打折====
                if (DicCFormulaCodeParm.ContainsKey("材料单价"))
                {
                    decimal temp;
                    // TryParse failures are ignored and leave temp at 0. An unparsable or empty
                    // result therefore sets the price or discount to 0, not to the defaults of 0
                    // and 100.
                    decimal.TryParse(DicCFormulaCodeParm["材料单价"].ParmValue, out temp);
                    PriceFormulaValue.Value = (temp);
                }
                if (DicCFormulaCodeParm.ContainsKey("材料打折"))
                {
                    decimal temp;
                    decimal.TryParse(DicCFormulaCodeParm["材料打折"].ParmValue, out temp);
                    MeterialDiscountFormulaValue.Value = (temp);
                }
                if (DicCFormulaCodeParm.ContainsKey("整套门折扣"))
                {
                    decimal temp;
                    decimal.TryParse(DicCFormulaCodeParm["整套门折扣"].ParmValue, out temp);
                    DiscountFormulaValue.Value = (temp);
                }
                // The outputs are the same DataTable objects read from the data layer, with the
                // values written above.
                DTOutBOMDoorFormula.Value = DTFormula;
                DTOutAddPrice.Value = DTAddPricecheme;
                #endregion

                }
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message survives, so callers cannot tell a circular reference error
                // from a data access failure except by its text.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 递归获取排序参数
        /// </summary>
        /// <param name="CFormulaParmFilterAndSortList">参数排序列表</param>
        /// <param name="DicFormulaCodeCFormulaParmsFilter">参数依赖字典</param>
        /// <param name="CFormulaParmCodeList">参数CODE列表</param>
        /// <param name="step">调用次数控制,大于10次认为循环引用</param>
        private void SortFormulaDependencies(ref List<string> CFormulaParmFilterAndSortList,
            Dictionary<string, List<string>> DicFormulaCodeCFormulaParmsFilter, ref List<string> CFormulaParmCodeList, int step)
        {
            // Each call is one pass, and step counts passes from 0, so at most 11 passes run
            // before the error branch. A pass moves a code into the sorted list once every code it
            // depends on is already there. It walks the list backwards so that RemoveAt(i) never
            // shifts an entry not yet visited. For example, with [A, B] where B uses A, pass 0
            // skips B and then takes A, and pass 1 takes B. A chain that runs against list order
            // gains one link per pass, so a long acyclic chain can also hit the limit.
            if (step <= 10)
            {
                for (int i = CFormulaParmCodeList.Count - 1; i >= 0; i--)
                {
                    // A code with no entry in the dependency map is never moved, so it stays in
                    // the list until the pass limit raises the error.
                    if (DicFormulaCodeCFormulaParmsFilter.ContainsKey(CFormulaParmCodeList[i]))
                    {
                        List<string> CFormulaParmsFilter = DicFormulaCodeCFormulaParmsFilter[CFormulaParmCodeList[i]];
                        bool isTrue = true;
                        foreach (string paramCode in CFormulaParmsFilter)
                        {
                            #region 循环引用判断
                            // This catches only direct mutual references, where A uses B and B
                            // uses A, and a code that lists itself. Longer cycles such as A to B
                            // to C to A are reported by the pass limit instead.
                            if (DicFormulaCodeCFormulaParmsFilter.ContainsKey(paramCode.ToUpper()))
                            {
                                if (DicFormulaCodeCFormulaParmsFilter[paramCode.ToUpper()].Contains(CFormulaParmCodeList[i]))
                                {
                                    throw new Exception("[" + paramCode.ToUpper() + "]与[" + CFormulaParmCodeList[i] + "]循环引用,请修改");
                                }

                            }
                            #endregion
                            // The lookups above use the uppercased code, but this check uses
                            // paramCode exactly as returned, so it must match the case of the
                            // sorted codes to count as satisfied. A dependency that is not itself
                            // a code in the list never appears here, so its dependent is never
                            // placed.
                            if (!CFormulaParmFilterAndSortList.Contains(paramCode))
                            {
                                isTrue = false;
                                break;
                            }
                        }
                        if (isTrue)
                        {
                            CFormulaParmFilterAndSortList.Add(CFormulaParmCodeList[i]);
                            CFormulaParmCodeList.RemoveAt(i);

                        }
                    }
                }
                // Codes left after a pass trigger another pass. An empty list ends the recursion.
                if (CFormulaParmCodeList.Count > 0)
                {
                    step++;
                    SortFormulaDependencies(ref CFormulaParmFilterAndSortList, DicFormulaCodeCFormulaParmsFilter, ref CFormulaParmCodeList, step);
                }

            }
            else
            {
                // Lists every code still unsorted, joined as [A],[B], in the error message.
                string strErroRCode = "";
                foreach (string item in CFormulaParmCodeList)
                {
                    if (strErroRCode != "")
                    {
                        strErroRCode += ",";
                    }
                    strErroRCode += "[" + item + "]";
                }

                throw new Exception("计算失败，请检查" + strErroRCode + "之间是否存在循环引用");
            }
        }
        #endregion
    }

}
