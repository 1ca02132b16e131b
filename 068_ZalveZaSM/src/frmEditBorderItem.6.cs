/*
 * Gathers small static helpers that each take a control, tool-strip item, resource manager or
 * editor as a plain object, cast it to a concrete WinForms or ZalveZa type, and read or assign one
 * property. Because targets arrive as object, the casts do all the type checking: a wrong type
 * throws InvalidCastException at run time, and a null target throws NullReferenceException when
 * the member is touched. String and Font values are cast as well, so a null value passes through
 * and is assigned as null. Several pairs have identical bodies, so either one of a pair works on
 * any Control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using System.Drawing;
using CYSAREX.PE;
namespace ZalveZa.SM
{
    public partial class frmEditBorderItem : UIPageBase
    {
        /// <summary>
        /// NoInlining on this and every helper below stops the JIT from folding it into its caller,
        /// so each helper stays a separate frame in stack traces and a failing cast points at the
        /// exact setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, Size value)
        {
            ((Control)control).Size = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object control, int value)
        {
            ((Control)control).TabIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object value)
        {
            ((Control)control).Text = (string)value;
        }

        /// <summary>
        /// Returns the strip's live ToolStripItemCollection typed as object, meant to be handed to
        /// AddToolStripItemRange; changes made to it show on the strip itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// The value must be an array whose runtime type converts to ToolStripItem[]: a
        /// ToolStripButton[] passes through array covariance, but an object[] holding the same
        /// buttons throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemRange(object items, object value)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])value);
        }

        /// <summary>
        /// Works only on ERPToolButtonPerm instances, not on plain tool-strip buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonOperationCode(object button, object value)
        {
            ((ERPToolButtonPerm)button).ButtonOperationCode = (string)value;
        }

        /// <summary>
        /// ResourceManager.GetObject returns null for a name it does not find, and the result is
        /// untyped, so callers must cast it, for example to an Image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name)
        {
            return ((ResourceManager)resources).GetObject((string)name);
        }

        /// <summary>
        /// Supplies the colour that SetImageTransparentColor usually receives, so magenta pixels in
        /// a tool-strip image are drawn as transparent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageTransparentColor(object item, Color value)
        {
            ((ToolStripItem)item).ImageTransparentColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object item, object value)
        {
            ((ToolStripItem)item).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemSize(object item, Size value)
        {
            ((ToolStripItem)item).Size = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object item, object value)
        {
            ((ToolStripItem)item).Text = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextImageRelation(object item, TextImageRelation value)
        {
            ((ToolStripItem)item).TextImageRelation = value;
        }

        /// <summary>
        /// The setters from here to SetValueMember cast to TSTextBox or TSEditor as written in each
        /// body, so the target must be that type or derive from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCodeColumnName(object textBox, object value)
        {
            ((TSTextBox)textBox).CodeColumnName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIDColumnName(object textBox, object value)
        {
            ((TSTextBox)textBox).IDColumnName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIncludeNCodeForbidden(object editor, bool value)
        {
            ((TSEditor)editor).IncludeNCodeForbidden = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNCodeClassID(object editor, int value)
        {
            ((TSEditor)editor).NCodeClassID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPromptBizObjID(object editor, int value)
        {
            ((TSEditor)editor).PromptBizObjID = value;
        }

        /// <summary>
        /// The enum parameters are assigned as given; any range check is up to the TSTextBox
        /// property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPromptButtonType(object textBox, enPromptButtonType value)
        {
            ((TSTextBox)textBox).PromptButtonType = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetResetInputPromptDataNextTime(object editor, bool value)
        {
            ((TSEditor)editor).ResetInputPromptDataNextTime = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionStart(object textBox, int value)
        {
            ((TSTextBox)textBox).SelectionStart = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowImageBox(object textBox, bool value)
        {
            ((TSTextBox)textBox).ShowImageBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextColumnName(object textBox, object value)
        {
            ((TSTextBox)textBox).TextColumnName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTSValueType(object textBox, enTSTextBoxValueType value)
        {
            ((TSTextBox)textBox).TSValueType = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWordWrap(object textBox, bool value)
        {
            ((TSTextBox)textBox).WordWrap = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValueMember(object textBox, enTSTextBoxMemberType value)
        {
            ((TSTextBox)textBox).ValueMember = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object value)
        {
            ((Control)control).Font = (Font)value;
        }

        /// <summary>
        /// Requires a Label; any other control type fails the cast even though it has a Text
        /// property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object label, ContentAlignment value)
        {
            ((Label)label).TextAlign = value;
        }

        /// <summary>
        /// Sets TabStop on a GroupBox, which decides whether the box itself can take focus when the
        /// user tabs through the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        /// <summary>
        /// Casts to ContainerControl, so it applies to forms and pages but not to plain controls;
        /// WinForms scales the layout by comparing these dimensions with the current ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object container, SizeF value)
        {
            ((ContainerControl)container).AutoScaleDimensions = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, AutoScaleMode value)
        {
            ((ContainerControl)container).AutoScaleMode = value;
        }

        /// <summary>
        /// Returns the live ControlCollection, so adding to it makes the added controls children of
        /// this control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Same body as SetControlName; the different name only marks its use on the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        /// <summary>
        /// Casts to UIPageBase, the base of this class, so it works on this page and on any other
        /// page of that type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageTitle(object page, object value)
        {
            ((UIPageBase)page).PageTitle = (string)value;
        }

        /// <summary>
        /// Same body as SetControlSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormSize(object control, Size value)
        {
            ((Control)control).Size = value;
        }

        /// <summary>
        /// With false, layout is re-enabled but pending changes are not applied; a following
        /// PerformControlLayout then runs one layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Forces an immediate layout pass even if no layout was pending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Same body as ResumeControlLayout, named for the form-level call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Same body as PerformControlLayout, named for the form-level call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
