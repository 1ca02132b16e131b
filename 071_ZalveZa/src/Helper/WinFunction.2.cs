/*
 * Recalculates dependent fields from formulas, and adds some report-layout, data-service and
 * plugin helpers. ComputeColValueForAll picks one formula for each calculated field. It takes the
 * first "Cal," alternative whose condition matches the edited field named by tag. It then computes
 * the chosen fields in dependency order, each through RealtimeExpressionEngine, which evaluates
 * the formula as a DataTable column expression over one row of renamed parameters. All row reads,
 * type lookups and writes go through caller-supplied delegates that are passed as object and cast
 * to their handler types. updateColsFormat turns column settings into a print-layout table,
 * writeBizLog and readRE call the data service, and the two plugin loaders instantiate DLL classes
 * listed in a DataView.
 */
using System;
using System.Data;
using System.Windows;
using System.Collections.Generic;
using ZalveZa.Public;
using CYSAREX.Data.Contants;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using FastReport;
using ZalveZa.Data;
using ZalveZa.StyleResource;
using ZalveZa.Constants;
using ZalveZa.AppConfig;
using ZalveZa.Plugin;
using ZalveZa.Plugin.Biz;

#pragma warning disable 1591
namespace ZalveZa.Helper
{
    /// <summary>
    /// 系统功能函数，作业与界面显示有关
    /// </summary>
    public partial class WinFunction
    {
        /// <summary>
        /// Evaluates one formula by loading its parameters into a single-row DataTable and adding a
        /// computed column whose expression is the formula text. ALL_Parameters must hold a value
        /// for every key of ALL_Parameters_VariableType, or the lookup throws KeyNotFoundException.
        /// Any evaluation error other than divide by zero reaches the caller; ComputeColValueForAll
        /// wraps it with the field name and formula.
        /// </summary>
        internal static object RealtimeExpressionEngine(string PureExpression, Type ExpresstionResultType, Dictionary<string, object> ALL_Parameters, Dictionary<string, Type> ALL_Parameters_VariableType)
        {
            // One row is enough, because the expression column is evaluated against this row only
            // and its value is read back at the end.
            DataTable exDataTable = new DataTable();
            DataRow exDataRow = exDataTable.NewRow();
            exDataTable.Rows.Add(exDataRow);

            // Parameters are stored under generated column names, not under their own keys, so the
            // formula text can only reach them through these names.
            int theASCIIOffset = 0;
            int theASCIITableIndex = 0;
            foreach (KeyValuePair<string, Type> kvp in ALL_Parameters_VariableType)
            {
                int exRev = 0;
                // Indexes 0 to 24 map to 'B' to 'Z', since 66 is 'B' in ASCII. From index 25 the
                // offset wraps and a suffix is added: 25 gives 26%26-1 = -1, char 65 'A', suffix
                // 26/26 = 1, so "A1". Index 26 gives "B1", 50 gives "Z1" and 51 gives "A2". No
                // parameter column is ever plain "A", so that name stays free for the result.
                if (theASCIITableIndex >= 25)
                {
                    //因为有些ASCII字符不能被定义为COLUMN，已知有:[]、'、.、*
                    theASCIIOffset = (theASCIITableIndex + 1) % (25 + 1) - 1;
                    exRev = (theASCIITableIndex + 1) / (25 + 1);
                }
                else
                {
                    theASCIIOffset = theASCIITableIndex;
                }
                string exColumnName = ((char)(66 + theASCIIOffset)).ToString() + (exRev > 0 ? exRev.ToString() : string.Empty);

                theASCIITableIndex = theASCIITableIndex + 1;
                Type colType = kvp.Value;
                exDataTable.Columns.Add(exColumnName, colType);
                object theValue = ALL_Parameters[kvp.Key];
                // A non-null value is written as is. For null or DBNull, the else branch writes a
                // type-based default value, so the expression never sees a missing value.
                if (theValue != null && theValue != DBNull.Value)
                {
                    exDataRow[exColumnName] = theValue;
                    continue;
                }
                else
                {
                    if (colType == typeof(System.String))
                    {
                        exDataRow[exColumnName] = string.Empty;
                        continue;
                    }
                    else if (colType == typeof(DateTime))
                    {
                        exDataRow[exColumnName] = DateTime.Now;
                        continue;
                    }
                    else
                    {
                        // Every other type gets the string "0", which the row converts to the
                        // column type; for a numeric column that is zero.
                        exDataRow[exColumnName] = "0";
                        continue;
                    }
                }
            }
            // Everything up to and including the first '=' is dropped, so "Total=B*C" becomes
            // "B*C". Without any '=', IndexOf gives -1 and the whole text is kept.
            PureExpression = PureExpression.Substring(PureExpression.IndexOf("=") + 1);

