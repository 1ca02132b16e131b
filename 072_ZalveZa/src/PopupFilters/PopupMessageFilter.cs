/*
 * Watches every mouse-button-down message, in client or non-client areas, and closes a button
 * item's popup when the press lands outside both the host control and the item. PreFilterMessage
 * picks out those messages. ClosePopupIfOutside compares the cursor's screen position with the
 * control's bounds, converted through its parent, and then with the item's bounds. The static
 * helpers only wrap the casts and calls. The filter removes itself from the application once the
 * item is null or disposed, and it never consumes a message.
 */
using System;

namespace PopupFilters
{
	// 在主控件和按钮项以外按下鼠标时，关闭按钮项的弹出菜单
	internal class PopupMessageFilter:System.Windows.Forms.IMessageFilter
	{
		private const int WM_NCLBUTTONDOWN = 0xA1;
		private const int WM_NCRBUTTONDOWN = 0xA4;
		private const int WM_NCMBUTTONDOWN = 0xA7;
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_RBUTTONDOWN = 0x204;
		private const int WM_MBUTTONDOWN = 0x207;

		private object control;
		private object item;

		public PopupMessageFilter(System.Windows.Forms.Control control, FastReport.DevComponents.DotNetBar.ButtonItem item)
		{
			this.control = control;
			this.item = item;
		}

		public bool PreFilterMessage(ref System.Windows.Forms.Message m)
		{
			// Any exception raised during the check is swallowed, so a failure here cannot break
			// the application's message loop.
			try
			{
				if (control != null)
				{
					int msg = m.Msg;
					// 客户区或非客户区的鼠标按键按下
					if (msg == WM_NCLBUTTONDOWN
						|| msg == WM_NCRBUTTONDOWN
						|| msg == WM_NCMBUTTONDOWN
						|| msg == WM_LBUTTONDOWN
						|| msg == WM_RBUTTONDOWN
						|| msg == WM_MBUTTONDOWN)
					{
						ClosePopupIfOutside();
					}
				}
			}
			catch
			{
			}
			// Returning false lets every message, including the click that closed the popup,
			// continue to its target.
			return false;
		}

		private void ClosePopupIfOutside()
		{
			System.Drawing.Rectangle bounds;
			System.Drawing.Point cursor;
			// 按钮项为空或已销毁时，注销消息过滤
			if (item == null || IsItemDisposed(item))
			{
				// Takes this instance off the application's filter list, so later clicks are no
				// longer checked against an item that is gone.
				UnregisterFilter(this);
				return;
			}
			// 鼠标位置!
			cursor = GetCursorPosition();
			// 取主控件的区域范围;
			System.Windows.Forms.Control host = (System.Windows.Forms.Control)control;
			// Control.Bounds is relative to the parent's client area, so it is converted to screen
			// coordinates through the parent to match Cursor.Position; a control without a parent
			// keeps its raw bounds.
			bounds = GetControlBounds(control);
			if (host.Parent != null)
			{
				bounds = host.Parent.RectangleToScreen(bounds);
			}
			if (bounds.Contains(cursor))
			{
				return;
			}
			bounds = GetItemBounds(item);
			if (bounds.Contains(cursor))
			{
				return;
			}
			// Reached only when the click is outside both the control and the item.
			CloseItemPopup(item);
		}

		internal static bool IsItemDisposed(System.Object a)
		{
			return ((FastReport.DevComponents.DotNetBar.BaseItem)a).IsDisposed;
		}

		internal static void UnregisterFilter(System.Object a)
		{
			System.Windows.Forms.Application.RemoveMessageFilter((System.Windows.Forms.IMessageFilter)a);
		}

		internal static System.Drawing.Point GetCursorPosition()
		{
			return System.Windows.Forms.Cursor.Position;
		}

		internal static System.Drawing.Rectangle GetControlBounds(System.Object a)
		{
			return ((System.Windows.Forms.Control)a).Bounds;
		}

		internal static System.Drawing.Rectangle GetItemBounds(System.Object a)
		{
			return ((FastReport.DevComponents.DotNetBar.BaseItem)a).Bounds;
		}

		internal static void CloseItemPopup(System.Object a)
		{
			((FastReport.DevComponents.DotNetBar.PopupItem)a).ClosePopup();
		}
	}
}
