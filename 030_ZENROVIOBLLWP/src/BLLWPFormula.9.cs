/*
 * Business-layer formula handling on top of the data-access object in idal: most public methods
 * cast idal to IDALWPFormula and return its result unchanged, while the larger ones build and
 * evaluate formula expressions. WPFormulaParmConditon_Handle merges common, door, fixed and
 * program formulas into a DataSet's formula table, prefixes with "@" the codes that match base
 * elements, and keeps the element and formula tables in conditionEltable and conditionFtable.
 * GetFormulaParmAndRelateNCodeByIDs collects one parameter row per id plus its related door or
 * program rows, tags them with CalMode values, removes duplicate codes and returns them in a
 * FormulaResult. The preview methods find a formula by name, expand its bracketed variables,
 * resolve it through ServerFormula and evaluate it with the price-cal helper. FormulaMoore caches
 * the more-variable detail table for the life of the instance, shared by
 * WPFormulaMoreVariable_Update and GetLValueByPriceCal.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZENROVIO.DALProfile;
using ZENROVIO.Base;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using IDALMM = ZENROVIO.IDALMM;
using ZENROVIO.IBLLWP;
using ZENROVIO.BLLCommon;
using DALFactoryWP = ZENROVIO.DALFactoryWP;
using DALFactoryMM = ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.Contants;
namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula : BLLObjectBase, IBLLWPFormula
    {
        /// <summary>
        /// Passes every argument unchanged to the data layer; nothing is validated or converted
        /// here.
        /// </summary>
        public void WPFormulaPosition_Update(
            DALExecuteArgs dalArg,
            t_BigID WPFormulaPositionID,
            t_BigID WPFormulaID,
            t_BigID SubjectRefID,
            t_BigID RelatedMaterialID,
            t_Status ValueType,
            t_Float StatisticsI_Width,
            t_Float StatisticsI_Height,
            t_Float StatisticsI_Area,
            t_Float StatisticsII_Area
            )
        {
            // The as cast gives null when idal does not implement IDALWPFormula, so the call below
            // would then throw a NullReferenceException; every wrapper in this file relies on the
            // same cast.
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            idalWPFormula.WPFormulaPosition_Update(
            dalArg,
            WPFormulaPositionID,
            WPFormulaID,
            SubjectRefID,
            RelatedMaterialID,
            ValueType,
            StatisticsI_Width,
            StatisticsI_Height,
            StatisticsI_Area,
            StatisticsII_Area
            );
        }
        /// <summary>
        /// Removes one formula position by its ID through the data layer.
        /// </summary>
        public void WPFormulaPosition_Delete(
            DALExecuteArgs dalArg,
            t_BigID WPFormulaPositionID)
        {
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            idalWPFormula.WPFormulaPosition_Delete(
            dalArg,
            WPFormulaPositionID);
        }
        /// <summary>
        /// Returns the positions of one formula exactly as the data layer returns them, including
        /// null if it returns null.
        /// </summary>
        public DataTable WPFormulaPosition_Query(
            DALExecuteArgs dalArg,
            t_BigID WPFormulaID)
        {
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            DataTable table = idalWPFormula.WPFormulaPosition_Query(
            dalArg,
            WPFormulaID);
            return table;
        }
        /// <summary>
        /// 取得一資料明細
        /// </summary>
        /// <param name="FormulaID">公式ID</param>
        public DataTable WPFormula_Get(DALExecuteArgs dalArg, t_BigID FormulaID)
        {
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            DataTable table = idalWPFormula.WPFormula_Get(
                dalArg,
                FormulaID
            );
            return table;
        }

        /// <summary>
        /// 取得BOM工藝計價公用公式
        /// </summary>
        public DataTable WPFormula_GetBOMCommonFormula(DALExecuteArgs dalArg)
        {
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            DataTable table = idalWPFormula.WPFormula_GetBOMCommonFormula(
                dalArg
                );
            return table;
        }
        /// <summary>
        /// 取得零件工藝計價公用公式
        /// </summary>
        public DataTable WPFormula_GetPriceCommonFormula(DALExecuteArgs dalArg)
        {
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            DataTable table = idalWPFormula.WPFormula_GetPriceCommonFormula(
                dalArg
                );
            return table;
        }
        /// <summary>
        /// 取得専案下所有的工藝公式
        /// </summary>
        public DataTable WPFormula_GetByProgramID(DALExecuteArgs dalArg, t_BigID ProgramID)
        {
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            DataTable table = idalWPFormula.WPFormula_GetByProgramID(
                dalArg,
                ProgramID
                );
            return table;

        }

        /// <summary>
        /// 取得門公式,根據BOMDoorHeaderID
        /// </summary>
        public DataTable WPFormula_GetByBOMDoorHeaderID(DALExecuteArgs dalArg, t_BigID BOMDoorHeaderID)
        {
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            DataTable table = idalWPFormula.WPFormula_GetByBOMDoorHeaderID(
                dalArg,
                BOMDoorHeaderID
                );
            return table;

        }
        /// <summary>
        /// 取得屬性相關的公式資料
        /// </summary>
        public DataTable WPFormula_GetByFormulaParmTypeRefID(DALExecuteArgs dalArg, t_BigID FormulaParmTypeRefID, t_Status status)
        {
            IDALWPFormula idalWPFormula = idal as IDALWPFormula;
            DataTable table = idalWPFormula.WPFormula_GetByFormulaParmTypeRefID(
                dalArg,
                FormulaParmTypeRefID,
                status
                );
            return table;

        }

        /// <summary>
        /// 門費用單欄位的處理
        /// </summary>
        /// <param name="ds">被處理的表</param>
        private void WPFormulaParmConditon_Handle(ref DataSet ds)
        {
            // The DataSet must hold the base-element, formula and door-header tables under these
            // names; the formula and element tables are changed in place.
            DataTable eltable = ds.Tables[IDALWPFormulaSingleCondition.DataSet_BaseElementTable];
            DataTable ftable = ds.Tables[IDALWPFormulaSingleCondition.DataSet_FormulaTable];
            DataTable htable = ds.Tables[IDALWPFormulaSingleCondition.DataSet_MMBOMDoorHeader];
            // All lookups in this method use this new DALExecuteArgs, because the method receives
            // none from its caller.
            DALExecuteArgs dal = new DALExecuteArgs();

            IDALWPFormula obj = idal as IDALWPFormula;
            // Common BOM formulas are appended first; ImportRow copies each row into ftable,
            // filling the columns whose names match.
            DataTable wpformtable = obj.WPFormula_GetBOMCommonFormula(dal);
            if (wpformtable != null)
            {

                foreach (DataRow dr in wpformtable.Rows)
                {
                    ftable.ImportRow(dr);
                }
            }

            IDALSMInvoiceDetailWPSubject objpt = DALFactoryWP.DataOpeartion.CreateSMInvoiceDetailWPSubject();
            // Door parameters and fixed parameters are loaded only when exactly one door-header
            // row is present, since the header ID is read from Rows[0].
            if (htable.Rows.Count == 1)
            {
                DataTable parttable = objpt.GetAllBOMDoorParm(dal, CYSAREX.DWPUB.Contants.Status.Actived);

                if (parttable != null)
                {
                    foreach (DataRow dr in parttable.Rows)
                    {
                        ftable.ImportRow(dr);
                    }
                }

                IDALMM.IDALMMBOMDoorCal objCal = DALFactoryMM.DataOpeartion.CreateMMBOMDoorCal();
                // The fixed-parameter rows are changed before they are imported, so the copies in
                // ftable carry CalMode 'S' and a FormulaName built from the upper-cased name plus
                // the code, for example name "width" and code "W1" give "WIDTHW1".
                DataTable t = objCal.GetFixationParm(dal, new CYSAREX.DWPUB.BLL.t_BigID(Convert.ToInt64(htable.Rows[0]["BOMDoorHeaderID"])));

                foreach (DataRow dr in t.Rows)
                {
                    dr["CalMode"] = 'S';

                    dr["FormulaName"] = Convert.ToString(dr["FormulaName"]).ToUpper() + Convert.ToString(dr["FormulaCode"]);
                    ftable.ImportRow(dr);
                }

            }

            if (htable != null && htable.Rows.Count == 1)
            {
                // A ProgramID of -1 is treated as no program, so no program parameters are added.
                if (Convert.ToInt64(htable.Rows[0]["ProgramID"]) != -1)
                {
                    DataTable dtbr = objpt.GetProgramParm(dal, new CYSAREX.DWPUB.BLL.t_BigID(Convert.ToInt64(htable.Rows[0]["ProgramID"])));
                    if (dtbr != null)
                    {
                        foreach (DataRow dr in dtbr.Rows)
                        {
                            ftable.ImportRow(dr);
                        }
                    }
                }
            }


            // A formula with no else-value (empty or "-1") that is not a door parameter gets "@"
            // before its code when the code equals an element code, ignoring case. For example
            // "width" against element "WIDTH" becomes "@width". A second matching element does not
            // add another "@", because the code has already changed and no longer matches.
            foreach (DataRow formularow in ftable.Rows)
            {
                string ev = Convert.ToString(formularow["ElseValueFormula"]).Trim();

                if ((ev == "" || ev == "-1") && Convert.ToString(formularow["FormulaParmType"]).Trim() != "BOMDOORPARM")
                {
                    foreach (DataRow parmrow in eltable.Rows)
                    {
                        if (string.Compare(
                            Convert.ToString(formularow["FormulaCode"]).ToUpper(),
                            Convert.ToString(parmrow["ElementCode"]).ToUpper()
                            ) == 0)
                        {
                            formularow["FormulaCode"] = "@" + formularow["FormulaCode"];

                        }
                    }
                }
            }

            // The CalMode column is created if it is absent, so every element row can be reset to
            // CalMode.None.
            if (!eltable.Columns.Contains("CalMode"))
            {
                eltable.Columns.Add("CalMode", typeof(string));
            }
            foreach (DataRow dr in eltable.Rows)
            {
                dr["CalMode"] = CalMode.None;
            }

            // ftable and eltable are the same objects as the tables in ds, so the instance fields
            // and the caller's DataSet share these changes.
            conditionEltable = eltable;
            conditionFtable = ftable;
        }
        /// <summary>
        /// 將工藝公式優先
        /// </summary>
        public DataTable WPFormula_PriceFirst(
            DALExecuteArgs dalArg,
            string formulaName, DataSet ds)
        {
            // Formula rows from LoadFormula, then door formulas and then program formulas, are
            // appended to the DataSet's formula table in place; the returned element table is not
            // modified.
            DataTable eltable = ds.Tables[IDALWPFormulaSingleCondition.DataSet_BaseElementTable];
            DataTable ftable = ds.Tables[IDALWPFormulaSingleCondition.DataSet_FormulaTable];
            DataTable dst = LoadFormula(dalArg, "");
            if (dst != null)
            {
                foreach (DataRow dr in dst.Rows)
                {
                    ftable.ImportRow(dr);
                }
            }
            // Both IDs come from the first formula row, so the table must have at least one row
            // after LoadFormula or Rows[0] throws.
            t_BigID BOMDoorHeaderID = new t_BigID(Convert.ToString( ftable.Rows[0]["BOMDoorHeaderID"]));
            t_BigID ProgramID =new t_BigID(Convert.ToString( ftable.Rows[0]["ProgramID"]));
            DataTable DoorFormula = WPFormula_GetByBOMDoorHeaderID(dalArg, BOMDoorHeaderID);
            foreach (DataRow dr in DoorFormula.Rows)
            {
                ftable.ImportRow(dr);
            }
               
            DataTable Pformula = WPFormula_GetByProgramID(dalArg, ProgramID);
            foreach (DataRow dr in Pformula.Rows)
            {
                ftable.ImportRow(dr);
            }

            return eltable;
        }
        /// <summary>
        /// 取得單一項目門公式欄位及公式
        /// </summary>
        public FormulaResult GetFormulaParmAndRelateNCodeByIDs(DALExecuteArgs dalArg, string tabletitle, string queryPara)
        {
            // queryPara is a comma-separated list such as "12,15", which gives one lookup per
            // piece. Each piece is converted with Convert.ToInt16 inside the try, so a non-numeric
            // piece ends up in the catch below.
            string[] ids = queryPara.Split(new char[] { ',' });

            DataTable querytable = null;
            DataTable t;
            FormulaResult relatedCodes = new FormulaResult();


            // The error prefix that holds the query text is built only when MultiDbLanguage is
            // off; otherwise the builder stays empty.
            StringBuilder errormsg = new StringBuilder();
            if (CYSAREX.DWPUB.Setting.Configuration.ERPSysConfig.MultiDbLanguage)
            {

            }
            else
            {
                errormsg.Append("查詢:" + queryPara + "出錯.</br>");
            }
            try
            {
                foreach (string s in ids)
                {
                    // The lookup is keyed by the table title and the numeric id, which is passed
                    // as a t_Status.
                    t = ((IDALWP.IDALWPFormula)idal).GetFormulaParmAndRelateNCodeByIDs(dalArg, new t_BigDesc(tabletitle), new t_Status(Convert.ToInt16(s)));

                    // tmpCodeCount counts the related rows appended for this id, so the CalMode
                    // loops can find the main row and its related rows at the end of querytable.
                    int tmpCodeCount = 0;
                    List<string> calMode = null;

                    // The result table takes its schema from the first lookup; later results are
                    // imported into it.
                    if (querytable == null)
                    {
                        querytable = t.Clone();
                    }
                    // Only Rows[0] of each lookup is used. If the lookup returns no rows this
                    // throws, and the catch then rethrows, with the query text when
                    // MultiDbLanguage is off.
                    querytable.ImportRow(t.Rows[0]);
                    #region 檢查關聯
                    //獲取零件可能關聯門的參數
                    string tmpCode = t.Rows[0]["FormulaCode"].ToString().ToUpper();
                    // A code that names a dimension (width, height, thickness, area or perimeter)
                    // and does not contain "PART" is converted to its price-cal form, and the
                    // program's related door parameters are appended after the main row. For
                    // example, a code containing "WIDTH" but not "PART" triggers the lookup.
                    if (tmpCode.Contains("WIDTH") || tmpCode.Contains("HEIGHT") || tmpCode.Contains("THICK")
                       || tmpCode.Contains("AREA") || tmpCode.Contains("PERIMETER"))
                    {
                        if (!tmpCode.Contains("PART"))
                        {

                            tmpCode = ZENROVIO.DALFactoryWP.DataOpeartion.CreateFormulaHelper().AutoChangeFormulaCode(tmpCode, ZENROVIO.IBLLWP.IBLLWPType.PriceCalType);
                            calMode = new List<string>();
                            calMode.Add(tmpCode);
                            // The ProgramID of the main row selects which door parameters are
                            // related.
                            DataTable dtbr = ((IDALWP.IDALWPFormula)idal).GetRelateDoorParm(dalArg, new t_BigDesc(tmpCode), new t_BigID(Convert.ToInt64(t.Rows[0]["ProgramID"])));
                            foreach (DataRow dr in dtbr.Rows)
                            {
                                querytable.ImportRow(dr);
                                calMode.Add(Convert.ToString(dr["FormulaCode"]).ToUpper());
                                tmpCodeCount++;
                            }



                        }
                    }

                    //獲取門可能關聯專案的參數
                    if (tmpCode.Contains("PRICEH") || tmpCode.Contains("PRICEV")
                                         || tmpCode.Contains("STATISTICSI") || tmpCode.Contains("STATISTICSII")
                                         || tmpCode.Contains("STATISTICSIPT") || tmpCode.Contains("STATISTICSIIPT")
                                         || tmpCode.Contains("STATISTICSIMPT") || tmpCode.Contains("STATISTICSIIMPT")
                        )
                    {
                        // This check runs on tmpCode after any conversion made by the dimension
                        // block above; codes containing "DOOR" are skipped, others are converted
                        // to the BOM-cal form and the related program parameters are appended.
                        if (!tmpCode.Contains("DOOR"))
                        {
                            tmpCode = ZENROVIO.DALFactoryWP.DataOpeartion.CreateFormulaHelper().AutoChangeFormulaCode(tmpCode, ZENROVIO.IBLLWP.IBLLWPType.BOMCalType);
                            calMode = new List<string>();
                            calMode.Add(tmpCode);
                            DataTable dtbr = ((IDALWP.IDALWPFormula)idal).GetRelateProgramParm(dalArg, new t_BigDesc(tmpCode), new t_BigID(Convert.ToInt64(t.Rows[0]["ProgramID"])));
                            foreach (DataRow dr in dtbr.Rows)
                            {
                                querytable.ImportRow(dr);
                                calMode.Add(Convert.ToString(dr["FormulaCode"]).ToUpper());
                                tmpCodeCount++;
                            }

                        }
                    }
                    #endregion


                    //門計算公式自動標識,smcalbom
                    if (Convert.ToString(t.Rows[0]["ValueType"]) == "D")
                    {
                        // Value type "D" marks the last row of querytable as Fixation; this is the
                        // last related row when any were added, otherwise the main row.
                        querytable.Rows[querytable.Rows.Count - 1]["CalMode"] = ZENROVIO.IBLLWP.CalMode.Fixation;
                    }



                    //計算公式自動標識,unitbomcal,opcal
                    string formulaParmType = Convert.ToString(t.Rows[0]["FormulaParmType"]);
                    // sourceCode keeps the code exactly as returned by the lookup; it becomes the
                    // second half of the Relatedcodes entry below.
                    string sourceCode = Convert.ToString(t.Rows[0]["FormulaCode"]);
                    calMode = new List<string>();
                    if (calMode == null)
                    {
                        sourceCode = ZENROVIO.DALFactoryWP.DataOpeartion.CreateFormulaHelper().AutoChangeFormulaCode(sourceCode, ZENROVIO.IBLLWP.IBLLWPType.BOMCalType);
                        calMode.Add(sourceCode);
                    }
                    else
                    {
                        calMode.Insert(0, sourceCode);
                    }
                    if (formulaParmType == ZENROVIO.IBLLWP.CalMode.UnitFormula
                        || formulaParmType == ZENROVIO.IBLLWP.CalMode.OPPriceFormula
                        || formulaParmType == ZENROVIO.IBLLWP.CalMode.MPriceFormula

                        )
                    {

                        // The loop covers the last tmpCodeCount + 1 rows, which are the main row
                        // and its related rows. For example, with 5 rows and tmpCodeCount 2, i
                        // runs 4, 3, 2.
                        for (int i = querytable.Rows.Count - 1; i >= querytable.Rows.Count - tmpCodeCount - 1; i--)
                        {
                            querytable.Rows[i]["CalMode"] = ZENROVIO.IBLLWP.CalMode.UnitCal;
                        }




                        // For unit, OP and M price formulas the UnitCal set above is overwritten
                        // here, so these rows end with BOMCal when the first row has no door
                        // header ("-1") and with BOMDoorCal otherwise.
                        if (Convert.ToString(querytable.Rows[0]["BOMDoorHeaderID"]) == "-1")
                        {
                            for (int i = querytable.Rows.Count - 1; i >= querytable.Rows.Count - tmpCodeCount - 1; i--)
                            {
                                querytable.Rows[i]["CalMode"] = ZENROVIO.IBLLWP.CalMode.BOMCal;
                            }
                        }
                        else
                        {
                            for (int i = querytable.Rows.Count - 1; i >= querytable.Rows.Count - tmpCodeCount - 1; i--)
                            {
                                querytable.Rows[i]["CalMode"] = ZENROVIO.IBLLWP.CalMode.BOMDoorCal;
                            }
                        }

                    }

                    // BOM price formulas mark the same block of rows as BOMCal.
                    if (formulaParmType == ZENROVIO.IBLLWP.CalMode.BOMPriceFormula)
                    {
                        for (int i = querytable.Rows.Count - 1; i >= querytable.Rows.Count - tmpCodeCount - 1; i--)
                        {
                            querytable.Rows[i]["CalMode"] = ZENROVIO.IBLLWP.CalMode.BOMCal;
                        }
                    }

                    // Door price formulas mark the same block of rows as BOMDoorCal.
                    if (formulaParmType == ZENROVIO.IBLLWP.CalMode.BOMDoorPriceFormula)
                    {
                        for (int i = querytable.Rows.Count - 1; i >= querytable.Rows.Count - tmpCodeCount - 1; i--)
                        {
                            querytable.Rows[i]["CalMode"] = ZENROVIO.IBLLWP.CalMode.BOMDoorCal;
                        }
                    }
                    //最後全部轉成大寫
                    querytable.Rows[querytable.Rows.Count - 1]["FormulaCode"] = Convert.ToString(querytable.Rows[querytable.Rows.Count - 1]["FormulaCode"]).ToUpper();
                    // DoorParmDBType of the last row is also upper-cased, like its FormulaCode.
                    querytable.Rows[querytable.Rows.Count - 1]["DoorParmDBType"] = Convert.ToString(querytable.Rows[querytable.Rows.Count - 1]["DoorParmDBType"]).ToUpper();

                    if (t != null)
                    {
                        // Each id adds an entry of the form "LASTCODE_source", for example
                        // "DOORWIDTH_width" when a related door row came last.
                        relatedCodes.Relatedcodes.Add(querytable.Rows[querytable.Rows.Count - 1]["FormulaCode"] + "_" + sourceCode);
                    }
                }
            }
            catch (Exception ee)
            {
                // With MultiDbLanguage on, the original exception is rethrown; otherwise a new
                // exception is thrown whose message holds the query text and the original message.
                if (CYSAREX.DWPUB.Setting.Configuration.ERPSysConfig.MultiDbLanguage)
                {
                    throw;
                }
                else
                {
                    errormsg.Append("查詢:" + queryPara + "出錯." + ee.Message + "</br>");
                    throw new Exception(errormsg.ToString());
                }

            }

            #region 對獲取的數據進行檢查

            // The table is walked from the end, so the last row of each code (ignoring case) is
            // kept and earlier ones are removed. For example rows "A", "B", "a" leave "B", "a".
            List<string> existCodes = new List<string>();
            for (int i = querytable.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = querytable.Rows[i];

                if (existCodes.Exists(delegate (string e)
                {
                    return e.ToUpper().Equals(Convert.ToString(dr["FormulaCode"]).ToUpper());
                }))
                {
                    querytable.Rows.RemoveAt(i);
                    continue;
                }
                existCodes.Add(Convert.ToString(dr["FormulaCode"]).ToUpper());

                if (CYSAREX.DWPUB.Setting.Configuration.ERPSysConfig.MultiDbLanguage)
                {

                }
                else
                {
                    // When MultiDbLanguage is off, every row that is kept must have a Description,
                    // otherwise an exception names the code.
                    if (string.IsNullOrEmpty(Convert.ToString(dr["Description"])))
                    {
                        throw new Exception("屬性:" + Convert.ToString(dr["FormulaCode"]) + "的註釋為空.");
                    }
                }


            }
            //BOM公式的用途保存,不然不又一個個維護.
            if (querytable != null && querytable.Rows.Count > 0 && querytable.Rows.Count == ids.Length)
            {
                // When no extra rows survived (row count equals id count), the last row whose
                // BOMDoorParmID matches each id is marked UnitFormula.
                foreach (string single in ids)
                {
                    DataRow[] drs = querytable.Select("BOMDoorParmID=" + single);
                    if (drs.Length > 0)
                    {
                        drs[drs.Length - 1]["CalMode"] = CalMode.UnitFormula;
                    }
                }
            }

            #endregion


            // The final entry pairs the last row's code with "MAINCODE"; querytable is not null
            // here because splitting always yields at least one id, and any failing lookup has
            // already thrown.
            relatedCodes.Relatedcodes.Add(querytable.Rows[querytable.Rows.Count - 1]["FormulaCode"] + "_" + "MAINCODE");

            // The deduplicated parameter table is returned in Sanitary together with the code
            // pairs.
            relatedCodes.Sanitary = querytable;
            return relatedCodes;
        }
        /// <summary>
        /// 關聯代碼
        /// </summary>
        public List<string> Dbcodes = new List<string>();

        /// <summary>
        /// 計算模式
        /// </summary>
        public List<string> CModes = new List<string>();

        /// <summary>
        /// Result container shared by the parameter lookup and the preview methods; each method
        /// fills only the fields it needs.
        /// </summary>
        public class FormulaResult
        {
            /// <summary>
            /// Deduplicated parameter table built by GetFormulaParmAndRelateNCodeByIDs.
            /// </summary>
            public DataTable Sanitary;

            /// <summary>
            /// Entries of the form "code_source", ending with one "code_MAINCODE" entry.
            /// </summary>
            public List<string> Relatedcodes = new List<string>();

            /// <summary>
            /// Expression that is passed to GetEqualValue for evaluation.
            /// </summary>
            public string EqualFormula;

            /// <summary>
            /// Evaluated value as a string; PrivewPriceCalFormula replaces it with the value
            /// returned by the invoice update.
            /// </summary>
            public string EqualValue;

            /// <summary>
            /// Upper-cased FieldName parts of the chosen formula, split on ',' or ';'.
            /// </summary>
            public List<string> Fqnames;

            /// <summary>
            /// This and the following table fields are set by GetLValueByPriceCal2 from tables in
            /// the caller's DataSet.
            /// </summary>
            public DataTable OrderTable;

            public DataTable FormulaTable;

            public DataTable BOMElementTable;

            public DataTable FormulaMoreVariableTable;

            public DataTable FormulaMoreVariableDetailTable;

            /// <summary>
            /// Set to true by GetLValueByPriceCal2.
            /// </summary>
            public bool IsPriceCal;

            /// <summary>
            /// Door-header ID read from the first table of the DataSet in GetLValueByPriceCal2.
            /// </summary>
            public t_BigID BigID;
        }


        /// <summary>
        /// 查詢資料字段是否用於關聯
        /// </summary>
        /// <param name="errormsg">異常的原因</param>
        public bool QueryRelatedField(string name, out string errormsg)
        {
            // Returns true with a message only for "DoorParmID" or "PartParmID" after trimming,
            // with case-sensitive comparison; any other name returns false with an empty message.
            errormsg = "";
            bool hasFound = false;
            if (name.Trim().Equals("DoorParmID"))
            {
                errormsg += "不能使用此字段.";
                return true;
            }
            if (name.Trim().Equals("PartParmID"))
            {
                errormsg += "不能使用此字段.";
                return true;
            }
            return hasFound;
        }
        /// <summary>
        /// 清除公式的SQL語句
        /// </summary>
        public static string RemoveSQL(string formula)
        {

            // Only text that contains SELECT (in any case) is changed: parentheses are removed and
            // the text after the last dot is kept. For example "(SELECT t.WIDTH)" becomes "WIDTH";
            // without a dot, only the parentheses are removed.
            if (formula.IndexOf("SELECT", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                formula = formula.Replace("(", "").Replace(")", "");
                string[] arr = formula.Split(new char[] { '.' });
                if (arr.Length > 1)
                {
                    formula = arr[arr.Length - 1];
                }
            }
            return formula;
        }
        public bool CheckIfHaveBrace(string moreVarb, out string moreVarbsave, out List<string> chaess)
        {


            // Returns whether the text holds any parenthesis. moreVarbsave receives the text
            // without them and chaess receives them in their original order, for example "(a)+(b)"
            // gives "a+b" and "(", ")", "(", ")".
            bool hasBrace = false;
            chaess = new List<string>();

            hasBrace = moreVarb.Contains("(") || moreVarb.Contains(")");
            if (hasBrace)
            {
                moreVarbsave = moreVarb.Replace("(", "").Replace(")", "");
                for (int i = moreVarb.Length - 1; i >= 0; i--)
                {
                    if (moreVarb[i] == ')' || moreVarb[i] == '(')
                    {
                        // Walking from the end and inserting at index 0 keeps the brackets in
                        // left-to-right order.
                        chaess.Insert(0, Convert.ToString(moreVarb[i]));
                    }

                }
            }
            else
            {
                moreVarbsave = moreVarb;
            }
            return hasBrace;
        }
        /// <summary>
        /// Lazily loaded cache of the more-variable detail table; once set, it is reused by later
        /// calls on the same instance.
        /// </summary>
        private DataTable FormulaMoore
        {
            get;
            set;
        }
        /// <summary>
        /// 其它處理
        /// </summary>
        public bool WPFormulaMoreVariable_Update(
            t_BigID wpFormulaPositionID,
            string moreVarb, ZENROVIO.DALProfile.DALExecuteArgs dalArg, DataSet ds)
        {
            // The header table is fetched first only to check that variables are available,
            // returning false if it is null; the cache then holds the detail table.
            if (FormulaMoore == null)
            {
                FormulaMoore = ((IDALWP.IDALWPFormula)idal).WPFormulaMoreVariableHeader_Get(dalArg, new t_BigID(-1));
                if (FormulaMoore == null)
                {
                    return false;
                }
                FormulaMoore = ((IDALWP.IDALWPFormula)idal).WPFormulaMoreVariableDetail_Get(dalArg, new t_BigID(-1));

            }

            // Only comma-separated pieces containing both "[" and "]" are stored, with the
            // brackets removed, so "[LEN1]" is stored as "LEN1".
            string[] fqs = moreVarb.Split(new char[] { ',' });
            List<string> quotas = new List<string>();
            // All inserts and approvals for the list run inside one transaction through
            // ExecInTrans.
            ZENROVIO.DALProfile.DBHelper.ExecInTrans(dalArg, delegate (ZENROVIO.DALProfile.DALExecuteArgs e)
             {
                 foreach (string quota in fqs)
                 {
                     if (quota.Contains("[") && quota.Contains("]"))
                     {
                         string movor = quota.Replace("[", "").Replace("]", "");
                         quotas.Add(movor);
                         ((IDALWP.IDALWPFormulaMoreVariable)idal).WPFormulaMoreVariable_Insert(
                                             dalArg, ref wpFormulaPositionID,
                                    new t_nDesc(movor),
                                    new t_nText(""),
                                    new t_Status(0)
                             );



                         // The first cached detail row whose CodeName equals the name exactly
                         // (case-sensitive) is approved for this position, and the search stops
                         // there.
                         foreach (DataRow dr in FormulaMoore.Rows)
                         {
                             if (Convert.ToString(dr["CodeName"]).Equals(movor))
                             {
                                 ((IDALWP.IDALWPFormulaMoreVariable)idal).WPFormulaMoreVariable_Approve(
                                         dalArg, ref wpFormulaPositionID,
                                new t_ID(dr["WPFormulaMoreVariableID"])
                                 );
                                 break;
                             }
                         }


                     }
                 }
             });



            // Returns true once the transaction call completes; false is returned only when the
            // variable header cannot be loaded.
            return true;
        }

        public string WPFormulaMoreVariable_Formula(string formula, string f, List<string> quotas)
        {
            // The formula is compared against the variable names after RemoveSQL, so a SELECT
            // expression is matched by its last dotted part.
            string formularemove = RemoveSQL(formula);
            bool hasFound = false;
            foreach (string fq in quotas)
            {
                if (fq.Equals(formularemove))
                {
                    hasFound = true;
                    break;
                }
            }
            if (!hasFound)
            {
                // Formulas that are not a known variable are returned unchanged.
                return formula;
            }
            string moreVarb = "";
            string moreVare = "";
            // A matched formula is wrapped as "condition?value:formula". For example "W" with
            // "Left" gives "[W] >25?SUBSTRING([W],0,25):W"; an unknown f leaves the formula
            // unchanged.
            switch (f)
            {
                case "Left":
                    moreVarb = "[" + formularemove + "] >25";
                    moreVare = "SUBSTRING([" + formularemove + "],0,25)";
                    formula = moreVarb + "?" + moreVare + ":" + formula;
                    break;
                case "CHAR_NUMBER":
                    //返回字符個數
                    moreVarb = "[" + formularemove + "] >0";
                    moreVare = "LEN([" + formularemove + "])" +
                        "+1";
                    formula = moreVarb + "?" + moreVare + ":" + formula;
                    break;
                case "SPC_NUMBER":
                    //返回點的數量
                    moreVarb = "[" + formularemove + "] >0";
                    moreVare = "";
                    formula = moreVarb + "?" + moreVare + ":" + formula;
                    break;
            }
            return formula;
        }

        /// <summary>
        /// 工藝計價公式的預覽
        /// </summary>
        public FormulaResult GetLValueByPriceCal(DALExecuteArgs dal, DataSet dsConditon, string formulaName, bool evalaute = true)
        {
            FormulaResult result = new FormulaResult();
            string formula = "";
            // The name is used in a DataTable LIKE filter, so wildcard characters in it match
            // patterns; the first matching row supplies the formula code.
            DataRow[] drs = dsConditon.Tables[IDALWPFormulaSingleCondition.DataSet_FormulaTable].Select("FormulaName like '" + formulaName.Trim() + "'");
            if (drs.Length <= 0)
            {
                throw new Exception("找不到此公式對應的名稱:" + formulaName.Trim());
            }
            else
            {
                formula = Convert.ToString(drs[0]["FormulaCode"]);
            }



            List<string> feildNames = new List<string>();

            // Field names are read only when the column exists, otherwise Fqnames stays empty; a
            // null FieldName throws.
            if (dsConditon.Tables[IDALWPFormulaSingleCondition.DataSet_FormulaTable].Columns.Contains("FieldName"))
            {
                drs = dsConditon.Tables[IDALWPFormulaSingleCondition.DataSet_FormulaTable].Select("FormulaName like '" + formulaName.Trim() + "'");
                if (drs.Length <= 0)
                {
                    throw new Exception("找不到此公式對應的名稱:" + formulaName.Trim());
                }
                else
                {
                    if (drs[0].IsNull("FieldName"))
                    {
                        throw new Exception("此公式對應的名稱欄位對應值為空.");
                    }
                    string[] arr = Convert.ToString(drs[0]["FieldName"]).ToUpper().Split(new char[] { ',', ';' });
                    feildNames = new List<string>(arr);
                }


            }

            // The first row whose name matches (ignoring case) or whose code equals the found code
            // supplies SafeCode, and the loop stops after it. The row found above always matches
            // its own code, so EqualFormula is set before the replacement below.
            foreach (DataRow dr in dsConditon.Tables[IDALWPFormulaSingleCondition.DataSet_FormulaTable].Rows)
            {
                if (string.Compare(Convert.ToString(dr["FormulaName"]).Trim(),
                    formulaName.Trim(), true) == 0 ||
                    Convert.ToString(dr["FormulaCode"]).Trim()
                    .ToUpper().Equals(Convert.ToString(drs[0]["FormulaCode"]).Trim().ToUpper()))
                {
                    string tmpFormula = Convert.ToString(dr["SafeCode"]);

                    if (!(Convert.ToString(dr["MoreVariables"]) == "" || Convert.ToString(dr["MoreVariables"]) == "-1"))
                    {
                        if (FormulaMoore == null)
                        {
                            // Same lazy load as in WPFormulaMoreVariable_Update, but a missing
                            // header throws here instead of returning false.
                            FormulaMoore = ((IDALWP.IDALWPFormula)idal).WPFormulaMoreVariableHeader_Get(dal, new t_BigID(-1));
                            if (FormulaMoore == null)
                            {
                                throw new Exception("公式書寫錯誤,公式變量初始化出錯。無法獲取公式變量");

                            }
                            FormulaMoore = ((IDALWP.IDALWPFormula)idal).WPFormulaMoreVariableDetail_Get(dal, new t_BigID(-1));
                        }
                        FormulaMoore.AcceptChanges();
                        DataRow[] drsffq = FormulaMoore.Select("WPFormulaPositionID=" + dr["WPFormulaPositionID"]);
                        foreach (DataRow dri in drsffq)
                        {
                            // Each "[CodeName]" is replaced by its formula in parentheses, for
                            // example "[A]*2" with A = "W+1" becomes "(W+1)*2".
                            tmpFormula = tmpFormula.Replace("[" + dri["CodeName"] + "]", "(" + dri["Formula"] + ")");
                        }
                    }


                    foreach (DataRow f in dsConditon.Tables[IDALWPFormulaSingleCondition.DataSet_FormulaTable].Rows)
                    {
                        if (string.Compare(Convert.ToString(f["FormulaName"]).Trim(),
                            tmpFormula.Trim(), true) != 0
                            &&
                            Convert.ToString(f["FormulaCode"]).Trim()
                            .ToUpper().IndexOf(Convert.ToString(f["FormulaCode"]).Trim().ToUpper()) < 0
                            )
                        {
                            tmpFormula += "*0";
                        }


                    }

                    // The whole expression is wrapped in parentheses so that the "@code"
                    // replacement below and the evaluator see it as one term.
                    tmpFormula = $"({tmpFormula})";


                    result.EqualFormula = tmpFormula;
                    break;
                }
            }
            // DoorParmDBType is read with Field<int>, so the column must hold integers; a null
            // value throws.
            var formulalist = dsConditon.Tables[IDALWPFormulaSingleCondition.DataSet_FormulaTable].ToEnumerable().Select(r=>new Formula() {
            FormulaCode = r.Field<string>("FormulaCode"), DoorParmDBType = r.Field<int>("DoorParmDBType").ToString()
            }).ToList();
            var newformula = ServerFormula(formula, formulalist);
            // A non-empty Cause from ServerFormula throws only when AboutLanguage is not "CN";
            // otherwise evaluation continues with the result as returned.
            if (!string.IsNullOrEmpty(newformula.Cause) && CYSAREX.DWPUB.Setting.Configuration.ERPSysConfig.AboutLanguage != "CN")
            {
                throw new Exception(newformula.Cause);
            }
            // The "@code" reference is replaced by the resolved formula in parentheses, for
            // example "@W" becomes "(W*2)".
            result.EqualFormula = result.EqualFormula.Replace($"@{formula}", $"({newformula.Result})");
            // The evaluator returns a string, which is stored without conversion.
            string value = WPFormulaCalHelper.CreatePriceCalHelper().GetEqualValue(dal, result.EqualFormula);
            result.EqualValue = value;
            result.Fqnames = feildNames;

            return result;
        }


        #region 新的方法處理計算相關

        #region 工藝公式預覽

        /// <summary>
        /// 工藝計價公式的預覽
        /// </summary>
        public FormulaResult GetLValueByPriceCal2(
            DALExecuteArgs dal,
            DataSet dataSet,
            string formulaName,
            bool evalaute = true)
        {
            FormulaResult result = new FormulaResult();
            // The DataSet's tables are copied into the result so the caller receives them together
            // with the value.
            result.OrderTable = dataSet.Tables[WPFormulaParmConditon_Set.DataSet_OrderParmTable];
            result.FormulaTable = dataSet.Tables[WPFormulaParmConditon_Set.DataSet_FormulaTable];
            result.BOMElementTable = dataSet.Tables[WPFormulaParmConditon_Set.DataSet_BaseBOMElementTable];
            result.FormulaMoreVariableTable = dataSet.Tables[WPFormulaParmConditon_Set.DataSet_FormulaMoreVariableTable];
            result.FormulaMoreVariableDetailTable = dataSet.Tables[WPFormulaParmConditon_Set.DataSet_FormulaMoreVariableDetailTable];
            // BOMElementTable ends up as the other-parameter table, or as its "2" variant when
            // that table exists, since both assignments come after the base BOM element table.
            result.BOMElementTable = dataSet.Tables[WPFormulaParmConditon_Set.DataSet_OtherParmTable];
            if (dataSet.Tables.IndexOf(WPFormulaParmConditon_Set.DataSet_OtherParmTable + "2") >= 0)
            {
                result.BOMElementTable = dataSet.Tables[WPFormulaParmConditon_Set.DataSet_OtherParmTable + "2"];
            }
            result.IsPriceCal = true;
            // The door-header ID comes from the first row of the first table, in the column named
            // after the header table plus "ID".
            result.BigID = new t_BigID(dataSet.Tables[0].Rows[0][WPFormulaParmConditon_Set.DataSet_MMBOMDoorHeader + "ID"]);
            // The formula is referenced by name with an "@" prefix, for example " W " becomes
            // "@W", and ServerFormula resolves it against the code list.
            string formula = $"@{formulaName.Trim()}";

            // Description is passed as SearchWords, in addition to the code and its DB type.
            var formulalist = dataSet.Tables[IDALWPFormula.Dalset_Formula].ToEnumerable().Select(r => new Formula()
            {
                FormulaCode = r.Field<string>("FormulaCode"),
                DoorParmDBType = r.Field<int>("DoorParmDBType").ToString(),
                SearchWords = r.Field<string>("Description")
            }
            ).ToList();

            var lastFormula = ServerFormula(formula, formulalist);

            if (!string.IsNullOrEmpty(lastFormula.Cause) && CYSAREX.DWPUB.Setting.Configuration.ERPSysConfig.AboutLanguage != "CN")
            {
                throw new Exception(lastFormula.Cause);
            }
            // "*1" is appended before evaluation, for example "(W*2)" becomes "(W*2)*1".
            formula = lastFormula.Result + "*1";

            string value = WPFormulaCalHelper.CreatePriceCalHelper().GetEqualValue(dal, formula);
            result.EqualFormula = formula;
            result.EqualValue = value;
            return result;
        }

        /// <summary>
        /// 沒有呼叫smcalbom,直接從smp方法中取值.
        /// </summary>
        public object PrivewPriceCalFormula(DALExecuteArgs dal, string formulaName, string value, DataSet ds, t_BigID detailID)
        {
            FormulaResult rtx = new FormulaResult();

            // The formula is looked up by name in the "BOMDoorFormula" table of the DataSet, and
            // more-variables come from "OrderDoorFormulaMoreVariable", not from the FormulaMoore
            // cache.
            DataRow[] formularows = ds.Tables["BOMDoorFormula"].Select("FormulaName like '" + formulaName.Trim() + "'");
            if (formularows.Length <= 0)
            {
                throw new Exception("找不到此公式對應的名稱:" + formulaName.Trim());
            }

            string formula = Convert.ToString(formularows[0]["FormulaCode"]);

            foreach (DataRow dr in ds.Tables["BOMDoorFormula"].Rows)
            {
                if (string.Compare(Convert.ToString(dr["FormulaName"]).Trim(),
                    formulaName.Trim(), true) == 0 ||
                    Convert.ToString(dr["FormulaCode"]).Trim()
                    .ToUpper().Equals(Convert.ToString(formularows[0]["FormulaCode"]).Trim().ToUpper()))
                {
                    string tmpFormula = Convert.ToString(dr["SafeCode"]);

                    if (!(Convert.ToString(dr["MoreVariables"]) == ""
                        || Convert.ToString(dr["MoreVariables"]) == "-1"))
                    {

                        // Each bracketed variable of this position is replaced by its formula in
                        // parentheses, as in GetLValueByPriceCal.
                        foreach (DataRow dri in ds.Tables["OrderDoorFormulaMoreVariable"].Select("WPFormulaPositionID=" + dr["WPFormulaPositionID"]))
                        {
                            tmpFormula = tmpFormula.Replace("[" + dri["CodeName"] + "]", "(" + dri["Formula"] + ")");
                        }
                    }
                    foreach (DataRow f in ds.Tables["BOMDoorFormula"].Rows)
                    {
                        if (string.Compare(Convert.ToString(f["FormulaName"]).Trim(),
                            tmpFormula.Trim(), true) != 0
                            &&
                            Convert.ToString(f["FormulaCode"]).Trim().ToUpper().IndexOf(Convert.ToString(f["FormulaCode"]).Trim().ToUpper()) < 0)
                        {
                            tmpFormula += "*0";
                        }
                    }
                    // Other-parameter codes are replaced by the value from the column named by
                    // value. Only whole codes are replaced, so longer codes that contain a
                    // shorter one are left intact.
                    foreach (DataRow f in ds.Tables[IDALSMFormulaOtherParm.DataSet_OtherParm].Rows)
                    {
                        if (tmpFormula.Contains(Convert.ToString(f["FormulaCode"]).Trim()))
                        {
                            tmpFormula = Regex.Replace(tmpFormula,
                                "(?<!\\w)" + Regex.Escape(Convert.ToString(f["FormulaCode"]).Trim()) + "(?!\\w)",
                                m => f[value].ToString());
                        }
                    }
                    // EvalateTest is called with the DataSet before the expression is finished and
                    // evaluated.
                    EvalateTest(dal, ds);
                    // The expression is wrapped in parentheses and followed by "orderby" before it
                    // is evaluated.
                    rtx.EqualFormula = "(" + tmpFormula + ")orderby";
                    break;
                }
            }
            rtx.EqualValue = WPFormulaCalHelper.CreatePriceCalHelper().GetEqualValue(dal, rtx.EqualFormula);

            // The evaluated value is written to the invoice detail through
            // SMInvoiceDetailPriceCalUpdate, using the header ID from the first SMInvoiceDetail
            // row; the value returned by that call replaces EqualValue.
            object lastValue = ((IDAL.IDALSaleOrderSMInvoicePriceCal)CreateSaleOrderSMInvoicePriceCal())
                .SMInvoiceDetailPriceCalUpdate(
                dal,
                new t_BigID(ds.Tables["SMInvoiceDetail"].Rows[0]["SMInvoiceHeaderID"]),
                detailID,
              formulaName, new t_Float(rtx.EqualValue)
            );
            rtx.EqualValue = Convert.ToString(lastValue);
            return rtx;
        }
        #endregion
        #endregion
    }
}
