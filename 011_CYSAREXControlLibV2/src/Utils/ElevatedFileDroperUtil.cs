using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;

namespace CYSAREX.ControlLibV2.Utils
{
    /// <summary>
    /// Receives files dropped from Explorer on a window even when the process runs elevated (where WPF's OLE
    /// drag and drop is blocked): the window accepts WM_DROPFILES, the message filter lets it through, and a
    /// hook reads the dropped paths and the drop point, then raises DragDrop with the registered elements.
    /// </summary>
    public class ElevatedFileDroperUtil
    {
        private const int WM_DROPFILES = 0x0233;
        private const int WM_COPYDATA = 0x004A;
        private const int WM_COPYGLOBALDATA = 0x0049;
        private const uint MSGFLT_ALLOW = 1;

        public HwndSource HwndSource { get; set; }

        public List<FrameworkElement> Elements { get; } = new List<FrameworkElement>();

        /// <summary>The paths of the last drop.</summary>
        public string[] DropFilePaths { get; private set; } = new string[0];

        /// <summary>Where the last drop happened, in device-independent units of the window's client area.</summary>
        public Point DropPoint { get; private set; }

        public event EventHandler<List<FrameworkElement>> DragDrop;

        public void AddHook()
        {
            IntPtr hwnd = HwndSource.Handle;
            ChangeWindowMessageFilterEx(hwnd, WM_DROPFILES, MSGFLT_ALLOW, IntPtr.Zero);
            ChangeWindowMessageFilterEx(hwnd, WM_COPYDATA, MSGFLT_ALLOW, IntPtr.Zero);
            ChangeWindowMessageFilterEx(hwnd, WM_COPYGLOBALDATA, MSGFLT_ALLOW, IntPtr.Zero);
            DragAcceptFiles(hwnd, true);
            HwndSource.AddHook(WndProc);
        }

        public void RemoveHook()
        {
            HwndSource.RemoveHook(WndProc);
            DragAcceptFiles(HwndSource.Handle, false);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg != WM_DROPFILES)
            {
                return IntPtr.Zero;
            }
            IntPtr hDrop = wParam;
            try
            {
                uint count = DragQueryFile(hDrop, 0xFFFFFFFF, null, 0);
                var paths = new string[count];
                for (uint i = 0; i < count; i++)
                {
                    var buffer = new StringBuilder((int)DragQueryFile(hDrop, i, null, 0) + 1);
                    DragQueryFile(hDrop, i, buffer, (uint)buffer.Capacity);
                    paths[i] = buffer.ToString();
                }
                DragQueryPoint(hDrop, out POINT point);
                DropFilePaths = paths;
                DropPoint = HwndSource.CompositionTarget.TransformFromDevice.Transform(new Point(point.X, point.Y));
            }
            finally
            {
                DragFinish(hDrop);
            }
            handled = true;
            DragDrop?.Invoke(this, new List<FrameworkElement>(Elements));
            return IntPtr.Zero;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ChangeWindowMessageFilterEx(IntPtr hwnd, uint message, uint action, IntPtr changeFilterStruct);

        [DllImport("shell32.dll")]
        private static extern void DragAcceptFiles(IntPtr hwnd, bool accept);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern uint DragQueryFile(IntPtr hDrop, uint iFile, StringBuilder lpszFile, uint cch);

        [DllImport("shell32.dll")]
        private static extern bool DragQueryPoint(IntPtr hDrop, out POINT lppt);

        [DllImport("shell32.dll")]
        private static extern void DragFinish(IntPtr hDrop);
    }
}
