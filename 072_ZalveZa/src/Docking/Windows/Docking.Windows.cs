/*
 * A borderless, topmost, 30%-opaque form that stays out of the taskbar and never takes focus. The
 * constructor runs the bootstrap, then PrepareForm, then InitializeComponent. ApplyTopmostPosition
 * creates the handle if needed and shows the window topmost at its current bounds without
 * activating it, but only when the window is not already visible. ResetPreviewWindow parks the
 * form far off-screen at 2×2 pixels, forces it through that topmost show, and then hides it.
 * OnPaint frames the client area with light-gray strips as thick as the system 3D border.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Bootstrap;

namespace Docking.Windows
{
    internal partial class DockPreviewForm : Form
    {
        [DllImport("User32", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, WindowShowCommand command);

        [DllImport("User32", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, WindowPosFlags flags);

        [DllImport("User32", EntryPoint = "IsWindowVisible")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        #region 构造方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DockPreviewForm()
        {
            Bootstrapper.Initialize();
            PrepareForm(this);
            InitializeComponent();
            TabStop = false;
        }
        #endregion

        #region Properties
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsWindowShown()
        {
            ThrowIfDisposed();
            // Reading Handle creates the native window if it does not exist yet, so this never
            // queries a missing window.
            return IsWindowVisible(this.Handle);
        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyTopmostPosition()
        {
            ThrowIfDisposed();

            if (!IsHandleCreated)
            {
                this.CreateControl();
            }

            // A window that is already visible is left untouched, so repeated calls do not move or
            // re-order a preview that is on screen.
            if (IsWindowShown())
            {
                return;
            }

            // IntPtr(-1) is HWND_TOPMOST, which places the window above all non-topmost windows.
            // The flags show it without giving it focus.
            SetWindowPos(this.Handle,
                new IntPtr(-1),
                base.Left,
                base.Top,
                base.Width,
                base.Height,
                WindowPosFlags.SWP_NOACTIVATE | WindowPosFlags.SWP_SHOWWINDOW);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetPreviewWindow()
        {
            // At (-25000,-25000) and 2×2 pixels the window can be shown and ordered topmost
            // without being seen. Hide then leaves it hidden but already prepared.
            this.Location = new Point(-25000, -25000);
            this.Size = new Size(2, 2);
            ApplyTopmostPosition();
            this.Hide();
        }
        #endregion

        #region Overrides
        protected override CreateParams CreateParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CreateParams createParams = base.CreateParams;
                // 0x80 is WS_EX_TOOLWINDOW, which keeps the window out of the Alt+Tab list.
                createParams.ExStyle |= 0x80;
                return createParams;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            // The four fills draw the top, left, right and bottom strips. For example, with a 2×2
            // border on a 292×503 form, the right strip starts at x 290 and the bottom strip at y
            // 501.
            Size border = SystemInformation.Border3DSize;
            int borderHeight = border.Height;
            border = SystemInformation.Border3DSize;
            int borderWidth = border.Width;

            e.Graphics.FillRectangle(Brushes.LightGray,
                0,
                0,
                base.Width,
                borderHeight);
            e.Graphics.FillRectangle(Brushes.LightGray,
                0,
                0,
                borderWidth,
                base.Height);
            e.Graphics.FillRectangle(Brushes.LightGray,
                base.Width - borderWidth,
                0,
                borderWidth,
                base.Height);
            e.Graphics.FillRectangle(Brushes.LightGray,
                0,
                base.Height - borderHeight,
                base.Width,
                borderHeight);

            // The base call comes after the frame so that Paint handlers draw on top of it.
            base.OnPaint(e);
        }

        protected override bool ShowWithoutActivation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returning true makes Show display the form without activating it, matching the
                // SWP_NOACTIVATE flag used in ApplyTopmostPosition.
                return true;
            }
        }
        #endregion

        #region Internal Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ThrowIfDisposed()
        {
            // Each public method checks this first, so calls on a disposed form fail with
            // ObjectDisposedException before any native call is made.
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType()
                    .Name);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.DodgerBlue;
            ClientSize = new Size(292, 503);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DockPreview";
            Opacity = 0.3;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = string.Empty;
            TopMost = true;
        }
        #endregion
    }
}
