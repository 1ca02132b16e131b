/*
 * Static helper methods that each cast their arguments to a concrete type and then make one member
 * access or call. The targets are WinForms controls and tool-strip items, ADO.NET tables, views
 * and rows, strings, and the customer list, presentation, query and result types. Most parameters
 * are typed as object, so passing the wrong type throws InvalidCastException at run time, and a
 * null receiver makes the member access throw. The methods keep no state of their own; any order
 * between calls comes from the members they wrap, for example setting a criteria page before
 * asking it for an adapter. The class derives from UIQueryPerm, and NoInlining makes the JIT keep
 * every method as a separate call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using System.Runtime.CompilerServices;

namespace ZalveZa.SM
{
    public class SMInvoiceHeader4OutStock_q : UIQueryPerm
    {
        /// <summary>
        /// Reads the criteria filter string straight from the customer list view; the receiver must
        /// be a CustomerListView.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCriterialFilterString(object e)
        {
            return ((CustomerListView)e).CriterialFilterString;
        }

        /// <summary>
        /// Returns a constant and has no side effects; NoInlining stops the JIT from folding the
        /// call into a constant at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallRuntimeHook()
        {
            aj.cv.azil();
        }

        /// <summary>
        /// Assigning Visible on a parent also changes whether its children can show, although each
        /// child's own Visible flag stays as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object e, bool o)
        {
            ((Control)e).Visible = o;
        }

        /// <summary>
        /// The view type passed in comes from Controls.CustomerListViewModel.CustomerListViewType, so
        /// callers choose which customer list layout the editor starts with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginListEditor(object e, Controls.CustomerListViewModel.CustomerListViewType eCustomerListViewType)
        {
            ((CustomerListView)e).BeginInitEditor(eCustomerListViewType);
        }

        /// <summary>
        /// Width is kept only while the docking allows it; under DockStyle.Fill or Top/Bottom the
        /// layout engine overwrites the width, so call SetDock first and size afterwards only along
        /// the free axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidth(object e, int o)
        {
            ((Control)e).Width = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ListViewApplyString(object e, object o)
        {
            ((CustomerListView)e).ajzm((string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ListViewApplyKey(object e, object o)
        {
            ((CustomerListView)e).ajzc((string)o);
        }

        /// <summary>
        /// Uses += on the event, so two subscriptions of the same delegate make the handler run
        /// twice per event; no method in this class unsubscribes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddQueryFilterHandler(object e, object o)
        {
            ((CustomerListView)e).QueryFilterEvent += (Controls.CustomerListViewModel.QueryFilterEventHandle)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentControl(object e)
        {
            return ((Control)e).Parent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object e)
        {
            return ((Control)e).Controls;
        }

        /// <summary>
        /// WinForms removes a control from its old parent when it is added to a new collection, so
        /// AddControl moves the control rather than copying it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object e, object o)
        {
            ((Control.ControlCollection)e).Add((Control)o);
        }

        /// <summary>
        /// WinForms lays out docked siblings by z-order, starting with the one at the back. Calling
        /// BringControlToFront or SendControlToBack after SetDock therefore decides which sibling
        /// claims its edge first. A Fill-docked control brought to the front gets only the space
        /// left by the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDock(object e, DockStyle o)
        {
            ((Control)e).Dock = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object e)
        {
            ((Control)e).BringToFront();
        }

        /// <summary>
        /// Like SetWidth, the height survives only if the control is not docked to Left, Right or
        /// Fill.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeight(object e, int o)
        {
            ((Control)e).Height = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendControlToBack(object e)
        {
            ((Control)e).SendToBack();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonText(object e, object o)
        {
            ((TSImageButtonNew)e).ButtomText = (string)o;
        }

        /// <summary>
        /// Builds an opaque color with alpha 255. Each component must be between 0 and 255,
        /// otherwise Color.FromArgb throws ArgumentException; for example (240, 240, 240) is a
        /// light grey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromRgb(int e, int o, int s)
        {
            return Color.FromArgb(e, o, s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object e, Color o)
        {
            ((Control)e).BackColor = o;
        }

        /// <summary>
        /// The string cast accepts null, and assigning null to Control.Text gives an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object e, object o)
        {
            ((Control)e).Text = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object e, object o)
        {
            ((Control)e).Name = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachToHelper(object e, object o)
        {
            ((v.bh)e).kcl((Control)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTabHost(object e)
        {
            return ((p.ay)e).afw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabText(object e, int o, object s)
        {
            ((q.ba)e).akq(o, (string)s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedIndex(object e, int o)
        {
            ((p.ay)e).aziv = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPage(object e, int o, object s)
        {
            ((q.ba)e).akr(o, (TabPage)s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTabHandler(object e, object o)
        {
            ((p.ay)e).afn((EventHandler)o);
        }

        /// <summary>
        /// Subscribes to the UserControl Load event, which fires once, just before the control is
        /// first shown; handlers added after that point are not called for that load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object e, object o)
        {
            ((UserControl)e).Load += (EventHandler)o;
        }

        /// <summary>
        /// The delegate must be a BaseType.UIReadyEventHandler; a plain EventHandler fails the
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPageReadyHandler(object e, object o)
        {
            ((UIPageBase)e).PageReady += (BaseType.UIReadyEventHandler)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSizeChangedHandler(object e, object o)
        {
            ((Control)e).SizeChanged += (EventHandler)o;
        }

        /// <summary>
        /// Control.Click and ToolStripItem.Click are different events on unrelated types, so
        /// controls use AddClickHandler and tool-strip buttons use AddItemClickHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object e, object o)
        {
            ((Control)e).Click += (EventHandler)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemClickHandler(object e, object o)
        {
            ((ToolStripItem)e).Click += (EventHandler)o;
        }

        /// <summary>
        /// The argument must be an Exception or null; any other object throws InvalidCastException
        /// here before the error routine runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleError(object e)
        {
            WinFunction.DealWithError((Exception)e);
        }

        /// <summary>
        /// Location is a Point struct and is returned by value, so changing the result does nothing
        /// until it is written back through SetControlLocation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetControlLocation(object e)
        {
            return ((Control)e).Location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object e)
        {
            return ((Control)e).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object e, Point o)
        {
            ((Control)e).Location = o;
        }

        /// <summary>
        /// The key is cast to string and handed to Sheet.GetButtonImage; the result is cast to
        /// Image only in SetButtonImage, and the button must derive from ButtonBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadButtonImage(object e)
        {
            return Sheet.GetButtonImage((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImage(object e, object o)
        {
            ((ButtonBase)e).Image = (Image)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlVisible(object e)
        {
            return ((Control)e).Visible;
        }

        /// <summary>
        /// Control.ControlCollection derives from ArrangedElementCollection, so the result of
        /// GetControls is accepted here. A loop calls MoveNext before each GetCurrent; Current is
        /// not valid before the first MoveNext or after it returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlsEnumerator(object e)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)e).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }

        /// <summary>
        /// Type objects are unique per runtime type, so a Type from TypeFromHandle can be compared
        /// with TypesDiffer by reference to test whether a control has exactly that type;
        /// subclasses count as different.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type TypeFromHandle(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TypesDiffer(Type e, Type o)
        {
            return e != o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }

        /// <summary>
        /// The object must implement IDisposable, otherwise the cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object e)
        {
            ((IDisposable)e).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunAction(object e, object o)
        {
            ((PresentationQuery)e).PerformAction((string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectedIndex(object e)
        {
            return ((p.ay)e).aziv;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckResult(object e)
        {
            return ((SMInvoiceHeader4OutStock_Result)e).axez();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowError(object e)
        {
            WinFunction.ShowErrorMessage((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedItem(object e)
        {
            return ((p.ay)e).aziw;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object e)
        {
            return ((Control)e).Text;
        }

        /// <summary>
        /// Both sides are cast to string first, so == compares the text ordinally and
        /// case-sensitively instead of comparing object references. Two nulls are equal; null and
        /// an empty string are not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object e, object o)
        {
            return (string)e == (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteSysLog(object e, object o, object s, object @as)
        {
            CommonHelper.SysLog((string)e, (string)o, (string)s, (string)@as);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunQuery(object e)
        {
            ((PresentationQuery)e).PerformQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object e)
        {
            return ((Control)e).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageParms(object e)
        {
            return ((UIQuery)e).PageParms;
        }

        /// <summary>
        /// String concatenation treats null as empty, so ConcatTwo(null, "x") gives "x" and
        /// ConcatThree("a", null, "c") gives "ac".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object e, object o)
        {
            return (string)e + (string)o;
        }

        /// <summary>
        /// The argument must be a string array; an IPageApp result can then be passed to
        /// ShowPageDialog, which returns the dialog's DialogResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageByUrlParams(object e)
        {
            return BaseType.RequestPage.GetPageByURLParams((string[])e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowPageDialog(object e)
        {
            return BaseType.RequestPage.ShowDialogPage((IPageApp)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetDropDownItems(object e)
        {
            ((TSImageButtonNew)e).ResetDropDownItem();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetButtonConfigTable(object e)
        {
            return ((AdapterButtonBase)e).ButtonConfigTable;
        }

        /// <summary>
        /// DefaultView is a single view shared by every user of that table, so a RowFilter set
        /// through SetRowFilter also changes what any control bound to that view shows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object e)
        {
            return ((DataTable)e).DefaultView;
        }

        /// <summary>
        /// The filter uses DataColumn expression syntax, for example "Name = 'Save'"; a malformed
        /// expression or an unknown column makes the assignment throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object e, object o)
        {
            ((DataView)e).RowFilter = (string)o;
        }

        /// <summary>
        /// ToTable copies only the rows the view currently shows into a new DataTable, so changes
        /// to the copy do not reach the source table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object e)
        {
            return ((DataView)e).ToTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object e)
        {
            return ((DataTable)e).Rows;
        }

        /// <summary>
        /// DataRowCollection derives from InternalDataCollectionBase, so GetRows can be passed
        /// straight in. Valid indexes for GetRow run from 0 to Count - 1, and a table with no rows
        /// has Count 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object e)
        {
            return ((InternalDataCollectionBase)e).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow(object e, int o)
        {
            return ((DataRowCollection)e)[o];
        }

        /// <summary>
        /// The string indexer throws ArgumentException when the column does not exist and returns
        /// DBNull.Value, not null, for an empty cell, so casting that result to string throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetField(object e, object o)
        {
            return ((DataRow)e)[(string)o];
        }

        /// <summary>
        /// With a null or empty char array, TrimEnd removes trailing white space instead of
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object e, object o)
        {
            return ((string)e).TrimEnd((char[])o);
        }

        /// <summary>
        /// Reading Handle creates the native window if it does not exist yet, so this call also
        /// makes the control's window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetControlHandle(object e)
        {
            return ((Control)e).Handle;
        }

        /// <summary>
        /// The Graphics returned belongs to the caller, who must dispose it after measuring.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GraphicsFromHandle(IntPtr e)
        {
            return Graphics.FromHwnd(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemFont(object e)
        {
            return ((ToolStripItem)e).Font;
        }

        /// <summary>
        /// Returns a SizeF in pixels, while SetItemWidth takes an int. A measured width of 37.6 has
        /// to be converted first, and a plain cast truncates it to 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF MeasureText(object e, object o, object s)
        {
            return ((Graphics)e).MeasureString((string)o, (Font)s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemWidth(object e, int o)
        {
            ((ToolStripItem)e).Width = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemName(object e, object o)
        {
            ((ToolStripItem)e).Name = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonItems(object e, object o)
        {
            ((TSImageButtonNew)e).Items = (ToolStripButton[])o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemName(object e)
        {
            return ((ToolStripItem)e).Name;
        }

        /// <summary>
        /// The start index must be between 0 and the string length; a start equal to the length
        /// returns an empty string, and a larger one throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object e, int o)
        {
            return ((string)e).Substring(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindButtonsInAll(object e, object o)
        {
            return ((AdapterButtonBase)e).GetButtonInAll((string)o);
        }

        /// <summary>
        /// The list passed in must be exactly List&lt;BaseType.IERPButton&gt;; any other collection
        /// type fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetButtonCount(object e)
        {
            return ((List<BaseType.IERPButton>)e).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetErpButtonText(object e)
        {
            return ((BaseType.IERPButton)e).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDropDown(object e, bool o)
        {
            ((TSImageButtonNew)e).DropDown = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object e, System.Drawing.Size o)
        {
            ((ToolStripItem)e).Size = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemText(object e, object o)
        {
            ((ToolStripItem)e).Text = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object e)
        {
            return ((ToolStripDropDownItem)e).DropDownItems;
        }

        /// <summary>
        /// Returns the index where the item was placed in the drop-down collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddDropDownItem(object e, object o)
        {
            return ((ToolStripItemCollection)e).Add((ToolStripItem)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemCollection(object e, object o)
        {
            ((TSImageButtonNew)e).ItemCollection = (ToolStripItemCollection)o;
        }

        /// <summary>
        /// IndexOf(string) compares using the current culture, returns -1 when the text is not
        /// found and 0 for an empty search string. For "Export|Excel" and "|" it returns 6;
        /// SubstringRange(s, 0, 6) then gives "Export" and SubstringFrom(s, 7) gives "Excel".
        /// Passing -1 on as a length throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object e, object o)
        {
            return ((string)e).IndexOf((string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object e, int o, int s)
        {
            return ((string)e).Substring(o, s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClickErpButton(object e)
        {
            ((BaseType.IERPButton)e).PerformClick();
        }

        /// <summary>
        /// Reads the list view's current query filter value; SetListQueryFilterValue writes it back
        /// and needs a QuertFilerValueObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListQueryFilterValue(object e)
        {
            return ((CustomerListView)e).GetQueryFilterValue();
        }

        /// <summary>
        /// Each setter casts its receiver to one specific query or result type, so a value meant
        /// for the Plan, Fact or List variant must go to its own setter. Query types take the
        /// string as CustomerCriterial, result types as CustomerListViewCriteria.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetResultCustomerCriteria(object e, object o)
        {
            ((SMInvoiceHeader4OutStock_Result)e).CustomerListViewCriteria = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQueryCustomerCriterial(object e, object o)
        {
            ((SMInvoiceHeader4OutStock_Query)e).CustomerCriterial = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPlanResultCustomerCriteria(object e, object o)
        {
            ((SMInvoiceHeader4OutStockPlan_Result)e).CustomerListViewCriteria = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPlanQueryCustomerCriterial(object e, object o)
        {
            ((SMInvoiceHeader4OutStockPlan_Query)e).CustomerCriterial = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFactResultCustomerCriteria(object e, object o)
        {
            ((SMInvoiceHeader4OutStockFact_Result)e).CustomerListViewCriteria = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFactQueryCustomerCriterial(object e, object o)
        {
            ((SMInvoiceHeader4OutStockFact_Query)e).CustomerCriterial = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListResultCustomerCriteria(object e, object o)
        {
            ((SMInvoiceHeader4OutStockList_Result)e).CustomerListViewCriteria = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetResultAdapter(object e, object o)
        {
            ((UIOpenResultEventArgs)e).ResultAdapter = (IAdapterResult)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHelperValue(object e)
        {
            return ((v.bh)e).kck();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListQueryFilterValue(object e, object o)
        {
            ((CustomerListView)e).SetQueryFilterValue((Controls.CustomerListViewModel.QuertFilerValueObject)o);
        }

        /// <summary>
        /// The grid's DataSource is returned as object. GetViewTable accepts it only if it is a
        /// DataView, and it then returns the whole underlying table, including rows hidden by the
        /// view's RowFilter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridDataSource(object e)
        {
            return ((TSDataGridView)e).DataSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewTable(object e)
        {
            return ((DataView)e).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ListViewApplyTable(object e, object o)
        {
            ((CustomerListView)e).ajze((DataTable)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildCustomerListView(object e)
        {
            ((CustomerListView)e).BuildListView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object e)
        {
            return ((System.Windows.Forms.Control)e).Controls;
        }

        /// <summary>
        /// Each open-event subscription uses +=, with the same duplicate rule as the other handler
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddOpenResultHandler(object e, object o)
        {
            ((PresentationQuery)e).UIOpenResult += (UIOpenResultEventHandler)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddOpenFilterHandler(object e, object o)
        {
            ((PresentationQuery)e).UIOpenFilter += (UIOpenFilterEventHandler)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDevConfigAllowed()
        {
            return Settings.AllowDevConfig;
        }

        /// <summary>
        /// The controls are passed as an array of Control; IsDevConfigAllowed reads
        /// Settings.AllowDevConfig and returns its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildDevConfigMenu(object e, object o)
        {
            ((PresentationQuery)e).CreateDevConfigMenu((Control[])o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenPresentationByConfig(object e)
        {
            ((PresentationQuery)e).OpenByConfig();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddOpenButtonHandler(object e, object o)
        {
            ((PresentationQuery)e).UIOpenButton += (UIOpenButtonEventHandler)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowQueryButton(object e, object o)
        {
            ((SMInvoiceHeader4OutStock_Query)e).ShowButton((string)o);
        }

        /// <summary>
        /// Hands the button adapter back to the presentation through the event arguments during an
        /// open-button event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonAdapter(object e, object o)
        {
            ((UIOpenButtonEventArgs)e).ButtonAdapter = (IAdapterButton)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAdapterCriteria(object e)
        {
            return ((PresentationQuery)e).AdapterCriteria;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCriteriaPage(object e, object o)
        {
            ((UIOpenFilterEventArgs)e).CriteriaPage = (IPageCriteria)o;
        }

        /// <summary>
        /// Returns null until a criteria page has been set. CreateCriteriaAdapter calls
        /// CreateAdapter on that page with the given adapter type, so the page must be set first,
        /// and the resulting adapter is then stored with SetCriteriaAdapter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCriteriaPage(object e)
        {
            return ((UIOpenFilterEventArgs)e).CriteriaPage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateCriteriaAdapter(object e, Type o)
        {
            return ((IPageCriteria)e).CreateAdapter(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCriteriaAdapter(object e, object o)
        {
            ((UIOpenFilterEventArgs)e).CriteriaAdapter = (IAdapterCriteria)o;
        }

        /// <summary>
        /// Passes the integer result, the enDataProxyError value and a string message unchanged to
        /// WinFunction.ParseDBReturn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseDbResult(int e, enDataProxyError o, object s)
        {
            WinFunction.ParseDBReturn(e, o, (string)s);
        }

        /// <summary>
        /// Ordinal and case-sensitive like StringEquals, so "Save" and "save" are different here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object e, object o)
        {
            return (string)e != (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object e, object o, object s)
        {
            return (string)e + (string)o + (string)s;
        }
    }
}
