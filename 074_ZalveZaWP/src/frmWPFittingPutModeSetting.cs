using System;
using System.Windows.Forms;

using CYSAREX.DWPUB.Contants;
using ZalveZa.UIBase;
using ZalveZa.WP.Controls.WPFitting;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP
{
    /// <summary>
    /// configuration fitting put mode 所在窗体
    /// </summary>
    public partial class frmWPFittingPutModeSetting : ZalveZa.UIBase.UIPageBase
    {
        #region [others]

        /// <summary>
        /// 記錄頁面呈現狀態
        /// </summary>
        public bool IsView
        {
            // The getter always reports true, and the setter discards any value written.
            get { return true; }
            set { ; }
        }

        /// <summary>
        /// 归还fitting put mode setting 属性
        /// </summary>
        public WPFittingPutModeItem ReturnItem
        {
            // This always returns null; callers must handle null rather than expect a selected put
            // mode item.
            get
            {
                WPFittingPutModeItem rtnOne = null;
                return rtnOne;
            }
        }
        #endregion [others]
        #region [初始化参数]

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmWPFittingPutModeSetting()
        {
            // The designer creates the hosted control here, so any wiring of that control must
            // wait until after this call.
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
            // The control is wired during load rather than in the constructor, so its
            // outer-parameter callback exists only once the page has loaded.
            this.WPFittingPutModeControl1.TSOuterParamDelegate = new WPFittingPutModeControl.DoSetOuterParam(this.OnOuterParamSet);
            #region 这些事件为自定义内容
            // The page base class reaches this page only through these callbacks; an unassigned
            // callback means the base receives no handler for that action.
            this.CmdClosePage = new UIPageBase.DoPageEvent(this.OnHotKeyClose);
            this.SelfPrepageAction = new DoPageEvent(this.OnPrePage);
            this.SelfNextPageAction = new DoPageEvent(this.OnNextPage);
            this.SelfCancelPageAction = new DoPageEvent(OnCancelPage);
            this.SelfClosePageAction = new DoPageEvent(OnClosePage);
            this.SelfEndpageAction = new DoPageEvent(OnEndPage);
            this.CmdSetPageIsLock = new DoPageStatus(this.OnPageLockSet);
            this.CmdSetPageTopMost = new DoPageStatus(this.OnPageTopMostSet);
            // The base class reads the lock state through this getter, which here always reports
            // the page as locked.
            this.DoGetPageLockStatus = this.OnGetPageLockStatus;
            this.DoSetAppearAnimate = new DoPageStatus(this.OnAppearAnimateSet);
            #endregion
            //set this page title
            titlePanel.HeadText = "Put Mode Setting";
        }

        #endregion [初始化参数]
        #region [事件]

        #region [cmd]
        /// <summary>
        /// This handler receives put mode parameters from the hosted control and currently takes no
        /// action on them.
        /// </summary>
        private void OnOuterParamSet(object sender, TSFittingPutModeItemArgs e)
        {
        }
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
            // The page always reports itself as locked, whatever value was last passed to the lock
            // setter.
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
