/*
 * Turns the formulas in the cjx view whose FormulaParmType matches the given status into new
 * formula parameters. Each formula's text is loaded and parsed for the parameters it depends on.
 * The formulas are then sorted so that each comes after everything it depends on, and a cycle
 * raises an exception. Each formula not yet in the parameter dictionary is passed to
 * BuildParameters and then added, in that sorted order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DBWork;
using ZENROVIO.BLLCommon;
using ZENROVIO.Setting;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.Base;


namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase ,IBLLWPWindowHeader
    {
        private void pdpGetvarCommbindparmCalcFormulaSBPlanAttribute(ZENROVIO.DALProfile.DALExecuteArgs e ,CYSAREX.DWPUB.BLL.t_BigID FormulaTypeID, Dictionary<string, ParamCodeInfo> dSetFormulaParams, ref ZENROVIO.DALProfile.TSDbParameterCollection pList,ref string strExceptionlist,CYSAREX.DWPUB.BLL.t_Status enstatus )
        {
            BLLWPFormula pfBLLWPFormula = new BLLWPFormula();
            List<String> pfList2 = new List<String>();
            List<string> pfListFormulaCode = new List<string>();
            List<string> pfListFormulaFormula = new List<string>();
            List<int> pfListExeTypeID = new List<int>();
            // pfDataView refers to the same view as this.cjx, so setting RowFilter filters cjx
            // itself and the later cjx reads see only matching rows.
            DataView pfDataView = this.cjx;
            // The filter stays on cjx after this method returns.
            pfDataView.RowFilter = "FormulaParmType=" + enstatus.Value.Value ;
            if (this.cjx.Count == 0)
                return;
            // Upper-cased codes of the parameters that already exist; a dependency found here
            // counts as already available during ordering.
            List<String> pfList = new List<string>();
            foreach (ParamCodeInfo item in dSetFormulaParams.Values)
            {
                pfList.Add(item.ParmCode.ToUpper());
            }
            for (int i = 0, k = this.cjx.Count; i < k; i++)
            {
                DataRow pfRow = this.cjx[i].Row;
                string pfFormulaCode = pfRow["FormulaCode"].ToString().TrimEnd().ToUpper();
                // Convert.ToInt16 throws if the column value is outside the Int16 range.
                int pfExeTypeID = Convert.ToInt16(pfRow["DoorParmDBType"]);
                CYSAREX.DWPUB.BLL.t_nText pft_nText_Formula;
                pft_nText_Formula = new CYSAREX.DWPUB.BLL.t_nText();
                List<string> pfListRFRParam;
                // pfList2 holds the codes of the rows handled before this one, because it is
                // filled only after the call.
                pfBLLWPFormula.WPFormula_GetFormula(e, new CYSAREX.DWPUB.BLL.t_BigID(pfRow["FormulaID"]), ref pft_nText_Formula, new List<string>(), pfList2, out pfListRFRParam, pfFormulaCode);
                pft_nText_Formula.IsNullToEmpty();
                string pfFormula = pft_nText_Formula.Value;
                pfList2.Add(pfFormulaCode.ToUpper());
                pfListFormulaCode.Add(pfFormulaCode.ToUpper());
                pfListFormulaFormula.Add(pfFormula);
                pfListExeTypeID.Add(pfExeTypeID);
              
              
            }

            // The object ID passed to the event depends on whether SoftFlag is QPMI.
            IBLLMMBOMHeaderCal pmBOMHeader = (IBLLMMBOMHeaderCal)BLLHelper.RaiseGetBLLObjectEvent(Setting.SettingDBType.SoftFlag == Setting.SettingDBType.enSoftFlag.QPMI ? 271505 : 275200);
            //对每个公式解析公式的依赖参数
            Dictionary<string, List<string>> pfDicFormulaRely = new Dictionary<string, List<string>>();
            Dictionary<string, string> pfDicStripFormula1 = new Dictionary<string, string>();

            var pfDicFormulaExeTypeID = new Dictionary<string, int>();
            for (int i = 0,k= pfListFormulaCode.Count; i < k ; i++)
            {
                string pfStrippedStr;
                string pfFormulaCode = pfListFormulaCode[i].ToUpper();
                int pfExeTypeID = pfListExeTypeID[i];
                // Returns the parameter codes this formula depends on and gives back a stripped
                // form of the formula, which is what is stored later.
                List<string> pfListRelyParams = pmBOMHeader.GetFormulaRelateParm(pfFormulaCode, pfListFormulaFormula[i], out pfStrippedStr, pfList, pfListFormulaCode);
                // Add throws if two rows have the same upper-cased formula code.
                pfDicStripFormula1.Add(pfFormulaCode, pfStrippedStr);
                pfDicFormulaRely.Add(pfFormulaCode, pfListRelyParams);
                pfDicFormulaExeTypeID.Add(pfFormulaCode, pfExeTypeID);
            }
            List<string> orderedList = new List<string>();
            
            //重新排序编列计算顺序
            int pfListFormulaCodeCount = pfListFormulaCode.Count;
            int nCount=0;
            
            // Each pass moves every formula whose dependencies are all available. For example, if
            // A depends on B and B depends only on an existing parameter X, pass 1 orders B and
            // pass 2 orders A, giving [B, A].
            while (pfListFormulaCode.Count > 0 )
            {
                for (int i = 0; i < pfListFormulaCode.Count; i++)
                {
                    List<string> listParamRely = pfDicFormulaRely[pfListFormulaCode[i]];
                    bool isAllBelongParmsIncluded = true;
                    for (int j = 0; j < listParamRely.Count; j++)
                    {
                        if (!orderedList.Contains(listParamRely[j].ToUpper()) && !pfList.Contains(listParamRely[j].ToUpper()))
                        {
                            isAllBelongParmsIncluded = false;
                            break ;
                        }
                    }
                    if (isAllBelongParmsIncluded)
                    {
                        orderedList.Add(pfListFormulaCode[i]);
                        // Stepping i back after RemoveAt keeps the next item from being skipped.
                        pfListFormulaCode.RemoveAt(i);
                        i--;
                    }
                }
 
                nCount++;//检查循环
                // A cycle stops all progress, so with 3 formulas the exception comes on the 4th
                // pass if any are still left. The message lists the leftover codes.
                if (nCount > pfListFormulaCodeCount && pfListFormulaCode.Count > 0)
                {
                    string err = "";
                    foreach (string item in pfListFormulaCode)
                    {
                        err += (err == "" ? "" : ",") + item;
                    }
                    err = "更多绑定公式块以下公式存在循环引用，请修正：" + err;
                    throw new Exception(err);
                }
                
            }

            // The type list is rebuilt so that index i matches orderedList[i] in the loop below.
            pfListExeTypeID.Clear();
            foreach ( var strCode1 in orderedList )
            {
                if(pfDicFormulaExeTypeID.ContainsKey(strCode1))
                    pfListExeTypeID.Add(pfDicFormulaExeTypeID[strCode1]);
            }
           
            for (int i = 0, k = orderedList.Count; i < k; i++)
            {
               
                    
                string strTempParamCode = orderedList[i];
                string formula = pfDicStripFormula1[strTempParamCode].TrimEnd();
                int DoorParmDBType = pfListExeTypeID[i];
              
  
                // Existing parameters are kept, so a formula code that matches a parameter already
                // in the dictionary is not rebuilt.
                if (!dSetFormulaParams.ContainsKey(strTempParamCode))
                {
                    ParamCodeInfo infoItem = new ParamCodeInfo(strTempParamCode, (ZENROVIO.IDALWP.enDoorParmDBType)DoorParmDBType, strTempParamCode, "", formula, true);
                    infoItem.HasAtSymbol = true;
                    // In sorted order, every formula this one depends on has already been added to
                    // dSetFormulaParams before this call. This item itself is added only after
                    // BuildParameters returns.
                    BuildParameters(e, infoItem, dSetFormulaParams, ref pList, ref strExceptionlist);
                    dSetFormulaParams.Add(strTempParamCode, infoItem);
                }
            }
        }
    }
}
