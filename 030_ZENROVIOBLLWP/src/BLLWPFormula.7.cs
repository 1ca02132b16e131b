/*
 * Turns formula text into a parameterised form and supplies the formula lists and checks that
 * approval, copying and lookup by BOM header, pricing program or parameter type depend on.
 * GetFormulaRelateParm hides quoted literals behind numbered placeholders and prefixes each known
 * parameter or formula-block code with "@". It returns the distinct codes it found. The list
 * methods fetch rows through idal, keep rows whose FormulaParmInitType is 0 or 1, and add common
 * formulas not already present by FormulaID. CheckCopy raises an exception for the first conflict
 * it finds, checking existing use, then old code, then old name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Pub = CYSAREX.DWPUB.BLL;
using IXTARIO.DW;
using ZENROVIO.IDALWP;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLWP.IBLLWPFormula
    {
        /// <summary>
        /// 处理公式关联变量列表
        /// </summary>
        /// <param name="strCode">变量编码</param>
        /// <param name="strFormula">公式</param>
        /// <param name="strFormulaInSP">处理后的公式</param>
        /// <param name="lstParms">公式块参数</param>
        /// <param name="lstFormulaCode">公式块参数</param>
        public System.Collections.Generic.List<string> GetFormulaRelateParm(string strCode, string strFormula, out string strFormulaInSP, List<string> lstParms, List<string> lstFormulaCode)
        {
            StringBuilder rst = new StringBuilder();
            // The input is saved here so the unmatched-quote message can quote the formula as it
            // was given; the variable is reset to empty once the literals have been masked.
            strFormulaInSP = strFormula;

            //字符串列表
            Dictionary<int, string> lstStr = new Dictionary<int, string>();

            //公式空间内
            string strFormulaSpare = strFormula;
            strFormula = "";
            //替换字符串块到常用字符集
            int indexStrBegin = strFormulaSpare.IndexOf("'");
            int addIndex = 0;
            // Each pass takes one quoted literal, stores its text under a 1-based key and puts a
            // fixed placeholder in its place, so quoted text cannot be read as a parameter name.
            // For example, A+'x'*B becomes A+公式所含字符串00001*B with key 1 holding x.
            while (indexStrBegin >= 0)
            {
                rst.Append(strFormulaSpare.Substring(0, indexStrBegin));
                strFormulaSpare = strFormulaSpare.Substring(indexStrBegin + 1);
                indexStrBegin = strFormulaSpare.IndexOf("'");
                // An opening quote with no closing quote after it ends the formula with an
                // exception.
                if (indexStrBegin < 0)
                {
                    throw new Exception(string.Format(@"{1}变量[{0}]的公式[{2}]所包含的字符串书写不正确：单引号不匹配。", strCode, "公式块", strFormulaInSP));
                }

                string str = strFormulaSpare.Substring(0, indexStrBegin);
                addIndex = addIndex + 1;
                lstStr.Add(addIndex, str);
                rst.Append("公式所含字符串" + addIndex.ToString().PadLeft(5, '0'));
                strFormulaSpare = strFormulaSpare.Substring(indexStrBegin + 1);
                indexStrBegin = strFormulaSpare.IndexOf("'");
            }
            rst.Append(strFormulaSpare);
            strFormula = rst.ToString();

            StringBuilder rlt = new StringBuilder();
            strFormulaInSP = "";

            //处理公式块关联列表
            List<string> lstStrFormulaCode = new List<string>();

            //处理变量列表
            Regex regex = new Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", RegexOptions.IgnoreCase);
            Match match = regex.Match(strFormula);
            if (!match.Success)
            {
                //没有匹配到一个
                rlt.Append(strFormula);
            }
            else
            {
                //万能队列（字段中英文）
                int int_Type = 0;
                List<string> ls = new List<string>();

                while (match.Success)
                {
                    ls.Add("--" + DateTime.Now.ToString("HH:mm:ss ") + DateTime.Now.Millisecond.ToString());
                    string strParm = match.Value;
                    int indexBegin = match.Index;
                    // Text before the first identifier, such as a leading "(" or a number, is
                    // copied only once, on the first match.
                    if (int_Type == 0 && indexBegin != 0)
                    {
                        rlt.Append(strFormula.Substring(0, indexBegin));
                    }
                    int_Type = 1;

                    // Matching is done on the upper-cased name, so the caller's lists must hold
                    // upper-case codes for a name to be recognised.
                    if (lstParms.Contains(strParm.ToUpper()) || lstFormulaCode.Contains(strParm.ToUpper()))
                    {
                        //在公式块列表中存在
                        //如果还未存储
                        if (!lstStrFormulaCode.Contains(strParm.ToUpper()))
                        {
                            lstStrFormulaCode.Add(strParm.ToUpper());
                        }
                        //判断是否为起点
                        if (indexBegin > 0 && rlt.ToString() == "")
                        {
                            rlt.Append(strFormula.Substring(0, indexBegin));
                        }
                        // A recognised name is written upper-cased with an "@" prefix, so a+B
                        // becomes @A+@B when both are known.
                        rlt.Append("@" + strParm.ToUpper());
                    }
                    else
                    {
                        //不是变量
                        rlt.Append(strParm);
                    }
                    ls.Add(DateTime.Now.ToString("HH:mm:ss ") + DateTime.Now.Millisecond.ToString());
                    match = match.NextMatch();
                    ls.Add(DateTime.Now.ToString("HH:mm:ss ") + DateTime.Now.Millisecond.ToString());
                    // After the last identifier the rest of the formula is appended; otherwise
                    // only the text up to the next match is appended, so every character is
                    // emitted exactly once.
                    if (!match.Success)
                    {
                        ls.Add("A" + DateTime.Now.ToString("HH:mm:ss ") + DateTime.Now.Millisecond.ToString());
                        rlt.Append(strFormula.Substring(indexBegin + strParm.Length));
                    }
                    else
                    {
                        ls.Add("B" + DateTime.Now.ToString("HH:mm:ss ") + DateTime.Now.Millisecond.ToString());
                        rlt.Append(strFormula.Substring(indexBegin + strParm.Length, match.Index - indexBegin - strParm.Length));
                    }
                    ls.Add(DateTime.Now.ToString("HH:mm:ss ") + DateTime.Now.Millisecond.ToString());
                }
            }
            strFormulaInSP = rlt.ToString();
            //替换为字符串
            foreach (KeyValuePair<int, string> o in lstStr)
            {
                string str = "公式所含字符串" + o.Key.ToString().PadLeft(5, '0');
                strFormulaInSP = strFormulaInSP.Replace(str, "'" + o.Value + "'");
            }
            return lstStrFormulaCode;
        }

        /// <summary>
        /// 审批公式
        /// </summary>
        /// <param name="FormulaID">对象主键</param>
        /// <param name="GenerateSQL">生成的SQL</param>
        public void WPFormula_ApproveOnly(DALProfile.DALExecuteArgs args, Pub.t_BigID FormulaID, Pub.t_nText GenerateSQL)
        {
            // Only forwards to the data layer with the generated SQL; nothing is validated here.
            idal.WPFormula_Approve(args, FormulaID, GenerateSQL);
        }

        /// <summary>
        /// 弃审公式
        /// </summary>
        /// <param name="FormulaID">对象主键</param>
        public void WPFormula_UnApproveOnly(DALProfile.DALExecuteArgs args, Pub.t_BigID FormulaID)
        {
            // Only forwards the unapprove request to the data layer.
            idal.WPFormula_UnApprove(args, FormulaID);
        }

        /// <summary>
        /// 获取公式表头编号集合串
        /// </summary>
        /// <param name="BOMDoorHeaderID">BOM门表头编号</param>
        /// <param name="FormulaIDStr">公式表头编号集合串</param> 
        /// <param name="args">DAL数据库查询传递参数</param>
        public void WPFormula_GetByBOMDoorHeaderID(DALProfile.DALExecuteArgs args, Pub.t_BigID BOMDoorHeaderID, ref Pub.t_BigDesc FormulaIDStr)
        {
            DataTable dt = null;
            StringBuilder rst = new StringBuilder();
            dt = idal.WPFormula_GetByBOMDoorHeaderID(args, BOMDoorHeaderID);

            // A null table or no rows leaves the builder empty, so the result is an empty string.
            if (dt != null)
            {
                foreach (DataRow item in dt.Rows)
                {
                    rst.AppendFormat("{0},", item["FormulaID"]);
                }
            }
            if (rst.Length > 0)
            {
                // Drops the trailing comma, so IDs 5 and 7 give "5,7".
                rst.Length -= 1;
            }
            FormulaIDStr.SetValueWithObject(rst.ToString());
        }

        /// <summary>
        /// 处理公式
        /// </summary>
        /// <param name="Formula">公式</param>
        public void WPFormula_HandleFormula(DALProfile.DALExecuteArgs args, ref Pub.t_Formula Formula)
        {
            string strCode = null;
            strCode = Formula.Value;

            // A null formula value returns early and leaves Formula unchanged.
            if (strCode == null)
            {
                return;
            }
            // Calls the three-argument overload with two nulls and the formula text, and stores
            // whatever it returns back into Formula.
            Formula.SetValueWithObject((object)GetFormulaRelateParm(null, null, strCode));
        }

        /// <summary>
        /// 通用公式和符合公式集合
        /// </summary>
        /// <param name="BOMDoorHeaderID">BOM表头编号</param>
        public DataTable WPFormula_GetAllByBOMDoorHeaderID(DALProfile.DALExecuteArgs args, Pub.t_BigID BOMDoorHeaderID)
        {
            DataTable r1 = null;
            r1 = idal.WPFormula_GetByBOMDoorHeaderID(args, BOMDoorHeaderID);

            DataView dv = r1.DefaultView;
            // Keeps only rows with init type 0 or 1 and parameter type 0; ToTable then copies them
            // into a new table so rows can be imported.
            dv.RowFilter = "FormulaParmInitType in (0, 1) and FormulaParmType in (0)";

            r1 = dv.ToTable();

            // BOM common formulas are added only when their FormulaID is not already in the
            // filtered set, so a formula appears once.
            foreach (DataRow item in idal.WPFormula_GetBOMCommonFormula(args).Rows)
            {
                string strFilter = null;
                strFilter = item["FormulaID"].ToString();

                DataRow[] rows = r1.Select("FormulaID = " + strFilter);
                if (rows.Length == 0)
                {
                    r1.ImportRow(item);
                }
            }
            // Marks imported rows unchanged so callers see no pending edits.
            r1.AcceptChanges();
            return r1;
        }

        /// <summary>
        /// 通用公式和符合公式集合----该方法通过外部调用
        /// </summary>
        /// <param name="ProgramID">方案编号</param>
        /// <param name="ProgramType">方案类型（如果为NULL，则为表头编号）</param>
        public DataTable WPFormula_GetAllByProgramID(DALProfile.DALExecuteArgs args, Pub.t_BigID ProgramID, Pub.t_Status ProgramType)
        {
            DataTable Table = null;
            Table = idal.WPFormula_GetByProgramID(args, ProgramID);

            DataView dv = Table.DefaultView;
            dv.RowFilter = "FormulaParmInitType in (0, 1)";

            Table = dv.ToTable();

            // Price common formulas are merged only when the program type is 0; any other type
            // returns the program's own filtered rows.
            if (ProgramType.Value == 0)
            {
                //---查找通用公式块
                DataTable dtbCommon = idal.WPFormula_GetPriceCommonFormula(args);
                foreach (DataRow row in dtbCommon.Rows)
                {
                    string strFilter = null;
                    strFilter = row["FormulaID"].ToString();

                    DataRow[] rows = Table.Select("FormulaID = " + strFilter);
                    if (rows.Length == 0)
                    {
                        Table.ImportRow(row);
                    }
                }
            }
            Table.AcceptChanges();
            return Table;
        }

        /// <summary>
        /// 根据参数类型引用编号集合和参数类型获取采购发包公式集合
        /// </summary>
        /// <param name="FormulaParmTypeRefID">参数类型引用编号</param>
        /// <param name="FormulaParmType">参数类型</param>
        public DataTable WPFormula_GetAllByParmTypeRefID(DALProfile.DALExecuteArgs args, Pub.t_BigID FormulaParmTypeRefID, Pub.t_Status FormulaParmType)
        {
            DataTable Table = null;
            Table = idal.WPFormula_GetByFormulaParmTypeRefID(args, FormulaParmTypeRefID, FormulaParmType);

            {
                DataView dv = Table.DefaultView;
                dv.RowFilter = "FormulaParmInitType in (0, 1)";

                Table = dv.ToTable();
            }

            // Unlike the program lookup, price common formulas are merged here whatever the
            // parameter type.
            foreach (DataRow item in idal.WPFormula_GetPriceCommonFormula(args).Rows)
            {
                string strFilter = null;
                strFilter = item["FormulaID"].ToString();

                DataRow[] rows = Table.Select("FormulaID = " + strFilter);
                if (rows.Length == 0)
                {
                    Table.ImportRow(item);
                }
            }
            Table.AcceptChanges();
            return Table;
        }

        /// <summary>
        /// 根据编码，判断已存在的通用公式编码
        /// </summary>
        /// <param name="Code">公式编码</param>
        public bool WPFormula_ExistsBOMCommonFormulaCode(DALProfile.DALExecuteArgs args, Pub.t_nCode Code)
        {
            // The flag starts at 0 and the data layer sets it through the ref argument; only a
            // value of 1 means the code exists, and a null value counts as false.
            Pub.t_Bool haveBomCommProgram = new Pub.t_Bool((byte)0);
            idal.WPFormula_ExistsBOMCommonFormulaCode(args, Code, ref haveBomCommProgram);
            return haveBomCommProgram.Value.GetValueOrDefault() == 1;
        }

        /// <summary>
        /// 检查公式能否复制
        /// </summary>
        /// <param name="Code">公式编码</param>
        /// <param name="Name">公式名称</param>
        /// <param name="Status">类型（计价方案0/在BOM模板使用1/模板2）</param>
        /// <param name="HeaderID">表头编码</param>
        /// <param name="FormulaCode">公式块编码</param>
        private void CheckCopy(DALProfile.DALExecuteArgs args, Pub.t_Code Code, Pub.t_nDesc Name, Pub.t_Status Status, Pub.t_BigID HeaderID, Pub.t_BigID FormulaCode, Pub.t_BigID FormulaID)
        {
            bool isExist = false;
            DataTable dtInit = idal.WPFormula_ExistsFormula(args, Code, HeaderID, FormulaCode, FormulaID, Status);
            // Only the first matching row decides the error; an init type of 1 means a common
            // formula block, 0 means the block is already in use, and the message then depends on
            // Status.
            if (dtInit != null && dtInit.Rows.Count > 0)
            {
                int initType = Convert.ToInt32(dtInit.Rows[0]["FormulaParmInitType"]);
                if (initType == 1)
                {
                    throw new Exception(@"编码[{0}]的公式块已在通用公式块中存在，不能复制".FormatWith(Code.Value));
                }
                else if (initType == 0)
                {
                    if (Status.Value == 0)
                    {
                        throw new Exception(@"编码[{0}]的公式块已在公式BOM使用，不能复制".FormatWith(Code.Value));
                    }
                    else
                    {
                        throw new Exception(@"编码[{0}]的公式块已在计价方案使用，不能复制".FormatWith(Code.Value));
                    }
                }
            }
            // The old code and name checks, both scoped to HeaderID, run whenever the
            // existing-formula check did not throw. Code is checked before name, so a clash on
            // both reports the code.
            if (!isExist)
            {
                if (idal.BOMDoorFormulaExists_FormulaCode(args, Code, HeaderID))
                {
                    throw new Exception(@"已存在相同编码[{0}]的旧公式块".FormatWith(Code.Value.StringTrim()));
                }
                if (idal.BOMDoorFormulaExists_FormulaName(args, Name, HeaderID))
                {
                    throw new Exception(@"已存在相同名称[{0}]的旧公式块".FormatWith(Name.Value.StringTrim()));
                }
            }
        }

    }
}
