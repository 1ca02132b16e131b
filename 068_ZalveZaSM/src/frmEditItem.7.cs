/*
 * Each method here performs one operation for frmEditItem: most cast an object argument to a
 * concrete control, data, drawing or stream type and then forward one call, property read or
 * property write, while a few return a fixed color, list the installed image encoders or compare
 * two Guids. The methods are static and keep no fields, so they share no state and can be called
 * in any order, apart from the sequences their underlying APIs require, such as enumerating,
 * building data rows or saving images. A caller must pass an object of the expected runtime type,
 * because every cast is unchecked and throws InvalidCastException on a mismatch. A null target
 * passes the cast but throws NullReferenceException at the member access. The NoInlining attribute
 * on every method keeps each one as its own frame in the call stack instead of merging it into its
 * caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using CYSAREX.Data.Contants;
using ZalveZa.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.NewFormulaModule;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.BaseType;
using System.Diagnostics;
using System.IO;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Enums;
using ZalveZa.IUI;
using ZalveZa.Helper;
using ZalveZa.SM.Controls;
using System.Drawing.Imaging;
using ZalveZa.Presentation;

namespace ZalveZa.SM
{
    /// <summary>
    /// SM模块公用的新增或编辑界面
    /// </summary>
    public partial class frmEditItem : UIPageBase
    {
        /// <summary>
        /// Forwards a long and an int to the formula parameter object's SetParm. The caller
        /// supplies both values unchanged, and nothing is validated here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jnt(object o, long i, int p){
            ((FormulaParm)o).SetParm(i, p);
        }

        /// <summary>
        /// Forwards the same long/int pair as jnt, but to the SetParm of a NewFormulaModuleMain
        /// instead of a FormulaParm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jnu(object o, long i, int p){
            ((NewFormulaModuleMain)o).SetParm(i, p);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jnv(object o){
            // Returns whatever the zoomer reports as its database value. That result goes back as
            // object, so callers cast it themselves, usually to the string type that jqe accepts.
            return ((TSPictureZoomer)o).Value4DBGet();
        }

        /// <summary>
        /// Shows the popup container by passing two integers straight to its Show overload. Nothing
        /// is clamped or checked before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jnw(object o, int i, int p){
            ((TSPopupContainer)o).Show(i, p);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool jnx(object o, object i){
            // Uses string.Equals, which is ordinal and case-sensitive, so "abc" compared with
            // "ABC" gives false. A null second argument gives false, while a null first argument
            // throws.
            return ((string)o).Equals((string)i);
        }

        /// <summary>
        /// Sets ReadOnly on a TSTextBox; jpx does the same for a TSCheckBox.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jny(object t, bool v){
            ((TSTextBox)t).ReadOnly = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int jnz(object t){
            // Reads the panel height carried by the event arguments so that the caller can size or
            // lay out controls from it.
            return ((TSPanelParmHeightArgs)t).TSPanelParmHeight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object joa(object t){
            // Returns the page parameter object carried by the prompt event arguments, typed as
            // object.
            return ((PromptParmsNeedArgs)t).PageParms;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int job(object t){
            // Reads the editor's NCodeClassID as an int. The setter-style helpers jsd and jrq
            // assign other integer properties on related editors.
            return ((TSEditor)t).NCodeClassID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object joc(object t){
            // Reads the text box's database value as a boxed object. The value can be DBNull or
            // null, so convert it with care, for example through jpd.
            return ((TSTextBox)t).Value4DB;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jod(object t, object v, object f){
            // Formats with exactly two arguments. For example, "{0}-{1}" with 5 and "A" gives
            // "5-A". A null format string throws ArgumentNullException, and a placeholder index
            // above 1 throws FormatException.
            return string.Format((string)t, v, f);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void joe(object t, object v, object f, object p){
            // Passes four values to CommonHelper.SysLog; each one is cast to string, so a
            // non-string argument throws InvalidCastException before the log call happens.
            CommonHelper.SysLog((string)t, (string)v, (string)f, (string)p);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool jof(object t){
            // Reports whether the bill parameter panel holds unsaved edits. Check this before
            // closing, and call joj when it is true.
            return ((TSBillParmPanelEx)t).IsChanged;
        }

        /// <summary>
        /// Closes the UI page of a PresentationEdit; joh closes a UIPageBase directly through
        /// Form-style Close.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jog(object t){
            ((PresentationEdit)t).CloseUIPage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void joh(object t){
            ((UIPageBase)t).Close();
        }

        /// <summary>
        /// Disposes the grid held by the formula tab, after which no query or submit should be sent
        /// to it through jos or jot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void joi(object t){
            ((TSTabFormula)t).DisposeGrid();
        }

        /// <summary>
        /// Saves pending edits in the bill parameter panel; pair it with jof to skip saving when
        /// nothing changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void joj(object t){
            ((TSBillParmPanelEx)t).SaveParmEdit();
        }

        /// <summary>
        /// Invokes the panel's edit-mode click handler directly with a sender and EventArgs. This
        /// lets code switch the panel to edit mode without a real click, and f must be an EventArgs
        /// or a type derived from it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jok(object t, object v, object f){
            ((TSBillParmPanelEx)t).ChangeToEditClick(v, (EventArgs)f);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type jol(RuntimeTypeHandle h){
            // Turns a RuntimeTypeHandle back into its Type, for example to give jom the column
            // type it needs.
            return Type.GetTypeFromHandle(h);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jom(object t, object v, Type f){
            // Adds a typed column and returns it. Adding a name that the table already has (column
            // names compare case-insensitively by default) throws DuplicateNameException.
            return ((DataColumnCollection)t).Add((string)v, f);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jon(object t){
            // Creates a row that follows the table's schema but is not yet in the table. It must
            // be filled with joo and added with joq before it appears in Rows.
            return ((DataTable)t).NewRow();
        }

        /// <summary>
        /// Sets a column of the row by name. A name that is missing from the schema throws
        /// ArgumentException, and a value that the column type cannot take throws too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void joo(object t, object v, object f){
            ((DataRow)t)[(string)v] = f;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jop(object t){
            // Returns the table's row collection as object, for use with joq, jpi and jpg.
            return ((DataTable)t).Rows;
        }

        /// <summary>
        /// Adds a row made by jon to the collection. A row that already belongs to a table, or that
        /// comes from a different table, throws ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void joq(object t, object v){
            ((DataRowCollection)t).Add((DataRow)v);
        }

        /// <summary>
        /// Commits every pending change, so added and modified rows become Unchanged and deleted
        /// rows are removed. Call it after joq if the new rows must not count as changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jor(object t){
            ((DataTable)t).AcceptChanges();
        }

        /// <summary>
        /// Tells the formula tab to submit its detail rows; this forwards only and does no checking
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jos(object t){
            ((TSTabFormula)t).MultiSubmitDetail();
        }

        /// <summary>
        /// Tells the formula tab to run all of its queries, typically to refresh after jos submits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jot(object t){
            ((TSTabFormula)t).PerformAllQuery();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DialogResult jou(object t){
            // Shows the page as a modal dialog and returns its DialogResult, so the caller can
            // check for OK before reading values back through jov and jow.
            return RequestPage.ShowDialogPage((IPageApp)t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long jov(object t){
            // Reads the NCode ID from the add-new-item page once its dialog has closed.
            return ((frmAddNewItemNCodeName)t).ItemNCodeID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long jow(object t){
            // Reads the BOM door header ID from the same add-new-item page as jov.
            return ((frmAddNewItemNCodeName)t).BOMDoorHeaderID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jox(object t){
            // Looks up a page by its URL string and returns it as object for callers to cast, for
            // example to the IPageApp that jou needs.
            return RequestPage.GetPageByURL((string)t);
        }

        /// <summary>
        /// Subscribes a handler to the query page's UIPromptReturn event. Each call adds one more
        /// subscription, so calling it twice for the same handler makes that handler run twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void joy(object t, object v){
            ((PresentationQuery)t).UIPromptReturn += (PromptReturnEventHandler)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object joz(object t){
            // Returns the DataRow behind a DataRowView, which gives access to the row's full
            // column set and row state rather than the view's projection.
            return ((DataRowView)t).Row;
        }

        /// <summary>
        /// Raises the page's prompt-return handling directly with the given arguments; the
        /// arguments must be PromptReturnArgs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jpa(object t, object v){
            ((UIPageBase)t).OnPromptReturn((PromptReturnArgs)v);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int jpb(object t){
            // Counts the strings in a List<string>. An empty list gives 0, and a null list throws.
            return ((List<string>)t).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jpc(object t){
            // Shows a plain message to the user with the given text.
            WinFunction.ShowNormalMessage((string)t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long jpd(object t){
            // Converts to long. For example, "42" gives 42 and null gives 0, while DBNull.Value
            // throws InvalidCastException and a value outside the long range throws
            // OverflowException.
            return Convert.ToInt64((object)t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool jpe(object t){
            // Reads whether the custom check box is checked.
            return ((TSCheckBox)t).Checked;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jpf(object t){
            // Returns the DataSet's table collection, which can then be counted with jpg and
            // indexed with jph.
            return ((DataSet)t).Tables;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int jpg(object t){
            // Counts either tables or rows, because both DataTableCollection and DataRowCollection
            // derive from InternalDataCollectionBase.
            return ((InternalDataCollectionBase)t).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jph(object t, int i){
            // Returns the table at a zero-based index. An index outside 0 to Count-1 throws, so
            // check it against jpg first.
            return ((DataTableCollection)t)[i];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jpi(object t, int i){
            // Returns the row at a zero-based index, with the same bounds rule as jph.
            return ((DataRowCollection)t)[i];
        }

        /// <summary>
        /// Saves the image into a stream with an explicit encoder and encoder parameters. The
        /// encoder is usually the one chosen with jpo, jpp, jpq and jpr, and the parameters can set
        /// options such as quality.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jpj(object t, object v, object f, object p){
            ((Image)t).Save((Stream)v, (ImageCodecInfo)f, (EncoderParameters)p);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jpk(object t){
            // Copies the whole MemoryStream into a new byte array regardless of the current
            // position. It still works after the stream is closed, so it can be called after jpm.
            return ((MemoryStream)t).ToArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jpl(object t){
            // Encodes the bytes as Base64, where every 3 bytes become 4 characters; for example, 6
            // bytes give an 8-character string. A null array throws ArgumentNullException.
            return Convert.ToBase64String((byte[])t);
        }

        /// <summary>
        /// Closes the stream. Closing a Stream disposes it, so a following jpn on the same stream
        /// has no further effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jpm(object t){
            ((Stream)t).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jpn(object t){
            ((Stream)t).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jpo(){
            // Lists the installed image encoders. Matching each encoder's FormatID (jpp) against
            // an ImageFormat's Guid (jpq) with jpr selects the encoder that jpj needs.
            return ImageCodecInfo.GetImageEncoders();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Guid jpp(object t){
            // Reads the format Guid of an encoder for comparison in jpr.
            return ((ImageCodecInfo)t).FormatID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Guid jpq(object t){
            // Reads the Guid of an ImageFormat, such as the one for JPEG, to compare with jpp's
            // result.
            return ((ImageFormat)t).Guid;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool jpr(Guid t, Guid v){
            // Compares two Guids by value, so two separately obtained Guids with the same 128 bits
            // are equal.
            return t == v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool jps(object t){
            // Reads the toolbar button's Visible flag.
            return ((ERPToolButton)t).Visible;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jpt(object t, bool v){
            ((Control)t).Enabled = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jpu(object t){
            // Starts enumerating an ArrangedElementCollection. Call jpy before the first jpv, and
            // release the enumerator with jpz if it is disposable.
            return ((ArrangedElementCollection)t).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jpv(object t){
            // Reads the enumerator's current element, which is only valid after jpy has returned
            // true.
            return ((IEnumerator)t).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jpw(object t){
            // Returns the control held by an auto-panel item, for example to toggle read-only mode
            // with jny or jpx.
            return ((AutoPanelItem)t).Control;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jpx(object t, bool v){
            ((TSCheckBox)t).ReadOnly = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool jpy(object t){
            // Advances the enumerator and returns false once the elements are used up, which ends
            // the loop.
            return ((IEnumerator)t).MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jpz(object t){
            ((IDisposable)t).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int jqa(object t){
            // Returns the string length, so an empty string gives 0 and null throws.
            return ((string)t).Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqb(object t){
            // Converts a database string value into an Image; jqd does the reverse conversion.
            return CommonFuntion.GetImageFromValue4DB((string)t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqc(object t, int i){
            // Returns a compressed copy of the image, sized from the width argument passed in.
            return ZalveZa.PageCommon.PageCommonHelper.DealWithImage.GetCompressedImageWithWidth((Image)t, i);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqd(object t){
            // Converts an Image into its database string form, which jqe can assign to a zoomer.
            return CommonFuntion.GetValue4DBFromImage((Image)t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqe(object t, object v){
            ((TSPictureZoomer)t).Value4DBSet((string)v);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqf(long t, object v, object f, bool p){
            // Saves image data for an NCode ID, passing two strings and a flag through unchanged.
            CommonHelper.SaveImageByNCodeID(t, (string)v, (string)f, p);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqg(object t){
            // Rebuilds an Image from zipped bytes.
            return CommonFuntion.GetImageFromZippedBytes((byte[])t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqh(object t){
            ((TSPictureZoomer)t).ZoomFit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqi(object t, object v){
            ((TSPictureZoomer)t).Image = (Image)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqj(object t){
            // Joins every element of an object array. Null elements count as empty, so {"a", null,
            // 1} gives "a1".
            return string.Concat((object[])t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqk(int t, enDataProxyError v, object f){
            // Passes a database return code, an error kind and a message to
            // WinFunction.ParseDBReturn for handling.
            WinFunction.ParseDBReturn(t, v, (string)f);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jql(object t, ProcessWindowStyle v){
            ((ProcessStartInfo)t).WindowStyle = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqm(object t){
            // Starts a process from the start info. The result can be null when no new process is
            // started, so check it before use.
            return Process.Start((ProcessStartInfo)t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqn(int t){
            // Gets a help button for the given integer, which can then be added to a tool strip
            // with jqp.
            return VideoHelper.GetHelperButton(t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqo(object t){
            return ((ToolStrip)t).Items;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int jqp(object t, object v){
            // Adds one item to the tool strip collection and returns its zero-based index.
            return ((ToolStripItemCollection)t).Add((ToolStripItem)v);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqq(object t, object v){
            ((UIPageBase)t).PromptReturn += (PromptReturnEventHandler)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqr(object t, bool v){
            ((UIPageBase)t).Dispose(v);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqs(object t){
            ((Control)t).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqt(object t){
            ((ISupportInitialize)t).BeginInit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqu(object t){
            ((Control)t).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqv(object t, object v){
            ((Control)t).Name = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqw(object t, int v){
            ((Control)t).TabIndex = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqx(object t, object v){
            ((ToolStripItemCollection)t).AddRange((ToolStripItem[])v);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jqy(object t, object v){
            ((ERPToolButtonPerm)t).ButtonOperationCode = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object jqz(object t, object v){
            // Fetches a resource by name, which gives null when no resource has that name.
            return ((System.Resources.ResourceManager)t).GetObject((string)v);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color jra(){
            // Returns magenta, which jrb can set as a tool strip item's transparent image color so
            // that magenta pixels are not drawn.
            return Color.Magenta;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrb(object t, Color v){
            ((ToolStripItem)t).ImageTransparentColor = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrc(object t, object v){
            ((ToolStripItem)t).Name = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrd(object t, Size v){
            ((ToolStripItem)t).Size = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jre(object t, object v){
            ((ToolStripItem)t).Text = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrf(object t, TextImageRelation v){
            ((ToolStripItem)t).TextImageRelation = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrg(object t, bool v){
            ((Control)t).AutoSize = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrh(object t, object v){
            ((Control)t).Font = (Font)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color jri(){
            // Returns brown, which jrj can apply as a control's foreground color.
            return Color.Brown;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrj(object t, Color v){
            ((Control)t).ForeColor = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrk(object t, bool v){
            ((TSEditor)t).AlwaysPromptItemModel = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrl(object t, bool v){
            ((TSTextBox)t).CanBeEmpty = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrm(object t, object v){
            ((TSTextBox)t).Caption = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrn(object t, object v){
            ((TSTextBox)t).CodeColumnName = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jro(object t, object v){
            ((TSTextBox)t).IDColumnName = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrp(object t, bool v){
            ((TSEditor)t).IncludeNCodeForbidden = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrq(object t, int v){
            ((TSEditor)t).PromptBizObjID = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrr(object t, enPromptButtonType v){
            ((TSTextBox)t).PromptButtonType = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrs(object t, bool v){
            ((TSEditor)t).ResetInputPromptDataNextTime = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrt(object t, int v){
            ((TSTextBox)t).SelectionStart = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jru(object t, bool v){
            ((TSTextBox)t).ShowImageBox = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrv(object t, object v){
            ((TSTextBox)t).TextColumnName = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrw(object t, enTSTextBoxValueType v){
            ((TSTextBox)t).TSValueType = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrx(object t, bool v){
            ((TSTextBox)t).WordWrap = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jry(object t, enTSTextBoxMemberType v){
            ((TSTextBox)t).ValueMember = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jrz(object t, object v){
            ((TSTextBox)t).FormatString = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jsa(object t, bool v){
            ((ITSEditorNew)t).CaculateCanEdit = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color jsb(){
            // Returns black for use as a caption color with jsc.
            return Color.Black;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jsc(object t, Color v){
            ((TSTextBox)t).CaptionForeColor = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jsd(object t, int v){
            ((ITSEditorNew)t).fTVNCodeClassID = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jse(object t, EditorStyle v){
            ((ITSEditorNew)t).TSEditorStyle = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jsf(object t, object v){
            ((TSEditorCaption)t).Caption = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color jsg(){
            // Returns the system control text color, which follows the user's theme, for use as a
            // caption color with jsh.
            return SystemColors.ControlText;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jsh(object t, Color v){
            ((TSEditorCaption)t).CaptionForeColor = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jsi(object t, object v){
            ((TSCheckBox)t).CaptionValidation = (string)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jsj(object t, object v){
            ((TSCheckBox)t).Value4DB = v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void jsk(object t, bool v){
            ((LinkLabel)t).TabStop = v;
        }
    }
}
