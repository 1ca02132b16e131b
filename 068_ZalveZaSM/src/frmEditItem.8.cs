/*
 * Static helpers for frmEditItem that each take a control as a plain object, cast it to a Windows
 * Forms or ZalveZa control type, and make one property assignment, event subscription or layout
 * call on it. They keep no state, and every effect lands on the control passed in. If the object
 * is not of the cast type, the cast throws InvalidCastException. Each helper is marked NoInlining,
 * so the JIT keeps it as a separate call instead of folding it into its caller. The last helpers
 * wrap the calls that close a layout batch: EndInit, ResumeLayout and PerformLayout.
 */
namespace ZalveZa.SM
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZENROVIO.Base;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;

    public partial class frmEditItem : UIPageBase
    {
        /// <summary>
        /// Adds o as a LinkClicked subscriber, and o must be a LinkLabelLinkClickedEventHandler
        /// delegate or the cast throws. Calling this twice with the same handler subscribes it
        /// twice, so it then runs twice per click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinkClickedHandler(object e, object o)
        {
            ((LinkLabel) e).LinkClicked += (LinkLabelLinkClickedEventHandler) o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object e, ContentAlignment o)
        {
            ((Label) e).TextAlign = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object e, bool o)
        {
            ((GroupBox) e).TabStop = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkBehavior(object e, LinkBehavior o)
        {
            ((LinkLabel) e).LinkBehavior = o;
        }

        /// <summary>
        /// This casts to TSPicture, while the zoom, image-name and load-prompt helpers cast to
        /// TSPictureZoomer, so the object passed must be of, or derive from, the type each helper
        /// names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDeleteButtonVisible(object e, bool o)
        {
            ((TSPicture) e).DeleteButtonVisible = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoubleClickViewPicture(object e, bool o)
        {
            ((TSPictureZoomer) e).DoubleClickViewPicture = o;
        }

        /// <summary>
        /// A null o casts to a null string without throwing, while any non-string object throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageName(object e, object o)
        {
            ((TSPictureZoomer) e).ImageName = (string) o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLeftButton4Select(object e, bool o)
        {
            ((TSPictureZoomer) e).LeftButton4Select = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLoadButtonVisible(object e, bool o)
        {
            ((TSPicture) e).LoadButtonVisible = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLoadFilePromptSize(object e, int o)
        {
            ((TSPictureZoomer) e).LoadFilePromptSize = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSaveButtonVisible(object e, bool o)
        {
            ((TSPicture) e).SaveButtonVisible = o;
        }

        /// <summary>
        /// The same string cast applies here: null passes through and a non-string throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSaveFileDefaultName(object e, object o)
        {
            ((TSPicture) e).SaveFileDefaultName = (string) o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabIndex(object e, int o)
        {
            ((PictureBox) e).TabIndex = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object e, bool o)
        {
            ((PictureBox) e).TabStop = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetZoomPercent(object e, int o)
        {
            ((TSPictureZoomer) e).ZoomPercent = o;
        }

        /// <summary>
        /// This sets the base size that autoscaling compares with the current one. For example,
        /// with Font mode and a base of 6×13, a display font measuring 12×26 doubles control sizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object e, SizeF o)
        {
            ((ContainerControl) e).AutoScaleDimensions = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object e, AutoScaleMode o)
        {
            ((ContainerControl) e).AutoScaleMode = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object e, object o)
        {
            ((Control) e).Name = (string) o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageTitle(object e, object o)
        {
            ((UIPageBase) e).PageTitle = (string) o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object e, Size o)
        {
            ((Control) e).Size = o;
        }

        /// <summary>
        /// Passing true makes ResumeLayout also run any layout requests queued while layout was
        /// suspended, while false only lifts the suspension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object e, bool o)
        {
            ((Control) e).ResumeLayout(o);
        }

        /// <summary>
        /// Forces an immediate layout pass on the control, whether or not any requests are pending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object e)
        {
            ((Control) e).PerformLayout();
        }

        /// <summary>
        /// Ends batch initialization on a control that implements ISupportInitialize, and a control
        /// without that interface throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndControlInit(object e)
        {
            ((ISupportInitialize) e).EndInit();
        }

        /// <summary>
        /// This has the same body as ResumeControlLayout. The argument is cast to Control, so any
        /// control, including the page itself, is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object e, bool o)
        {
            ((Control) e).ResumeLayout(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object e)
        {
            ((Control) e).PerformLayout();
        }
    }
}
