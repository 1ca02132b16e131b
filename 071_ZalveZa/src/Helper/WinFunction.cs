/*
 * Helpers that turn data-type names (such as t_DT or t_Money) into edit settings, and resolve
 * default-value expressions into real values. GetDataTypeInfo4Edit filters one shared view over
 * WinConstants.D_BIZMAINTENANCE for the row of a type and reads length, range, alignment, format
 * and Unicode settings from it; GetDataType and LoadDataTypeFormatInfoToSelf map the same names by
 * fixed switch tables. GetFormatValue and Eval take a text wrapped in braces and either look a
 * field up in a criteria or maintenance table passed in a dictionary, or hand the inner name to
 * ParsePredefineValue, which passes it to OnParsePredefineDefaultValue and returns the Value left
 * on the event args. Null or DBNull input and null results both come back as DBNull.Value.
 */
#region
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Constants;

#endregion

namespace ZalveZa.Helper
{
    public partial class WinFunction
    {

        #region 定义成员

        /// <summary>
        /// Backing field for DV_DataType, filled on first use and kept for the process lifetime.
        /// </summary>
        private static DataView mv_dvDataType;

        /// <summary>
        /// The first access takes the DefaultView of the D_BIZMAINTENANCE table; every later access
        /// returns that same view, so the RowFilter one caller sets stays on it until the next
        /// caller replaces it.
        /// </summary>
        private static DataView DV_DataType
        {
            get
            {
                if (mv_dvDataType == null)
                {
                    mv_dvDataType = (System.Data.DataView)WinConstants.D_BIZMAINTENANCE.DefaultView;
                }
                return mv_dvDataType;
            }
        }

        internal const decimal c_decDefaultValue = 3.12m;

        internal static int[] mv_arrIntColumnWidth = new int[] { 2, 6, 10, 10, 0, 10, 20, 50, 100, 100, 10, 10, 10, 226, 360, 20, 10, 10, 20, 10 };

        /// <summary>
        /// Public static switches, false until some caller sets them.
        /// </summary>
        public static bool TSInputParseBarcode;
        public static bool TSPromptItemModel ;
        public static bool TSPromptCustomerShortName ;
        public static bool TSPromptSupplierShortName ;
        public static bool TSToolStripAutoDropDown ;

        #region for GetDataTypeInfo4Display

        internal static string DataType;
        internal static int MaxLength;
        internal static string MaxValue;
        internal static int Precision;
        internal static int Scale;
        private static int mv_iMaxLength;
        private static int mv_iPrecision;
        private static int mv_iScale;
        internal static string DefaultDisplayFormat;

        #endregion

        /// <summary>
        /// 汇总统计，汇总的表格指定专用 (the summary rows' type column, _RowType, as the pages read it)
        /// </summary>
        public static string AggregateRowTypeFieldName = "_RowType";

        /// <summary>
        /// 当前登录人的统计供应商ID（电子档报表种子码、审批内容中的登录人）
        /// </summary>
        public static long? LoginSupplierID = null;

        #endregion


        #region 方法

        #region 获取编辑单元格上下文值类型信息