            try
            {
                // Adding a column with an expression makes ADO.NET compute it for the row. A
                // DivideByZeroException raised while adding it ends the method with 0.
                exDataTable.Columns.Add("A", ExpresstionResultType, PureExpression);
            }
            catch (DivideByZeroException)
            {
                // The boxed int 0 is returned as is, not converted to ExpresstionResultType.
                return 0;
            }
            // The result column holds the formula's value for the single row, typed as
            // ExpresstionResultType.
            return exDataRow["A"];
        }

        /// <summary>
        /// Recomputes calculated fields in two phases: it first chooses one formula per field, then
        /// solves the chosen fields in dependency order. tag names the edited field; when it is
        /// null or empty, every condition counts as met. rowIndex and sender are only passed
        /// through to the delegates. The delegates must be a GetFormulaHandler,
        /// GetComputeValueHandler, GetComputeTypeHandler and SetComputeValueHandler, or the casts
        /// throw. WatchingFiledsCollectionByCalFieldName needs an entry for each key of
        /// AllNeedComputedValue.
        /// </summary>
        internal static void ComputeColValueForAll(object tag, Dictionary<string, string> AllNeedComputedValue, Dictionary<string, List<string>> WatchingFiledsCollectionByCalFieldName,
          object rowIndex, object sender, object getOldValueFunction, object getTypeFunction, object setValueFunction, object getExpressionFunction)
        {
            // Both maps are keyed by calculated field: the first holds the parameter names the
            // chosen formula reads, the second holds the formula text.
            Dictionary<string, List<string>> WaitForSolvingCollection = new Dictionary<string, List<string>>();
            Dictionary<string, string> WaitForSolvingCollection_Expression = new Dictionary<string, string>();

            string[] exKeyArray = new string[AllNeedComputedValue.Count];
            AllNeedComputedValue.Keys.CopyTo(exKeyArray, 0);

