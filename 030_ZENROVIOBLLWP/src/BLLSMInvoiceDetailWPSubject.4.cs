/*
 * Builds the parameter set for one invoice detail's product. Parameter codes, values and type
 * codes are gathered in stages and kept in shared instance collections, which later stages and the
 * called services read and extend. The stages run in a fixed order: door-frame parameters from a
 * source table and the order's extra-info row, then price parameters from a BOM header calculator,
 * then SQL-sourced parameters evaluated by dew. After those come door-spec custom parameters from
 * a JSON-derived DataSet, door-type formulas and the formula set, and finally formula values
 * through dew. Three lists hold code, value and type at matching indexes, and two dictionaries map
 * code to value and code to type. At several stages, a code already present in the value
 * dictionary stops the build with an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.Setting;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.BaseFuncClass;
using ZENROVIO.DALProfile;
using System.Web.Script.Serialization;
using ZENROVIO.ModelWPCal;
using ZENROVIO.IBLLMM;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// BLL订单WP产品Subject
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {
        /// <summary>
        /// 分析参数来源SQL及公式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dfp(DALExecuteArgs args, t_BigID productId, t_nUser user, t_BigID invoiceDetailId, t_BigID doorInfoId, t_BigID bomTypeId, t_Status priceStatus, t_nText processSqlType)
        {
            #region 初始化参数集合
            // Every shared collection is handed to its helper before any stage adds to it. dfc,
            // dfd and dfb are parallel lists of code, value and type code. dfe maps code to value
            // and dff maps code to type, while dez and dfa track formula codes and their parameter
            // lists.
            dih(dfc);
            dih(dfd);
            dii(dfb);
            dhr(dfe);
            did(dff);
            dih(dez);
            dij(dfa);
            #endregion

            #region 门框参数取值
            // 获取参数来源sql表格列表
            using (DataTable parmSourceTable = (DataTable)dik(dew, args, new t_Status(SettingDBType.SoftFlag == SettingDBType.enSoftFlag.MES ? 1 : 0)))
            {
                // 订单WP附加信息
                DataRow infoRow = null;
                // 是否使用补漏参数
                bool useSupplement = false;
                // A door info id of -1 with both dfj and dfk set selects the supplement path: dfk
                // serves as the info row and dfj may override values by code. Any other id loads
                // the row from the database. infoRow stays null when that table is null or empty,
                // so every parameter then gets an empty value.
                if (doorInfoId.Value == -1L && dfj != null && dfk != null)
                {
                    infoRow = dfk;
                    useSupplement = true;
                }
                else
                {
                    DataTable infoTable = (DataTable)dgt(dew, args, doorInfoId);
                    if (infoTable != null && dgk(dgj(infoTable)) > 0)
                    {
                        infoRow = (DataRow)dgl(dgj(infoTable), 0);
                    }
                }

                // Each source row adds one parameter to all five collections in the same step, so
                // index i in dfc, dfd and dfb always describes the same parameter.
                foreach (DataRow row in dgj(parmSourceTable))
                {
                    // 获取参数代号
                    string parmCode = (string)dil(dgx(dgm(row, "BOMParmCode").ToString(), new char[0]));
                    // 获取门框参数ID
                    int doorParmId = dim(dgm(row, "BOMDoorParmID"));
                    // 取得参数类型
                    int dbType = dim(dgm(row, "DoorParmDBType"));
                    string columnName;
                    string parmValue = "";
                    // Under MES the info-row column name comes from the source row's ColumnName.
                    // Otherwise din builds it from the "DoorParm_" prefix and the door parameter
                    // id.
                    if (SettingDBType.SoftFlag == SettingDBType.enSoftFlag.MES)
                    {
                        columnName = (string)dgx(dgm(row, "ColumnName").ToString(), new char[0]);
                    }
                    else
                    {
                        columnName = (string)din("DoorParm_", doorParmId.ToString());
                    }

                    // 如果订单WP附加信息存在，获取参数值
                    if (infoRow != null)
                    {
                        // On the supplement path, a code present in dfj takes its value from
                        // there. Codes missing from dfj still fall back to the infoRow column,
                        // read through dio.
                        if (useSupplement && dfj.ContainsKey(parmCode))
                        {
                            // 获取补漏参数值
                            parmValue = dfj[parmCode];
                        }
                        else
                        {
                            parmValue = (string)dio(dgm(infoRow, columnName).ToString());
                        }
                    }

                    // dfe holds every code seen so far, so a code repeated in the source table
                    // aborts the build here instead of failing inside Dictionary.Add. The list
                    // gets the value passed through dgx, while dfe keeps it as read.
                    if (dfe.ContainsKey(parmCode))
                    {
                        throw new Exception("发来订单补漏参数" + parmCode + "重复");
                    }
                    dfc.Add(parmCode);
                    dfd.Add((string)dgx(parmValue, new char[0]));
                    dfb.Add(dbType);
                    dfe.Add(parmCode, parmValue);
                    dff.Add(parmCode, dbType);
                }
            }
            #endregion

            #region 价格参数
            List<string> priceParms = new List<string>();
            // The key passed to dip is chosen only by the MES flag. The returned calculator
            // receives dfc, dfd and dfb by ref together with priceParms, so anything it appends
            // sits at the end of the parallel lists.
            int headerCalKey = SettingDBType.SoftFlag == SettingDBType.enSoftFlag.MES ? 271505 : 275200;
            ((IBLLMMBOMHeaderCal)dip(headerCalKey)).GetPriceParm4Cal(args, productId, user, invoiceDetailId, ref dfc, ref dfd, ref dfb, ref priceParms);
            #endregion

            #region 初始化参数来源SQL集合
            // 获取门型参数表TABLE
            using (DataTable doorParmTable = (DataTable)diq(dew, args, bomTypeId))
            {
                // Collects code-to-SQL pairs for the door type. A code already in dfe raises the
                // duplicate message, and Dictionary.Add throws if a code repeats in the table or
                // is already in dff. Only dff gets the type here; values are left to
                // GetProgramParmValue_All, which receives these SQLs and all shared collections
                // after the loop.
                Dictionary<string, string> parmSqls = new Dictionary<string, string>();
                foreach (DataRow row in dgj(doorParmTable))
                {
                    // 获取参数代号
                    string parmCode = (string)dil(dgx(dgm(row, "ParmCode").ToString(), new char[0]));
                    // 获取参数类型
                    int dbType = dim(dgm(row, "DoorParmDBType"));
                    // 获取参数的取值SQL
                    string parmSql = dgm(row, "ParmSQL").ToString();
                    if (dfe.ContainsKey(parmCode))
                    {
                        throw new Exception("发来订单补漏参数" + parmCode + "重复");
                    }
                    dff.Add(parmCode, dbType);
                    parmSqls.Add(parmCode, parmSql);
                }

                // gettablevalue系列方式取值
                dew.GetProgramParmValue_All(args, invoiceDetailId, parmSqls, dff, dfc, dfd, dfb, dfe, dfg);
            }
            #endregion

            #region 取得来自门型规格自定义参数
            // Runs only when dhy accepts processSqlType compared with "None". The JSON column is
            // read from the first extra-info row and turned into a DataSet by dis.
            if (dhy(processSqlType.Value, "None"))
            {
                // 订单WP附加信息
                using (DataTable extraInfoTable = (DataTable)dir(dew, args, invoiceDetailId))
                {
                    if (dgk(dgj(extraInfoTable)) > 0 && dgm(dgl(dgj(extraInfoTable), 0), "DoorInfoJson") != DBNull.Value)
                    {
                        DataSet doorInfo = (DataSet)dis(dgm(dgl(dgj(extraInfoTable), 0), "DoorInfoJson") == DBNull.Value ? "" : dgm(dgl(dgj(extraInfoTable), 0), "DoorInfoJson").ToString());

                        // Upsert: an existing code keeps its index in the parallel lists and has
                        // its type and value overwritten. Its dictionary entries are removed and
                        // then re-added, so Add cannot collide. A new code is appended to all five
                        // collections.
                        foreach (DataRow row in dgj(dft(doorInfo, processSqlType.Value)))
                        {
                            int dbType = dim(dgm(row, "ParmDBType"));
                            string parmCode = dgm(row, "ParmCode").ToString();
                            string parmValue = dgm(row, "ParmValue").ToString();
                            int index = -1;
                            if (dfc.Contains(parmCode))
                            {
                                index = dfc.IndexOf(parmCode);
                            }
                            if (index >= 0)
                            {
                                // 更新已存在的参数
                                dfb[index] = dbType;
                                dfc[index] = parmCode;
                                dfd[index] = parmValue;
                                dfe.Remove(parmCode);
                                dfe.Add(parmCode, parmValue);
                                dff.Remove(parmCode);
                                dff.Add(parmCode, dbType);
                            }
                            else
                            {
                                dfb.Add(dbType);
                                dfc.Add(parmCode);
                                dfd.Add(parmValue);
                                dfe.Add(parmCode, parmValue);
                                dff.Add(parmCode, dbType);
                            }
                        }

                        // Same upsert for the table from dfu. Because it runs after the dft rows,
                        // a code present in both ends with this table's value and type.
                        foreach (DataRow row in dgj(dfu(doorInfo, "")))
                        {
                            int dbType = dim(dgm(row, "ParmDBType"));
                            string parmCode = dgm(row, "ParmCode").ToString();
                            string parmValue = dgm(row, "ParmValue").ToString();
                            int index = -1;
                            if (dfc.Contains(parmCode))
                            {
                                index = dfc.IndexOf(parmCode);
                            }
                            if (index >= 0)
                            {
                                // 更新已存在的参数
                                dfb[index] = dbType;
                                dfc[index] = parmCode;
                                dfd[index] = parmValue;
                                dfe.Remove(parmCode);
                                dfe.Add(parmCode, parmValue);
                                dff.Remove(parmCode);
                                dff.Add(parmCode, dbType);
                            }
                            else
                            {
                                dfb.Add(dbType);
                                dfc.Add(parmCode);
                                dfd.Add(parmValue);
                                dfe.Add(parmCode, parmValue);
                                dff.Add(parmCode, dbType);
                            }
                        }

                        // Same upsert again for dfv, which runs last. For example, if dft sets W
                        // to 900 and dfv sets W to 1000, dfe["W"] and dfd at W's original index
                        // both end as 1000.
                        foreach (DataRow row in dgj(dfv(doorInfo, "")))
                        {
                            int dbType = dim(dgm(row, "ParmDBType"));
                            string parmCode = dgm(row, "ParmCode").ToString();
                            string parmValue = dgm(row, "ParmValue").ToString();
                            int index = -1;
                            if (dfc.Contains(parmCode))
                            {
                                index = dfc.IndexOf(parmCode);
                            }
                            if (index >= 0)
                            {
                                // 更新已存在的参数
                                dfb[index] = dbType;
                                dfc[index] = parmCode;
                                dfd[index] = parmValue;
                                dfe.Remove(parmCode);
                                dfe.Add(parmCode, parmValue);
                                dff.Remove(parmCode);
                                dff.Add(parmCode, dbType);
                            }
                            else
                            {
                                dfb.Add(dbType);
                                dfc.Add(parmCode);
                                dfd.Add(parmValue);
                                dfe.Add(parmCode, parmValue);
                                dff.Add(parmCode, dbType);
                            }
                        }
                    }
                }
            }
            #endregion

            // 初始化自定义参数
            Dictionary<string, string> customParmValues = new Dictionary<string, string>();
            // 全部公式参数
            List<string> formulaCodes = new List<string>();
            // 公式SQL
            List<string> formulaSqls = new List<string>();

            #region 门型格式获取取值公式
            // Formula codes and SQLs are appended together, keeping formulaCodes[i] matched to
            // formulaSqls[i]. A repeated code is skipped after its first row, so the first SQL
            // wins.
            using (DataTable formulaTable = (DataTable)dit(dew, args, bomTypeId))
            {
                foreach (DataRow row in dgj(formulaTable))
                {
                    // 获取公式代码
                    string formulaCode = (string)dil(dgx(dgm(row, "FormulaCode").ToString(), new char[0]));
                    // 获取公式内容
                    string formulaSql = (string)dgx(dgm(row, "FormulaSQL").ToString(), new char[0]);
                    // 取得公式参数的类型
                    int dbType = dim(dgm(row, "DoorParmDBType"));
                    if (dfe.ContainsKey(formulaCode))
                    {
                        throw new Exception("发来订单补漏参数" + formulaCode + "重复");
                    }
                    // When the type code is 2 and dhy accepts the SQL compared with the empty
                    // string, the SQL is wrapped: diu receives "round(", the trimmed SQL and
                    // ",0)".
                    if (dhy(formulaSql, "") && dbType == 2)
                    {
                        formulaSql = (string)diu("round(", dgx(formulaSql, new char[0]), ",0)");
                    }
                    // 检测是否存在公式参数
                    if (formulaCodes.Contains(formulaCode))
                    {
                        continue;
                    }
                    formulaCodes.Add(formulaCode);
                    formulaSqls.Add(formulaSql);
                    // Only first occurrences reach this point, so the duplicate skip above also
                    // keeps dff.Add from throwing on a repeated formula code in this table.
                    dff.Add(formulaCode, dbType);
                }
            }
            #endregion

            #region 取得公式集合
            // The set is read twice. The first pass appends every code to formulaCodes, so each
            // WPFormula_GetFormula call sees the complete list, including codes later in the set.
            // The second pass adds the SQLs in the same row order, so pairing with formulaCodes
            // still holds.
            using (DataTable formulaSetTable = (DataTable)div(dex, args, bomTypeId, priceStatus))
            {
                foreach (DataRow row in dgj(formulaSetTable))
                {
                    formulaCodes.Add((string)dil(dgx(dgm(row, "FormulaCode").ToString(), new char[0])));
                }

                foreach (DataRow row in dgj(formulaSetTable))
                {
                    // 获取公式代码
                    string formulaCode = (string)dil(dgx(dgm(row, "FormulaCode").ToString(), new char[0]));
                    // 取得公式Id
                    long formulaId = dhc(dgm(row, "FormulaID"));
                    // 取得公式参数的类型
                    int dbType = dim(dgm(row, "DoorParmDBType"));
                    if (dfe.ContainsKey(formulaCode))
                    {
                        throw new Exception("发来订单补漏参数" + formulaCode + "重复");
                    }
                    t_nText formulaText = default(t_nText);
                    List<string> formulaParms;
                    // 获取当前公式的公式参数
                    dex.WPFormula_GetFormula(args, new t_BigID(formulaId), ref formulaText, dfc, formulaCodes, out formulaParms, formulaCode);
                    // formulaText starts as default and goes through IsNullToEmpty before its
                    // Value is appended. This keeps one formulaSqls entry per formula-set row.
                    formulaText.IsNullToEmpty();
                    formulaSqls.Add(formulaText.Value);
                    // 指定公式数据类型
                    dff.Add(formulaCode, dbType);
                    // dez records the codes whose parameter lists are already in dfa. A repeated
                    // code therefore skips dfa.Add, which would throw on a duplicate key.
                    if (dez.Contains(formulaCode))
                    {
                        continue;
                    }
                    dez.Add(formulaCode);
                    // 添加公式参数
                    dfa.Add(formulaCode, formulaParms);
                }
            }
            #endregion

            // 附加属性id
            List<string> attributeIds = new List<string>();
            // dfh is set before dfs runs and is later handed to GetFormulaParmValue_All.
            // attributeIds and customParmValues start empty here and pass through dfs first, so
            // that call has to stay ahead of the final stage.
            dfh = "公式块";
            dfs(args, productId, attributeIds, formulaCodes, formulaSqls, customParmValues, dff, dfc, dfd, dfb);

            #region 获取配置变量方式获取取值公式
            // Final stage: receives the attribute ids, custom values and every shared collection,
            // so it sees all parameters and formulas added by the earlier stages.
            dew.GetFormulaParmValue_All(args, attributeIds, customParmValues, dff, dfc, dfd, dfb, dfe, dfh);
            #endregion
        }
    }
}
