/*
 * Forms a Windows Forms query page with a toolbar strip, a title banner holding a record-count
 * label, a read-only result grid and a hidden continuous-print overlay, all laid out by
 * InitializeComponent. A PresentationQuery held in _QueryPresentation drives the page. The
 * presenter_ handlers answer its requests by handing back button, criteria and result adapters.
 * Those adapters are built with Activator from overridable Type properties, so a subclass can swap
 * any of them. PreShowPage asks the presentation to open from its configuration, and Close hands
 * closing to the presentation; only presenter_UIClose runs the base close. Progress for queries,
 * continuous printing and button actions appears in small separate windows or the overlay, steered
 * by flags that the link-label clicks set and the print handler polls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;


using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;

namespace ZalveZa.UIBase
{
    public partial class UIQuery : UIPageBase
    {
        #region private property and method

        /// <summary>
        /// PreShowPage, Close, SetPageTitle and RefreshPageByDataDirty dereference this without a
        /// null check, so it must be set before they run; only Plugin and ShortcutProcess test it
        /// for null.
        /// </summary>
        private PresentationQuery _QueryPresentation;
        /// <summary>
        /// Built on the first filter request and then kept; once it is set, later
        /// presenter_UIOpenFilter calls leave their event args untouched.
        /// </summary>
        private IPageCriteria _PageCriteria;
        /// <summary>
        /// Passed as the first constructor argument when OnGetPresentationQuery creates the
        /// presentation, and exposed read-only through PageParms.
        /// </summary>
        private ZalveZa.BaseType.StringDict _PageParms;


        //连续打印时是否直接打印（否则为生成报表预览）
        private bool PrintAll = false;

        //连续打印是否被暂停
        private bool D_Continuous = false;

        //连续打印是否被中止
        private bool D_VShow = false;

        //显示查询进度窗体的线程
        private Thread _threadTSProcess;

        //当前进度窗体
        private frmProcess _fmTSProcess;

        //查询进度窗体是否应关闭
        private bool _isPerformClose = false;


        #endregion

        /// <summary>
        /// The cast to StringDict picks the StringDict overload for the null argument.
        /// </summary>
        public UIQuery() : this((ZalveZa.BaseType.StringDict)null)
        {
        }

        // the pages' designers bring their button and title panels in front of the list; the list, filling the page,
        // is laid out in front of them, in the room they leave
        protected override void OnLoad(EventArgs e)
        {
            // Only a Fill-docked grid is moved, so a subclass that re-docks grdMain keeps its own
            // z-order.
            if (this.grdMain.Dock == DockStyle.Fill)
                this.grdMain.BringToFront();
            base.OnLoad(e);
        }

        #region PageTitle handle
        /// <summary>
        /// Panel sizes follow the style's images, so the title height becomes BannerRight's height
        /// and the left strip's width becomes BannerLeft's width.
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();

            this.BackColor = Styles.CustomStyle.ColorAppBack;
            this.tsCommand.BackColor = Styles.CustomStyle.ColorAppBack;

            this.pnlTitle.BackgroundImage = Styles.CustomStyle.BannerRight;
            this.pnlTitle.Height = this.pnlTitle.BackgroundImage.Height;
            this.pnlBannerLeft.BackgroundImage = Styles.CustomStyle.BannerLeft;
            this.pnlBannerLeft.Width = this.pnlBannerLeft.BackgroundImage.Width;

            // The text starts 5 pixels past the left banner and is centred vertically, e.g. a
            // 44-pixel title with a 20-pixel font gives y = 12, and integer division drops any
            // half pixel.
            this.pnlTitle.TextPoint = new System.Drawing.PointF(this.pnlBannerLeft.Width + 5, (this.pnlTitle.Height - this.pnlTitle.Font.Height) / 2);
            // The count label uses the title's font family 3 points smaller, e.g. 12 points for
            // the 15-point title font set in InitializeComponent.
            this.lblPageCount.Font = new System.Drawing.Font(this.pnlTitle.Font.FontFamily, this.pnlTitle.Font.Size - 3);
        }

        /// <summary>
        /// 记录数标签宽度随文字长度调整
        /// </summary>
        private void lblPageCount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The label is docked right without AutoSize, so its width is set at about 15
                // pixels per character, e.g. 20 characters give a 300-pixel label.
                this.lblPageCount.Width = 15 * this.lblPageCount.Text.Length;
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 显示记录数和查询用时
        /// </summary>
        private void presenter_UISetPageCount(object sender, string count, string seconds)
        {
            try
            {
                // count and seconds arrive as ready strings and are inserted as given between the
                // fixed phrases.
                this.lblPageCount.Text = string.Concat(new string[] { "共 ", count, " 张 用时 ", seconds, " 秒" });
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion


        #region public property
        /// <summary>
        /// Once the presentation exists its PluginQuery is returned; before that the base page's
        /// plugin is used.
        /// </summary>
        public override IPlugin Plugin  //重载页面显示时读取到的插件属性
        {
            get
            {
                if (this._QueryPresentation != null)
                {
                    return this._QueryPresentation.PluginQuery;
                }
                return base.Plugin;
            }
        }
        /// <summary>
        /// 打开报表参数 Request.Params
        /// </summary>
        public StringDict PageParms
        {
            get { return _PageParms; }
        }

        protected bool PageTitleVisible
        {
            set { this.pnlTitle.Visible = value; }
            get { return this.pnlTitle.Visible; }
        }
        #endregion  

        #region presentation query handle
        public PresentationQuery QueryPresentation
        {
            get { return _QueryPresentation; }
        }

        /// <summary>
        /// Subclasses return a PresentationQuery-derived type here, which needs a public
        /// constructor taking the page parameters and a Controls collection, because
        /// OnGetPresentationQuery builds it with exactly those two arguments.
        /// </summary>
        protected virtual Type PresentationQueryType
        {
            get { return typeof(PresentationQuery); }
        }
        protected virtual PresentationQuery OnGetPresentationQuery()
        {
            // The as cast yields null instead of throwing when the created object is not a
            // PresentationQuery.
            return Activator.CreateInstance(this.PresentationQueryType, this._PageParms, this.Controls) as PresentationQuery;
        }
        protected virtual Type AdapterCriteriaType
        {
            get
            {
                return typeof(AdapterCriteriaGrid);
            }
        }
        /// <summary>
        /// Returns null until _PageCriteria exists; presenter_UIOpenFilter sets it just before
        /// calling this, so on that path CreateAdapter is reached.
        /// </summary>
        protected virtual IAdapterCriteria OnGetAdapterCriteria(UIOpenFilterEventArgs e)
        {
            if (this._PageCriteria != null)
            {
                return (IAdapterCriteria)this._PageCriteria.CreateAdapter(this.AdapterCriteriaType);
            }
            return null;
        }
        protected virtual Type AdapterButtonType
        {
            get
            {
                return typeof(AdapterButtonToolStrip);
            }
        }
        protected virtual IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The adapter is built around the tsCommand strip, and a type not derived from
            // AdapterButtonToolStrip comes back null from the as cast.
            var adapterCriteria = Activator.CreateInstance(this.AdapterButtonType, this.tsCommand) as AdapterButtonToolStrip;
            // Pages using this default always ask for a close button; an override that skips the
            // base decides for itself.
            e.ShowCloseButton = true;
            return (IAdapterButton)adapterCriteria;
        }
        void presenter_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            // Goes through the overridable factory, so subclasses change the adapter by overriding
            // OnGetAdapterButton or AdapterButtonType.
            e.ButtonAdapter = this.OnGetAdapterButton(e);
        }
        void presenter_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            e.ResultAdapter = this.OnGetAdapterResult(e);
        }
        protected virtual Type AdapterResultType
        {
            get
            {
                return typeof(AdapterResultGrid);
            }
        }
        protected virtual IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // Binds the result adapter to grdMain; as with the button factory, a type not derived
            // from AdapterResultGrid yields null.
            return Activator.CreateInstance(this.AdapterResultType, this.grdMain) as AdapterResultGrid;
        }

        #endregion

        #region building method

        public override void PreShowPage()
        {
            base.PreShowPage();
            // The base preparation runs first, then the presentation opens from its configuration;
            // the presentation must already exist here.
            this._QueryPresentation.OpenByConfig();
        }

        /// <summary>
        /// 页面打开第一次时触发，2011-12-25
        /// </summary>
        /// <param name="e"></param>
        private void _QueryPresentation_UIReady(object sender, UIReadyEventArgs e)
        {
            // Passes the ready notification to the base page's OnPageReady unchanged.
            this.OnPageReady(e);
        }

        /// <summary>
        /// 页面标题改变时刷新标题
        /// </summary>
        void presenter_UISetPageTitle(object sender, string strPageTitle)
        {
            // strPageTitle is not read; the title is taken back from the presentation, so page and
            // presentation keep the same text.
            this.SetPageTitle();
        }

        /// <summary>
        /// 用展示层的标题更新页面标题
        /// </summary>
        private void SetPageTitle()
        {
            // Stores the title on the page and paints it in the banner panel.
            this.PageTitle = this._QueryPresentation.PageTitle;
            this.pnlTitle.Text = this.PageTitle;
        }

        protected void presenter_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {

            // The order inside matters: OnGetAdapterCriteria reads _PageCriteria, so it would
            // return null if it ran before the criteria page was built.
            if (this._PageCriteria == null)
            {
                this._PageCriteria = this.OnGetPageCriteria();
                e.CriteriaAdapter = this.OnGetAdapterCriteria(e);
                e.CriteriaPage = this._PageCriteria;
            }
        }
        protected virtual IPageCriteria OnGetPageCriteria()
        {
            // Default criteria page; subclasses return their own IPageCriteria.
            return new UICriteria();
        }

        void presenter_UIShowEdit(object sender, UIShowEditEventArgs e)
        {
            // Edit pages open as dialogs when this page itself sits in a dialog, otherwise
            // ShowInDialog keeps the value it came with. Each edit page then reports data changes
            // through HandlePageDataDirty, and the cast to IPageApp throws if EditPage is not one.
            if (IsInDialog)
            {
                e.ShowInDialog = true;
            }
            ((IPageApp)e.EditPage).PageDataDirty += (o, r) => { this.HandlePageDataDirty(o as IPageApp); };
        }

        protected override void RefreshPageByDataDirty(IPageApp sender)
        {
            base.RefreshPageByDataDirty(sender);
            // After the base refresh the query is re-run through the presentation, so the grid
            // shows what the edit page changed.
            this._QueryPresentation.PerformQuery4Refresh();
        }

        public override void Close()
        {
            // Nothing closes here; the presentation decides, and the base close happens in
            // presenter_UIClose.
            this._QueryPresentation.CloseUIPage();
        }
        protected virtual void presenter_UIClose(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// 查询结果绑定后调用，供子类重写
        /// </summary>
        protected virtual void presenter_UIResultBinded(object sender, EventArgs e)
        {
        }

        void presenter_UIPromptReturn(object sender, PromptReturnArgs e)
        {
            // Passes prompt results to the base page's OnPromptReturn.
            this.OnPromptReturn(e);
        }
        #endregion

        #region  Query和进度模块代码，大家可以不看看
        private void pnlButton_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the button panel exactly as tall as the toolbar strip; this handler is
                // wired to the strip's SizeChanged, not the panel's.
                this.pnlButton.Height = this.tsCommand.Height;
            }
            catch (System.Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 连续打印进度显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void presenter_UIPrintContinuouslyMsg(object sender, UIPrintContinuouslyMsgEventArgs e)
        {
            // Each call is one stage. Start resets the pause and abort flags and shows the centred
            // overlay. Process updates the text and blocks while paused. Any other action clears
            // both flags and hides the overlay.
            string msg;

            if (e.Action == UIPrintContinuouslyMsgEventArgs.enActionType.Start)
            {
                D_Continuous = false;
                D_VShow = false;
                PrintAll = e.DirectPrint;
                this.lblAbort.Enabled = true;
                this.lblPause.Enabled = true;

                if (e.DirectPrint)
                {
                    msg = "共选择了 {0 }张单据，正在准备打印报表 ...";
                }
                else
                {
                    msg = "共选择了 {0 }张单据，正在准备生成报表预览 ...";
                }
                this.lblContinuously.Text = string.Format(msg, e.BillTotalCount);
                this.lblPause.Text = "";

                // Centres the overlay, e.g. a 793 by 549 page with a 375 by 83 panel gives (209,
                // 233), the same location InitializeComponent sets.
                this.pnlContinuously.Location = new System.Drawing.Point((this.Width - this.pnlContinuously.Width) / 2, (this.Height - this.pnlContinuously.Height) / 2);
                this.pnlContinuously.Visible = true;
                this.pnlContinuously.BringToFront();
                // Pending messages are processed so the overlay paints before this handler
                // returns.
                Application.DoEvents();
                return;
            }

            if (e.Action == UIPrintContinuouslyMsgEventArgs.enActionType.Process)
            {
                this.pnlContinuously.Visible = true;
                if (e.DirectPrint)
                {
                    if (this.D_Continuous)
                    {
                        msg = "共选择了 {0} 张单据，已打印第 {1} 张报表，操作被暂停 ...";
                    }
                    else
                    {
                        msg = "共选择了 {0} 张单据，正在打印第 {1} 张报表 ...";
                    }
                }
                else
                {
                    if (this.D_Continuous)
                    {
                        msg = "共选择了 {0} 张单据，已生成第 {1} 张报表预览，操作被暂停 ...";
                    }
                    else
                    {
                        msg = "共选择了 {0} 张单据，正在生成第 {1} 张报表预览 ...";
                    }
                }
                // CurrentBillIndex is zero-based, so index 4 of 10 bills reads as bill 5.
                this.lblContinuously.Text = string.Format(msg, e.BillTotalCount, e.CurrentBillIndex + 1);

                //暂停时等待继续或中止
                while (this.D_Continuous)
                {
                    // While paused the loop keeps pumping messages so both links stay clickable.
                    // LblPauseLinkClicked clearing D_Continuous resumes, and LblAbortLinkClicked
                    // setting D_VShow breaks out.
                    Application.DoEvents();
                    if (this.D_VShow)
                    {
                        break;
                    }
                }
                // Abort reaches the caller only through Canceled. It is read after the wait, so an
                // abort clicked while a bill is printing is seen at the next Process message.
                e.Canceled = this.D_VShow;
                Application.DoEvents();
                return;
            }

            //完成或其他
            D_Continuous = false;
            // Clearing both flags here and at Start means a new run never inherits a pause or
            // abort.
            D_VShow = false;
            this.pnlContinuously.Visible = false;
            Application.DoEvents();
        }
        /// <summary>
        /// 中止连续打印
        /// </summary>
        private void LblAbortLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Only the flag is set; the print handler picks it up in its pause loop or on its
                // next Process message. Both links are disabled so neither can be clicked again.
                D_VShow = true;
                this.lblAbort.Enabled = false;
                this.lblPause.Enabled = false;
                if (PrintAll)
                {
                    this.lblContinuously.Text = "";
                }
                else
                {
                    this.lblContinuously.Text = "";
                }
            }
            catch (System.Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 点击暂停/继续
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblPauseLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Toggles pause. The print handler's loop watches D_Continuous, and the next
                // Process message's text shows the new state.
                if (D_Continuous)
                {
                    D_Continuous = false;
                    this.lblPause.Text = "";
                }
                else
                {
                    D_Continuous = true;
                    this.lblPause.Text = "";
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);

            }
        }


        /// <summary>
        /// 在进度窗体中执行查询，并抛出查询过程中发生的异常
        /// </summary>
        /// <param name="e"></param>
        void presenter_QueryInThreadEvent(QueryInThreadEventArgs e)
        {
            // Exceptions from the query run inside frmProcess2 are collected in exs. Once the
            // modal window closes, the first one is rethrown on this thread and any others are
            // not.
            var exs = new List<Exception>();

            using (var fmTSProcess = new frmProcess2(e, exs))
            {
                fmTSProcess.ShowDialog();
                Application.DoEvents();
            }

            if (exs.Count > 0)
            {
                throw exs[0];
            }
        }


        /// <summary>
        /// 在后台线程显示查询进度窗体，查询完成后关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void presenter_UIQueryPartlyShowMsg(object sender, UIQueryPartlyShowMsgEventArgs e)
        {
            // An empty message or QueryDone means close. The flag is set first, then the window is
            // disposed through Invoke, and a running progress thread is given up to a second to
            // finish.
            if (e.QueryPartlyMsg == "" || e.QueryDone)
            {
                _isPerformClose = true;

                // Invoke runs CloseProcessForm on the window's own thread; failures, such as from
                // a window already disposed, are swallowed.
                if (this._fmTSProcess != null)
                {
                    try
                    {
                        this._fmTSProcess.Invoke(new MyInvokeEx(CloseProcessForm));
                    }
                    catch { }
                }

                if (this._threadTSProcess != null)
                {
                    // A thread that has already stopped needs neither a join nor an abort.
                    if (this._threadTSProcess.ThreadState == System.Threading.ThreadState.Stopped)
                    {
                        return;
                    }
                    try
                    {
                        // The closed window's thread is let end by itself first: aborting it while it takes its window
                        // down corrupts Mono's WinForms state.
                        if (!this._threadTSProcess.Join(1000))
                            this._threadTSProcess.Abort();
                    }
                    catch { }
                }
                return;
            }

            // Disposal of the page or the main form closes the window, and reactivating the main
            // form brings it to the front.
            ZalveZa.BaseType.RequestPage.AppMainForm.Activated += AppMainForm_Activated;
            ZalveZa.BaseType.RequestPage.AppMainForm.Disposed += ProcessOwner_Disposed;
            this.Disposed += ProcessOwner_Disposed;

            // Reset for this showing; the close branch above sets it again.
            _isPerformClose = false;

            // Shown on the page's own thread, not modal: Mono's WinForms corrupts its state when a second thread runs a
            // window beside the page's (MyThFun showed it modal on its own thread).
            this._fmTSProcess = new frmProcess(e.QueryPartlyMsg.ToString());
            this._fmTSProcess.Show();

        }
        /// <summary>
        /// Parameterless delegate used to marshal the window helpers through Control.Invoke.
        /// </summary>
        private delegate void MyInvokeEx();

        private void ProcessOwner_Disposed(object sender, EventArgs e)
        {
            try
            {
                // Only while the progress window's thread still runs: an Invoke into a thread that has ended waits for ever
                // under Mono (Windows throws, which the catch below takes).
                if (_fmTSProcess != null && _threadTSProcess != null && _threadTSProcess.IsAlive)
                {
                    this._fmTSProcess.Invoke(new MyInvokeEx(CloseProcessForm));
                }
            }
            catch { }
        }

        private void AppMainForm_Activated(object sender, EventArgs e)
        {
            try
            {
                // Invoke needs a created handle, so the call goes through the title panel when the
                // page has one and through the main form otherwise.
                if (_fmTSProcess != null)
                {
                    if (this.IsHandleCreated)
                    {
                        this.pnlTitle.Invoke(new MyInvokeEx(BringProcessFormToFront));
                    }
                    else
                    {
                        ZalveZa.BaseType.RequestPage.AppMainForm.Invoke(new MyInvokeEx(BringProcessFormToFront));
                    }
                }
            }
            catch { }
        }

        private void BringProcessFormToFront()
        {
            try
            {
                // Errors, such as from a window already disposed, are swallowed so activation is
                // not disturbed.
                this._fmTSProcess.BringToFront();
            }
            catch
            {
            }
        }

        private void CloseProcessForm()
        {
            try
            {
                // Disposing the form closes it and releases its handle.
                this._fmTSProcess.Dispose();
            }
            catch
            {
            }
        }


        /// <summary>
        /// 在后台线程中显示查询进度窗体
        /// </summary>
        /// <param name="obj"></param>
        void MyThFun(object obj)
        {
            // _isPerformClose is checked before and after the window is built, so a close
            // requested in between disposes it instead of showing it. ShowDialog then blocks this
            // thread until the window closes.
            try
            {
                if (!this._isPerformClose)
                {
                    string tsWorkingMsg = obj.ToString();

                    _fmTSProcess = new frmProcess(tsWorkingMsg);
                    if (this._isPerformClose)
                    {
                        try
                        {
                            this._fmTSProcess.Dispose();
                        }
                        catch { }

                    }
                    else
                    {
                        _fmTSProcess.ShowDialog();
                    }
                }
            }
            catch
            {

            }
        }



        #endregion

        #region  按钮链接代码，大家不用看
        /// <summary>
        /// The single action-progress window; CloseProcessButtonForm resets it to null.
        /// </summary>
        frmProcessButton tbf;
        /// <summary>
        /// Id of the thread that created tbf; WSObject_WSProcess updates the window only from that
        /// thread.
        /// </summary>
        int ManagedThreadId = 0;

        private void presenter_UIPerformActionShowMsg(object sender, UIPerformActionShowMsgEventArgs e)
        {
            // ActionDone closes the window. Otherwise an existing window is reused, so later
            // messages keep the text of the first one.
            if (e.ActionDone)
            {
                try
                {
                    CloseProcessButtonForm();
                }
                catch { }
                return;
            }

            if (tbf == null)
            {
                tbf = new frmProcessButton(e.Message);
                ManagedThreadId = Thread.CurrentThread.ManagedThreadId;
            }
            tbf.Show();
        }

        private void WSObject_WSProcess(object sender, EventArgs e)
        {
            try
            {
                // Progress events raised on other threads are ignored rather than touching the
                // window across threads.
                if (Thread.CurrentThread.ManagedThreadId == ManagedThreadId)
                {
                    if (tbf != null)
                    {
                        tbf.UpdateProcess();
                    }
                }
            }
            catch { }
        }

        private void CommonFuntion_FormShowDialogEvent(object sender, EventArgs e)
        {
            try
            {
                // Any open action-progress window is closed when this event arrives, with errors
                // swallowed.
                CloseProcessButtonForm();
            }
            catch { }
        }

        private void CloseProcessButtonForm()
        {
            if (tbf != null)
            {
                // Closing and clearing means the next action message builds a fresh window with
                // its own text.
                tbf.Close();
                tbf = null;
            }
        }


        #endregion
        /// <summary>
        /// A key already handled returns at once. Otherwise the button adapter sees it first, and
        /// only a key it leaves unhandled is passed to the presentation's drm.
        /// </summary>
        public override void ShortcutProcess(KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            if (this._QueryPresentation != null)
            {
                if (this._QueryPresentation.AdapterButton != null)
                {
                    this._QueryPresentation.AdapterButton.ShortcutProcess(e);
                }
            }
            if (e.Handled)
            {
                return;
            }
            if (this._QueryPresentation != null)
            {
                this._QueryPresentation.drm(e);
            }
        }

        #region Windows 设计器代码
        private System.ComponentModel.IContainer components = null;
        private ZalveZa.Controls.ERPToolStrip tsCommand;
        private System.Windows.Forms.Panel pnlBannerLeft;
        protected ZalveZa.UIControl.TSTextPanel pnlTitle;
        protected System.Windows.Forms.Panel pnlButton;
        protected ZalveZa.Controls.TSDataGridViewExt grdMain;
        private System.Windows.Forms.Panel pnlContinuously;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblContinuously;
        private System.Windows.Forms.LinkLabel lblAbort;
        private System.Windows.Forms.LinkLabel lblPause;
        private System.Windows.Forms.Label lblPageCount;

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first through DisposeAuto. Then the handlers are detached from
            // the WSObject and CommonFuntion events, so those publishers stop calling this page
            // once it is disposed.
            DisposeAuto(disposing);
            if (disposing)
            {
                try
                {
                    ZalveZa.Data.WSObject.WSProcess -= WSObject_WSProcess;
                }
                catch { }
                try
                {
                    ZalveZa.UIControl.CommonFuntion.FormShowDialogEvent -= CommonFuntion_FormShowDialogEvent;
                }
                catch { }
            }
        }

        /// <summary>
        /// Designer components are disposed only when disposing is true; the base Dispose is called
        /// in both cases.
        /// </summary>
        protected void DisposeAuto(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added in reverse docking order: pnlButton, added last, docks topmost,
        /// pnlTitle sits below it, and grdMain fills the rest. pnlContinuously starts hidden and is
        /// placed by the print handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UIQuery));
            this.pnlTitle = new ZalveZa.UIControl.TSTextPanel();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.pnlBannerLeft = new System.Windows.Forms.Panel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.tsCommand = new ZalveZa.Controls.ERPToolStrip();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlContinuously = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPause = new System.Windows.Forms.LinkLabel();
            this.lblAbort = new System.Windows.Forms.LinkLabel();
            this.lblContinuously = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlContinuously.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblPageCount);
            this.pnlTitle.Controls.Add(this.pnlBannerLeft);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold);
            this.pnlTitle.ForeColor = System.Drawing.Color.White;
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(793, 44);
            this.pnlTitle.TabIndex = 10;
            this.pnlTitle.Text = "";
            this.pnlTitle.TextPoint = ((System.Drawing.PointF)(resources.GetObject("pnlTitle.TextPoint")));
            // 
            // lblPageCount
            // 
            this.lblPageCount.BackColor = System.Drawing.Color.Transparent;
            this.lblPageCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPageCount.Location = new System.Drawing.Point(773, 0);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(20, 44);
            this.lblPageCount.TabIndex = 3;
            this.lblPageCount.Text = "";
            this.lblPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBannerLeft
            // 
            this.pnlBannerLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBannerLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlBannerLeft.Name = "pnlBannerLeft";
            this.pnlBannerLeft.Size = new System.Drawing.Size(36, 44);
            this.pnlBannerLeft.TabIndex = 2;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.tsCommand);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(793, 40);
            this.pnlButton.TabIndex = 9;
            // 
            // tsCommand
            // 
            this.tsCommand.AutoSize = false;
            this.tsCommand.Location = new System.Drawing.Point(0, 0);
            this.tsCommand.Name = "tsCommand";
            this.tsCommand.Size = new System.Drawing.Size(793, 40);
            this.tsCommand.TabIndex = 2;
            this.tsCommand.Text = "";
            this.tsCommand.SizeChanged += new System.EventHandler(this.pnlButton_SizeChanged);
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(0, 84);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(793, 465);
            this.grdMain.TabIndex = 8;
            // 
            // pnlContinuously
            // 
            this.pnlContinuously.Controls.Add(this.groupBox1);
            this.pnlContinuously.Location = new System.Drawing.Point(209, 233);
            this.pnlContinuously.Name = "pnlContinuously";
            this.pnlContinuously.Size = new System.Drawing.Size(375, 83);
            this.pnlContinuously.TabIndex = 11;
            this.pnlContinuously.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblPause);
            this.groupBox1.Controls.Add(this.lblAbort);
            this.groupBox1.Controls.Add(this.lblContinuously);
            this.groupBox1.Location = new System.Drawing.Point(3, -4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 86);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lblPause
            // 
            this.lblPause.AutoSize = true;
            this.lblPause.Location = new System.Drawing.Point(271, 57);
            this.lblPause.Name = "lblPause";
            this.lblPause.Size = new System.Drawing.Size(29, 12);
            this.lblPause.TabIndex = 2;
            this.lblPause.TabStop = true;
            this.lblPause.Text = "";
            this.lblPause.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblPauseLinkClicked);
            // 
            // lblAbort
            // 
            this.lblAbort.AutoSize = true;
            this.lblAbort.Location = new System.Drawing.Point(216, 57);
            this.lblAbort.Name = "lblAbort";
            this.lblAbort.Size = new System.Drawing.Size(29, 12);
            this.lblAbort.TabIndex = 1;
            this.lblAbort.TabStop = true;
            this.lblAbort.Text = "";
            this.lblAbort.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblAbortLinkClicked);
            // 
            // lblContinuously
            // 
            this.lblContinuously.AutoSize = true;
            this.lblContinuously.Location = new System.Drawing.Point(17, 27);
            this.lblContinuously.Name = "lblContinuously";
            this.lblContinuously.Size = new System.Drawing.Size(161, 12);
            this.lblContinuously.TabIndex = 0;
            this.lblContinuously.Text = "";
            // 
            // UIQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContinuously);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlButton);
            this.Name = "UIQuery";
            this.Size = new System.Drawing.Size(793, 549);
            this.pnlTitle.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.pnlContinuously.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
