/*
 * Static wrappers, each doing one cast and one step: reading or setting a member, subscribing an
 * event, or calling a framework or application method. Every argument comes in as Object and is
 * cast to its concrete type only inside the wrapper. So a wrong runtime type throws
 * InvalidCastException there, and a null target throws NullReferenceException on the member
 * access. The wrappers share no state, but several only make sense in sequence: enumerators are
 * advanced before Current is read, and DataTable rows are created, filled, added, then accepted.
 * Every wrapper carries NoInlining, so the JIT keeps each as a separate call frame.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;

namespace ZalveZa.IM
{
    public partial class IMStockBillManager_q : UIPageBase
    {
        #region 代码转换 
        /// <summary>
        /// Takes no arguments and forwards to a static member chain, returning nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bks()
        {
            t.bd.kvn();
        }


        /// <summary>
        /// Subscribes m to the control's Click event. m must be a System.EventHandler; any other
        /// delegate type fails the cast before the subscription happens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bku(Object e, Object m)
        {
            ((System.Windows.Forms.Control)e).Click += (System.EventHandler)m;
        }


        /// <summary>
        /// Sets the page title on a UIPageBase. The string cast accepts null, so a null m is passed
        /// through as a null title rather than rejected here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bkv(Object e, Object m)
        {
            ((ZalveZa.UIBase.UIPageBase)e).PageTitle = (System.String)m;
        }


        /// <summary>
        /// Shows or hides any Control. The flag is a real Boolean, so only the target needs a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bkw(Object e, Boolean m)
        {
            ((System.Windows.Forms.Control)e).Visible = m;
        }


        /// <summary>
        /// Writes the caption of a TSImageButtonNew through its ButtomText property, using the
        /// spelling the control declares. A target of any other control type fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bkx(Object e, Object m)
        {
            ((ZalveZa.Controls.TSImageButtonNew)e).ButtomText = (System.String)m;
        }


        /// <summary>
        /// Reads a control's current Width in pixels. bkz reads Height the same way, and bla writes
        /// both at once as a Size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 bky(Object e)
        {
            return ((System.Windows.Forms.Control)e).Width;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 bkz(Object e)
        {
            return ((System.Windows.Forms.Control)e).Height;
        }


        /// <summary>
        /// Assigns a whole Size in one step. Size is a value type, so the extra cast on m is a
        /// no-op and the caller's Size is copied in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bla(Object e, System.Drawing.Size m)
        {
            ((System.Windows.Forms.Control)e).Size = ((System.Drawing.Size)m);
        }


        /// <summary>
        /// Reads a control's Location relative to its parent's client area. blc writes it back.
        /// Since Point is a struct, changing the returned value does nothing until it is passed to
        /// blc.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Point blb(Object e)
        {
            return ((System.Windows.Forms.Control)e).Location;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blc(Object e, System.Drawing.Point m)
        {
            ((System.Windows.Forms.Control)e).Location = ((System.Drawing.Point)m);
        }


        /// <summary>
        /// Returns the application background colour from CustomStyle.ColorAppBack. ble can then
        /// apply it to a control's BackColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color bld()
        {
            return ZalveZa.Styles.CustomStyle.ColorAppBack;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ble(Object e, System.Drawing.Color m)
        {
            ((System.Windows.Forms.Control)e).BackColor = ((System.Drawing.Color)m);
        }


        /// <summary>
        /// Attaches m to the control's SizeChanged event, which fires after the size has changed.
        /// That makes it the hook where bky, bkz and blc can re-read and re-place child controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blf(Object e, Object m)
        {
            ((System.Windows.Forms.Control)e).SizeChanged += (System.EventHandler)m;
        }


        /// <summary>
        /// Installs a PreviewRenderer on a DockContainer. Both sides are cast, so a container of
        /// another type or a different renderer type both throw InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blg(Object e, Object m)
        {
            ((ZalveZa.Jalnelia.Public.Docking.DockContainer)e).PreviewRenderer = (ZalveZa.Jalnelia.Public.Docking.Renderers.PreviewRenderer)m;
        }


        /// <summary>
        /// Subscribes to UserControl.Load, which runs once before the control is first shown.
        /// Wiring done in the handler therefore happens after construction but before display.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blh(Object e, Object m)
        {
            ((System.Windows.Forms.UserControl)e).Load += (System.EventHandler)m;
        }


        /// <summary>
        /// Subscribes m to the left page's ItemTypeSelection event. m must be exactly an
        /// ItemTypeSelectionHandler; blj does the same for DisplayTypeChanged with its own handler
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bli(Object e, Object m)
        {
            ((IMStockBillManagerLeftPage)e).ItemTypeSelection += (ZalveZa.IM.IEventArgs.ItemTypeSelectionHandler)m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blj(Object e, Object m)
        {
            ((IMStockBillManagerLeftPage)e).DisplayTypeChanged += (ZalveZa.IM.IEventArgs.DisplayTypeChangedHandler)m;
        }


        /// <summary>
        /// The next six wrappers each subscribe an EventHandler to one event of an IControlConfig.
        /// Two are checkbox-style change events and four are label-click events. The target is cast
        /// to the interface, so any object implementing it is accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blk(Object e, Object m)
        {
            ((ZalveZa.IM.Controls.IControlConfig)e).StockAlarmCheckedChanged += (System.EventHandler)m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bll(Object e, Object m)
        {
            ((ZalveZa.IM.Controls.IControlConfig)e).InTransitCheckedChanged += (System.EventHandler)m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blm(Object e, Object m)
        {
            ((ZalveZa.IM.Controls.IControlConfig)e).lbLowerAmountStockClicked += (System.EventHandler)m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bln(Object e, Object m)
        {
            ((ZalveZa.IM.Controls.IControlConfig)e).lbLowerSafeStockClicked += (System.EventHandler)m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blo(Object e, Object m)
        {
            ((ZalveZa.IM.Controls.IControlConfig)e).lbUpperAmountStockClicked += (System.EventHandler)m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blp(Object e, Object m)
        {
            ((ZalveZa.IM.Controls.IControlConfig)e).lbInTransitClicked += (System.EventHandler)m;
        }


        /// <summary>
        /// Returns the constant true, and blr returns the constant false. Callers that branch on
        /// them always take the same path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean blq()
        {
            return true;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean blr()
        {
            return false;
        }


        /// <summary>
        /// Asks a frmStockMain for its current ItemButtonType through its axf method and returns
        /// the enum value unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.IM.Enums.ItemButtonType bls(Object e)
        {
            return ((frmStockMain)e).axf();
        }


        /// <summary>
        /// Passes a string to WinFunction.ShowNormalMessage for display. Nothing is returned,
        /// unlike bmp, which reports the user's choice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void blt(Object e)
        {
            ZalveZa.Helper.WinFunction.ShowNormalMessage((System.String)e);
        }


        /// <summary>
        /// Counts the ItemInfo entries in a typed List. A list of any other element type fails the
        /// cast, even if it holds compatible items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 blu(Object e)
        {
            return ((System.Collections.Generic.List<ZalveZa.IM.IEventArgs.ItemInfo>)e).Count;
        }


        /// <summary>
        /// Returns a table's column collection as Object, ready to pass to blx or box. blw turns a
        /// RuntimeTypeHandle into the Type that blx needs for a column's data type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object blv(Object e)
        {
            return ((System.Data.DataTable)e).Columns;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type blw(System.RuntimeTypeHandle e)
        {
            return System.Type.GetTypeFromHandle(e);
        }


        /// <summary>
        /// Adds a column with the given name and data type and returns the new DataColumn. A name
        /// already in the table throws DuplicateNameException, so building a schema twice on the
        /// same table fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object blx(Object e, Object m, System.Type o)
        {
            return ((System.Data.DataColumnCollection)e).Add((System.String)m, o);
        }


        /// <summary>
        /// Creates a row carrying the table's schema but not yet part of Rows. The expected order
        /// is bly, then bmb for each field, then bml to add it, then bmm to commit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bly(Object e)
        {
            return ((System.Data.DataTable)e).NewRow();
        }


        /// <summary>
        /// Reads ItemNCodeID as a 64-bit value. bma narrows it with Convert.ToInt32, which throws
        /// OverflowException outside the Int32 range: 3000000000 fails, while 123 converts to 123.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int64 blz(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).ItemNCodeID;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 bma(Int64 e)
        {
            return System.Convert.ToInt32((System.Int64)e);
        }


        /// <summary>
        /// Stores o in the named column of a row. If the column name is not in the row's table, the
        /// indexer throws ArgumentException. A value the column type cannot hold throws
        /// ArgumentException when it is assigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bmb(Object e, Object m, Object o)
        {
            ((System.Data.DataRow)e)[(System.String)m] = o;
        }


        /// <summary>
        /// Reads one ItemInfo attribute as Object. bmf, bmg, bmh, bng and bnh read the other
        /// numbered attributes the same way, with no conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmc(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).ItemAttrib1;
        }


        /// <summary>
        /// Compares two strings with the string equality operator, which is ordinal and
        /// case-sensitive. Two nulls are equal, and null never equals a non-null string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean bmd(Object e, Object m)
        {
            return (System.String)e == (System.String)m;
        }


        /// <summary>
        /// Parses a string as decimal using the current culture. Null yields 0, and non-numeric
        /// text throws FormatException. "12.5" gives 12.5 only where '.' is the decimal separator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal bme(Object e)
        {
            return System.Convert.ToDecimal((System.String)e);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmf(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).ItemAttrib4;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmg(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).ItemAttrib5;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmh(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).ItemAttrib6;
        }


        /// <summary>
        /// Reads PurchaseBillQty as a decimal. bmj reads SndPurchaseBillQty the same way; both are
        /// typed values, so no parsing is involved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal bmi(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).PurchaseBillQty;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal bmj(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).SndPurchaseBillQty;
        }


        /// <summary>
        /// Returns the row collection of a DataTable. bml appends a row created by bly; a row that
        /// already belongs to a table throws ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmk(Object e)
        {
            return ((System.Data.DataTable)e).Rows;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bml(Object e, Object m)
        {
            ((System.Data.DataRowCollection)e).Add((System.Data.DataRow)m);
        }


        /// <summary>
        /// Commits every pending change in the table, so added rows become Unchanged. Run it only
        /// after all rows are added, or those rows will later look modified again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bmm(Object e)
        {
            ((System.Data.DataTable)e).AcceptChanges();
        }


        /// <summary>
        /// Counts either rows or columns, since both DataRowCollection and DataColumnCollection
        /// derive from InternalDataCollectionBase.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 bmn(Object e)
        {
            return ((System.Data.InternalDataCollectionBase)e).Count;
        }


        /// <summary>
        /// Joins three objects through the Object overload of Concat, which turns nulls into empty
        /// text and calls ToString on the rest. Passing the number 3 between two strings inserts
        /// "3".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmo(Object e, Object m, Object o)
        {
            return System.String.Concat(e, m, o);
        }


        /// <summary>
        /// Shows a confirmation message and returns the DialogResult the user chose, so the caller
        /// can branch on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult bmp(Object e)
        {
            return ZalveZa.Helper.WinFunction.ShowConfirmMessage((System.String)e);
        }


        /// <summary>
        /// Hands a caught exception to WinFunction.DealWithError. The argument must be an Exception
        /// or null; any other object fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bmq(Object e)
        {
            ZalveZa.Helper.WinFunction.DealWithError((System.Exception)e);
        }


        /// <summary>
        /// The next several wrappers form a manual foreach over a control's children. bmr gets
        /// Controls and bms gets an enumerator; then bmw (MoveNext) must return true before bmt
        /// (Current) is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmr(Object e)
        {
            return ((System.Windows.Forms.Control)e).Controls;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bms(Object e)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)e).GetEnumerator();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmt(Object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }


        /// <summary>
        /// Reads a control's Visible property, which is false when the control or any of its
        /// parents is hidden, even if the control's own setting is true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean bmu(Object e)
        {
            return ((System.Windows.Forms.Control)e).Visible;
        }


        /// <summary>
        /// Tests two Type objects for inequality with the Type operator, which compares the runtime
        /// type identity. Two different types with the same name still count as different.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean bmv(System.Type e, System.Type m)
        {
            return e != m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean bmw(Object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }


        /// <summary>
        /// Disposes any IDisposable, such as an enumerator from bms or boy once iteration ends. An
        /// object that does not implement IDisposable throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bmx(Object e)
        {
            ((System.IDisposable)e).Dispose();
        }


        /// <summary>
        /// Moves a control to the front of its parent's z-order, so it draws above overlapping
        /// siblings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bmy(Object e)
        {
            ((System.Windows.Forms.Control)e).BringToFront();
        }


        /// <summary>
        /// Joins two strings. bnf does the same for three; both treat null pieces as empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bmz(Object e, Object m)
        {
            return System.String.Concat((System.String)e, (System.String)m);
        }


        /// <summary>
        /// Runs the permission check for an operation code through
        /// PerformVerifyPermission.VerifyPermissionByOptCode, passing the code string unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bna(Object e)
        {
            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode((System.String)e);
        }


        /// <summary>
        /// Formats an Int32 as text with the current culture. 42 becomes "42".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bnb(Int32 e)
        {
            return System.Convert.ToString((System.Int32)e);
        }


        /// <summary>
        /// Resolves a page object from a string array of URL parameters. bnd then shows a page as a
        /// dialog and returns its DialogResult; the object must implement IPageApp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bnc(Object e)
        {
            return ZalveZa.BaseType.RequestPage.GetPageByURLParams((System.String[])e);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult bnd(Object e)
        {
            return ZalveZa.BaseType.RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)e);
        }


        /// <summary>
        /// Ordinal, case-sensitive string inequality, the negation of bmd. A null compared with a
        /// non-null string is unequal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean bne(Object e, Object m)
        {
            return (System.String)e != (System.String)m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bnf(Object e, Object m, Object o)
        {
            return System.String.Concat((System.String)e, (System.String)m, (System.String)o);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bng(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).ItemAttrib2;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bnh(Object e)
        {
            return ((ZalveZa.IM.IEventArgs.ItemInfo)e).ItemAttrib3;
        }


        /// <summary>
        /// Calls the parameterless axm method on a frmStockMain and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bni(Object e)
        {
            ((frmStockMain)e).axm();
        }


        /// <summary>
        /// Sets eItemButtonType on the out-stock right form. bnk and bnl set the same-named
        /// property on the in-stock and in-transit forms, so each form type has its own wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bnj(Object e, ZalveZa.IM.Enums.ItemButtonType value)
        {
            ((frmRightOutStock)e).eItemButtonType = value;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bnk(Object e, ZalveZa.IM.Enums.ItemButtonType value)
        {
            ((frmRightInStock)e).eItemButtonType = value;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bnl(Object e, ZalveZa.IM.Enums.ItemButtonType value)
        {
            ((frmRightInTransit)e).eItemButtonType = value;
        }


        /// <summary>
        /// Reads the DimenType chosen on the left page. bnn writes a DimenType into a frmStockMain
        /// and boe reads it back, so together they carry the value from one page to the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.IM.Enums.DimenType bnm(Object e)
        {
            return ((IMStockBillManagerLeftPage)e).EDimenType;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bnn(Object e, ZalveZa.IM.Enums.DimenType value)
        {
            ((frmStockMain)e).EDimenType = value;
        }


        /// <summary>
        /// Passes an ItemButtonType to frmStockMain.axg. bnp and bnq call the form's
        /// SwitchDisplayData and SwitchDisplayType with no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bno(Object e, ZalveZa.IM.Enums.ItemButtonType value)
        {
            ((frmStockMain)e).axg(value);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bnp(Object e)
        {
            ((frmStockMain)e).SwitchDisplayData();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bnq(Object e)
        {
            ((frmStockMain)e).SwitchDisplayType();
        }


        /// <summary>
        /// Returns the path of a system special folder, such as the desktop or documents folder, as
        /// Object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bnr(System.Environment.SpecialFolder e)
        {
            return System.Environment.GetFolderPath(e);
        }


        /// <summary>
        /// Runs a view query through ClientExcuteSQL.ExecuteViewQuery with an integer and a string,
        /// returning its result as Object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bns(Int32 e, Object m)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery((Int32)e, (System.String)m);
        }


        /// <summary>
        /// Counts the rows a DataView exposes after its filter and sort. bnu fetches the
        /// DataRowView at a position from 0 to Count minus 1, and bnv reads a named column from
        /// that row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 bnt(Object e)
        {
            return ((System.Data.DataView)e).Count;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bnu(Object e, Int32 m)
        {
            return ((System.Data.DataView)e)[m];
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bnv(Object e, Object m)
        {
            return ((System.Data.DataRowView)e)[(System.String)m];
        }


        /// <summary>
        /// Checks that a file exists. File.Exists returns false rather than throwing for null or
        /// invalid paths, and also when access is denied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean bnw(Object e)
        {
            return System.IO.File.Exists((System.String)e);
        }


        /// <summary>
        /// Decodes Base64 text into a byte array, throwing FormatException on malformed input. bny
        /// then writes those bytes with a BinaryWriter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bnx(Object e)
        {
            return System.Convert.FromBase64String((System.String)e);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bny(Object e, Object m)
        {
            ((System.IO.BinaryWriter)e).Write((System.Byte[])m);
        }


        /// <summary>
        /// Closes the BinaryWriter, then boa disposes it. By default this also closes the
        /// underlying stream. bob and boc close and dispose a plain Stream the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bnz(Object e)
        {
            ((System.IO.BinaryWriter)e).Close();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void boa(Object e)
        {
            ((System.IO.BinaryWriter)e).Dispose();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bob(Object e)
        {
            ((System.IO.Stream)e).Close();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void boc(Object e)
        {
            ((System.IO.Stream)e).Dispose();
        }


        /// <summary>
        /// Returns the DataSource bound to a TSDataGridView as Object, without casting it to any
        /// table or view type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bod(Object e)
        {
            return ((ZalveZa.UIControl.TSDataGridView)e).DataSource;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.IM.Enums.DimenType boe(Object e)
        {
            return ((frmStockMain)e).EDimenType;
        }


        /// <summary>
        /// Joins a string array in order, treating null elements as empty. A null array throws
        /// ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bof(Object e)
        {
            return System.String.Concat((System.String[])e);
        }


        /// <summary>
        /// Starts a process for a file name or document path. The result can be null when no new
        /// process is started.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bog(Object e)
        {
            return System.Diagnostics.Process.Start((System.String)e);
        }


        /// <summary>
        /// Calls PreShowPage on a UIPageBase. boi raises OnPageReady with UIReadyEventArgs, so the
        /// page runs its pre-show step before the ready notification.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void boh(Object e)
        {
            ((ZalveZa.UIBase.UIPageBase)e).PreShowPage();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void boi(Object e, Object m)
        {
            ((ZalveZa.UIBase.UIPageBase)e).OnPageReady((ZalveZa.BaseType.UIReadyEventArgs)m);
        }


        /// <summary>
        /// Subscribes to frmStockMain's GrdSelectionChanged. bok subscribes a
        /// DataGridViewCellFormattingEventHandler to GrdCellFormatting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void boj(Object e, Object m)
        {
            ((frmStockMain)e).GrdSelectionChanged += (System.EventHandler)m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bok(Object e, Object m)
        {
            ((frmStockMain)e).GrdCellFormatting += (System.Windows.Forms.DataGridViewCellFormattingEventHandler)m;
        }


        /// <summary>
        /// Passes an ItemButtonType to the left page's bfa method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bol(Object e, ZalveZa.IM.Enums.ItemButtonType m)
        {
            ((IMStockBillManagerLeftPage)e).bfa(m);
        }


        /// <summary>
        /// Begins the selected-cell chain: SelectedCells, bon for its count, bop for one cell, boq
        /// for its RowIndex. Then bor fetches that grid row, bos its Cells, bot a cell by column
        /// name, and bou its Value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bom(Object e)
        {
            return ((System.Windows.Forms.DataGridView)e).SelectedCells;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 bon(Object e)
        {
            return ((System.Windows.Forms.BaseCollection)e).Count;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object boo(Object e)
        {
            return ((System.Windows.Forms.DataGridView)e).Rows;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bop(Object e, Int32 m)
        {
            return ((System.Windows.Forms.DataGridViewSelectedCellCollection)e)[m];
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 boq(Object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).RowIndex;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bor(Object e, Int32 m)
        {
            return ((System.Windows.Forms.DataGridViewRowCollection)e)[m];
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bos(Object e)
        {
            return ((System.Windows.Forms.DataGridViewRow)e).Cells;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bot(Object e, Object m)
        {
            return ((System.Windows.Forms.DataGridViewCellCollection)e)[(System.String)m];
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bou(Object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).Value;
        }


        /// <summary>
        /// Reads the grid's CurrentRow. It is null when there is no current cell, and then bow
        /// throws NullReferenceException reading Index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bov(Object e)
        {
            return ((System.Windows.Forms.DataGridView)e).CurrentRow;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 bow(Object e)
        {
            return ((System.Windows.Forms.DataGridViewBand)e).Index;
        }


        /// <summary>
        /// Adds a column by name only. A DataColumn created this way has type String, unlike blx,
        /// which sets the type explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object box(Object e, Object m)
        {
            return ((System.Data.DataColumnCollection)e).Add((System.String)m);
        }


        /// <summary>
        /// Gets an enumerator over a BaseCollection such as SelectedCells, consumed with bmw and
        /// bmt like the child-control loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object boy(Object e)
        {
            return ((System.Windows.Forms.BaseCollection)e).GetEnumerator();
        }


        /// <summary>
        /// Reads a cell's ColumnIndex. bpa and bpb use it to fetch the grid column, and bpc reads
        /// that column's DataPropertyName, which is the bound field name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int32 boz(Object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).ColumnIndex;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bpa(Object e)
        {
            return ((System.Windows.Forms.DataGridView)e).Columns;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bpb(Object e, Int32 m)
        {
            return ((System.Windows.Forms.DataGridViewColumnCollection)e)[m];
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bpc(Object e)
        {
            return ((System.Windows.Forms.DataGridViewColumn)e).DataPropertyName;
        }


        /// <summary>
        /// Uses the single-argument StartsWith, which compares with the current culture rather than
        /// ordinally.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean bpd(Object e, Object m)
        {
            return ((System.String)e).StartsWith((System.String)m);
        }


        /// <summary>
        /// Replaces every occurrence of m with o. A null o removes the matches, so replacing ","
        /// with ";" in "a,b" gives "a;b".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bpe(Object e, Object m, Object o)
        {
            return ((System.String)e).Replace((System.String)m, (System.String)o);
        }


        /// <summary>
        /// Converts an object to Int64. Null yields 0, numeric strings parse with the current
        /// culture, and DBNull throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Int64 bpf(Object e)
        {
            return System.Convert.ToInt64(e);
        }


        /// <summary>
        /// Concatenates an object array, calling ToString on each element and treating nulls as
        /// empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bpg(Object e)
        {
            return System.String.Concat((System.Object[])e);
        }


        /// <summary>
        /// Trims trailing characters from the set: trimming ',' from "1,2," gives "1,2". bpi splits
        /// on the set, so "1,2,3" yields three parts and "a,,b" keeps an empty middle entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bph(Object e, Object m)
        {
            return ((System.String)e).TrimEnd((System.Char[])m);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bpi(Object e, Object m)
        {
            return ((System.String)e).Split((System.Char[])m);
        }


        /// <summary>
        /// Converts an object to decimal, with null yielding 0. bpk tests two decimals for
        /// inequality by value, so 2.50 and 2.5 count as equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal bpj(Object e)
        {
            return System.Convert.ToDecimal(e);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean bpk(System.Decimal e, System.Decimal m)
        {
            return e != m;
        }


        /// <summary>
        /// Divides two decimals. A zero divisor throws DivideByZeroException. 10 divided by 4 gives
        /// 2.5, and 10 divided by 3 rounds to 28 decimal places.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal bpl(System.Decimal e, System.Decimal m)
        {
            return e / m;
        }


        /// <summary>
        /// Multiplies two decimals, throwing OverflowException beyond decimal's range. 2.5 times 4
        /// gives 10.0, keeping the combined scale.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal bpm(System.Decimal e, System.Decimal m)
        {
            return e * m;
        }


        /// <summary>
        /// Fetches the DataRow at an index, which must be from 0 to Count minus 1, or
        /// IndexOutOfRangeException is thrown. bpo then passes an ItemButtonType and that row to
        /// the left page's bfb.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bpn(Object e, Int32 m)
        {
            return ((System.Data.DataRowCollection)e)[m];
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bpo(Object e, ZalveZa.IM.Enums.ItemButtonType m, Object o)
        {
            ((IMStockBillManagerLeftPage)e).bfb(m, (System.Data.DataRow)o);
        }


        /// <summary>
        /// Indexes the grid by column name and row index, returning that DataGridViewCell as
        /// Object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object bpp(Object e, Object m, Int32 o)
        {
            return ((System.Windows.Forms.DataGridView)e)[(System.String)m, o];
        }


        /// <summary>
        /// Runs PerformQuery on the in-stock right form with a string argument, forwarded
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void bpq(Object e, Object m)
        {
            ((frmRightInStock)e).PerformQuery((System.String)m);
        }

        #endregion


    }
}
