/*
 * Static helpers that each take untyped objects, cast them to a concrete WinForms, FastReport,
 * data or string type, and forward to one member of that type. NoInlining keeps every helper as
 * its own call instead of being merged into its caller. The cast is the only check: an argument of
 * the wrong type throws InvalidCastException, and a null target throws NullReferenceException.
 * Most helpers set up controls, grids, tab pages and the page itself in the usual sequence of
 * suspend layout, begin init, set properties, add handlers, then resume layout and end init.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FastReport;
using ZalveZa.Controls;
using ZalveZa.ReportExt;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    /// <summary>
    /// 报表模板配置
    /// </summary>
    public partial class ReportTemplateConfig : UIPageBase, IReportTemplateConfig
    {
        /// <summary>
        /// Gives the Name of any FastReport report object, since the cast is to the shared Base
        /// type rather than to a specific band or element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportObjectName(object reportObject)
        {
            return ((FastReport.Base)reportObject).Name;
        }

        /// <summary>
        /// A null format throws ArgumentNullException, and a placeholder index above {2} throws
        /// FormatException; for example "{0}-{1}-{2}" with "a", 1, 2 yields "a-1-2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatThree(object format, object arg0, object arg1, object arg2)
        {
            return string.Format((string)format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Reads the name under which the column is found in its DataTable's Columns collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object column)
        {
            return ((DataColumn)column).ColumnName;
        }

        /// <summary>
        /// Passes all three arguments on unchanged, so the meaning of index and value is decided by
        /// hll alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeIndexed(object target, int index, object value)
        {
            hll(target, index, value);
        }

        /// <summary>
        /// Uses the culture-sensitive string overload; a null suffix throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEndsWith(object text, object suffix)
        {
            return ((string)text).EndsWith((string)suffix);
        }

        /// <summary>
        /// Every occurrence is replaced; a null or empty oldValue throws, while a null newValue
        /// simply removes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TextReplace(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// Only a List&lt;string&gt; is accepted; any other list type fails the cast even if it
        /// holds strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        /// <summary>
        /// A null format throws, and a format that names {1} or higher throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatOne(object format, object arg0)
        {
            return string.Format((string)format, arg0);
        }

        /// <summary>
        /// Calls the page's own Dispose(bool); passing true also releases the managed components it
        /// owns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposePage(object page, bool disposing)
        {
            ((ReportTemplateConfig)page).Dispose(disposing);
        }

        /// <summary>
        /// Must be balanced by ResumeControlLayout on the same control, or layout stays deferred
        /// for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Begins batched initialization; the matching EndInitComponent must follow once all
        /// properties are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitComponent(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// Same call as SuspendControlLayout, kept separate for the page itself; ResumePageLayout
        /// is its pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendPageLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object control, int tabIndex)
        {
            ((Control)control).TabIndex = tabIndex;
        }

        /// <summary>
        /// A non-string text argument fails the cast; a null one is accepted and passed through to
        /// Text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        /// <summary>
        /// A null handler leaves the Click event unchanged, because adding null to an event
        /// subscribes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAnchor(object control, AnchorStyles anchor)
        {
            ((Control)control).Anchor = anchor;
        }

        /// <summary>
        /// Returns the live collection, so controls added to it through AddChildControl appear on
        /// the control at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a control that already belongs to another parent moves it to this collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// The handler must be an EventHandler; any other delegate type fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSelectedIndexChangedHandler(object tabControl, object handler)
        {
            ((TabControl)tabControl).SelectedIndexChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageLocation(object tabPage, Point location)
        {
            ((TabPage)tabPage).Location = location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object control, Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageTabIndex(object tabPage, int tabIndex)
        {
            ((TabPage)tabPage).TabIndex = tabIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageUseVisualStyleBackColor(object tabPage, bool value)
        {
            ((TabPage)tabPage).UseVisualStyleBackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowUserToDeleteRows(object grid, bool value)
        {
            ((DataGridView)grid).AllowUserToDeleteRows = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowUserToOrderColumns(object grid, bool value)
        {
            ((DataGridView)grid).AllowUserToOrderColumns = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        /// <summary>
        /// Sets a property of the grid extension type, so only a TSDataGridViewExt grid is accepted
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridIncludeNCodeForbidden(object grid, bool value)
        {
            ((TSDataGridViewExt)grid).IncludeNCodeForbidden = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridReadOnly(object grid, bool value)
        {
            ((DataGridView)grid).ReadOnly = value;
        }

        /// <summary>
        /// The template is shared by rows the grid creates later, so its Height set through
        /// SetRowHeight becomes the default height of new rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowTemplate(object grid)
        {
            return ((DataGridView)grid).RowTemplate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeight(object row, int height)
        {
            ((DataGridViewRow)row).Height = height;
        }

        /// <summary>
        /// Only a DataGridViewCellEventHandler is accepted; its arguments carry the row and column
        /// of the double-clicked cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCellDoubleClickHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellDoubleClick += (DataGridViewCellEventHandler)handler;
        }

        /// <summary>
        /// Handlers added here run after each rebinding of the grid's data source, which makes them
        /// a point for adjusting columns once data is present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataBindingCompleteHandler(object grid, object handler)
        {
            ((DataGridView)grid).DataBindingComplete += (DataGridViewBindingCompleteEventHandler)handler;
        }

        /// <summary>
        /// Alpha is fixed at 255, so the color is always opaque; any component outside 0 to 255
        /// throws ArgumentException, and (255, 0, 0) gives opaque red.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromRgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        /// <summary>
        /// These are the dimensions at design time; the scale factor is the ratio of the current
        /// dimensions to them, so 6 by 12 against 7 by 14 scales by about 1.17.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object container, SizeF dimensions)
        {
            ((ContainerControl)container).AutoScaleDimensions = dimensions;
        }

        /// <summary>
        /// The mode decides whether the dimensions above are compared as font sizes or as display
        /// DPI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        /// <summary>
        /// Passing true runs any layout deferred since SuspendControlLayout straight away; false
        /// leaves it for the next layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Ends the batched initialization started by BeginInitComponent, so the component can
        /// apply the values it was given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitComponent(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Pairs with SuspendPageLayout and is the last layout step for the page itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumePageLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }
    }
}
