/*
 * Hosts a tree-list page for returning a code entry. The constructor checks permission, works out
 * a code class ID from page parameters and builds the toolbar, a hidden title panel and the tree.
 * When parameters exist, it also creates a presentation query object and subscribes to its events.
 * The query then drives the page: it requests button and result adapters, which are built by
 * reflection from overridable type properties around tsCommand and mtvList, and it sets the title,
 * reports readiness and relays prompt returns. PreShowPage must run after construction because it
 * starts the query through OpenByConfig.
 */
namespace ZalveZa.BD
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.BaseType;
    using ZalveZa.BD.Adapter;
    using ZalveZa.BD.Presentation;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIBase_Perm.Controls;
    using ZalveZa.UIControl;

    public partial class BDNCodeTreeReturn : UIPageBase
    {
        /// <summary>
        /// Set from _BizObjID, then overridden by an explicit NCodeClassID parameter; stays 0 when
        /// neither applies.
        /// </summary>
        private int mNCodeClassID;
        private StringDict mPageParms;
        private IContainer components;
        private ERPToolStrip tsCommand;
        private TSTextPanel pnlTitle;
        public BDNCodePage_tv mtvList;

        public BDNCodeTreeReturn() : this(null)
        {
        }

        public BDNCodeTreeReturn(StringDict pageParms)
        {
            int num = 0;
            InitializeBasePage(this);
            // The permission check runs before any control is built; a non-numeric NCodeClassID
            // makes Convert.ToInt32 throw a FormatException here.
            if ((pageParms != null) && pageParms.ContainsKey("NCodeClassID") && (pageParms["NCodeClassID"] != ""))
            {
                PerformVerifyPermission.VerifyNCodePermissionDirect(Convert.ToInt32(pageParms["NCodeClassID"]));
            }
            this.InitializeComponent();
            this.mPageParms = pageParms;
            if ((this.mPageParms != null) && this.mPageParms.ContainsKey("_BizObjID"))
            {
                // TrimEnd with an empty array strips trailing white space, so a value with
                // trailing spaces still converts.
                num = Convert.ToInt32(Convert.ToString(this.mPageParms["_BizObjID"]).TrimEnd(new char[0]));
            }
            // Only these listed object IDs map to a class ID; for example a _BizObjID of 0x2b56
            // yields 0x3f1, while any other value leaves the ID at 0.
            if (num == 0x2b56)
            {
                this.mNCodeClassID = 0x3f1;
            }
            else if (num == 0x271d)
            {
                this.mNCodeClassID = 0x401;
            }
            else if (num == 0x2752)
            {
                this.mNCodeClassID = 0x80d;
            }
            else if (num == 0x3d5)
            {
                this.mNCodeClassID = 0x7e8;
            }
            else if (num == 0x27d2)
            {
                this.mNCodeClassID = 0x7dc;
            }
            // An explicit NCodeClassID wins over the mapping above: with _BizObjID 0x2b56 and
            // NCodeClassID "5", the final ID is 5.
            if ((pageParms != null) && pageParms.ContainsKey("NCodeClassID") && (pageParms["NCodeClassID"] != ""))
            {
                this.mNCodeClassID = Convert.ToInt32(pageParms["NCodeClassID"]);
            }
            // Replaces the designer size set in InitializeComponent.
            base.Size = new Size(300, 500);
            base.DialogSizeAuto = true;
            if (this.mPageParms != null)
            {
                // The query exists only when parameters were passed. OnGetPresentationQuery casts
                // with as, so an overriding PresentationQueryType must derive from
                // BDNCodeTreeReturn_Query, or the subscriptions below throw on null.
                this.mQuery = this.OnGetPresentationQuery() as BDNCodeTreeReturn_Query;
                this.mQuery.UIClose += new EventHandler(this.mQuery_UIClose);
                this.mQuery.UISetPageTitle += new UISetPageTitleEventHandler(this.mQuery_UISetPageTitle);
                this.mQuery.UIOpenResult += new UIOpenResultEventHandler(this.mQuery_UIOpenResult);
                this.mQuery.UIOpenButton += new UIOpenButtonEventHandler(this.mQuery_UIOpenButton);
                this.mQuery.UIReady += new UIReadyEventHandler(this.mQuery_UIReady);
                this.mQuery.UIPromptReturn += new PromptReturnEventHandler(this.mQuery_PromptReturn);
                // Attaches the development config menu to the page and to each of its three child
                // controls.
                this.mQuery.CreateDevConfigMenu(new Control[] { this, this.tsCommand, this.pnlTitle, this.mtvList });
            }
            base.Load += new EventHandler(this.BDNCodeTreeReturn_Load);
        }

        private void mQuery_UIReady(object e, UIReadyEventArgs o)
        {
            // Base readiness handling runs before the ready flag is set.
            base.OnPageReady(o);
            base.mbIsPageReady = true;
        }

        private void mQuery_UISetPageTitle(object e, string o)
        {
            // A _PageTitle parameter takes precedence over the title the query supplies.
            if (!this.mPageParms.ContainsKey("_PageTitle"))
            {
                base.PageTitle = o;
            }
            else
            {
                base.PageTitle = Convert.ToString(this.mPageParms["_PageTitle"]).TrimEnd(new char[0]);
            }
        }

        private void mQuery_UIOpenButton(object e, UIOpenButtonEventArgs o)
        {
            o.ButtonAdapter = this.OnGetAdapterButton();
            o.ShowCloseButton = true;
        }

        private void mQuery_UIOpenResult(object e, UIOpenResultEventArgs o)
        {
            o.ResultAdapter = this.OnGetAdapterResult();
        }

        private void mQuery_UIClose(object e, EventArgs o)
        {
            base.Close();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            this.mQuery.OpenByConfig();
        }

        private void mQuery_PromptReturn(object e, PromptReturnArgs o)
        {
            base.OnPromptReturn(o);
        }

        protected virtual Type AdapterButtonType
        {
            get
            {
                return typeof(BDNCodeTreeReturn_Button);
            }
        }

        protected virtual Type AdapterResultType
        {
            get
            {
                return typeof(BDNCodeTreeReturn_Result);
            }
        }

        protected virtual AdapterButtonToolStrip OnGetAdapterButton()
        {
            // Subclasses swap the button adapter by overriding AdapterButtonType. That type needs
            // a constructor taking the toolstrip, and the as cast returns null if it is not a
            // BDNCodeTreeReturn_Button.
            return (Activator.CreateInstance(this.AdapterButtonType, new object[] { this.tsCommand }) as BDNCodeTreeReturn_Button);
        }

        protected virtual PresentationQuery OnGetPresentationQuery()
        {
            // The query type is constructed with the page parameters and the page's control
            // collection.
            return (Activator.CreateInstance(this.PresentationQueryType, new object[] { this.mPageParms, this.Controls }) as BDNCodeTreeReturn_Query);
        }

        protected virtual System.Type PresentationQueryType
        {
            get
            {
                return typeof(BDNCodeTreeReturn_Query);
            }
        }

        protected virtual IAdapterResult OnGetAdapterResult()
        {
            // The result adapter type needs a constructor taking the tree control; the as cast
            // returns null for any type not derived from BDNCodeTreeReturn_Result.
            return (Activator.CreateInstance(this.AdapterResultType, new object[] { this.mtvList }) as BDNCodeTreeReturn_Result);
        }

        private void BDNCodeTreeReturn_Load(object e, EventArgs o)
        {
            try
            {
                // Assigns a fixed title for each listed class ID, and other IDs keep the existing
                // title. Any exception goes to WinFunction.DealWithError instead of escaping the
                // Load event.
                if (this.mNCodeClassID == 0x3ed)
                {
                    base.PageTitle = "";
                }
                else if (this.mNCodeClassID == 1)
                {
                    base.PageTitle = "";
                }
                else if (this.mNCodeClassID == 0x3f1)
                {
                    base.PageTitle = "";
                }
                else if (this.mNCodeClassID == 0x817)
                {
                    base.PageTitle = "";
                }
                else if (this.mNCodeClassID == 0x80d)
                {
                    base.PageTitle = "";
                }
                else if (this.mNCodeClassID == 0x813)
                {
                    base.PageTitle = "";
                }
                else if (this.mNCodeClassID == 0x814)
                {
                    base.PageTitle = "";
                }
                else if (this.mNCodeClassID == 0x7e8)
                {
                    base.PageTitle = "";
                }
                else if (this.mNCodeClassID == 0x7dc)
                {
                    base.PageTitle = "";
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, not from a
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// mtvList is added before pnlTitle and tsCommand, so under WinForms docking order its Fill
        /// dock takes the space left below the top-docked title panel. The title panel starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(BDNCodeTreeReturn));
            this.tsCommand = new ERPToolStrip();
            this.pnlTitle = new TSTextPanel();
            this.mtvList = new BDNCodePage_tv();
            base.SuspendLayout();
            this.tsCommand.AutoSize = false;
            this.tsCommand.Location = new Point(0, 0);
            this.tsCommand.Name = "tsCommand";
            this.tsCommand.Size = new Size(0x192, 40);
            this.tsCommand.TabIndex = 3;
            this.tsCommand.Text = "toolStrip1";
            this.pnlTitle.Location = new Point(0, 40);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(0x192, 40);
            this.pnlTitle.TabIndex = 5;
            this.pnlTitle.Text = "";
            this.pnlTitle.TextPoint = (PointF)manager.GetObject("pnlTitle.TextPoint");
            this.pnlTitle.Visible = false;
            this.pnlTitle.Dock = DockStyle.Top;
            this.mtvList.Location = new Point(0, 80);
            this.mtvList.Name = "mtvList";
            this.mtvList.Size = new Size(0x192, 0x1d5);
            this.mtvList.TabIndex = 6;
            this.mtvList.Dock = DockStyle.Fill;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.mtvList);
            base.Controls.Add(this.pnlTitle);
            base.Controls.Add(this.tsCommand);
            base.Name = "BDNCodeTreeReturn";
            base.Size = new Size(0x192, 0x225);
            base.ResumeLayout(false);
        }
    }
}
