/*
 * Works out a route's label (SN) quantity from a formula. It builds one table of parameters: the
 * label-quantity formula, the product name, every door parameter from GetDoorParmTable, and values
 * from DTParmValue. It finds which codes each formula references and sorts the parameters so that
 * each can be resolved. It re-inserts them in that order and passes them to
 * mMMBOMHeaderCal.GetFormulaParmValue. It then reads the computed label quantity back into SNQty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using System.Data;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryMM;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// BLL:产品BOM头BLL文件 
    /// </summary>
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMM.IBLLMMBOMHeaderCal
    {
        /// <summary>
        /// 计算工艺路线总数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="DTParmValue"></param>
        /// <param name="SNQtyFormula"></param>
        /// <param name="ProductName"></param>
        /// <param name="SNQty"></param>
        public void CalRouteSNQty(DALProfile.DALExecuteArgs args, 
            t_Table DTParmValue,
            t_Formula SNQtyFormula,
            t_nDesc ProductName,
            out t_Qty SNQty)
        {
            // SNQty keeps this default unless a "标签数量" entry is still in the dictionary at the
            // end.
            SNQty = default(t_Qty);
            DataTable DTFormula = DTParmValue.Value;//公式参数以及公式信息
            // Keys are upper-cased codes. totalFormulaSeparte keeps the same codes in insertion
            // order and is used up by the dependency sort.
            Dictionary<string, ParamCodeInfo> dicFormulaSeparte = new Dictionary<string, ParamCodeInfo>();//公式参数一一对应

            //待排序的参数
            List<string> totalFormulaSeparte = new List<string>();

            // The label-quantity entry goes in first, with type 2 and SNQtyFormula.Value as its
            // last argument.
            ParamCodeInfo paramInfo = new ParamCodeInfo("标签数量", 2, "标签数量", "", SNQtyFormula.Value);
            dicFormulaSeparte.Add("标签数量", paramInfo);
            totalFormulaSeparte.Add("标签数量");

            // The product-name entry CPMC has type 0, and its value is the product name wrapped in
            // single quotes.
            paramInfo = new ParamCodeInfo("CPMC", 0, "产品名称", "", "'" + ProductName.Value + "'");
            dicFormulaSeparte.Add("CPMC", paramInfo);
            totalFormulaSeparte.Add("CPMC");

            using (DataTable doorParmTable = (DataTable)GetDoorParmTable(mMMBOMDoorParm, args))
            {
                foreach (DataRow row in doorParmTable.Rows)
                {
                    // Codes are trimmed and upper-cased here and again when values are read, so
                    // both tables match on the same key.
                    string parmCode = row["BOMParmCode"].ToString().TrimEnd().ToUpper();
                    string parmName = row["BOMParmName"].ToString().TrimEnd();
                    Convert.ToInt32(row["BOMDoorParmID"]);
                    int dbType = Convert.ToInt32(row["DoorParmDBType"]);
                    // If a code is repeated, or equals one of the two entries seeded above, the
                    // first entry is kept.
                    if (dicFormulaSeparte.ContainsKey(parmCode))
                    {
                        continue;
                    }
                    dicFormulaSeparte.Add(parmCode, new ParamCodeInfo(parmCode, dbType, parmName, "", ""));
                    totalFormulaSeparte.Add(parmCode);
                }

                // Values only fill codes already known from the door parameter table or the seeded
                // entries. Unknown codes are ignored, and a repeated code takes the value of its
                // last row.
                foreach (DataRow row in DTFormula.Rows)
                {
                    string parmCode = row["BOMParmCode"].ToString().TrimEnd().ToUpper();
                    string parmValue = row["BOMDoorParmValue"].ToString().TrimEnd();
                    if (dicFormulaSeparte.ContainsKey(parmCode))
                    {
                        dicFormulaSeparte[parmCode].ParmValue = parmValue;
                    }
                }
            }

            //每个参数公式中引用的参数
            Dictionary<string, List<string>> dicParamRefs = new Dictionary<string, List<string>>();
            // For each code, ExtractFormulaParamCodes returns the codes its formula references and
            // the rewritten formula, which replaces ParmFormula. Exceptions are swallowed, so that
            // code gets no entry in dicParamRefs.
            int paramCount = totalFormulaSeparte.Count;
            for (int i = 0; i < paramCount; i++)
            {
                string parmCode = totalFormulaSeparte[i].ToUpper();
                try
                {
                    ParamCodeInfo codeInfo = dicFormulaSeparte[parmCode];
                    string parmFormula;
                    List<string> refCodes = ExtractFormulaParamCodes(codeInfo, dicFormulaSeparte, out parmFormula);
                    codeInfo.ParmFormula = parmFormula;
                    dicParamRefs.Add(parmCode, refCodes);
                }
                catch
                {
                }
            }

            //按依赖关系排序
            List<string> orderedList = new List<string>();
            int totalCount = totalFormulaSeparte.Count;
            int passCount = 0;
            // Each pass moves every currently resolvable code from totalFormulaSeparte into
            // orderedList.
            while (totalFormulaSeparte.Count > 0)
            {
                for (int i = 0; i < totalFormulaSeparte.Count; i++)
                {
                    bool allResolved = true;
                    // A reference counts as met if it is already ordered or is any known parameter
                    // code. Only a reference to an unknown code holds a parameter back.
                    foreach (string refCode in dicParamRefs[totalFormulaSeparte[i]])
                    {
                        if (orderedList.Contains(refCode.ToUpper()))
                        {
                            continue;
                        }
                        if (dicFormulaSeparte.ContainsKey(refCode.ToUpper()))
                        {
                            continue;
                        }
                        allResolved = false;
                        break;
                    }

                    if (allResolved)
                    {
                        // After RemoveAt, decrementing i lets the next element, which has shifted
                        // into slot i, be checked in the same pass. For [X,Y] with X resolved, i
                        // goes to -1 and then 0, so Y is checked next.
                        orderedList.Add(totalFormulaSeparte[i]);
                        totalFormulaSeparte.RemoveAt(i);
                        i--;
                    }
                }

                passCount++;
                // orderedList only ever holds known codes, so a blocked parameter can never become
                // resolvable. Once the passes outnumber the starting parameters, the leftovers end
                // the loop with this exception.
                if (passCount > totalCount && totalFormulaSeparte.Count > 0)
                {
                    string nQty = "";
                    foreach (var str in totalFormulaSeparte)
                    {
                        // Leftover codes are joined with commas, so A and B become "A,B".
                        nQty += nQty == "" ? "" : ",";
                        nQty += str;
                    }

                    throw new Exception("门参数类型["+ nQty + "]对应的半成品任务数量未配置公式!");
                }
            }

            //先将已排序的参数移除，之后按顺序放回
            Dictionary<string, ParamCodeInfo> removedDic = new Dictionary<string, ParamCodeInfo>();
            // Every ordered code is taken out and then added back in orderedList order.
            foreach (string code in orderedList)
            {
                if (dicFormulaSeparte.ContainsKey(code))
                {
                    removedDic.Add(code, dicFormulaSeparte[code]);
                    dicFormulaSeparte.Remove(code);
                }
            }
            foreach (string code in orderedList)
            {
                if (dicFormulaSeparte.ContainsKey(code))
                {
                    continue;
                }
                if (removedDic.ContainsKey(code))
                {
                    dicFormulaSeparte.Add(code, removedDic[code]);
                }
            }

            // The whole dictionary is passed by ref, so GetFormulaParmValue may fill or replace
            // it.
            mMMBOMHeaderCal.GetFormulaParmValue(args, ref dicFormulaSeparte);

            if (dicFormulaSeparte.ContainsKey("标签数量"))
            {
                decimal qty;
                // If TryParse fails, qty is 0, and that 0 is stored.
                decimal.TryParse(dicFormulaSeparte["标签数量"].ParmValue, out qty);
                SNQty.Value = qty;
            }
        }
    }
}
