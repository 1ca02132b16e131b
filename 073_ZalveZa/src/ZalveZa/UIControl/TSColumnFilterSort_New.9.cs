/*
 * Static helpers that take untyped object arguments, cast them to concrete filter, popup or
 * WinForms types, and read or write one member each, so callers can work through object
 * references. The filter helpers come in two mirrored directions. Get* reads a TSColumnFilterInfo
 * and the matching Apply* writes a FilterCriteria or ColumnFilterCriteria. GetAdapter* reads those
 * criteria objects and the matching Set* writes the value back onto a TSColumnFilterInfo. The rest
 * wrap decimal arithmetic, the current date, integer parsing, popup cancel arguments, resource
 * images, and the control property, event and layout calls that build the popup's menus, tree,
 * buttons and form. Every cast throws InvalidCastException when the argument has another runtime
 * type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Properties;
using ZalveZa;
using ColumnFilterSettings;
using r;

namespace ZalveZa.UIControl
{
    public partial class TSColumnFilterSort_New : PopupWindow
    {
        /// <summary>
        /// Casting null to IDisposable succeeds, so a null target only fails at the Dispose call,
        /// with a NullReferenceException.
        /// </summary>
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }

        /// <summary>
        /// Copies a compare mode onto the first condition of a FilterCriteria; it pairs with
        /// GetCompareFirst, which reads the same slot from a TSColumnFilterInfo.
        /// </summary>
        internal static void ApplyCompareMode(object target, TSColumnFilterInfo.enCompareMode value)
        {
            ((FilterCriteria)target).CompareFirst = value;
        }

        internal static TSColumnFilterInfo.enCompareMode GetCompareFirst(object target)
        {
            // This is the read side of the first-condition copy from the info object to the
            // criteria; pass the result to ApplyCompareMode.
            return ((TSColumnFilterInfo)target).CompareFirst;
        }

        internal static object GetValueFirst(object target)
        {
            // Returns the value as object so it can go straight to ApplyValueText, which casts it
            // back to string.
            return ((TSColumnFilterInfo)target).ValueFirst;
        }

        /// <summary>
        /// The string cast lets null through as null but throws InvalidCastException for any
        /// non-string value, such as a boxed number.
        /// </summary>
        internal static void ApplyValueText(object target, object value)
        {
            ((FilterCriteria)target).ValueFirst = (string)value;
        }

        internal static bool GetIsAnd(object target)
        {
            // Tells whether the two conditions are joined with AND; ApplyIsAnd carries the flag
            // over to the criteria.
            return ((TSColumnFilterInfo)target).IsAnd;
        }

        internal static void ApplyIsAnd(object target, bool value)
        {
            ((FilterCriteria)target).IsAnd = value;
        }

        internal static TSColumnFilterInfo.enCompareMode GetCompareSecond(object target)
        {
            // The second-condition helpers follow the same pattern as the first condition: read
            // from the info object, write to the criteria.
            return ((TSColumnFilterInfo)target).CompareSecond;
        }

        internal static void ApplyCompareSecond(object target, TSColumnFilterInfo.enCompareMode value)
        {
            ((FilterCriteria)target).CompareSecond = value;
        }

        internal static object GetValueSecond(object target)
        {
            return ((TSColumnFilterInfo)target).ValueSecond;
        }

        internal static void ApplySecondValueText(object target, object value)
        {
            ((FilterCriteria)target).ValueSecond = (string)value;
        }

        /// <summary>
        /// The reverse direction starts here: GetAdapter* readers take a FilterCriteria and pair
        /// with Set* writers on TSColumnFilterInfo, so edited criteria can be stored back into the
        /// info object.
        /// </summary>
        internal static TSColumnFilterInfo.enCompareMode GetAdapterCompareFirst(object target)
        {
            return ((FilterCriteria)target).CompareFirst;
        }

        internal static void SetCompareFirst(object target, TSColumnFilterInfo.enCompareMode value)
        {
            ((TSColumnFilterInfo)target).CompareFirst = value;
        }

        internal static object GetAdapterValueFirst(object target)
        {
            return ((FilterCriteria)target).ValueFirst;
        }

        /// <summary>
        /// Same string-cast rule as ApplyValueText: null is stored as null, and any other
        /// non-string type throws.
        /// </summary>
        internal static void SetValueFirst(object target, object value)
        {
            ((TSColumnFilterInfo)target).ValueFirst = (string)value;
        }

        internal static bool GetAdapterIsAnd(object target)
        {
            return ((FilterCriteria)target).IsAnd;
        }

        internal static void SetIsAnd(object target, bool value)
        {
            ((TSColumnFilterInfo)target).IsAnd = value;
        }

        internal static TSColumnFilterInfo.enCompareMode GetAdapterCompareSecond(object target)
        {
            return ((FilterCriteria)target).CompareSecond;
        }

        internal static void SetCompareSecond(object target, TSColumnFilterInfo.enCompareMode value)
        {
            ((TSColumnFilterInfo)target).CompareSecond = value;
        }

        internal static object GetAdapterValueSecond(object target)
        {
            return ((FilterCriteria)target).ValueSecond;
        }

        internal static void SetValueSecond(object target, object value)
        {
            ((TSColumnFilterInfo)target).ValueSecond = (string)value;
        }

        /// <summary>
        /// The text and number modes have only setters in this class; nothing here reads them back
        /// from the info object.
        /// </summary>
        internal static void SetTextMode(object target, TSColumnFilterInfo.enTextMode value)
        {
            ((TSColumnFilterInfo)target).TextMode = value;
        }

        internal static void SetNumberMode(object target, TSColumnFilterInfo.enNumberMode value)
        {
            ((TSColumnFilterInfo)target).NumberMode = value;
        }

        internal static decimal AddDecimal(decimal left, decimal right)
        {
            // Decimal addition is always overflow-checked, so a sum beyond the decimal range
            // throws OverflowException instead of wrapping.
            return left + right;
        }

        internal static decimal ToDecimal(int value)
        {
            // Every int fits exactly in a decimal, so this conversion never loses precision; for
            // example, 3 becomes 3m.
            return (decimal)value;
        }

        internal static decimal DivideDecimal(decimal left, decimal right)
        {
            // A zero right operand throws DivideByZeroException; otherwise the quotient is rounded
            // to decimal precision, so 1m / 3m gives 0.3333333333333333333333333333.
            return left / right;
        }

        internal static TSColumnFilterInfo.enMaxMinType GetMaxMinType(object target)
        {
            return ((TSColumnFilterInfo)target).MaxMinType;
        }

        /// <summary>
        /// Writes to a ColumnFilterCriteria, which is a different cast target from the
        /// FilterCriteria used by the compare-mode helpers.
        /// </summary>
        internal static void ApplyMaxMinType(object target, TSColumnFilterInfo.enMaxMinType value)
        {
            ((ColumnFilterCriteria)target).MaxMinType = value;
        }

        internal static int GetMaxItemCount(object target)
        {
            return ((TSColumnFilterInfo)target).MaxItemCount;
        }

        /// <summary>
        /// The count moves between members with different names: MaxItemCount on the info object
        /// and ItemCount on the criteria; GetAdapterMaxItemCount reads ItemCount back.
        /// </summary>
        internal static void ApplyMaxItemCount(object target, int value)
        {
            ((ColumnFilterCriteria)target).ItemCount = value;
        }

        internal static TSColumnFilterInfo.enMaxItemType GetMaxItemType(object target)
        {
            return ((TSColumnFilterInfo)target).MaxItemType;
        }

        internal static void ApplyMaxItemType(object target, TSColumnFilterInfo.enMaxItemType value)
        {
            ((ColumnFilterCriteria)target).MaxItemType = value;
        }

        internal static int GetAdapterMaxItemCount(object target)
        {
            // Reads ItemCount from the criteria object; together with the two readers below, it
            // forms the criteria-to-info direction for the max-item and max/min settings.
            return ((ColumnFilterCriteria)target).ItemCount;
        }

        internal static TSColumnFilterInfo.enMaxItemType GetAdapterMaxItemType(object target)
        {
            return ((ColumnFilterCriteria)target).MaxItemType;
        }

        internal static TSColumnFilterInfo.enMaxMinType GetAdapterMaxMinType(object target)
        {
            return ((ColumnFilterCriteria)target).MaxMinType;
        }

        internal static void SetDateMode(object target, TSColumnFilterInfo.enDateMode value)
        {
            ((TSColumnFilterInfo)target).DateMode = value;
        }

        internal static DateTime GetToday()
        {
            // DateTime.Today is the local date with its time part set to midnight.
            return DateTime.Today;
        }

        internal static int ParseInt(object text)
        {
            // Convert.ToInt32 on a string returns 0 for null, throws FormatException for text that
            // is not an integer, and throws OverflowException outside the Int32 range; "42" gives
            // 42.
            return Convert.ToInt32((string)text);
        }

        internal static bool GetVisible(object item)
        {
            // Visible is true only when the item and its parent strip are actually displayed, not
            // merely when the item's own flag is set.
            return ((ToolStripItem)item).Visible;
        }

        internal static object GetOwner(object item)
        {
            // Owner is the ToolStrip that holds the item, or null if the item has not been added
            // to one.
            return ((ToolStripItem)item).Owner;
        }

        internal static Rectangle GetBounds(object control)
        {
            // Bounds are in the parent's client coordinates, or in screen coordinates for a
            // top-level form.
            return ((Control)control).Bounds;
        }

        internal static Point GetCursorLocation(object args)
        {
            return ((PopupCancelEventArgs)args).CursorLocation;
        }

        /// <summary>
        /// Sets the Cancel flag on the popup cancel arguments; GetCursorLocation reads from the
        /// same argument type.
        /// </summary>
        internal static void SetCancel(object args, bool value)
        {
            ((PopupCancelEventArgs)args).Cancel = value;
        }

        /// <summary>
        /// Calls the protected Dispose(bool), which is reachable because this helper belongs to the
        /// same class; passing true also releases managed components.
        /// </summary>
        internal static void DisposeForm(object form, bool disposing)
        {
            ((TSColumnFilterSort_New)form).Dispose(disposing);
        }

        /// <summary>
        /// Each suspend call must be matched by ResumeControlLayout or ResumeContainerLayout on the
        /// same control, or layout stays deferred; both suspend helpers have identical bodies.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SuspendContainerLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// With CheckOnClick set to true, each click toggles the menu item's Checked state.
        /// </summary>
        internal static void SetCheckOnClick(object item, bool value)
        {
            ((ToolStripMenuItem)item).CheckOnClick = value;
        }

        /// <summary>
        /// AddRange needs a ToolStripItem[]; any other array type throws InvalidCastException at
        /// the cast.
        /// </summary>
        internal static void AddToolStripItems(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        internal static void SetItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static void SetItemSize(object item, Size size)
        {
            ((ToolStripItem)item).Size = size;
        }

        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        /// <summary>
        /// Handlers are added with +=, so calling one of these helpers twice with the same delegate
        /// makes it run twice per event.
        /// </summary>
        internal static void AddMouseEnterHandler(object item, object handler)
        {
            ((ToolStripItem)item).MouseEnter += (EventHandler)handler;
        }

        internal static void AddClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        internal static void AddMouseDownHandler(object item, object handler)
        {
            ((ToolStripItem)item).MouseDown += (MouseEventHandler)handler;
        }

        internal static System.Drawing.Image GetResourceIcon()
        {
            return Resources.GetMenuNon();
        }

        internal static void SetItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void SetItemImageAlign(object item, ContentAlignment align)
        {
            ((ToolStripItem)item).ImageAlign = align;
        }

        internal static Color GetMagenta()
        {
            return Color.Magenta;
        }

        /// <summary>
        /// Pixels of the given color in the item image are drawn transparent; GetMagenta supplies a
        /// color for this.
        /// </summary>
        internal static void SetItemImageTransparentColor(object item, Color color)
        {
            ((ToolStripItem)item).ImageTransparentColor = color;
        }

        internal static void SetTreeBorderStyle(object tree, BorderStyle style)
        {
            ((TreeView)tree).BorderStyle = style;
        }

        /// <summary>
        /// With CheckBoxes set to true, a check box is drawn beside every node.
        /// </summary>
        internal static void SetTreeCheckBoxes(object tree, bool value)
        {
            ((TreeView)tree).CheckBoxes = value;
        }

        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        /// <summary>
        /// With HideSelection set to false, the selected node stays highlighted after the tree
        /// loses focus.
        /// </summary>
        internal static void SetTreeHideSelection(object tree, bool value)
        {
            ((TreeView)tree).HideSelection = value;
        }

        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static void SetControlTabIndex(object control, int index)
        {
            ((Control)control).TabIndex = index;
        }

        internal static System.Drawing.Image GetResourceButtonImage()
        {
            return Resources.GetMenuClearFilter();
        }

        internal static System.Drawing.Image GetResourceMenuImage()
        {
            return Resources.GetMenuResetFilter();
        }

        internal static System.Drawing.Image GetResourceArrowImage()
        {
            return Resources.GetMenuClearSort();
        }

        internal static System.Drawing.Image GetResourceCheckImage()
        {
            return Resources.GetMenuDesc();
        }

        internal static System.Drawing.Image GetResourceFilterImage()
        {
            return Resources.GetMenuAsc();
        }

        internal static void SetToolStripGripStyle(object strip, ToolStripGripStyle style)
        {
            ((ToolStrip)strip).GripStyle = style;
        }

        internal static object GetToolStripItems(object strip)
        {
            // Returns the strip's ToolStripItemCollection as object, in the form AddToolStripItems
            // expects for its items argument.
            return ((ToolStrip)strip).Items;
        }

        internal static void SetToolStripLayoutStyle(object strip, ToolStripLayoutStyle style)
        {
            ((ToolStrip)strip).LayoutStyle = style;
        }

        internal static object GetControlControls(object control)
        {
            // Returns the ControlCollection that AddControlToCollection casts back;
            // GetFormControls has the same body.
            return ((Control)control).Controls;
        }

        internal static void AddControlToCollection(object collection, object control)
        {
            ((Control.ControlCollection)collection).Add((Control)control);
        }

        internal static void SetControlPadding(object control, Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        /// <summary>
        /// Anchor keeps the chosen edges at fixed distances from the parent when it resizes; Anchor
        /// and Dock override each other, so set only the one you need.
        /// </summary>
        internal static void SetControlAnchor(object control, AnchorStyles anchor)
        {
            ((Control)control).Anchor = anchor;
        }

        /// <summary>
        /// When set to true, the button background is drawn with the current visual style instead
        /// of its BackColor.
        /// </summary>
        internal static void SetButtonUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void AddControlClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static Color GetDarkRed()
        {
            return Color.DarkRed;
        }

        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void SetLabelTextAlign(object label, ContentAlignment align)
        {
            ((Label)label).TextAlign = align;
        }

        internal static System.Drawing.Image GetResourceBackgroundImage()
        {
            return Resources.GetMenuBack();
        }

        internal static void SetControlBackgroundImage(object control, object image)
        {
            ((Control)control).BackgroundImage = (Image)image;
        }

        internal static void AddControlPaintHandler(object control, object handler)
        {
            ((Control)control).Paint += (PaintEventHandler)handler;
        }

        internal static void SetButtonTextAlign(object button, ContentAlignment align)
        {
            ((ButtonBase)button).TextAlign = align;
        }

        /// <summary>
        /// AutoScaleDimensions records the design-time font or DPI size, which AutoScaleMode
        /// compares against the runtime value to rescale the form.
        /// </summary>
        internal static void SetContainerAutoScaleDimensions(object container, SizeF dimensions)
        {
            ((ContainerControl)container).AutoScaleDimensions = dimensions;
        }

        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        /// <summary>
        /// ClientSize excludes the border and title bar, so the outer form ends up larger than this
        /// size.
        /// </summary>
        internal static void SetFormClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        /// <summary>
        /// Setting this to false removes the title-bar control box, including the close button.
        /// </summary>
        internal static void SetFormControlBox(object form, bool value)
        {
            ((Form)form).ControlBox = value;
        }

        internal static object GetFormControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetFormBorderStyle2(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        /// <summary>
        /// The control cannot be resized below this size.
        /// </summary>
        internal static void SetControlMinimumSize(object control, Size size)
        {
            ((Control)control).MinimumSize = size;
        }

        internal static void SetFormName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        /// <summary>
        /// Passing true runs any layout requests queued while layout was suspended; false leaves
        /// them for a later PerformControlLayout call.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Same body as ResumeControlLayout; it ends a suspension started by either suspend helper.
        /// </summary>
        internal static void ResumeContainerLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }
    }
}
