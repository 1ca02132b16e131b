/*
 * Examines messages handed to PreFilterMessage for mouse-button-down codes and, when a click lands
 * outside the current popup form, offers it to subscribed handlers and then closes the owner
 * unless a handler set Cancel. The owner is fixed at construction. SetPopupForm arms the filter,
 * and a completed close clears popupForm, which disarms it until the next SetPopupForm.
 * Subscribing and unsubscribing swap the shared delegate field atomically, so concurrent changes
 * to the handler list are not lost.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PopupCallbacks;

namespace PopupFilters
{
	internal partial class PopupCancelFilter : IMessageFilter
	{
		/// <summary>
		/// Windows mouse-button-down message codes for the left, right and middle buttons, in the
		/// non-client area and the client area; any of them triggers the outside-click check.
		/// </summary>
		private const int WM_NCLBUTTONDOWN = 161;
		private const int WM_NCRBUTTONDOWN = 164;
		private const int WM_NCMBUTTONDOWN = 167;
		private const int WM_LBUTTONDOWN = 513;
		private const int WM_RBUTTONDOWN = 516;
		private const int WM_MBUTTONDOWN = 519;

		/// <summary>
		/// Multicast handler list that is written only through the compare-exchange loops below and
		/// read by OnCancelPopup.
		/// </summary>
		private PopupCancelEventHandler cancelPopup;
		private object popupForm;
		private object owner;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddCancelPopupHandler(PopupCancelEventHandler e)
		{
			PopupCancelEventHandler current = cancelPopup;
			PopupCancelEventHandler previous;
			// Lock-free update: combine against the value last seen and publish only if the field
			// still holds that same reference. If another thread swapped it in between, the loop
			// retries against the newer list.
			do
			{
				previous = current;
				PopupCancelEventHandler combined = (PopupCancelEventHandler)CombineHandlers(previous, e);
				current = Interlocked.CompareExchange<PopupCancelEventHandler>(ref cancelPopup, combined, previous);
			}
			while ((object)current != (object)previous);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RemoveCancelPopupHandler(PopupCancelEventHandler e)
		{
			PopupCancelEventHandler current = cancelPopup;
			PopupCancelEventHandler previous;
			// Same retry loop as adding. Delegate.Remove returns the list unchanged when e is
			// absent, and null when the last handler is removed.
			do
			{
				previous = current;
				PopupCancelEventHandler remaining = (PopupCancelEventHandler)RemoveHandler(previous, e);
				current = Interlocked.CompareExchange<PopupCancelEventHandler>(ref cancelPopup, remaining, previous);
			}
			while ((object)current != (object)previous);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PopupCancelFilter(f.PopupHost e)
		{
			ReportFailure();
			agd(this);
			owner = e;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public System.Windows.Forms.Form GetPopupForm()
		{
			return (System.Windows.Forms.Form)this.popupForm;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetPopupForm(System.Windows.Forms.Form e)
		{
			this.popupForm = e;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool PreFilterMessage(ref Message e)
		{
			// With no popup form set, every message passes through without being checked.
			if (popupForm != null)
			{
				int g = e.Msg;
				switch (g)
				{
					case WM_NCLBUTTONDOWN:
					case WM_NCRBUTTONDOWN:
					case WM_NCMBUTTONDOWN:
					case WM_LBUTTONDOWN:
					case WM_RBUTTONDOWN:
					case WM_MBUTTONDOWN:
						CancelIfCursorOutside();
						break;
				}
			}
			// Always false, so the click is still delivered normally; the filter only watches.
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CancelIfCursorOutside()
		{
			// Cursor.Position is in screen coordinates, as are the Bounds of a top-level form. For
			// example, bounds at (100,100) sized 200x150 contain (150,120), so the method returns
			// early, but (300,120) is outside because the right edge is exclusive.
			Point e = GetCursorPosition();
			Rectangle g = GetControlBounds(popupForm);
			if (g.Contains(e))
			{
				return;
			}
			InvokeOnCancelPopup(this, new ZalveZa.UIControl.PopupCancelEventArgs((System.Windows.Forms.Form)popupForm, e));
		}

		/// <summary>
		/// Handlers run first and may set Cancel, and the flag is read only after all of them have
		/// run, so the last writer decides. Unless it is cancelled, the owner is closed and
		/// popupForm is cleared, which stops further clicks from reaching here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCancelPopup(ZalveZa.UIControl.PopupCancelEventArgs e)
		{
			if (cancelPopup != null)
			{
				RaiseCancelPopup(cancelPopup, this, e);
			}

			if (IsCancelRequested(e))
			{
				return;
			}

			CloseOwner(owner);
			popupForm = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CombineHandlers(object e, object g)
		{
			return Delegate.Combine((Delegate)e, (Delegate)g);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object RemoveHandler(object e, object g)
		{
			return Delegate.Remove((Delegate)e, (Delegate)g);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReportFailure()
		{
			Bootstrap.StartupGuard.NoOp();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Point GetCursorPosition()
		{
			return Cursor.Position;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Rectangle GetControlBounds(object e)
		{
			// Throws InvalidCastException if the stored object is not a Control; it is reached
			// only while popupForm is non-null.
			return ((Control)e).Bounds;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeOnCancelPopup(object e, object g)
		{
			((PopupCancelFilter)e).OnCancelPopup((ZalveZa.UIControl.PopupCancelEventArgs)g);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RaiseCancelPopup(object e, object g, object m)
		{
			((PopupCancelEventHandler)e).Invoke(g, (ZalveZa.UIControl.PopupCancelEventArgs)m);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsCancelRequested(object e)
		{
			return ((ZalveZa.UIControl.PopupCancelEventArgs)e).Cancel;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseOwner(object e)
		{
			((f.PopupHost)e).aeo();
		}
	}
}
