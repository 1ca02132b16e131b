/*
 * Static helpers on the page class each take an untyped target, cast it to one WinForms or ZalveZa
 * type, and then set one property, call one method or return one value. They keep no state and
 * share none, so the order of calls is set entirely by the callers that build the page's toolbars,
 * text boxes, labels and item data. A target of the wrong type throws InvalidCastException at the
 * cast. A null target throws NullReferenceException once its member is reached. String and Font
 * casts pass null through unchanged.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Properties;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
	public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase
	{
		/// <summary>
		/// NoInlining keeps every helper as its own call that the JIT never merges into the caller.
		/// The cast is to the ITSEditorNew interface, so any implementer of it is accepted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grk(object e, EditorStyle o)
		{
			((ITSEditorNew)e).TSEditorStyle = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grl(object e, bool o)
		{
			((TSTextBox)e).WordWrap = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grm(object e, AnchorStyles o)
		{
			((Control)e).Anchor = o;
		}

		/// <summary>
		/// SystemColors.Desktop is read at call time, so the result follows the current Windows
		/// colour scheme rather than a fixed value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color grn()
		{
			return SystemColors.Desktop;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gro(object e, Color o)
		{
			((TSTextBox)e).BorderColor = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grp(object e, object o)
		{
			((Control)e).Font = (Font)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grq(object e, Color o)
		{
			((Control)e).ForeColor = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grr(object e, object o)
		{
			((TSTextBox)e).FormatString = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grs(object e, enTSTextBoxMemberType o)
		{
			((TSTextBox)e).ValueMember = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grt(object e, object o)
		{
			((Control)e).Text = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gru(object e, ContentAlignment o)
		{
			((Label)e).TextAlign = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grv(object e, bool o)
		{
			((GroupBox)e).TabStop = o;
		}

		/// <summary>
		/// This setter and those after it through gsg each write one TSItemInfo field. The values
		/// pass through unchanged, with no rounding or range check in these helpers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grw(object e, int value)
		{
			((TSItemInfo)e).DoorComputePriceMethod = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grx(object e, decimal value)
		{
			((TSItemInfo)e).DoorComputePriceMinArea = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gry(object e, decimal value)
		{
			((TSItemInfo)e).DoorPriceAddMinus = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void grz(object e, bool value)
		{
			((TSItemInfo)e).IsSpecial = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsa(object e, bool value)
		{
			((TSItemInfo)e).IsUnCommon = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsb(object e, decimal value)
		{
			((TSItemInfo)e).MaterialAmount = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsc(object e, decimal value)
		{
			((TSItemInfo)e).RepairPrice = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsd(object e, object o)
		{
			((TSItemInfo)e).RepairPrincipal = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gse(object e, object o)
		{
			((TSItemInfo)e).RepairResion = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsf(object e, decimal value)
		{
			((TSItemInfo)e).RoundAmount = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsg(object e, decimal value)
		{
			((TSItemInfo)e).RoundPrice = value;
		}

		/// <summary>
		/// The strip's own Items collection is returned as object. gsi casts it back to
		/// ToolStripItemCollection, so items added through it appear on that strip.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object gsh(object e)
		{
			return ((ToolStrip)e).Items;
		}

		/// <summary>
		/// The array cast means the argument must be a ToolStripItem array; a list or a single item
		/// fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsi(object e, object o)
		{
			((ToolStripItemCollection)e).AddRange((ToolStripItem[])o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsj(object e, object o)
		{
			((ERPToolButtonPerm)e).ButtonOperationCode = (string)o;
		}

		/// <summary>
		/// GetObject resolves the name for the current UI culture and returns null when nothing
		/// matches, so the caller must check and cast the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object gsk(object e, object o)
		{
			return ((System.Resources.ResourceManager)e).GetObject((string)o);
		}

		/// <summary>
		/// When this colour is passed to gsm, pixels of it in a toolbar image are drawn
		/// transparent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color gsl()
		{
			return Color.Magenta;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsm(object e, Color o)
		{
			((ToolStripItem)e).ImageTransparentColor = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsn(object e, object o)
		{
			((ToolStripItem)e).Name = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gso(object e, Size o)
		{
			((ToolStripItem)e).Size = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsp(object e, object o)
		{
			((ToolStripItem)e).Text = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsq(object e, TextImageRelation o)
		{
			((ToolStripItem)e).TextImageRelation = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsr(object e, ToolStripItemDisplayStyle o)
		{
			((ToolStripItem)e).DisplayStyle = o;
		}

		/// <summary>
		/// The result of Resources.azhb is returned typed as object, leaving the cast to the
		/// caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object gss()
		{
			return Resources.azhb();
		}

		/// <summary>
		/// AutoScaleDimensions here and AutoScaleMode in gsu together set the baseline that the
		/// container scales its children against.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gst(object e, SizeF o)
		{
			((ContainerControl)e).AutoScaleDimensions = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsu(object e, AutoScaleMode o)
		{
			((ContainerControl)e).AutoScaleMode = o;
		}

		/// <summary>
		/// The colour is opaque, with alpha 255, and takes red, green and blue in that order. Each
		/// must be in 0 to 255 or FromArgb throws ArgumentException; for example, (240, 240, 240)
		/// gives a light grey.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color gsv(int e, int o, int s)
		{
			return Color.FromArgb(e, o, s);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsw(object e, Color o)
		{
			((Control)e).BackColor = o;
		}

		/// <summary>
		/// The live child collection is returned, so adding to it parents the new controls to this
		/// control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object gsx(object e)
		{
			return ((Control)e).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsy(object e, object o)
		{
			((Control)e).Name = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gsz(object e, object o)
		{
			((UIPageBase)e).PageTitle = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gta(object e, Size o)
		{
			((Control)e).Size = o;
		}

		/// <summary>
		/// Passing true runs any layout that was deferred since SuspendLayout. gtc forces an extra
		/// layout pass, and gtd makes the same call as this helper.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gtb(object e, bool o)
		{
			((Control)e).ResumeLayout(performLayout: o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gtc(object e)
		{
			((Control)e).PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void gtd(object e, bool o)
		{
			((Control)e).ResumeLayout(performLayout: o);
		}
	}
}
