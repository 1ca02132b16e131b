/*
 * Static helpers that each take a component as object, cast it to the needed WinForms or ZalveZa
 * control type, and then set one property or run one layout or init call. None of them keeps
 * state, and the only instance field is a text box the page can pass to them. Each cast is
 * explicit, so a component of the wrong type throws InvalidCastException at the call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.UIControl.Grid;
using TSBmp = ZalveZa.BaseType.Bitmaps.Bitmaps;

namespace ZalveZa.SM
{
	public partial class SMSalesOrderDetailChildItem_b : UIPageBase
	{
		/// <summary>
		/// Text box of this page; the TSTextBox setters below take it as object and cast it back.
		/// </summary>
		private TSTextBox  textBox1;

		internal static void SetAnchor(object control, AnchorStyles value)
		{
			((Control)control).Anchor = value;
		}

		internal static Color GetDesktopColor()
		{
			// SystemColors.Desktop follows the current Windows colour scheme, so the returned
			// colour can differ between machines.
			return SystemColors.Desktop;
		}

		internal static void SetBorderColor(object textBox, Color value)
		{
			((TSTextBox)textBox).BorderColor = value;
		}

		internal static void SetCanBeEmpty(object textBox, bool value)
		{
			((TSTextBox)textBox).CanBeEmpty = value;
		}

		/// <summary>
		/// The value is cast with (string), so null sets Caption to null, while any non-string
		/// value throws InvalidCastException.
		/// </summary>
		internal static void SetCaption(object textBox, object value)
		{
			((TSTextBox)textBox).Caption = (string)value;
		}

		internal static Color GetBlackColor()
		{
			return Color.Black;
		}

		internal static void SetForeColor(object control, Color value)
		{
			((Control)control).ForeColor = value;
		}

		internal static void SetFormatString(object textBox, object value)
		{
			((TSTextBox)textBox).FormatString = (string)value;
		}

		internal static void SetIncludeNCodeForbidden(object editor, bool value)
		{
			((TSEditor)editor).IncludeNCodeForbidden = value;
		}

		internal static void SetNCodeClassID(object editor, int value)
		{
			((TSEditor)editor).NCodeClassID = value;
		}

		internal static void SetPromptBizObjID(object editor, int value)
		{
			((TSEditor)editor).PromptBizObjID = value;
		}

		internal static void SetResetInputPromptDataNextTime(object editor, bool value)
		{
			((TSEditor)editor).ResetInputPromptDataNextTime = value;
		}

		internal static void SetSelectionStart(object textBox, int value)
		{
			((TSTextBox)textBox).SelectionStart = value;
		}

		internal static void SetShowImageBox(object textBox, bool value)
		{
			((TSTextBox)textBox).ShowImageBox = value;
		}

		internal static void SetText(object textBox, object value)
		{
			((TSTextBox)textBox).Text = (string)value;
		}

		internal static void SetValueMember(object textBox, enTSTextBoxMemberType value)
		{
			((TSTextBox)textBox).ValueMember = value;
		}

		internal static void SetWordWrap(object textBox, bool value)
		{
			((TSTextBox)textBox).WordWrap = value;
		}

		/// <summary>
		/// AutoScaleDimensions records the font or DPI size the layout was made at; together with
		/// AutoScaleMode it lets the container rescale its children when the runtime size differs.
		/// </summary>
		internal static void SetAutoScaleDimensions(object container, SizeF value)
		{
			((ContainerControl)container).AutoScaleDimensions = value;
		}

		internal static void SetAutoScaleMode(object container, AutoScaleMode value)
		{
			((ContainerControl)container).AutoScaleMode = value;
		}

		internal static void SetName(object control, object value)
		{
			((Control)control).Name = (string)value;
		}

		internal static void SetPageTitle(object page, object value)
		{
			((UIPageBase)page).PageTitle = (string)value;
		}

		internal static void SetSize(object control, Size value)
		{
			((Control)control).Size = value;
		}

		/// <summary>
		/// Passing true runs a layout pass at once, while false only lifts the suspension.
		/// </summary>
		internal static void ResumeLayoutOf(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformLayoutOf(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// The component must implement ISupportInitialize, or the cast throws.
		/// </summary>
		internal static void EndInitOf(object component)
		{
			((ISupportInitialize)component).EndInit();
		}

		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}
	}
}