            for (int j = 0, n = AllNeedComputedValue.Count; j < n; j++)
            {
                string calFieldName = exKeyArray[j];
                string calExpression = AllNeedComputedValue[calFieldName];

                // The delegate receives the stored expression with the field, edited field, row
                // and sender, and the text it returns is what gets parsed.
                calExpression = ((GetFormulaHandler)getExpressionFunction).Invoke(calFieldName, (string)tag, rowIndex, sender, calExpression);

                List<string> watchingFieldsCollection = WatchingFiledsCollectionByCalFieldName[calFieldName];

                string[] exExpressionConditionCollection = null;

                //公式列表有多个公式
                if (calExpression.IndexOf(";") > 0)
                {
                    exExpressionConditionCollection = calExpression.Split(';');
                }
                else
                {
                    exExpressionConditionCollection = new string[] { calExpression };
                }

                for (int i = 0, m = exExpressionConditionCollection.Length; i < m; i++)
                {
                    var SingleExpressionCondition = exExpressionConditionCollection[i].Trim();
                    //前面打头是‘Cal,’，表示表达式里面还有字段和值必须要满足定理。
                    if (SingleExpressionCondition.StartsWith("Cal,", StringComparison.CurrentCultureIgnoreCase))
                    {
                        SingleExpressionCondition = SingleExpressionCondition.Remove(0, "Cal,".Length);

                        List<string> fieldNameCollection_For_Condition = new List<string>();
                        bool condition_Must_Satisfy_Together = false;
                        string TheCalculationExpression_After_Conditon_Satisfied = "";
                        //看一次性有几个field来计算，是直接把所有字段来看作是依存列，还是只要求某个列；

                        if (SingleExpressionCondition.IndexOf("&") > 0)
                        {
                            //得到判断字段
                            //when Single column changed, System will use the column to auto compute single expression. 
                            var exfieldNameString_For_Cond = SingleExpressionCondition.Substring(0, SingleExpressionCondition.LastIndexOf('&'));

                            // With '|', any listed condition is enough; with '&', all must hold; a
                            // single entry behaves like the any case. '|' is tested first, so a
                            // mix of both splits only on '|'.
                            if (exfieldNameString_For_Cond.IndexOf("|") > 0)
                            {
                                fieldNameCollection_For_Condition.AddRange(exfieldNameString_For_Cond.Split('|'));
                            }
                            else if (exfieldNameString_For_Cond.IndexOf("&") > 0)
                            {
                                fieldNameCollection_For_Condition.AddRange(exfieldNameString_For_Cond.Split('&'));
                                condition_Must_Satisfy_Together = true;
                            }
                            else
                            {
                                fieldNameCollection_For_Condition.Add(exfieldNameString_For_Cond);
                            }

                            // The text after the last '&' is the formula with its parameter list.
                            // For example, "Qty|Price&Amount=B*C:Qty,Price" yields the condition
                            // "Qty|Price" and the formula "Amount=B*C:Qty,Price".
                            TheCalculationExpression_After_Conditon_Satisfied = SingleExpressionCondition.Substring(SingleExpressionCondition.LastIndexOf('&') + 1);
                        }
                        else
                        {
                            // when any column changed. System will use all the columns to auto compute single expression.
                            fieldNameCollection_For_Condition.AddRange(watchingFieldsCollection);
                            TheCalculationExpression_After_Conditon_Satisfied = SingleExpressionCondition;
                        }

                        bool conditionIsMatching = false;

                        // An empty tag takes the first "Cal," alternative without checking its
                        // conditions.
                        if (string.IsNullOrEmpty((string)tag))
                        {
                            conditionIsMatching = true;
                        }
                        else
                        {
                            foreach (var singleCondionElmentName in fieldNameCollection_For_Condition)
                            {
                                // In all-must-hold mode each entry starts as unmatched. After the
                                // loop, the flag therefore reflects the last entry, which is
                                // reached only if every earlier entry matched.
                                if (condition_Must_Satisfy_Together)
                                {
                                    conditionIsMatching = false;
                                }
                                // An entry with '=', '<>', '>' or '<' after its first character
                                // compares a field value with a literal. Any other entry is a bare
                                // field name matched against tag.
                                if (singleCondionElmentName.IndexOf("=") > 0 || singleCondionElmentName.IndexOf("<>") > 0 || singleCondionElmentName.IndexOf(">") > 0 || singleCondionElmentName.IndexOf("<") > 0)
                                {
                                    string compareModeRight = "";
                                    string compareModeLeft = "";
                                    // Operators are tested in the order '=', '<>', '>', '<'. The
                                    // text before the operator is passed as the field name to
                                    // getOldValueFunction and the text after it is the literal, so
                                    // "Status='OK'" gives "Status" and "'OK'".
                                    if (singleCondionElmentName.IndexOf("=") > 0)
                                    {
                                        compareModeRight = singleCondionElmentName.Substring(0, singleCondionElmentName.IndexOf("="));
                                        compareModeLeft = singleCondionElmentName.Substring(singleCondionElmentName.IndexOf("=") + 1);
                                    }
                                    else if (singleCondionElmentName.IndexOf("<>") > 0)
                                    {
                                        compareModeRight = singleCondionElmentName.Substring(0, singleCondionElmentName.IndexOf("<>"));
                                        compareModeLeft = singleCondionElmentName.Substring(singleCondionElmentName.IndexOf("<>") + 2);

                                    }
                                    else if (singleCondionElmentName.IndexOf(">") > 0)
                                    {
                                        compareModeRight = singleCondionElmentName.Substring(0, singleCondionElmentName.IndexOf(">"));
                                        compareModeLeft = singleCondionElmentName.Substring(singleCondionElmentName.IndexOf(">") + 1);
                                    }
                                    else if (singleCondionElmentName.IndexOf("<") > 0)
                                    {
                                        compareModeRight = singleCondionElmentName.Substring(0, singleCondionElmentName.IndexOf("<"));
                                        compareModeLeft = singleCondionElmentName.Substring(singleCondionElmentName.IndexOf("<") + 1);
                                    }

                                    // expression figure out now
                                    var currentCalFieldValue = ((GetComputeValueHandler)getOldValueFunction).Invoke(calFieldName, compareModeRight, rowIndex, sender);
                                    // A null or DBNull field value skips this entry. In
                                    // all-must-hold mode that ends the check as unmatched;
                                    // otherwise the next entry is tried.
                                    if (currentCalFieldValue == null || currentCalFieldValue == DBNull.Value)
                                    {
                                        if (condition_Must_Satisfy_Together) break;
                                        continue;
                                    }

                                    // A literal that starts with a quote is compared as text. Its
                                    // first and last characters are cut off, and both sides are
                                    // trimmed and upper-cased, so 'ok' equals "OK ". '>' and '<'
                                    // then use culture-sensitive string order.
                                    if (compareModeLeft.StartsWith("'"))
                                    {
                                        compareModeLeft = compareModeLeft.Substring(1, compareModeLeft.Length - 2).Trim().ToUpper();

                                        var CurrentEntityFieldValue = currentCalFieldValue.ToString().Trim().ToUpper();

                                        // On a match, all-must-hold mode moves on to the next
                                        // entry, and any-mode stops at once; the numeric branch
                                        // below follows the same rule.
                                        if (singleCondionElmentName.IndexOf("=") > 0 && CurrentEntityFieldValue == compareModeLeft)
                                        {
                                            conditionIsMatching = true;
                                            if (condition_Must_Satisfy_Together) continue;
                                            break;
                                        }
                                        else if (singleCondionElmentName.IndexOf("<>") > 0 && CurrentEntityFieldValue != compareModeLeft)
                                        {
                                            conditionIsMatching = true;
                                            if (condition_Must_Satisfy_Together) continue;
                                            break;
                                        }
                                        else if (singleCondionElmentName.IndexOf(">") > 0 && CurrentEntityFieldValue.CompareTo(compareModeLeft) > 0)
                                        {
                                            conditionIsMatching = true;
                                            if (condition_Must_Satisfy_Together) continue;
                                            break;
                                        }
                                        else if (singleCondionElmentName.IndexOf("<") > 0 && CurrentEntityFieldValue.CompareTo(compareModeLeft) < 0)
                                        {
                                            conditionIsMatching = true;
                                            if (condition_Must_Satisfy_Together) continue;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // An unquoted literal and the field value are both
                                        // converted to decimal. Text that cannot be converted, as
                                        // in "Qty>abc", throws out of this method.
                                        decimal compareModeLeft_decimal = Convert.ToDecimal(compareModeLeft);
                                        decimal currentCalFieldValue_decimal = Convert.ToDecimal(currentCalFieldValue);

                                        if (singleCondionElmentName.IndexOf("=") > 0 && currentCalFieldValue_decimal == compareModeLeft_decimal)
                                        {
                                            conditionIsMatching = true;
                                            if (condition_Must_Satisfy_Together) continue;
                                            break;
                                        }
                                        else if (singleCondionElmentName.IndexOf("<>") > 0 && currentCalFieldValue_decimal != compareModeLeft_decimal)
                                        {
                                            conditionIsMatching = true;
                                            if (condition_Must_Satisfy_Together) continue;
                                            break;
                                        }
                                        else if (singleCondionElmentName.IndexOf(">") > 0 && currentCalFieldValue_decimal > compareModeLeft_decimal)
                                        {
                                            conditionIsMatching = true;
                                            if (condition_Must_Satisfy_Together) continue;
                                            break;
                                        }
                                        else if (singleCondionElmentName.IndexOf("<") > 0 && currentCalFieldValue_decimal < compareModeLeft_decimal)
                                        {
                                            conditionIsMatching = true;
                                            if (condition_Must_Satisfy_Together) continue;
                                            break;
                                        }
                                    }
                                }
                                else

                                    //如果字段不带比较条件，则看当前编辑列是否与此相等，相等则不需要根据其他值进行判断。
                                    if (((string)tag).Equals(singleCondionElmentName, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        conditionIsMatching = true;
                                        if (!condition_Must_Satisfy_Together)
                                        {
                                            break;
                                        }
                                    }

                                // An unmatched entry ends an all-must-hold check as unmatched,
                                // whether a comparison failed or a bare name differed from tag.
                                if (condition_Must_Satisfy_Together && conditionIsMatching == false)
                                {
                                    break;
                                }
                            }
                        }

                        if (conditionIsMatching)
                        {
                            // The formula part must contain ':' followed by comma-separated
                            // parameter names, otherwise index 1 is out of range.
                            // "Amount=B*C:Qty,Price" gives the formula "Amount=B*C" and the
                            // parameters Qty and Price.
                            string[] exCalSettingExpressionArray = TheCalculationExpression_After_Conditon_Satisfied.Split(':');

                            string pureCalExpression = exCalSettingExpressionArray[0].Trim();
                            List<string> WatchedEntityCollection = new List<string>();

                            WatchedEntityCollection.AddRange(exCalSettingExpressionArray[1].Split(','));
                            if (WaitForSolvingCollection_Expression.ContainsKey(calFieldName))
                            {
                                WaitForSolvingCollection_Expression[calFieldName] = pureCalExpression;
                            }
                            else
                            {
                                WaitForSolvingCollection_Expression.Add(calFieldName, pureCalExpression);
                            }

                            // The first matching alternative wins: the break skips the rest, so
                            // each field is added at most once.
                            WaitForSolvingCollection.Add(calFieldName, WatchedEntityCollection);
                            break;
                        }
                    }
                }
            }

            // Each pass computes every pending field whose parameters are not themselves pending,
            // then removes it so that fields reading it can follow. With Amount:[Qty,Price] and
            // Tax:[Amount], Amount is computed first. Tax follows in the same pass if it comes
            // later in the key array, otherwise in the next pass.
            int InitWaitForSolvingCollectionCount = WaitForSolvingCollection.Count;
            int loop = 0;
            while (WaitForSolvingCollection.Count > 0)
            {
                int tbeforeoperatecount = WaitForSolvingCollection.Count;
                // The keys are snapshotted because the loop removes entries from the dictionary it
                // is scanning.
                exKeyArray = new string[WaitForSolvingCollection.Count];
                WaitForSolvingCollection.Keys.CopyTo(exKeyArray, 0);
                for (int j = 0, n = exKeyArray.Length; j < n; j++)
                {
                    string fKey = exKeyArray[j];
                    bool canDO = true;
                    // A field waits while any of its parameters names another pending field,
                    // compared case-insensitively. A parameter equal to the field itself does not
                    // block it.
                    foreach (string singleParameterCondition in WaitForSolvingCollection[fKey])
                    {
                        foreach (KeyValuePair<string, List<string>> tField in WaitForSolvingCollection)
                        {
                            if (!tField.Key.Equals(fKey, StringComparison.CurrentCultureIgnoreCase) && tField.Key.Equals(singleParameterCondition, StringComparison.CurrentCultureIgnoreCase))
                            {
                                canDO = false;
                                break;
                            }
                        }
                        if (!canDO)
                        {
                            break;
                        }
                    }
                    if (canDO)
                    {
                        List<string> exWatchedInfo = WaitForSolvingCollection[fKey];
                        // Removing the field before computing it lets later fields in the same
                        // pass treat it as solved.
                        WaitForSolvingCollection.Remove(fKey);
                        string thisLoopSovingExpressionString = WaitForSolvingCollection_Expression[fKey];

                        Dictionary<string, Type> ALL_Parameters_VariableType = new Dictionary<string, Type>();
                        Dictionary<string, object> ALL_Parameters = new Dictionary<string, object>();

                        // Each parameter's current value and type are fetched through the
                        // delegates, for this field and row.
                        foreach (var entityParameterName in exWatchedInfo)
                        {
                            object entityParameterCurrentValue = ((GetComputeValueHandler)getOldValueFunction).Invoke(fKey, entityParameterName, rowIndex, sender);
                            Type entityParameterType = ((GetComputeTypeHandler)getTypeFunction).Invoke(fKey, entityParameterName, rowIndex, sender);

                            ALL_Parameters.Add(entityParameterName, entityParameterCurrentValue);
                            ALL_Parameters_VariableType.Add(entityParameterName, entityParameterType);
                        }

                        object currentComputedResult = DBNull.Value;
                        {
                            // The result type is the type that the delegate reports for the field
                            // itself.
                            Type FieldType = ((GetComputeTypeHandler)getTypeFunction).Invoke(fKey, fKey, rowIndex, sender);
                            try
                            {
                                currentComputedResult = RealtimeExpressionEngine(thisLoopSovingExpressionString, FieldType, ALL_Parameters, ALL_Parameters_VariableType);
                            }
                            catch (Exception e1)
                            {
                                // The error is rethrown with the field name and formula text, and
                                // the original exception is kept as the inner exception.
                                throw new Exception("字段[" + fKey + "]的表达式[" + thisLoopSovingExpressionString + "]有误：" + Environment.NewLine + e1.Message, e1);
                            }
                            //设置计算后的自动项值
                            ((SetComputeValueHandler)setValueFunction).Invoke(fKey, currentComputedResult, rowIndex, sender);
                        }
                    }
                }
                int tafteroperatecount = WaitForSolvingCollection.Count;
                loop++;
                // A pass that removes nothing means the remaining fields wait on each other, as
                // with X:[Y] and Y:[X]. The loop counter also caps the number of passes at the
                // initial number of pending fields.
                if (loop > InitWaitForSolvingCollectionCount || tbeforeoperatecount == tafteroperatecount)
                {
                    // Without DisplayMoreInfo the loop ends quietly, and the remaining fields are
                    // not written.
                    if (!AppConfig.Settings.DisplayMoreInfo)
                    {
                        break;
                    }
                    // The message lists every field still pending, separated by commas, and the
                    // method then returns.
                    string scanMultiRelyInfo = "";
                    foreach (var nowScanFields in WaitForSolvingCollection)
                    {
                        scanMultiRelyInfo = scanMultiRelyInfo + (scanMultiRelyInfo == "" ? "" : ", ") + nowScanFields.Key;
                    }
                    DevErrorPrompt("字段[" + (string)tag + "]所触发的计算字段[" + scanMultiRelyInfo + "]，公式存在循环引用，请检查！");
                    return;
                }
            }
        }

        /// <summary>
        /// Rebuilds outTable from the column settings in entityData. entityData must be a DataTable
        /// with FieldCaption, UpperHeaderText, FieldName, Visible, ColumnNeedSum, ShowSeq,
        /// DataType, TextAlign and Width columns. A null outTable is created with a fixed schema.
        /// An existing one keeps its columns and only loses its rows, so it must already have that
        /// schema.
        /// </summary>
        internal static void updateColsFormat(object entityData, ref DataTable outTable)
        {
            DataView entityDataView = null;
            if (outTable == null)
            {
                outTable = new DataTable();
                outTable.Columns.Add("FieldCaption", typeof(System.String));
                outTable.Columns.Add("MappingName", typeof(System.String));
                outTable.Columns.Add("DataType", typeof(System.String));
                outTable.Columns.Add("Visible", typeof(System.Byte));
                outTable.Columns.Add("PrintDisplay", typeof(System.Byte));
                outTable.Columns.Add("ColumnNeedSum", typeof(System.Byte));
                outTable.Columns.Add("Width_rpt", typeof(System.Single));
                outTable.Columns.Add("ShowSeq", typeof(System.Int32));
                outTable.Columns.Add("Alignment", typeof(System.Byte));
                outTable.Columns.Add("FieldCaptionOriginal", typeof(System.String));
                outTable.Columns.Add("UpperHeaderText", typeof(System.String));
            }
            else
            {
                outTable.Rows.Clear();
            }
            entityDataView = new DataView((DataTable)entityData);
            try
            {
                // "Visible desc" puts visible columns first, each group ordered by ShowSeq, and
                // the output rows follow this order.
                entityDataView.Sort = "Visible desc,ShowSeq";
                int _FieldCount = entityDataView.Count;
                for (int i = 0; i < _FieldCount; i++)
                {
                    DataRow exCurDR = (DataRow)entityDataView[i].Row;
                    DataRow exOutTableNewRow = outTable.NewRow();
                    outTable.Rows.Add(exOutTableNewRow);

                    string exFieldCaption = exCurDR["FieldCaption"].ToString().Trim();
                    exOutTableNewRow["FieldCaptionOriginal"] = exFieldCaption;

                    string exUpperHeaderText = exCurDR["UpperHeaderText"].ToString().Trim();
                    exOutTableNewRow["UpperHeaderText"] = exUpperHeaderText;

                    // A non-empty upper header is prefixed to the caption, so "Price" under
                    // "Sales" becomes "Sales-Price". FieldCaptionOriginal and UpperHeaderText keep
                    // both parts separately.
                    if (exUpperHeaderText != "")
                    {
                        exFieldCaption = exUpperHeaderText + "-" + exFieldCaption;
                    }
                    exOutTableNewRow["FieldCaption"] = exFieldCaption;

                    exOutTableNewRow["MappingName"] = exCurDR["FieldName"];
                    exOutTableNewRow["Visible"] = exCurDR["Visible"];
                    // PrintDisplay starts out equal to Visible.
                    exOutTableNewRow["PrintDisplay"] = exCurDR["Visible"];
                    exOutTableNewRow["ColumnNeedSum"] = exCurDR["ColumnNeedSum"];
                    exOutTableNewRow["ShowSeq"] = exCurDR["ShowSeq"];
                    exOutTableNewRow["DataType"] = exCurDR["DataType"];
                    exOutTableNewRow["Alignment"] = exCurDR["TextAlign"];

                    //宽度分母为312
                    int exFieldWidth = 100;
                    if (exCurDR["Width"] != DBNull.Value)
                    {
                        exFieldWidth = Convert.ToInt32(exCurDR["Width"]);
                    }
                    // A width of 100 gives 100 / 3.12 = 32.05 after rounding to two places, and
                    // 312 gives 100.
                    exOutTableNewRow["Width_rpt"] = Math.Round((decimal)exFieldWidth / 3.12m, 2);
                }
            }
            finally
            {
                // The view is disposed even when a column lookup or conversion above throws.
                if (entityDataView != null)
                {
                    entityDataView.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends pkValue as LockerID in a one-row table named "IN" to the data-service call
        /// selected by 7, leaving SessionID and LoginName as DBNull. The returned count, status,
        /// message and return value are then passed to ParseDBReturn.
        /// </summary>
        internal static void writeBizLog(long pkValue)
        {
            int totalCount = 0;
            enDataProxyError enDPE = 0;
            string Message = "";
            int returnValue = 0;
            DataView dv = null;
            DataSet ds = null;

            DataTable newTable = new DataTable("IN");
            newTable.Columns.Add("LockerID", typeof(System.Int64));
            newTable.Columns.Add("SessionID", typeof(System.Int64));
            newTable.Columns.Add("LoginName", typeof(System.String));

            DataRow drow = newTable.NewRow();
            drow["LockerID"] = pkValue;
            newTable.Rows.Add(drow);
            // AcceptChanges marks the new row as unchanged rather than added before the table is
            // sent.
            newTable.AcceptChanges();

            // dv and ds receive output that this method does not read.
            WSSynCaller.Execute(7, newTable, "", ref dv, ref ds
                , ref totalCount, ref enDPE, ref Message, ref returnValue);
            ParseDBReturn(totalCount, enDPE, Message, returnValue);
        }

        /// <summary>
        /// Loads each plugin listed in lst, a DataView with PluginDLLName and PluginClass columns,
        /// and calls ExecutePlugin with menuGroup on instances that implement IPluginQuery. A null
        /// or empty view does nothing. Rows with a blank name or class, or with no file on disk,
        /// are skipped. A failure on one plugin is shown and the loop goes on to the next.
        /// </summary>
        internal static void loadPlugins_ALL_LST(object lst, object menuGroup)
        {
            int i = 0, n = 0;
            DataRowView drv = null;
            string fileName, fileClassName;

            if (lst != null)
            {
                i = 0;
                n = ((DataView)lst).Count;
                // The guard is needed because the do-while body would otherwise read row 0 of an
                // empty view.
                if (n <= 0)
                {
                    return;
                }
                do
                {
                    drv = (DataRowView)((DataView)lst)[i];
                    fileName = drv["PluginDLLName"].ToString().Trim();
                    fileClassName = drv["PluginClass"].ToString().Trim();
                    if (fileName != "" && fileClassName != "")
                    {
                        // Names are resolved against the application's startup folder;
                        // Path.Combine returns an absolute name unchanged.
                        fileName = Path.Combine(Application.StartupPath, fileName);
                        if (File.Exists(fileName))
                        {
                            try
                            {
                                var tObj = Object_FX.LoadInstance_FromFile(fileName, fileClassName) as IPluginQuery;
                                if (tObj != null)
                                {
                                    tObj.ExecutePlugin(menuGroup);
                                }
                                else
                                {
                                    // When the created object does not implement IPluginQuery,
                                    // Object_FX.UnLoadDomain is called for the file.
                                    Object_FX.UnLoadDomain(fileName);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowErrorMessage("加载插件失败：" + Environment.NewLine + fileName + Environment.NewLine + fileClassName + Environment.NewLine + ex.Message);
                            }
                        }
                    }
                    i = i + 1;
                } while (i < n);
                return;
            }
        }

        /// <summary>
        /// Uses the same loading loop as loadPlugins_ALL_LST, but for classes implementing
        /// IPluginEdit, whose Execute receives sender. Objects of another type lead to
        /// Object_FX.UnLoadDomain for the file, and each failure is shown without stopping the
        /// loop.
        /// </summary>
        internal static void loadPluginsAndInvokExecute(object lst, object sender)
        {
            int i = 0, n = 0;
            DataRowView drv = null;
            string fileName, fileClassName;

            // Checking for an empty view up front keeps the do-while from reading row 0 when there
            // are no rows.
            if (lst == null || ((DataView)lst).Count == 0)
            {
                return;
            }
            n = ((DataView)lst).Count;
            do
            {
                drv = (DataRowView)((DataView)lst)[i];
                fileName = drv["PluginDLLName"].ToString().Trim();
                fileClassName = drv["PluginClass"].ToString().Trim();
                if (fileName != "" && fileClassName != "")
                {
                    fileName = Path.Combine(Application.StartupPath, fileName);
                    if (File.Exists(fileName))
                    {
                        try
                        {
                            var tObj = Object_FX.LoadInstance_FromFile(fileName, fileClassName) as IPluginEdit;
                            if (tObj != null)
                            {
                                tObj.Execute(sender);
                            }
                            else
                            {
                                Object_FX.UnLoadDomain(fileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowErrorMessage("加载插件失败：" + Environment.NewLine + fileName + Environment.NewLine + fileClassName + Environment.NewLine + ex.Message);
                        }
                    }
                }
                ++i;
            } while (i < n);
        }

        /// <summary>
        /// Returns the trimmed AccessoryContent of the first row matching the filter, or an empty
        /// string when no row matches. The filter asks for bill ID 0, file name '0' and
        /// AccessoryBillType equal to useType.
        /// </summary>
        internal static string readRE()
        {
            int theCount = 0;
            enDataProxyError enDPE;
            string strMsg;

            byte useType = 5;
            DataView lstR = null;
            enDPE = 0;
            strMsg = "";
            lstR = WSSynCaller.GetOnePage(false, 49802
                , "AccessoryBillID= 0 and AccessoryBillType =" + useType + " and AccessoryFileName ='0' "
                , ref theCount, ref enDPE, ref strMsg);
            // The status goes to ParseDBReturn before the result is read; a null view then gives
            // the empty result.
            ParseDBReturn(theCount, enDPE, strMsg);

            string sqlFile = "";
            if (lstR == null || lstR.Table.Rows.Count == 0)
            {
                return sqlFile;
            }
            sqlFile = lstR.Table.Rows[0]["AccessoryContent"].ToString().Trim();
            return sqlFile;
        }

        /// <summary>
        /// Shows a prompt and then throws when the user lacks the plugin right, unwinding the
        /// caller. Code after this call therefore runs only for users who have the right.
        /// </summary>
        internal static void checkPluginRight()
        {
            if (!WinFunction.HasPluginRight)
            {
                DevErrorPrompt("当前用户没有修改报表模板的权限，操作被取消。");
                throw new Exception("");
            }
        }

        /// <summary>
        /// Returns the index of the first entry equal to key after trimming both and ignoring case,
        /// so " abc" matches "ABC ". It returns -1 for a null list or no match. key.ToString() runs
        /// for each entry, so a null key throws once the list is non-empty.
        /// </summary>
        internal static int findIndex(List<string> lists, object key)
        {
            if (lists == null)
                return -1;
            int theIndex = -1;
            for (int i = 0, n = lists.Count; i < n; i++)
            {
                if (lists[i].Trim().Equals(key.ToString().Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    theIndex = i;
                    break;
                }
            }
            return theIndex;
        }

    }


}
