/*
 * Shows a tree view with a toolbar on the left and hosts one child query page in the panel on the
 * right. The constructor builds a query presentation by reflection from the page parameters and
 * subscribes to its events. The presentation then drives the page through those events: it asks
 * for the tree's result adapter and the toolbar's button adapter, sets the title, closes the page
 * and opens child pages. Opening a child either re-queries the page already held under key 0 or
 * requests a new page, disposes the old one and docks the new one once it reports ready.
 * PreShowPage runs the first load through OpenByConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.CM;
using ZalveZa.CM.Adapter;
using ZalveZa.CM.Presentation;

namespace ZalveZa.CM
{
    public partial class BDParmGroup : UIPageBase
    {
        /// <summary>
        /// 参数
        /// </summary>
        private StringDict mPageParms = null;
        /// <summary>
        /// 子页面集合
        /// </summary>
        private Dictionary<int, IPageApp> mChildPages = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BDParmGroup(StringDict pageParms)
        {
            // The child-page map is created before anything else, so the event handlers can rely
            // on it being non-null.
            mChildPages = new Dictionary<int, IPageApp>();
            BeginInitPage(this);
            InitializeComponent();
            tsCommand.RenderMode = ZalveZa.Styles.Sheet.TSToolStripRenderMode;
            TSStyleChanged();
            //是否允许高分屏分辨率自适应调整，对话框页面需要设置为True，做为标签页面的子页面由框架自动调整
            DialogSizeAuto = true;
            // The parameters are stored before the query object is created, because
            // CreateTvPresentation passes mPageParms to its constructor.
            mPageParms = pageParms;
            // Without parameters no query object is created, and the last line of the constructor
            // then skips the config menu.
            if (mPageParms != null)
            {
                // The query object is built through the overridable PresentationQueryType, so a
                // subclass can swap in its own presentation while keeping all the event wiring
                // below.
                mPresentationtvQuery = CreateTvPresentation();
                BDParmGroup_Query mPresentationtvQuery1 = mPresentationtvQuery;
                mPresentationtvQuery1.UIOpenChild += new ZalveZa.Presentation.UIOpenChildEventHandler(tvQuery_UIOpenChild);
                mPresentationtvQuery1.UIClose += new EventHandler(tvQuery_UIClose);
                mPresentationtvQuery1.UIReady += new ZalveZa.BaseType.UIReadyEventHandler(mPresentation_UIReady);
                mPresentationtvQuery1.UIOpenButton += new UIOpenButtonEventHandler(mPresentation_UIOpenButton);
                mPresentationtvQuery1.UIOpenResult += new UIOpenResultEventHandler(mPresentation_UIOpenResult);
                mPresentationtvQuery1.UISetPageTitle += new UISetPageTitleEventHandler(mPresentationL_UISetPageTitle);
            }
            this.pnlSubPage.SizeChanged += new EventHandler(BDParmGroup_SizeChanged);
            // These handlers disable the tree while an operation runs, and Dispose removes them
            // again.
            OperationEvent.OperationStart += new EventHandler(OperaEvent_OperationStart);
            OperationEvent.OperationEnd += new EventHandler(OperaEvent_OperationEnd);
            this.ResumeLayout(false);
            if (mPresentationtvQuery != null)
            {
                // The config menu is built last, after layout has resumed, and only when a query
                // object exists.
                mPresentationtvQuery.CreateDevConfigMenu(new Control[] { this, tsCommand, pnlTV, pnlButton });
            }
        }
        /// <summary>
        /// 更换皮肤后事件
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            tsCommand.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
        }
        /// <summary>
        /// 生成查询对象
        /// </summary>
        private ZalveZa.CM.Presentation.BDParmGroup_Query CreateTvPresentation()
        {
            // The query object is constructed with the page parameters and this page's control
            // collection. A type returned by an override must derive from BDParmGroup_Query and
            // accept these two arguments; otherwise CreateInstance throws or the as cast yields
            // null.
            return (Activator.CreateInstance(this.PresentationQueryType, new object[] { mPageParms, this.Controls })) as ZalveZa.CM.Presentation.BDParmGroup_Query;
        }
        /// <summary>
        /// 需要optBDParmGroup返回适配器
        /// </summary>
        protected virtual Type AdapterResultType
        {
            get { return typeof(ZalveZa.CM.Adapter.BDParmGroup_Result); }
        }
        /// <summary>
        /// 生成查询的适配器
        /// </summary>
        private ZalveZa.CM.Adapter.BDParmGroup_Result CreateResult()
        {
            // The result adapter is constructed around tvData, which ties the presentation's query
            // results to the left-hand tree.
            return (Activator.CreateInstance(this.AdapterResultType, new object[] { this.tvData })) as ZalveZa.CM.Adapter.BDParmGroup_Result;
        }
        /// <summary>
        /// 开始操作事件处理
        /// </summary>
        private void OperaEvent_OperationStart(object sender, EventArgs e)
        {
            try
            {
                // Locking the tree during an operation keeps the user from changing the selection
                // while the operation is running.
                this.tvData.Enabled = false;
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 结束操作事件处理
        /// </summary>
        private void OperaEvent_OperationEnd(object sender, EventArgs e)
        {
            try
            {
                this.tvData.Enabled = true;
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 页面尺寸变动（改变子页面大小）
        /// </summary>
        private void BDParmGroup_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // pnlSubPage always holds the splitter spt, so index 0 is the splitter until a
                // child page is brought to front. BringToFront then moves that child to index 0,
                // and from then on the child's height is the one kept in step with the panel.
                if (this.pnlSubPage.Controls.Count > 0)
                {
                    this.pnlSubPage.Controls[0].Height = this.pnlSubPage.Height;
                }
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 页面打开时动态改变页面标题
        /// </summary>
        private void mPresentationL_UISetPageTitle(object sender, string message)
        {
            try
            {
                // PageParameters is non-null here, because this handler is attached only when
                // parameters were given. A "_PageTitle" entry overrides the title sent by the
                // presentation, with trailing spaces trimmed.
                if (PageParameters.ContainsKey("_PageTitle"))
                {
                    this.PageTitle = PageParameters["_PageTitle"].ToString().TrimEnd();
                }
                else
                {
                    this.PageTitle = message;
                }
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }

        }
        /// <summary>
        /// 页面打开事件
        /// </summary>
        private void mPresentation_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The adapter is handed back through the event args rather than returned, and the
                // presentation reads it from e after the event.
                e.ResultAdapter = this.CreateResult();
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 按钮生成后事件，主要用于本页面之下的子页面
        /// </summary>
        private void mPresentation_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            try
            {
                // e.ShowCloseButton is set to true on every call, so the presentation is asked to
                // show a close button.
                e.ButtonAdapter = OnGetAdapterButton();
                e.ShowCloseButton = true;
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 适配器准备好后初始化事件
        /// </summary>
        private void mPresentation_UIReady(object sender, UIReadyEventArgs e)
        {
            // Unlike the other handlers this has no try/catch, so exceptions from OnPageReady
            // reach the raising presentation.
            OnPageReady(e);
        }
        /// <summary>
        /// 关闭页面
        /// </summary>
        private void tvQuery_UIClose(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 打开子页面（查询列表页面）
        /// </summary>
        private void tvQuery_UIOpenChild(object sender, ZalveZa.Presentation.UIOpenChildEventArgs e)
        {
            try
            {
                // The page code is the first ';'-separated segment of the tag with trailing spaces
                // removed, so "A01 ;x" gives "A01".
                string pageCode = System.Convert.ToString(((string[])e.Tag.ToString().Split(';'))[0]).TrimEnd();
                IPageApp PageApp = null;
                // Only when a child is already stored and matches the sender is the existing page
                // reused and re-queried instead of being rebuilt.
                if (this.mChildPages.Count > 0 && (object)this.mChildPages[0] == (ZalveZa.Presentation.PresentationQuery)sender)
                {
                    PageApp = this.mChildPages[0];
                    // A BDParmDetail_q child is queried again as is. Any other child first
                    // receives pageCode through iks and then queries.
                    if (PageApp is BDParmDetail_q)
                    {
                        BDParmDetail_Query openPresentation = (BDParmDetail_Query)((UIQuery)PageApp).QueryPresentation;
                        e.ChildPresentation = openPresentation;
                        openPresentation.PerformQuery();
                    }
                    else
                    {
                        ZalveZa.CM.Presentation.BDParmGoupDetail_Query PresentationL1 = (ZalveZa.CM.Presentation.BDParmGoupDetail_Query)((UIQuery)PageApp).QueryPresentation;
                        e.ChildPresentation = PresentationL1;
                        PresentationL1.iks(pageCode);
                        PresentationL1.PerformQuery();
                    }
                    Control PageAppControl = PageApp as Control;
                    PageAppControl.BringToFront();
                    PageAppControl.Visible = true;
                }
                else
                {
                    // A new page comes from the request URL parameters. It is assumed to be a
                    // UIQuery, since the cast to read its QueryPresentation would otherwise throw
                    // inside the catch.
                    PageApp = (ZalveZa.IUI.IPageApp)RequestPage.GetPageByURLParams(e.PageParms);
                    e.ChildPresentation = (ZalveZa.Presentation.PresentationQuery)((UIQuery)PageApp).QueryPresentation;
                    //关闭当前页面子页面
                    IPageApp oldPage;
                    // The previous child is removed from the panel and disposed before the map is
                    // cleared, so the panel never hosts more than one child page.
                    if (this.mChildPages.TryGetValue(0, out oldPage) && oldPage is Control)
                    {
                        this.pnlSubPage.Controls.Remove((Control)oldPage);
                        ((Control)oldPage).Dispose();
                    }
                    this.mChildPages.Clear();
                    this.mChildPages.Add(0, PageApp);
                    // The new page is not added to the panel here; mChildPages_PageReady docks it
                    // once it reports ready.
                    PageApp.PageReady += new ZalveZa.BaseType.UIReadyEventHandler(mChildPages_PageReady);
                    PageApp.SWClosePage += new EventHandler(childP_SWClosePage);
                    // PreShowPage starts the child's loading, and that loading is what eventually
                    // raises PageReady.
                    PageApp.PreShowPage();
                }
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 响应子页面关闭事件
        /// </summary>
        private void childP_SWClosePage(object sender, EventArgs e)
        {
            try
            {
                IPageApp childPage = sender as IPageApp;
                // The loop breaks right after Remove, because continuing to enumerate a Dictionary
                // after changing it throws InvalidOperationException.
                foreach (KeyValuePair<int, IPageApp> kvp in mChildPages)
                {
                    if (kvp.Value == childPage)
                    {
                        this.mChildPages.Remove(kvp.Key);
                        break;
                    }
                }
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 子页面准备好后执行的事件
        /// </summary>
        private void mChildPages_PageReady(Object sender, UIReadyEventArgs e)
        {
            try
            {
                // The sender is the child page itself, cast to Control. It fills the right panel
                // and is brought in front of the splitter.
                Control c = (Control)sender;
                c.Dock = DockStyle.Fill;
                this.pnlSubPage.Controls.Add(c);
                c.BringToFront();
                c.Visible = true;
            }
            catch (Exception eu1)
            {
                WinFunction.DealWithError(eu1);
            }
        }
        /// <summary>
        /// 页面参数
        /// </summary>
        private StringDict PageParameters
        {
            get { return mPageParms; }
        }
        /// <summary>
        /// 查询对象类型
        /// </summary>
        protected virtual Type PresentationQueryType
        {
            // Subclasses override this to supply a different query presentation type for the
            // constructor to build.
            get { return typeof(ZalveZa.CM.Presentation.BDParmGroup_Query); }
        }
        /// <summary>
        /// 需要optBDParmGroup返回适配器
        /// </summary>
        protected virtual Type AdapterButtonType
        {
            get { return typeof(ZalveZa.Adapter.AdapterButtonToolStripPerm); }
        }

        /// <summary>
        /// 获取用户重新定义的按钮适配器实例
        /// </summary>
        protected virtual ZalveZa.Adapter.AdapterButtonToolStripPerm OnGetAdapterButton()
        {
            // The button adapter is bound to tsCommand. Overriding AdapterButtonType or this
            // method changes which toolbar buttons the presentation receives.
            return (Activator.CreateInstance(this.AdapterButtonType, new object[] { this.tsCommand })) as ZalveZa.Adapter.AdapterButtonToolStripPerm;
        }
        /// <summary>
        /// 首次显示时，执行本按钮的初始化功能
        /// </summary>
        public override void PreShowPage()
        {
            //执行主控件的附属按钮
            base.PreShowPage();
            //取得数据条件
            this.mPresentationtvQuery.OpenByConfig();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing handlers with new delegate instances works because delegates compare
                // equal by target and method.
                OperationEvent.OperationStart -= new EventHandler(OperaEvent_OperationStart);
                OperationEvent.OperationEnd -= new EventHandler(OperaEvent_OperationEnd);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    #region （以下代码不要修改）设计器代码 Windows 窗体设计器生成的代码
    /// <summary>
    /// pnlSubPage is added before pnlTV, so pnlTV docks left first at 271 px and pnlSubPage fills
    /// the remaining 786 px. Likewise pnlButton takes the top 40 px of pnlTV, and tvData fills the
    /// other 477 px.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnlTV = new System.Windows.Forms.Panel();
        this.tvData = new System.Windows.Forms.TreeView();
        this.pnlButton = new System.Windows.Forms.Panel();
        this.tsCommand = new ZalveZa.Controls.ERPToolStrip();
        this.pnlSubPage = new System.Windows.Forms.Panel();
        this.spt = new System.Windows.Forms.Splitter();
        this.pnlTV.SuspendLayout();
        this.pnlButton.SuspendLayout();
        this.pnlSubPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlTV
        // 
        this.pnlTV.Controls.Add(this.tvData);
        this.pnlTV.Controls.Add(this.pnlButton);
        this.pnlTV.Dock = System.Windows.Forms.DockStyle.Left;
        this.pnlTV.Location = new System.Drawing.Point(0, 0);
        this.pnlTV.Name = "pnlTV";
        this.pnlTV.Size = new System.Drawing.Size(271, 517);
        this.pnlTV.TabIndex = 0;
        // 
        // tvData
        // 
        this.tvData.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tvData.Location = new System.Drawing.Point(0, 40);
        this.tvData.Name = "tvData";
        this.tvData.Size = new System.Drawing.Size(271, 477);
        this.tvData.TabIndex = 2;
        // 
        // pnlButton
        // 
        this.pnlButton.Controls.Add(this.tsCommand);
        this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlButton.Location = new System.Drawing.Point(0, 0);
        this.pnlButton.Name = "pnlButton";
        this.pnlButton.Size = new System.Drawing.Size(271, 40);
        this.pnlButton.TabIndex = 0;
        // 
        // tsCommand
        // 
        this.tsCommand.AutoSize = false;
        this.tsCommand.Location = new System.Drawing.Point(0, 0);
        this.tsCommand.Name = "tsCommand";
        this.tsCommand.Size = new System.Drawing.Size(271, 40);
        this.tsCommand.TabIndex = 0;
        this.tsCommand.Text = "erpToolStrip1";
        // 
        // pnlSubPage
        // 
        this.pnlSubPage.Controls.Add(this.spt);
        this.pnlSubPage.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlSubPage.Location = new System.Drawing.Point(271, 0);
        this.pnlSubPage.Name = "pnlSubPage";
        this.pnlSubPage.Size = new System.Drawing.Size(786, 517);
        this.pnlSubPage.TabIndex = 1;
        // 
        // spt
        // 
        this.spt.Location = new System.Drawing.Point(0, 0);
        this.spt.Name = "spt";
        this.spt.Size = new System.Drawing.Size(3, 517);
        this.spt.TabIndex = 0;
        this.spt.TabStop = false;
        // 
        // BDParmGroup
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlSubPage);
        this.Controls.Add(this.pnlTV);
        this.Name = "BDParmGroup";
        this.Size = new System.Drawing.Size(1057, 517);
        this.pnlTV.ResumeLayout(false);
        this.pnlButton.ResumeLayout(false);
        this.pnlSubPage.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel pnlTV;
    private System.Windows.Forms.Panel pnlSubPage;
    private System.Windows.Forms.Panel pnlButton;
    private ZalveZa.Controls.ERPToolStrip tsCommand;
    private System.Windows.Forms.Splitter spt;
    /// <summary>
    /// The tree is protected, so subclasses and the result adapter created in CreateResult can both
    /// work with it.
    /// </summary>
    protected System.Windows.Forms.TreeView tvData;
}
}
