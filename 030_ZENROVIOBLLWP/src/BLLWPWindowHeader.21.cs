/*
 * Fills resultTable with glass specifications for each door/window structure row in structTable.
 * It first gathers glass details for every glass id referenced by the fields clh, cli and clj and
 * by the rows in cjo, caching them in a dictionary keyed by id. It then adds any columns of cka
 * that are missing from copyTable. Finally it maps each structure row's BOMDoorStructType to a
 * calculation mode and passes that row's formulas, the glass cache and the caller's ids to cnv,
 * which writes into resultTable.
 */
using System;
using System.Collections.Generic;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// 收集所需玻璃的信息，并按门窗结构类型逐行计算玻璃规格。
        /// </summary>
        private void cnu(DALExecuteArgs e, DataTable table, t_ID id1, t_BigID bigId, t_ID id2, t_ID id3, t_ID id4, t_ID id5, DataTable structTable, ref DataTable resultTable)
        {
            // The cache is created fresh on every call, so it only prevents repeated lookups
            // within this call; the whole dictionary is handed to cnv for each structure row.
            Dictionary<Int64, GlassInfo> glassInfos;
            glassInfos = new Dictionary<long, GlassInfo>();

            t_nDesc glassInfo1 = default(t_nDesc);
            t_nDesc glassInfo2 = default(t_nDesc);

            Int64 doubleGlassId = 0;
            Int64 innerGlassId = 0;
            Int64 outerGlassId = 0;

            // An id of zero or less means no glass is set, so no lookup happens.
            if (clh > 0)
            {
                // The ContainsKey check avoids a second GetGlassInfo call and the exception
                // Dictionary.Add throws on a duplicate key, for example when clh and cli hold the
                // same id.
                if (!glassInfos.ContainsKey(clh))
                {
                    cis.GetGlassInfo(e, new t_BigID(clh), out glassInfo1, out glassInfo2);
                    glassInfos.Add(clh, new GlassInfo(glassInfo1.Value, glassInfo2.Value));
                }
            }

            // 是否查过 窗主体玻璃
            if (cli > 0)
            {
                if (!glassInfos.ContainsKey(cli))
                {
                    cis.GetGlassInfo(e, new t_BigID(cli), out glassInfo1, out glassInfo2);
                    glassInfos.Add(cli, new GlassInfo(glassInfo1.Value, glassInfo2.Value));
                }
            }

            // 是否 查过窗内层玻璃
            if (clj > 0)
            {
                if (!glassInfos.ContainsKey(clj))
                {
                    cis.GetGlassInfo(e, new t_BigID(clj), out glassInfo1, out glassInfo2);
                    glassInfos.Add(clj, new GlassInfo(glassInfo1.Value, glassInfo2.Value));
                }
            }

            // Each cjo row may name up to three glass ids, and the shared cache means an id
            // repeated across rows is fetched only once.
            foreach (KeyValuePair<string, DataRow> entry in cjo)
            {
                // 是否查过 双夹玻璃
                doubleGlassId = ObjToLong(cph(entry.Value, "WPDoubleGlassNCodeID"));

                if (doubleGlassId > 0)
                {
                    if (!glassInfos.ContainsKey(doubleGlassId))
                    {
                        cis.GetGlassInfo(e, new t_BigID(doubleGlassId), out glassInfo1, out glassInfo2);
                        glassInfos.Add(doubleGlassId, new GlassInfo(glassInfo1.Value, glassInfo2.Value));
                    }
                }

                // The id variables are reused across iterations, but each one is reassigned from
                // the current row before it is tested.
                innerGlassId = ObjToLong(cph(entry.Value, "WPInnerGlassNCodeID"));

                if (innerGlassId > 0)
                {
                    if (!glassInfos.ContainsKey(innerGlassId))
                    {
                        cis.GetGlassInfo(e, new t_BigID(innerGlassId), out glassInfo1, out glassInfo2);
                        glassInfos.Add(innerGlassId, new GlassInfo(glassInfo1.Value, glassInfo2.Value));
                    }
                }

                outerGlassId = ObjToLong(cph(entry.Value, "WPOuterGlassNCodeID"));

                if (outerGlassId > 0)
                {
                    if (!glassInfos.ContainsKey(outerGlassId))
                    {
                        cis.GetGlassInfo(e, new t_BigID(outerGlassId), out glassInfo1, out glassInfo2);
                        glassInfos.Add(outerGlassId, new GlassInfo(glassInfo1.Value, glassInfo2.Value));
                    }
                }
            }

            DataTable copyTable = (DataTable)csv(structTable);

            // For each column of cka, cqa checks whether copyTable already has that column name,
            // and csp adds the column only when it is absent.
            foreach (DataColumn column in cpz(cka))
            {
                if (!cqa(cpz(copyTable), csw(column)))
                {
                    csp(cpz(copyTable), csw(column), csx(column));
                }
            }

            // The loop reads from structTable itself, not from copyTable.
            foreach (DataRow row in cpe(structTable))
            {
                int structType = ObjToInt(cph(row, "BOMDoorStructType"));
                string heightFormula = cph(row, "HeightFormula").ToString();
                string widthFormula = cph(row, "WidthFormula").ToString();
                string needQtyFormula = cph(row, "NeedQtyFormula").ToString();
                decimal glassSpaceWidth = ObjToDecimal(cph(row, "GlassSpaceWidth"));
                string leafName = cph(row, "LeafName").ToString();
                int installType = ObjToInt(cph(row, "InstallType"));
                string structCodeKey = cph(row, "StructCodeKey").ToString();
                long unitProgramId = ObjToLong(cph(row, "UnitProgramID"));
                int glassInstallType = ObjToInt(cph(row, "GlassInstallType"));
                t_nDesc glassDescription = new t_nDesc(cph(row, "GlassDescription"));
                string formulaW = cph(row, "FormulaW").ToString();
                string formulaWText = cph(row, "FormulaWText").ToString();
                string formulaWValueText = cph(row, "FormulaWValueText").ToString();
                string formulaWValue = cph(row, "FormulaWValue").ToString();
                string formulaH = cph(row, "FormulaH").ToString();
                string formulaHText = cph(row, "FormulaHText").ToString();
                string formulaHValueText = cph(row, "FormulaHValueText").ToString();
                string formulaHValue = cph(row, "FormulaHValue").ToString();
                // DBNull is checked explicitly, so a missing custom id becomes 0 and a missing
                // custom name becomes an empty string.
                int customId = (cph(row, "UnitProgramCustomID") == DBNull.Value) ? 0 : ObjToInt(cph(row, "UnitProgramCustomID"));
                string customName = (cph(row, "UnitProgramCustomName") == DBNull.Value) ? "" : cph(row, "UnitProgramCustomName").ToString();

                int calcType;
                // The structure type selects the calculation mode passed to cnv. For example, type
                // 73 gives 1; type 83 gives 4 when ckt is true and 2 otherwise; type 84 gives 3
                // only when ckt is false and is skipped when it is true. Any type not listed, such
                // as 100, skips the row.
                switch (structType)
                {
                    case 73:
                    case 74:
                    case 90:
                    case 91:
                    case 92:
                    case 233:
                        calcType = 1;
                        break;
                    case 83:
                    case 85:
                    case 94:
                    case 96:
                    case 98:
                        calcType = ckt ? 4 : 2;
                        break;
                    case 84:
                    case 86:
                    case 95:
                    case 97:
                    case 99:
                        if (ckt)
                        {
                            continue;
                        }
                        calcType = 3;
                        break;
                    default:
                        continue;
                }

                // resultTable is passed by ref so cnv can add to or replace it, and results from
                // successive structure rows build up in the same table.
                cnv(e, heightFormula, widthFormula, needQtyFormula, glassInfos, new t_ID(calcType), new t_Desc(leafName), new t_BigID(unitProgramId), id1, bigId, new t_ID(structType), id2, id3, id4, id5, new t_ID(glassInstallType), glassDescription, new t_Status((object)installType), new t_Qty(glassSpaceWidth), new t_nDesc(structCodeKey), new t_nText(formulaW), new t_nText(formulaWText), new t_nText(formulaWValueText), new t_nText(formulaWValue), new t_nText(formulaH), new t_nText(formulaHText), new t_nText(formulaHValueText), new t_nText(formulaHValue), customId, customName, table, ref resultTable);
            }
        }
    }
}
