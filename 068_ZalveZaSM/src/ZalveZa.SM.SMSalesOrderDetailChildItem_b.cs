/*
 * Static forwarding helpers for this page, each doing exactly one operation: a property set or
 * read, an event subscription, a type conversion, or a call into an application helper. Callers
 * pass the receiver and arguments as object, and each helper casts them to the concrete WinForms,
 * System.Data or application type before acting. The helpers share no state and need no call
 * order, since each depends only on its arguments. A wrong runtime type makes the cast throw
 * InvalidCastException, while a null cast to string passes through as null. NoInlining keeps each
 * helper a separate method call.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;

#pragma warning disable 169

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailChildItem_b : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Forwards to azil on the static cv member of aj with no arguments; its effect lives
        /// entirely in that member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nls() {
            aj.cv.azil();
        }
        /// <summary>
        /// Sets a WinForms Timer period in milliseconds; the timer rejects values below 1 with
        /// ArgumentOutOfRangeException, so 0 here throws rather than disabling it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nlu(object e, int o) {
            ((System.Windows.Forms.Timer)e).Interval = o;
        }
        /// <summary>
        /// Adds a Tick handler; each call adds another subscription, so subscribing the same
        /// delegate twice makes it run twice per tick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nlv(object e, object o) {
            ((System.Windows.Forms.Timer)e).Tick += (EventHandler)o;
        }
        /// <summary>
        /// Looks up a ModifyStatus for the given key string by delegating to the modify-bill
        /// configuration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.SM.ModifyBill.ModifyStatus nlw(object e) {
            // The argument must be a string or null; any other type fails the cast before the
            // lookup runs.
            return ZalveZa.SM.ModifyBill.ModifgBillConfig.GetModifyStatus((string)e);
        }
        /// <summary>
        /// Parses a string into a 16-bit integer; null yields 0, non-numeric text throws
        /// FormatException, and values outside -32768..32767 throw OverflowException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static short nlx(object e) {
            return System.Convert.ToInt16((string)e);
        }
        /// <summary>
        /// Turns a short into a flag where any nonzero value means true, for example 0 gives false
        /// while 1 and -3 both give true; chained after nlx, "2" becomes true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nly(short e) {
            return System.Convert.ToBoolean(e);
        }
        /// <summary>
        /// Compares two strings by value with ordinal rules; two nulls count as equal, a null
        /// against "" as different.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nlz(object e, object o) {
            return (string)e != (string)o;
        }
        /// <summary>
        /// Parses a string into a 32-bit integer; null gives 0, and bad or out-of-range text
        /// throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int nma(object e) {
            return System.Convert.ToInt32((string)e);
        }
        /// <summary>
        /// Shows or hides any control; hiding a parent also hides its children on screen without
        /// changing their own flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmb(object e, bool o) {
            ((System.Windows.Forms.Control)e).Visible = o;
        }
        /// <summary>
        /// Returns the row style collection of a TableLayoutPanel, meant to be fed into nmd for
        /// indexing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nmc(object e) {
            return ((System.Windows.Forms.TableLayoutPanel)e).RowStyles;
        }
        /// <summary>
        /// Indexes a row style collection by position; an index outside the collection throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nmd(object e, int o) {
            return ((System.Windows.Forms.TableLayoutRowStyleCollection)e)[o];
        }
        /// <summary>
        /// Sets a row style height, read as pixels or percent according to that style's SizeType
        /// and ignored for AutoSize rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nme(object e, float o) {
            ((System.Windows.Forms.RowStyle)e).Height = o;
        }
        /// <summary>
        /// Reads a control's current height in pixels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int nmf(object e) {
            return ((System.Windows.Forms.Control)e).Height;
        }
        /// <summary>
        /// Sets a control's height in pixels; docking or anchoring by the parent can override it
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmg(object e, int o) {
            ((System.Windows.Forms.Control)e).Height = o;
        }
        /// <summary>
        /// Fetches a button image from the style sheet by key string; the value comes back as
        /// object for nmi.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nmh(object e) {
            return ZalveZa.Styles.Sheet.GetButtonImage((string)e);
        }
        /// <summary>
        /// Assigns an image to a toolbar or menu item; a result that is not an Image throws at the
        /// cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmi(object e, object o) {
            ((System.Windows.Forms.ToolStripItem)e).Image = (Image)o;
        }
        /// <summary>
        /// Sets how a control docks to its parent's edges or fills it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmj(object e, System.Windows.Forms.DockStyle o) {
            ((System.Windows.Forms.Control)e).Dock = o;
        }
        /// <summary>
        /// Calls the base page's TSStyleChanged hook on the given page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmk(object e) {
            ((ZalveZa.UIBase.UIPageBase)e).TSStyleChanged();
        }
        /// <summary>
        /// Returns the primary display as object, paired with nmm to read its size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nml() {
            return Screen.PrimaryScreen;
        }
        /// <summary>
        /// Returns the full screen rectangle, including areas covered by the taskbar, in contrast
        /// to the working area.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Rectangle nmm(object e) {
            return ((System.Windows.Forms.Screen)e).Bounds;
        }
        /// <summary>
        /// Sets a control's width in pixels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmn(object e, int o) {
            ((System.Windows.Forms.Control)e).Width = o;
        }
        /// <summary>
        /// Sets the page's DialogSizeAuto flag on the base page; nnr reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmo(object e, bool o) {
            ((ZalveZa.UIBase.UIPageBase)e).DialogSizeAuto = o;
        }
        /// <summary>
        /// Adds a handler for clicks on a link inside a LinkLabel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmp(object e, object o) {
            ((System.Windows.Forms.LinkLabel)e).LinkClicked += (LinkLabelLinkClickedEventHandler)o;
        }
        /// <summary>
        /// Adds a Load handler to a user control, which runs once when the control first loads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmq(object e, object o) {
            ((System.Windows.Forms.UserControl)e).Load += (EventHandler)o;
        }
        /// <summary>
        /// Subscribes to the ModifyBillFinish event of a modify-bill process object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmr(object e, object o) {
            ((ZalveZa.SM.ModifyBill.ModifyBillProcessInfo)e).ModifyBillFinish += (EventHandler)o;
        }
        /// <summary>
        /// Shows or hides an ERPToolButton through its Visible property; nnh reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nms(object e, bool o) {
            ((ZalveZa.Controls.ERPToolButton)e).Visible = o;
        }
        /// <summary>
        /// Value equality of two strings, the counterpart of nlz; null equals only null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nmt(object e, object o) {
            return (string)e == (string)o;
        }
        /// <summary>
        /// Fetches a menu image from the style sheet by key string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nmu(object e) {
            return ZalveZa.Styles.Sheet.GetMenuImage((string)e);
        }
        /// <summary>
        /// Adds a Click handler to a toolbar or menu item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmv(object e, object o) {
            ((System.Windows.Forms.ToolStripItem)e).Click += (EventHandler)o;
        }
        /// <summary>
        /// Shows or hides a toolbar or menu item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmw(object e, bool o) {
            ((System.Windows.Forms.ToolStripItem)e).Visible = o;
        }
        /// <summary>
        /// Returns the fixed LightGray color, used as a value for nmy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color nmx() {
            return System.Drawing.Color.LightGray;
        }
        /// <summary>
        /// Sets the background color of a single toolbar or menu item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nmy(object e, Color o) {
            ((System.Windows.Forms.ToolStripItem)e).BackColor = o;
        }
        /// <summary>
        /// Returns the constant true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nmz() {
            return true;
        }
        /// <summary>
        /// Returns the constant false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nna() {
            return false;
        }
        /// <summary>
        /// Returns the form that hosts the control, or null if the control is not yet placed on a
        /// form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nnb(object e) {
            return ((System.Windows.Forms.Control)e).FindForm();
        }
        /// <summary>
        /// With KeyPreview on, the form receives key events before the focused control does; a null
        /// form from nnb throws here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nnc(object e, bool o) {
            ((System.Windows.Forms.Form)e).KeyPreview = o;
        }
        /// <summary>
        /// Adds a KeyDown handler to a control or form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nnd(object e, object o) {
            ((System.Windows.Forms.Control)e).KeyDown += (KeyEventHandler)o;
        }
        /// <summary>
        /// Passes an exception to the shared error handler; the argument must be an Exception or
        /// null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nne(object e) {
            ZalveZa.Helper.WinFunction.DealWithError((Exception)e);
        }
        /// <summary>
        /// Reads the key pressed without modifier flags, so Ctrl+S reports only S.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Keys nnf(object e) {
            return ((System.Windows.Forms.KeyEventArgs)e).KeyCode;
        }
        /// <summary>
        /// Raises the button's click as if the user had clicked it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nng(object e) {
            ((ZalveZa.Controls.ERPToolButton)e).PerformClick();
        }
        /// <summary>
        /// Reads whether an ERPToolButton is marked visible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nnh(object e) {
            return ((ZalveZa.Controls.ERPToolButton)e).Visible;
        }
        /// <summary>
        /// Calls TSStyleChanged on the base page, the same call nmk makes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nni(object e) {
            ((ZalveZa.UIBase.UIPageBase)e).TSStyleChanged();
        }
        /// <summary>
        /// Returns the application background color from the custom style.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color nnj() {
            return ZalveZa.Styles.CustomStyle.ColorAppBack;
        }
        /// <summary>
        /// Sets the background color of a whole toolbar strip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nnk(object e, Color o) {
            ((System.Windows.Forms.ToolStrip)e).BackColor = o;
        }
        /// <summary>
        /// Sets the background color of any control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nnl(object e, Color o) {
            ((System.Windows.Forms.Control)e).BackColor = o;
        }
        /// <summary>
        /// Enabling starts the timer counting from zero, while disabling stops it so Tick no longer
        /// fires.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nnm(object e, bool o) {
            ((System.Windows.Forms.Timer)e).Enabled = o;
        }
        /// <summary>
        /// Calls the base page's PreShowPage hook.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nnn(object e) {
            ((ZalveZa.UIBase.UIPageBase)e).PreShowPage();
        }
        /// <summary>
        /// Being declared inside this class, the helper can reach the protected OnPageReady
        /// override and pass it the ready arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nno(object e, object o) {
            ((SMSalesOrderDetailChildItem_b)e).OnPageReady((ZalveZa.BaseType.UIReadyEventArgs)o);
        }
        /// <summary>
        /// Calls the protected OnLoad, which raises the Load event for this page's subscribers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nnp(object e, object o) {
            ((SMSalesOrderDetailChildItem_b)e).OnLoad((EventArgs)o);
        }
        /// <summary>
        /// Returns the control's direct container, or null if it has none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nnq(object e) {
            return ((System.Windows.Forms.Control)e).Parent;
        }
        /// <summary>
        /// Reads the DialogSizeAuto flag that nmo sets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nnr(object e) {
            return ((ZalveZa.UIBase.UIPageBase)e).DialogSizeAuto;
        }
        /// <summary>
        /// Sets a control's height in pixels, the same operation as nmg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nns(object e, int o) {
            ((System.Windows.Forms.Control)e).Height = o;
        }
        /// <summary>
        /// Returns the number of characters in a string; a null string throws
        /// NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int nnt(object e) {
            return ((string)e).Length;
        }
        /// <summary>
        /// Rebuilds an image from its stored string form; nnw performs the reverse conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nnu(object e) {
            return ZalveZa.UIControl.CommonFuntion.GetImageFromValue4DB((string)e);
        }
        /// <summary>
        /// Produces a compressed copy of an image at the given width in pixels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nnv(object e, int o) {
            return ZalveZa.PageCommon.PageCommonHelper.DealWithImage.GetCompressedImageWithWidth((Image)e, o);
        }
        /// <summary>
        /// Converts an image into the string form used for storage, the inverse of nnu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nnw(object e) {
            return ZalveZa.UIControl.CommonFuntion.GetValue4DBFromImage((Image)e);
        }
        /// <summary>
        /// Loads the picture zoomer from a stored string value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nnx(object e, object o) {
            ((ZalveZa.UIControl.TSPictureZoomer)e).Value4DBSet((string)o);
        }
        /// <summary>
        /// Saves an image held as a string against a long code id; the string cast picks the string
        /// overload of SaveImageByNCodeID, unlike nog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nny(long e, object o, object s, bool @as) {
            ZalveZa.PageCommon.CommonHelper.SaveImageByNCodeID(e, (string)o, (string)s, @as);
        }
        /// <summary>
        /// Joins two values as text; nulls count as empty, so null plus "A" gives "A".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nnz(object e, object o) {
            return string.Concat(e, o);
        }
        /// <summary>
        /// Returns how many rows the data view currently shows after its filter and sort.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int noa(object e) {
            return ((System.Data.DataView)e).Count;
        }
        /// <summary>
        /// Returns the row view at a position, valid from 0 to Count - 1 as reported by noa.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nob(object e, int o) {
            return ((System.Data.DataView)e)[o];
        }
        /// <summary>
        /// Reads a column by name from a row view; an unknown column name throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object noc(object e, object o) {
            return ((System.Data.DataRowView)e)[(string)o];
        }
        /// <summary>
        /// Converts a value to long; null gives 0, while DBNull or non-numeric text throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long nod(object e) {
            return System.Convert.ToInt64(e);
        }
        /// <summary>
        /// Stores the door structure header id on a drawing display item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void noe(object e, long value) {
            ((ZalveZa.SM.SLDraw.SLDrawItemDisplay)e).BOMDoorStructHeaderID = value;
        }
        /// <summary>
        /// Converts an image into zipped bytes for storage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nof(object e) {
            return ZalveZa.UIControl.CommonFuntion.GetZippedBytesFromImage((Image)e);
        }
        /// <summary>
        /// Saves an image as a byte array against a long code id; the byte[] cast selects the byte
        /// overload, in contrast to nny.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nog(long e, object o, object s, bool @as) {
            ZalveZa.PageCommon.CommonHelper.SaveImageByNCodeID(e, (byte[])o, (string)s, @as);
        }
        /// <summary>
        /// Scales the zoomer's image to fit its visible area.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void noh(object e) {
            ((ZalveZa.UIControl.TSPictureZoomer)e).ZoomFit();
        }
        /// <summary>
        /// Sets the image shown in the picture zoomer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void noi(object e, object o) {
            ((ZalveZa.UIControl.TSPictureZoomer)e).Image = (Image)o;
        }
        /// <summary>
        /// Concatenates all elements of an object array into one string; null elements count as
        /// empty, for example {"a", null, 3} gives "a3", while a null array throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object noj(object e) {
            return string.Concat((object[])e);
        }
        /// <summary>
        /// Passes a database return code, an error kind and a message text to the shared parser of
        /// database results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nok(System.Int32 e, CYSAREX.Data.Contants.enDataProxyError o, object s) {
            ZalveZa.Helper.WinFunction.ParseDBReturn((int)e, o, (string)s);
        }
        /// <summary>
        /// Reads a column by name from a DataRow; an unknown name throws, so nop can check first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nol(object e, object o) {
            return ((DataRow)e)[(string)o];
        }
        /// <summary>
        /// Fills the item chooser's code and name from a data row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nom(object e, object o) {
            ((ZalveZa.SM.Controls.TSChooseItem)e).SetItemNCodeNameValue((DataRow)o);
        }
        /// <summary>
        /// Returns the table a row belongs to, used to reach its columns through noo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object non(object e) {
            return ((DataRow)e).Table;
        }
        /// <summary>
        /// Returns the column collection of a table, for the name checks in nop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object noo(object e) {
            return ((DataTable)e).Columns;
        }
        /// <summary>
        /// Tests whether a column with the given name exists, which lets a caller avoid the
        /// exception from nol.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool nop(object e, object o) {
            return ((System.Data.DataColumnCollection)e).Contains((string)o);
        }
        /// <summary>
        /// Converts a value to bool; null gives false, numbers are true when nonzero, "True" and
        /// "False" parse as text, and DBNull throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool noq(object e) {
            return System.Convert.ToBoolean(e);
        }
        /// <summary>
        /// Converts a value to int; null gives 0, while DBNull or bad text throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int nor(object e) {
            return System.Convert.ToInt32(e);
        }
        /// <summary>
        /// Switches the item info's area-price and add fields to read-only or editable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nos(object e, bool IsReadOnly) {
            ((ZalveZa.SM.Controls.TSItemInfo)e).SetAreaPriceAndAddReadOnly((bool)IsReadOnly);
        }
        /// <summary>
        /// Assigns the item info arguments to the item info control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nou(object e, object o) {
            ((ZalveZa.SM.Controls.TSItemInfo)e).ItemInfo = (ZalveZa.SM.Controls.ItemInfoArgs)o;
        }
        /// <summary>
        /// Fills the item info fields from a data row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nov(object e, object o) {
            ((ZalveZa.SM.Controls.TSItemInfo)e).SetFieldsValue((DataRow)o);
        }
        /// <summary>
        /// Passes the door price computation method to the item info control so it can change
        /// state; the value passes as object, uncast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void now(object e, object o) {
            ((ZalveZa.SM.Controls.TSItemInfo)e).ChangeStatusByDoorComputePriceMethod(o);
        }
        /// <summary>
        /// Clears every editor from the parameter panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nox(object e) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).ClearAllControls();
        }
        /// <summary>
        /// Begins editor initialization on the parameter panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void noy(object e) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).BeginInitEditor();
        }
        /// <summary>
        /// Enables or disables the parameter panel as a whole.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void noz(object e, bool value) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).IsEnable = value;
        }
        /// <summary>
        /// Sets the door price computation method number on the parameter panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npa(object e, int value) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).DoorComputePriceMethod = value;
        }
        /// <summary>
        /// Trims the given characters from the end of a string; a null or empty array trims
        /// whitespace instead, so "1,2," with {','} gives "1,2".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object npb(object e, object o) {
            return ((string)e).TrimEnd((char[])o);
        }
        /// <summary>
        /// Sets the door price quantity formula text on the parameter panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npc(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).DoorPriceQtyFormula = (string)o;
        }
        /// <summary>
        /// Sets whether the parameter panel may switch into edit mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npd(object e, bool value) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).CanChangeToEditMode = value;
        }
        /// <summary>
        /// Applies the default custom sell brand on the parameter panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npe(object e) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).SetDefaultCustomSellBrand();
        }
        /// <summary>
        /// Returns the underlying DataRow behind a row view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object npf(object e) {
            return ((System.Data.DataRowView)e).Row;
        }
        /// <summary>
        /// Subscribes to the item info's history-price display event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npg(object e, object o) {
            ((ZalveZa.SM.Controls.TSItemInfo)e).DisplayHistoryPrice += (ZalveZa.SM.Controls.TSItemInfo.DisplayHistoryPriceEventHandler)o;
        }
        /// <summary>
        /// Adds a handler that fires on both checking and unchecking of a radio button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nph(object e, object o) {
            ((System.Windows.Forms.RadioButton)e).CheckedChanged += (EventHandler)o;
        }
        /// <summary>
        /// Reads a control's height in pixels, the same read as nmf.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int npi(object e) {
            return ((System.Windows.Forms.Control)e).Height;
        }
        /// <summary>
        /// Returns a control's child collection for the contains, remove and add helpers that
        /// follow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object npj(object e) {
            return ((System.Windows.Forms.Control)e).Controls;
        }
        /// <summary>
        /// Checks whether the control is a direct child of this collection; deeper descendants do
        /// not count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool npk(object e, object o) {
            return ((System.Windows.Forms.Control.ControlCollection)e).Contains((System.Windows.Forms.Control)o);
        }
        /// <summary>
        /// Removes a child from the collection; a control that is not a child leaves the collection
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npl(object e, object o) {
            ((System.Windows.Forms.Control.ControlCollection)e).Remove((System.Windows.Forms.Control)o);
        }
        /// <summary>
        /// Adds a child control; one already held by another parent moves into this collection
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npm(object e, object o) {
            ((System.Windows.Forms.Control.ControlCollection)e).Add((System.Windows.Forms.Control)o);
        }
        /// <summary>
        /// Sets the group box caption of the parameter panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npn(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).TSGroupBoxText = (string)o;
        }
        /// <summary>
        /// Subscribes to the parameter panel's height-change notification.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npo(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).TSPanelParmHeightChanged += (ZalveZa.SM.ParmModule.TSBillParmPanelEx.TSPanelParmHeightChangedEventHandler)o;
        }
        /// <summary>
        /// Subscribes to the panel's general parameter value changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npp(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).ParmValueChangedEvent += (ZalveZa.SM.ParmModule.TSBillParmPanelEx.ParmValueChangedEventHandler)o;
        }
        /// <summary>
        /// Subscribes to add-price value changes on the parameter panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npq(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).ParmAddPriceValueChangedEvent += (ZalveZa.SM.ParmModule.TSBillParmPanelEx.ParmAddPriceValueChangedEventHandler)o;
        }
        /// <summary>
        /// Subscribes to the TS-prefixed parameter value change event, a separate event from the
        /// one in npp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npr(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).TSParmValueChangedEvent += (ZalveZa.SM.ParmModule.TSBillParmPanelEx.ParamValueChangeEventHandler)o;
        }
        /// <summary>
        /// Subscribes to door price quantity changes on the parameter panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nps(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).TSDoorPriceQtyChangedEvent += (ZalveZa.SM.ParmModule.DoorPriceQtyChangedEventHandle)o;
        }
        /// <summary>
        /// Subscribes to door structure header parameter value changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npt(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).TSSLDoorStructHeaderParamValueChanged += (ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueHandler)o;
        }
        /// <summary>
        /// Subscribes to changes of the selected BOM parameter code, which uses the same handler
        /// type as npt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npu(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).TSSelectedBOMParmCodeChanged += (ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueHandler)o;
        }
        /// <summary>
        /// Subscribes to the panel's parameter data source event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npv(object e, object o) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).TSParmDataSourceEvent += (ZalveZa.SM.ParmModule.TSParmDataSourceEventHandle)o;
        }
        /// <summary>
        /// Sets whether the parameter panel hides its editor codes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npw(object e, bool value) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).IsHideParmEditorCode = value;
        }
        /// <summary>
        /// Hands the page parameter dictionary to the item info control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npx(object e, object o) {
            ((ZalveZa.SM.Controls.TSItemInfo)e).PageParam = (StringDict)o;
        }
        /// <summary>
        /// Tells the item info control which group box is its parent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npy(object e, object o) {
            ((ZalveZa.SM.Controls.TSItemInfo)e).GbParent = (GroupBox)o;
        }
        /// <summary>
        /// Removes one ItemValueChanged subscription; nqg adds it back, and a delegate never added
        /// causes no error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void npz(object e, object o) {
            ((ZalveZa.SM.Controls.TSChooseItem)e).ItemValueChanged -= (ZalveZa.SM.Controls.ItemValueChangedEventHandler)o;
        }
        /// <summary>
        /// Joins two strings with +, where nulls count as empty, so null + "x" gives "x".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nqa(object e, object o) {
            return (string)e + (string)o;
        }
        /// <summary>
        /// Runs a view query with an int selector and two string arguments, returning the result as
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nqb(int e, object o, object s) {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery((int)e, (string)o, (string)s);
        }
        /// <summary>
        /// Two-argument form of the view query in nqb.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object nqc(int e, object o) {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery((int)e, (string)o);
        }
        /// <summary>
        /// Writes a database value into a TS text box; the value is passed through uncast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nqd(object e, object o) {
            ((ZalveZa.UIControl.TSTextBox)e).Value4DB = o;
        }
        /// <summary>
        /// Parses a string into a 64-bit integer; null gives 0, and bad text throws
        /// FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long nqe(object e) {
            return System.Convert.ToInt64((string)e);
        }
        /// <summary>
        /// Asks the parameter panel to set its editor values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nqf(object e) {
            ((ZalveZa.SM.ParmModule.TSBillParmPanelEx)e).SetParamEditorValue();
        }
        /// <summary>
        /// Adds an ItemValueChanged handler, the counterpart of npz.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nqg(object e, object o) {
            ((ZalveZa.SM.Controls.TSChooseItem)e).ItemValueChanged += (ZalveZa.SM.Controls.ItemValueChangedEventHandler)o;
        }
        /// <summary>
        /// Setting Checked raises CheckedChanged when the value actually changes, and checking one
        /// button unchecks its siblings in the same container when AutoCheck is on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nqh(object e, bool o) {
            ((System.Windows.Forms.RadioButton)e).Checked = o;
        }
    }
}
