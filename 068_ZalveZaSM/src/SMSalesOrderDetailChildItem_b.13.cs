/*
 * Gathers small static helpers for the sales order detail child item page. Most take their
 * operands typed as object, cast each one to a fixed type, and perform a single property read or
 * write, method call or operator. They cover item pricing fields, editor state, DataTable and
 * DataView building, message boxes, dialogs and forms, threads and enumeration. No helper keeps
 * state between calls. Each result comes from the arguments or from static sources such as the
 * login settings, the clock or the screen layout. A wrong argument type throws
 * InvalidCastException at the cast, and a null argument usually fails at the member access, except
 * where the callee accepts null strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.SM.SLDraw;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    /// <summary>
    /// 提供操作销售订单明细子项表单抽象类的基本方法，并定义了公共属性和事件。
    /// </summary>
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        /// <summary>
        /// Casts to TSChooseItem before reading. A null argument throws NullReferenceException at
        /// the property read, and any other type throws InvalidCastException. NoInlining, set on
        /// every helper here, keeps each one as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetItemNCodeID(object chooseItem)
        {
            return ((TSChooseItem)chooseItem).ItemNCodeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowNormalMessage(object message)
        {
            WinFunction.ShowNormalMessage((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEditorReadOnly(object editor)
        {
            return ((ITSEditor)editor).ReadOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEditorName(object editor)
        {
            return ((ITSEditor)editor).Name;
        }

        /// <summary>
        /// string.Equals is ordinal and case-sensitive, so "Abc" against "abc" gives false. A null
        /// right side gives false, but a null left side throws NullReferenceException because the
        /// instance method is called on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            return ((string)left).Equals((string)right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEditorValue4DB(object editor)
        {
            return ((ITSEditor)editor).Value4DB;
        }

        /// <summary>
        /// Convert.ToDecimal returns 0 for null, converts boxed numbers directly, and parses
        /// strings with the current culture. DBNull.Value or non-numeric text throws instead of
        /// yielding 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ToDecimal(object value)
        {
            return Convert.ToDecimal(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLessOrEqual(decimal left, decimal right)
        {
            return left <= right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEditorCaption(object editor)
        {
            return ((ITSEditor)editor).Caption;
        }

        /// <summary>
        /// string.Concat treats null pieces as empty, so Concat3("a", null, "c") gives "ac" rather
        /// than throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat3(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLess(decimal left, decimal right)
        {
            return left < right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetBillPrice(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).BillPrice;
        }

        /// <summary>
        /// Decimal equality compares values, not scale, so 1.0m and 1.00m are equal. The same holds
        /// for IsLess and IsLessOrEqual above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEqual(decimal left, decimal right)
        {
            return left == right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowConfirmMessage(object message)
        {
            return WinFunction.ShowConfirmMessage((string)message);
        }

        /// <summary>
        /// The table is cast to DataTable before the verifier is called, so a DataSet or DataView
        /// argument fails here with InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void VerifyBillParmValue(long lBOMDoorHeaderID, object table)
        {
            TSParmValueLimitVerify.VerifyBillParmValue(lBOMDoorHeaderID, (DataTable)table);
        }

        /// <summary>
        /// Turns a runtime type handle into its Type, for example the handle of typeof(decimal)
        /// into System.Decimal. That is the kind of value AddColumn expects as columnType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// DataColumnCollection.Add returns the new DataColumn. It throws DuplicateNameException
        /// when the table already has a column with that name, and the name check ignores case by
        /// default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object columns, object columnName, Type columnType)
        {
            return ((DataColumnCollection)columns).Add((string)columnName, columnType);
        }

        /// <summary>
        /// The new row carries the table's columns but stays detached. It only joins the table when
        /// passed to AddRow together with the collection from GetRows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewRow(object table)
        {
            return ((DataTable)table).NewRow();
        }

        /// <summary>
        /// An unknown column name throws ArgumentException. A value that cannot be converted to the
        /// column's type also throws, at the assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetInvoiceQty(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).InvoiceQty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetAreaPrice(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).AreaPrice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetPriceQty(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).PriceQty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetDoorPriceAddMinus(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).DoorPriceAddMinus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetDiscount(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).Discount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetInvoiceAmount(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).InvoiceAmount;
        }

        /// <summary>
        /// Decimal multiplication keeps the combined scale, so 2.5m times 4m gives 10.0m. A result
        /// beyond decimal's range throws OverflowException rather than wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal Multiply(decimal left, decimal right)
        {
            return left * right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDescription(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).Description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDoorPriceAddMinusDesc(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).DoorPriceAddMinusDesc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSpecialItem(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).IsSpecial;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDetailIndex(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).DetailIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetMeterialDiscount(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).MeterialDiscount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetDoorPriceAdjust(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).DoorPriceAdjust;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUOM(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).UOM;
        }

        /// <summary>
        /// Reads Value4DB through the TSTextBox type rather than ITSEditor, so the argument must be
        /// that concrete control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextBoxValue4DB(object textBox)
        {
            return ((TSTextBox)textBox).Value4DB;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetRoundAmount(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).RoundAmount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetRoundPrice(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).RoundPrice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRepairResion(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).RepairResion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetRepairPrice(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).RepairPrice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRadioChecked(object radioButton)
        {
            return ((RadioButton)radioButton).Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetDrawBOMDoorStructHeaderID(object drawDisplay)
        {
            return ((SLDrawItemDisplay)drawDisplay).BOMDoorStructHeaderID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRepairPrincipal(object itemInfo)
        {
            return ((TSItemInfo)itemInfo).RepairPrincipal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// DataRowCollection.Add throws ArgumentException if the row already belongs to this or
        /// another table. Each row from NewRow can therefore be added only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        /// <summary>
        /// AcceptChanges marks added and modified rows Unchanged and drops rows marked Deleted.
        /// After this call the table reports no pending changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        /// <summary>
        /// InternalDataCollectionBase is the common base of DataTableCollection, DataRowCollection
        /// and DataColumnCollection. This single helper can therefore count the results of both
        /// GetTables and GetRows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// Indexes are zero-based. Valid values run from 0 to GetCollectionCount minus one, and
        /// anything outside that range makes the indexer throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTable(object tables, int index)
        {
            return ((DataTableCollection)tables)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPriceQty(object itemInfo, decimal value)
        {
            ((TSItemInfo)itemInfo).PriceQty = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInvoiceAmount(object itemInfo, decimal value)
        {
            ((TSItemInfo)itemInfo).InvoiceAmount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBillPrice(object itemInfo, decimal value)
        {
            ((TSItemInfo)itemInfo).BillPrice = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFactDoorComputePriceQty(object itemInfo, decimal value)
        {
            ((TSItemInfo)itemInfo).FactDoorComputePriceQty = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDetailIndex(object itemInfo, int value)
        {
            ((TSItemInfo)itemInfo).DetailIndex = value;
        }

        /// <summary>
        /// Casts to the concrete replenish query type, so another PresentationQuery subclass fails
        /// here. PerformQueryAction and PerformPresentationQuery accept any PresentationQuery.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBOMHeaderID(object query, long value)
        {
            ((ZalveZa.SM.Presentation.BOMDoorDetailCustomer4Replenish_Query)query).BOMHeaderID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformQueryAction(object query, object action)
        {
            ((ZalveZa.Presentation.PresentationQuery)query).PerformAction((string)action);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformPresentationQuery(object query)
        {
            ((ZalveZa.Presentation.PresentationQuery)query).PerformQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDrawImage(object drawDisplay)
        {
            return ((SLDrawItemDisplay)drawDisplay).GetDrawImage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZoomerValue4DB(object zoomer)
        {
            return ((TSPictureZoomer)zoomer).Value4DBGet();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsUnCommon(object itemInfo, bool value)
        {
            ((TSItemInfo)itemInfo).IsUnCommon = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ChangeWHValue(object parmPanel)
        {
            ((TSBillParmPanelEx)parmPanel).ChangeWHValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object control)
        {
            ((Control)control).Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChangedItemNCodeID(object args)
        {
            return ((ItemValueChangedArgs)args).ItemNCodeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChangedDRItem(object args)
        {
            return ((ItemValueChangedArgs)args).DRItem;
        }

        /// <summary>
        /// The cast to string accepts null but throws InvalidCastException for any other type, such
        /// as a boxed number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUOM(object itemInfo, object uom)
        {
            ((TSItemInfo)itemInfo).UOM = (string)uom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearParamValue(object parmPanel)
        {
            ((TSBillParmPanelEx)parmPanel).ClearParamValue();
        }

        /// <summary>
        /// The single argument fills {0}, so FormatString("Row {0}", 5) gives "Row 5". A null
        /// format throws ArgumentNullException, and a {1} placeholder throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        /// <summary>
        /// All four arguments go through string casts, so each must be a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteSysLog(object first, object second, object third, object fourth)
        {
            CommonHelper.SysLog((string)first, (string)second, (string)third, (string)fourth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        /// <summary>
        /// The page must implement IPageApp, and the returned DialogResult is whatever RequestPage
        /// reports for the dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowDialogPage(object page)
        {
            return RequestPage.ShowDialogPage((IPageApp)page);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClosePage(object page)
        {
            ((UIPageBase)page).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        /// <summary>
        /// Has the same body as ClosePage: both cast to UIPageBase and call Close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseUIPage(object page)
        {
            ((UIPageBase)page).Close();
        }

        /// <summary>
        /// ShowDialog blocks until the form closes and returns its DialogResult. A form shown this
        /// way is not disposed on close, so DisposeObject can release it afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPanelParmHeight(object args)
        {
            return ((TSPanelParmHeightArgs)args).TSPanelParmHeight;
        }

        /// <summary>
        /// RowStyle.Height is a float, which is why ToInt32 below takes a float.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetRowStyleHeight(object rowStyle)
        {
            return ((RowStyle)rowStyle).Height;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer, with ties going to the even neighbour:
        /// 20.5f gives 20 and 21.5f gives 22. NaN or values outside int range throw
        /// OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(float value)
        {
            return Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AutoCalculateByParm(object itemInfo, object first, object second)
        {
            ((TSItemInfo)itemInfo).AutoCalculateByParm((string)first, (string)second);
        }

        /// <summary>
        /// The eight arguments are each cast to string and passed on in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AutoCalculateByDoorPriceAddMinus(object itemInfo, object p1, object p2, object p3, object p4, object p5, object p6, object p7, object p8)
        {
            ((TSItemInfo)itemInfo).AutoCalculateByDoorPriceAddMinus((string)p1, (string)p2, (string)p3, (string)p4, (string)p5, (string)p6, (string)p7, (string)p8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat4(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// The sort string names columns with optional ASC or DESC, for example "Name ASC, Qty
        /// DESC". The view re-sorts when this is set, and an unknown column throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewSort(object view, object sort)
        {
            ((DataView)view).Sort = (string)sort;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendControlToBack(object control)
        {
            ((Control)control).SendToBack();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void VerifyPermissionByOptCode(object optCode)
        {
            PerformVerifyPermission.VerifyPermissionByOptCode((string)optCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmValues2Dataview(object parmPanel)
        {
            return ((TSBillParmPanelEx)parmPanel).GetParmValues2Dataview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrWhiteSpace(object value)
        {
            return string.IsNullOrWhiteSpace((string)value);
        }

        /// <summary>
        /// A Thread can be started only once; calling Start a second time on the same object throws
        /// ThreadStateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object thread)
        {
            ((Thread)thread).Start();
        }

        /// <summary>
        /// Each call adds a subscription. Passing the same handler twice makes it run twice for
        /// each raised event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddAfterCreateBOMDoorHandler(object drawForm, object handler)
        {
            ((frmDrawStuctImage)drawForm).TSAfterCreateBOMDoorEvent += (TSAfterCreateBOMDoorHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetArgsItemNCodeID(object args)
        {
            return ((TSItemNCodeInfoArgs)args).ItemNCodeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemNCodeID(object chooseItem, long value)
        {
            ((TSChooseItem)chooseItem).ItemNCodeID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// long.Parse reads "123" as 123. It throws ArgumentNullException for null, FormatException
        /// for text such as "12a" or an empty string, and OverflowException beyond long's range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ParseInt64(object value)
        {
            return long.Parse((string)value);
        }

        /// <summary>
        /// Reads the static login setting afresh on every call instead of caching it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLoginUserID()
        {
            return ZalveZa.AppConfig.Settings.LoginUserID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChooseItemReadOnly(object chooseItem, bool bolReadOnly)
        {
            ((TSChooseItem)chooseItem).SetEditorReadOnly(bolReadOnly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemInfoReadOnly(object itemInfo, bool bolReadOnly)
        {
            ((TSItemInfo)itemInfo).SetEditorReadOnly(bolReadOnly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmEditorReadOnly(object parmPanel, bool bolReadOnly)
        {
            ((TSBillParmPanelEx)parmPanel).SetParmEditorReadOnly(bolReadOnly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ChangeEditorStyleByModify(object itemInfo, object table)
        {
            ((TSItemInfo)itemInfo).ChangeEdiotrStyleByModify((DataTable)table);
        }

        /// <summary>
        /// Casts to ModifyBill.ModifyBillProcessInfo and StringDict, then passes the dictionary to
        /// xbc. Any other dictionary type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyModifyBillParm(object processInfo, object dict)
        {
            ((ModifyBill.ModifyBillProcessInfo)processInfo).xbc((StringDict)dict);
        }

        /// <summary>
        /// Setting RowFilter re-filters the view at once, for example "Qty &gt; 0". An empty string
        /// shows every row, and a malformed expression throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewRowFilter(object view, object rowFilter)
        {
            ((DataView)view).RowFilter = (string)rowFilter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReloadProcess(object processInfo)
        {
            ((ModifyBill.ModifyBillProcessInfo)processInfo).ReloadProcess();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateBillImage(object text, float size)
        {
            return BillImage.CreateImage((string)text, size);
        }

        /// <summary>
        /// Assigning Image does not dispose the image the PictureBox showed before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureImage(object pictureBox, object image)
        {
            ((PictureBox)pictureBox).Image = (Image)image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHelperButton(int helperID)
        {
            return HelperCenter.VideoHelper.GetHelperButton(helperID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// ToolStripItemCollection.Add returns the zero-based index at which the item was placed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToolStripItem(object items, object item)
        {
            return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetDoorPriceQty(object args)
        {
            return ((DoorPriceEventArgs)args).DoorPriceQty;
        }

        /// <summary>
        /// Calls the decimal overload of AutoCalculateByParm, while the helper named
        /// AutoCalculateByParm calls the overload taking two strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AutoCalculateByPriceQty(object itemInfo, decimal decPriceQty)
        {
            ((TSItemInfo)itemInfo).AutoCalculateByParm(decPriceQty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsDoorProduce(object drawDisplay, bool value)
        {
            ((SLDrawItemDisplay)drawDisplay).IsDoorProduce = value;
        }

        /// <summary>
        /// The virtual screen is the bounding box of all monitors, and X or Y can be negative when
        /// a monitor sits left of or above the primary one. For example, to align a 400-wide form
        /// with a right edge at 1920, X must be 1520.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetVirtualScreen()
        {
            return SystemInformation.VirtualScreen;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormLocation(object form, Point location)
        {
            ((Form)form).Location = location;
        }

        /// <summary>
        /// A fresh enumerator sits before the first element. MoveNext must return true before
        /// GetEnumeratorCurrent gives a meaningful value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection)
        {
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        /// <summary>
        /// ToUpper uses the current culture, so results can differ by locale. For example, a
        /// Turkish culture maps "i" to a dotted capital I.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpper(object value)
        {
            return ((string)value).ToUpper();
        }

        /// <summary>
        /// A null string gives 0, while an empty string throws FormatException. Parsing follows the
        /// current culture's decimal separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal StringToDecimal(object value)
        {
            return Convert.ToDecimal((string)value);
        }

        /// <summary>
        /// Removes all entries. A KeyCollection taken earlier stays linked to the dictionary, so
        /// GetKeyCount on it then returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDictionary(object dictionary)
        {
            ((Dictionary<string, string>)dictionary).Clear();
        }

        /// <summary>
        /// Returns false once the end is passed. After that, Current no longer refers to an
        /// element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetKeyCount(object keys)
        {
            return ((Dictionary<string, string>.KeyCollection)keys).Count;
        }

        /// <summary>
        /// Empty pieces are kept, so "a,b,,c" split on ',' gives four items, one of them empty. A
        /// null separator array splits on whitespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object value, object separators)
        {
            return ((string)value).Split((char[])separators);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewEnumerator(object view)
        {
            return ((DataView)view).GetEnumerator();
        }

        /// <summary>
        /// Null elements count as empty strings, but a null array throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object values)
        {
            return string.Concat((string[])values);
        }

        /// <summary>
        /// Returns local time, so two calls differ and the result depends on the machine's time
        /// zone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null and parses strings with the
        /// current culture. DBNull.Value throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ToDateTime(object value)
        {
            return Convert.ToDateTime(value);
        }

        /// <summary>
        /// Convert.ToInt64 on a long returns the same value unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ToInt64(long value)
        {
            return Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowErrorMessage(object message)
        {
            WinFunction.ShowErrorMessage((string)message);
        }
    }
}
