/*
 * Supplies static helpers for the sales order glass item page. Each one takes its arguments typed
 * as object, casts them to a concrete type and performs a single read, write or call. The target
 * types are the window drawing calculator, the door designer and its page, item info, the
 * parameter panel, ADO.NET data objects and strings. A wrong argument type surfaces at the cast as
 * InvalidCastException, while a null reference passes a reference-type cast and fails later at
 * member access. NoInlining keeps each helper a distinct call, and the helpers share no state
 * among themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.SM.ParmModule;
using ZalveZa.DoorDesign;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b: UIPageBase
    {
        /// <summary>
        /// Empties the map in place, so every holder of the same dictionary sees it empty
        /// afterwards; the cast demands exactly Dictionary&lt;string, long&gt;, and any other map
        /// type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearIdMap(object map)
        {
            ((Dictionary<string, long>)map).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            // The index must lie in 0..Count-1, otherwise the collection throws
            // IndexOutOfRangeException; the row comes back typed as object, so the caller casts it
            // back to DataRow.
            return ((DataRowCollection)rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object text, object prefix)
        {
            // StartsWith(string) compares using the current culture; an empty prefix yields true,
            // a null prefix throws ArgumentNullException, and a null text throws
            // NullReferenceException.
            return ((string)text).StartsWith((string)prefix);
        }

        /// <summary>
        /// The string cast lets null through, so a null header name is stored as is, while a
        /// non-string value throws InvalidCastException before the property is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowHeaderName(object window, object value)
        {
            ((TSDrawWindowCal)window).WindowHeaderName = (string)value;
        }

        /// <summary>
        /// A null array passes the byte[] cast and is stored as null; any other array type throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowSerialize(object window, object value)
        {
            ((TSDrawWindowCal)window).WindowSerialize = (byte[])value;
        }

        /// <summary>
        /// The count goes to the window unchecked, so a negative or zero value is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFixedCount(object window, int value)
        {
            ((TSDrawWindowCal)window).FixedCount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivityCount(object window, int value)
        {
            ((TSDrawWindowCal)window).ActivityCount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsWPDoubleColor(object window, bool value)
        {
            ((TSDrawWindowCal)window).IsWPDoubleColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPInnerColorNCodeName(object window, object value)
        {
            ((TSDrawWindowCal)window).WPInnerColorNCodeName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPOuterColorNCodeName(object window, object value)
        {
            ((TSDrawWindowCal)window).WPOuterColorNCodeName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsWPDoubleGlass(object window, bool value)
        {
            ((TSDrawWindowCal)window).IsWPDoubleGlass = value;
        }

        /// <summary>
        /// No cast is applied here, so whatever object arrives, null or a boxed number or string,
        /// reaches the window property unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPInnerGlassNCodeID(object window, object value)
        {
            ((TSDrawWindowCal)window).WPInnerGlassNCodeID = value;
        }

        /// <summary>
        /// Like the inner glass setter, the value is forwarded without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPOuterGlassNCodeID(object window, object value)
        {
            ((TSDrawWindowCal)window).WPOuterGlassNCodeID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGlassDescription(object window, object value)
        {
            ((TSDrawWindowCal)window).GlassDescription = (string)value;
        }

        /// <summary>
        /// The install type is passed through uncast, unlike the int-typed door install type setter
        /// below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGlassInstallType(object window, object value)
        {
            ((TSDrawWindowCal)window).GlassInstallType = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTable(object row)
        {
            // Returns the table the row was created from; used with GetTableColumns and
            // ColumnsContain, it lets a caller test for a column before reading it by name.
            return ((DataRow)row).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColumnsContain(object columns, object name)
        {
            // The name is cast to string first, so a non-string name throws InvalidCastException
            // rather than returning false.
            return ((DataColumnCollection)columns).Contains((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoorInstallType(object window, int value)
        {
            ((TSDrawWindowCal)window).DoorInstallType = value;
        }

        /// <summary>
        /// Forwarded without a cast, so null or any boxed value is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFittingItemNCodeID(object window, object value)
        {
            ((TSDrawWindowCal)window).FittingItemNCodeID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal IntToDecimal(int value)
        {
            // Widening from int to decimal is exact and cannot overflow, e.g. 12 becomes 12m.
            return (decimal)value;
        }

        /// <summary>
        /// The width is stored as a decimal with no range check here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGlassSpaceWidth(object window, decimal value)
        {
            ((TSDrawWindowCal)window).GlassSpaceWidth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaterialClassTypeInfo(object window, object value)
        {
            ((TSDrawWindowCal)window).MaterialClassTypeInfo = (string)value;
        }

        /// <summary>
        /// A null table passes the DataTable cast and is stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDTDoor(object window, object value)
        {
            ((TSDrawWindowCal)window).DTDoor = (DataTable)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDTDistrict(object window, object value)
        {
            ((TSDrawWindowCal)window).DTDistrict = (DataTable)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertToString(object value)
        {
            // Convert.ToString returns an empty string for null and for DBNull.Value, and formats
            // numbers with the current culture, e.g. 1.5 becomes "1,5" where comma is the decimal
            // separator.
            return Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsUseImport(object window, bool value)
        {
            ((TSDrawWindowCal)window).bIsUseImport = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVerticalViewImage(object window, object value)
        {
            ((TSDrawWindowCal)window).VerticalViewImage = (byte[])value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTopViewSerialize(object window, object value)
        {
            ((TSDrawWindowCal)window).TopViewSerialize = (byte[])value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsWPDoubleColor(object window)
        {
            return ((TSDrawWindowCal)window).IsWPDoubleColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPInnerColorNCodeName(object window)
        {
            return ((TSDrawWindowCal)window).WPInnerColorNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPOuterColorNCodeName(object window)
        {
            return ((TSDrawWindowCal)window).WPOuterColorNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDesignerPage(object designer)
        {
            // Returns the designer's page as object; GetDrawViewTypeCal, SetDrawViewType and
            // GetComboSize expect that value to be a DoorPage.
            return ((DoorDesigner)designer).Page;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enDrawViewType GetDrawViewTypeCal(object page)
        {
            // Reads DrawViewTypeCal, a different property from the DrawViewType written by
            // SetDrawViewType below.
            return ((DoorPage)page).DrawViewTypeCal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDrawViewType(object page, enDrawViewType value)
        {
            ((DoorPage)page).DrawViewType = value;
        }

        /// <summary>
        /// Calls the window's ResetRadio and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetWindowRadio(object window)
        {
            ((TSDrawWindowCal)window).ResetRadio();
        }

        /// <summary>
        /// The id arrives already typed as long, so no conversion can fail here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowItemNCodeID(object window, long value)
        {
            ((TSDrawWindowCal)window).ItemNCodeID = value;
        }

        /// <summary>
        /// The value must be an ItemInfoArgs or null, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemInfo(object itemInfo, object value)
        {
            ((TSItemInfo)itemInfo).ItemInfo = (ItemInfoArgs)value;
        }

        /// <summary>
        /// The value is handed to ChangeStatusByDoorComputePriceMethod without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ChangeItemInfoStatus(object itemInfo, object value)
        {
            ((TSItemInfo)itemInfo).ChangeStatusByDoorComputePriceMethod(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemInfoUOM(object itemInfo, object value)
        {
            ((TSItemInfo)itemInfo).UOM = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearParmPanelControls(object panel)
        {
            ((TSBillParmPanelEx)panel).ClearAllControls();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginParmPanelInit(object panel)
        {
            ((TSBillParmPanelEx)panel).BeginInitEditor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmPanelEnabled(object panel, bool value)
        {
            ((TSBillParmPanelEx)panel).IsEnable = value;
        }

        /// <summary>
        /// The pricing method is an int stored on the panel as given, with no range check in this
        /// helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoorComputePriceMethod(object panel, int value)
        {
            ((TSBillParmPanelEx)panel).DoorComputePriceMethod = value;
        }

        /// <summary>
        /// The formula is cast to string, so null is stored as null and a non-string throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoorPriceQtyFormula(object panel, object value)
        {
            ((TSBillParmPanelEx)panel).DoorPriceQtyFormula = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long StringToInt64(object value)
        {
            // Convert.ToInt64(string) parses with the current culture: "42" gives 42, null gives
            // 0, non-numeric text throws FormatException and values outside the long range throw
            // OverflowException.
            return Convert.ToInt64((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long LongToInt64(long value)
        {
            // Convert.ToInt64(long) returns its argument unchanged, e.g. 7 stays 7.
            return Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDefaultCustomSellBrand(object panel)
        {
            ((TSBillParmPanelEx)panel).SetDefaultCustomSellBrand();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewRow(object rowView)
        {
            // Unwraps the view entry to its underlying DataRow, returned as object.
            return ((DataRowView)rowView).Row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second)
        {
            // string.Concat treats null as empty and calls ToString on other values, so ("ID",
            // null) gives "ID" and ("A", 5) gives "A5"; the result is a string typed as object.
            return string.Concat(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewCount(object view)
        {
            // Count reflects the view's current filter, so it can be smaller than the table's row
            // count; with GetViewItem it bounds a loop over 0..Count-1.
            return ((DataView)view).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewItem(object view, int index)
        {
            // Returns the DataRowView at that position in the view's current sort and filter
            // order; an index outside 0..Count-1 throws.
            return ((DataView)view)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeByHandle(RuntimeTypeHandle handle)
        {
            // Turns a runtime type handle into its Type, the form AddColumn needs for a column's
            // data type.
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object columns, object name, Type type)
        {
            // Returns the newly created DataColumn; a name already used in the collection throws
            // DuplicateNameException.
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseDBReturn(int result, enDataProxyError error, object message)
        {
            // Only the message is cast; the result code and error value are forwarded as given.
            WinFunction.ParseDBReturn(result, error, (string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDoorParmPanel(object window, object panel)
        {
            ((TSDrawWindowCal)window).AddDoorParmPanel((Control)panel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteViewQuery(int viewId, object fields, object filter)
        {
            // Fields and filter are forwarded as strings; the result comes back typed as object.
            return ClientExcuteSQL.ExecuteViewQuery(viewId, (string)fields, (string)filter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewField(object rowView, object name)
        {
            // A missing column name throws ArgumentException, and a null field yields
            // DBNull.Value. ConvertToString then gives an empty string, while ConvertToDecimal
            // throws InvalidCastException.
            return ((DataRowView)rowView)[(string)name];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParamEditorValue(object panel)
        {
            ((TSBillParmPanelEx)panel).SetParamEditorValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemInfoFields(object itemInfo, object row)
        {
            ((TSItemInfo)itemInfo).SetFieldsValue((DataRow)row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF GetComboSize(object page)
        {
            // SizeF is a struct, so the caller gets its own copy of the combined size.
            return ((DoorPage)page).GetComboSize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemInfoTotalSize(object itemInfo, SizeF totalSize)
        {
            ((TSItemInfo)itemInfo).SetTotalSize(totalSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDoorPriceAddMinusDesc(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).DoorPriceAddMinusDesc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteDirectQuery(object sql)
        {
            return ClientExcuteSQL.ExecuteDirectQuery((string)sql);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float ParseFloat(object value)
        {
            // float.Parse uses the current culture, so "2.5" gives 2.5 only where '.' is the
            // decimal separator; null throws ArgumentNullException and other bad text throws
            // FormatException.
            return float.Parse((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatArgs(object format, object args)
        {
            // The args must be an object[]; "{0}x{1}" with {1200, 800} gives "1200x800", and a
            // placeholder index at or past the array length throws FormatException.
            return string.Format((string)format, (object[])args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LastIndexOfChar(object text, char value)
        {
            // Returns the last position of the character or -1 when absent, e.g. "12.5" with '.'
            // gives 2.
            return ((string)text).LastIndexOf(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatOne(object format, object arg)
        {
            // Because arg is statically object, this binds to the single-argument overload; an
            // object[] passed here is formatted as one value rather than spread over placeholders.
            return string.Format((string)format, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InsertString(object text, int index, object value)
        {
            // The index must be within 0..Length: "125" with index 2 and "." gives "12.5", while
            // -1 from LastIndexOfChar or an index past the end throws ArgumentOutOfRangeException.
            return ((string)text).Insert(index, (string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoorPriceAddMinusDesc(object itemInfo, object value)
        {
            ((TSItemInfo)itemInfo).DoorPriceAddMinusDesc = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateWindowInput(object window)
        {
            ((TSDrawWindowCal)window).ValidateInput();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataColumn(object columns, object column)
        {
            ((DataColumnCollection)columns).Add((DataColumn)column);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfVerticalViewPic(object window)
        {
            // The picture comes back typed as object, so callers cast it to the type they expect.
            return ((TSDrawWindowCal)window).GetWmfVerticalViewPic();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfAgainstPic(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfAgainstPic();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDTDoor(object window)
        {
            return ((TSDrawWindowCal)window).DTDoor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDistrictFittingItem(object window)
        {
            return ((TSDrawWindowCal)window).DistrictFittingItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDTDistrict(object window)
        {
            return ((TSDrawWindowCal)window).DTDistrict;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ConvertToDecimal(object value)
        {
            // Convert.ToDecimal gives 0 for null, parses strings with the current culture, and
            // throws InvalidCastException for DBNull.Value.
            return Convert.ToDecimal(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal MultiplyDecimal(decimal left, decimal right)
        {
            // Decimal multiplication throws OverflowException beyond the decimal range; 2.5 times
            // 4 gives 10.0.
            return left * right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal DivideDecimal(decimal left, decimal right)
        {
            // Division by zero throws DivideByZeroException; 10 divided by 4 gives 2.5 exactly,
            // with no float rounding.
            return left / right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetDoorStructSeriesID(object window)
        {
            // The series id is returned as a long, so no conversion is needed at the call site.
            return ((TSDrawWindowCal)window).DoorStructSeriesID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWindowHeaderName(object window)
        {
            return ((TSDrawWindowCal)window).WindowHeaderName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFixedCount(object window)
        {
            return ((TSDrawWindowCal)window).FixedCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetActivityCount(object window)
        {
            return ((TSDrawWindowCal)window).ActivityCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWindowMoreInfo(object window)
        {
            return ((TSDrawWindowCal)window).WindowMoreInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsWPDoubleGlass(object window)
        {
            return ((TSDrawWindowCal)window).IsWPDoubleGlass;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPInnerGlassNCodeID(object window)
        {
            // Returned as stored, without a cast, matching the uncast setter above.
            return ((TSDrawWindowCal)window).WPInnerGlassNCodeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPOuterGlassNCodeID(object window)
        {
            return ((TSDrawWindowCal)window).WPOuterGlassNCodeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlassInstallType(object window)
        {
            return ((TSDrawWindowCal)window).GlassInstallType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlassDescription(object window)
        {
            return ((TSDrawWindowCal)window).GlassDescription;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPGlassNCodeName(object window)
        {
            return ((TSDrawWindowCal)window).WPGlassNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetGlassSpaceWidth(object window)
        {
            // Returns the decimal width as last stored on the window.
            return ((TSDrawWindowCal)window).GlassSpaceWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFittingItemNCodeID(object window)
        {
            return ((TSDrawWindowCal)window).FittingItemNCodeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWindowParmInfo(object window)
        {
            return ((TSDrawWindowCal)window).WindowParmInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaterialClassTypeInfo(object window)
        {
            return ((TSDrawWindowCal)window).MaterialClassTypeInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDoorInfoJson(object window)
        {
            // The JSON value comes back typed as object; the caller casts it.
            return ((TSDrawWindowCal)window).DoorInfoJson;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDoorData(object window)
        {
            return ((TSDrawWindowCal)window).DoorData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDoorInstallType(object window)
        {
            // Returns the int install type, unlike GetGlassInstallType, which returns object.
            return ((TSDrawWindowCal)window).DoorInstallType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsUseImport(object window)
        {
            return ((TSDrawWindowCal)window).bIsUseImport;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVerticalViewImage(object window)
        {
            return ((TSDrawWindowCal)window).VerticalViewImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTopViewSerialize(object window)
        {
            return ((TSDrawWindowCal)window).TopViewSerialize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowPic(object window)
        {
            // Each of the WMF picture getters below returns its result typed as object for the
            // caller to cast.
            return ((TSDrawWindowCal)window).GetWmfWindowPic();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowPicFrameName(object window)
        {
            // Returns the frame-name variant of the window picture, as the window computes it.
            return ((TSDrawWindowCal)window).GetWmfWindowPic_FrameName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowLockToFramePic(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfWindowLockToFramePic();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowLockToFramePicFrameName(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfWindowLockToFramePic_FrameName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowLockToLeafPic(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfWindowLockToLeafPic();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowLockToLeafPicFrameName(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfWindowLockToLeafPic_FrameName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowLockToFrameLeafPic(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfWindowLockToFrameLeafPic();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowLockToFrameLeafPicFrameName(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfWindowLockToFrameLeafPic_FrameName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowLockToWallAndLeafPic(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfWindowLockToWallAndLeafPic();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWmfWindowLockToWallAndFramePic(object window)
        {
            return ((TSDrawWindowCal)window).GetWmfWindowLockToWallAndFramePic();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowError(object message)
        {
            // The message is cast to string before display, so a non-string argument throws
            // InvalidCastException.
            WinFunction.ShowErrorMessage((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetBillPrice(object itemInfo)
        {
            // Returns the item's bill price as a decimal, unrounded by this helper.
            return ((TSItemInfo)itemInfo).BillPrice;
        }
    }
}