        /// <summary>
        /// 根据数据类型获取显示类型信息
        /// </summary>
        /// <param name="strDataType_In">数据类型</param>
        /// <param name="valueType_Out">显示类型</param>
        /// <param name="iMaxLength_Out">最大长度</param>
        /// <param name="strMaxValue_Out">最大值</param>
        /// <param name="strMinValue_Out">最小值</param>
        /// <param name="strFormatString_Out">显示格式</param>
        /// <param name="enTextAlign_Out">对齐方式 </param>
        /// <param name="bIsCode_Out">是否单字符</param>
        /// <param name="bIsNChar_Out">是否Unicode</param>
        /// <param name="bIsPercent_Out">是否百分比</param>
        public static void GetDataTypeInfo4Edit(
            string strDataType_In
            , out enTSTextBoxValueType valueType_Out
            , out int iMaxLength_Out
            , out string strMaxValue_Out
            , out string strMinValue_Out
            , out string strFormatString_Out
            , out HorizontalAlignment enTextAlign_Out
            , out bool bIsCode_Out
            , out bool bIsNChar_Out
            , out bool bIsPercent_Out
        )
        {
            //基本参数
            DataRow drFind;
            // The cached shared view, not a copy, so the filter set below replaces whatever filter
            // it had.
            DataView dv = DV_DataType;

            //填默认值
            iMaxLength_Out = -1;
            // These defaults are returned unchanged when the type has no row or more than one row
            // in the view.
            strMaxValue_Out = "";
            strMinValue_Out = "";
            strFormatString_Out = "";
            enTextAlign_Out = HorizontalAlignment.Left;
            bIsCode_Out = false;
            bIsNChar_Out = false;
            bIsPercent_Out = false;
            drFind = null;

            // A null name becomes empty, and single quotes are doubled for the filter syntax, so a
            // name like t_O'x becomes the filter DataType='t_O''x'.
            dv.RowFilter = "DataType='" + (strDataType_In ?? "").Replace("'", "''") + "'";
            // Only an exact single match is used; zero or duplicate rows leave every output at its
            // default.
            if (dv.Count == 1)
            {
                //定位到指定的DataType
                drFind = dv[0].Row;

                // Convert.ToInt32 throws InvalidCastException on a DBNull MaxLength, so the row
                // must hold a value here.
                iMaxLength_Out = Convert.ToInt32(drFind["MaxLength"]);

                strMaxValue_Out = drFind["MaxValue"].ToString().Trim();

                strMinValue_Out = drFind["MinValue"].ToString().Trim();

                // The setting is trimmed and lowercased before matching, so " Right " gives Right;
                // an empty or unknown setting falls back to Left.
                switch (drFind["TextAlign"].ToString().Trim().ToLower())
                {
                    case "center":
                        enTextAlign_Out = HorizontalAlignment.Center;
                        break;
                    case "left":
                        enTextAlign_Out = HorizontalAlignment.Left;
                        break;
                    case "right":
                        enTextAlign_Out = HorizontalAlignment.Right;
                        break;
                    default:
                        enTextAlign_Out = HorizontalAlignment.Left;
                        break;
                }

                strFormatString_Out = drFind["FormatString"].ToString().Trim();

                // Only IsNChar is read from the row; bIsCode_Out and bIsPercent_Out keep the false
                // set above in every case.
                bIsNChar_Out = Convert.ToBoolean(drFind["IsNChar"]);
            }

            //转换信息
            valueType_Out = GetDataType(strDataType_In);
        }

        #endregion

        #region 内部格式化函数

        /// <summary>
        /// 使用默认值解释器解释默认值
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        internal static object GetFormatValue(object e)
        {
            // With no collections passed, a {c.x} or {h.x} expression finds no table and the text
            // is returned as given.
            return GetFormatValue(e, null, null);
        }

        /// <summary>
        /// 使用默认值解释器解释默认值
        /// </summary>
        /// <param name="e"></param>
        /// <param name="formValue">查询条件表所在的集合</param>
        /// <param name="outValue">维护表所在的集合</param>
        /// <returns></returns>
        internal static object GetFormatValue(object e, object formValue, object outValue)
        {
            object retValue;
            string strValue;
            string strPrefixType;                  //数据预置格式类型
            DataTable dtFind;                      //查找的默认值
            DataView dvFind;

            if (ClassValidator.IsDBNull(e))
            {
                return System.DBNull.Value;
            }

            retValue = e;

            // Lowercased only for parsing; when no lookup or parse replaces it, the original e is
            // returned with its case kept.
            strValue = e.ToString().ToLower().Trim();

