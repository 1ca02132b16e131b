/*
 * Gathers static helpers that each take untyped object arguments, cast them to one concrete type
 * (a control, a data class, an args class or a settings class), and then do one member access,
 * call or arithmetic step. Every static helper carries NoInlining, so the JIT keeps each one as
 * its own call instead of merging its body into the caller. None of them keeps state: each works
 * only on the arguments passed in or on static settings. A wrong runtime type fails with
 * InvalidCastException at the cast. DisposeBase is the only instance member, and DisposePage
 * reaches the base page's Dispose through it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using ZalveZa.UIBase;
using System.Windows.Forms;
using ZalveZa.Service;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using System.Drawing;
using ZalveZa.StyleResource;
using System.Data.SqlTypes;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Args;
using ZalveZa.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.AppConfig;
using ZalveZa.WP;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.PERef;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase
    {
        /// <summary>
        /// Decimal equality compares value and ignores scale, so DecimalEquals(1.0m, 1.00m) returns
        /// true even though the two values print differently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DecimalEquals(decimal left, decimal right)
        {
            return left == right;
        }

        /// <summary>
        /// The argument must be a TSTextBox or derive from it, or the cast throws
        /// InvalidCastException; null gets through the cast and then throws NullReferenceException
        /// when the property is read. The same rule holds for every TSTextBox helper in this class,
        /// getters and setters alike.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetTextBoxCanBeEmpty(object textBox)
        {
            return ((ZalveZa.UIControl.TSTextBox)textBox).CanBeEmpty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetTextBoxReadOnly(object textBox)
        {
            return ((ZalveZa.UIControl.TSTextBox)textBox).ReadOnly;
        }

        /// <summary>
        /// Caption is returned as object, so a caller that needs the text must cast it back to
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTextBoxCaption(object textBox)
        {
            return ((ZalveZa.UIControl.TSTextBox)textBox).Caption;
        }

        /// <summary>
        /// Each argument is cast to string before joining, so a boxed number throws
        /// InvalidCastException, while null joins as empty: ("A", null, "B", "C") gives "ABC".
        /// ConcatThree differs because it accepts any object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return ((string)first + (string)second + (string)third + (string)fourth);
        }

        /// <summary>
        /// parmValues must be an actual DataTable; a DataView fails the cast, so a view must first
        /// become a table, for example through DataViewToTable, before it is verified against the
        /// header ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void VerifyParmValueLimit(long lBOMDoorHeaderID, object parmValues)
        {
            ZalveZa.SM.ParmModule.TSParmValueLimitVerify.VerifyBillParmValue(lBOMDoorHeaderID, (System.Data.DataTable)parmValues);
        }

        /// <summary>
        /// Each GetItem helper returns one TSItemInfo property as the property gives it. No
        /// rounding or checking happens here, so callers that need a rounded figure apply
        /// RoundDecimal, RoundDecimalToInteger or FloorDecimal themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemInvoiceQty(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).InvoiceQty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemAreaPrice(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).AreaPrice;
        }

        /// <summary>
        /// PriceQty is read here and written by SetItemPriceQty, so a read after that setter sees
        /// whatever value the property keeps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemPriceQty(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).PriceQty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemDoorPriceAddMinus(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).DoorPriceAddMinus;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemDiscount(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).Discount;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemInvoiceAmount(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).InvoiceAmount;
        }

        /// <summary>
        /// Description comes back as object. A null description stays null, and IsNullOrEmptyString
        /// reports it as empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemDescription(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).Description;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetItemIsSpecial(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).IsSpecial;
        }

        /// <summary>
        /// DetailIndex is a plain int that SetItemDetailIndex writes back; neither helper checks
        /// its range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetItemDetailIndex(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).DetailIndex;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemMeterialDiscount(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).MeterialDiscount;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemDoorPriceAdjust(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).DoorPriceAdjust;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemUOM(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).UOM;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemRoundAmount(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).RoundAmount;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemRoundPrice(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).RoundPrice;
        }

        /// <summary>
        /// RepairResion is returned as object without conversion, like the other string-like item
        /// properties here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemRepairResion(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).RepairResion;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetItemRepairPrice(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).RepairPrice;
        }

        /// <summary>
        /// Returns the DataSet's own table collection, not a copy, so tables added to the DataSet
        /// later also show up through this reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetTables(object dataSet)
        {
            return ((System.Data.DataSet)dataSet).Tables;
        }

        /// <summary>
        /// Indexes the collection by position: GetTableAt(GetDataSetTables(ds), 1) gives the second
        /// table, and an index outside 0..Count-1 throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object tables, int index)
        {
            return ((System.Data.DataTableCollection)tables)[index];
        }

        /// <summary>
        /// Each SetItem helper assigns straight to a TSItemInfo property, so whatever that property
        /// setter does runs synchronously inside this call before it returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemPriceQty(object itemInfo, decimal value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).PriceQty = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemInvoiceAmount(object itemInfo, decimal value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).InvoiceAmount = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemBillPrice(object itemInfo, decimal value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).BillPrice = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemFactDoorComputePriceQty(object itemInfo, decimal value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).FactDoorComputePriceQty = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemDetailIndex(object itemInfo, int value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).DetailIndex = value;
        }

        /// <summary>
        /// Both object arguments are cast to string before forwarding, so they must be strings or
        /// null; nCodeID and option are passed on unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveImageByNCodeID(long nCodeID, object first, object second, bool option)
        {
            ZalveZa.PageCommon.CommonHelper.SaveImageByNCodeID(nCodeID, (string)first, (string)second, option);
        }

        /// <summary>
        /// The draw window helpers need a TSDrawWindowCal. This setter and SetDrawItemNCodeName
        /// cast the value to string, so a non-string value throws before the property changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDrawCustomerNCodeID(object drawWindow, object value)
        {
            ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).TSCustomerNCodeID = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDrawItemNCodeName(object drawWindow, object value)
        {
            ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).TSItemNCodeName = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDrawIsPromptMsg(object drawWindow)
        {
            return ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).IsPromptMsg;
        }

        /// <summary>
        /// Passes on the raw int from IsCheckContainCellConvertType. A caller that wants a flag can
        /// use IntToBoolean, which maps 0 to false and any other value to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDrawCellConvertTypeCheck(object drawWindow)
        {
            return ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).IsCheckContainCellConvertType();
        }

        /// <summary>
        /// Forwards the read-only flag to the item control's SetEditorReadOnly.
        /// SetParmPanelEditorReadOnly does the same for the parameter panel, so switching a whole
        /// entry area needs both calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemEditorReadOnly(object itemInfo, bool bolReadOnly)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).SetEditorReadOnly(bolReadOnly);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParmPanelEditorReadOnly(object parmPanel, bool bolReadOnly)
        {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)parmPanel).SetParmEditorReadOnly(bolReadOnly);
        }

        /// <summary>
        /// The table is cast to DataTable and passed to ChangeEdiotrStyleByModify, so a DataView or
        /// DataRow[] fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ChangeItemEditorStyleByModify(object itemInfo, object table)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).ChangeEdiotrStyleByModify((System.Data.DataTable)table);
        }

        /// <summary>
        /// Sets the panel's CanChangeToEditMode property. Unlike SetParmPanelEditorReadOnly, this
        /// helper only assigns a property and calls no method on the panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParmPanelCanChangeToEditMode(object parmPanel, bool value)
        {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)parmPanel).CanChangeToEditMode = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDrawControlEnable(object drawWindow, bool enable)
        {
            ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).SetControlEnable(enable);
        }

        /// <summary>
        /// Reads the static Settings.LoginUserID anew on every call, so the result follows the
        /// current setting rather than a value captured earlier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLoginUserID()
        {
            return ZalveZa.AppConfig.Settings.LoginUserID;
        }

        /// <summary>
        /// The editor helpers cast to the ITSEditor interface, so any object that implements it is
        /// accepted, whatever its class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetEditorReadOnly(object editor)
        {
            return ((ZalveZa.UIControl.ITSEditor)editor).ReadOnly;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEditorName(object editor)
        {
            return ((ZalveZa.UIControl.ITSEditor)editor).Name;
        }

        /// <summary>
        /// Scale is ignored here as well: DecimalLessOrEqual(2m, 2.00m) is true, and
        /// DecimalLess(2m, 2.00m) in the helper below is false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DecimalLessOrEqual(decimal left, decimal right)
        {
            return left <= right;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEditorCaption(object editor)
        {
            return ((ZalveZa.UIControl.ITSEditor)editor).Caption;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DecimalLess(decimal left, decimal right)
        {
            return left < right;
        }

        /// <summary>
        /// Reads the static Settings.LoginName on every call and returns it untyped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLoginName()
        {
            return ZalveZa.AppConfig.Settings.LoginName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDrawDoorSizeList(object drawWindow)
        {
            return ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).GetDoorSizeList();
        }

        /// <summary>
        /// The combo size is a SizeF struct returned by value, with float Width and Height;
        /// FloatToDecimal turns either part into a decimal for price or area arithmetic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SizeF GetDrawComboSize(object drawWindow)
        {
            return ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).GetComboSize();
        }

        /// <summary>
        /// The glass name and install type getters return their TSDrawWindowCal properties as
        /// object, untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDrawOuterGlassNCodeName(object drawWindow)
        {
            return ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).WPOuterGlassNCodeName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDrawInnerGlassNCodeName(object drawWindow)
        {
            return ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).WPInnerGlassNCodeName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDrawGlassInstallTypeText(object drawWindow)
        {
            return ((ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal)drawWindow).GlassInstallTypeText;
        }

        /// <summary>
        /// Returns the box's current Text. For numeric input, TrimString and then StringToDecimal
        /// or ParseLong turn "  12.5 " into "12.5" and then 12.5, with the current culture deciding
        /// the decimal separator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTextBoxText(object textBox)
        {
            return ((ZalveZa.UIControl.TSTextBox)textBox).Text;
        }

        /// <summary>
        /// DataTable.Select returns a new DataRow array of the rows that match the filter; a filter
        /// such as "Qty &gt; 0" keeps only those rows, and a filter with bad syntax throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SelectRows(object table, object filter)
        {
            return ((System.Data.DataTable)table).Select((string)filter);
        }

        /// <summary>
        /// Converting float to decimal keeps about seven significant digits: 1234.5678f becomes
        /// 1234.568m. NaN or infinity throws OverflowException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal FloatToDecimal(float value)
        {
            return (decimal)value;
        }

        /// <summary>
        /// Returns the args' AdjustPriceItem untyped; AdjustItemPrice casts that position to
        /// string, so this value can be passed on only if it is a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAdjustPriceItem(object args)
        {
            return ((ZalveZa.SM.Args.AdjustPriceItemArgs)args).AdjustPriceItem;
        }

        /// <summary>
        /// ToTable builds a new DataTable with only the rows that pass the view's current
        /// RowFilter, in its current Sort order. SetRowFilter and SetDataViewSort must therefore
        /// run first, and later changes to the view do not reach the returned table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DataViewToTable(object view)
        {
            return ((System.Data.DataView)view).ToTable();
        }

        /// <summary>
        /// Math.Round on decimal uses banker's rounding by default: RoundDecimal(2.345m, 2) gives
        /// 2.34 and RoundDecimal(2.355m, 2) gives 2.36. A decimals value outside 0..28 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal RoundDecimal(decimal value, int decimals)
        {
            return System.Math.Round(value, decimals);
        }

        /// <summary>
        /// Inequality also ignores scale, so DecimalNotEquals(5m, 5.0m) is false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DecimalNotEquals(decimal left, decimal right)
        {
            return left != right;
        }

        /// <summary>
        /// string.Concat on objects calls ToString on each argument and treats null as empty, so
        /// ConcatThree("Qty:", 5, null) gives "Qty:5" without any cast error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// values must be an object array; a string[] also passes because array references are
        /// covariant. Null elements add nothing, while a null array throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object values)
        {
            return string.Concat((object[])values);
        }

        /// <summary>
        /// Decimal addition throws OverflowException when the sum goes past the decimal range; it
        /// never wraps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal AddDecimals(decimal left, decimal right)
        {
            return (left + right);
        }

        /// <summary>
        /// Only adjustPriceItem is cast, to string. The amount and the forbid-edit flag go to
        /// TSItemInfo.AdjustPriceItem unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AdjustItemPrice(object itemInfo, object adjustPriceItem, decimal decAddPriceAmount, bool IsForbidEditPrice)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).AdjustPriceItem((string)adjustPriceItem, decAddPriceAmount, IsForbidEditPrice);
        }

        /// <summary>
        /// All four arguments are cast to string before CommonHelper.SysLog is called, so a boxed
        /// number in any position throws InvalidCastException instead of being logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteSysLog(object first, object second, object third, object fourth)
        {
            ZalveZa.PageCommon.CommonHelper.SysLog((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// On a WinForms Timer, setting Enabled to true starts Tick events on the UI thread, and
        /// false stops them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object timer, bool enabled)
        {
            ((System.Windows.Forms.Timer)timer).Enabled = enabled;
        }

        /// <summary>
        /// Reads the public field strImageValue from an frmBillPicture and returns it untyped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBillPictureImageValue(object billPicture)
        {
            return ((ZalveZa.SM.Controls.frmBillPicture)billPicture).strImageValue;
        }

        /// <summary>
        /// The cast is to UIPageBase, so any page derived from it, this class included, can be
        /// closed through here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClosePage(object page)
        {
            ((ZalveZa.UIBase.UIPageBase)page).Close();
        }

        /// <summary>
        /// optCode is cast to string and passed to VerifyPermissionByOptCode; this helper does
        /// nothing with the outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void VerifyPermissionByOptCode(object optCode)
        {
            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode((string)optCode);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParmValuesDataView(object parmPanel)
        {
            return ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)parmPanel).GetParmValues2Dataview();
        }

        /// <summary>
        /// A Thread can be started only once, and a second Start on the same object throws
        /// ThreadStateException. The new thread runs alongside the UI thread, so WinForms controls
        /// must not be touched from it directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartThread(object thread)
        {
            ((System.Threading.Thread)thread).Start();
        }

        /// <summary>
        /// RowFilter uses the same expression syntax as Select, takes effect on the view at once,
        /// and an empty string removes the filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object view, object filter)
        {
            ((System.Data.DataView)view).RowFilter = (string)filter;
        }

        /// <summary>
        /// The string cast lets null through, so null gives true, but a non-string object throws
        /// InvalidCastException. Whitespace such as "  " gives false unless TrimString runs first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// long.Parse throws ArgumentNullException on null, FormatException on text such as "12a",
        /// and OverflowException beyond the long range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long ParseLong(object value)
        {
            return long.Parse((string)value);
        }

        /// <summary>
        /// ShowDialog blocks until the form closes and returns its DialogResult. A form shown
        /// modally is not disposed when it closes, so whoever created it still owns its disposal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((System.Windows.Forms.Form)form).ShowDialog();
        }

        /// <summary>
        /// Casts to WPCulculate and passes both detail IDs through; the result is returned untyped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWPCulculateData(object culculate, long lInvoiceDetailID, long lInvoiceDetailWPDoorInfoID)
        {
            return ((WPCulculate)culculate).GetWPCulculateData(lInvoiceDetailID, lInvoiceDetailWPDoorInfoID);
        }

        /// <summary>
        /// Convert.ToString(int) formats with the current culture, so 42 becomes "42" and -7
        /// becomes "-7" in common cultures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object IntToString(int value)
        {
            return System.Convert.ToString(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetItemDoorComputePriceMethod(object itemInfo)
        {
            return ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).DoorComputePriceMethod;
        }

        /// <summary>
        /// urlParams must really be a string array; an object[] that holds strings still fails the
        /// cast, because the array's runtime type is checked, not its elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPageByURLParams(object urlParams)
        {
            return ZalveZa.BaseType.RequestPage.GetPageByURLParams((string[])urlParams);
        }

        /// <summary>
        /// The cast is to the IPageApp interface, so this works for any page object that implements
        /// it, whatever its base class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetPageIsDataDirty(object page)
        {
            return ((ZalveZa.IUI.IPageApp)page).IsDataDirty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemAreaPrice(object itemInfo, decimal value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).AreaPrice = value;
        }

        /// <summary>
        /// MeterialDiscount and Discount (below) are separate properties, each with its own setter,
        /// so setting one leaves the other unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemMeterialDiscount(object itemInfo, decimal value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).MeterialDiscount = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemDiscount(object itemInfo, decimal value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).Discount = value;
        }

        /// <summary>
        /// Convert.ToBoolean(int) maps 0 to false and every other value, negatives included, to
        /// true: IntToBoolean(2) and IntToBoolean(-1) are both true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IntToBoolean(int value)
        {
            return System.Convert.ToBoolean(value);
        }

        /// <summary>
        /// Rounds to a whole number with banker's rounding: 2.5m gives 2, 3.5m gives 4 and -2.5m
        /// gives -2, so halves do not always round up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal RoundDecimalToInteger(decimal value)
        {
            return System.Math.Round(value);
        }

        /// <summary>
        /// Floor moves toward negative infinity: 2.7m gives 2 and -2.3m gives -3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal FloorDecimal(decimal value)
        {
            return System.Math.Floor(value);
        }

        /// <summary>
        /// Convert.ToDecimal returns 0 for a null string instead of throwing, but throws
        /// FormatException for an empty string or for text the current culture cannot parse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal StringToDecimal(object value)
        {
            return System.Convert.ToDecimal((string)value);
        }

        /// <summary>
        /// Each call adds one more subscription, so calling this twice with the same handler makes
        /// it run twice for each selection event. The handler must be a FinishProductEventHandle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSelectFinishProductHandler(object finishProduct, object handler)
        {
            ((FinishProduct)finishProduct).OnSelectFinishProduct += (ZalveZa.SM.Args.FinishProductEventHandle)handler;
        }

        /// <summary>
        /// The FinishProductArgs getters return the IDs as long and the quantity as int; passing
        /// that int to SetItemInvoiceQty widens it to decimal with no loss.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetFinishInvoiceDetailID(object args)
        {
            return ((FinishProductArgs)args).InvoiceDetailID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetFinishBOMDoorHeaderID(object args)
        {
            return ((FinishProductArgs)args).BOMDoorHeaderID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetFinishBOMHeaderID(object args)
        {
            return ((FinishProductArgs)args).BOMHeaderID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFinishInvoiceQty(object args)
        {
            return ((FinishProductArgs)args).InvoiceQty;
        }

        /// <summary>
        /// Uses the same delegate type as the finish-product subscription, so one handler can serve
        /// both forms; repeated calls likewise add duplicate subscriptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSelectOutStockProductHandler(object outStockProduct, object handler)
        {
            ((frmOutStockProduct)outStockProduct).OnSelectOutStockProduct += (ZalveZa.SM.Args.FinishProductEventHandle)handler;
        }

        /// <summary>
        /// Writes one column of the row behind the view. The column name must exist in the
        /// underlying table, or the indexer throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowViewValue(object rowView, object columnName, object value)
        {
            ((System.Data.DataRowView)rowView)[(string)columnName] = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemInvoiceQty(object itemInfo, decimal value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).InvoiceQty = value;
        }

        /// <summary>
        /// Trim removes leading and trailing whitespace only; a null input throws
        /// NullReferenceException after the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimString(object value)
        {
            return ((string)value).Trim();
        }

        /// <summary>
        /// The format may use {0} to {2}; a {3} throws FormatException, and null arguments print as
        /// empty. FormatString("{0}x{1}", 600, 1200, null) gives "600x1200".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object first, object second, object third)
        {
            return string.Format((string)format, first, second, third);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemDescription(object itemInfo, object value)
        {
            ((ZalveZa.SM.Controls.TSItemInfo)itemInfo).Description = (string)value;
        }

        /// <summary>
        /// The sort string lists columns with optional ASC or DESC, such as "ColA ASC, ColB DESC",
        /// and it fixes the row order that DataViewToTable later copies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataViewSort(object view, object sort)
        {
            ((System.Data.DataView)view).Sort = (string)sort;
        }

        /// <summary>
        /// KeyCode has no modifier flags, so Ctrl+S reports Keys.S here, and a caller that needs to
        /// check modifiers must read them elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Keys GetKeyCode(object args)
        {
            return ((System.Windows.Forms.KeyEventArgs)args).KeyCode;
        }

        /// <summary>
        /// Casts to ERPToolButton and calls its PerformClick; GetToolButtonVisible below reads the
        /// same button type's Visible property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformToolButtonClick(object button)
        {
            ((ZalveZa.Controls.ERPToolButton)button).PerformClick();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetToolButtonVisible(object button)
        {
            return ((ZalveZa.Controls.ERPToolButton)button).Visible;
        }

        /// <summary>
        /// Casts to this page class and calls the instance method below, because base.Dispose can
        /// be reached only from inside an instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposePage(object page, bool disposing)
        {
            ((SMSalesOrderDetailGlassItemWP_b)page).DisposePageBase(disposing);
        }

        /// <summary>
        /// base.Dispose binds without virtual dispatch to the UIPageBase implementation, so this
        /// path never re-enters a Dispose override declared on this class.
        /// </summary>
        private void DisposePageBase(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout calls nest: layout starts again only after a matching number of
        /// ResumeLayout calls. SuspendLayoutOfControl below does exactly the same thing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendLayoutOfControl(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        /// <summary>
        /// Size is a struct and is copied into the control, and the resize starts layout right away
        /// unless layout is suspended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, Size size)
        {
            ((System.Windows.Forms.Control)control).Size = size;
        }

        /// <summary>
        /// The editor setters cast to the TSEditor class, except for CaculateCanEdit and
        /// fTVNCodeClassID, which go through the ITSEditorNew interface. The object passed must
        /// match the type its helper expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditorAlwaysPromptItemModel(object editor, bool value)
        {
            ((ZalveZa.Controls.TSEditor)editor).AlwaysPromptItemModel = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditorCaculateCanEdit(object editor, bool value)
        {
            ((ZalveZa.UIBase_Perm.Controls.ITSEditorNew)editor).CaculateCanEdit = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxCanBeEmpty(object textBox, bool value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).CanBeEmpty = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxCaption(object textBox, object value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).Caption = (string)value;
        }

        /// <summary>
        /// Returns the fixed Color.Black value, ready for SetTextBoxCaptionForeColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor()
        {
            return System.Drawing.Color.Black;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxCaptionForeColor(object textBox, Color value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).CaptionForeColor = value;
        }

        /// <summary>
        /// The code, ID and text column names are plain string properties of the text box, each
        /// cast from object and assigned separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxCodeColumnName(object textBox, object value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).CodeColumnName = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditorTVNCodeClassID(object editor, int value)
        {
            ((ZalveZa.UIBase_Perm.Controls.ITSEditorNew)editor).fTVNCodeClassID = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxIDColumnName(object textBox, object value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).IDColumnName = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditorIncludeNCodeForbidden(object editor, bool value)
        {
            ((ZalveZa.Controls.TSEditor)editor).IncludeNCodeForbidden = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditorNCodeClassID(object editor, int value)
        {
            ((ZalveZa.Controls.TSEditor)editor).NCodeClassID = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditorPromptBizObjID(object editor, int value)
        {
            ((ZalveZa.Controls.TSEditor)editor).PromptBizObjID = value;
        }

        /// <summary>
        /// The prompt button type is passed as the enPromptButtonType enum itself, so it needs no
        /// cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxPromptButtonType(object textBox, ZalveZa.UIControl.enPromptButtonType value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).PromptButtonType = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditorResetInputPromptDataNextTime(object editor, bool value)
        {
            ((ZalveZa.Controls.TSEditor)editor).ResetInputPromptDataNextTime = value;
        }

        /// <summary>
        /// Assigns SelectionStart directly on the TSTextBox; this helper does not check the index
        /// against the text length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxSelectionStart(object textBox, int value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).SelectionStart = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxShowImageBox(object textBox, bool value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).ShowImageBox = value;
        }

        /// <summary>
        /// The value is cast to string before Text is assigned, so null is allowed but a boxed
        /// number throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxText(object textBox, object value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).Text = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxTextColumnName(object textBox, object value)
        {
            ((ZalveZa.UIControl.TSTextBox)textBox).TextColumnName = (string)value;
        }
    }
}
