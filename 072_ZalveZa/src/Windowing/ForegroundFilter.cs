/*
 * An application message filter that watches focus, key-down and mouse-button messages. For each
 * one it raises MessageReceived and records the message's target window handle, raising
 * ForegroundChanged when that handle differs from the last one. It never consumes a message.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Docking.GenericEvents;

namespace Windowing
{
	internal class ForegroundFilter : IMessageFilter
	{
		private const int WM_SETFOCUS = 0x0007;
		private const int WM_NCLBUTTONDOWN = 0x00A1;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_LBUTTONDOWN = 0x0201;

		#region Private Variables

		private IntPtr foregroundWindow;

		#endregion
		#region Events

		public event EventHandler<ValueEventArgs<Message>> MessageReceived;

		public event EventHandler<ValueEventArgs<IntPtr>> ForegroundChanged;

		#endregion
		#region Other

		[DllImport("User32", EntryPoint = "GetForegroundWindow")]
		private static extern IntPtr GetForegroundWindow();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ForegroundFilter()
		{
			foregroundWindow = IntPtr.Zero;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool PreFilterMessage(ref Message m)
		{
			int msg = m.Msg;
			// Unsigned subtraction turns each range check into one comparison. A msg below the
			// base wraps to a huge value, so only the base through base+8 pass, e.g. 0x00A1 to
			// 0x00A9.
			bool relevant = msg == WM_SETFOCUS
				|| (uint)(msg - WM_NCLBUTTONDOWN) <= 8u
				|| msg == WM_KEYDOWN
				|| (uint)(msg - WM_LBUTTONDOWN) <= 8u;
			if (relevant)
			{
				EventHandler<ValueEventArgs<Message>> handler = MessageReceived;
				if (handler != null)
				{
					handler(this, new ValueEventArgs<Message>(m));
				}
				ForegroundWindow = m.HWnd;
			}
			// Returning false lets every message continue to its window.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnForegroundChanged(IntPtr handle)
		{
			EventHandler<ValueEventArgs<IntPtr>> handler = ForegroundChanged;
			if (handler != null)
			{
				handler(this, new ValueEventArgs<IntPtr>(handle));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateForegroundWindow()
		{
			ForegroundWindow = GetForegroundWindow();
		}

		private IntPtr ForegroundWindow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return foregroundWindow;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The event fires only on a real change, so repeated messages to the same window
				// raise it once.
				if (foregroundWindow != value)
				{
					foregroundWindow = value;
					OnForegroundChanged(value);
				}
			}
		}

		#endregion
	}
}