            if (strValue.StartsWith("{") && strValue.EndsWith("}"))
            {
                strValue = strValue.Substring(1, strValue.Length - 2);

                // The dot must follow at least one character, so {.x} goes to ParsePredefineValue
                // whole; with several dots, as in {c.a.b}, only the first two parts are used.
                if (strValue.IndexOf('.') > 0)
                {
                    string[] arr = strValue.Split('.');
                    strPrefixType = arr[0];
                    strValue = arr[1];

                    dtFind = null;

                    // Prefix c reads the _BizCriteria table from formValue, prefix h reads
                    // _BizMaintenance from outValue; any other prefix or a missing collection
                    // leaves dtFind null.
                    if (strPrefixType == "c" && formValue != null)
                    {
                        dtFind = (DataTable)((IDictionary)formValue)["_BizCriteria"];
                    }
                    else if (strPrefixType == "h" && outValue != null)
                    {
                        dtFind = (DataTable)((IDictionary)outValue)["_BizMaintenance"];
                    }

                    dvFind = new DataView(dtFind);
                    dvFind.RowFilter = "FieldName='" + strValue.Replace("'", "''") + "'";

                    // For {c.qty} the view is filtered to FieldName='qty' and, on exactly one
                    // match, that row's Value is returned; no match or duplicates keep the
                    // original braced text.
                    if (dvFind.Count == 1)
                    {
                        retValue = dvFind[0]["Value"];
                    }
                }
                else
                {
                    // Braced text with no dot, such as {today}, goes to the predefined-value
                    // handler as today.
                    ParsePredefineValue(strValue, ref retValue);
                }
            }

            //转换为DBNull，避免标准类型的默认值有问题
            if (retValue == null)
                return System.DBNull.Value;

            return retValue;
        }

        /// <summary>
        /// 去除字符串两端的单引号
        /// </summary>
        /// <param name="e"></param>
        /// <param name="outputString"></param>
        /// <returns></returns>
        internal static bool GetFormatSQLValue(object e, out string outputString)
        {
            // e must not be null, because ToString is called on it directly.
            outputString = "";

            #region 判断是否为String

            if (!e.ToString().StartsWith("'"))
            {
                return false;
            }

            // For 'abc' the result is abc and true; for abc, or for a text that opens with a quote
            // but does not close with one, the result is false with an empty output.
            if (e.ToString().Length < 2 || !e.ToString().EndsWith("'"))
            {
                return false;
            }

            #endregion

            // A lone "'" is rejected above, so the text holds at least the two enclosing quotes
            // and Substring gets a length of zero or more.
            outputString = e.ToString().Substring(1, e.ToString().Length - 2);

            return true;
        }

        #region Helper

        /// <summary>
        /// 获取数据类型的格式信息，
        /// 以便正确显示
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        internal static void LoadDataTypeFormatInfoToSelf(object e, out bool m, out bool o, out bool s)
        {
            // A null or non-string e falls to the default case and gets the same flags as a plain
            // string type.
            switch (e as string)
            {
                #region Date
                // Date types set m and s; t_Bool is the one case that sets o; all listed numeric
                // types clear all three flags.
                case "t_DT":
                case "t_DTSmall":

                    m = true;
                    o = false;
                    s = true;

                    break;

                #endregion

                #region Number

                case "t_BigID":
                case "t_SmallID":
                case "t_Status":
                case "t_Version":
                    m = false;
                    o = false;
                    s = false;
                    break;

                case "t_Qty":
                case "t_Money":
                case "t_Float":
                case "t_Price":
                case "t_Amount":
                case "t_Discount":
                case "t_QtyPlus":
                    m = false;
                    o = false;
                    s = false;
                    break;
                case "t_Bool":
                    m = false;
                    o = true;
                    s = false;
                    break;
                case "t_ID":
                    m = false;
                    o = false;
                    s = false;
                    break;

                #endregion

                #region String

                default:
                    m = true;
                    o = false;
                    s = false;
                    break;
                #endregion


            }
        }

