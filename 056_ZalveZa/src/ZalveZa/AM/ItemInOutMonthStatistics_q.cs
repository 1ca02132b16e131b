/*
 * Monthly item in/out statistics query form built on the permission-aware query base. The base
 * takes its criteria and result adapter types from two overridden properties. The Load handler
 * hands the designer-built toolbar panels and buttons to the base's more, print, report-config,
 * sort, field-display and filter setup. The button handlers run the query or close the form. After
 * a report template configuration action, the print and preview buttons are set up again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.UIBase_Perm;
using ZalveZa.Controls;
using ZalveZa.AM.Adapter;
using ItemInOutMonth;

namespace ZalveZa.AM
{
    public partial class ItemInOutMonthStatistics_q : UIQueryPerm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // Keeps the base-created adapter in mButton; the `as` cast leaves it null when the
            // adapter is not an AdapterButtonToolStrip.
            mButton = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return mButton;
        }

        protected override Type AdapterCriteriaType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(ItemInOutMonthStatistics_Criteria);
            }
        }

        protected override Type AdapterResultType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(ItemInOutMonthGrid);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ItemInOutMonthStatistics_q_Load(object sender, EventArgs e)
        {
            try
            {
                SetMoreButton(this.pnlMore, this.btnMoreNew);
                SetPrintButton(this.btnPrintNew, this.btnPreviewNew);
                SetReportConfig(this.btnReportConfigNew);
                ShowTaxisAndField(this.btnTaxisNew, this.btnFieldShowNew, this.btnFilterNew, this.pnlQuery, null, this.pnlPrint, this.pnlMore, null, this.pnlButtonNew);
            }
            catch (Exception exc)
            {
                // Setup failures are handed to the shared error handler instead of escaping the
                // Load event.
                WinFunction.DealWithError(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            QueryPresentation.PerformQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCloseNew_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AfterButtonAction(string strMTButtonAction)
        {
            base.AfterButtonAction(strMTButtonAction);
            // Only this action string rebinds the print and preview buttons, after the base has
            // handled the action.
            if (strMTButtonAction == "ReportTemplateConfig1")
            {
                SetPrintButton(this.btnPrintNew, this.btnPreviewNew);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar with layout suspended, so the many property changes cause one layout
        /// pass at the end. Images come from ItemStatistics_q's resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ItemStatistics_q));
            this.pnlButtonNew = new Panel();
            this.btnTurnRight = new TSTurnButton();
            this.btnTurnLeft = new TSTurnButton();
            this.pnlMore = new TSButtonPanel();
            this.btnMoreNew = new TSImageButtonNew();
            this.pnlPrint = new TSButtonPanel();
            this.btnReportConfigNew = new TSImageButtonNew();
            this.btnPreviewNew = new TSImageButtonNew();
            this.btnPrintNew = new TSImageButtonNew();
            this.pnlQuery = new TSButtonPanel();
            this.btnCloseNew = new TSImageButtonNew();
            this.tsDoubleLineShape1 = new TSDoubleLineShape();
            this.btnFilterNew = new TSImageButtonNew();
            this.btnRefreshNew = new TSImageButtonNew();
            this.btnTaxisNew = new TSImageButtonNew();
            this.btnFieldShowNew = new TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            base.SuspendLayout();
            this.pnlButtonNew.BackColor = Color.Transparent;
            this.pnlButtonNew.BackgroundImage = (Image)resources.GetObject("pnlButtonNew.BackgroundImage");
            this.pnlButtonNew.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlPrint);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = DockStyle.Top;
            this.pnlButtonNew.Location = new Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new Size(793, 89);
            this.pnlButtonNew.TabIndex = 13;
            this.btnTurnRight.Location = new Point(494, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            this.btnTurnLeft.Location = new Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            this.pnlMore.BackColor = Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new Point(437, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new Size(54, 81);
            this.pnlMore.TabIndex = 5;
            this.btnMoreNew.BackColor = Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnMoreNew.Image = (Image)resources.GetObject("btnMoreNew.Image");
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            this.pnlPrint.BackColor = Color.Transparent;
            this.pnlPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlPrint.Controls.Add(this.btnPreviewNew);
            this.pnlPrint.Controls.Add(this.btnPrintNew);
            this.pnlPrint.IsMouseEnter = false;
            this.pnlPrint.Location = new Point(271, 2);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.PanelText = "";
            this.pnlPrint.Size = new Size(164, 81);
            this.pnlPrint.TabIndex = 3;
            this.btnReportConfigNew.BackColor = Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnReportConfigNew.Image = (Image)resources.GetObject("btnReportConfigNew.Image");
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new ToolStripButton[0];
            this.btnReportConfigNew.Location = new Point(103, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            this.btnPreviewNew.BackColor = Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 0;
            this.btnPreviewNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnPreviewNew.Image = (Image)resources.GetObject("btnPreviewNew.Image");
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new Point(53, 2);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new Size(48, 58);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.BackColor = Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 0;
            this.btnPrintNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnPrintNew.Image = (Image)resources.GetObject("btnPrintNew.Image");
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new Point(3, 2);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.pnlQuery.BackColor = Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFieldShowNew);
            this.pnlQuery.Controls.Add(this.btnTaxisNew);
            this.pnlQuery.Controls.Add(this.tsDoubleLineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new Size(255, 81);
            this.pnlQuery.TabIndex = 0;
            this.btnCloseNew.BackColor = Color.Transparent;
            this.btnCloseNew.ButtomText = "";
            this.btnCloseNew.ButtonStyle = 0;
            this.btnCloseNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnCloseNew.DropDown = false;
            this.btnCloseNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnCloseNew.Image = (Image)resources.GetObject("btnCloseNew.Image");
            this.btnCloseNew.ItemCollection = null;
            this.btnCloseNew.Items = null;
            this.btnCloseNew.Location = new Point(3, 2);
            this.btnCloseNew.MenuItems = null;
            this.btnCloseNew.Name = "btnCloseNew";
            this.btnCloseNew.Size = new Size(48, 58);
            this.btnCloseNew.TabIndex = 7;
            this.btnCloseNew.Text = "tsImageButtonNew1";
            this.btnCloseNew.UseVisualStyleBackColor = true;
            this.tsDoubleLineShape1.Line1Color = Color.White;
            this.tsDoubleLineShape1.Line2Color = Color.FromArgb(159, 189, 213);
            this.tsDoubleLineShape1.Location = new Point(103, 5);
            this.tsDoubleLineShape1.Name = "lineShape1";
            this.tsDoubleLineShape1.Size = new Size(2, 52);
            this.tsDoubleLineShape1.TabIndex = 4;
            this.tsDoubleLineShape1.Text = "tsDoubleLineShape1";
            this.btnFilterNew.BackColor = Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnFilterNew.Image = (Image)resources.GetObject("btnFilterNew.Image");
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new Point(107, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            this.btnRefreshNew.BackColor = Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnRefreshNew.Image = (Image)resources.GetObject("btnRefreshNew.Image");
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new Point(53, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            this.btnTaxisNew.BackColor = Color.Transparent;
            this.btnTaxisNew.ButtomText = "";
            this.btnTaxisNew.ButtonStyle = 1;
            this.btnTaxisNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnTaxisNew.DropDown = false;
            this.btnTaxisNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnTaxisNew.Image = (Image)resources.GetObject("btnTaxis.Image");
            this.btnTaxisNew.ItemCollection = null;
            this.btnTaxisNew.Items = null;
            this.btnTaxisNew.Location = new Point(168, 2);
            this.btnTaxisNew.MenuItems = null;
            this.btnTaxisNew.Name = "btnTaxis";
            this.btnTaxisNew.Size = new Size(85, 22);
            this.btnTaxisNew.TabIndex = 5;
            this.btnTaxisNew.Text = "tsImageButtonNew1";
            this.btnTaxisNew.UseVisualStyleBackColor = true;
            this.btnFieldShowNew.BackColor = Color.Transparent;
            this.btnFieldShowNew.ButtomText = "";
            this.btnFieldShowNew.ButtonStyle = 1;
            this.btnFieldShowNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnFieldShowNew.DropDown = false;
            this.btnFieldShowNew.ForeColor = Color.FromArgb(21, 66, 139);
            this.btnFieldShowNew.Image = (Image)resources.GetObject("btnFieldShow.Image");
            this.btnFieldShowNew.ItemCollection = null;
            this.btnFieldShowNew.Items = null;
            this.btnFieldShowNew.Location = new Point(168, 27);
            this.btnFieldShowNew.MenuItems = null;
            this.btnFieldShowNew.Name = "btnFieldShow";
            this.btnFieldShowNew.Size = new Size(85, 22);
            this.btnFieldShowNew.TabIndex = 6;
            this.btnFieldShowNew.Text = "tsImageButtonNew2";
            this.btnFieldShowNew.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.pnlButtonNew);
            base.Name = "ItemStatistics_q";
            base.Controls.SetChildIndex(base.pnlButton, 0);
            base.Controls.SetChildIndex(base.pnlTitle, 0);
            base.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlPrint.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
