/*
 * Works out, for one parameter on the parameter bill, which items or values it may take, given the
 * limit rows that apply to it and the values already entered on the form. ChangeControlCondition
 * reads the parameter row tagged on the control and collects limit rows through
 * GetConvertedClassParmInfo when the parameter ID is in one of two controlled lists. It then hands
 * those rows to GetParmLimit, which turns them into a row-filter expression. The string-returning
 * GetLimitConditions gathers the current values of the criteria parameters and asks a remote
 * procedure to evaluate a default-value formula, caching each answer in cyy by its inputs. The
 * other overload checks a numeric value against option lists and min/max ranges, and all of them
 * read parameter definitions from the static mdvParm table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 参数的限制条件通用处理类。
    /// 注意：此类的所有函数只服务于窗口BOMDoorParmBill。
    /// </summary>
    public partial class ParmLimitBillHelper
    {
        #region 外部接口定义
        /// <summary>
        /// 检查所给参数是否有条件在应用。
        /// </summary>
        /// <param name="paramDoorParmID">当前正在选择的参数</param>
        /// <param name="paramView">数据集(维护的参数时需要此参数)</param>
        /// <param name="paramCriteria">是为条件判断，还是为限制判断(检查此参数是条件，还是被限制对象)。
        /// 1为条件判断。2为限制判断。</param>
        /// <param name="paramIsLimit">数据集为空时返回的结果。</param>
        /// <returns></returns>
        private bool CheckParmHasLimit(string paramDoorParmID, DataView paramView, int paramCriteria, bool paramIsLimit)
        {
            bool blnReturn = false;
            // An empty view returns the caller's fallback paramIsLimit as it is, without looking
            // at the ID.
            if (paramView.Count == 0)
            {
                return paramIsLimit;
            }
            // Every row is scanned with no early exit, and a match is never reset to false, so the
            // result is true if any row matches.
            foreach (DataRowView drv in paramView)
            {
                // With criteria 1 a row matches on NCode, and when NCode differs the else branch
                // still tests NCodeName. So criteria 1 accepts a match in either column, while any
                // other criteria value accepts only NCodeName.
                if (paramCriteria == 1 && paramDoorParmID == drv["NCode"].ToString().Trim())
                {
                    blnReturn = true;
                }
                else if (paramDoorParmID == drv["NCodeName"].ToString().Trim())
                {
                    blnReturn = true;
                }
            }
            return blnReturn;
        }

        /// <summary>
        /// 获取参数限制条件。
        /// </summary>
        /// <param name="paramDoorParmID">当前选中的参数ID</param>
        /// <param name="clsTable">参数限制条件数据集</param>
        /// <param name="paramLimit">限制条件结果</param>
        /// <param name="paramLimitType">输出知否是限制还是强行加入</param>
        private void GetParmLimit(int paramDoorParmID, List<System.Data.DataRow> clsTable, ref int paramLimitType,
            ref string paramLimit, ref bool paramIsReadOnly, ref string paramDefaultValue, ref bool paramIsNotEmpty)
        {
            // Starts at -1 so that the first row with a NCodeLimitType sets it; it stays -1 when
            // no row has one.
            paramLimitType = -1;
            string strLimit = "";

            //获取参数对象的Class
            DataRow[] drArr = ParmLimitBillHelper.mdvParm.Table.Select("BOMDoorParmID=" + paramDoorParmID);
            // Class 0 and an empty code are used when the parameter has no row in mdvParm or its
            // class is null.
            int iDoorClassID = 0;
            string strDBNCode = "";
            if (drArr.Length > 0)
            {
                if (drArr[0]["NCodeClassID"] != DBNull.Value)
                {
                    iDoorClassID = Convert.ToInt32(drArr[0]["NCodeClassID"]);
                }
                strDBNCode = drArr[0]["ItemClassNCode"].ToString().Trim();
            }

            // With no limit rows the list becomes "0", and since the type stays -1 the result
            // below is " NCodeItemID in( 0 )".
            if (clsTable.Count == 0)
                strLimit = "0";
            else
            {
                foreach (DataRow dr2 in clsTable)
                {
                    // Each row overwrites the type, except that once it is 0 it stays 0 for the
                    // rest of the loop.
                    if (dr2["NCodeLimitType"] != DBNull.Value && paramLimitType != 0)
                    {
                        paramLimitType = Convert.ToInt32(dr2["NCodeLimitType"]);
                    }
                    if (paramLimitType == 2 && clsTable.Count == 1)//06年9月9日 增加 如果只有一个限制条件,且为强行添加时，更改为 限制条件只限制当前过滤结果
                    {
                        paramLimitType = 0;
                    }

                    //构造限制条件
                    string strCondition = dr2["NCodeItemIDStr"].ToString().Trim();
                    if (strCondition != "")
                    {
                        // Non-empty ID lists are joined with commas, e.g. rows "3,4" and "7" give
                        // "3,4,7", which becomes " NCodeItemID in( 3,4,7 )" below.
                        strLimit += (strLimit == "" ? "" : ",") + strCondition;
                    }

                    //增加 DefaultValues,IsReadOnly。
                    try
                    {
                        if (dr2.Table.Columns.Contains("IsReadOnly"))
                        {
                            // The flags are sticky: once true, including a true passed in, they
                            // stay true. The default keeps the first non-empty value, starting
                            // from the caller's. A failed conversion is swallowed and leaves the
                            // later fields of that row unread.
                            paramIsReadOnly = paramIsReadOnly ? paramIsReadOnly : Convert.ToBoolean(dr2["IsReadOnly"] == DBNull.Value ? 0 : dr2["IsReadOnly"]);
                            paramDefaultValue = paramDefaultValue != "" ? paramDefaultValue : dr2["LimitDefaultValue"].ToString().Trim();
                            paramIsNotEmpty = paramIsNotEmpty ? paramIsNotEmpty : Convert.ToBoolean(dr2["IsNotEmpty"] == DBNull.Value ? 0 : dr2["IsNotEmpty"]);
                        }
                    }
                    catch
                    {
                        //Nothing.
                    }
                }
            }

            // Type 0 ignores the collected item IDs; the filter depends only on the parameter's
            // class and code.
            if (paramLimitType == 0)//如果为强行添加，将参数信息存入字符
            {
                //06年7月19日 如果被限制参数是传动组件
                if (iDoorClassID != 3)
                {
                    // For any class other than 3 the filter is always true, so no rows are
                    // excluded.
                    paramLimit = "1=1";
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(strDBNCode))
                    {
                        // Quotes in the code are doubled because it sits inside a string literal.
                        // For example, class 3 and code "AB" give "NCodeClassID=3 and NCode like
                        // 'AB.%'", which matches codes that start with "AB.".
                        paramLimit = "NCodeClassID=" + iDoorClassID + " and NCode like '" + strDBNCode.Replace("'", "''") + ".%'";
                    }
                    else
                    {
                        paramLimit = "NCodeClassID=" + iDoorClassID;
                    }
                }
            }
            else//如果为限制则，直接库代码
            {
                // Any type other than 0, including -1 and a type 2 with several rows, restricts
                // the filter to the collected IDs; an empty list gives an empty filter.
                paramLimit = strLimit == "" ? "" : " NCodeItemID in( " + strLimit + " )";
            }
        }

        /// <summary>
        /// 获取已加载在界面上的被限制参数的条件。
        /// </summary>
        /// <param name="paramDoorParmID">当前正在使用的参数</param>
        /// <returns>条件字符串表达式</returns>
        private string GetLimitConditions(int paramDoorParmID, List<System.Data.DataRow> clsTable, bool paramIsUseNullAsDefaultValue, out bool rifIsUseNullAsDefaultValue)
        {
            // Reset first so that the early return for no rows reports false.
            rifIsUseNullAsDefaultValue = false;

            if (clsTable.Count == 0)
                return "";

            string strBOMDoorParmID = "";
            //计算门参数中限制自己的过滤条件  
            foreach (System.Data.DataRow drMut in cyf.Table.Select("BOMDoorParmID=" + paramDoorParmID))
            {
                // Collects the IDs of the parameters that act as criteria for this one from the
                // cyf table, comma-joined for an in() filter.
                strBOMDoorParmID += (strBOMDoorParmID == "" ? "" : ",") + drMut["CriteriaBOMDoorParmID"];
            }
            // With no criteria, "0" keeps the in() list non-empty.
            strBOMDoorParmID = strBOMDoorParmID == "" ? "0" : strBOMDoorParmID;
            DataRow[] drArr2 = ParmLimitBillHelper.mdvParm.Table.Select("BOMDoorParmID in(" + strBOMDoorParmID + ")");

            //记录门参数中出现的所有参数代码 以竖线隔开的,并得到参数的值
            string aryBOMDoorParmCodeStr = "";
            string aryBOMDoorParmValueStr = "";
            string aryDoorParmDBTypeStr = "";
            //参数中的变量
            foreach (DataRow dr3 in drArr2)
            {
                string strParmCode = dr3["BOMParmCode"].ToString().Trim();
                string strKey = "";
                // The dictionary key depends on miBillType: 1 uses the parameter code, anything
                // else uses the parameter ID, both prefixed with cyk.
                if (miBillType == 1)//门参未控件中Key值
                    strKey = this.cyk + dr3["BOMParmCode"].ToString().Trim();
                else//附件参数未控件中Key值
                    strKey = this.cyk + dr3["BOMDoorParmID"].ToString();

                int iDoorParmDBType = Convert.ToInt32(dr3["DoorParmDBType"]);
                string strValue = "";
                if (cym != null && cym.ContainsKey(strKey))
                {
                    strValue = ((TSTextBox)(cym[strKey])).Value4DB.ToString().Trim();
                    // Types 1, 2 and 3 send "0" for an empty box; other types send the empty text.
                    if (iDoorParmDBType == 1 || iDoorParmDBType == 2 || iDoorParmDBType == 3)
                    {
                        //DateTime,Int，Dec等情况如果为空需要按照0处理.
                        strValue = strValue == "" ? "0" : strValue;
                    }
                    // Codes, values and types are kept in three parallel strings, each entry ended
                    // by "\r", so the same position refers to the same parameter in all three.
                    aryBOMDoorParmCodeStr += dr3["BOMParmCode"].ToString().Trim() + "\r";
                    aryBOMDoorParmValueStr += strValue + "\r";
                    aryDoorParmDBTypeStr += dr3["DoorParmDBType"].ToString().Trim() + "\r";
                }
                else if (cyn != null && cyn.ContainsKey(strKey))
                {
                    // A check box value is sent as a byte number, with DBNull becoming "0". A
                    // criteria parameter found in neither dictionary is left out of all three
                    // strings.
                    strValue = cyn[strKey].Value4DB == DBNull.Value ? "0" : Convert.ToByte(cyn[strKey].Value4DB).ToString();
                    aryBOMDoorParmCodeStr += dr3["BOMParmCode"].ToString().Trim() + "\r";
                    aryBOMDoorParmValueStr += strValue + "\r";
                    aryDoorParmDBTypeStr += dr3["DoorParmDBType"].ToString().Trim() + "\r";
                }
            }

            #region 构造数据变量
            if (aryBOMDoorParmCodeStr != "")
            {
                // Drops the trailing "\r" from each string, e.g. "A\rB\r" becomes "A\rB".
                aryBOMDoorParmCodeStr = aryBOMDoorParmCodeStr.Substring(0, aryBOMDoorParmCodeStr.Length - 1);
                aryBOMDoorParmValueStr = aryBOMDoorParmValueStr.Substring(0, aryBOMDoorParmValueStr.Length - 1);
                aryDoorParmDBTypeStr = aryDoorParmDBTypeStr.Substring(0, aryDoorParmDBTypeStr.Length - 1);
            }
            #endregion

            // Definition row of the parameter whose default is being computed. Its code, type and
            // digit count drive the formula call and the final formatting.
            DataRow[] drArr = ParmLimitBillHelper.mdvParm.Table.Select("BOMDoorParmID=" + paramDoorParmID);
            //在计算公式中，计算的参数名称
            string strCode = drArr[0]["BOMParmCode"].ToString().Trim();
            int iCodeDoorParmDBType = Convert.ToInt32(drArr[0]["DoorParmDBType"]);
            // A null ParmDigitsType means 0 decimal places.
            int iParmDigitsType = Convert.ToInt32((drArr[0]["ParmDigitsType"] == DBNull.Value ? 0 : drArr[0]["ParmDigitsType"]));
            //算出默认值
            string strValue2 = "";
            string strResult = "";
            try
            {
                foreach (DataRow dr4 in clsTable)
                {
                    // strValue2 keeps the first non-empty LimitDefaultValue among the rows. It is
                    // the return value unless a formula gives a non-empty result.
                    strValue2 = strValue2 != "" ? strValue2 : dr4["LimitDefaultValue"].ToString().Trim();
                    string strDefaultValueFormula = dr4["DefaultValueFormula"].ToString().Trim();
                    // Overwritten for each row visited, so the output reflects the last row
                    // processed before the loop ends or breaks.
                    rifIsUseNullAsDefaultValue = Convert.ToBoolean(dr4["NullAsDefaultValue"] == DBNull.Value ? 0 : dr4["NullAsDefaultValue"]);

                    if (strDefaultValueFormula != "")
                    {
                        // The cache key joins the item ID, the parameter ID, the codes, the
                        // current values and the formula with '_', e.g. "5_12_A\rB_1\r2_F". Any
                        // change in an input value produces a new key and a new remote call.
                        string UsedValue = ((TSTextBox)this.cym["ItemNCodeID"]).Value4DB.ToString() + "_" + paramDoorParmID.ToString() + "_" + aryBOMDoorParmCodeStr + "_" + aryBOMDoorParmValueStr + "_" + strDefaultValueFormula;
                        if (cyy.ContainsKey(UsedValue))
                        {
                            // A non-empty cached result stops the loop with no remote call; an
                            // empty one moves on to the next row.
                            strResult = cyy[UsedValue];
                            if (strResult != "")
                                break;
                            continue;
                        }
                        else
                        {
                            //如果有值了，则直接Break
                            if (strResult != "")
                            {
                                break;
                            }
                        }
                        int iReturn = 0;
                        enDataProxyError enError = enDataProxyError.None;
                        string strMsg = "";
                        int iNativeError = 0;
                        DataView dv = null;
                        DataSet DataSetReturn = null;
                        string strErrInfo = "";//参数输出
                        int iErrType = 0;
                        int caiProcID = 601110;
                        // The request is a single-row table named "IN" whose columns carry the
                        // three parallel strings, the target code and type, and the formula;
                        // DefaultValue is left empty.
                        DataTable dtSum = new DataTable("IN");
                        dtSum.Columns.Add("BOMParmCodeStr", typeof(System.String));
                        dtSum.Columns.Add("BOMDoorParmValueStr", typeof(System.String));
                        dtSum.Columns.Add("DoorParmDBTypeStr", typeof(System.String));
                        dtSum.Columns.Add("CurrentParmCode", typeof(System.String));
                        dtSum.Columns.Add("CurrentParmDBType", typeof(System.Int32));
                        dtSum.Columns.Add("DefaultValueFormula", typeof(System.String));
                        dtSum.Columns.Add("DefaultValue", typeof(System.String));

                        DataRow drReq = dtSum.NewRow();

                        drReq["BOMParmCodeStr"] = aryBOMDoorParmCodeStr;
                        drReq["BOMDoorParmValueStr"] = aryBOMDoorParmValueStr;
                        drReq["DoorParmDBTypeStr"] = aryDoorParmDBTypeStr;
                        drReq["CurrentParmCode"] = strCode;
                        drReq["CurrentParmDBType"] = iCodeDoorParmDBType;
                        drReq["DefaultValueFormula"] = strDefaultValueFormula;

                        dtSum.Rows.Add(drReq);
                        dtSum.AcceptChanges();

                        // Procedure 601110 is called synchronously. Its outcome comes back through
                        // the ref arguments, and ParseDBReturn turns it into an error text.
                        WSSynCaller.Execute(caiProcID, dtSum, "", ref dv, ref DataSetReturn, ref iNativeError, ref enError, ref strMsg, ref iReturn);
                        WinFunction.ParseDBReturn(iNativeError, enError, strMsg, iReturn, ref strErrInfo, ref iErrType);

                        // On error the message is shown and the loop ends without caching, so the
                        // same inputs will reach the service again next time.
                        if (strErrInfo != "")
                        {
                            WinFunction.ShowErrorMessage(strErrInfo);
                            break;
                        }

                        if (null != dv && dv.Count > 0)
                        {
                            // The result is read from the "@DefaultValue" column of the first
                            // returned row; with no rows it stays empty.
                            strResult = dv[0]["@DefaultValue"].ToString().Trim();
                        }

                        // Even an empty result is cached, so these inputs are not sent again. On a
                        // later call the empty cached value makes the loop move on to the next
                        // row.
                        cyy.Add(UsedValue, strResult);
                    }
                }
            }
            catch
            {
            }

            if (strResult != "")
            {
                if (iCodeDoorParmDBType == 2)//整形的情况需要进行四舍五入。
                {
                    // The integer type rounds half away from zero, e.g. "2.5" gives "3" and "-2.5"
                    // gives "-3".
                    strResult = Convert.ToInt64(Math.Round(Convert.ToDecimal(strResult), 0, MidpointRounding.AwayFromZero)).ToString();
                }
                else if (iCodeDoorParmDBType == 3)//浮点型需要进行格式化.
                {
                    // The decimal type is fixed to ParmDigitsType places, e.g. "1.5" with 2 gives
                    // "1.50".
                    strResult = Convert.ToDecimal(strResult).ToString("f" + iParmDigitsType.ToString());
                }
                // A non-empty formula result overrides the LimitDefaultValue.
                strValue2 = strResult;
            }
            return strValue2;
        }

        /// <summary>
        /// 获取已加载在界面上的被限制参数的条件。
        /// </summary>
        /// <param name="paramDoorParmID">当前正在使用的参数</param>
        /// <param name="paramValue">当前参数的值</param>
        /// <param name="bIsLimitValue">输出参数，当前值是否在限制可选值中</param>
        private void GetLimitConditions(int paramDoorParmID, List<System.Data.DataRow> clsTable, decimal paramValue,
           ref int paramLimitType, ref bool bIsLimitValue, ref string paramLimit, ref bool bIsNormal,
           ref string strIsNormalValue, ref bool paramIsReadOnly, ref string paramDefaultValue, ref bool paramIsNotEmpty)
        {
            // paramLimit and bIsNormal are not reset, so option values already in paramLimit take
            // part in the checks below.
            paramLimitType = -1;
            paramDefaultValue = "";
            bIsLimitValue = false;
            strIsNormalValue = "";

            foreach (System.Data.DataRow dr in clsTable)
            {
                // Each row starts as passing; a range row that the value fails sets it to false.
                bIsNormal = true;//为初始值

                //构造限制关系
                string strOptionalValueList = "";
                string strParmMoreRestriction = dr["ParmMoreRestriction"].ToString().Trim();
                string strParmLessRestriction = dr["ParmLessRestriction"].ToString().Trim();
                // Rows from a table with an OptionalValue column take their type from
                // RestrictionType and keep the previous row's type when it is null. Rows without
                // that column are always treated as range rows, type 0.
                if (dr.Table.Columns.Contains("OptionalValue"))
                {
                    strOptionalValueList = dr["OptionalValue"].ToString().Trim();
                    if (dr["RestrictionType"] != DBNull.Value)
                    {
                        paramLimitType = Convert.ToInt32(dr["RestrictionType"]);
                    }
                }
                else
                {
                    paramLimitType = 0;
                }
                // Type 1 rows add their option list to paramLimit and never end the loop.
                if (paramLimitType == 1)
                {
                    paramLimit = paramLimit + (paramLimit == "" ? "" : ",") + strOptionalValueList;
                    paramIsReadOnly = paramIsReadOnly ? paramIsReadOnly : Convert.ToBoolean(dr["IsReadOnly"] == DBNull.Value ? 0 : dr["IsReadOnly"]);
                    paramIsNotEmpty = paramIsNotEmpty ? paramIsNotEmpty : Convert.ToBoolean(dr["IsNotEmpty"] == DBNull.Value ? 0 : dr["IsNotEmpty"]);
                    paramDefaultValue = paramDefaultValue != "" ? paramDefaultValue : dr["LimitDefaultValue"].ToString().Trim();
                    if (paramDefaultValue != "")
                    {
                        // A default that is not a number, or is not among the options collected so
                        // far, is dropped. For example, default "5" with options "1,2" becomes
                        // empty, and a later row may supply a new one.
                        if (!CanConvertToDecimal(paramDefaultValue) || this.IsNormalVal(Convert.ToDecimal(paramDefaultValue), paramLimit) == false)
                        {
                            paramDefaultValue = "";
                        }
                    }
                }
                else
                {
                    if (strParmMoreRestriction != "" || strParmLessRestriction != "")
                    {
                        // Each range is recorded as "(min,max)", joined by ";", with trailing
                        // zeros removed by the format, e.g. bounds "10.50" and empty give
                        // "(10.5,)".
                        strIsNormalValue = strIsNormalValue + (strIsNormalValue == "" ? "" : ";");
                        strIsNormalValue = strIsNormalValue + "(" + (strParmMoreRestriction == "" ? "" : Convert.ToDecimal(strParmMoreRestriction).ToString("0.##########")) + "," + (strParmLessRestriction == "" ? "" : Convert.ToDecimal(strParmLessRestriction).ToString("0.##########")) + ")";
                    }

                    // ParmMoreRestriction acts as the lower bound and ParmLessRestriction as the
                    // upper. Both are inclusive and an empty one is open, so bounds 10 and 20 pass
                    // 10 and 20 but fail 9 and 21.
                    if ((strParmMoreRestriction != "" && Convert.ToDecimal(strParmMoreRestriction) > paramValue) || (strParmLessRestriction != "" && Convert.ToDecimal(strParmLessRestriction) < paramValue))
                    {
                        bIsNormal = false;
                    }

                    try
                    {
                        //增加 DefaultValues,IsReadOnly。
                        if (dr.Table.Columns.Contains("IsReadOnly"))
                        {
                            paramIsReadOnly = paramIsReadOnly ? paramIsReadOnly : Convert.ToBoolean(dr["IsReadOnly"] == DBNull.Value ? 0 : dr["IsReadOnly"]);
                            paramIsNotEmpty = paramIsNotEmpty ? paramIsNotEmpty : Convert.ToBoolean(dr["IsNotEmpty"] == DBNull.Value ? 0 : dr["IsNotEmpty"]);
                            paramDefaultValue = paramDefaultValue != "" ? paramDefaultValue : dr["LimitDefaultValue"].ToString().Trim();
                            if (paramDefaultValue != "")
                            {
                                //将true和false转换为1和0
                                if (paramDefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase) || paramDefaultValue.Equals("false", StringComparison.OrdinalIgnoreCase))
                                {
                                    // A true/false default becomes "1"/"0" and skips the range
                                    // check.
                                    paramDefaultValue = paramDefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
                                }
                                else
                                {
                                    // A numeric default outside this row's range is dropped. A
                                    // non-numeric default throws here, the catch swallows it, and
                                    // the default stays as it was.
                                    if ((strParmMoreRestriction != "" && Convert.ToDecimal(strParmMoreRestriction) > Convert.ToDecimal(paramDefaultValue)) || (strParmLessRestriction != "" && Convert.ToDecimal(strParmLessRestriction) < Convert.ToDecimal(paramDefaultValue)))
                                    {
                                        paramDefaultValue = "";
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        //Nothing.
                    }

                    if (bIsNormal)//如果满足条件,则不再继续判断
                    {
                        // Stopping at the first passing range means strIsNormalValue lists only
                        // the ranges up to that one. If the loop runs out instead, bIsNormal holds
                        // the last row's state, which is true for a type 1 row.
                        break;
                    }
                }
            }
            if (paramLimit != "")
            {
                // Membership is tested against the whole accumulated option list, including any
                // values the caller passed in.
                bIsLimitValue = this.IsNormalVal(paramValue, paramLimit);
            }
        }
        /// <summary>
        /// Checks whether the value equals any numeric entry of a comma list, skipping empty and
        /// non-numeric entries. Decimal equality ignores scale, so "1,2.50,x" contains 2.5.
        /// </summary>
        private bool IsNormalVal(decimal paramValue, string strIsNormalList)
        {
            bool bIsNormal = false;
            string[] aryValue = strIsNormalList.Split(new char[] { ',' });
            Decimal dec;
            for (int j = 0; j < aryValue.Length; j++)
            {
                if (aryValue[j] == null)
                    continue;

                if (aryValue[j] == "")
                {
                    continue;
                }
                if (!CanConvertToDecimal(aryValue[j]))
                {
                    continue;
                }
                else
                {
                    dec = Convert.ToDecimal(aryValue[j]);
                }

                if (paramValue == dec)
                {
                    bIsNormal = true;
                    break;
                }
            }
            return bIsNormal;
        }

        /// <summary>
        /// Reports whether Convert.ToDecimal accepts the text under the current culture; any
        /// exception counts as false.
        /// </summary>
        private bool CanConvertToDecimal(string text)
        {
            bool success = true;
            try
            {
                Convert.ToDecimal(text);
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// 控件改变时，相应的相关参数的条件发生了改变
        /// </summary>
        /// <param name="e"></param>
        /// <param name="paramItemCodeID">型号母版ID</param>
        /// <param name="paramVoltagecode">电源参数编码</param>
        /// <param name="paramDBDoorParmID">发生改变的参数</param>
        /// <param name="paramEdit">编辑控件集</param>
        /// <param name="paramCheckBox">复选框集</param>
        /// <param name="paramCondition">条件串输出</param>
        /// <param name="iDoorParmID">当前参数ID</param>
        private void ChangeControlCondition(ITSEditor e, long paramItemCodeID, string paramVoltagecode, string paramDBDoorParmID, Dictionary<string, TSEditor> paramEdit, Dictionary<string, TSCheckBox> paramCheckBox,
            ref string paramCondition, int iDoorParmID, int iBOMDoorParmClass, out List<System.Data.DataRow> clsTable,
            out List<string> lstDoorParmCode, out List<int> lstDoorParmDbType, out bool memIsUseNullAsDefaultValue)
        {
            // The outputs are set first so they are empty if the method returns early.
            clsTable = new List<System.Data.DataRow>();
            lstDoorParmCode = new List<string>();
            lstDoorParmDbType = new List<int>();
            memIsUseNullAsDefaultValue = false;

            bool blnIsUseNullAsDefaultValue = false;

            System.Data.DataRow drControl = null;
            // Anything that is not a TSEditor is cast to TSCheckBox; the control's Tag must hold
            // its parameter's DataRow.
            if (e is TSEditor)
            {
                drControl = ((TSEditor)e).Tag as System.Data.DataRow;
            }
            else
            {
                drControl = ((TSCheckBox)e).Tag as System.Data.DataRow;
            }
            if (drControl == null)
            {
                // Without that row the user sees a message and paramCondition keeps the caller's
                // value.
                WinFunction.ShowNormalMessage("控件的Tag为空。");
                return;
            }

            int iLimitType = -1;
            int iDataType = 1;

            if (drControl["DoorParmDBType"] != DBNull.Value)
                iDataType = Convert.ToInt32(drControl["DoorParmDBType"]);

            bool blnIsControlled = false;
            // mlstParmControlled is checked first, so an ID in both lists takes the longer
            // GetConvertedClassParmInfo overload, which also reports codes, types and the
            // null-as-default flag. The cye path fills only clsTable.
            if (mlstParmControlled.Contains(iDoorParmID))
            {
                blnIsControlled = true;
                GetConvertedClassParmInfo(iDoorParmID, 0, paramItemCodeID, paramVoltagecode, paramDBDoorParmID, paramEdit, paramCheckBox, out clsTable, out lstDoorParmCode, out lstDoorParmDbType, out memIsUseNullAsDefaultValue, ref blnIsUseNullAsDefaultValue);
            }
            else if (cye.Contains(iDoorParmID))
            {
                blnIsControlled = true;
                GetConvertedClassParmInfo(iDoorParmID, 0, paramItemCodeID, paramVoltagecode, paramDBDoorParmID, paramEdit, out clsTable);
            }

            // paramCondition is rewritten only when limit rows were found; the read-only, default
            // and not-empty results of GetParmLimit stay in locals.
            if (blnIsControlled && clsTable.Count > 0)
            {
                bool blnIsTextBoxEditable = false;
                string strDefaultValue = "";
                bool blnIsNotEmpty = false;
                GetParmLimit(iDoorParmID, clsTable, ref iLimitType, ref paramCondition,
                    ref blnIsTextBoxEditable, ref strDefaultValue, ref blnIsNotEmpty);
            }
        }
        #endregion
    }
}
