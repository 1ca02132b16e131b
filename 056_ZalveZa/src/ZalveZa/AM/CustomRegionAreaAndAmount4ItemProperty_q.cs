/*
 * A query page that wires its toolbar on load, hands the base query page a query object, a
 * grid-backed result adapter and a criteria type, and runs or closes the query from its buttons.
 * OnGetPresentationQuery builds the query from PageParms and the page's Controls and keeps it in
 * mQuery, which the refresh handler then runs. Results reach grdMain through the adapter that
 * OnGetAdapterResult returns. InitializeComponent lays out a top-docked button strip with query,
 * print and more panels between two turn buttons. The internal static helpers each cast object
 * arguments to concrete control or page types and forward to one member, so a wrong argument type
 * fails with InvalidCastException.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using ZalveZa.Helper;
namespace ZalveZa.AM {
    public partial class CustomRegionAreaAndAmount4ItemProperty_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        /// <summary>
        /// Load handler that passes the toolbar controls to the base-class setup methods. Any
        /// exception goes to WinFunction.DealWithError instead of escaping the event, and the setup
        /// calls after the failing one in the try block are skipped.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        void CustomRegionAreaAndAmount4ItemProperty_q_Load(object sender, System.EventArgs e)
        {
            try
            {

                mButton = mButton;

                // These calls use the fields that InitializeComponent assigns; if they ran before
                // those fields were set, the methods would receive null.
                SetMoreButton(pnlMore, btnMoreNew);
                SetPrintButton(btnPrintNew, btnPreviewNew);
                SetReportConfig(btnReportConfigNew);
                // The two null arguments fill the fifth and eighth slots, named panel2 and panel5
                // in ApplyTaxisAndField. pnlButtonNew is passed last as the containing strip.
                ShowTaxisAndField(btnTaxis, btnFieldShow, btnFilterNew, pnlQuery, null, pnlPrint, pnlMore, null, pnlButtonNew);

            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }
        /// <summary>
        /// Creates a new query object on each call from PageParms, cast to StringDict, and this
        /// page's control collection. It stores the object in mQuery as well as returning it, so
        /// the refresh button acts on the most recently created query.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            this.mQuery = new ZalveZa.AM.Presentation.CustomRegionAreaAndAmount4ItemProperty_Query((ZalveZa.BaseType.StringDict)this.PageParms, (System.Windows.Forms.Control.ControlCollection)this.Controls);
            return mQuery;
        }
        /// <summary>
        /// Wraps grdMain in a new result adapter on each call, so opened results are shown in the
        /// main grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            return new ZalveZa.AM.Adapter.CustomRegionAreaAndAmount4ItemProperty_Result(this.grdMain);
        }
        /// <summary>
        /// Returns the same Type on every read; no criteria instance is created here.
        /// </summary>
        protected override System.Type AdapterCriteriaType
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {

                return typeof(ZalveZa.AM.Adapter.CustomRegionAreaAndAmount4ItemProperty_Criteria);
            }
        }
        /// <summary>
        /// Refresh reruns whatever query is held in mQuery. Errors go to DealWithError, including
        /// the NullReferenceException raised if mQuery is still null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        void btnRefreshNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.mQuery.PerformQuery();
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        /// <summary>
        /// Errors from closing are reported the same way and are not thrown out of the click
        /// handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        void btnCloseNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        /// <summary>
        /// components is released only on an explicit dispose (disposing true) and only when it
        /// exists. base.Dispose runs in every case.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer


        /// <summary>
        /// Builds the top button strip. Layout is suspended while children are added, then resumed
        /// with false, so no intermediate layout pass runs. Horizontally the strip runs: left turn
        /// button 0–12, query panel 15–270, print panel 271–435, more panel 437–491, and the right
        /// turn button from 494. Each of the three SetChildIndex calls moves its control to index
        /// 0. The final front-to-back order is therefore pnlButtonNew, pnlTitle, pnlButton, which
        /// also sets their docking order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomRegionAreaAndAmount4ItemProperty_q));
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
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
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
            this.pnlButtonNew.TabIndex = 15;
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
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(437, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            // 
            // pnlPrint
            // 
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
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[0];
            this.btnReportConfigNew.Location = new System.Drawing.Point(103, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            // 
            // btnPreviewNew
            // 
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 0;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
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
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 0;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(255, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnCloseNew
            // 
            this.btnCloseNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseNew.ButtomText = "";
            this.btnCloseNew.ButtonStyle = 0;
            this.btnCloseNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCloseNew.DropDown = false;
            this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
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
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(107, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(53, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // CustomRegionAreaAndAmount4ItemProperty_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            base.Name = "CustomRegionAreaAndAmount4ItemProperty_q";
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
        /// Forwards to Bootstrap.ModuleInitializer.Initialize in the global namespace each time it
        /// is called.
        /// </summary>
        internal static void RunStartupTask()
        {
            global::Bootstrap.ModuleInitializer.Initialize();
        }

        /// <summary>
        /// A target that is not a Control throws InvalidCastException; a null target passes the
        /// cast and then throws NullReferenceException.
        /// </summary>
        internal static void SetControlVisible(object target, bool value)
        {
            ((System.Windows.Forms.Control)target).Visible = value;
        }

        /// <summary>
        /// page must be this page class; the panel is forwarded to its pnlButtonNewAddEvent.
        /// </summary>
        internal static void AttachPanelButton(object page, object panel)
        {
            ((CustomRegionAreaAndAmount4ItemProperty_q)page).pnlButtonNewAddEvent(((System.Windows.Forms.Panel)panel));
        }

        internal static void BringControlToFront(object target)
        {
            ((System.Windows.Forms.Control)target).BringToFront();
        }

        /// <summary>
        /// handler must be an EventHandler; adding the same delegate twice makes it run twice per
        /// click.
        /// </summary>
        internal static void AddClickHandler(object target, object handler)
        {
            ((System.Windows.Forms.Control)target).Click += (System.EventHandler)handler;
        }

        /// <summary>
        /// target must be a UserControl, not just any Control, because Load is declared on
        /// UserControl.
        /// </summary>
        internal static void AddLoadHandler(object target, object handler)
        {
            ((System.Windows.Forms.UserControl)target).Load += (System.EventHandler)handler;
        }

        /// <summary>
        /// This helper and the three after it cast page to this class and call the same base setup
        /// methods the Load handler calls, with the same argument order.
        /// </summary>
        internal static void ApplyMoreButton(object page, object panel, object button)
        {
            ((CustomRegionAreaAndAmount4ItemProperty_q)page).SetMoreButton(((ZalveZa.Controls.TSButtonPanel)panel), ((ZalveZa.Controls.TSImageButtonNew)button));
        }

        internal static void ApplyPrintButton(object page, object printButton, object previewButton)
        {
            ((CustomRegionAreaAndAmount4ItemProperty_q)page).SetPrintButton(((ZalveZa.Controls.TSImageButtonNew)printButton), ((ZalveZa.Controls.TSImageButtonNew)previewButton));
        }

        internal static void ApplyReportConfig(object page, object button)
        {
            ((CustomRegionAreaAndAmount4ItemProperty_q)page).SetReportConfig(((ZalveZa.Controls.TSImageButtonNew)button));
        }

        /// <summary>
        /// The argument order matches the ShowTaxisAndField call in the Load handler, where panel2
        /// and panel5 receive null.
        /// </summary>
        internal static void ApplyTaxisAndField(object page, object taxisButton, object fieldButton, object filterButton, object queryPanel, object panel2, object printPanel, object morePanel, object panel5, object buttonPanel)
        {
            ((CustomRegionAreaAndAmount4ItemProperty_q)page).ShowTaxisAndField(((ZalveZa.Controls.TSImageButtonNew)taxisButton), ((ZalveZa.Controls.TSImageButtonNew)fieldButton), ((ZalveZa.Controls.TSImageButtonNew)filterButton), ((ZalveZa.Controls.TSButtonPanel)queryPanel), ((ZalveZa.Controls.TSButtonPanel)panel2), ((ZalveZa.Controls.TSButtonPanel)printPanel), ((ZalveZa.Controls.TSButtonPanel)morePanel), ((ZalveZa.Controls.TSButtonPanel)panel5), ((System.Windows.Forms.Panel)buttonPanel));
        }

        /// <summary>
        /// error must be an Exception; it goes to the same handler every catch block above uses.
        /// </summary>
        internal static void ReportError(object error)
        {
            ZalveZa.Helper.WinFunction.DealWithError(((System.Exception)error));
        }

        /// <summary>
        /// Casts to UIQuery rather than this class, so it works for any UIQuery page.
        /// </summary>
        internal static object GetPageParms(object page)
        {
            return ((ZalveZa.UIBase.UIQuery)page).PageParms;
        }

        /// <summary>
        /// Has the same body as GetControlCollection.
        /// </summary>
        internal static object GetControls(object target)
        {
            return ((System.Windows.Forms.Control)target).Controls;
        }

        /// <summary>
        /// Resolves a runtime type handle back to its Type object.
        /// </summary>
        internal static System.Type GetTypeOf(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Runs PerformQuery on any PresentationQuery, as the refresh handler does with mQuery.
        /// </summary>
        internal static void RunPerformQuery(object query)
        {
            ((ZalveZa.Presentation.PresentationQuery)query).PerformQuery();
        }

        /// <summary>
        /// Casts to UIPageBase, so any page of that base type can be closed.
        /// </summary>
        internal static void ClosePage(object page)
        {
            ((ZalveZa.UIBase.UIPageBase)page).Close();
        }

        internal static void DisposeObject(object target)
        {
            ((System.IDisposable)target).Dispose();
        }

        /// <summary>
        /// Dispose(bool) is virtual, so the override above runs first and then the base chain.
        /// </summary>
        internal static void DisposeBase(object page, bool disposing)
        {
            ((CustomRegionAreaAndAmount4ItemProperty_q)page).Dispose(disposing);
        }

        /// <summary>
        /// Has the same body as SuspendThisLayout. Suspensions nest, so each one needs a matching
        /// ResumeLayout on the same control, as InitializeComponent does.
        /// </summary>
        internal static void SuspendControlLayout(object target)
        {
            ((System.Windows.Forms.Control)target).SuspendLayout();
        }

        internal static void SuspendThisLayout(object target)
        {
            ((System.Windows.Forms.Control)target).SuspendLayout();
        }

        internal static System.Drawing.Color GetTransparentColor()
        {
            return System.Drawing.Color.Transparent;
        }

        internal static void SetBackColor(object target, System.Drawing.Color value)
        {
            ((System.Windows.Forms.Control)target).BackColor = value;
        }

        /// <summary>
        /// name must be a string key such as "btnMoreNew.Image". It works with the
        /// ComponentResourceManager that InitializeComponent uses, and a key that is not present
        /// yields null.
        /// </summary>
        internal static object GetResourceObject(object resourceManager, object name)
        {
            return ((System.Resources.ResourceManager)resourceManager).GetObject(((string)name));
        }

        /// <summary>
        /// A null image clears the background; an object that is not an Image throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetBackgroundImage(object target, object image)
        {
            ((System.Windows.Forms.Control)target).BackgroundImage = ((System.Drawing.Image)image);
        }

        internal static void SetBackgroundImageLayout(object target, System.Windows.Forms.ImageLayout value)
        {
            ((System.Windows.Forms.Control)target).BackgroundImageLayout = value;
        }

        internal static object GetControlCollection(object target)
        {
            return ((System.Windows.Forms.Control)target).Controls;
        }

        /// <summary>
        /// Adding a control that already has a parent moves it under the collection's owner.
        /// </summary>
        internal static void AddControlTo(object collection, object control)
        {
            ((System.Windows.Forms.Control.ControlCollection)collection).Add(((System.Windows.Forms.Control)control));
        }

        /// <summary>
        /// Any Dock other than None sets the position during layout, so a Location set on a docked
        /// control, such as pnlButtonNew's, is replaced.
        /// </summary>
        internal static void SetDock(object target, System.Windows.Forms.DockStyle value)
        {
            ((System.Windows.Forms.Control)target).Dock = value;
        }

        internal static void SetLocation(object target, System.Drawing.Point value)
        {
            ((System.Windows.Forms.Control)target).Location = value;
        }

        internal static void SetControlName(object target, object name)
        {
            ((System.Windows.Forms.Control)target).Name = ((string)name);
        }

        internal static void SetSize(object target, System.Drawing.Size value)
        {
            ((System.Windows.Forms.Control)target).Size = value;
        }

        internal static void SetTabIndex(object target, int value)
        {
            ((System.Windows.Forms.Control)target).TabIndex = value;
        }

        /// <summary>
        /// Only for TSTurnButton; InitializeComponent sets Left and Right on the two turn buttons.
        /// </summary>
        internal static void SetTurnDirection(object target, ZalveZa.Controls.TurnDirection value)
        {
            ((ZalveZa.Controls.TSTurnButton)target).TurnDirection = value;
        }

        /// <summary>
        /// Casts to ButtonBase, so target must derive from it.
        /// </summary>
        internal static void SetUseVisualStyle(object target, bool value)
        {
            ((System.Windows.Forms.ButtonBase)target).UseVisualStyleBackColor = value;
        }

        internal static void SetText(object target, object text)
        {
            ((System.Windows.Forms.Control)target).Text = ((string)text);
        }

        internal static void SetMouseEnter(object target, bool value)
        {
            ((ZalveZa.Controls.TSButtonPanel)target).IsMouseEnter = value;
        }

        internal static void SetPanelText(object target, object text)
        {
            ((ZalveZa.Controls.TSButtonPanel)target).PanelText = ((string)text);
        }

        /// <summary>
        /// Writes the ButtomText property, spelled as the control declares it.
        /// </summary>
        internal static void SetButtonText(object target, object text)
        {
            ((ZalveZa.Controls.TSImageButtonNew)target).ButtomText = (string)text;
        }

        internal static void SetButtonStyle(object target, int value)
        {
            ((ZalveZa.Controls.TSImageButtonNew)target).ButtonStyle = value;
        }

        /// <summary>
        /// Returns an opaque color from three components. For example, MakeColor(218, 233, 250)
        /// equals the DefaultBackColor used in InitializeComponent. Any component outside 0–255
        /// throws ArgumentException.
        /// </summary>
        internal static System.Drawing.Color MakeColor(int red, int green, int blue)
        {
            return System.Drawing.Color.FromArgb(red, green, blue);
        }

        internal static void SetDefaultBackColor(object target, System.Drawing.Color value)
        {
            ((ZalveZa.Controls.TSImageButtonNew)target).DefaultBackColor = value;
        }

        internal static void SetDropDown(object target, bool value)
        {
            ((ZalveZa.Controls.TSImageButtonNew)target).DropDown = value;
        }

        internal static void SetForeColor(object target, System.Drawing.Color value)
        {
            ((System.Windows.Forms.Control)target).ForeColor = value;
        }

        internal static void SetButtonImage(object target, object image)
        {
            ((System.Windows.Forms.ButtonBase)target).Image = ((System.Drawing.Image)image);
        }

        /// <summary>
        /// A null argument passes the cast, which matches the null assignments in
        /// InitializeComponent.
        /// </summary>
        internal static void SetItemCollection(object target, object items)
        {
            ((ZalveZa.Controls.TSImageButtonNew)target).ItemCollection = ((System.Windows.Forms.ToolStripItemCollection)items);
        }

        /// <summary>
        /// InitializeComponent gives btnReportConfigNew an empty ToolStripButton array here, while
        /// the other buttons get null.
        /// </summary>
        internal static void SetItems(object target, object items)
        {
            ((ZalveZa.Controls.TSImageButtonNew)target).Items = ((System.Windows.Forms.ToolStripButton[])items);
        }

        internal static void SetMenuItems(object target, object items)
        {
            ((ZalveZa.Controls.TSImageButtonNew)target).MenuItems = (ZalveZa.Controls.ERPToolStripMenuItem[])items;
        }

        internal static System.Drawing.Color GetWhiteColor()
        {
            return System.Drawing.Color.White;
        }

        /// <summary>
        /// The two line colors are set separately; InitializeComponent uses white for the first.
        /// </summary>
        internal static void SetLine1Color(object target, System.Drawing.Color value)
        {
            ((ZalveZa.Controls.TSDoubleLineShape)target).Line1Color = value;
        }

        internal static void SetLine2Color(object target, System.Drawing.Color value)
        {
            ((ZalveZa.Controls.TSDoubleLineShape)target).Line2Color = value;
        }

        /// <summary>
        /// With AutoScaleMode.Font, the 6×12 base dimensions set in InitializeComponent are
        /// compared against the current font to scale the children.
        /// </summary>
        internal static void SetAutoScaleDimensions(object target, System.Drawing.SizeF value)
        {
            ((System.Windows.Forms.ContainerControl)target).AutoScaleDimensions = value;
        }

        internal static void SetAutoScaleMode(object target, System.Windows.Forms.AutoScaleMode value)
        {
            ((System.Windows.Forms.ContainerControl)target).AutoScaleMode = value;
        }

        /// <summary>
        /// Has the same body as SetControlName.
        /// </summary>
        internal static void SetFormName(object target, object name)
        {
            ((System.Windows.Forms.Control)target).Name = ((string)name);
        }

        /// <summary>
        /// Moving a control to index 0 shifts the others back by one, so after three calls to index
        /// 0 the last control moved is frontmost.
        /// </summary>
        internal static void SetChildPosition(object collection, object control, int index)
        {
            ((System.Windows.Forms.Control.ControlCollection)collection).SetChildIndex(((System.Windows.Forms.Control)control), index);
        }

        /// <summary>
        /// Passing false lifts one suspension without forcing the pending layout to run now;
        /// ResumeSelfLayout has the same body.
        /// </summary>
        internal static void ResumeControlLayout(object target, bool performLayout)
        {
            ((System.Windows.Forms.Control)target).ResumeLayout(performLayout);
        }

        internal static void ResumeSelfLayout(object target, bool performLayout)
        {
            ((System.Windows.Forms.Control)target).ResumeLayout(performLayout);
        }

        #endregion



    }

}
