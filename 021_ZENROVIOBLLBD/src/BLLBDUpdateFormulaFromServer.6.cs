/*
 * Writes one product, with its formulas and BOM structure, through awv, turning every copied row's
 * old ids into new ones. It first settles the product name and rejects a name that
 * VerifyItemExists reports as existing. It then inserts the product, with a unique code, when avq
 * holds no id, and otherwise updates the product under that id. Next it copies the common formulas
 * and multi-object variables. For each BOM header in awi it copies the header and then its
 * details, detail formulas, parameters, rule formulas, value limits, header formulas and variables
 * in that order, so later steps can read the id maps that earlier steps fill. avz collects
 * old-to-new item ids and is handed to aqc at the end unless awt is 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLBD;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDUpdateFormulaFromServer : BLLObjectBase
    {
        private sealed partial class ak
        {
            internal void aww(DALExecuteArgs e)
            {
                awv.aqj(e, avo, avp);
                axb(awv.apr, e, avq);

                // A null or blank name falls back to the NCodeName already in avs, so the
                // existence check below always has a name to test.
                if (avr.Value == null || avr.Value.ToString() == "")
                {
                    avr.Value = avs["NCodeName"].ToString();
                }

                t_Bool exists = default(t_Bool);
                // The name check runs for new and existing products alike, and a result of 1
                // aborts the whole method before anything is written.
                awv.apr.VerifyItemExists(e, avq, avr, ref exists);
                if (exists.Value == 1)
                {
                    throw new Exception("该产品名称已存在，请重新命名一个不存在的产品名称！");
                }

                // No product id, either 0 or null, means a new product, so a code is generated and
                // both rows are inserted; otherwise both rows are updated under the existing id.
                if (avq.Value == 0 || avq.Value == null)
                {
                    //新产品：编码重复时追加序号
                    string baseCode = avs["NCode"].ToString().TrimEnd();
                    // The suffix is always appended to the trimmed base code, not to the last try:
                    // if axg reports "ABC" as taken it tries "ABC1", then "ABC2", and stops at the
                    // first code it does not report.
                    int suffix = 1;
                    string newCode = baseCode;
                    while (axg(awv.apr, avt, new t_nDesc(newCode), new t_ID(3)))
                    {
                        newCode = baseCode + suffix;
                        suffix++;
                    }

                    avs["NCodeName"] = avr.Value;
                    avs["NCode"] = newCode;
                    long newItemId;
                    // The id returned through the out parameter becomes the product id in avq, and
                    // the next line copies it into avu so the MMItemBase row points at this
                    // BDNCode row.
                    awv.aqg(e, avs, "BDNCode", false, "NCodeItemID", out newItemId);
                    avq.Value = newItemId;

                    avu["NCodeItemID"] = avq.Value;
                    // The property id is remapped through apv only when present, and a DBNull
                    // property is written unchanged.
                    if (avu["ItemPropertyNCodeID01"] != DBNull.Value)
                    {
                        long propertyId = Convert.ToInt64(avu["ItemPropertyNCodeID01"]);
                        avu["ItemPropertyNCodeID01"] = awv.apv(e, avv, propertyId, avw, avx);
                    }
                    long itemBaseId;
                    awv.aqg(e, avu, "MMItemBase", false, "NCodeItemID", out itemBaseId);
                }
                else
                {
                    if (avu["ItemPropertyNCodeID01"] != DBNull.Value)
                    {
                        long propertyId = Convert.ToInt64(avu["ItemPropertyNCodeID01"]);
                        avu["ItemPropertyNCodeID01"] = awv.apv(e, avv, propertyId, avw, avx);
                    }
                    avs["NCodeName"] = avr.Value;
                    awv.aqh(e, avs, "BDNCode", "NCodeItemID", avq.Value.Value);
                    // WPFactorySeriesID is set from avy only on update; a new product keeps
                    // whatever value avu already had.
                    avu["WPFactorySeriesID"] = avy.Value;
                    awv.aqh(e, avu, "MMItemBase", "NCodeItemID", avq.Value.Value);
                }

                // Records awa against the product id in avz, the old-to-new item map that later
                // steps read and extend; Dictionary.Add throws if awa is already a key.
                avz.Add(awa, avq.Value.Value);

                //公共公式
                foreach (DataRow formula in awb.Select("BOMDoorHeaderID = 0 and ( ProgramID is null or ProgramID = 0) and  FormulaOperateType in (0 ,1, 3)"))
                {
                    long newFormulaId = 0;
                    long formulaId = Convert.ToInt32(formula["FormulaID"]);
                    int operateType = Convert.ToInt32(formula["FormulaOperateType"]);
                    // aqb gets header id 0 for common formulas and returns the new formula id;
                    // conditions are then found by the old formulaId and rewritten to the new one.
                    newFormulaId = awv.aqb(e, formula, new t_BigID(0L));
                    switch (operateType)
                    {
                        case 0:
                            // Each operate type has its own condition table and its own call on
                            // the new formula id, made before any of its condition rows are
                            // written.
                            axl(awv.apr, e, new t_BigID(newFormulaId));
                            foreach (DataRow condition in awc.Select("FormulaID= " + formulaId))
                            {
                                condition["FormulaID"] = newFormulaId;
                                long conditionId;
                                awv.aqg(e, condition, "WPFormulaSingleCondition", false, "FormulaSingleConditionID", out conditionId);
                            }
                            break;
                        case 1:
                            axm(awv.apr, e, new t_BigID(newFormulaId));
                            foreach (DataRow condition in awd.Select("FormulaID= " + formulaId))
                            {
                                condition["FormulaID"] = newFormulaId;
                                long conditionId;
                                awv.aqg(e, condition, "WPFormulaMoreCondition", false, "FormulaMoreConditionID", out conditionId);
                            }
                            break;
                        case 3:
                            // Parameter conditions are copied only when the awe table exists; with
                            // awe null the type-3 formula itself is still written by aqb but gets
                            // no conditions.
                            if (awe != null)
                            {
                                axn(awv.apr, e, new t_BigID(newFormulaId));
                                foreach (DataRow condition in awe.Select("FormulaID= " + formulaId))
                                {
                                    condition["FormulaID"] = newFormulaId;
                                    long conditionId;
                                    awv.aqg(e, condition, "WPFormulaParmConditon", false, "FormulaParmConditonID", out conditionId);
                                }
                            }
                            break;
                    }
                }

                //多对象公式变量
                DataRow[] commonVariableHeaders = awf.Select("BOMDoorHeaderID = 0 and FormulaParmType = 0");
                // Shared by the common and per-header variable loops, this fixes the order in
                // which up to five variable formula columns are read.
                string[] variableColumns = new string[] { "Variable1FormulaID", "Variable2FormulaID", "Variable3FormulaID", "Variable4FormulaID", "Variable5FormulaID" };
                foreach (DataRow variableHeader in commonVariableHeaders)
                {
                    foreach (string column in variableColumns)
                    {
                        // Columns are read in order and scanning stops at the first DBNull, so a
                        // null Variable2FormulaID leaves columns 3 to 5 untouched even if they
                        // hold ids.
                        if (variableHeader[column] == DBNull.Value)
                        {
                            break;
                        }
                        long variableFormulaId = Convert.ToInt64(variableHeader[column]);
                        DataRow[] variableFormulas = awb.Select("FormulaID = " + variableFormulaId);
                        // A variable formula id not found in awb is left as the old id rather than
                        // failing.
                        if (variableFormulas.Length == 0)
                        {
                            continue;
                        }
                        long newVariableFormulaId = 0;
                        newVariableFormulaId = awv.aqb(e, variableFormulas[0], new t_BigID(0L));
                        variableHeader[column] = newVariableFormulaId;
                    }

                    long variableHeaderId = Convert.ToInt64(variableHeader["FormulaMoreVariableHeaderID"]);
                    // The old header id is read before aqa writes the row, because the detail rows
                    // in awg are still keyed by it.
                    long newVariableHeaderId = awv.aqa(e, variableHeader);
                    DataRow[] variableDetails = awg.Select("FormulaMoreVariableHeaderID = " + variableHeaderId);
                    axp(awv.apr, e, new t_BigID(newVariableHeaderId));
                    // Each detail row is moved under the new variable header id before it is
                    // written.
                    foreach (DataRow variableDetail in variableDetails)
                    {
                        variableDetail["FormulaMoreVariableHeaderID"] = newVariableHeaderId;
                        long variableDetailId;
                        awv.aqg(e, variableDetail, "WPFormulaMoreVariableDetail", false, "FormulaMoreVariableDetailID", out variableDetailId);
                    }
                }

                Dictionary<long, long> childMap = new Dictionary<long, long>();
                // avz and childMap are passed by ref, so apw may fill or replace them, and later
                // steps read avz as updated here.
                awv.apw(e, awh, avv, ref avz, ref childMap);

                //BOM表头
                foreach (DataRow header in awi.Rows)
                {
                    // The old header id is captured and all related rows are selected by it before
                    // the header row is changed and written.
                    long oldHeaderId = Convert.ToInt64(header["BOMDoorHeaderID"]);
                    DataRow[] details = awj.Select("BOMDoorHeaderID=" + oldHeaderId);
                    DataRow[] headerParms = awk.Select("BOMDoorHeaderID=" + oldHeaderId);
                    DataRow[] snFormulas = awl.Select("BOMDoorHeaderID=" + oldHeaderId);
                    DataRow[] valueLimits = awm.Select("BOMDoorHeaderID=" + oldHeaderId);

                    // Every copied header is tied to this method's product id.
                    header["ItemNCodeID"] = avq.Value;
                    long newHeaderId;
                    awv.aqg(e, header, "MMBOMDoorHeader", false, "BOMDoorHeaderID", out newHeaderId);

                    Dictionary<long, object> parmMap = new Dictionary<long, object>();
                    Dictionary<long, long> detailMap = new Dictionary<long, long>();
                    // Comma-joined old detail ids, for example "11,12,13", used below as an IN
                    // list to pick the detail formulas.
                    string detailIds = "";

                    //BOM表身
                    foreach (DataRow detail in details)
                    {
                        long newDetailId;
                        // The old child item id is kept before the column is remapped, so the
                        // old-to-new pair can be added to avz after the write; a DBNull child
                        // gives 0 and is skipped.
                        long childItemId = Convert.ToInt64(detail["ChildItemNCodeID"] == DBNull.Value ? (object)0 : detail["ChildItemNCodeID"]);
                        detail["BOMDoorHeaderID"] = newHeaderId;
                        detail["BOMDoorStructID"] = awv.aqd(e, awn.Value, Convert.ToInt64(detail["BOMDoorStructID"]));
                        if (detail["ChildItemNCodeID"] != DBNull.Value)
                        {
                            detail["ChildItemNCodeID"] = awv.aqe(e, awo.Value, awn.Value, Convert.ToInt64(detail["ChildItemNCodeID"]));
                        }
                        // ChildItemValueMode is remapped through apy only when it holds a real
                        // value, and blank or "0" is left as is.
                        if (detail["ChildItemValueMode"] != DBNull.Value
                            && detail["ChildItemValueMode"].ToString().Trim() != ""
                            && detail["ChildItemValueMode"].ToString().Trim() != "0")
                        {
                            long valueMode = Convert.ToInt64(detail["ChildItemValueMode"]);
                            detail["ChildItemValueMode"] = awv.apy(e, avv, awh, awp, valueMode);
                        }
                        awv.aqg(e, detail, "MMBOMDoorDetail", false, "BomDetailID", out newDetailId);
                        // A returned id of 0 is treated as a failed write and aborts the method.
                        if (newDetailId == 0L)
                        {
                            throw new Exception("更新失败");
                        }
                        // Only the first mapping of an old child id is kept: for example, old 500
                        // written as 812 adds 500→812 unless avz already maps 500.
                        if (childItemId > 0L && !avz.ContainsKey(childItemId))
                        {
                            avz.Add(childItemId, Convert.ToInt64(detail["ChildItemNCodeID"] == DBNull.Value ? (object)0 : detail["ChildItemNCodeID"]));
                        }
                        detailIds = detailIds + (detailIds == "" ? "" : ",") + detail["BomDetailID"].ToString();
                        // Keyed by the BomDetailID value as read after the write, and
                        // Dictionary.Add throws if two details of one header share that value.
                        detailMap.Add(Convert.ToInt64(detail["BomDetailID"]), newDetailId);
                    }
                    // axw gets the new header id only after all of its detail rows have been
                    // written.
                    axw(awv.apr, e, new t_BigID(newHeaderId));

                    //明细公式
                    if (awq.Value != null && detailIds != "")
                    {
                        foreach (DataRow detailFormula in awr.Select("BomDetailID in(" + detailIds + ")"))
                        {
                            long detailFormulaId;
                            long oldDetailId = Convert.ToInt64(detailFormula["BomDetailID"]);
                            // Formulas whose detail id has no entry in detailMap are not copied.
                            if (detailMap.ContainsKey(oldDetailId))
                            {
                                detailFormula["BomDetailID"] = detailMap[oldDetailId];
                                try
                                {
                                    awv.aqg(e, detailFormula, "MMBOMDoorDetailFormu", false, "BomDetailID", out detailFormulaId);
                                }
                                catch (Exception ex)
                                {
                                    // Rethrown with the table name prepended so the failing table
                                    // is named in the message, and the original exception is not
                                    // kept as inner.
                                    throw new Exception("明细公式表[MMBOMDoorDetailFormu]同步出错：" + ex.Message);
                                }
                            }
                        }
                    }

                    //附加参数
                    foreach (DataRow headerParm in headerParms)
                    {
                        long headerParmId;
                        long oldParmId = Convert.ToInt64(headerParm["BOMDoorParmID"]);
                        headerParm["BOMDoorHeaderID"] = newHeaderId;
                        // The parameter id is remapped through apy, and parmMap keeps old→new so
                        // value limits below can follow it; a repeated old id within one header
                        // makes Add throw.
                        headerParm["BOMDoorParmID"] = awv.apy(e, avv, awh, awp, oldParmId);
                        awv.aqg(e, headerParm, "MMBOMDoorHeaderParm", false, "BOMDoorHeaderParmID", out headerParmId);
                        if (headerParmId == 0L)
                        {
                            throw new Exception("更新失败");
                        }
                        parmMap.Add(oldParmId, headerParm["BOMDoorParmID"]);
                    }

                    //规则公式
                    foreach (DataRow snFormula in snFormulas)
                    {
                        snFormula["BOMDoorHeaderID"] = newHeaderId;
                        long snFormulaId;
                        awv.aqg(e, snFormula, "MMBOMDoorSNFormula", false, "SNFormulaID", out snFormulaId);
                        if (snFormulaId == 0L)
                        {
                            throw new Exception("更新失败");
                        }
                    }

                    //参数取值范围
                    foreach (DataRow valueLimit in valueLimits)
                    {
                        long valueLimitId;
                        long oldParmId = Convert.ToInt64(valueLimit["BOMDoorParmID"]);
                        long oldItemId = Convert.ToInt64(valueLimit["NCodeItemID"]);
                        // A parameter id not copied for this header keeps its old value.
                        if (parmMap.ContainsKey(oldParmId))
                        {
                            valueLimit["BOMDoorParmID"] = parmMap[oldParmId];
                        }
                        // The item id is remapped only if avv has a row for it; otherwise the old
                        // id is written unchanged.
                        DataRow[] items = avv.Select("NCodeItemID=" + oldItemId);
                        if (items.Length != 0)
                        {
                            long classId = Convert.ToInt64(items[0]["NCodeClassID"]);
                            // An id already in avz wins; otherwise class 3 items are resolved
                            // through aqe against aws and all other classes through aqi. For
                            // example, id 40 of class 3 that avz does not hold goes through aqe.
                            if (avz.ContainsKey(oldItemId))
                            {
                                valueLimit["NCodeItemID"] = avz[oldItemId];
                            }
                            else if (classId == 3L)
                            {
                                valueLimit["NCodeItemID"] = awv.aqe(e, aws, avv, oldItemId);
                            }
                            else
                            {
                                valueLimit["NCodeItemID"] = awv.aqi(e, avv, oldItemId);
                            }
                        }
                        valueLimit["BOMDoorHeaderID"] = newHeaderId;
                        awv.aqg(e, valueLimit, "MMBOMDoorParmValueLimit", false, "BOMDoorParmValueLimitID", out valueLimitId);
                        if (valueLimitId == 0L)
                        {
                            throw new Exception("更新失败");
                        }
                    }

                    //表头公式
                    foreach (DataRow formula in awb.Select("BOMDoorHeaderID=" + oldHeaderId + "and ( ProgramID is null or ProgramID = 0) and  FormulaOperateType in (0 ,1, 3)"))
                    {
                        long newFormulaId = 0L;
                        long formulaId = Convert.ToInt32(formula["FormulaID"]);
                        int operateType = Convert.ToInt32(formula["FormulaOperateType"]);
                        newFormulaId = awv.aqb(e, formula, new t_BigID(newHeaderId));
                        // Conditions are copied exactly as for common formulas, selected by the
                        // old formula id and relinked to the new one.
                        switch (operateType)
                        {
                            case 0:
                                axl(awv.apr, e, new t_BigID(newFormulaId));
                                foreach (DataRow condition in awc.Select("FormulaID= " + formulaId))
                                {
                                    condition["FormulaID"] = newFormulaId;
                                    long conditionId;
                                    awv.aqg(e, condition, "WPFormulaSingleCondition", false, "FormulaSingleConditionID", out conditionId);
                                }
                                break;
                            case 1:
                                axm(awv.apr, e, new t_BigID(newFormulaId));
                                foreach (DataRow condition in awd.Select("FormulaID= " + formulaId))
                                {
                                    condition["FormulaID"] = newFormulaId;
                                    long conditionId;
                                    awv.aqg(e, condition, "WPFormulaMoreCondition", false, "FormulaMoreConditionID", out conditionId);
                                }
                                break;
                            case 3:
                                if (awe != null)
                                {
                                    axn(awv.apr, e, new t_BigID(newFormulaId));
                                    foreach (DataRow condition in awe.Select("FormulaID= " + formulaId))
                                    {
                                        condition["FormulaID"] = newFormulaId;
                                        long conditionId;
                                        awv.aqg(e, condition, "WPFormulaParmConditon", false, "FormulaParmConditonID", out conditionId);
                                    }
                                }
                                break;
                        }
                    }

                    //表头多对象公式变量
                    foreach (DataRow variableHeader in awf.Select("BOMDoorHeaderID = " + oldHeaderId))
                    {
                        foreach (string column in variableColumns)
                        {
                            if (variableHeader[column] == DBNull.Value)
                            {
                                break;
                            }
                            long variableFormulaId = Convert.ToInt64(variableHeader[column]);
                            DataRow[] variableFormulas = awb.Select("FormulaID = " + variableFormulaId);
                            if (variableFormulas.Length != 0)
                            {
                                long newVariableFormulaId = 0L;
                                newVariableFormulaId = awv.aqb(e, variableFormulas[0], new t_BigID(newHeaderId));
                                variableHeader[column] = newVariableFormulaId;
                            }
                        }
                        variableHeader["BOMDoorHeaderID"] = newHeaderId;
                        long variableHeaderId = Convert.ToInt64(variableHeader["FormulaMoreVariableHeaderID"]);
                        long newVariableHeaderId = awv.aqa(e, variableHeader);
                        DataRow[] variableDetails = awg.Select("FormulaMoreVariableHeaderID = " + variableHeaderId);
                        axp(awv.apr, e, new t_BigID(newVariableHeaderId));
                        foreach (DataRow variableDetail in variableDetails)
                        {
                            variableDetail["FormulaMoreVariableHeaderID"] = newVariableHeaderId;
                            long variableDetailId;
                            awv.aqg(e, variableDetail, "WPFormulaMoreVariableDetail", false, "FormulaMoreVariableDetailID", out variableDetailId);
                        }
                    }
                }

                // Items of type 2 in aws that no earlier step mapped get an id through aqe, so avz
                // holds them too before it is handed on.
                foreach (DataRow item in aws.Select("ItemType=2"))
                {
                    long itemId = Convert.ToInt64(item["NCodeItemID"]);
                    if (!avz.ContainsKey(itemId))
                    {
                        long newId = awv.aqe(e, aws, avv, itemId);
                        avz.Add(itemId, newId);
                    }
                }

                // aqc receives avt, awu and the finished avz map only when awt is not 1.
                if (awt.Value != 1)
                {
                    awv.aqc(avt, awu, avz);
                }
            }
        }
    }
}
