/*
 * A borderless WinForms dialog that shows an image decoded from a database value and, once loaded,
 * polls a registration web service every two seconds. Each tick sends the product identified by
 * the public fields and waits for encrypted module rows. When rows arrive, it deletes the local
 * DBModules.tsr, acknowledges the change to the service, writes the rows through SettingHelper,
 * rereads the registration and closes the form. Set the public fields before the form loads,
 * because the first tick already sends them. Other handlers drag the window, minimize it, confirm
 * closing and open a browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using ZENROVIO.Setting;
using ZENROVIOWin.AutoRegister;
using ZENROVIOWin.WebReference;

namespace ZENROVIOWin.Register
{
    public class AutoRegisterSecondStep : Form
    {
        //声明表单鼠标移动使用的变量
        Point MouseLocation;
        /// <summary>
        /// Latest cursor position inside pnlMain during a drag, compared against MouseLocation to
        /// get the offset.
        /// </summary>
        Point CoverLocation;
        /// <summary>
        /// Gates pnlMain_MouseMove: set true in pnlTitleWord_MouseMove and cleared on pnlMain
        /// mouse-up.
        /// </summary>
        bool MouseIsDown = false;

        /// <summary>
        /// SC_MOVE + HTCAPTION gives 0xF010 + 0x0002 = 0xF012, sent with WM_SYSCOMMAND so Windows
        /// moves the window as if its caption were dragged.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        int scrollValue;

        [System.Runtime.InteropServices.DllImport("user32.dll")] //移动窗体的方法
        public static extern bool ReleaseCapture();

        [System.Runtime.InteropServices.DllImport("user32.dll")]//移动窗体的方法
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hwnd, int nBar, int nPos, bool bRedraw);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetScrollPos(IntPtr hwnd, int nBar);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private extern static int GetScrollRange(IntPtr hWnd, int nBar, out int lpMinPos, out int lpMaxPos);

        #region 移动窗体

        /// <summary>
        /// Starts the system move only for a left click while the window is Normal. ReleaseCapture
        /// frees the panel's mouse capture first so Windows can track the drag itself.
        /// </summary>
        private void pnlTitleWord_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        ReleaseCapture();
                        SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageCommon.ShowException(ex);
            }
        }
        #endregion

        #region 拖动表单

        /// <summary>
        /// Shifts the form by one tenth of the offset from MouseLocation. For example, a cursor 50
        /// px right and 20 px up moves the form 5 px right and 2 px up. Integer division means
        /// offsets under 10 px move nothing.
        /// </summary>
        private void pnlMain_MouseMove(object sender, MouseEventArgs e)
        {
            int minusValueX;
            int minusValueY;
            try
            {
                if (!MouseIsDown)
                {
                    return;
                }
                CoverLocation = e.Location;
                minusValueX = (CoverLocation.X - MouseLocation.X) / 10;
                minusValueY = (CoverLocation.Y - MouseLocation.Y) / 10;
                this.Location = new Point(this.Location.X + minusValueX, this.Location.Y + minusValueY);
            }
            catch (Exception ex)
            {
                MessageCommon.ShowException(ex);
            }
        }

        /// <summary>
        /// Ends the manual drag and restores the cursor, so later moves over pnlMain no longer
        /// shift the form.
        /// </summary>
        private void pnlMain_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
                MouseIsDown = false;
            }
            catch (Exception ex)
            {
                MessageCommon.ShowException(ex);
            }
        }

        /// <summary>
        /// Each move over the title records the anchor point and arms the manual drag used by
        /// pnlMain_MouseMove.
        /// </summary>
        private void pnlTitleWord_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.SizeAll;
                MouseIsDown = true;
                MouseLocation = e.Location;
            }
            catch (Exception ex)
            {
                MessageCommon.ShowException(ex);
            }
        }

        #endregion

        private void pnlMin_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch (Exception ex)
            {
                MessageCommon.ShowException(ex);
            }
        }

        /// <summary>
        /// Draws the minimize glyph as a white bar 3 px high, inset 6 px on each side and 10 px
        /// above the bottom. On the 25x26 panel that is a rectangle at (6,16), 13 px wide.
        /// </summary>
        private void pnlMin_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, new Rectangle(6, pnlMin.Height - 10, pnlMin.Width - 12, 3));
        }

        /// <summary>
        /// Together with SoftWareType, SoftWareSerialCode and ProductUserFactoryID, this identifies
        /// the registration sent on every tick.
        /// </summary>
        public long TSFactoryAccountID = 0;

        public short SoftWareType = 0;

        public string SoftWareSerialCode;

        public long DZHTSFactoryAccountID =0;
        public long ProductUserFactoryID = 0;


        ERPAutoRegister autoregister;

        string tsSerialCode;

        /// <summary>
        /// ImageValues is decoded by ImageHelp.GetImageFromValue4DB and wrapped in a new Bitmap for
        /// picBoxImage. InitializeComponent must run before the handlers are attached, because it
        /// creates the panels they hook.
        /// </summary>
        public AutoRegisterSecondStep(string TSSerialCode, string ImageValues)
        {
            Bitmap LeftImage = null;
            autoregister = new ERPAutoRegister();
            _IsFirstAdValue = true;
            tsSerialCode = TSSerialCode;
            InitializeComponent();

            this.pnlClose.Click += pnlClose_Click;
            this.pnlMin.Paint += pnlMin_Paint;
            this.pnlMin.Click += pnlMin_Click;

            // Mouse-down on pnlMain uses the same system-move handler as the title panel.
            this.pnlMain.MouseDown += new MouseEventHandler(pnlTitleWord_MouseDown);
            this.pnlMain.MouseUp += new MouseEventHandler(pnlMain_MouseUp);
            this.pnlMain.MouseMove += new MouseEventHandler(pnlMain_MouseMove);
            this.pnlTitleWord.MouseDown += new MouseEventHandler(pnlTitleWord_MouseDown);
            this.Load += new EventHandler(HR_ManageMentSoft_Load);

            LeftImage = new Bitmap(ImageHelp.GetImageFromValue4DB(ImageValues));
            picBoxImage.BackgroundImage = LeftImage;

            _IsFirstAdValue = true;
        }

        /// <summary>
        /// 每过两秒自动获取注册信息
        /// </summary>
        private void HR_ManageMentSoft_Load(object sender, EventArgs e)
        {
            try
            {
                // Polls every 2000 ms; the first tick fires about two seconds after the form
                // loads.
                timer1.Interval = 2000;
                timer1.Start();
                timer1.Enabled = true;

                // Subscribed on each Load, so the Tick handler is attached once for this form's
                // single load.
                timer1.Tick += new EventHandler(timer1_Tick);
            }
            catch (Exception ex)
            {
                MessageCommon.ShowException(ex);
            }
        }

        /// <summary>
        /// True until an empty result has been reported once; it selects the "cannot get
        /// registration" message in timer1_Tick.
        /// </summary>
        bool _IsFirstAdValue = false;

        /// <summary>
        /// 定时获取注册信息
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                MessageCommon.ContractDebug("AutoRegisterSecondStep -> timer1_Tick()", "Start timer1_Tick()");

                string EncryptionTxt = string.Empty;

                string pc_key = string.Empty;

                string strValues = string.Empty;

                DataTable table = new DataTable();
                // A new service proxy and SOAP header are built on every tick. The header
                // signature is the user name DES-encrypted with the password.
                WebReference.WebRegister QLB_WebSer = new WebReference.WebRegister();                
                MySoapHeader header = new MySoapHeader();
                // Header中的用户名与密码
                header.UserName = "<user-name>";
                header.PassWord = "<password>";

                header.Signature = Encode.DESEncrypt(header.UserName, header.PassWord);           
                QLB_WebSer.MySoapHeaderValue = header;

                Encode.DESEncrypt(header.UserName, header.PassWord);

                List<string> list = new List<string>();

                QLB_WebSer.Url = SettingHelper.GetServiceRegisterURL();                
                
                MessageCommon.ContractDebug("AutoRegisterSecondStep -> timer1_Tick()", "Start GetEncryptionTxt()");
                // The trailing 1 is passed as a short. strValues carries any server-side error
                // text, and a non-empty value stops polling after showing it.
                table = QLB_WebSer.GetEncryptionTxt(SoftWareType, SoftWareSerialCode, ProductUserFactoryID, TSFactoryAccountID, Convert.ToInt16(1), out strValues);

                MessageCommon.ContractDebug("AutoRegisterSecondStep -> timer1_Tick()", "End GetEncryptionTxt()");
                if (strValues != "")
                {
                    MessageCommon.ShowMessage(strValues);

                    timer1.Stop();

                    timer1.Enabled = false;

                    return;
                }

                if (table != null)
                {
                    // The timer is stopped before the blocking service calls and message boxes, so
                    // later ticks cannot start a second registration while this one runs.
                    if (table.Rows.Count > 0)
                    {
                        timer1.Enabled = false;

                        timer1.Stop();
                        foreach (DataRow row in table.Rows)
                        {
                            // Rows are collected in table order; only the EncryptionTxt column is
                            // kept and handed to WriteRegModuleInfos.
                            list.Add(row["EncryptionTxt"].ToString());
                        }
                        //在当前目录下查询是否有注册文件，有的话全部删除,Delete RegisterModuleFile
                        if (File.Exists(Application.StartupPath + "\\DBModules.tsr"))
                        {
                            // The old module file is deleted before the acknowledgement and before
                            // the new rows are written.
                            File.Delete(Application.StartupPath + "\\DBModules.tsr");
                        }

                        //执行回调数据标识
                        QLB_WebSer.UpdateIsChange(SoftWareType, SoftWareSerialCode, ProductUserFactoryID, out strValues);

                        // When UpdateIsChange reports an error, the method returns after the old
                        // file is deleted and before the new rows are written.
                        if (strValues != "")
                        {
                            timer1.Stop();

                            timer1.Enabled = false;
                            MessageCommon.ShowMessage(strValues);
                            return;
                        }

                        MessageCommon.ContractDebug("AutoRegisterSecondStep -> timer1_Tick()", "Start WriteRegModuleInfos()");
                        // Writes the collected texts, then ReadRegInfo reloads them so
                        // GetModuleRegFileIsValid checks the new data.
                        SettingHelper.WriteRegModuleInfos(list);
                        MessageCommon.ContractDebug("AutoRegisterSecondStep -> timer1_Tick()", "End WriteRegModuleInfos()");

                        SettingHelper.ReadRegInfo();

                        // A valid module file produces the success message; otherwise the user is
                        // told the registration was updated.
                        if (SettingHelper.GetModuleRegFileIsValid())
                        {
                            //注册成功，提示注册成功信息
                            MessageCommon.ShowMessageOK("恭喜您,注册成功啦！");
                        }
                        else
                        {
                            MessageCommon.ShowMessageOK("用户注册已经更新！");
                        }
                        MessageCommon.ContractDebug("AutoRegisterSecondStep -> timer1_Tick()", "End timer1_Tick()");

                        // Closing disposes components, which owns timer1, so polling ends with the
                        // form.
                        this.Close();
                    }
                    else if (_IsFirstAdValue)
                    {
                        // An empty table while the flag is set stops polling and shows the message
                        // once. The flag is then cleared so a later empty table shows nothing.
                        timer1.Stop();

                        MessageBox.Show("系统暂时不能获取注册信息");
                        _IsFirstAdValue = false;
                        return;
                    }
                }
                else
                {
                    // A null table is only logged; the timer keeps running and the next tick
                    // retries.
                    MessageCommon.ContractDebug("AutoRegisterSecondStep -> timer1_Tick()", "GetEncryptionTxt() 获取不到密文");
                }
            }
            catch (Exception ex)
            {
                // Any exception in a tick stops polling for good and shows only the exception
                // message.
                timer1.Enabled = false;

                timer1.Stop();
                MessageCommon.ShowMessage(ex.Message);
            }
        }


        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void pnlClose_Click(object sender, EventArgs e)
        {
            try
            {
                // The form closes only when the user answers Yes; any other answer leaves polling
                // running.
                if (DialogResult.Yes == MessageCommon.ShowMessagequestion("确认要退出系统吗？"))
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageCommon.ShowException(ex);
            }
        }


        private void btnLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the default http open command from HKEY_CLASSES_ROOT. A missing key makes
                // OpenSubKey return null, and the resulting exception is caught and shown.
                string url = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\").GetValue("").ToString();

                // Takes the first double-quoted segment as the browser executable; for
                // "\"C:\\b\\x.exe\" \"%1\"" that is C:\b\x.exe. A command without quotes opens
                // nothing.
                MatchCollection matchCollection = new Regex("\"([^\"]+)\"").Matches(url);
                if (matchCollection.Count > 0)
                {
                    Process.Start(matchCollection[0].Groups[1].Value.ToString(), "www.vendor-site.example");
                }
            }
            catch (Exception ex)
            {
                MessageCommon.ShowException(ex);
            }
        }

        /// <summary>
        /// Disposing components also disposes timer1, because it was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 597x395 layout: pnlMain fills the form and hosts the title, the
        /// buttons, the image field and tsPanelSwitch1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoRegisterSecondStep));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlMin = new System.Windows.Forms.Panel();
            this.pnlField = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.picBoxImage = new System.Windows.Forms.PictureBox();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.btnLink = new System.Windows.Forms.Button();
            this.pnlTitleWord = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tsPanelSwitch1 = new TSPanelSwitch();
            this.pnlMain.SuspendLayout();
            this.pnlField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackgroundImage = global::ZENROVIOWin.Properties.Resources.AutoRegisterBackground;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.pnlMin);
            this.pnlMain.Controls.Add(this.pnlField);
            this.pnlMain.Controls.Add(this.pnlClose);
            this.pnlMain.Controls.Add(this.btnLink);
            this.pnlMain.Controls.Add(this.tsPanelSwitch1);
            this.pnlMain.Controls.Add(this.pnlTitleWord);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(597, 395);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlMin
            // 
            this.pnlMin.BackgroundImage = global::ZENROVIOWin.Properties.Resources.MinimizeButton;
            this.pnlMin.Location = new System.Drawing.Point(528, -1);
            this.pnlMin.Name = "pnlMin";
            this.pnlMin.Size = new System.Drawing.Size(25, 26);
            this.pnlMin.TabIndex = 21;
            // 
            // pnlField
            // 
            this.pnlField.BackColor = System.Drawing.Color.Transparent;
            this.pnlField.Controls.Add(this.label1);
            this.pnlField.Controls.Add(this.picBoxImage);
            this.pnlField.Location = new System.Drawing.Point(3, 80);
            this.pnlField.Name = "pnlField";
            this.pnlField.Size = new System.Drawing.Size(310, 310);
            this.pnlField.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(24, 266);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(263, 22);
            this.label1.TabIndex = 3;
            this.label1.Text = "";
            // 
            // picBoxImage
            // 
            this.picBoxImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxImage.BackgroundImage")));
            this.picBoxImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBoxImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBoxImage.Location = new System.Drawing.Point(42, 18);
            this.picBoxImage.Name = "picBoxImage";
            this.picBoxImage.Size = new System.Drawing.Size(226, 226);
            this.picBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxImage.TabIndex = 2;
            this.picBoxImage.TabStop = false;
            // 
            // pnlClose
            // 
            this.pnlClose.BackgroundImage = global::ZENROVIOWin.Properties.Resources.CloseButton;
            this.pnlClose.Location = new System.Drawing.Point(559, -1);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(25, 26);
            this.pnlClose.TabIndex = 11;
            // 
            // btnLink
            // 
            this.btnLink.BackColor = System.Drawing.SystemColors.Window;
            this.btnLink.BackgroundImage = global::ZENROVIOWin.Properties.Resources.LinkButton;
            this.btnLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLink.Location = new System.Drawing.Point(338, 362);
            this.btnLink.Name = "btnLink";
            this.btnLink.Size = new System.Drawing.Size(76, 25);
            this.btnLink.TabIndex = 10;
            this.btnLink.UseVisualStyleBackColor = false;
            this.btnLink.Click += new System.EventHandler(this.btnLink_Click);
            // 
            // pnlTitleWord
            // 
            this.pnlTitleWord.BackgroundImage = global::ZENROVIOWin.Properties.Resources.自动注册;
            this.pnlTitleWord.Location = new System.Drawing.Point(204, 11);
            this.pnlTitleWord.Name = "pnlTitleWord";
            this.pnlTitleWord.Size = new System.Drawing.Size(187, 54);
            this.pnlTitleWord.TabIndex = 0;
            // 
            // tsPanelSwitch1
            // 
            this.tsPanelSwitch1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tsPanelSwitch1.BackgroundImage")));
            this.tsPanelSwitch1.Location = new System.Drawing.Point(313, 88);
            this.tsPanelSwitch1.Name = "tsPanelSwitch1";
            this.tsPanelSwitch1.Size = new System.Drawing.Size(281, 293);
            this.tsPanelSwitch1.TabIndex = 9;
            // 
            // AutoRegisterSecondStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 395);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoRegisterSecondStep";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.pnlMain.ResumeLayout(false);
            this.pnlField.ResumeLayout(false);
            this.pnlField.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxImage)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container that owns timer1, so Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnLink;
        private TSPanelSwitch tsPanelSwitch1;
        private System.Windows.Forms.Panel pnlClose;
        private System.Windows.Forms.Panel pnlTitleWord;
        private System.Windows.Forms.Panel pnlField;
        private System.Windows.Forms.PictureBox picBoxImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel pnlMin;
    }
}
