/*
 * Extends the query page with an extra docked ribbon panel and refreshes results after edits. When
 * a button adapter is requested, the panel is passed to it. When a query presentation is
 * requested, the presentation is kept and its edit-page event is hooked. Each edit page opened
 * from it then reruns the query on close, but only if it left data dirty.
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using FastReport.DevComponents.DotNetBar;
using System.Drawing;
using FastReport;
using FastReport.Utils;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.PERef;
namespace ZalveZa.UIBase_Perm
{
    public class UIQueryFast : UIQuery
    {
        /// <summary>
        /// Chains with a null parameter dictionary so the parameterless constructor goes through
        /// the same initialisation path.
        /// </summary>
        public UIQueryFast() : this((StringDict)null)
        {
        }

        public UIQueryFast(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// pnlButton, pnlTitle, then pnlButtonFast are each moved to child index 0 in turn, leaving
        /// pnlButtonFast frontmost. It is docked Top at y 84, which is the 44-pixel title height
        /// plus the 40-pixel button panel height, so it sits beneath them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlButtonFast = new FastReport.DevComponents.DotNetBar.RibbonPanel();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1196, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(1196, 40);
            // 
            // pnlButtonFast
            // 
            this.pnlButtonFast.ColorSchemeStyle = (eDotNetBarStyle)9;
            this.pnlButtonFast.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonFast.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonFast.Name = "pnlButtonFast";
            this.pnlButtonFast.Padding = new System.Windows.Forms.Padding(1);
            this.pnlButtonFast.Size = new System.Drawing.Size(1196, 84);
            this.pnlButtonFast.TabIndex = 12;
            // 
            // UIQueryFast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonFast);
            this.Name = "UIQueryFast";
            this.Size = new System.Drawing.Size(1196, 565);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonFast, 0);
            this.ResumeLayout(false);
        }

        #endregion
        protected override System.Type AdapterButtonType
        {
            get { return typeof(AdapterButtonToolStripPerm); }
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            AdapterButtonToolStripPerm ab = base.OnGetAdapterButton(e) as AdapterButtonToolStripPerm;
            ab.SetPanelButtonFase(this.pnlButtonFast);
            return ab;
        }

        protected override System.Type AdapterResultType
        {
            get { return typeof(ItemAttribQueryPage_PermResult); }
        }

        protected override System.Type PresentationQueryType
        {
            get { return typeof(PresentationQueryPerm); }
        }


        FastReport.DevComponents.DotNetBar.RibbonPanel pnlButtonFast;

        /// <summary>
        /// Set only by OnGetPresentationQuery. The close handler uses it to rerun the query, so it
        /// must be assigned before any edit page closes.
        /// </summary>
        private PresentationQuery presentationQuery;

        protected override PresentationQuery OnGetPresentationQuery()
        {
            presentationQuery = (PresentationQuery)base.OnGetPresentationQuery();
            presentationQuery.UIShowEdit += new UIShowEditEventHandler(OnUIShowEdit);
            return this.presentationQuery;
        }

        /// <summary>
        /// Every edit page shown by the presentation gets a close subscription, so closing any of
        /// them can trigger a refresh.
        /// </summary>
        void OnUIShowEdit(object sender, UIShowEditEventArgs e)
        {
            ((IPageApp)e.EditPage).SWClosePage += new EventHandler(OnEditPage_SWClosePage);
        }

        void OnEditPage_SWClosePage(object sender, EventArgs e)
        {
            if (sender is IPageApp)
            {
                IPageApp pageApp = sender as IPageApp;

                // Clean closes skip the refresh, so the query reruns only when the edit page
                // reports changed data.
                if (pageApp.IsDataDirty)
                {
                    this.presentationQuery.PerformQuery4Refresh();
                }
            }
        }
    }
}