        /// <summary>
        /// ref,获取表格的显示值类型
        /// </summary>
        /// <param name="retValue"></param>
        /// <returns></returns>
        internal static enTSTextBoxValueType GetDataType(object retValue)
        {
            // A null or non-string argument is treated as String without reaching the switch.
            string str = retValue as string;

            if (str == null)
                return enTSTextBoxValueType.String;

            switch (str as string)
            {
                #region Date


                // Matching is exact and case-sensitive, so T_DT is not a date; t_Bool is not
                // listed and maps to String.
                case "t_DT":
                case "t_DTSmall":
                    return enTSTextBoxValueType.DateTime;

                #endregion

                #region Number

                case "t_BigID":
                case "t_SmallID":
                case "t_Qty":
                case "t_Money":
                case "t_Float":
                case "t_ID":
                case "t_Price":
                case "t_Discount":
                case "t_Amount":
                case "t_QtyPlus":
                case "t_Status":
                case "t_Version":
                    return enTSTextBoxValueType.Number;

                #endregion

                #region String

                default:
                    return enTSTextBoxValueType.String;
                    #endregion
            }
        }

        /// <summary>
        /// 分析，返回真正的值
        /// </summary>
        /// <param name="outputFormatString"></param>
        /// <returns></returns>
        internal static object Eval(object outputFormatString)
        {
            // Works like GetFormatValue without the c or h table lookup: the whole inner text,
            // dots included, goes to ParsePredefineValue.
            object retValue;
            string strValue;

            if (ClassValidator.IsDBNull(outputFormatString))
            {
                return DBNull.Value;
            }

            retValue = outputFormatString;

            // For {Today} the inner text passed on is today; text without both braces is returned
            // as given.
            strValue = outputFormatString.ToString().ToLower().Trim();

            if (strValue.StartsWith("{") && strValue.EndsWith("}"))
            {
                strValue = strValue.Substring(1, strValue.Length - 2);

                ParsePredefineValue(strValue, ref retValue);
            }

            if (retValue == null)
                return System.DBNull.Value;

            return retValue;
        }

        /// <summary>
        /// 去除字符串两端的方括号
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        internal static string GetFormat(object e)
        {
            // Returns the text inside square brackets, so [yyyy-MM-dd] gives yyyy-MM-dd; null,
            // empty, or text not wrapped in brackets gives an empty string.
            string v_outputString = "";

            if (e == null)
            {
                return v_outputString;
            }

            if (e.ToString() != "")
            {
                // Trimmed before the bracket test, so surrounding spaces outside the brackets are
                // dropped, while spaces inside them are kept.
                string strValue = e.ToString().Trim();

                if (strValue.StartsWith("[") && strValue.EndsWith("]"))
                {
                    v_outputString = strValue.Substring(1, strValue.Length - 2);
                }
            }

            return v_outputString;
        }

        /// <summary>
        /// 通过预置默认值解析事件解释默认值
        /// </summary>
        /// <param name="e"></param>
        /// <param name="retValue"></param>
        internal static void ParsePredefineValue(object e, ref object retValue)
        {
            // The cast requires e to be a string or null; any other type throws
            // InvalidCastException.
            ParsePredefineDefaultValueEventArgs nparse = new ParsePredefineDefaultValueEventArgs((string)e);

            OnParsePredefineDefaultValue(nparse);

            // retValue is overwritten with whatever Value the args hold after the call, even if
            // nothing set it, and a null there becomes DBNull in the callers.
            retValue = nparse.Value;
        }

        #endregion

        #endregion

        #endregion


        #region 事件


        /// <summary>
        /// Static event, so every subscriber receives requests for all callers in the process.
        /// </summary>
        public static event ParsePredefineDefaultValueEventHandler ParsePredefineDefaultValue;

        public static event RequestDevMenuEventHandler devMenuEventHandler;


        #endregion
    }
}
