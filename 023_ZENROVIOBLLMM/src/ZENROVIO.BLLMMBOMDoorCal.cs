/*
 * Computes simulated order production data for door and window types, in a partial class whose
 * data access goes through mMMBOMDoorCal. GetChildItemAnalog checks the tables it is given, picks
 * a door width from the size dictionary and hands everything to BuildBomDoorTable.
 * GetCobomChildItemAnalog first copies connector materials onto lap rows, then repeats that build
 * for each sized door name and merges the rows into one table. Both publish their table through
 * SetSelectResult. ParseFormula rewrites a formula so known variables carry an @ prefix, and
 * GetFormulaValue sends the rewritten formula to one of two evaluation calls.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLMM;
using ZENROVIO.IDALMM;
namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// BLLMMBOMDoorCal 的摘要说明
    ///
    /// BLL 目前只有获取模拟下单的生产数据
    /// </summary>
    public partial class BLLMMBOMDoorCal : BLLObjectBase, IBLLMMBOMDoorCal
    {
        #region 私有函数
        /// <summary>
        /// 检查公式中的参数
        /// </summary>
        /// <param name="paramName">变量名称</param>
        /// <param name="strFormula">原始公式</param>
        /// <param name="strOut">转换后的公式</param>
        /// <param name="list">变量列表</param>
        /// <param name="list1">变量列表（大写）</param>
        /// <returns>公式中的变量</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> ParseFormula(string paramName, string strFormula, out string strOut, List<string> list, List<string> list1)
        {
            //返回给用户界面的值
            strOut = strFormula;
            //保存公式中的变量字符串
            System.Collections.Generic.Dictionary<Int32, string> dicFormulaStr = new System.Collections.Generic.Dictionary<Int32, string>();

            // strFp holds the text not yet consumed, and strFormula is rebuilt from scratch with
            // each quoted literal swapped for a numbered placeholder, so the identifier scan below
            // never sees the text inside quotes.
            string strFp = strFormula;

            //公式中的变量字符将全部替换为“公式所含字符串XXXXX” 开头的格式
            strFormula = "";
            //变量未找到时,必须通过截取字符
            int iPos = strFp.IndexOf("'");
            int iCnStr = 0;
            // Each pass consumes one opening quote, the literal and its closing quote; for
            // a'x'b'y' the literals x and y become placeholders 00001 and 00002, giving
            // a<placeholder 1>b<placeholder 2>.
            while (iPos >= 0)
            {
                //截取操作符
                strFormula = strFormula + strFp.Substring(0, iPos);
                //截取余下的字符
                strFp = strFp.Substring(iPos + 1);
                iPos = strFp.IndexOf("'");
                if (iPos < 0)
                {
                    // An opening quote with no closing quote aborts the whole parse, and the
                    // message names the variable being parsed.
                    throw (new Exception(string.Format("变量{0}的公式所包含的字符串书写不正确：单引号不匹配。", paramName)));
                }
                string strAe = strFp.Substring(0, iPos);

                // The counter starts at 1 and is also the dictionary key, so keys never repeat
                // within one call.
                iCnStr++;
                //存放单引号公式以便后用
                dicFormulaStr.Add(iCnStr, strAe);
                //公式中的变量截字符已保存到列表,变量公式以字符型保存到公式中,
                //根据字符型得到"公式所含字符串XXXXX",截取"公式所含字符串"以后的5位
                //strAe被替换为XXXXX
                strFormula = strFormula + "公式所含字符串" + iCnStr.ToString().PadLeft(5, '0');

                strFp = strFp.Substring(iPos + 1);
                iPos = strFp.IndexOf("'");
            }
            // Appends whatever follows the last closing quote, which is the entire formula when it
            // has no quotes.
            strFormula = strFormula + strFp;
            // strOut is cleared here and rebuilt piece by piece from strFormula below.
            strOut = "";
            List<string> obll = new System.Collections.Generic.List<string>();
            // Identifiers start with a letter, an underscore or a CJK character in U+4E00 to
            // U+FA29 and may then contain digits. A bare number never matches, so it is copied as
            // gap text. The placeholders also match this pattern and pass through as unknown
            // tokens unless a list contains them.
            Regex oReg = new System.Text.RegularExpressions.Regex("[A-Za-z_\\u4E00-\\uFA29]+[0-9A-Za-z_\\u4E00-\\uFA29]*", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            Match oMatch = oReg.Match(strFormula);

            //没变量时
            if ((oMatch.Success == false))
            {
                // With no identifier at all, the formula keeps its placeholders here until the
                // restore loop at the end.
                strOut = strFormula;
            }
            else
            {
                // ipa records that the first match has been handled, so the text in front of the
                // first identifier is copied only once.
                int ipa = 0;
                while (oMatch.Success)
                {
                    //变量名
                    string strNameTmp = oMatch.Value;
                    int itmp = oMatch.Index;

                    //首变量之前字符
                    if (ipa == 0 && itmp != 0)
                    {
                        strOut = strFormula.Substring(0, itmp);
                    }
                    ipa = 1;
                    //替换当前变量的内容

                    //判读正确变量的名称存在性
                    if (list.Contains(strNameTmp.ToUpper()) || list.Contains(strNameTmp.ToLower()) || list.Contains(strNameTmp) || ( list1.Contains(strNameTmp.ToUpper())))
                    {
                        //正确变量保存到列表中
                        if (!(obll.Contains(strNameTmp.ToUpper())))
                        {
                            // Returned names are upper-case and unique, in order of first
                            // appearance.
                            obll.Add(strNameTmp.ToUpper().TrimEnd());
                        }
                        if (itmp > 0 && strOut == "")
                        {
                            strOut = strOut + strFormula.Substring(0, itmp);
                        }
                        // A known variable is emitted as @NAME; for example w*2 with W listed
                        // becomes @W*2.
                        strOut = strOut + "@" + strNameTmp.ToUpper();
                    }
                    else
                    {
                        // An unknown identifier is kept and upper-cased, but gets no @ marker and
                        // is not returned.
                        strOut = strOut + strNameTmp.ToUpper();
                    }

                    oMatch = oMatch.NextMatch();
                    //最后截取
                    if ((oMatch.Success == false))
                    {
                        // After the last match, the rest of the formula is appended unchanged.
                        strOut = strOut + strFormula.Substring(itmp + strNameTmp.Length);
                    }
                    else
                    {
                        // Copies the text between this match and the next one, such as an operator
                        // or a constant.
                        strOut = strOut + strFormula.Substring(itmp + strNameTmp.Length, oMatch.Index - itmp - strNameTmp.Length);
                    }
                }
            }
            //替换“公式所含字符串XXXXX” 为"单引号" ＋公式内容＋"单引号"
            foreach (System.Collections.Generic.KeyValuePair<int, string> o in dicFormulaStr)
            {
                string strKey = "公式所含字符串" + o.Key.ToString().PadLeft(5, '0');
                // Worked case: W-'ab'+h with W and H listed becomes W-<placeholder 1>+h. The scan
                // turns that into @W-<placeholder 1>+@H, this step restores @W-'ab'+@H, and the
                // method returns [W, H].
                strOut = strOut.Replace(strKey, "'" + o.Value + "'");
            }
            return obll;
        }
        /// <summary>
        /// 获取公式的计算值
        /// </summary>
        /// <param name="args"></param>
        /// <param name="formulaName"></param>
        /// <param name="strFormula"></param>
        /// <param name="ColumnList"></param>
        /// <param name="ColumnList1"></param>
        /// <param name="list"></param>
        /// <param name="listLevel"></param>
        /// <param name="oStrErr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFormulaValue(DALExecuteArgs args, string formulaName, string strFormula, List<string> ColumnList, List<string> ColumnList1, List<string> list, List<int> listLevel, out string oStrErr)
        {
            string oPara = "";
            // Only ColumnList1 is searched for variable names, with an empty second list. The
            // rewritten formula comes back through oStrErr, and the names found are kept in
            // Messages.
            Messages = ParseFormula(formulaName, strFormula, out oStrErr, ColumnList1, new List<string>());

            if (Messages != null && Messages.Count > 0)
            {
                // When at least one known variable was found, the rewritten formula goes with the
                // column and level lists to the parameterised evaluation.
                oPara = mMMBOMDoorCal.GetFormulaParmValue(args, formulaName, oStrErr, ColumnList, ColumnList1, list, listLevel);
            }
            //公式没有参数
            else
            {
                // A formula with no known variable goes to the evaluation that takes no parameter
                // lists.
                oPara = mMMBOMDoorCal.GetFormulaParmValueNotParm(args, formulaName, oStrErr);

            }
            return oPara;
        }

        /// <summary>
        /// 判断公式的返回值是否成功
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNumeric(string o)
        {
            float dmpara = 0f;
            // Returns true when the text parses as a float under the current culture; the parsed
            // value itself is discarded.
            return float.TryParse(o, out dmpara);
        }

        /// <summary>
        /// 检查必填项
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateBomParms(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            string strErr = "";
            DataTable dt = mMMBOMDoorCal.GetBOMDoorAttrParmsMust(args, ItemNCodeID);
            foreach (DataRow row in dt.Rows)
            {
                string canEdit = row["CaculateCanEdit"].ToString();
                string paramValue = row["BOMDoorParmValue"].ToString().Trim();
                string paramCode = row["BOMParmCode"].ToString().Trim();
                string paramName = row["BOMParmName"].ToString().Trim();

                // A parameter counts as required only when CaculateCanEdit is non-empty and
                // converts to true. DBNull gives an empty string, so it counts as not required.
                bool isMust = canEdit != "" && Convert.ToBoolean(row["CaculateCanEdit"]);
                if (isMust && paramValue == "")
                {
                    // Messages for every empty required parameter are joined with newlines, so a
                    // single exception reports all of them.
                    if (strErr != "")
                    {
                        strErr = strErr + "\n";
                    }
                    strErr = strErr + "参数[" + paramName + "(" + paramCode + ")]算料时必填，不能为空！";
                }
            }
            if(strErr != "")
            {
                throw (new Exception(strErr));
            }
        }
        #endregion

        #region 公共函数

        /// <summary>
        /// 获取当前窗型在窗型规格值中定义的双开缝宽等的生产配置数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="DicTable"></param>
        /// <param name="DoorSize"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetChildItemAnalog(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ItemNCodeID, t_Object DicTable, t_Object DoorSize)
        {
            // The door width comes from key C1, otherwise from G1, otherwise it stays empty. The
            // as-cast yields null for a non-dictionary value, and the null check further down
            // still runs.
            Dictionary<string, string> dicDoorSize = DoorSize.Value as Dictionary<string, string>;
            string strDoorWidth = "";
            if (dicDoorSize != null && dicDoorSize.ContainsKey("C1"))
            {
                strDoorWidth = dicDoorSize["C1"];
            }
            else if (dicDoorSize != null && dicDoorSize.ContainsKey("G1"))
            {
                strDoorWidth = dicDoorSize["G1"];
            }

            // Inputs are checked in this order, so the first missing one decides which message is
            // thrown.
            if (ItemNCodeID.Value == null)
            {
                throw (new Exception("无物料！"));
            }
            if (DicTable.Value == null)
            {
                throw (new Exception("没有传入窗型数据！"));
            }

            Dictionary<string, DataTable> dicDataTable = DicTable.Value as Dictionary<string, DataTable>;

            if (!dicDataTable.ContainsKey("BOMHeaderParmColumnValue"))
            {
                throw (new Exception("没有传入下单参数！"));
            }
            if(!dicDataTable.ContainsKey("LapData"))
            {
                throw (new Exception("没有传入单元数据！"));
            }
            if (!dicDataTable.ContainsKey("FrameUnitData"))
            {
                throw (new Exception("没有传入框梃数据！"));
            }
            if (!dicDataTable.ContainsKey("BillSettingData"))
            {
                throw (new Exception("没有传入下单设置！"));
            }
            if (DoorSize.Value == null)
            {
                throw (new Exception("没有传入尺寸数据！"));
            }

            // BuildBomDoorTable receives the four checked tables, the DistrictInfo table and the
            // chosen door width, and its table becomes the result of the call.
            SetSelectResult(args, BuildBomDoorTable(args, SessionID, LoginName, ItemNCodeID, dicDataTable["BOMHeaderParmColumnValue"], dicDataTable["LapData"], dicDataTable["FrameUnitData"], dicDataTable["BillSettingData"], dicDataTable["DistrictInfo"], strDoorWidth));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCobomChildItemAnalog(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ItemNCodeID, t_Object DicTable, t_Object DoorSize)
        {
            // Starts from the detail schema and adds the shape, structure and width/height formula
            // columns when they are missing, so rows imported from each per-door table keep those
            // values.
            DataTable dtAll = GetDoorDetailSchema(mMMBOMDoorCal, args) as DataTable;

            Dictionary<string, DataTable> dicDataTable1 = DicTable.Value as Dictionary<string, DataTable>;

            DataView oDViewLap = dicDataTable1["LapData"].DefaultView;
            DataView oDViewFrameUnitData = dicDataTable1["FrameUnitData"].DefaultView;
            DataView oDViewDistrictInfo = dicDataTable1["DistrictInfo"].DefaultView;
            DataTable oDViewDoor = dicDataTable1["CobomDoorData"];
            DataTable oDViewConneter = dicDataTable1["ConnecterData"];
            DataTable oDTParmAll = dicDataTable1["BOMHeaderParmColumnValue"];
            DataTable oDViewBillData = dicDataTable1["BillSettingData"];

            Dictionary<string, string> dicWPDoorName = DoorSize.Value as Dictionary<string, string>;

            if (!dtAll.Columns.Contains("StructCodeKey"))
            {
                dtAll.Columns.Add("StructCodeKey", typeof(string));
            }
            if (!dtAll.Columns.Contains("BOMDoorShapeIndexName"))
            {
                dtAll.Columns.Add("BOMDoorShapeIndexName", typeof(string));
            }
            if (!dtAll.Columns.Contains("FormulaW"))
            {
                dtAll.Columns.Add("FormulaW", typeof(string));
            }
            if (!dtAll.Columns.Contains("FormulaWText"))
            {
                dtAll.Columns.Add("FormulaWText", typeof(string));
            }
            if (!dtAll.Columns.Contains("FormulaWValueText"))
            {
                dtAll.Columns.Add("FormulaWValueText", typeof(string));
            }
            if (!dtAll.Columns.Contains("FormulaWValue"))
            {
                dtAll.Columns.Add("FormulaWValue", typeof(decimal));
            }
            if (!dtAll.Columns.Contains("FormulaH"))
            {
                dtAll.Columns.Add("FormulaH", typeof(string));
            }
            if (!dtAll.Columns.Contains("FormulaHText"))
            {
                dtAll.Columns.Add("FormulaHText", typeof(string));
            }
            if (!dtAll.Columns.Contains("FormulaHValueText"))
            {
                dtAll.Columns.Add("FormulaHValueText", typeof(string));
            }
            if (!dtAll.Columns.Contains("FormulaHValue"))
            {
                dtAll.Columns.Add("FormulaHValue", typeof(decimal));
            }

            // Edits made through these DataRowViews are written to the LapData table itself, so
            // the per-door views built later see the filled StructMaterialID.
            oDViewLap.RowFilter = "FrameComboName like 'T%'";
            foreach (DataRowView o in oDViewLap)
            {
                string strFrameComboName = o["FrameComboName"].ToString().Trim();
                // Only the first connector row with a matching WPDoorName is used. Lap rows with
                // no connector keep their existing StructMaterialID.
                DataRow[] odr = oDViewConneter.Select("WPDoorName='" + strFrameComboName + "'");
                if (odr.Length == 0)
                {
                    continue;
                }
                o["StructMaterialID"] = odr[0]["FactorySeriesMaterialID"];
            }

            foreach (DataRow o1 in oDViewDoor.Rows)
            {
                t_BigID oItemNCodeID = new t_BigID();
                // A DBNull ItemNCodeID leaves oItemNCodeID as newly constructed.
                if (o1["ItemNCodeID"] != DBNull.Value)
                {
                    oItemNCodeID.SetValueWithObject(o1["ItemNCodeID"]);
                }
                string strWPDoorName = o1["WPDoorName"].ToString().Trim();
                // Each door gets its own lap rows plus the T-prefixed rows connected to it. The
                // filters are reassigned for every door, and ToTable copies only the rows the
                // current filter shows.
                oDViewLap.RowFilter = "WPDoorName='" + strWPDoorName + "' or (ConnectFrameComboName='" + strWPDoorName + "' and FrameComboName like 'T%')";

                oDViewFrameUnitData.RowFilter = "WPDoorName='" + strWPDoorName + "'";
                oDViewDistrictInfo.RowFilter = "WPDoorName='" + strWPDoorName + "'";

                // Doors with no entry in the size dictionary are skipped. The entry's value is
                // passed in the place where GetChildItemAnalog passes the door width.
                if (dicWPDoorName.ContainsKey(strWPDoorName))
                {
                    DataTable oDTSingle = BuildBomDoorTable(args, SessionID, LoginName, oItemNCodeID, oDTParmAll, oDViewLap.ToTable(), oDViewFrameUnitData.ToTable(), oDViewBillData, oDViewDistrictInfo.ToTable(), dicWPDoorName[strWPDoorName]);
                    // When dtAll is null, the first door's table becomes the combined table; rows
                    // from later doors are appended to it.
                    if (dtAll == null)
                    {
                        dtAll = oDTSingle;
                    }
                    else
                    {
                        foreach (DataRow oDr in oDTSingle.Rows)
                        {
                            // ImportRow copies each row's values into dtAll, matching columns by
                            // name.
                            dtAll.ImportRow(oDr);
                        }
                    }
                }
            }
            // The combined table for all sized doors becomes the result of the call.
            SetSelectResult(args, dtAll);
        }
    }
    #endregion
}
