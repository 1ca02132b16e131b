/*
 * Builds one priced subject row for an invoice detail and appends it to drBill, but only when the
 * computed amount is non-zero. A parameter set is first assembled from the shared collections dfb,
 * dfc, dfd, dfe and dff, then overridden by rows that dfu returns for the program type and dfv
 * returns for the program name. Codes that dtProgWP (inline SQL) or dtProgFormula (formula text
 * fetched through dex) define as formulas are taken out of that set. dfs and
 * dew.GetFormulaParmValue_All then evaluate them. A second evaluation resolves the price codes
 * Z_SJ, Z_JJ, Z_DJ and Z_ZK. Quantity, price, discount and amount come from those values and from
 * an area chosen by WPProgramType; dfh, dez and dfa are written along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.Base;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {
        /// <summary>
        /// Returns nothing; its only output is the row added to drBill. s becomes InvoiceDetailID,
        /// and o and e are only passed on to dfs and the evaluators. ds must hold the parameter
        /// rows and, depending on WPProgramType, a Frame, Leaf or Fan table.
        /// </summary>
        private void dfx(DALExecuteArgs e, t_BigID o, t_BigID s, DataSet ds, DataTable drBill, string ProgramType, string ProgramName, string WPType, string DoorSNNameMC, string DozSizeDes, int WPProgramType, DataTable dtProgWP, DataTable dtProgFormula, t_nDesc WPSubjectName, t_BigID ItemNCodeID, string ItemUOM)
        {
            // This filter object carries ProgramType in dnt, and its dnu predicate narrows leaf
            // rows later, for program type 4 only.
            BLLSMInvoiceDetailWPSubject.bx rowFilter = new BLLSMInvoiceDetailWPSubject.bx();
            rowFilter.dnt = ProgramType;

            // Three parallel lists indexed alike, plus two dictionaries keyed by code, form the
            // working parameter set. Every update below changes all of them together so an index
            // or key stays consistent.
            List<int> parmDBTypes = new List<int>();
            List<string> parmCodes = new List<string>();
            List<string> parmValues = new List<string>();
            Dictionary<string, string> dicParmCodeValue = new Dictionary<string, string>();
            Dictionary<string, int> dicParmCodeDBType = new Dictionary<string, int>();
            // AddRange and the loops copy into new local collections, so the removals and
            // overrides below leave the source lists untouched.
            parmDBTypes.AddRange(dfb);
            parmCodes.AddRange(dfc);
            parmValues.AddRange(dfd);
            foreach (string key in dfe.Keys)
            {
                dicParmCodeValue.Add(key, dfe[key]);
            }
            foreach (string key in dff.Keys)
            {
                dicParmCodeDBType.Add(key, dff[key]);
            }

            #region 组装方程式
            // Type-level parameters are applied first. An existing code is overwritten in place,
            // keeping its index; a new code is appended.
            if (ProgramType != "")
            {
                foreach (DataRow drParm in dfu(ds, ProgramType).Rows)
                {
                    int dbType = Convert.ToInt32(drParm["ParmDBType"]);
                    string parmCode = drParm["ParmCode"].ToString();
                    string parmValue = drParm["ParmValue"].ToString();
                    int index = -1;
                    if (parmCodes.Contains(parmCode))
                        index = parmCodes.IndexOf(parmCode);
                    if (index >= 0)
                    {
                        parmDBTypes[index] = dbType;
                        parmCodes[index] = parmCode;
                        parmValues[index] = parmValue;
                        dicParmCodeValue.Remove(parmCode);
                        // A dictionary entry is replaced by Remove then Add, because Add alone
                        // throws on an existing key.
                        dicParmCodeValue.Add(parmCode, parmValue);
                        dicParmCodeDBType.Remove(parmCode);
                        dicParmCodeDBType.Add(parmCode, dbType);
                    }
                    else
                    {
                        parmDBTypes.Add(dbType);
                        parmCodes.Add(parmCode);
                        parmValues.Add(parmValue);
                        dicParmCodeValue.Add(parmCode, parmValue);
                        dicParmCodeDBType.Add(parmCode, dbType);
                    }
                }
            }

            // Name-level parameters run after the type-level ones, so for a shared code the value
            // from dfv wins. They are read only when ProgramType is also non-empty.
            if (ProgramType != "" && ProgramName != "")
            {
                foreach (DataRow drParm in dfv(ds, ProgramName).Rows)
                {
                    int dbType = Convert.ToInt32(drParm["ParmDBType"]);
                    string parmCode = drParm["ParmCode"].ToString();
                    string parmValue = drParm["ParmValue"].ToString();
                    int index = -1;
                    if (parmCodes.Contains(parmCode))
                        index = parmCodes.IndexOf(parmCode);
                    if (index >= 0)
                    {
                        parmDBTypes[index] = dbType;
                        parmCodes[index] = parmCode;
                        parmValues[index] = parmValue;
                        dicParmCodeValue.Remove(parmCode);
                        dicParmCodeValue.Add(parmCode, parmValue);
                        dicParmCodeDBType.Remove(parmCode);
                        dicParmCodeDBType.Add(parmCode, dbType);
                    }
                    else
                    {
                        parmDBTypes.Add(dbType);
                        parmCodes.Add(parmCode);
                        parmValues.Add(parmValue);
                        dicParmCodeValue.Add(parmCode, parmValue);
                        dicParmCodeDBType.Add(parmCode, dbType);
                    }
                }
            }

            Dictionary<string, string> dicConditionParmCodeValue = new Dictionary<string, string>();
            List<string> formulaCodes = new List<string>();
            List<string> sqlList = new List<string>();

            // Formula codes are trimmed and upper-cased before matching, so " z_dj " becomes
            // "Z_DJ". Any fixed parameter with the same code is removed, so the formula result
            // replaces it.
            foreach (DataRow drFormula in dtProgWP.Rows)
            {
                string formulaCode = drFormula["FormulaCode"].ToString().Trim().ToUpper();
                string formulaSQL = drFormula["FormulaSQL"].ToString().Trim();
                int dbType = Convert.ToInt32(drFormula["DoorParmDBType"]);
                if (dicParmCodeValue.ContainsKey(formulaCode))
                {
                    int index = parmCodes.IndexOf(formulaCode);
                    parmCodes.Remove(formulaCode);
                    parmDBTypes.RemoveAt(index);
                    parmValues.RemoveAt(index);
                    dicParmCodeValue.Remove(formulaCode);
                    dicParmCodeDBType.Remove(formulaCode);
                }
                // DB type 2 wraps the SQL in a zero-decimal round, so "a*b" becomes
                // "round(a*b,0)".
                if (formulaSQL != "" && dbType == 2)
                    formulaSQL = "round(" + formulaSQL.Trim() + ",0)";
                // Only the first formula for a code is kept. Because dtProgWP is read before
                // dtProgFormula, an inline SQL formula takes precedence over a stored one with the
                // same code.
                if (formulaCodes.Contains(formulaCode))
                    continue;
                formulaCodes.Add(formulaCode);
                sqlList.Add(formulaSQL);
                dicParmCodeDBType.Add(formulaCode, dbType);
            }

            foreach (DataRow drFormula in dtProgFormula.Rows)
            {
                string formulaCode = drFormula["FormulaCode"].ToString().Trim().ToUpper();
                long formulaID = Convert.ToInt64(drFormula["FormulaID"]);
                int dbType = Convert.ToInt32(drFormula["DoorParmDBType"]);
                if (dicParmCodeValue.ContainsKey(formulaCode))
                {
                    int index = parmCodes.IndexOf(formulaCode);
                    parmCodes.Remove(formulaCode);
                    parmDBTypes.RemoveAt(index);
                    parmValues.RemoveAt(index);
                    dicParmCodeValue.Remove(formulaCode);
                    dicParmCodeDBType.Remove(formulaCode);
                }
                if (formulaCodes.Contains(formulaCode))
                    continue;
                t_nText formulaText = default(t_nText);
                List<string> formulaParms = new List<string>();
                // Fetches the formula text for formulaID and returns, through formulaParms, the
                // parameter codes it uses. The known parameter and formula codes are passed in
                // with it.
                dex.WPFormula_GetFormula(e, new t_BigID(new long?(formulaID)), ref formulaText, dfc, formulaCodes, out formulaParms, formulaCode);
                formulaText.IsNullToEmpty();
                string formulaSQL = formulaText.Value;
                formulaCodes.Add(formulaCode);
                sqlList.Add(formulaSQL);
                dicParmCodeDBType.Add(formulaCode, dbType);
                // dez records which codes already have a parameter list in dfa, so dfa.Add is not
                // given the same code twice.
                if (dez.Contains(formulaCode))
                    continue;
                dez.Add(formulaCode);
                dfa.Add(formulaCode, formulaParms);
            }

            List<string> listFormulaID = new List<string>();
            // dfh is a label ("formula block") that is passed to both evaluation calls below.
            dfh = "公式块";
            // dfs is handed the collected codes and SQL together with the parameter set, and
            // GetFormulaParmValue_All then evaluates them. The lookups further down read their
            // results from dicParmCodeValue.
            dfs(e, o, listFormulaID, formulaCodes, sqlList, dicConditionParmCodeValue, dicParmCodeDBType, parmCodes, parmValues, parmDBTypes);
            dew.GetFormulaParmValue_All(e, listFormulaID, dicConditionParmCodeValue, dicParmCodeDBType, parmCodes, parmValues, parmDBTypes, dicParmCodeValue, dfh);
            #endregion

            #region 计算
            // Z_SJ and Z_JJ are both evaluated from DozSizeDes, and Z_DJ from DoorSNNameMC. Z_ZK
            // is the constant 100, which later works as a percentage: 100 gives a factor of 1. The
            // Z_IA entries carry empty expressions.
            Dictionary<string, string> dicPriceFormula = new Dictionary<string, string>();
            dicPriceFormula.Add("Z_SJ", DozSizeDes);
            dicPriceFormula.Add("Z_JJ", DozSizeDes);
            dicPriceFormula.Add("Z_DJ", DoorSNNameMC);
            dicPriceFormula.Add("Z_ZK", "100");
            dicPriceFormula.Add("Z_IA1", "");
            dicPriceFormula.Add("Z_IA2", "");
            dicPriceFormula.Add("Z_IA4", "");

            // The collections are reset so the second evaluation sees only the price codes, while
            // the parameter set filled by the first pass is still passed in.
            dicConditionParmCodeValue = new Dictionary<string, string>();
            formulaCodes = new List<string>();
            sqlList = new List<string>();
            listFormulaID = new List<string>();
            foreach (string key in dicPriceFormula.Keys)
            {
                string formulaSQL = dicPriceFormula[key];
                if (formulaCodes.Contains(key))
                    continue;
                formulaCodes.Add(key);
                sqlList.Add(formulaSQL);
            }
            if (listFormulaID.Count == 0)
                dfs(e, o, listFormulaID, formulaCodes, sqlList, dicConditionParmCodeValue, dicParmCodeDBType, parmCodes, parmValues, parmDBTypes);
            dew.GetFormulaParmValue_All(e, listFormulaID, dicConditionParmCodeValue, dicParmCodeDBType, parmCodes, parmValues, parmDBTypes, dicParmCodeValue, dfh);
            #endregion

            #region 生成Item
            // NewRow only creates a detached row with drBill's schema. The early return below
            // discards it without touching the table.
            DataRow drSubject = drBill.NewRow();
            drSubject["InvoiceDetailID"] = s.Value;
            drSubject["WPSubjectName"] = WPSubjectName.Value;
            drSubject["WPSubjectType"] = 0;
            drSubject["SubjectFactQty"] = 0;
            drSubject["SubjectPriceQty"] = 0;
            drSubject["SubjectPrice"] = 0;
            drSubject["SubjectDiscount"] = 0;
            drSubject["SubjectAmount"] = 0;
            drSubject["SubjectUOM"] = ItemUOM;
            drSubject["SNDescription"] = "";
            drSubject["DoorSNNameType"] = 0;
            drSubject["DetailIndex"] = 0;
            // Program type 8 is flagged as 1; every other type is flagged as 0.
            drSubject["WPProgramSubjectType"] = WPProgramType == 8 ? 1 : 0;

            if (drBill.Columns.Contains("SingleNumName"))
            {
                // Takes the segment before the first underscore, so "AB_12" gives "AB". An empty
                // ProgramType splits to a single "", which makes the row fall back to WPType.
                drSubject["SingleNumName"] = ProgramType.Split('_').FirstOrDefault();
                if (drSubject["SingleNumName"].ToString() == "")
                    drSubject["SingleNumName"] = WPType;
            }

            if (drBill.Columns.Contains("BOMDoorShapeIndexName"))
                drSubject["BOMDoorShapeIndexName"] = ProgramType.Split('_').FirstOrDefault(BLLSMInvoiceDetailWPSubject.bt.dkm.dmk);

            // These optional columns are written only when drBill defines them.
            if (drBill.Columns.Contains("ItemNCodeID"))
                drSubject["ItemNCodeID"] = ItemNCodeID.Value;

            // The indexers require Z_DJ, Z_SJ, Z_JJ and Z_ZK to be present in dicParmCodeValue
            // after evaluation, or they throw KeyNotFoundException. TryParse uses the current
            // culture and leaves 0 on failure, and a zero price or discount makes the amount zero,
            // so no row is added.
            decimal ParmDJ = 0;
            decimal.TryParse(dicParmCodeValue["Z_DJ"], out ParmDJ);
            decimal Parmc = 0;
            decimal.TryParse(dicParmCodeValue["Z_SJ"], out Parmc);
            decimal Parmp = 0;
            decimal.TryParse(dicParmCodeValue["Z_JJ"], out Parmp);
            decimal ParmZK = 0;
            decimal.TryParse(dicParmCodeValue["Z_ZK"], out ParmZK);

            // Each program type takes its area from a different parameter: movable total area for
            // 5, window area for 1 and 8, glass sash area for 7, fixed total area for 2 and fixed
            // area for 4. Types 3 and 6 use DozSizeDes directly. A missing key or any other type
            // keeps "0", which yields no row.
            string areaValue = "0";
            switch (WPProgramType)
            {
                case 5:
                    if (dicParmCodeValue.ContainsKey("活动位总面积"))
                        areaValue = dicParmCodeValue["活动位总面积"];
                    break;
                case 3:
                case 6:
                    areaValue = DozSizeDes;
                    break;
                case 1:
                case 8:
                    if (dicParmCodeValue.ContainsKey("窗面积"))
                        areaValue = dicParmCodeValue["窗面积"];
                    break;
                case 7:
                    if (dicParmCodeValue.ContainsKey("玻璃扇面积"))
                        areaValue = dicParmCodeValue["玻璃扇面积"];
                    break;
                case 2:
                    if (dicParmCodeValue.ContainsKey("固定位总面积"))
                        areaValue = dicParmCodeValue["固定位总面积"];
                    break;
                case 4:
                    if (dicParmCodeValue.ContainsKey("固定位面积"))
                        areaValue = dicParmCodeValue["固定位面积"];
                    break;
                default:
                    break;
            }

            decimal fullWidth = 0;
            decimal fullHeight = 0;
            // Widths and heights are summed over the matching plan rows and stored in ItemAttrib1
            // and ItemAttrib2. Frames are filtered by FrameN, leaves by FrameN, and fans by
            // FanName; an empty filter value takes all rows. Other types leave both sums at 0.
            if (WPProgramType == 1 || WPProgramType == 8)
            {
                DataTable dtWPPlan = ds.Tables["Frame"];
                List<DataRow> drarWPPlan = new List<DataRow>();
                if (WPType == "")
                    drarWPPlan = dtWPPlan.Rows.OfType<DataRow>().ToList();
                else
                    drarWPPlan = dtWPPlan.Select(string.Format("FrameN = '{0}'", (WPType ?? "").Replace("'", "''"))).ToList();
                foreach (DataRow drWPPlan in drarWPPlan)
                {
                    decimal fW = this.Factory.cae.decimalParseNull(drWPPlan["FW"]);
                    decimal fH = this.Factory.cae.decimalParseNull(drWPPlan["FH"]);
                    fullWidth = fullWidth + fW;
                    fullHeight = fullHeight + fH;
                }
            }
            else if (WPProgramType == 2 || WPProgramType == 4)
            {
                DataTable dtLeafPlan = ds.Tables["Leaf"];
                List<DataRow> drarLeafPlan = new List<DataRow>();
                if (dtLeafPlan.Rows.Count > 0)
                {
                    if (WPType == "")
                        drarLeafPlan = dtLeafPlan.Rows.OfType<DataRow>().ToList();
                    else
                        drarLeafPlan = dtLeafPlan.Select(string.Format("FrameN = '{0}'", (WPType ?? "").Replace("'", "''"))).ToList();
                }
                // For type 4 only, leaf rows are further narrowed by the filter built at the start
                // from ProgramType.
                if (WPProgramType == 4)
                    drarLeafPlan = drarLeafPlan.Where(rowFilter.dnu).ToList();
                foreach (DataRow drLeafPlan in drarLeafPlan)
                {
                    decimal disW = this.Factory.cae.decimalParseNull(drLeafPlan["DisW"]);
                    decimal disH = this.Factory.cae.decimalParseNull(drLeafPlan["DisH"]);
                    fullWidth = fullWidth + disW;
                    fullHeight = fullHeight + disH;
                }
            }
            else if (WPProgramType == 7)
            {
                DataTable dtFanPlan = ds.Tables["Fan"];
                List<DataRow> drarFanPlan = new List<DataRow>();
                if (dtFanPlan.Rows.Count > 0)
                {
                    if (ProgramName == "")
                        drarFanPlan = dtFanPlan.Rows.OfType<DataRow>().ToList();
                    else
                        drarFanPlan = dtFanPlan.Select(string.Format("FanName = '{0}'", (ProgramName ?? "").Replace("'", "''"))).ToList();
                }
                foreach (DataRow drFanPlan in drarFanPlan)
                {
                    decimal fW = this.Factory.cae.decimalParseNull(drFanPlan["FW"]);
                    decimal fH = this.Factory.cae.decimalParseNull(drFanPlan["FH"]);
                    fullWidth = fullWidth + fW;
                    fullHeight = fullHeight + fH;
                }
            }

            // The quantity is area times Z_JJ, and the amount is price times quantity times Z_ZK /
            // 100. For example, area 2.5, Z_JJ 1, Z_DJ 120 and Z_ZK 90 give a quantity of 2.5 and
            // an amount of 270.
            decimal ParmValue = this.Factory.cae.decimalParseNull(areaValue) * Parmp;
            decimal ParmValue100 = ParmDJ * ParmValue * ParmZK / 100;
            // A zero amount ends the method before the row is added, so zero-area or zero-price
            // subjects produce no line.
            if (ParmValue100 == decimal.Zero)
                return;

            drSubject["SubjectFactQty"] = ParmValue;
            drSubject["SubjectPriceQty"] = ParmValue;
            drSubject["SubjectPrice"] = ParmDJ;
            drSubject["SubjectDiscount"] = ParmZK;
            // The amount is rounded to two places with midpoint away from zero, so 12.345 becomes
            // 12.35.
            drSubject["SubjectAmount"] = Math.Round(ParmValue100, 2, MidpointRounding.AwayFromZero);
            // Unlike the guarded columns above, these two are written unconditionally, so drBill
            // must define them or the setter throws.
            drSubject["ItemAttrib1"] = fullWidth;
            drSubject["ItemAttrib2"] = fullHeight;

            drBill.Rows.Add(drSubject);
            #endregion
        }
    }
}
