/*
 * Builds a query form's top button strip in code and routes each button to an action on the shared
 * RPCurrentAccount_Query presentation, usually by action name through PerformAction. The base
 * class obtains the presentation and button adapter through the overrides near the end, which
 * store them in the presentation and adapter fields. After that, CreateMenu fills the "more"
 * dropdown from the adapter's button configuration, CreatePrintMenu builds the print and preview
 * dropdowns and records their child buttons in GridAllButtonArray for MtButton_Click, and
 * HideQueryButtons removes the sort and column buttons as the business object's settings require.
 * pnlButtonNew_SizeChanged realigns the three panels and shows the turn buttons when they
 * overflow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using ZalveZa.AM.Presentation;
using ZalveZa.UIBase_Perm;
using System.Windows.Forms;
using ZalveZa.ConfigData;
using ZalveZa.AM.Adapter;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Adapter;
using System.Drawing;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.AM
{
    /// <summary>
    /// 客户往来对账单4AM_q.cs
    /// </summary>
    public partial class RPCurrentAccount4AM_q : UIQueryPerm
    {
        /// <summary>
        /// Builds every control of the strip through Init once base(pageParms) has run; PageParms
        /// later supplies _BizObjID to HideQueryButtons.
        /// </summary>
        public RPCurrentAccount4AM_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            Init();
        }

        /// <summary>
        /// 列固定
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnFieldShow_Click(object e, EventArgs o)
        {
            try
            {
                // The action names sent from this form's fixed buttons are the same names
                // CreateMenu's row filter excludes, so no action shows up both as a fixed button
                // and in the "more" dropdown.
                presentation.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                // Each handler that calls the presentation catches everything and passes it to
                // WinFunction.DealWithError, so a failing action, or a presentation field that is
                // still null, never leaves the event handler.
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnRefresh_Click(object e, EventArgs o)
        {
            try
            {
                // The module, page type, log ID and memo are fixed strings, so every refresh from
                // this form writes the same log entry.
                String sysModuleName = "查询分析";
                String sysPageType = "操作";
                String sysLogID = "查询分析_客户往来对账单_刷新";
                String sysLogMemo = "查询分析客户往来对账单中界面进行刷新操作";
                CommonHelper.SysLog(sysModuleName, sysPageType, sysLogID, sysLogMemo);
                // The log entry is written before the query, so it is recorded even when
                // PerformQuery throws.
                presentation.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 调整排序
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnTaxis_Click(object e, EventArgs o)
        {
            try
            {
                presentation.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnClose_Click(object e, EventArgs o)
        {
            // Closes the form directly, without going through the presentation or the error
            // handler.
            this.Close();
        }

        /// <summary>
        /// Runs the ReportTemplateConfig2 action; its ToolStripButton is one of the three entries
        /// in btnReportConfigNew's dropdown set up in Init.
        /// </summary>
        private void tsbtnReportTemplateConfig2_Click(object e, EventArgs o)
        {
            try
            {
                presentation.PerformAction("ReportTemplateConfig2");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnReportTemplateConfig1_Click(object e, EventArgs o)
        {
            try
            {
                presentation.PerformAction("ReportTemplateConfig1");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs the GenReportTemp action; this is the first entry of btnReportConfigNew's dropdown.
        /// </summary>
        private void tsbtnGenReportTemp_Click(object e, EventArgs o)
        {
            try
            {
                presentation.PerformAction("GenReportTemp");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilter_Click(object e, EventArgs o)
        {
            try
            {
                presentation.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// CreatePrintMenu attaches this handler to btnPreviewNew only when the PreviewReport
        /// button has no child buttons; in that case the dropdown is turned off and a click runs
        /// PreviewReport directly.
        /// </summary>
        private void btnPreview_Click(object e, EventArgs o)
        {
            try
            {
                presentation.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Attached to btnPrintNew by CreatePrintMenu only when DirectPrint has no child buttons,
        /// so a plain click runs DirectPrint.
        /// </summary>
        private void btnPrint_Click(object e, EventArgs o)
        {
            try
            {
                presentation.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Set by OnGetPresentationQuery; every click handler reaches the presentation through this
        /// field.
        /// </summary>
        private RPCurrentAccount_Query presentation;
        /// <summary>
        /// Set by OnGetAdapterButton through an as-cast, so it stays null when the base returns a
        /// different adapter type; CreateMenu checks for that and CreatePrintMenu does not.
        /// </summary>
        private RPCurrentAccount_Button adapter;
        /// <summary>
        /// Maps a dropdown owner key ("DirectPrint" or "PreviewReport") to its child buttons;
        /// CreatePrintMenu fills it and MtButton_Click looks children up in it by the text of the
        /// clicked item.
        /// </summary>
        private Dictionary<string, List<IERPButton>> GridAllButtonArray = new Dictionary<string, List<IERPButton>>();
        /// <summary>
        /// Only disposed in Dispose when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnCloseNew;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;

        /// <summary>
        /// Builds the strip in the shape of designer code: pnlButtonNew holds the two turn buttons
        /// and three panels laid out left to right, namely pnlQuery at X 15, pnlBillPrint at 274
        /// and pnlMore at 441. HideQueryButtons and pnlButtonNew_SizeChanged later shift these
        /// positions, so their starting coordinates matter.
        /// </summary>
        private void Init()
        {
            // Background and button images are loaded by key from the form's resource file; a key
            // that is missing there gives a null image.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RPCurrentAccount4AM_q));

            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnCloseNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            // Layout is suspended on each panel and on the form while the properties are set, and
            // is resumed in the same nesting at the end of Init.
            this.pnlButtonNew.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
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
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            // Docking to the top makes the width follow the form, so the Location set below does
            // not decide where the panel appears.
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(793, 89);
            this.pnlButtonNew.TabIndex = 13;
            //
            // btnTurnRight
            //
            this.btnTurnRight.Location = new System.Drawing.Point(579, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            // The two 12-pixel turn buttons sit at the left edge and at X 579;
            // pnlButtonNew_SizeChanged moves the right one to the panel's right edge and shows or
            // hides both.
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
            this.pnlMore.Location = new System.Drawing.Point(441, 2);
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
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            // Starts as a dropdown with no items; CreateMenu supplies the items or hides pnlMore.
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
            //
            // pnlBillPrint
            //
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            // Inside pnlBillPrint the print button sits at X 3, preview at 53 and report
            // configuration at 103, each spaced 50 pixels apart.
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(274, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlBillPrint.TabIndex = 3;
            //
            // btnReportConfigNew
            //
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
            // The dropdown of the report configuration button holds these three ToolStripButtons,
            // in this order.
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[] {
                this.tsbtnGenReportTemp,
                this.tsbtnReportTemplateConfig1,
                this.tsbtnReportTemplateConfig2};
            this.btnReportConfigNew.Location = new System.Drawing.Point(103, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            //
            // tsbtnGenReportTemp
            //
            this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
            this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
            this.tsbtnGenReportTemp.Text = "";
            //
            // tsbtnReportTemplateConfig1
            //
            this.tsbtnReportTemplateConfig1.Name = "tsbtnReportTemplateConfig1";
            this.tsbtnReportTemplateConfig1.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig1.Text = "";
            //
            // tsbtnReportTemplateConfig2
            //
            this.tsbtnReportTemplateConfig2.Name = "tsbtnReportTemplateConfig2";
            this.tsbtnReportTemplateConfig2.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig2.Text = "";
            //
            // btnPreviewNew
            //
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 0;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            // Preview and print start as dropdowns; CreatePrintMenu either gives them items or
            // turns DropDown off and attaches a direct click handler.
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
            //
            // btnPrintNew
            //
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
            //
            // pnlQuery
            //
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            // pnlQuery holds close at X 3, refresh at 53, a separator line at 103, filter at 107,
            // and at X 168 a column of two small buttons, sort at Y 2 and field show at Y 27.
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(256, 81);
            this.pnlQuery.TabIndex = 0;
            //
            // btnCloseNew
            //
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
            //
            // btnFieldShow
            //
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            // Style 1 is used only by the two small 85 by 22 buttons stacked at X 168; the large
            // 48 or 58 by 58 buttons use style 0.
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
            //
            // btnBillTaxis
            //
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtomText = "";
            this.btnBillTaxis.ButtonStyle = 1;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(168, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            //
            // lineShape1
            //
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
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
            //
            // btnRefreshNew
            //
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
            //
            // RPCurrentAccount4AM_q
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "RPCurrentAccount4AM_q";
            // Each call moves a control to index 0, so the final order is pnlButtonNew, pnlTitle,
            // pnlButton. WinForms docks from the highest index down, so among these controls
            // docked to the top, pnlButtonNew is placed last, below the others.
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hides the sort and column buttons as the business object's record requires and closes
        /// the gap that is left. It exits without changes when _BizObjID is absent or empty, when
        /// it parses to 0, or when the "_BizObj" request returns no rows. A value that is not
        /// numeric makes Convert.ToInt32 throw.
        /// </summary>
        private void HideQueryButtons()
        {
            string BizObjID = "";
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                // TrimEnd with an empty char array removes trailing whitespace.
                BizObjID = this.PageParms["_BizObjID"].ToString().TrimEnd(new char[] { });
            }
            int bizObjNo = Convert.ToInt32(BizObjID == "" ? "0" : BizObjID);
            if (bizObjNo == 0)
            {
                return;
            }

            // Only the first row of the returned table is read, for the two hide flags; any
            // nonzero value means hide.
            DataTable MTLink = (DataTable)RequestBizObjData.Request(bizObjNo, "_BizObj");
            if (MTLink.Rows.Count <= 0)
            {
                return;
            }
            int HideSort = Convert.ToInt32(MTLink.Rows[0]["CriteriaPageHideSort"]);
            int HideResult = Convert.ToInt32(MTLink.Rows[0]["CriteriaPageHideResult"]);
            int btwnSize = 0;
            // When both are hidden, the whole 85-pixel column at X 168 is gone, so pnlQuery
            // narrows by btnBillTaxis.Width plus buttonSpacing and the panels to its right shift
            // left by the same amount.
            if (HideSort != 0 && HideResult != 0)
            {
                btnBillTaxis.Visible = false;
                btnFieldShow.Visible = false;
                btwnSize = btnBillTaxis.Width + buttonSpacing;
            }
            else if (HideSort != 0)
            {
                btnBillTaxis.Visible = false;
                // When only sort is hidden, field show moves up into its slot, from Y 27 by 22
                // plus buttonLineSpacing. The column stays, so btwnSize remains 0 and no panel
                // moves.
                btnFieldShow.Location = new Point(btnFieldShow.Location.X, btnFieldShow.Location.Y - btnBillTaxis.Height - buttonLineSpacing);
            }
            else if (HideResult != 0)
            {
                // Sort still occupies the column, so hiding field show leaves the widths alone.
                btnFieldShow.Visible = false;
            }
            // With btwnSize 0, these three lines leave sizes and positions as they were.
            pnlQuery.Width = pnlQuery.Width - btwnSize;
            pnlBillPrint.Location = new Point(pnlBillPrint.Location.X - btwnSize, pnlBillPrint.Location.Y);
            pnlMore.Location = new Point(pnlMore.Location.X - btwnSize, pnlMore.Location.Y);
        }

        /// <summary>
        /// Realigns the button panels after a resize. It adds up the width plus panelSpacing of
        /// every visible child that is not a turn button, then adds one more panelSpacing. If the
        /// total exceeds the panel width, it shows the turn buttons and places the leftmost panel
        /// just right of the left one; otherwise it hides them and places the leftmost panel at X
        /// panelSpacing.
        /// </summary>
        private void pnlButtonNew_SizeChanged(object e, EventArgs o)
        {
            try
            {
                int totalWidth = 0;
                int minLeft = 9999;
                foreach (Control ct in pnlButtonNew.Controls)
                {
                    // Hidden panels, such as pnlMore after CreateMenu finds no rows, do not count
                    // toward the width or toward minLeft.
                    if (!ct.Visible || ct.GetType() == typeof(TSTurnButton))
                    {
                        continue;
                    }
                    totalWidth += ct.Width + panelSpacing;
                    if (minLeft > ct.Location.X)
                    {
                        minLeft = ct.Location.X;
                    }
                }
                // The extra spacing accounts for the gap after the last panel, so the total is n
                // widths plus n+1 gaps.
                totalWidth += panelSpacing;
                // minLeft stays 9999 when no child counts, which makes the shift below a large
                // negative number.
                if (totalWidth > pnlButtonNew.Width)
                {
                    btnTurnLeft.Visible = true;
                    btnTurnRight.Visible = true;
                    btnTurnLeft.BringToFront();
                    btnTurnRight.BringToFront();
                    // Keeps the right turn button flush with the panel's right edge at the current
                    // width.
                    btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);
                    // The shift aligns the leftmost panel to 12 (the turn button width) plus
                    // panelSpacing. For example, with minLeft 15 every panel moves by 12 +
                    // panelSpacing − 15, and their spacing relative to each other is kept.
                    int btwnSize = btnTurnLeft.Width + panelSpacing - minLeft;
                    foreach (Control ct in pnlButtonNew.Controls)
                    {
                        // Hidden panels are shifted too, so they stay aligned if they are shown
                        // later.
                        if (ct.GetType() != typeof(TSTurnButton))
                        {
                            //按钮部分
                            ct.Location = new Point(ct.Location.X + btwnSize, ct.Location.Y);
                        }
                    }
                }
                else
                {
                    btnTurnLeft.Visible = false;
                    btnTurnRight.Visible = false;
                    // Without turn buttons the leftmost panel lands at X panelSpacing. With
                    // minLeft 15, every panel moves by panelSpacing − 15.
                    int btwnSize = panelSpacing - minLeft;
                    foreach (Control ct in pnlButtonNew.Controls)
                    {
                        if (ct.GetType() != typeof(TSTurnButton))
                        {
                            //按钮部分
                            ct.Location = new Point(ct.Location.X + btwnSize, ct.Location.Y);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Order matters: both menus need the adapter from OnGetAdapterButton, and hiding runs last
        /// so its shifts apply to the final set of panels.
        /// </summary>
        private void RPCurrentAccount4AM_q_Load(object e, EventArgs o)
        {
            try
            {
                CreateMenu();
                CreatePrintMenu();
                HideQueryButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Fills btnMoreNew's dropdown with one item per configured visible button whose action is
        /// not one of the fixed actions. If no row qualifies, pnlMore is hidden; with a null
        /// adapter it returns and leaves pnlMore as it is.
        /// </summary>
        private void CreateMenu()
        {
            if (adapter == null)
            {
                return;
            }
            DataView dv = adapter.ButtonConfigTable.DefaultView;
            // The filter keeps rows whose Visible is non-null and nonzero, drops rows whose
            // MTButtonText matches the pattern '\', and drops the listed actions, which include
            // every action this form's fixed buttons dispatch. Setting RowFilter on DefaultView
            // changes the shared default view of ButtonConfigTable.
            dv.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'SetMSChart' ) ";
            DataTable dt = dv.ToTable();
            if (dt.Rows.Count > 0)
            {
                ToolStripButton[] nms = new ToolStripButton[dt.Rows.Count];
                int count = dt.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRow r = dt.Rows[i];
                    // Text and action have trailing whitespace removed before they go into the
                    // item's label and name.
                    string txt = r["MTButtonText"].ToString().TrimEnd(new char[] { });
                    string action = r["MTButtonAction"].ToString().TrimEnd(new char[] { });
                    ToolStripButton item = new ToolStripButton(txt);
                    {
                        // Width is taken from the text measured in the item's font; reading
                        // this.Handle creates the window handle if it does not exist yet.
                        SizeF sz = Graphics.FromHwnd(this.Handle).MeasureString(txt, item.Font);
                        item.Width = (int)sz.Width;
                    }
                    // The 7-character prefix "Button_" is removed again by MoreButton_Click to
                    // recover the action; for example, "Button_Export" dispatches "Export".
                    item.Name = "Button_" + action;
                    item.Click += new System.EventHandler(MoreButton_Click);
                    nms[i] = item;
                }
                pnlMore.Visible = true;
                btnMoreNew.Items = nms;
            }
            else
            {
                pnlMore.Visible = false;
            }
        }

        private void MoreButton_Click(object sender, EventArgs e)
        {

            try
            {
                // Substring(7) drops exactly "Button_", so the rest of the name is the action name
                // passed to the presentation unchanged.
                string nm = (sender as ToolStripButton).Name.Substring(7);
                presentation.PerformAction(nm);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Handles DirectPrint and then PreviewReport in the same way. If the adapter knows the
        /// button and lists child buttons for it, the children are stored under the action key and
        /// turned into dropdown items. If there are no children, DropDown is turned off and a
        /// direct click handler is attached. A button the adapter does not know leaves its control
        /// untouched.
        /// </summary>
        private void CreatePrintMenu()
        {
            // The dictionary is keyed by button instance, so each lookup below uses the object
            // returned by GetButtonInAll.
            Dictionary<IERPButton, List<IERPButton>> childButtons = adapter.GetDictChildButtons;

            IERPButton printButton1 = adapter.GetButtonInAll("DirectPrint");
            if (printButton1 != null)
            {
                if (childButtons.ContainsKey(printButton1))
                {
                    List<IERPButton> printButton = childButtons[printButton1];
                    // Assigning by key replaces the list on a repeated call, so the dictionary
                    // holds one list per key.
                    if (GridAllButtonArray.ContainsKey("DirectPrint"))
                    {
                        GridAllButtonArray["DirectPrint"] = printButton;
                    }
                    else
                    {
                        GridAllButtonArray.Add("DirectPrint", printButton);
                    }
                    ToolStripButton[] nms = new ToolStripButton[printButton.Count];
                    for (int i = 0; i < printButton.Count; i++)
                    {
                        string txt = printButton[i].Text;
                        // The name is the owner key, an underscore and the child's text;
                        // MtButton_Click splits it at the first underscore to find the child
                        // again.
                        string IDname = "DirectPrint_" + txt;
                        ToolStripButton item = new ToolStripButton(txt);
                        item.Name = IDname;
                        {
                            SizeF sz = Graphics.FromHwnd(this.Handle).MeasureString(txt, item.Font);
                            item.Width = (int)sz.Width;
                        }
                        item.Click += new System.EventHandler(MtButton_Click);
                        nms[i] = item;
                    }
                    btnPrintNew.Items = nms;
                }
                else
                {
                    // Falls back to a plain button that runs DirectPrint through btnPrint_Click.
                    btnPrintNew.DropDown = false;
                    btnPrintNew.Click += new System.EventHandler(btnPrint_Click);
                }
            }

            IERPButton prePreviewButton1 = adapter.GetButtonInAll("PreviewReport");
            // PreviewReport is handled last, so returning here skips only the preview setup.
            if (prePreviewButton1 == null)
            {
                return;
            }
            if (childButtons.ContainsKey(prePreviewButton1))
            {
                List<IERPButton> prePreviewButton = childButtons[prePreviewButton1];
                if (GridAllButtonArray.ContainsKey("PreviewReport"))
                {
                    GridAllButtonArray["PreviewReport"] = prePreviewButton;
                }
                else
                {
                    GridAllButtonArray.Add("PreviewReport", prePreviewButton);
                }
                ToolStripButton[] nms = new ToolStripButton[prePreviewButton.Count];
                for (int i = 0; i < prePreviewButton.Count; i++)
                {
                    string txt = prePreviewButton[i].Text;
                    string IDname = "PreviewReport_" + txt;
                    ToolStripButton item = new ToolStripButton(txt);
                    item.Name = IDname;
                    {
                        SizeF sz = Graphics.FromHwnd(this.Handle).MeasureString(txt, item.Font);
                        item.Width = (int)sz.Width;
                    }
                    item.Click += new System.EventHandler(MtButton_Click);
                    nms[i] = item;
                }
                btnPreviewNew.Items = nms;
            }
            else
            {
                btnPreviewNew.DropDown = false;
                btnPreviewNew.Click += new System.EventHandler(btnPreview_Click);
            }
        }

        /// <summary>
        /// Forwards a dropdown click to the matching child button. For example, "PreviewReport_A4"
        /// splits into the key "PreviewReport" and the text "A4", and the first child whose Text is
        /// "A4" gets PerformClick. A name with no underscore, an unknown key or no matching text
        /// does nothing.
        /// </summary>
        private void MtButton_Click(object sender, EventArgs e)
        {

            try
            {
                string IDname = (sender as ToolStripButton).Name;
                // Neither key contains an underscore, so splitting at the first one still works
                // for child text such as "A_B" and yields "A_B".
                int index = IDname.IndexOf("_");
                if (index >= 0)
                {
                    String menuname = IDname.Substring(0, index);
                    string bitem = IDname.Substring(index + 1);


                    if (GridAllButtonArray.ContainsKey(menuname))
                    {
                        foreach (IERPButton bt in GridAllButtonArray[menuname])
                        {
                            // When two children share the same text, only the first is clicked,
                            // because the method returns after the first match.
                            if (bt.Text == bitem)
                            {
                                bt.PerformClick();
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }



        /// <summary>
        /// Tells the base UIQueryPerm which presentation type this form uses; the OnGet overrides
        /// below cast to or create these types.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(RPCurrentAccount_Query);
            }
        }

        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(RPCurrentAccount_Button);
            }
        }

        protected override Type AdapterCriteriaType
        {
            get
            {
                return typeof(RPCurrentAccount_Criteria);
            }
        }

        protected override Type AdapterResultType
        {
            get
            {
                return typeof(RPCurrentAccount_Result);
            }
        }
        /// <summary>
        /// 返回或创建显示  page
        /// </summary>
        /// <returns></returns>
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // A new presentation is created and stored on every call, so the handlers always use
            // the most recent one; it receives this form's PageParms and control collection.
            presentation = new RPCurrentAccount_Query(this.PageParms, this.Controls);
            return presentation;
        }
        /// <summary>
        /// 创建控制  Adapter
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            // Stores the base-created adapter for CreateMenu and CreatePrintMenu; a type mismatch
            // leaves the field null.
            adapter = base.OnGetAdapterButton(e) as RPCurrentAccount_Button;
            return adapter;
        }

        private void toolStrip_Filter_Click(object sender, System.EventArgs e)
        {
            // Shows the Test form modally and blocks until it is closed.
            ZalveZa.AM.FollowBill.Test testFrm = new ZalveZa.AM.FollowBill.Test();
            testFrm.ShowDialog();
        }

        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; everything else goes through
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
