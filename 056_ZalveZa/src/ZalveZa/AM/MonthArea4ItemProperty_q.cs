/*
 * A query form for month-area item properties, built on UIQueryPerm, whose base class drives the
 * query through three overrides. OnGetPresentationQuery builds the query layer from the page
 * parameters and the form's controls and stores it in a field. OnGetAdapterResult sends results to
 * grdMain, and AdapterCriteriaType names the criteria class. The Load handler runs the stored
 * query, so the presentation object must already exist when the form loads. Every event handler
 * passes exceptions to WinFunction.DealWithError instead of letting them propagate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AM.Adapter;
using ZalveZa.AM.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.AM
{
    public class MonthArea4ItemProperty_q : UIQueryPerm
    {
        public MonthArea4ItemProperty_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Written only by OnGetPresentationQuery and read by the Load handler; it stays null until
        /// that override has run.
        /// </summary>
        private PresentationQuery presentationQuery;

        #region event
        /// <summary>
        /// Hands the designer-built toolbar panels and buttons to base-class helpers that set up
        /// their behaviour, in this fixed sequence.
        /// </summary>
        private void mButton_ButtonClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                this.SetMoreButton(pnlMore, btnMore);
                this.SetPrintButton(btnPrint, btnPreview);
                this.SetReportConfig(btnReportConfig);
                this.ShowTaxisAndField(btnTaxis, btnFieldShow, btnFilter, pnlQuery, null, pnlPrint, pnlMore, null, pnlButtonNew);
                this.pnlButtonNewAddEvent(pnlButtonNew);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region method
        /// <summary>
        /// 生成Presentation层
        /// </summary>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // Passing this.Controls lets the query layer reach the form's controls, and keeping
            // the instance lets Load run it later.
            this.presentationQuery = new MonthArea4ItemProperty_Query((StringDict)this.PageParms, this.Controls);
            return this.presentationQuery;
        }

        /// <summary>
        /// 生成Adapter层
        /// </summary>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // grdMain is not declared in this class, so it comes from the base class and must
            // exist before results are bound.
            return new MonthArea4ItemProperty_Result(this.grdMain);
        }

        protected override Type AdapterCriteriaType
        {
            get
            {
                return typeof(MonthArea4ItemProperty_Criteria);
            }
        }
        #endregion

        #region event

        private void MonthArea4ItemProperty_q_Load(object sender, EventArgs e)
        {
            try
            {
                // If OnGetPresentationQuery has not run by now, the field is null and the
                // resulting exception goes to DealWithError, so no query runs.
                this.presentationQuery.PerformQuery();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void btnMenu_Close_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region Designer Method

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The final SetChildIndex call leaves pnlButtonNew at index 0, ahead of pnlTitle and
        /// pnlButton, and the Load handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthArea4ItemProperty_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMore = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfig = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPreview = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrint = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnClose = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilter = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefresh = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonNew
            // 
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
            this.pnlButtonNew.TabIndex = 16;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(494, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMore);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(437, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnMore
            // 
            this.btnMore.BackColor = System.Drawing.Color.Transparent;
            this.btnMore.ButtomText = "";
            this.btnMore.ButtonStyle = 0;
            this.btnMore.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMore.DropDown = true;
            this.btnMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMore.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMore.ItemCollection = null;
            this.btnMore.Items = null;
            this.btnMore.Location = new System.Drawing.Point(3, 2);
            this.btnMore.MenuItems = null;
            this.btnMore.Name = "btnMoreNew";
            this.btnMore.Size = new System.Drawing.Size(48, 58);
            this.btnMore.TabIndex = 0;
            this.btnMore.UseVisualStyleBackColor = true;
            // 
            // pnlPrint
            // 
            this.pnlPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlPrint.Controls.Add(this.btnReportConfig);
            this.pnlPrint.Controls.Add(this.btnPreview);
            this.pnlPrint.Controls.Add(this.btnPrint);
            this.pnlPrint.IsMouseEnter = false;
            this.pnlPrint.Location = new System.Drawing.Point(271, 2);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.PanelText = "";
            this.pnlPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlPrint.TabIndex = 3;
            // 
            // btnReportConfig
            // 
            this.btnReportConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfig.ButtomText = "";
            this.btnReportConfig.ButtonStyle = 0;
            this.btnReportConfig.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfig.DropDown = true;
            this.btnReportConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfig.ItemCollection = null;
            this.btnReportConfig.Items = new System.Windows.Forms.ToolStripButton[0];
            this.btnReportConfig.Location = new System.Drawing.Point(103, 2);
            this.btnReportConfig.MenuItems = null;
            this.btnReportConfig.Name = "btnReportConfigNew";
            this.btnReportConfig.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfig.TabIndex = 4;
            this.btnReportConfig.UseVisualStyleBackColor = true;
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.Transparent;
            this.btnPreview.ButtomText = "";
            this.btnPreview.ButtonStyle = 0;
            this.btnPreview.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreview.DropDown = true;
            this.btnPreview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreview.ItemCollection = null;
            this.btnPreview.Items = null;
            this.btnPreview.Location = new System.Drawing.Point(53, 2);
            this.btnPreview.MenuItems = null;
            this.btnPreview.Name = "btnPreviewNew";
            this.btnPreview.Size = new System.Drawing.Size(48, 58);
            this.btnPreview.TabIndex = 1;
            this.btnPreview.Text = "tsImageButtonNew1";
            this.btnPreview.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.ButtomText = "";
            this.btnPrint.ButtonStyle = 0;
            this.btnPrint.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrint.DropDown = true;
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrint.ItemCollection = null;
            this.btnPrint.Items = null;
            this.btnPrint.Location = new System.Drawing.Point(3, 2);
            this.btnPrint.MenuItems = null;
            this.btnPrint.Name = "btnPrintNew";
            this.btnPrint.Size = new System.Drawing.Size(48, 58);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnClose);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilter);
            this.pnlQuery.Controls.Add(this.btnRefresh);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(255, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtomText = "";
            this.btnClose.ButtonStyle = 0;
            this.btnClose.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnClose.DropDown = false;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseNew.Image")));
            this.btnClose.ItemCollection = null;
            this.btnClose.Items = null;
            this.btnClose.Location = new System.Drawing.Point(3, 2);
            this.btnClose.MenuItems = null;
            this.btnClose.Name = "btnCloseNew";
            this.btnClose.Size = new System.Drawing.Size(48, 58);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "tsImageButtonNew1";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnMenu_Close_Click);
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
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
            // 
            // btnTaxis
            // 
            this.btnTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnTaxis.ButtomText = "";
            this.btnTaxis.ButtonStyle = 1;
            this.btnTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnTaxis.DropDown = false;
            this.btnTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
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
            // 
            // lineShape1
            // 
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape1.Location = new System.Drawing.Point(103, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnFilter
            // 
            this.btnFilter.BackColor = System.Drawing.Color.Transparent;
            this.btnFilter.ButtomText = "";
            this.btnFilter.ButtonStyle = 0;
            this.btnFilter.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilter.DropDown = false;
            this.btnFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilter.ItemCollection = null;
            this.btnFilter.Items = null;
            this.btnFilter.Location = new System.Drawing.Point(107, 2);
            this.btnFilter.MenuItems = null;
            this.btnFilter.Name = "btnFilterNew";
            this.btnFilter.Size = new System.Drawing.Size(58, 58);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.UseVisualStyleBackColor = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.ButtomText = "";
            this.btnRefresh.ButtonStyle = 0;
            this.btnRefresh.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefresh.DropDown = false;
            this.btnRefresh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefresh.ItemCollection = null;
            this.btnRefresh.Items = null;
            this.btnRefresh.Location = new System.Drawing.Point(53, 2);
            this.btnRefresh.MenuItems = null;
            this.btnRefresh.Name = "btnRefreshNew";
            this.btnRefresh.Size = new System.Drawing.Size(48, 58);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.UseVisualStyleBackColor = true;
            // 
            // MonthArea4ItemProperty_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "MonthArea4ItemProperty_q";
            this.Load += new System.EventHandler(this.MonthArea4ItemProperty_q_Load);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlPrint.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Of these controls, only btnClose gets an event handler in InitializeComponent.
        /// </summary>
        private TSImageButtonNew btnClose;
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSImageButtonNew btnTaxis;
        private TSImageButtonNew btnFilter;
        private TSImageButtonNew btnMore;
        private TSImageButtonNew btnReportConfig;
        private TSImageButtonNew btnRefresh;
        private TSImageButtonNew btnPrint;
        private TSImageButtonNew btnFieldShow;
        private TSImageButtonNew btnPreview;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSButtonPanel pnlPrint;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;

        #endregion
    }
}
