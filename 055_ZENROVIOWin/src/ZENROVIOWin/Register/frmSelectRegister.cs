/*
 * Shows a borderless dialog with three ways forward: request a trial once a web service answers,
 * enter a code in frmRegDBTools, or go straight to the registration check. The panel covering the
 * form lets the user drag the window by handing the mouse to the system move loop, and two small
 * panels act as minimize and close buttons. Each of the three buttons ends in RegisterSetting. It
 * reloads settings, writes the Helper4RegistInfo.Reged outcome as IsReged in Register.ini in the
 * startup folder, sets IsVerify and closes the form.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CYSAREX.RMT.Base;
using ZENROVIO.Base.Utility;
using ZENROVIO.Setting;

namespace ZENROVIOWin.Register
{
    public partial class frmSelectRegister : Form
    {
        /// <summary>
        /// The product type passed to AutoRegister. The constructor replaces the enum's default
        /// value with SOLRELIA before it is kept here.
        /// </summary>
        private eSoftWareType eSoftWareType;
        private Point downPoint;
        private Point currentPoint;
        private bool mouseDown;

        /// <summary>
        /// SC_MOVE plus HTCAPTION gives 0xF012 (0xF010 + 0x0002). pnlMain_MouseDown sends this as a
        /// WM_SYSCOMMAND so Windows moves the window as if its caption were being dragged.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        [DllImport("user32.dll", EntryPoint = "SetScrollPos")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        [DllImport("user32.dll", EntryPoint = "GetScrollPos")]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "GetScrollRange", CharSet = CharSet.Auto)]
        private static extern int GetScrollRange(IntPtr hWnd, int nBar, out int lpMinPos, out int lpMaxPos);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        public frmSelectRegister(eSoftWareType eSoftWareType)
        {
            InitializeComponent();
            pnlClose.Click += new EventHandler(pnlClose_Click);
            pnlMin.Paint += new PaintEventHandler(panelMin_Paint);
            pnlMin.Click += new EventHandler(pnlMin_Click);
            pnlMain.MouseDown += new MouseEventHandler(pnlMain_MouseDown);
            pnlMain.MouseUp += new MouseEventHandler(pnlMain_MouseUp);
            pnlMain.MouseMove += new MouseEventHandler(pnlMain_MouseMove);

            this.eSoftWareType = eSoftWareType;
            // An unset type (the enum default) becomes SOLRELIA and keeps every group visible.
            // RENVATOR hides the gbxSoftDog group. Any other value is stored as passed and nothing
            // is hidden.
            if (eSoftWareType == default(ZENROVIO.Setting.eSoftWareType))
            {
                this.eSoftWareType = eSoftWareType.SOLRELIA;
                label2.Text = "";
            }
            else if (eSoftWareType == eSoftWareType.RENVATOR)
            {
                this.eSoftWareType = eSoftWareType.RENVATOR;
                label2.Text = "";
                gbxSoftDog.Visible = false;
            }
        }

        private void pnlMain_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Dragging only starts in the Normal state, so a minimized or maximized window is
                // never moved this way.
                if (this.WindowState == FormWindowState.Normal)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // The panel took mouse capture on button-down. Releasing it lets the move
                        // loop started by SendMessage follow the pointer until the button is let
                        // go.
                        ReleaseCapture();
                        SendMessage(Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        private void pnlMain_MouseMove(object sender, MouseEventArgs e)
        {
            int fixXpoint;
            int fixYpoint;

            try
            {
                if (mouseDown)
                {
                    currentPoint = e.Location;
                    // Only a tenth of the pointer offset is applied, with integer division
                    // truncating toward zero. For example, a 25-pixel move shifts the form 2
                    // pixels, and a -5-pixel move shifts it 0.
                    fixXpoint = (currentPoint.X - downPoint.X) / 10;
                    fixYpoint = (currentPoint.Y - downPoint.Y) / 10;

                    Location = new Point(Location.X + fixXpoint, Location.Y + fixYpoint);
                }
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        private void pnlMain_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
                mouseDown = false;
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        private void pnlMain_BeginDrag(object sender, MouseEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.SizeAll;
                mouseDown = true;
                downPoint = e.Location;
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        private void pnlMin_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        private void panelMin_Paint(object sender, PaintEventArgs e)
        {
            // Draws the minimize glyph as a white bar 3 pixels high, inset 6 pixels on each side
            // and 10 pixels up from the bottom. At the designer's 25×26 size this is a 13×3 bar at
            // (6, 16).
            e.Graphics.FillRectangle(Brushes.White, new Rectangle(6, pnlMin.Height - 10, pnlMin.Width - 12, 3));
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            try
            {
                // A No answer to the exit confirmation leaves the form open and does nothing else.
                if (DialogResult.No == ZENROVIO.Base.Service.MessageBoxHelper.ShowQuestion("确认要退出系统吗？"))
                {
                    return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        /// <summary>
        /// 申请试用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplyTry_Click(object sender, EventArgs e)
        {
            try
            {
                bool bSuccessConnect = false;
                CheckConnection(out bSuccessConnect);
                // If the service does not answer, CheckConnection has already shown an error, so
                // the form just stays open for another choice.
                if (!bSuccessConnect)
                {
                    return;
                }
                else
                {
                    // AutoRegister is modal, so RegisterSetting reads the registration state only
                    // after that dialog closes, whatever its result.
                    new AutoRegister(true, this.eSoftWareType).ShowDialog();
                    RegisterSetting();
                }
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        private void CheckConnection(out bool bSuccessConnect)
        {
            // The flag starts false and becomes true only if TestLink returns without throwing.
            // Any exception from creating the proxy or making the call becomes an error message
            // instead of propagating.
            bSuccessConnect = false;
            try
            {
                ZENROVIOWin.AutoRegister.ERPAutoRegister aa = new ZENROVIOWin.AutoRegister.ERPAutoRegister();
                aa.Url = "http://erp.example:8080/ERPService4Windows/ERPAutoRegister.asmx";
                aa.TestLink();
                bSuccessConnect = true;
            }
            catch (Exception)
            {
                ZENROVIO.Base.Service.MessageBoxHelper.ShowError("网络连接失败，请检查网络！");
            }
        }

        private void btnEnterCode_Click(object sender, EventArgs e)
        {
            try
            {
                // The returned DialogResult is not checked, so registration is rechecked even when
                // the code dialog is cancelled.
                DialogResult dr = new frmRegDBTools().ShowDialog();
                RegisterSetting();
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        private void btnTryLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // No dialog runs first, so IsReged is written as 1 only if Reged is already true
                // once settings are reloaded.
                RegisterSetting();
            }
            catch (Exception ex)
            {
                ZENROVIO.Base.Aop.Log.WriteError(ex);
            }
        }

        private void RegisterSetting()
        {
            // Settings are reloaded before Reged is read, so the check runs after whatever the
            // trial or code dialog just did.
            ZENROVIO.Setting.SettingHelper.ReadAllSetting();
            IniClass pInifile = new IniClass(Application.StartupPath + "\\Register.ini");
            if (Helper4RegistInfo.Reged)
            {
                pInifile.IniWriteValue("RegesterTask", "IsReged", "1");
            }
            else
            {
                ZENROVIO.Base.Service.MessageBoxHelper.ShowError("注册码无效或者未检测到加密锁，无法登录！");
                pInifile.IniWriteValue("RegesterTask", "IsReged", "0");
            }

            // IsVerify is set to 1 on both branches and the form closes either way. Only IsReged
            // records whether the check passed.
            pInifile.IniWriteValue("RegesterTask", "IsVerify", "1");
            this.Close();
        }
    }
}
