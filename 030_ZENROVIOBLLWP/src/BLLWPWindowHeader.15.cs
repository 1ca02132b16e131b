/*
 * Builds a parameter collection for one structure row by gathering parameter definitions from
 * several sources in a fixed order and passing each one to BuildParameters. The sources are, in
 * order: the ckn entries with values taken from structRow, the ckm and ckl entries, the gauge
 * variables, the JW and JH sizes, the rows of the formula table, the DW and DH unit formulas, and
 * finally the rows of bomParamTable. The parameters, message and paramCodes arguments are passed
 * by ref and accumulate across all of these steps. Because later sources only add codes not yet in
 * paramCodes, an earlier source wins whenever two sources share a code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;


namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// Formula and BOM rows whose code is already in paramCodes are skipped entirely, not even
        /// passed to BuildParameters. Entries from the earlier sources are always built and only
        /// their registration is skipped.
        /// </summary>
        private void cna(DALExecuteArgs e, t_BigID ownerId, DataRow sourceRow, t_BigID seriesId, DataRow structRow, DataTable bomParamTable, ref TSDbParameterCollection parameters, ref string message, ref Dictionary<string, ParamCodeInfo> paramCodes)
        {
            // Each optional structRow setting keeps its default (0, false or empty) unless the cqa
            // check for that name passes, so a row without the setting still produces parameters.
            int cellConvertType = 0;
            if (cqa(cpz(cpy(structRow)), "CellConvertType"))
            {
                cellConvertType = ObjToInt(cph(structRow, "CellConvertType"));
            }

            bool isContainScreen = false;
            if (cqa(cpz(cpy(structRow)), "IsContainScreen"))
            {
                isContainScreen = ObjToBool(cph(structRow, "IsContainScreen"));
            }

            bool isContainLayer = false;
            if (cqa(cpz(cpy(structRow)), "IsContainLayer"))
            {
                isContainLayer = ObjToBool(cph(structRow, "IsContainLayer"));
            }

            bool isContainAgainstLine = false;
            if (cqa(cpz(cpy(structRow)), "IsContainAgainstLine"))
            {
                isContainAgainstLine = ObjToBool(cph(structRow, "IsContainAgainstLine"));
                // If any row matches the filter "StructType = 238", isContainAgainstLine is forced
                // back to false. When the IsContainAgainstLine check itself fails, it is already
                // false.
                if (((IEnumerable<DataRow>)crv(cpy(structRow), "StructType = 238")).Count() > 0)
                {
                    isContainAgainstLine = false;
                }
            }

            int screenWaistType = 0;
            if (cqa(cpz(cpy(structRow)), "ScreenWaistType"))
            {
                screenWaistType = ObjToInt(cph(structRow, "ScreenWaistType"));
            }

            string specialGauge = "";
            if (cqa(cpz(cpy(structRow)), "SpecialGauge"))
            {
                specialGauge = cph(structRow, "SpecialGauge").ToString();
            }

            string leafName = "";
            if (cqa(cpz(cpy(structRow)), "LeafName"))
            {
                leafName = cph(structRow, "LeafName").ToString();
            }

            int structItem = 0;
            if (cqa(cpz(cpy(structRow)), "StructItem"))
            {
                structItem = ObjToInt(cph(structRow, "StructItem"));
            }

            int filterInstallLocation = 0;
            if (cqa(cpz(cpy(structRow)), "FilterInstallLocation"))
            {
                filterInstallLocation = ObjToInt(cph(structRow, "FilterInstallLocation"));
            }

            // Unlike the structRow settings above, this value is read from sourceRow without a
            // guard.
            string sourceSpecialGauge = cph(sourceRow, "SpecialGauge").ToString();

            Dictionary<string, ParamCodeInfo> structParams = new Dictionary<string, ParamCodeInfo>();
            foreach (KeyValuePair<string, ParamCodeInfo> item in ckn)
            {
                // Flag settings become the strings "1" or "0". For example, isContainLayer true
                // sets both P_ICS and T_ICS to "1". Keys that match no branch keep the ParmValue
                // returned by cqc.
                ParamCodeInfo param = (ParamCodeInfo)cqc(item.Value);
                if (cqb(item.Key, "P_IFC") || cqb(item.Key, "P_IAC"))
                {
                    param.ParmValue = cellConvertType.ToString();
                }
                else if (cqb(item.Key, "P_ICS") || cqb(item.Key, "T_ICS"))
                {
                    param.ParmValue = isContainLayer ? "1" : "0";
                }
                else if (cqb(item.Key, "P_ICA"))
                {
                    param.ParmValue = isContainAgainstLine ? "1" : "0";
                }
                else if (cqb(item.Key, "P_IPC") || cqb(item.Key, "T_PIC"))
                {
                    param.ParmValue = isContainScreen ? "1" : "0";
                }
                else if (cqb(item.Key, "T_SCW"))
                {
                    param.ParmValue = screenWaistType.ToString();
                }
                structParams.Add(item.Key, param);
            }

            // Applies only to struct items 32, 35 and 46 when crh(leafName, "A") holds. For
            // example, item 35 with filterInstallLocation 2 sets WPG_FTT to "1" and WPG_SGL to
            // "2". Absent keys are not added.
            if ((structItem == 32 || structItem == 35 || structItem == 46) && crh(leafName, "A"))
            {
                if (structParams.ContainsKey("WPG_FTT"))
                {
                    structParams["WPG_FTT"].ParmValue = "1";
                }
                if (structParams.ContainsKey("WPG_SGL"))
                {
                    structParams["WPG_SGL"].ParmValue = filterInstallLocation.ToString();
                }
            }

            Dictionary<string, ParamCodeInfo> gaugeParams = new Dictionary<string, ParamCodeInfo>();
            // Both gauge strings, the one from sourceRow and the one from structRow, feed
            // gaugeParams, which is built up through the ref argument.
            SplitFormulaVariables(sourceSpecialGauge, specialGauge, ref gaugeParams);

            // When the same key appears in more than one source, BuildParameters runs once per
            // occurrence, but paramCodes keeps the entry from the first source in this order.
            foreach (Dictionary<string, ParamCodeInfo> source in new Dictionary<string, ParamCodeInfo>[] { ckm, ckl, structParams, gaugeParams })
            {
                foreach (KeyValuePair<string, ParamCodeInfo> item in source)
                {
                    BuildParameters(e, item.Value, paramCodes, ref parameters, ref message);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        paramCodes.Add(item.Key, (ParamCodeInfo)cqc(item.Value));
                    }
                }
            }

            // The width and height are Decimal parameters whose formula text comes from SizeW and
            // SizeH. These cph reads on structRow are not guarded by cqa.
            ParamCodeInfo widthParam = new ParamCodeInfo("JW", enDoorParmDBType.Decimal, "JW", "", (string)cpv(cph(structRow, "SizeW").ToString(), new char[0]), true);
            ParamCodeInfo heightParam = new ParamCodeInfo("JH", enDoorParmDBType.Decimal, "JH", "", (string)cpv(cph(structRow, "SizeH").ToString(), new char[0]), true);
            BuildParameters(e, widthParam, paramCodes, ref parameters, ref message);
            BuildParameters(e, heightParam, paramCodes, ref parameters, ref message);
            if (!paramCodes.ContainsKey("JW"))
            {
                paramCodes.Add("JW", widthParam);
            }
            if (!paramCodes.ContainsKey("JH"))
            {
                paramCodes.Add("JH", heightParam);
            }

            DataTable formulaTable = (DataTable)crw(civ, e, seriesId, ownerId);
            try
            {
                IEnumerator formulaRows = (IEnumerator)cpt(cpe(formulaTable));
                try
                {
                    while (cpx(formulaRows))
                    {
                        DataRow row = (DataRow)cpu(formulaRows);
                        string formulaCode = (string)cpv(cph(row, "FormulaCode").ToString(), new char[0]);
                        int dbType = ObjToInt(cph(row, "DoorParmDBType"));
                        string formulaSql = (string)cpv(cph(row, "FormulaSQL").ToString(), new char[0]);
                        // Every formula code is recorded in ckp, including codes skipped just
                        // below because they are already present.
                        if (!ckp.Contains(formulaCode))
                        {
                            ckp.Add(formulaCode);
                        }
                        // A code already defined by an earlier source is not overridden by the
                        // formula table.
                        if (paramCodes.ContainsKey(formulaCode))
                        {
                            continue;
                        }
                        ParamCodeInfo formulaParam = new ParamCodeInfo((string)cpw(formulaCode), (enDoorParmDBType)dbType, formulaCode, "", formulaSql, true);
                        BuildParameters(e, formulaParam, paramCodes, ref parameters, ref message);
                        paramCodes.Add(formulaCode, formulaParam);
                    }
                }
                finally
                {
                    // Both the enumerator and the table are disposed in finally blocks, so they
                    // are released even if BuildParameters throws partway through the loop.
                    IDisposable disposable = formulaRows as IDisposable;
                    if (disposable != null)
                    {
                        cpi(disposable);
                    }
                }
            }
            finally
            {
                if (formulaTable != null)
                {
                    cpi(formulaTable);
                }
            }

            DataTable unitTable = (DataTable)crx(ciw, e, seriesId, ownerId);
            try
            {
                // DW and DH come only from the first unit row. With an empty table, neither is
                // built.
                if (cpf(cpe(unitTable)) > 0)
                {
                    string widthFormula = cph(cpg(cpe(unitTable), 0), "WidthFormula").ToString();
                    string heightFormula = cph(cpg(cpe(unitTable), 0), "HeightFormula").ToString();
                    ParamCodeInfo doorWidthParam = new ParamCodeInfo("DW", enDoorParmDBType.Decimal, "DW", "", widthFormula, true);
                    ParamCodeInfo doorHeightParam = new ParamCodeInfo("DH", enDoorParmDBType.Decimal, "DH", "", heightFormula, true);
                    BuildParameters(e, doorWidthParam, paramCodes, ref parameters, ref message);
                    if (!paramCodes.ContainsKey("DW"))
                    {
                        paramCodes.Add("DW", doorWidthParam);
                    }
                    BuildParameters(e, doorHeightParam, paramCodes, ref parameters, ref message);
                    if (!paramCodes.ContainsKey("DH"))
                    {
                        paramCodes.Add("DH", doorHeightParam);
                    }
                }
            }
            finally
            {
                if (unitTable != null)
                {
                    cpi(unitTable);
                }
            }

            // BOM rows are processed last, so they only fill codes that no earlier source defined.
            IEnumerator bomRows = (IEnumerator)cpt(cpe(bomParamTable));
            try
            {
                while (cpx(bomRows))
                {
                    DataRow row = (DataRow)cpu(bomRows);
                    string bomParmCode = (string)cpw(cpv(cph(row, "BOMParmCode").ToString(), new char[0]));
                    int dbType = ObjToInt(cph(row, "DoorParmDBType"));
                    string bomParmValue = (string)cpv(cph(row, "BOMParmValue").ToString(), new char[0]);
                    if (paramCodes.ContainsKey(bomParmCode))
                    {
                        continue;
                    }
                    // Unlike the other parameters, bomParmValue is passed as both the fourth and
                    // the fifth argument, and the last argument is false.
                    ParamCodeInfo bomParam = new ParamCodeInfo(bomParmCode, (enDoorParmDBType)dbType, bomParmCode, bomParmValue, bomParmValue, false);
                    BuildParameters(e, bomParam, paramCodes, ref parameters, ref message);
                    // This check repeats after BuildParameters, which is handed paramCodes. If
                    // that call has already added the code, the check keeps Add from throwing on a
                    // duplicate key.
                    if (!paramCodes.ContainsKey(bomParmCode))
                    {
                        paramCodes.Add(bomParmCode, bomParam);
                    }
                }
            }
            finally
            {
                IDisposable disposable = bomRows as IDisposable;
                if (disposable != null)
                {
                    cpi(disposable);
                }
            }
        }
    }
}
