/*
 * Hosts a tree view with a toolbar on the left and a single child page on the right, all driven by
 * a query presentation. The constructor builds that presentation from the page parameters and
 * subscribes to its events, and the presentation calls back for a tree-bound result adapter, a
 * toolbar button adapter, the page title, readiness and close. When the presentation asks for a
 * child, the page either re-runs the cached child's query if that child sent the request, or
 * creates a new page from URL parameters and disposes the previous one. Global operation events
 * disable the tree while work is running, and PreShowPage must be called afterwards to open the
 * presentation from configuration.
 */
namespace ZalveZa.SM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.IUI;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    using ZalveZa.SM.Presentation;
    using ZalveZa.Styles;
    using ZalveZa.UIBase;

    public partial class BDParmGroup : UIPageBase
    {
        /// <summary>
        /// Read by the constructor and by CurrentPageParms; when null, no presentation events are
        /// subscribed.
        /// </summary>
        private StringDict m_PageParms;
        /// <summary>
        /// Holds at most one child page, always under key 0, because BDParmDetail_UIOpen clears it
        /// before adding; CRT_SWClosePage removes the entry when that child closes.
        /// </summary>
        private Dictionary<int, IPageApp> openPageDic;
        private IContainer components;
        private Panel pnlTV;
        private Panel pnlSubPage;
        private Panel pnlButton;
        private ERPToolStrip tsCommand;
        private Splitter spt;
        /// <summary>
        /// Handed to the result adapter and disabled between OperationStart and OperationEnd.
        /// </summary>
        protected TreeView tvData;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BDParmGroup(StringDict pageParms)
        {
            BDParmGroup_Query bdparmgroup_query;
            // Created before any handler is subscribed, because BDParmDetail_UIOpen indexes it.
            this.openPageDic = new Dictionary<int, IPageApp>();
            BeginPageLayout(this);
            this.InitializeComponent();
            this.tsCommand.RenderMode = Sheet.TSToolStripRenderMode;
            // Applied once here so the toolbar gets the application back color before any later
            // style change.
            this.TSStyleChanged();
            this.DialogSizeAuto = true;
            this.m_PageParms = pageParms;
            if (this.m_PageParms != null)
            {
                // Created through the overridable PresentationQueryType and kept in
                // mPresentationtvQuery, which the constructor's last line and PreShowPage use.
                this.mPresentationtvQuery = bdparmgroup_query = this.GetPresentation();
                bdparmgroup_query.UIOpenChild += new UIOpenChildEventHandler(this.BDParmDetail_UIOpen);
                bdparmgroup_query.UIClose += new System.EventHandler(this.Query_UIClose);
                bdparmgroup_query.UIReady += new UIReadyEventHandler(this.Query_UIReady);
                bdparmgroup_query.UIOpenButton += new UIOpenButtonEventHandler(this.Query_UIOpenButton);
                bdparmgroup_query.UIOpenResult += new UIOpenResultEventHandler(this.Query_UIOpenResult);
                bdparmgroup_query.UISetPageTitle += new UISetPageTitleEventHandler(this.Query_UISetPageTitle);
            }
            this.pnlSubPage.SizeChanged += new System.EventHandler(this.pnlSubPage_SizeChanged);
            // These are static events; Dispose unsubscribes them, otherwise the page would stay
            // reachable and keep reacting after it is closed.
            OperationEvent.OperationStart += new System.EventHandler(this.Busy_Start);
            OperationEvent.OperationEnd += new System.EventHandler(this.Busy_End);
            this.ResumeLayout(false);
            // Attaches the developer configuration menu to the page, the toolbar and both
            // left-hand panels.
            this.mPresentationtvQuery.CreateDevConfigMenu(new Control[] { this, this.tsCommand, this.pnlTV, this.pnlButton });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TSStyleChanged()
        {
            Color common;
            base.TSStyleChanged();
            common = CustomStyle.ColorAppBack;
            this.tsCommand.BackColor = common;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BDParmGroup_Query GetPresentation()
        {
            // The chosen type needs a constructor taking the parameter dictionary and the control
            // collection; if the created object is not a BDParmGroup_Query, `as` yields null.
            return (Activator.CreateInstance(this.PresentationQueryType, new object[] { this.m_PageParms, this.Controls }) as BDParmGroup_Query);
        }

        protected virtual Type AdapterResultType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(BDParmGroup_Result);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BDParmGroup_Result GetAdapter()
        {
            // A new result adapter is built over tvData on each request.
            return (Activator.CreateInstance(this.AdapterResultType, new object[] { this.tvData }) as BDParmGroup_Result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Busy_End(object sender, System.EventArgs e)
        {
            try
            {
                // Errors here are passed to DealWithError instead of escaping the static event.
                this.tvData.Enabled = true;
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Busy_Start(object sender, System.EventArgs e)
        {
            try
            {
                this.tvData.Enabled = false;
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pnlSubPage_SizeChanged(object sender, System.EventArgs e)
        {
            Control control;
            try
            {
                // BringToFront in WP_PageReady moves the child page to index 0, so it is the
                // control stretched here; before a child is added, index 0 is the splitter.
                if (this.pnlSubPage.Controls.Count > 0)
                {
                    control = this.pnlSubPage.Controls[0];
                    control.Height = this.pnlSubPage.Height;
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Query_UISetPageTitle(object sender, string pageTitle)
        {
            try
            {
                // A "_PageTitle" parameter overrides the presentation's title; TrimEnd with an
                // empty array removes trailing whitespace, so "Groups  " becomes "Groups".
                if (this.CurrentPageParms.ContainsKey("_PageTitle"))
                {
                    base.PageTitle = this.CurrentPageParms["_PageTitle"].ToString().TrimEnd(new char[0]);
                }
                else
                {
                    base.PageTitle = pageTitle;
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Query_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The presentation receives a fresh adapter each time it opens a result.
                e.ResultAdapter = this.GetAdapter();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Query_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            try
            {
                // Buttons are supplied only while the toolbar is empty, so a repeated request does
                // not add them twice; the close button is requested only in that case too.
                if (this.tsCommand.Items.Count == 0)
                {
                    e.ButtonAdapter = this.OnGetAdapterButton();
                    e.ShowCloseButton = true;
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Query_UIReady(object sender, UIReadyEventArgs e)
        {
            // Forwards the presentation's readiness as this page's own ready notification.
            base.OnPageReady(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Query_UIClose(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BDParmDetail_UIOpen(object sender, UIOpenChildEventArgs e)
        {
            IPageApp app;
            BDParmDetail_Query query;
            BDParmGoupDetail_Query query2;
            string str;
            try
            {
                // Keeps the part of the tag before the first ';' with trailing whitespace removed,
                // e.g. "12;Main " gives "12".
                str = Convert.ToString(e.Tag.ToString().Split(new char[] { ';' })[0]).TrimEnd(new char[0]);
                // Reuses the cached child only when that child raised the request; any other
                // sender creates a new page.
                if ((this.openPageDic.Count > 0) && ((object) this.openPageDic[0] == sender))
                {
                    app = this.openPageDic[0];
                    // A BDParmDetail_q child just re-runs its query; any other child is cast to
                    // BDParmGoupDetail_Query and receives the header ID before querying.
                    if (app is BDParmDetail_q)
                    {
                        query = (BDParmDetail_Query) ((UIQuery) app).QueryPresentation;
                        e.ChildPresentation = query;
                        query.PerformQuery();
                    }
                    else
                    {
                        query2 = (BDParmGoupDetail_Query) ((UIQuery) app).QueryPresentation;
                        e.ChildPresentation = query2;
                        query2.SetDoorParmGroupHeaderID(str);
                        query2.PerformQuery();
                    }
                    // The reused child is already in pnlSubPage, so it is only raised and shown.
                    Control control = app as Control;
                    control.BringToFront();
                    control.Visible = true;
                }
                else
                {
                    // Builds the new child from the URL parameters carried by the event and hands
                    // its query presentation back to the caller.
                    app = (IPageApp) RequestPage.GetPageByURLParams((string[]) e.PageParms);
                    e.ChildPresentation = (PresentationQuery) ((UIQuery) app).QueryPresentation;
                    // The previous child is unsubscribed, removed from the panel and disposed so
                    // only one child page stays open.
                    if (this.openPageDic.Count > 0)
                    {
                        IPageApp oldApp = this.openPageDic[0];
                        oldApp.PageReady -= new UIReadyEventHandler(this.WP_PageReady);
                        oldApp.SWClosePage -= new System.EventHandler(this.CRT_SWClosePage);
                        Control oldControl = oldApp as Control;
                        if (oldControl != null)
                        {
                            this.pnlSubPage.Controls.Remove(oldControl);
                            oldControl.Dispose();
                        }
                    }
                    this.openPageDic.Clear();
                    this.openPageDic.Add(0, app);
                    // Handlers are attached before PreShowPage, so a PageReady or close raised
                    // during it is handled.
                    app.PageReady += new UIReadyEventHandler(this.WP_PageReady);
                    app.SWClosePage += new System.EventHandler(this.CRT_SWClosePage);
                    app.PreShowPage();
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CRT_SWClosePage(object sender, System.EventArgs e)
        {
            try
            {
                IPageApp app = sender as IPageApp;
                // Finds the entry by value; the loop breaks right after Remove because changing
                // the dictionary ends its enumeration.
                foreach (KeyValuePair<int, IPageApp> pair in this.openPageDic)
                {
                    if (pair.Value != app)
                    {
                        continue;
                    }
                    this.openPageDic.Remove(pair.Key);
                    break;
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WP_PageReady(object sender, UIReadyEventArgs e)
        {
            try
            {
                // The ready child fills pnlSubPage and is brought to the front, which also makes
                // it the control pnlSubPage_SizeChanged resizes.
                Control control = (Control) sender;
                control.Dock = DockStyle.Fill;
                this.pnlSubPage.Controls.Add(control);
                control.BringToFront();
                control.Visible = true;
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Returns the same dictionary passed to the constructor.
        /// </summary>
        private StringDict CurrentPageParms
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_PageParms;
            }
        }

        /// <summary>
        /// Overridable so a derived page can supply its own presentation type; GetPresentation
        /// creates it with (page parameters, controls).
        /// </summary>
        protected virtual Type PresentationQueryType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(BDParmGroup_Query);
            }
        }

        /// <summary>
        /// Overridable button adapter type; it must accept the toolbar as its only constructor
        /// argument.
        /// </summary>
        protected virtual Type AdapterButtonType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(AdapterButtonToolStripPerm);
            }
        }

        /// <summary>
        /// Creates the button adapter over tsCommand; it is called only while the toolbar has no
        /// items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual AdapterButtonToolStripPerm OnGetAdapterButton()
        {
            return (Activator.CreateInstance(this.AdapterButtonType, new object[] { this.tsCommand }) as AdapterButtonToolStripPerm);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Opening from configuration runs after the base preparation, once the constructor has
            // created the presentation.
            this.mPresentationtvQuery.OpenByConfig();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The static event handlers are removed only on explicit disposal, matching their
            // subscription in the constructor.
            if (disposing)
            {
                OperationEvent.OperationStart -= new System.EventHandler(this.Busy_Start);
                OperationEvent.OperationEnd -= new System.EventHandler(this.Busy_End);
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left panel is 271 pixels wide, with a 40-pixel toolbar above a filling tree; the right
        /// panel fills the rest and starts with a 3-pixel splitter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.pnlTV = new Panel();
            this.tvData = new TreeView();
            this.pnlButton = new Panel();
            this.tsCommand = new ERPToolStrip();
            this.pnlSubPage = new Panel();
            this.spt = new Splitter();
            this.pnlTV.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.pnlSubPage.SuspendLayout();
            this.SuspendLayout();
            this.pnlTV.Controls.Add(this.tvData);
            this.pnlTV.Controls.Add(this.pnlButton);
            this.pnlTV.Dock = DockStyle.Left;
            this.pnlTV.Location = new System.Drawing.Point(0, 0);
            this.pnlTV.Name = "pnlTV";
            this.pnlTV.Size = new System.Drawing.Size(0x10f, 0x205);
            this.pnlTV.TabIndex = 0;
            this.tvData.Dock = DockStyle.Fill;
            this.tvData.Location = new System.Drawing.Point(0, 40);
            this.tvData.Name = "tvData";
            this.tvData.Size = new System.Drawing.Size(0x10f, 0x1dd);
            this.tvData.TabIndex = 2;
            this.pnlButton.Controls.Add(this.tsCommand);
            this.pnlButton.Dock = DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(0x10f, 40);
            this.pnlButton.TabIndex = 0;
            this.tsCommand.AutoSize = false;
            this.tsCommand.Location = new System.Drawing.Point(0, 0);
            this.tsCommand.Name = "tsCommand";
            this.tsCommand.Size = new System.Drawing.Size(0x10f, 40);
            this.tsCommand.TabIndex = 0;
            this.tsCommand.Text = "erpToolStrip1";
            this.pnlSubPage.Controls.Add(this.spt);
            this.pnlSubPage.Dock = DockStyle.Fill;
            this.pnlSubPage.Location = new System.Drawing.Point(0x10f, 0);
            this.pnlSubPage.Name = "pnlSubPage";
            this.pnlSubPage.Size = new System.Drawing.Size(0x312, 0x205);
            this.pnlSubPage.TabIndex = 1;
            this.spt.Location = new System.Drawing.Point(0, 0);
            this.spt.Name = "spt";
            this.spt.Size = new System.Drawing.Size(3, 0x205);
            this.spt.TabIndex = 0;
            this.spt.TabStop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSubPage);
            this.Controls.Add(this.pnlTV);
            this.Name = "BDParmGroup";
            this.Size = new System.Drawing.Size(0x421, 0x205);
            this.pnlTV.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlSubPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
