/*
 * Builds and evaluates steel door bill-of-materials data, and adds a set of static helpers that
 * wrap single data-access, formula and data-table calls. FillBOMDoorFormulas turns a size row into
 * one new detail row: it picks a length and an install direction, and fills the structure ID and
 * name from two lookups on mMMBOMDoorCal. GetFormulaValue reads one material column and runs the
 * text through WpFormula before returning it. TryPopNesting discards the top entry of the shared
 * IndexStack after an error. The static helpers take plain object arguments, cast them to concrete
 * types and forward one call each.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 钢质门计算业务逻辑层
    /// </summary>
    public partial class BLLMMBOMDoorCal : BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMDoorCal
    {
        /// <summary>
        /// 报错后出栈
        /// </summary>
        private void TryPopNesting()
        {
            // Pops the top entry only when the stack is non-empty, so calling it on an empty stack
            // does nothing. If the first attempt throws, the same check and pop are tried once
            // more, and an exception from that second try is not caught.
            try
            {
                if (IndexStack.Count > 0)
                    IndexStack.Pop();
            }
            catch (Exception)
            {
                if (IndexStack.Count > 0)
                    IndexStack.Pop();
            }
        }

        /// <summary>
        /// 机器钢质门封闭公式添加钢质门内框下料尺寸及横竖板类型
        /// </summary>
        /// <param name="args"></param>
        /// <param name="dt"></param>
        /// <param name="dr"></param>
        /// <param name="DtNCodews"></param>
        private void FillBOMDoorFormulas(DALExecuteArgs args, ref DataTable dt, DataRow dr, DataTable DtNCodews)
        {
            // The new row takes its schema from dt, and it only joins the table at the final
            // Rows.Add, so a throw from either lookup below leaves dt unchanged.
            DataRow drnew = dt.NewRow();
            // An empty SizeW selects SizeH as the length, even if SizeH is also empty. For
            // example, SizeW "" and SizeH "2050" give ItemAttrib1 "2050" and direction 竖, while
            // SizeW "900" gives "900" and 横.
            if (dr["SizeW"].ToString() == "")
            {
                drnew["ItemAttrib1Formula"] = dr["SizeH"].ToString();
                drnew["ItemAttrib1Value"] = dr["SizeH"].ToString();
            }
            else
            {
                drnew["ItemAttrib1Formula"] = dr["SizeW"].ToString();
                drnew["ItemAttrib1Value"] = dr["SizeW"].ToString();
            }
            // Only the first WPC_ALL setting row is used. With no match, both ItemAttrib4 columns
            // keep the new row's defaults.
            DataRow[] drs = DtNCodews.Select("BillSettingCode = 'WPC_ALL'");
            if (drs.Length > 0)
            {
                // The formula column gets the value wrapped in single quotes, which makes it a
                // quoted literal, while the value column holds the bare text.
                drnew["ItemAttrib4Formula"] = "'" + drs[0]["BillSettingValue"].ToString() + "'";
                drnew["ItemAttrib4Value"] = drs[0]["BillSettingValue"].ToString();
            }
            drnew["ChildItemQtyFormula"] = 1;
            drnew["ChildItemQty"] = 1;
            drnew["BOMDoorFormulaType"] = 0;
            // Angle is quoted the same way for the formula column and copied unquoted as the
            // quantity.
            drnew["DoorIncisionFormula"] = ("'" + dr["Angle"] + "'");
            drnew["DoorIncisionQty"] = dr["Angle"];
            drnew["DetailIndex"] = 0;
            // The direction follows the same SizeW test as ItemAttrib1, so a length taken from
            // SizeH is always marked 竖.
            string ItemRptNo = "竖";
            if (dr["SizeW"].ToString() != "")
                ItemRptNo = "横";
            drnew["InStallDirection"] = ItemRptNo;
            drnew["BomDetailID"] = 0;
            // StructType is resolved to a structure ID by the DAL. The name lookup then reads that
            // ID back from the row and stores only its second description.
            t_ID ID = new t_ID(dr["StructType"]);
            t_BigID srcID = new t_BigID();
            mMMBOMDoorCal.GetBOMDoorStructNCodeIDByStructType(args, ID, out srcID);
            drnew["BOMDoorStructID"] = srcID.Value;
            t_nDesc ds1, ds2;
            mMMBOMDoorCal.GetNCodeNameByID(args, new t_BigID(drnew["BOMDoorStructID"]), out ds1, out ds2);
            drnew["BOMDoorStructNCodeName"] = ds2.Value;
            dt.Rows.Add(drnew);
        }

        /// <summary>
        /// 读取钢质门基本板材表的任一个Material的公式或数值(该公式是控制列表文本类型)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="MaterialKey"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetFormulaValue(DALExecuteArgs args, string MaterialKey, DataRow dr)
        {
            // Returns an empty string when the row is null or lacks the column, so callers need no
            // null checks.
            string Material;
            t_Formula formula;
            if (dr == null)
                return string.Empty;
            if (!dr.Table.Columns.Contains(MaterialKey))
                return string.Empty;
            // TrimEnd with an empty char array removes trailing white space.
            Material = dr[MaterialKey].ToString().TrimEnd(new char[] { });
            formula = new t_Formula(Material);
            // The formula is passed by ref, so its Value after this call is the processed result,
            // not the raw cell text.
            WpFormula.WPFormula_HandleFormula(args, ref formula);
            // The result is normalized by IsNullToEmpty before its Value is returned.
            formula.IsNullToEmpty();
            Material = formula.Value;
            return Material;
        }

        #region 实例化

        /// <summary>
        /// Delegates to Infrastructure.StartupHelper.Warmup and keeps no state of its own.
        /// </summary>
        internal static void ResetBLLObjects()
        {
            Infrastructure.StartupHelper.Warmup();
        }

        /// <summary>
        /// Returns whatever object the BLLHelper event supplies for the given type number.
        /// </summary>
        internal static object GetBLLObject(int objectType)
        {
            return BLLHelper.RaiseGetBLLObjectEvent(objectType);
        }

        /// <summary>
        /// The Create helpers each return a new data-access object from the DataOpeartion factory,
        /// typed as object. Callers cast the result to the matching IDAL interface before use.
        /// </summary>
        internal static object CreateBOMDoorCal()
        {
            return DataOpeartion.CreateMMBOMDoorCal();
        }

        internal static object CreateBOMDoorSNFormula()
        {
            return DataOpeartion.CreateMMBOMDoorSNFormula();
        }

        internal static object CreateBOMDoorParm()
        {
            return DataOpeartion.CreateMMBOMDoorParm();
        }

        internal static object CreateChildBOMDoorDetail()
        {
            return DataOpeartion.CreateDALMMChildBOMDoorDetail();
        }

        internal static object CreateBOMDoorHeaderAndParm()
        {
            return DataOpeartion.CreateMMBOMDoorHeaderAndPram();
        }

        #endregion


        #region if-else-return生成

        /// <summary>
        /// Return fixed booleans, so a branch on either one always takes the same path.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        #endregion


        #region 引用类型方法调用

        /// <summary>
        /// Each helper in this region casts its object arguments to the concrete type and forwards
        /// exactly one call. A runtime type that does not match throws InvalidCastException at the
        /// cast.
        /// </summary>
        internal static object GetAllParms(object dal, object args)
        {
            return ((IDALMMBOMDoorParm)dal).GetAllParm((DALExecuteArgs)args);
        }

        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Works for both DataRowCollection and DataColumnCollection, since both derive from
        /// InternalDataCollectionBase.
        /// </summary>
        internal static object GetCollectionEnumerator(object collection)
        {
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        internal static object GetCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static object GetRowValue(object row, object column)
        {
            return ((DataRow)row)[(string)column];
        }

        /// <summary>
        /// A null or empty chars array trims trailing white space instead of specific characters.
        /// </summary>
        internal static object TrimEndChars(object text, object chars)
        {
            return ((String)text).TrimEnd((char[])chars);
        }

        /// <summary>
        /// ToUpper uses the current culture, so results can vary between cultures.
        /// </summary>
        internal static object ToUpperString(object text)
        {
            return ((String)text).ToUpper();
        }

        /// <summary>
        /// Convert.ToInt32 maps null to 0 and throws for DBNull. A double is rounded to the nearest
        /// even integer, so 2.5 gives 2.
        /// </summary>
        internal static int ToInt(object value)
        {
            return Convert.ToInt32(value);
        }

        internal static bool AdvanceEnumerator(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Throws InvalidCastException when the target does not implement IDisposable.
        /// </summary>
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }

        internal static object GetChildDoorDetail(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).GetChildBOMDoorDetail((DALExecuteArgs)args, id);
        }

        internal static long ToLong(object value)
        {
            return Convert.ToInt64(value);
        }

        /// <summary>
        /// The six formulas are forwarded in the given order, so callers must match
        /// UpdateFormulaGen's parameter order.
        /// </summary>
        internal static void UpdateDoorDetailFormulas(object dal, object args, t_BigID id, t_Formula formula1, t_Formula formula2, t_Formula formula3, t_Formula formula4, t_Formula formula5, t_Formula formula6)
        {
            ((IDALMMChildBOMDoorDetail)dal).UpdateFormulaGen((DALExecuteArgs)args, id, formula1, formula2, formula3, formula4, formula5, formula6);
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ConcatStrings(null, "A") returns "A".
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        internal static object GetFixationParm2(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).GetFixationParm((DALExecuteArgs)args, id);
        }

        internal static object FetchBOMDoorHeader(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorHeaderAndPram)dal).GetBOMDoorHeader((DALExecuteArgs)args, id);
        }

        internal static object FetchParmView(object dal, object args, t_BigID headerID, t_BigID parmID)
        {
            return ((IDALMMBOMDoorParm)dal).GetParmView((DALExecuteArgs)args, headerID, parmID);
        }

        internal static void DeleteHeaderParmValue(object dal, object args, t_BigID id)
        {
            ((IDALMMBOMDoorHeaderAndPram)dal).BOMDoorHeaderParmValue_Delete((DALExecuteArgs)args, id);
        }

        /// <summary>
        /// Returns an array of matching rows, which is empty when nothing matches. A malformed
        /// filter expression throws.
        /// </summary>
        internal static object SelectRows(object table, object filter)
        {
            return ((DataTable)table).Select((string)filter);
        }

        /// <summary>
        /// The header ID is a t_BigID but the parameter ID is a t_ID, which mirrors the DAL insert
        /// signature.
        /// </summary>
        internal static void InsertHeaderParmValue(object dal, object args, t_BigID headerID, t_ID parmID, t_nDesc value, t_nDesc valueName)
        {
            ((IDALMMBOMDoorHeaderAndPram)dal).BOMDoorHeaderParmValue_Insert((DALExecuteArgs)args, headerID, parmID, value, valueName);
        }

        /// <summary>
        /// Count works for any row or column collection, and GetRowAt throws
        /// IndexOutOfRangeException for index values outside 0 to Count-1.
        /// </summary>
        internal static int GetCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        internal static object GetRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// Values outside -32768 to 32767 throw OverflowException.
        /// </summary>
        internal static short ToShort(object value)
        {
            return Convert.ToInt16(value);
        }

        internal static object LoadDoorHeader(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).GetBOMDoorHeader((DALExecuteArgs)args, id);
        }

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object GetFormulasByHeaderID(object formula, object args, t_BigID headerID)
        {
            return ((IBLLWPFormula)formula).WPFormula_GetAllByBOMDoorHeaderID((DALExecuteArgs)args, headerID);
        }

        internal static object GetDoorFormula2(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).GetDoorFormula((DALExecuteArgs)args, id);
        }

        /// <summary>
        /// Both arguments are cast to string, so == compares text by value rather than by
        /// reference, and two nulls count as equal.
        /// </summary>
        internal static bool NotEqualStrings(object first, object second)
        {
            return (((string)first != (string)second));
        }

        internal static int GetStringListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        /// <summary>
        /// RemoveAt shifts later items down by one. Removing while walking forward by index skips
        /// the next item unless the index is adjusted.
        /// </summary>
        internal static void RemoveStringAt(object list, int index)
        {
            ((List<string>)list).RemoveAt(index);
        }

        internal static bool EqualStrings(object first, object second)
        {
            return (((string)first == (string)second));
        }

        internal static void ClearIntList(object list)
        {
            ((List<int>)list).Clear();
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static void RemoveIntAt(object list, int index)
        {
            ((List<int>)list).RemoveAt(index);
        }

        internal static void ClearStringList(object list)
        {
            ((List<string>)list).Clear();
        }

        internal static void ClearStringDictionary(object dictionary)
        {
            ((Dictionary<string, string>)dictionary).Clear();
        }

        internal static void ClearNestedDictionary(object dictionary)
        {
            ((Dictionary<string, List<string>>)dictionary).Clear();
        }

        internal static object GetDoorImage(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).GetMMBOMDoorImage((DALExecuteArgs)args, id);
        }

        internal static object GetDoorImageFormula(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).GetMMBOMDoorImageFormula((DALExecuteArgs)args, id);
        }

        internal static void UpdateSteelImageContent(object image, object args, t_BigID id)
        {
            ((IBLLMMBOMDoorDetailImage)image).UpdateSteelImageContentGen((DALExecuteArgs)args, id);
        }

        internal static object GetSNFormulaByHeaderID(object dal, object args, t_BigID headerID)
        {
            return ((IDALMMBOMDoorSNFormula)dal).GetMMBOMDoorSNFormulaByHeaderID((DALExecuteArgs)args, headerID);
        }

        /// <summary>
        /// A null string converts to 0, and text that does not parse throws FormatException.
        /// </summary>
        internal static decimal ToDecimalFromString(object value)
        {
            return Convert.ToDecimal((string)value);
        }

        /// <summary>
        /// Rounds to the nearest integer with ties going to the even one: 2.5 gives 2 and 3.5 gives
        /// 4. Values beyond the Int32 range throw OverflowException.
        /// </summary>
        internal static int DecimalToInt(decimal value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The seven formulas and seven flags are forwarded in pairs by position, and each list
        /// must follow UpdateValue's order.
        /// </summary>
        internal static void UpdateSNFormulaValue(object dal, object args, t_BigID id, t_Formula formula1, t_Formula formula2, t_Formula formula3, t_Formula formula4, t_Formula formula5, t_Formula formula6, t_Formula formula7, t_ID flag1, t_ID flag2, t_ID flag3, t_ID flag4, t_ID flag5, t_ID flag6, t_ID flag7)
        {
            ((IDALMMBOMDoorSNFormula)dal).UpdateValue((DALExecuteArgs)args, id, formula1, formula2, formula3, formula4, formula5, formula6, formula7, flag1, flag2, flag3, flag4, flag5, flag6, flag7);
        }

        internal static object GetDoorDetail(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).GetBOMDoorDetail((DALExecuteArgs)args, id);
        }

        /// <summary>
        /// Null entries in the array are treated as empty strings.
        /// </summary>
        internal static object ConcatStringArray(object values)
        {
            return string.Concat((string[])values);
        }

        /// <summary>
        /// The values array fills {0}, {1} and so on in order. A placeholder index past the array's
        /// end throws FormatException.
        /// </summary>
        internal static object FormatString(object format, object values)
        {
            return String.Format((string)format, (object[])values);
        }

        /// <summary>
        /// The ten trailing text arguments are cast to string one by one. A null stays null, and
        /// any non-string value throws before the DAL update runs.
        /// </summary>
        internal static void UpdateDoorDetail(object dal, object args, t_BigID id, t_nUser user, t_BigID headerID, t_Qty qty1, t_Qty qty2, t_Qty qty3, t_nDesc desc1, t_nDesc desc2, t_nDesc desc3, t_Qty qty4, t_Qty qty5, t_Price price1, t_Float rate, t_Price price2, t_BigID id1, t_BigID id2, t_nDesc desc4, object text1, object text2, object text3, object text4, object text5, object text6, object text7, object text8, object text9, object text10)
        {
            ((IDALMMBOMDoorCal)dal).UpdateBOMDoorDetail((DALExecuteArgs)args, id, user, headerID, qty1, qty2, qty3, desc1, desc2, desc3, qty4, qty5, price1, rate, price2, id1, id2, desc4, (string)text1, (string)text2, (string)text3, (string)text4, (string)text5, (string)text6, (string)text7, (string)text8, (string)text9, (string)text10);
        }

        internal static t_Formula GetDoorConstraint(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).GetBOMDoorConstraint((DALExecuteArgs)args, id);
        }

        /// <summary>
        /// Same pattern as UpdateDoorDetail, with seven text fields forwarded to
        /// UpdateBOMDoorDetail4Gen.
        /// </summary>
        internal static void UpdateDoorDetailFields(object dal, object args, t_BigID id, t_nUser user, t_BigID headerID, object text1, object text2, object text3, object text4, object text5, object text6, object text7)
        {
            ((IDALMMBOMDoorCal)dal).UpdateBOMDoorDetail4Gen((DALExecuteArgs)args, id, user, headerID, (string)text1, (string)text2, (string)text3, (string)text4, (string)text5, (string)text6, (string)text7);
        }

        internal static object GetDoorParmValue(object dal, object args, t_BigID id)
        {
            return ((IDALMMBOMDoorCal)dal).MMBOMDoorParmValue_Get((DALExecuteArgs)args, id);
        }

        /// <summary>
        /// Strings must read True or False, ignoring case, and any other text throws
        /// FormatException. Numbers convert as true when non-zero.
        /// </summary>
        internal static bool ToBool(object value)
        {
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Stores the table on args as its SelectResult, replacing any earlier value.
        /// </summary>
        internal static void SetSelectResult(object args, object table)
        {
            ((DALExecuteArgs)args).SelectResult = (DataTable)table;
        }

        internal static object GetDoorDetailSchema(object dal, object args)
        {
            return ((IDALMMBOMDoorCal)dal).GetBOMDoorDetailCustomerSchema((DALExecuteArgs)args);
        }

        internal static object GetDefaultView(object table)
        {
            return ((DataTable)table).DefaultView;
        }

        internal static object GetColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        internal static bool ContainsColumn(object columns, object name)
        {
            return ((DataColumnCollection)columns).Contains((string)name);
        }

        /// <summary>
        /// Turns a type token into the Type that AddColumn needs for a new column.
        /// </summary>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Returns the new DataColumn. Adding a name that already exists in the table throws
        /// DuplicateNameException.
        /// </summary>
        internal static object AddColumn(object columns, object name, Type type)
        {
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        /// <summary>
        /// Setting RowFilter changes which rows the view enumerates and which rows ToTable copies.
        /// </summary>
        internal static void SetRowFilter(object view, object filter)
        {
            ((DataView)view).RowFilter = ((string)filter);
        }

        /// <summary>
        /// Enumerates DataRowView items, which GetViewValue and SetViewValue read and write by
        /// column name.
        /// </summary>
        internal static object GetViewEnumerator(object view)
        {
            return ((DataView)view).GetEnumerator();
        }

        internal static object GetViewValue(object rowView, object column)
        {
            return ((DataRowView)rowView)[(string)column];
        }

        internal static void SetViewValue(object rowView, object column, object value)
        {
            ((DataRowView)rowView)[(string)column] = value;
        }

        /// <summary>
        /// ToTable builds a new DataTable from the view's current filtered rows.
        /// </summary>
        internal static object ToDataTable(object view)
        {
            return ((DataView)view).ToTable();
        }

        #endregion
    }
}
