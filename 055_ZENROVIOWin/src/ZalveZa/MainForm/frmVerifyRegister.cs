/*
 * Shows a small window while a worker thread reads the settings and copies Helper4RegistInfo.Reged
 * into bReged, which IsReged exposes. The constructor starts the thread and then a 100 ms timer.
 * Each tick animates the dots in lblInfo and closes the form once the worker sets bCheckEnded.
 * bReged and bCheckEnded are written by the worker and read on the UI thread without locking.
 */
using System;
using System.Drawing;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using ZENROVIO.Setting;
using ZENROVIOWin.Register;

namespace ZalveZa.MainForm
{
    /// <summary>
    /// 验证注册信息
    /// </summary>
    public class frmVerifyRegister : Form
    {
        private System.Windows.Forms.Timer tmrCheckReg;
        private int iCheckRegPointCount;
        private bool bCheckEnded;
        private bool bErr;
        private string sErrMsg = "";
        private Thread thdCheckReg;
        private int iMaxCheckRegPointCount;
        private bool bReged;
        private eSoftWareType eSoftWareType;

        public bool IsReged
        {
            get { return this.bReged; }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public frmVerifyRegister(eSoftWareType eSoftWareType)
        {
            this.eSoftWareType = eSoftWareType;

            this.InitializeComponent();
            SettingHelper.ReadAllSetting();

            // The thread starts before the timer exists, so a fast worker may finish first;
            // bCheckEnded stays true, so the first tick still closes the form.
            this.thdCheckReg = new Thread(new ThreadStart(this.RunDWServer));
            this.thdCheckReg.Start();

            //跟踪启动过程
            this.tmrCheckReg = new System.Windows.Forms.Timer();
            // At 100 ms per tick, the counter steps 1 to 8 and then 0, so one animation cycle
            // takes about 0.9 s.
            this.tmrCheckReg.Interval = 100;//ms
            this.tmrCheckReg.Tick += new EventHandler(tmrCheckReg_Tick);
            this.tmrCheckReg.Enabled = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Abort is called only while the thread reports Running; a finished worker is left
            // alone.
            if (this.thdCheckReg.ThreadState == ThreadState.Running)
            {
                this.thdCheckReg.Abort();
            }
            this.tmrCheckReg.Enabled = false;
            base.OnClosed(e);
        }

        void tmrCheckReg_Tick(object sender, EventArgs o)
        {
            try
            {
                this.iCheckRegPointCount++;
                // Keeps the counter in 0..8 so both PadLeft widths stay valid; for example, a
                // count of 3 gives three dots, the mark, then five dots, always eight dots in
                // total.
                if (this.iCheckRegPointCount > 8)
                {
                    this.iCheckRegPointCount = 0;
                }
                if (bErr)
                {
                    if (this.thdCheckReg.ThreadState == ThreadState.Running)
                    {
                        this.thdCheckReg.Abort();
                    }
                    this.tmrCheckReg.Enabled = false;
                    this.Close();
                }
                this.lblInfo.Text = "系统正在验证身份信息，请稍候 " + ("".PadLeft(this.iCheckRegPointCount, '.')) + "。" + ("".PadLeft(8 - this.iCheckRegPointCount, '.'));
                // Checked after the label update, so the last frame is drawn before closing;
                // return skips the check below.
                if (this.bCheckEnded)
                {
                    if (this.thdCheckReg.ThreadState == ThreadState.Running)
                    {
                        this.thdCheckReg.Abort();
                    }
                    this.tmrCheckReg.Enabled = false;
                    this.Close();
                    return;
                }
                if (this.iMaxCheckRegPointCount == 8)
                {
                    this.tmrCheckReg.Enabled = false;
                    if (this.thdCheckReg != null && this.thdCheckReg.ThreadState == ThreadState.Running)
                    {
                        this.thdCheckReg.Abort();
                    }
                    this.Close();
                }
            }
            catch (Exception)
            {
                // Any exception on a tick stops the timer and closes the form, leaving bReged
                // false if the worker has not yet assigned it.
                this.tmrCheckReg.Enabled = false;
                this.Close();
            }
        }

        /// <summary>
        /// 运行
        /// </summary>
        public void RunDWServer()
        {
            SettingHelper.ReadAllSetting();
            // IsReged reports false until this assignment runs on the worker thread.
            this.bReged = Helper4RegistInfo.Reged;

            // Set after bReged, so when the timer sees the check ended, the result is already
            // stored.
            this.bCheckEnded = true;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region 窗口设计器生成的代码

        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private Label lblInfo;

        /// <summary>
        /// 初始化设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVerifyRegister));
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(13, 27);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(221, 12);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "";
            // 
            // frmVerifyRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 62);
            this.Controls.Add(this.lblInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStartServer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
