/*
 * Hosts a full-page WeixinUserRegist control. Clicking it opens a login page in the default
 * browser, with the control's strQAapp text appended as the query, and starts a one-second timer
 * that stops on a tick once CanStopTimer agrees. The control's exit event sets mIsCloseSystem for
 * outside code to read.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.BaseType;

namespace ZalveZa.BD.SOLRELIAWeixinBuy
{
    public partial class frmWeixin : UIPageBase
    {
        Timer reflashPageTimer = new Timer();
        WeixinUserRegist weixin = new WeixinUserRegist();             //微信下单

        /// <summary>
        /// Stays 0 until the hosted control raises appExitEvent, then becomes 1.
        /// </summary>
        public int mIsCloseSystem;   //是否关闭当前程序

        public frmWeixin()
        {
            InitializeComponent();

            this.Controls.Add(weixin);   //添加到容器

            //设置微信框大小全屏
            weixin.Dock = DockStyle.Fill;
            weixin.Visible = true;
            weixin.BringToFront();    //确保容器可视

            weixin.Click += new EventHandler(WeixinUser_Click);
            weixin.appExitEvent += new WeixinUserRegist.AppExitEvent(weixin_appExitEvent);

            this.DialogSizeAuto = true;
            this.AutoSize = true;
        }

        private void InitReflashTimer(object sender, EventArgs e)
        {
            // The Tick handler is attached only here, so ticks reach cwtimer_Tick only after this
            // method has run.
            reflashPageTimer.Interval = 1000;
            reflashPageTimer.Tick += new EventHandler(cwtimer_Tick);
            reflashPageTimer.Enabled = false;
        }

        private void WeixinUser_Click(object sender, EventArgs e)
        {
            // The using block disposes the returned Process handle at once; the browser keeps
            // running.
            using (Process.Start("http://192.168.8.5:8080/NetOrderCurrency/login.aspx?" + weixin.strQAapp)) { }

            reflashPageTimer.Enabled = true;
            reflashPageTimer.Start();
        }

        private void cwtimer_Tick(object sender, EventArgs e)
        {
            // CanStopTimer returns true, so the first tick stops the timer.
            if (CanStopTimer())
            {
                reflashPageTimer.Enabled = false;
                reflashPageTimer.Stop();
            }
        }

        private bool CanStopTimer()
        {
            return true;
        }

        private void weixin_appExitEvent(object sender) //外部调用关闭
        {
            mIsCloseSystem = 1;   //关闭系统
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs arg = new UIReadyEventArgs();

            // Reports the page as ready only after the base pre-show work has finished.
            base.OnPageReady(arg);
        }
    }
}
