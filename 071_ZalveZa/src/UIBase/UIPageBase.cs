using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.UIControl;


namespace ZalveZa.UIBase
{
    /// <summary>
    /// 界面基类
    /// </summary>
    public class UIPageBase : System.Windows.Forms.UserControl, ZalveZa.IUI.IPageApp, ZalveZa.UIControl.ITSPromptForm
    {
        #region 属性
        


        /// <summary>
        /// 标题
        /// </summary>
        private string mPageTitle;

        /// <summary>
        /// 界面是否准备好
        /// </summary>
        protected bool mbIsPageReady = false;

        /// <summary>
        /// 关闭界面是否被取消
        /// </summary>
        protected bool mbIsCloseCancel = false;
        /// <summary>
        /// 界面是否被取消关闭
        /// </summary>
        public bool IsCloseCancel
        {
            get { return mbIsCloseCancel; }
        }

        
        
        /// <summary>
        /// 构建构造函数
        /// </summary>
        public UIPageBase()
        {
            // DesignMode is always false inside a constructor because no site is assigned yet, so
            // the title is always initialised to an empty string.
            if (!DesignMode)
            {
                mPageTitle = "";
            }

            InitializeComponent();
            // No prompt location until one is assigned.
            mPromptCellAddress = Point.Empty;
            
        }

