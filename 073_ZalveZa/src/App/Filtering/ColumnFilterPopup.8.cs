/*
 * Static one-call helpers that the rest of ColumnFilterPopup uses for message boxes, dialog
 * results, sort and filter state, and control setup. Each helper takes its target, and often its
 * value, as object and casts it to a concrete type before a single member access, so a wrong type
 * throws InvalidCastException at run time instead of failing to compile. Getters on
 * TSColumnFilterInfo pair with setters on r.FilterCriteria or
 * ColumnFilterSettings.ColumnFilterCriteria, and the reverse, so filter fields can be moved
 * between those shapes one at a time. NoInlining keeps every helper a separate call that the JIT
 * does not fold into its caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace App.Filtering
{
    internal partial class ColumnFilterPopup : System.Windows.Forms.Form
    {
        // Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessageBox(object text, object caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon) {
             // Text and caption are both cast to string, so a null passes through as null but any
             // other non-string object throws. The returned DialogResult tells which of the chosen
             // buttons closed the box, for example Yes or No for MessageBoxButtons.YesNo.
             return System.Windows.Forms.MessageBox.Show((string)text, (string)caption, buttons, icon);
        }
        
        /// <summary>
        /// Setting DialogResult to anything but None on a form shown with ShowDialog closes it and
        /// makes ShowDialog return this value. On a form shown modelessly it only records the
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDialogResult(object target, System.Windows.Forms.DialogResult value) {
             ((System.Windows.Forms.Form)target).DialogResult = value;
        }
        
        /// <summary>
        /// Replaces the ColumnSortInfo carried by a QuickFilterSortEventArgs. The value must be a
        /// TSColumnSortInfo or null; anything else throws on the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSortInfo(object target, object value) {
             ((ZalveZa.UIControl.QuickFilterSortEventArgs)target).ColumnSortInfo = (ZalveZa.UIControl.TSColumnSortInfo)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSortInfo(object target) {
             // Returns the sort info as object so it can go straight into SetSortMode, which
             // repeats the cast to TSColumnSortInfo.
             return ((ZalveZa.UIControl.QuickFilterSortEventArgs)target).ColumnSortInfo;
        }
        
        /// <summary>
        /// The assignment through a cast only compiles for a reference type, so SortMode changes on
        /// the shared object itself and every holder of that reference sees it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSortMode(object target, ZalveZa.UIControl.TSColumnSortInfo.enSortMode value) {
             ((ZalveZa.UIControl.TSColumnSortInfo)target).SortMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowDialog2(object target) {
             // Blocks until the form closes and returns its DialogResult. A form closed after
             // ShowDialog is hidden rather than disposed, so the caller still owns it and must
             // dispose it, for instance through DisposeObject.
             return ((System.Windows.Forms.Form)target).ShowDialog();
        }
        
        /// <summary>
        /// Any IDisposable is accepted. A target that does not implement it throws on the cast, and
        /// null casts fine but throws NullReferenceException on the Dispose call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target) {
             ((System.IDisposable)target).Dispose();
        }
        
        /// <summary>
        /// Passes a compare mode to bye on r.FilterCriteria. It is the counterpart of
        /// SetFilterSecondCompare, which calls byg instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterCompare(object target, ZalveZa.UIControl.TSColumnFilterInfo.enCompareMode value) {
             ((r.FilterCriteria)target).bye(value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.UIControl.TSColumnFilterInfo.enCompareMode GetCompareFirst(object target) {
             // Reads CompareFirst from TSColumnFilterInfo. The opposite direction is
             // GetFilterFirstCompare followed by SetCompareFirst.
             return ((ZalveZa.UIControl.TSColumnFilterInfo)target).CompareFirst;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValueFirst(object target) {
             // ValueFirst comes back as object. SetFilterFirstValue casts it to string, so this
             // pairing works only while it holds a string or null.
             return ((ZalveZa.UIControl.TSColumnFilterInfo)target).ValueFirst;
        }
        
        /// <summary>
        /// The value is cast to string before byi runs, so a non-string throws and byi is never
        /// called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterFirstValue(object target, object value) {
             ((r.FilterCriteria)target).byi((string)value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsAnd(object target) {
             // Reads IsAnd from TSColumnFilterInfo. Its partner toward r.FilterCriteria is
             // SetFilterIsAnd; the reverse pair is IsFilterAnd with SetIsAnd.
             return ((ZalveZa.UIControl.TSColumnFilterInfo)target).IsAnd;
        }
        
        /// <summary>
        /// The bool goes to bym unchanged; only the target needs a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterIsAnd(object target, bool value) {
             ((r.FilterCriteria)target).bym(value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.UIControl.TSColumnFilterInfo.enCompareMode GetCompareSecond(object target) {
             // Second-condition counterpart of GetCompareFirst, reading CompareSecond.
             return ((ZalveZa.UIControl.TSColumnFilterInfo)target).CompareSecond;
        }
        
        /// <summary>
        /// Hands the mode to byg, mirroring SetFilterCompare's call to bye.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterSecondCompare(object target, ZalveZa.UIControl.TSColumnFilterInfo.enCompareMode value) {
             ((r.FilterCriteria)target).byg(value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValueSecond(object target) {
             // ValueSecond returned as object, to be passed to SetFilterSecondValue, which casts
             // it to string.
             return ((ZalveZa.UIControl.TSColumnFilterInfo)target).ValueSecond;
        }
        
        /// <summary>
        /// Same string-cast rule as SetFilterFirstValue, but the value goes to byk.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterSecondValue(object target, object value) {
             ((r.FilterCriteria)target).byk((string)value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.UIControl.TSColumnFilterInfo.enCompareMode GetFilterFirstCompare(object target) {
             // Reads a compare mode from r.FilterCriteria through byd; the result has the
             // parameter type SetCompareFirst takes.
             return ((r.FilterCriteria)target).byd();
        }
        
        /// <summary>
        /// Writes CompareFirst on the TSColumnFilterInfo instance itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCompareFirst(object target, ZalveZa.UIControl.TSColumnFilterInfo.enCompareMode value) {
             ((ZalveZa.UIControl.TSColumnFilterInfo)target).CompareFirst = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFilterFirstValue(object target) {
             // byh's result is returned as object. SetValueFirst casts it to string, so anything
             // other than a string or null fails there.
             return ((r.FilterCriteria)target).byh();
        }
        
        /// <summary>
        /// A null value stores null; a non-string throws InvalidCastException before anything is
        /// written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetValueFirst(object target, object value) {
             ((ZalveZa.UIControl.TSColumnFilterInfo)target).ValueFirst = (string)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsFilterAnd(object target) {
             // Returns the bool from byl on r.FilterCriteria; its type matches SetIsAnd's
             // parameter.
             return ((r.FilterCriteria)target).byl();
        }
        
        /// <summary>
        /// Writes IsAnd directly on TSColumnFilterInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIsAnd(object target, bool value) {
             ((ZalveZa.UIControl.TSColumnFilterInfo)target).IsAnd = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.UIControl.TSColumnFilterInfo.enCompareMode GetFilterSecondCompare(object target) {
             // Second-condition counterpart of GetFilterFirstCompare, reading through byf; its
             // result fits SetCompareSecond.
             return ((r.FilterCriteria)target).byf();
        }
        
        /// <summary>
        /// Writes CompareSecond on TSColumnFilterInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCompareSecond(object target, ZalveZa.UIControl.TSColumnFilterInfo.enCompareMode value) {
             ((ZalveZa.UIControl.TSColumnFilterInfo)target).CompareSecond = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFilterSecondValue(object target) {
             // Reads through byj and returns object, to be stored by SetValueSecond with a string
             // cast.
             return ((r.FilterCriteria)target).byj();
        }
        
        /// <summary>
        /// Same cast rule as SetValueFirst: null is stored, non-strings throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetValueSecond(object target, object value) {
             ((ZalveZa.UIControl.TSColumnFilterInfo)target).ValueSecond = (string)value;
        }
        
        /// <summary>
        /// Sets the enTextMode on the filter info.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextMode(object target, ZalveZa.UIControl.TSColumnFilterInfo.enTextMode value) {
             ((ZalveZa.UIControl.TSColumnFilterInfo)target).TextMode = value;
        }
        
        /// <summary>
        /// Sets the enNumberMode on the filter info.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNumberMode(object target, ZalveZa.UIControl.TSColumnFilterInfo.enNumberMode value) {
             ((ZalveZa.UIControl.TSColumnFilterInfo)target).NumberMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal AddDecimal(decimal left, decimal right) {
             // Decimal addition is always checked. A sum beyond the decimal range, such as
             // decimal.MaxValue plus 1, throws OverflowException instead of wrapping.
             return left + right;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal ToDecimal(int value) {
             // The implicit int-to-decimal conversion is exact for every int; for example, 7
             // becomes 7m with no fractional digits.
             return value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal DivideDecimal(decimal left, decimal right) {
             // A zero right operand throws DivideByZeroException. Otherwise the result is rounded
             // to decimal precision: DivideDecimal(ToDecimal(7), ToDecimal(2)) gives 3.5, while 1
             // divided by 3 gives 0.3333333333333333333333333333.
             return left / right;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.UIControl.TSColumnFilterInfo.enMaxMinType GetMaxMinType(object target) {
             // Reads MaxMinType from TSColumnFilterInfo. SetFilterMaxMinType copies it onto
             // ColumnFilterSettings.ColumnFilterCriteria, and GetFilterMaxMinType reads it back.
             return ((ZalveZa.UIControl.TSColumnFilterInfo)target).MaxMinType;
        }
        
        /// <summary>
        /// The target here is ColumnFilterSettings.ColumnFilterCriteria, not r.FilterCriteria as
        /// for the compare and value setters, so passing the other criteria type throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterMaxMinType(object target, ZalveZa.UIControl.TSColumnFilterInfo.enMaxMinType value) {
             ((ColumnFilterSettings.ColumnFilterCriteria)target).MaxMinType = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMaxItemCount(object target) {
             // MaxItemCount is the source for SetFilterMaxItemCount, which stores it under the
             // name ItemCount.
             return ((ZalveZa.UIControl.TSColumnFilterInfo)target).MaxItemCount;
        }
        
        /// <summary>
        /// Writes ItemCount with no range check, so zero or a negative count is stored as given and
        /// returned later by GetFilterMaxItemCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterMaxItemCount(object target, int value) {
             ((ColumnFilterSettings.ColumnFilterCriteria)target).ItemCount = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.UIControl.TSColumnFilterInfo.enMaxItemType GetMaxItemType(object target) {
             // Reads MaxItemType from TSColumnFilterInfo, to be copied by SetMaxItemType.
             return ((ZalveZa.UIControl.TSColumnFilterInfo)target).MaxItemType;
        }
        
        /// <summary>
        /// Despite lacking Filter in its name, this setter writes
        /// ColumnFilterSettings.ColumnFilterCriteria, not TSColumnFilterInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaxItemType(object target, ZalveZa.UIControl.TSColumnFilterInfo.enMaxItemType value) {
             ((ColumnFilterSettings.ColumnFilterCriteria)target).MaxItemType = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFilterMaxItemCount(object target) {
             // Reads back the ItemCount that SetFilterMaxItemCount writes.
             return ((ColumnFilterSettings.ColumnFilterCriteria)target).ItemCount;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.UIControl.TSColumnFilterInfo.enMaxItemType GetFilterMaxItemType(object target) {
             // Reads back the MaxItemType that SetMaxItemType writes.
             return ((ColumnFilterSettings.ColumnFilterCriteria)target).MaxItemType;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.UIControl.TSColumnFilterInfo.enMaxMinType GetFilterMaxMinType(object target) {
             // Reads back the MaxMinType that SetFilterMaxMinType writes.
             return ((ColumnFilterSettings.ColumnFilterCriteria)target).MaxMinType;
        }
        
        /// <summary>
        /// Sets the enDateMode on TSColumnFilterInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDateMode(object target, ZalveZa.UIControl.TSColumnFilterInfo.enDateMode value) {
             ((ZalveZa.UIControl.TSColumnFilterInfo)target).DateMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetToday() {
             // DateTime.Today is the local date at midnight with Kind Local, read fresh on each
             // call, so two calls on either side of midnight return different days.
             return System.DateTime.Today;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt(object value) {
             // Convert.ToInt32 on a string returns 0 for null and throws FormatException for text
             // like "12.5" or "abc". It throws OverflowException outside the int range, such as
             // "3000000000". A non-string value already throws on the cast.
             return System.Convert.ToInt32((string)value);
        }
        
        /// <summary>
        /// Reaches the protected Dispose(bool) overload because the helper lives inside
        /// ColumnFilterPopup. Passing true releases managed components as well as unmanaged ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object target, bool disposing) {
             ((ColumnFilterPopup)target).Dispose(disposing);
        }
        
        /// <summary>
        /// SuspendLayout increments a per-control counter, and layout stays deferred until as many
        /// ResumeLayout calls arrive. Each call here therefore needs a matching ResumeControlLayout
        /// or ResumeControlLayoutAgain on the same control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object target) {
             ((System.Windows.Forms.Control)target).SuspendLayout();
        }
        
        /// <summary>
        /// Same body as SuspendControlLayout; the name does not restrict it to panels, and any
        /// Control is accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendPanelLayout(object target) {
             ((System.Windows.Forms.Control)target).SuspendLayout();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object target) {
             // Returns the live ControlCollection, not a copy, so AddControl on the result changes
             // the control's children directly.
             return ((System.Windows.Forms.Control)target).Controls;
        }
        
        /// <summary>
        /// Adding a child that already has another parent moves it here rather than duplicating it.
        /// Adding it also makes the collection's owner its parent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object target, object value) {
             ((System.Windows.Forms.Control.ControlCollection)target).Add((System.Windows.Forms.Control)value);
        }
        
        /// <summary>
        /// Any Dock other than None lets the layout engine override some or all of the Location and
        /// Size set through SetLocation and SetSize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDock(object target, System.Windows.Forms.DockStyle value) {
             ((System.Windows.Forms.Control)target).Dock = value;
        }
        
        /// <summary>
        /// Location is measured from the parent's client area, not the screen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLocation(object target, System.Drawing.Point value) {
             ((System.Windows.Forms.Control)target).Location = value;
        }
        
        /// <summary>
        /// Name is the key that ControlCollection's string indexer and Find look up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object target, object value) {
             ((System.Windows.Forms.Control)target).Name = (string)value;
        }
        
        /// <summary>
        /// Size includes the control's border; a Dock or a parent's layout can change it
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSize(object target, System.Drawing.Size value) {
             ((System.Windows.Forms.Control)target).Size = value;
        }
        
        /// <summary>
        /// Among controls with the same parent, lower TabIndex values receive focus first when
        /// tabbing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object target, int value) {
             ((System.Windows.Forms.Control)target).TabIndex = value;
        }
        
        /// <summary>
        /// The cast accepts only a ToolStrip or a subclass of it; a plain Control throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGripStyle(object target, System.Windows.Forms.ToolStripGripStyle value) {
             ((System.Windows.Forms.ToolStrip)target).GripStyle = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object target) {
             // Returns the live item collection, like GetControls does for controls.
             return ((System.Windows.Forms.ToolStrip)target).Items;
        }
        
        /// <summary>
        /// AddRange needs a real ToolStripItem[]. An object[] fails the cast even if every element
        /// is a ToolStripItem. Items are added in array order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object target, object value) {
             ((System.Windows.Forms.ToolStripItemCollection)target).AddRange((System.Windows.Forms.ToolStripItem[])value);
        }
        
        /// <summary>
        /// Sets how the ToolStrip arranges its items, such as in rows, columns or flowing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLayoutStyle(object target, System.Windows.Forms.ToolStripLayoutStyle value) {
             ((System.Windows.Forms.ToolStrip)target).LayoutStyle = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Image GetPkResource() {
             // GetPkResource, GetPpResource, GetPqResource, GetPoResource, GetPrResource,
             // GetPnResource and GetPlResource each return the image from one Resources accessor,
             // adding no caching or copying of their own.
             return ZalveZa.Properties.Resources.GetMenuAsc();
        }
        
        /// <summary>
        /// A null value clears the item's image; any non-Image object throws on the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImage(object target, object value) {
             ((System.Windows.Forms.ToolStripItem)target).Image = (System.Drawing.Image)value;
        }
        
        /// <summary>
        /// Positions the image within the item's bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImageAlign(object target, System.Drawing.ContentAlignment value) {
             ((System.Windows.Forms.ToolStripItem)target).ImageAlign = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetMagentaColor() {
             // Pairs with SetImageTransparentColor: pixels of exactly this color in a
             // ToolStripItem image are drawn see-through.
             return System.Drawing.Color.Magenta;
        }
        
        /// <summary>
        /// Only exact matches become transparent; near-magenta pixels still show.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImageTransparentColor(object target, System.Drawing.Color value) {
             ((System.Windows.Forms.ToolStripItem)target).ImageTransparentColor = value;
        }
        
        /// <summary>
        /// Same as SetControlName but for ToolStripItem, which does not derive from Control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemName(object target, object value) {
             ((System.Windows.Forms.ToolStripItem)target).Name = (string)value;
        }
        
        /// <summary>
        /// Sets the item's size; the ToolStrip's layout style can still resize it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object target, System.Drawing.Size value) {
             ((System.Windows.Forms.ToolStripItem)target).Size = value;
        }
        
        /// <summary>
        /// Null is allowed through the cast and shows no text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemText(object target, object value) {
             ((System.Windows.Forms.ToolStripItem)target).Text = (string)value;
        }
        
        /// <summary>
        /// Each call adds one more subscription, so passing the same handler twice makes it run
        /// twice per click, and nothing here removes it. The value must be exactly an EventHandler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItemClick(object target, object value) {
             ((System.Windows.Forms.ToolStripItem)target).Click += (System.EventHandler)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Image GetPpResource() {
             return ZalveZa.Properties.Resources.GetMenuDesc();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Image GetPqResource() {
             return ZalveZa.Properties.Resources.GetMenuNon();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Image GetPoResource() {
             return ZalveZa.Properties.Resources.GetMenuClearSort();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Image GetPrResource() {
             return ZalveZa.Properties.Resources.GetMenuResetFilter();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Image GetPnResource() {
             return ZalveZa.Properties.Resources.GetMenuClearFilter();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItemMouseEnter(object target, object value) {
             ((System.Windows.Forms.ToolStripItem)target).MouseEnter += (System.EventHandler)value;
        }
        
        /// <summary>
        /// With CheckOnClick on, every click toggles the item's Checked state without any handler
        /// code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckOnClick(object target, bool value) {
             ((System.Windows.Forms.ToolStripMenuItem)target).CheckOnClick = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor() {
             // Color.Transparent has alpha 0, so anything painted with it shows what lies beneath.
             return System.Drawing.Color.Transparent;
        }
        
        /// <summary>
        /// Padding is the space inside the control's edges around its content.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPadding(object target, System.Windows.Forms.Padding value) {
             ((System.Windows.Forms.Control)target).Padding = value;
        }
        
        /// <summary>
        /// Casts to ButtonBase, so Button, CheckBox and RadioButton all qualify, but Label does
        /// not; Label uses SetLabelTextAlign.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextAlign(object target, System.Drawing.ContentAlignment value) {
             ((System.Windows.Forms.ButtonBase)target).TextAlign = value;
        }
        
        /// <summary>
        /// When true and visual styles are on, the button draws the theme background instead of its
        /// BackColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object target, bool value) {
             ((System.Windows.Forms.ButtonBase)target).UseVisualStyleBackColor = value;
        }
        
        /// <summary>
        /// Same duplicate-subscription rule as AddItemClick, but on Control.Click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlClick(object target, object value) {
             ((System.Windows.Forms.Control)target).Click += (System.EventHandler)value;
        }
        
        /// <summary>
        /// Anchor keeps the chosen edges at a fixed distance when the parent resizes. Setting it
        /// resets Dock to None.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAnchor(object target, System.Windows.Forms.AnchorStyles value) {
             ((System.Windows.Forms.Control)target).Anchor = value;
        }
        
        /// <summary>
        /// Only a TreeView is accepted; other controls with a BorderStyle throw on the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBorderStyle(object target, System.Windows.Forms.BorderStyle value) {
             ((System.Windows.Forms.TreeView)target).BorderStyle = value;
        }
        
        /// <summary>
        /// Shows a checkbox beside every node in the TreeView.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxes(object target, bool value) {
             ((System.Windows.Forms.TreeView)target).CheckBoxes = value;
        }
        
        /// <summary>
        /// False keeps the selected node highlighted after the tree loses focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHideSelection(object target, bool value) {
             ((System.Windows.Forms.TreeView)target).HideSelection = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetDarkRedColor() {
             // Returns DarkRed as a value for SetForeColor.
             return System.Drawing.Color.DarkRed;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object target, System.Drawing.Color value) {
             ((System.Windows.Forms.Control)target).ForeColor = value;
        }
        
        /// <summary>
        /// Casts to Label, separate from SetButtonTextAlign's ButtonBase cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object target, System.Drawing.ContentAlignment value) {
             ((System.Windows.Forms.Label)target).TextAlign = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Image GetPlResource() {
             return ZalveZa.Properties.Resources.GetMenuBack();
        }
        
        /// <summary>
        /// By default the background image is tiled across the control; null removes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBackgroundImage(object target, object value) {
             ((System.Windows.Forms.Control)target).BackgroundImage = (System.Drawing.Image)value;
        }
        
        /// <summary>
        /// The handler runs on every repaint, so it should only draw. The value must be exactly a
        /// PaintEventHandler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlPaint(object target, object value) {
             ((System.Windows.Forms.Control)target).Paint += (System.Windows.Forms.PaintEventHandler)value;
        }
        
        /// <summary>
        /// AutoScaleDimensions is the size the layout was built for. At run time controls scale by
        /// current size divided by this, so 6 by 13 built and 7 by 15 current widens by 7/6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object target, System.Drawing.SizeF value) {
             ((System.Windows.Forms.ContainerControl)target).AutoScaleDimensions = value;
        }
        
        /// <summary>
        /// Chooses what the scaling ratio is measured in, such as Font or Dpi; None turns scaling
        /// off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object target, System.Windows.Forms.AutoScaleMode value) {
             ((System.Windows.Forms.ContainerControl)target).AutoScaleMode = value;
        }
        
        /// <summary>
        /// ClientSize excludes the border and title bar, so the outer form ends up larger.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object target, System.Drawing.Size value) {
             ((System.Windows.Forms.Form)target).ClientSize = value;
        }
        
        /// <summary>
        /// False removes the system menu and the minimize, maximize and close buttons from the
        /// title bar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBox(object target, bool value) {
             ((System.Windows.Forms.Form)target).ControlBox = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object target) {
             // Same body as GetControls; both return the live collection.
             return ((System.Windows.Forms.Control)target).Controls;
        }
        
        /// <summary>
        /// Sets the kind of frame the form has, which also decides whether the user can resize it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object target, System.Windows.Forms.FormBorderStyle value) {
             ((System.Windows.Forms.Form)target).FormBorderStyle = value;
        }
        
        /// <summary>
        /// A zero width or height means no minimum in that dimension.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinimumSize(object target, System.Drawing.Size value) {
             ((System.Windows.Forms.Control)target).MinimumSize = value;
        }
        
        /// <summary>
        /// Same body as SetControlName; any Control is accepted, not just forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object target, object value) {
             ((System.Windows.Forms.Control)target).Name = (string)value;
        }
        
        /// <summary>
        /// Each call undoes one SuspendLayout. With false the counter drops but no layout runs;
        /// with true a pass runs once the counter reaches zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object target, bool performLayout) {
             ((System.Windows.Forms.Control)target).ResumeLayout(performLayout);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object target) {
             ((System.Windows.Forms.Control)target).PerformLayout();
        }
        
        /// <summary>
        /// Same body as ResumeControlLayout, with the same counting rule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayoutAgain(object target, bool performLayout) {
             ((System.Windows.Forms.Control)target).ResumeLayout(performLayout);
        }
        
    }
}
