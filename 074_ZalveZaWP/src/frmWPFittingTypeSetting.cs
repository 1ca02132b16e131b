using System;
using System.Windows.Forms;

using ZalveZa.UIBase;

namespace ZalveZa.WP
{
    /// <summary>
    /// 五金类型设置窗体
    /// </summary>
    public partial class frmWPFittingTypeSetting : ZalveZa.UIBase.UIPageBase
    {
        #region [初始化参数]

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmWPFittingTypeSetting()
        {
            // The designer builds the hosted fitting type control here; this page attaches no
            // callbacks to that control.
            InitializeComponent();
        }

        /// <summary>
        /// 界面显示前动作
        /// </summary>
        public override void PreShowPage()
        {
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            #region 这些事件为自定义内容
            // The page base class reaches this page only through these assigned callbacks, so they
            // are set on load, before any navigation or close request.
            this.CmdClosePage = new UIPageBase.DoPageEvent(this.OnHotKeyClose);
            this.SelfPrepageAction = new DoPageEvent(this.OnPrePage);
            this.SelfNextPageAction = new DoPageEvent(this.OnNextPage);
            this.SelfCancelPageAction = new DoPageEvent(OnCancelPage);
            this.SelfClosePageAction = new DoPageEvent(OnClosePage);
            this.SelfEndpageAction = new DoPageEvent(OnEndPage);
            this.CmdSetPageIsLock = new DoPageStatus(this.OnPageLockSet);
            this.CmdSetPageTopMost = new DoPageStatus(this.OnPageTopMostSet);
            // The base class queries the lock state through this delegate rather than through a
            // property on this page.
            this.DoGetPageLockStatus = this.OnGetPageLockStatus;
            this.DoSetAppearAnimate = new DoPageStatus(this.OnAppearAnimateSet);
            #endregion
            //set this page title
            titlePanel.HeadText = "Fitting Type Configuration";
        }

        #endregion [初始化参数]
        #region [事件]

        #region [cmd]

        /// <summary>
        /// 热键关闭
        /// </summary>
        private void OnHotKeyClose(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPrePage(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNextPage(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelPage(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClosePage(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEndPage(object sender, EventArgs e)
        {

        }
        #endregion [cmd]

        #region [设置]

        /// <summary>
        /// 设置页面锁定
        /// </summary>
        /// <param name="flag"></param>
        private void OnPageLockSet(bool flag)
        {

        }

        /// <summary>
        /// 设置页面显示最前端
        /// </summary>
        /// <param name="flag"></param>
        private void OnPageTopMostSet(bool flag)
        {

        }

        /// <summary>
        /// 获取锁定状态
        /// </summary>
        /// <returns></returns>
        private bool OnGetPageLockStatus()
        {
            // The page always reports itself as locked; the value passed to the lock setter is not
            // stored.
            return true;
        }

        /// <summary>
        /// 页面出现状态控制
        /// </summary>
        /// <param name="value"></param>
        private void OnAppearAnimateSet(bool value)
        {

        }
        #endregion [设置]
        #endregion [事件]
    }
}
