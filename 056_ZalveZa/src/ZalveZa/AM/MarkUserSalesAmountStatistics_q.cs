/*
 * Defines a permission-aware query page that shows a mark-user sales amount statistics report in a
 * grid under a custom toolbar. The base UIQueryPerm calls the overridden hooks to get its button
 * adapter, its query presenter (MarkUserSalesAmountStatistics_Query), a column-layout result grid
 * over grdMain and the criteria type. The Load handler then passes the toolbar controls to base
 * helpers that set up the more, print, report-config and sort/field/filter buttons. The query
 * button runs the presenter that the hook stored, so the hook must have run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.AM.Adapter;
using ZalveZa.Presentation;
using ZalveZa.AM.Presentation;
using ZalveZa.Helper;
using ZalveZa.BaseType;


namespace ZalveZa.AM
{
    public class MarkUserSalesAmountStatistics_q : UIQueryPerm
    {
        public MarkUserSalesAmountStatistics_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set only in OnGetPresentationQuery and read by btnQueryNew_Click, so both use the same
        /// presenter instance.
        /// </summary>
        private PresentationQuery mPresentationQuery;
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSButtonPanel pnlPrint;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnCloseNew;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnTaxis;
        private ZalveZa.Controls.TSDoubleLineShape tsDoubleLineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // Because of the as cast, mButton and the return value are null when the base adapter
            // is not an AdapterButtonToolStrip.
            mButton = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return mButton;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The presenter gets the page parameters and this page's Controls collection.
            mPresentationQuery = new MarkUserSalesAmountStatistics_Query(PageParms, Controls);
            return mPresentationQuery;
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // Query results go into grdMain, a grid that this class uses but does not declare.
            return new ResultGridViews.ColumnLayoutGrid(grdMain);
        }

        protected override Type AdapterCriteriaType
        {
            get
            {
                // The base page uses this type for its query criteria.
                return typeof(MarkUserSalesAmountStatistics_Criteria);
            }
        }

        private void MarkUserSalesAmountStatistics_q_Load(object e, EventArgs o)
        {
            try
            {
                SetMoreButton(pnlMore, btnMoreNew);

                SetPrintButton(btnPrintNew, btnPreviewNew);

                SetReportConfig(btnReportConfigNew);

                // The two null arguments leave those button slots empty.
                ShowTaxisAndField(btnTaxis, btnFieldShow, btnFilterNew, pnlQuery, null, pnlPrint, pnlMore, null, pnlButtonNew);
            }
            catch (System.Exception ex)
            {
                // Any failure in the setup helpers goes to DealWithError instead of escaping the
                // Load event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// mPresentationQuery is null until OnGetPresentationQuery has run, so a call before that
        /// throws NullReferenceException.
        /// </summary>
        private void btnQueryNew_Click(object e, EventArgs o)
        { 
            ((ZalveZa.Presentation.PresentationQuery)(mPresentationQuery)).PerformQuery();
        }

        private void btnCloseNew_Click(object e, EventArgs o)
        {
            try
            { 
                ((UIPageBase)(this)).Close();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void AfterButtonAction(string strMTButtonAction)
        {
            base.AfterButtonAction(strMTButtonAction);

            // The report template config action repeats the SetPrintButton call that Load makes,
            // so print and preview are set up again.
            if (strMTButtonAction == "ReportTemplateConfig1")
            {
                SetPrintButton(btnPrintNew, btnPreviewNew);
            }
        }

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
        /// Each SetChildIndex(…, 0) call moves its control to the front, so the final order is
        /// pnlButtonNew, then pnlTitle, then pnlButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkUserSalesAmountStatistics_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnCloseNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.tsDoubleLineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlPrint);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(793, 89);
            this.pnlButtonNew.TabIndex = 13;
            this.btnTurnRight.Location = new System.Drawing.Point(494, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(437, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            this.pnlPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlPrint.Controls.Add(this.btnPreviewNew);
            this.pnlPrint.Controls.Add(this.btnPrintNew);
            this.pnlPrint.IsMouseEnter = false;
            this.pnlPrint.Location = new System.Drawing.Point(271, 2);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.PanelText = "";
            this.pnlPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlPrint.TabIndex = 3;
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[0];
            this.btnReportConfigNew.Location = new System.Drawing.Point(103, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 0;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(53, 2);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(48, 58);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 0;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnTaxis);
            this.pnlQuery.Controls.Add(this.tsDoubleLineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(255, 81);
            this.pnlQuery.TabIndex = 0;
            this.btnCloseNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseNew.ButtomText = "";
            this.btnCloseNew.ButtonStyle = 0;
            this.btnCloseNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnCloseNew.DropDown = false;
            this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnCloseNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseNew.Image")));
            this.btnCloseNew.ItemCollection = null;
            this.btnCloseNew.Items = null;
            this.btnCloseNew.Location = new System.Drawing.Point(3, 2);
            this.btnCloseNew.MenuItems = null;
            this.btnCloseNew.Name = "btnCloseNew";
            this.btnCloseNew.Size = new System.Drawing.Size(48, 58);
            this.btnCloseNew.TabIndex = 7;
            this.btnCloseNew.Text = "tsImageButtonNew1";
            this.btnCloseNew.UseVisualStyleBackColor = true;
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(168, 27);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            this.btnTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnTaxis.ButtomText = "";
            this.btnTaxis.ButtonStyle = 1;
            this.btnTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnTaxis.DropDown = false;
            this.btnTaxis.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnTaxis.Image")));
            this.btnTaxis.ItemCollection = null;
            this.btnTaxis.Items = null;
            this.btnTaxis.Location = new System.Drawing.Point(168, 2);
            this.btnTaxis.MenuItems = null;
            this.btnTaxis.Name = "btnTaxis";
            this.btnTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnTaxis.TabIndex = 5;
            this.btnTaxis.Text = "tsImageButtonNew1";
            this.btnTaxis.UseVisualStyleBackColor = true;
            this.tsDoubleLineShape1.Line1Color = System.Drawing.Color.White;
            this.tsDoubleLineShape1.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.tsDoubleLineShape1.Location = new System.Drawing.Point(103, 5);
            this.tsDoubleLineShape1.Name = "lineShape1";
            this.tsDoubleLineShape1.Size = new System.Drawing.Size(2, 52);
            this.tsDoubleLineShape1.TabIndex = 4;
            this.tsDoubleLineShape1.Text = "tsDoubleLineShape1";
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(107, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(53, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "MarkUserSalesAmountStatistics_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlPrint.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