        /// <summary>
        /// 界面标题
        /// </summary>
        public string PageTitle
        {
            get
            {
                return mPageTitle;
            }
            set
            {
                // PageTitleChanged is raised only on an actual change; assigning the same title is
                // silent.
                if (mPageTitle != value)
                {
                    mPageTitle = value;
                    OnPageTitleChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 引发界面标题改变页面事件
        /// </summary>
        /// <param name="e"></param>
        private void OnPageTitleChanged(EventArgs e)
        {
            // The delegate is copied first so a handler unsubscribing between the check and the
            // call cannot cause a null invocation.
            EventHandler handler = PageTitleChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        public virtual void Close()
        {
            //如果关闭被取消，则直接返回
            if (mbIsCloseCancel) return;

            // SWClosePage is raised before the page is disposed or its form closed, so handlers
            // can still use the page.
            if (SWClosePage != null)
            {
                SWClosePage(this, EventArgs.Empty);
            }

            // FindForm returns null when the page is not yet parented; then nothing is closed
            // after the event is raised.
            Form frm = (Form)this.FindForm();

            // A page hosted directly in the main form owns no window of its own, so it is disposed
            // instead of closing the main form; any other host form is closed along with the page.
            if (frm == ZalveZa.BaseType.RequestPage.AppMainForm)
            {
                //界面位于主窗体中时直接释放界面
                this.Dispose();
                return;
            }
            else if (frm != null)
                frm.Close();
        }

        /// <summary>
        /// 当前界面是否在对话框中
        /// </summary>
        protected bool IsInDialog
        {
            get
            {
                Form frm = (Form)this.FindForm();

                // A page without any form also counts as in a dialog here, since null differs from
                // the main form.
                if (frm == ZalveZa.BaseType.RequestPage.AppMainForm)
                    return false;
                else
                    return true;
            }
        }

        //界面显示前的预处理
        public virtual void PreShowPage()
        {
        }

        /// <summary>
        /// 以对话框方式显示界面(由主窗体的ShowDialogPage处理)
        /// </summary>
        public DialogResult ShowDialog()
        {
            return ZalveZa.BaseType.RequestPage.ShowDialogPage(this);
        }

        /// <summary>
        /// 对话框结果: the result of the dialog form that hosts the page (setting it closes a modal dialog, as on a Form)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DialogResult DialogResult
        {
            get { Form frm = this.FindForm(); return frm == null ? DialogResult.None : frm.DialogResult; }
            set { Form frm = this.FindForm(); if (frm != null) frm.DialogResult = value; }
        }

        /// <summary>
        /// 关闭界面事件
        /// </summary>
        public event EventHandler SWClosePage;

        /// <summary>
        /// 标题改动事件
        /// </summary>
        public event EventHandler PageTitleChanged;

        /// <summary>
        /// 界面已准备好事件
        /// </summary>
        public event ZalveZa.BaseType.UIReadyEventHandler PageReady;

        #endregion

        #region 界面准备好处理
        /// <summary>
        /// 界面已准备好时是否使用Show显示
        /// </summary>
        private bool mPageReadyBindByShow = false;


        /// <summary>
        /// 界面已准备好
        /// </summary>
        /// <returns></returns>
        protected virtual void OnPageReady(ZalveZa.BaseType.UIReadyEventArgs args)
        {
            // Set before raising PageReady so that handlers querying IsPageReady during the event
            // see the page as ready.
            mbIsPageReady = true;

            //触发界面已准备好
            if (PageReady != null)
            {
                PageReady(this, args);
            }

            // The ready flag is reset right after the handlers run, so IsPageReady reads true only
            // while PageReady handlers are executing; a handler that reads it later sees false.
            mbIsPageReady = false;
        }

        /// <summary>
        /// 界面已准备好时是否使用Show显示
        /// </summary>
        public bool PageReadyBindByShow
        {
            get { return mPageReadyBindByShow; }
            set { mPageReadyBindByShow = value; }
        }

        /// <summary>
        /// 界面是否已经准备好
        /// </summary>
        public virtual bool IsPageReady
        {
            get { return mbIsPageReady; }
        }
        #endregion

        #region 数据脏处理
        /// <summary>
        /// 界面数据已脏事件
        /// </summary>
        public event EventHandler PageDataDirty;

        /// <summary>
        /// 界面数据是否已脏
        /// </summary>
        private bool mIsDataDirty = false;

        /// <summary>
        /// 界面数据是否已脏
        /// </summary>
        public virtual bool IsDataDirty
        {
            get { return mIsDataDirty; }
        }

        /// <summary>
        /// 提交方法-----若子页面有数据发生变化时，激发该方法
        /// </summary>
        /// <param name="e">参数</param>
        protected virtual void OnPageDataDirty(EventArgs e)
        {
            //设置数据脏
            this.mIsDataDirty = true;

            //激发该方法
            if (PageDataDirty != null) PageDataDirty(this, e);
        }

        /// <summary>
        /// 处理页面数据已脏
        /// 标记界面需要刷新，若当前界面是显示在客户区的第一个界面则立即刷新
        /// </summary>
        /// <param name="sender">指定谁调用了本方法，以便子类处理提示的信息</param>
        protected void HandlePageDataDirty(ZalveZa.IUI.IPageApp sender)
        {
            //标记界面需要刷新
            this.mRefreshPageDataReally = true;

            //判断当前界面是否是显示的第一个页面
            if (IsCurrentAppTab)
            {
                //以数据已脏的方式调用子类界面的方法
                DoRefreshPageData(sender);
            }
        }


        /// <summary>
        /// 页面是否为当前界面标志
        /// </summary>
        private bool mIsCurrentAppTab;


        /// <summary>
        /// 当前界面是否是显示在客户区的第1个IPageApp界面--友情提示子页面加载的数据为脏
        /// </summary>
        public bool IsCurrentAppTab
        {
            get
            {
                return mIsCurrentAppTab;
            }
            set
            {
                // Assigning the same value does nothing, so repeatedly setting true does not
                // refresh repeatedly.
                if (this.mIsCurrentAppTab != value)
                {
                    //当前界面是否是显示在客户区的第一个界面
                    this.mIsCurrentAppTab = value;

                    //当前界面是显示在客户区的第一个界面且需要刷新时
                    if (this.mRefreshPageDataReally && value)
                    {
                        //刷新当前界面数据
                        DoRefreshPageData(null);
                    }
                }
            }
        }

        /// <summary>
        /// 执行界面数据刷新
        /// </summary>
        /// <param name="sender"></param>
        private void DoRefreshPageData(ZalveZa.IUI.IPageApp sender)
        {
            // The refresh flag is cleared before the refresh runs, so a dirty notice arriving
            // during RefreshPageByDataDirty marks the page again instead of being lost.
            this.mRefreshPageDataReally = false;

            ZalveZa.BaseType.OperationEvent.RaiseOperationStart();
            // DoEvents lets the operation-start notice paint before a possibly long refresh; other
            // queued messages, including further dirty notices, can run here too.
            Application.DoEvents();
            // sender is null when the refresh is triggered by the page becoming the current tab,
            // and the originating page when triggered directly by HandlePageDataDirty.
            RefreshPageByDataDirty(sender);
            ZalveZa.BaseType.OperationEvent.RaiseOperationEnd();
        }

        /// <summary>
        /// 以数据已经脏的方式调用子类界面方法
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void RefreshPageByDataDirty(ZalveZa.IUI.IPageApp sender)
        {
        }


        /// <summary>
        /// 对界面实际刷新页面
        /// </summary>
        private bool mRefreshPageDataReally;

        #endregion

        #region 界面部分
        /// <summary>
        /// 对话框尺寸是否自动计算
        /// </summary>
        private bool mDialogSizeAuto;

        /// <summary>
        /// 对话框尺寸是否自动计算
        /// </summary>
        public bool DialogSizeAuto
        {
            get { return mDialogSizeAuto; }
            set { mDialogSizeAuto = value; }
        }
        #endregion

        #region 快捷方式的处理
        /// <summary>
        /// 快捷方式处理
        /// </summary>
        /// <param name="e"></param>
        public virtual void ShortcutProcess(KeyEventArgs e)
        {
        }

        #endregion

        #region 皮肤处理

        /// <summary>
        /// 皮肤发生变化时调用的方法
        /// </summary>
        public virtual void TSStyleChanged()
        {
        }
        #endregion
        #region IPageApp 成员

        /// <summary>
        /// 插件模型
        /// </summary>
        public virtual ZalveZa.IUI.IPlugin Plugin
        {
            get
            {
                // The base page has no plugin; derived pages override this to supply one.
                return null;
            }
        }

        #endregion

        #region ITSForm 成员

        private Point mPromptCellAddress;
        //友情提示的地址
        /// <summary>
        /// 友情提示的地址
        /// </summary>
        public Point PromptCellAddress
        {
            get
            {
                return mPromptCellAddress;
            }
            set
            {
                mPromptCellAddress = value;
            }
        }

        /// <summary>
        /// 选择性反馈事件
        /// </summary>
        public event ZalveZa.UIControl.PromptReturnEventHandler PromptReturn;

        /// <summary>
        /// 选择性反馈
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnPromptReturn(ZalveZa.UIControl.PromptReturnArgs args)
        {
            if (PromptReturn != null)
                PromptReturn(this, args);

            // Handlers run first, so they can set ClosePage on the args before it is checked;
            // Close still returns early if closing was cancelled.
            if (args.ClosePage == true)
                this.Close();
        }


        #endregion

        #region Dispose方法
        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is created in InitializeComponent, so it is null only if construction
                // failed before that call.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

        /// <summary>
        /// The constructor the WP pages opened with page parameters call; those pages read none of them back from
        /// this base.
        /// </summary>
        public UIPageBase(ZalveZa.BaseType.StringDict pageParms)
            : this()
        {
        }

        /// <summary>
        /// The constructor SBBase's user group page (UserGroupDefine) calls with a flag; the files show nothing
        /// read from it.
        /// </summary>
        public UIPageBase(bool flag)
            : this()
        {
        }

        /// <summary>
        /// The host of the page as WP's frmLatticeStyleNameEditer reaches it to close itself (HostUIForm.Close(this)):
        /// the page, whose Close(page) closes the page given as Close() does.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIPageBase HostUIForm
        {
            get { return this; }
        }

        public void Close(UIPageBase page)
        {
            page.Close();
        }

        /// <summary>
        /// Whether closing the page reloads the other open pages (WP's frmDoubleColorSetting turns it off; the files
        /// read it nowhere).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsReloadOtherPage { get; set; }

    }
}
