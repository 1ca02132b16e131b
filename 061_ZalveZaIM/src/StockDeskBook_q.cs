/*
 * A query page with an item tree on the left and a result grid on the right. Above the grid, a
 * strip steps through items, attributes and batches. Initialize builds the controls and connects
 * each navigation button and link label to a handler. Each handler only asks the shared criteria
 * object to move, either directly through Change or through a picker dialog. The criteria field is
 * captured when the base class asks for adapter criteria, so it must be set before any handler or
 * the bind callback runs. After every bind, presenter_UIResultBinded reads the criteria back to
 * set column visibility, link texts, button states, row colors and the fiscal labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.Styles;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using Win = ZalveZa;


namespace ZalveZa.IM
{
    /// <summary>
    /// Inherits the query lifecycle from UIQuery. This class supplies the adapter and presentation
    /// types, keeps the criteria object, and adjusts the screen after each bind.
    /// </summary>
    public class StockDeskBook_q : UIQuery
    {
        /// <summary>
        /// Initialize runs right after the base constructor, so every control exists and every
        /// handler is attached before the page is shown.
        /// </summary>
        public StockDeskBook_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            Initialize();
        }

        #region ////////Dispose Methodss///////
/// <summary>
/// Disposes the designer container only when called with disposing true. The base call runs in both
/// cases so the base class can release what it holds.
/// </summary>
protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
#endregion

        #region ////////InitializeComponent Methods///////
        /// <summary>
        /// Every container suspends layout before children are added and resumes it at the end, so
        /// docking and sizes are worked out once. The split container fills the space under the
        /// title and button panels. The tree sits in the left pane, and on the right the navigation
        /// panel docks on top of the main panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockDeskBook_q));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvItemBase = new System.Windows.Forms.TreeView();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlNavigate = new System.Windows.Forms.Panel();
            this.tsItem = new ZalveZa.Controls.ERPToolStrip();
            this.btnItemFirst = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.btnItemPrev = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btnItemNext = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.btnItemLast = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBatch = new ZalveZa.Controls.ERPToolStrip();
            this.btnBatchFirst = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBatchPrev = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBatchNext = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBatchLast = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsAttribute = new ZalveZa.Controls.ERPToolStrip();
            this.btnAttributeFirst = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAttributePrev = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAttributeNext = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAttributeLast = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.lblBatch = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAttribute = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblItem = new System.Windows.Forms.LinkLabel();
            this.lblItemTach = new System.Windows.Forms.Label();
            this.lblItemBatch = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblBeginTime = new System.Windows.Forms.Label();
            this.lblStarTime = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlNavigate.SuspendLayout();
            this.tsItem.SuspendLayout();
            this.tsBatch.SuspendLayout();
            this.tsAttribute.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.pnlDate);
            this.pnlTitle.Size = new System.Drawing.Size(947, 44);
            this.pnlTitle.Controls.SetChildIndex(this.pnlDate, 0);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(947, 40);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 84);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvItemBase);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlMain);
            this.splitContainer1.Panel2.Controls.Add(this.pnlNavigate);
            this.splitContainer1.Size = new System.Drawing.Size(947, 465);
            this.splitContainer1.SplitterDistance = 172;
            this.splitContainer1.TabIndex = 12;
            // 
            // tvItemBase
            // 
            this.tvItemBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvItemBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvItemBase.Location = new System.Drawing.Point(0, 0);
            this.tvItemBase.Name = "tvItemBase";
            this.tvItemBase.Size = new System.Drawing.Size(172, 465);
            this.tvItemBase.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 48);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(771, 417);
            this.pnlMain.TabIndex = 14;
            // 
            // pnlNavigate
            // 
            this.pnlNavigate.Controls.Add(this.tsItem);
            this.pnlNavigate.Controls.Add(this.tsBatch);
            this.pnlNavigate.Controls.Add(this.tsAttribute);
            this.pnlNavigate.Controls.Add(this.lblBatch);
            this.pnlNavigate.Controls.Add(this.label3);
            this.pnlNavigate.Controls.Add(this.lblAttribute);
            this.pnlNavigate.Controls.Add(this.label2);
            this.pnlNavigate.Controls.Add(this.lblItem);
            this.pnlNavigate.Controls.Add(this.lblItemTach);
            this.pnlNavigate.Controls.Add(this.lblItemBatch);
            this.pnlNavigate.Controls.Add(this.label1);
            this.pnlNavigate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNavigate.Location = new System.Drawing.Point(0, 0);
            this.pnlNavigate.Name = "pnlNavigate";
            this.pnlNavigate.Size = new System.Drawing.Size(771, 48);
            this.pnlNavigate.TabIndex = 13;
            // 
            // tsItem
            // 
            this.tsItem.Dock = System.Windows.Forms.DockStyle.None;
            this.tsItem.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnItemFirst,
            this.toolStripSeparator9,
            this.btnItemPrev,
            this.toolStripSeparator10,
            this.btnItemNext,
            this.toolStripSeparator11,
            this.btnItemLast,
            this.toolStripSeparator12});
            this.tsItem.Location = new System.Drawing.Point(219, 4);
            this.tsItem.Name = "erpToolStrip1";
            this.tsItem.Size = new System.Drawing.Size(119, 25);
            this.tsItem.TabIndex = 12;
            this.tsItem.TabStop = true;
            this.tsItem.Text = "";
            // 
            // btnItemFirst
            // 
            this.btnItemFirst.Name = "btnItemFirst";
            this.btnItemFirst.Size = new System.Drawing.Size(23, 22);
            this.btnItemFirst.Text = "<<";
            this.btnItemFirst.ToolTipText = "";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // btnItemPrev
            // 
            this.btnItemPrev.Name = "btnItemPrev";
            this.btnItemPrev.Size = new System.Drawing.Size(23, 22);
            this.btnItemPrev.Text = "<";
            this.btnItemPrev.ToolTipText = "";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // btnItemNext
            // 
            this.btnItemNext.Name = "btnItemNext";
            this.btnItemNext.Size = new System.Drawing.Size(23, 22);
            this.btnItemNext.Text = ">";
            this.btnItemNext.ToolTipText = "";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // btnItemLast
            // 
            this.btnItemLast.Name = "btnItemLast";
            this.btnItemLast.Size = new System.Drawing.Size(23, 22);
            this.btnItemLast.Text = ">>";
            this.btnItemLast.ToolTipText = "";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBatch
            // 
            this.tsBatch.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBatch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBatchFirst,
            this.toolStripSeparator1,
            this.btnBatchPrev,
            this.toolStripSeparator2,
            this.btnBatchNext,
            this.toolStripSeparator3,
            this.btnBatchLast,
            this.toolStripSeparator4});
            this.tsBatch.Location = new System.Drawing.Point(820, 4);
            this.tsBatch.Name = "tsBatch";
            this.tsBatch.Size = new System.Drawing.Size(119, 25);
            this.tsBatch.TabIndex = 11;
            this.tsBatch.Text = "";
            // 
            // btnBatchFirst
            // 
            this.btnBatchFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBatchFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchFirst.Image")));
            this.btnBatchFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBatchFirst.Name = "btnBatchFirst";
            this.btnBatchFirst.Size = new System.Drawing.Size(23, 22);
            this.btnBatchFirst.Text = "<<";
            this.btnBatchFirst.ToolTipText = "";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnBatchPrev
            // 
            this.btnBatchPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBatchPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchPrev.Image")));
            this.btnBatchPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBatchPrev.Name = "btnBatchPrev";
            this.btnBatchPrev.Size = new System.Drawing.Size(23, 22);
            this.btnBatchPrev.Text = "<";
            this.btnBatchPrev.ToolTipText = "";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnBatchNext
            // 
            this.btnBatchNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBatchNext.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchNext.Image")));
            this.btnBatchNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBatchNext.Name = "btnBatchNext";
            this.btnBatchNext.Size = new System.Drawing.Size(23, 22);
            this.btnBatchNext.Text = ">";
            this.btnBatchNext.ToolTipText = "";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnBatchLast
            // 
            this.btnBatchLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBatchLast.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchLast.Image")));
            this.btnBatchLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBatchLast.Name = "btnBatchLast";
            this.btnBatchLast.Size = new System.Drawing.Size(23, 22);
            this.btnBatchLast.Text = ">>";
            this.btnBatchLast.ToolTipText = "";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsAttribute
            // 
            this.tsAttribute.Dock = System.Windows.Forms.DockStyle.None;
            this.tsAttribute.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsAttribute.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAttributeFirst,
            this.toolStripSeparator5,
            this.btnAttributePrev,
            this.toolStripSeparator6,
            this.btnAttributeNext,
            this.toolStripSeparator7,
            this.btnAttributeLast,
            this.toolStripSeparator8});
            this.tsAttribute.Location = new System.Drawing.Point(535, 4);
            this.tsAttribute.Name = "tsAttribute";
            this.tsAttribute.Size = new System.Drawing.Size(119, 25);
            this.tsAttribute.TabIndex = 10;
            this.tsAttribute.TabStop = true;
            this.tsAttribute.Text = "";
            // 
            // btnAttributeFirst
            // 
            this.btnAttributeFirst.Name = "btnAttributeFirst";
            this.btnAttributeFirst.Size = new System.Drawing.Size(23, 22);
            this.btnAttributeFirst.Text = "<<";
            this.btnAttributeFirst.ToolTipText = "";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAttributePrev
            // 
            this.btnAttributePrev.Name = "btnAttributePrev";
            this.btnAttributePrev.Size = new System.Drawing.Size(23, 22);
            this.btnAttributePrev.Text = "<";
            this.btnAttributePrev.ToolTipText = "";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAttributeNext
            // 
            this.btnAttributeNext.Name = "btnAttributeNext";
            this.btnAttributeNext.Size = new System.Drawing.Size(23, 22);
            this.btnAttributeNext.Text = ">";
            this.btnAttributeNext.ToolTipText = "";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAttributeLast
            // 
            this.btnAttributeLast.Name = "btnAttributeLast";
            this.btnAttributeLast.Size = new System.Drawing.Size(23, 22);
            this.btnAttributeLast.Text = ">>";
            this.btnAttributeLast.ToolTipText = "";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // lblBatch
            // 
            this.lblBatch.AutoSize = true;
            this.lblBatch.Location = new System.Drawing.Point(709, 10);
            this.lblBatch.Name = "lblBatch";
            this.lblBatch.Size = new System.Drawing.Size(65, 12);
            this.lblBatch.TabIndex = 5;
            this.lblBatch.TabStop = true;
            this.lblBatch.Text = "lblBatch";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(667, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "";
            // 
            // lblAttribute
            // 
            this.lblAttribute.AutoSize = true;
            this.lblAttribute.Location = new System.Drawing.Point(412, 10);
            this.lblAttribute.Name = "lblAttribute";
            this.lblAttribute.Size = new System.Drawing.Size(65, 12);
            this.lblAttribute.TabIndex = 3;
            this.lblAttribute.TabStop = true;
            this.lblAttribute.Text = "lblAttribute";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(347, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "";
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(74, 6);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(65, 12);
            this.lblItem.TabIndex = 1;
            this.lblItem.TabStop = true;
            this.lblItem.Text = "lblItem";
            // 
            // lblItemTach
            // 
            this.lblItemTach.AutoSize = true;
            this.lblItemTach.Location = new System.Drawing.Point(74, 28);
            this.lblItemTach.Name = "Itemtach";
            this.lblItemTach.Size = new System.Drawing.Size(0, 12);
            this.lblItemTach.TabIndex = 0;
            // 
            // lblItemBatch
            // 
            this.lblItemBatch.AutoSize = true;
            this.lblItemBatch.Location = new System.Drawing.Point(10, 28);
            this.lblItemBatch.Name = "lblItemBatch";
            this.lblItemBatch.Size = new System.Drawing.Size(65, 12);
            this.lblItemBatch.TabIndex = 0;
            this.lblItemBatch.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // pnlDate
            // 
            this.pnlDate.BackColor = System.Drawing.Color.Transparent;
            this.pnlDate.Controls.Add(this.lblEndDate);
            this.pnlDate.Controls.Add(this.lblBeginTime);
            this.pnlDate.Controls.Add(this.lblStarTime);
            this.pnlDate.Controls.Add(this.lblEndTime);
            this.pnlDate.Location = new System.Drawing.Point(454, 4);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(490, 41);
            this.pnlDate.TabIndex = 4;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("SimSun", 12F);
            this.lblEndDate.ForeColor = System.Drawing.Color.Transparent;
            this.lblEndDate.Location = new System.Drawing.Point(333, 12);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(102, 23);
            this.lblEndDate.TabIndex = 0;
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeginTime
            // 
            this.lblBeginTime.Font = new System.Drawing.Font("SimSun", 12F);
            this.lblBeginTime.ForeColor = System.Drawing.Color.Transparent;
            this.lblBeginTime.Location = new System.Drawing.Point(101, 12);
            this.lblBeginTime.Name = "lblBeginTime";
            this.lblBeginTime.Size = new System.Drawing.Size(102, 23);
            this.lblBeginTime.TabIndex = 0;
            this.lblBeginTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStarTime
            // 
            this.lblStarTime.Font = new System.Drawing.Font("SimSun", 12F);
            this.lblStarTime.ForeColor = System.Drawing.Color.Transparent;
            this.lblStarTime.Location = new System.Drawing.Point(13, 12);
            this.lblStarTime.Name = "lblStarTime";
            this.lblStarTime.Size = new System.Drawing.Size(102, 23);
            this.lblStarTime.TabIndex = 0;
            this.lblStarTime.Text = "";
            this.lblStarTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEndTime
            // 
            this.lblEndTime.Font = new System.Drawing.Font("SimSun", 12F);
            this.lblEndTime.ForeColor = System.Drawing.Color.Transparent;
            this.lblEndTime.Location = new System.Drawing.Point(236, 12);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(100, 23);
            this.lblEndTime.TabIndex = 0;
            this.lblEndTime.Text = "";
            this.lblEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StockDeskBook_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "StockDeskBook_q";
            this.Size = new System.Drawing.Size(947, 549);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlNavigate.ResumeLayout(false);
            this.pnlNavigate.PerformLayout();
            this.tsItem.ResumeLayout(false);
            this.tsItem.PerformLayout();
            this.tsBatch.ResumeLayout(false);
            this.tsBatch.PerformLayout();
            this.tsAttribute.ResumeLayout(false);
            this.tsAttribute.PerformLayout();
            this.pnlDate.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region ////////Fields and Properies///////
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// The tree in the left pane, handed to the result object in OnGetAdapterResult together
        /// with the grid.
        /// </summary>
        private System.Windows.Forms.TreeView tvItemBase;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlNavigate;
        /// <summary>
        /// Link labels whose text comes from the criteria after each bind. Clicking one opens the
        /// picker over the matching criteria table.
        /// </summary>
        private System.Windows.Forms.LinkLabel lblItem;
        private System.Windows.Forms.LinkLabel lblBatch;
        private System.Windows.Forms.LinkLabel lblAttribute;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblItemBatch;
        /// <summary>
        /// After each bind, lblBeginTime and lblEndDate receive the fiscal year and period read
        /// from the first grid row.
        /// </summary>
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblBeginTime;
        private System.Windows.Forms.Label lblStarTime;
        /// <summary>
        /// Passed to the result object along with the grid and the tree.
        /// </summary>
        private System.Windows.Forms.Label lblItemTach;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.Label lblEndTime;
        /// <summary>
        /// Each of the three strips holds first, previous, next and last buttons divided by
        /// separators, and TSStyleChanged recolors all three.
        /// </summary>
        private ZalveZa.Controls.ERPToolStrip tsItem;
        private ZalveZa.Controls.ERPToolButton btnItemFirst;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private ZalveZa.Controls.ERPToolButton btnItemPrev;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private ZalveZa.Controls.ERPToolButton btnItemNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private ZalveZa.Controls.ERPToolButton btnItemLast;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private ZalveZa.Controls.ERPToolStrip tsAttribute;
        private ZalveZa.Controls.ERPToolButton btnAttributeFirst;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private ZalveZa.Controls.ERPToolButton btnAttributePrev;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private ZalveZa.Controls.ERPToolButton btnAttributeNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private ZalveZa.Controls.ERPToolButton btnAttributeLast;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private ZalveZa.Controls.ERPToolStrip tsBatch;
        private ZalveZa.Controls.ERPToolButton btnBatchFirst;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ZalveZa.Controls.ERPToolButton btnBatchPrev;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ZalveZa.Controls.ERPToolButton btnBatchNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private ZalveZa.Controls.ERPToolButton btnBatchLast;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        #endregion

        #region ////////TSStyleChanged///////
        /// <summary>
        /// Runs the base restyling, then gives the three navigation strips the application
        /// background color. The null checks skip any strip that does not exist yet, such as when
        /// this runs before InitializeComponent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void TSStyleChanged()
        {            
            base.TSStyleChanged();
            // Read once so all three strips get the same color.
            Color back = CustomStyle.ColorAppBack;
            if (tsItem != null)
            {
                tsItem.BackColor = back;
            }
            if (tsBatch != null)
            {
                tsBatch.BackColor = back;
            }
            if (tsAttribute != null)
            {
                tsAttribute.BackColor = back;
            }
        }
        #endregion

        #region ////////对象声明///////
        /// <summary>
        /// 查询条件
        /// </summary>
        private ZalveZa.IM.Adapter.StockDeskBook_Criteria criteria;
        #endregion

        #region ////////Initialize///////
        /// <summary>
        /// Builds the controls first, because everything below uses them. It then gives the item
        /// and attribute buttons the shared navigation images and subscribes every handler. The
        /// batch buttons keep their resource images but display text only.
        /// </summary>
        public void Initialize()
        {
            // 设置
            this.InitializeComponent();
            this.btnItemFirst.Image = global::ZalveZa.Styles.Sheet.Images.NavFirst;
            this.btnItemPrev.Image = global::ZalveZa.Styles.Sheet.Images.NavPrevious;
            this.btnItemNext.Image = global::ZalveZa.Styles.Sheet.Images.NavNext;
            this.btnItemLast.Image = global::ZalveZa.Styles.Sheet.Images.NavLast;
            this.btnAttributeFirst.Image = global::ZalveZa.Styles.Sheet.Images.NavFirst;
            this.btnAttributePrev.Image = global::ZalveZa.Styles.Sheet.Images.NavPrevious;
            this.btnAttributeNext.Image = global::ZalveZa.Styles.Sheet.Images.NavNext;
            this.btnAttributeLast.Image = global::ZalveZa.Styles.Sheet.Images.NavLast;
            // Item buttons go to the Item handlers, attribute buttons to the Feature handlers and
            // batch buttons to the Batch handlers. Any rewiring must keep these pairs matched to
            // the right NavigationKind.
            this.btnItemFirst.Click += new EventHandler(btnItemFirst_Click);
            this.btnItemPrev.Click += new EventHandler(btnItemPrev_Click);
            this.btnItemNext.Click += new EventHandler(btnItemNext_Click);
            this.btnItemLast.Click += new EventHandler(btnItemLast_Click);
            this.btnAttributeFirst.Click += new EventHandler(btnItemFirstFeature_Click);
            this.btnAttributePrev.Click += new EventHandler(btnItemPrevFeature_Click);
            this.btnAttributeNext.Click += new EventHandler(btnItemNextFeature_Click);
            this.btnAttributeLast.Click += new EventHandler(btnItemLastFeature_Click);
            this.btnBatchFirst.Click += new EventHandler(btnItemFirstBatch_Click);
            this.btnBatchPrev.Click += new EventHandler(btnItemPrevBatch_Click);
            this.btnBatchNext.Click += new EventHandler(btnItemNextBatch_Click);
            this.btnBatchLast.Click += new EventHandler(btnItemLastBatch_Click);
            // The link labels open a picker to jump to any row instead of stepping by one.
            this.lblItem.LinkClicked += new LinkLabelLinkClickedEventHandler(lblItem_Click);
            this.lblBatch.LinkClicked += new LinkLabelLinkClickedEventHandler(lblBatch_Click);
            this.lblAttribute.LinkClicked += new LinkLabelLinkClickedEventHandler(lblAttrib_Click);
        }
        #endregion

        #region ////////UIQuery///////
        /// <summary>
        /// These three overrides give the base class the types to use for buttons, the presentation
        /// query and the criteria. OnGetAdapterCriteria casts to the criteria type named here, so
        /// the two must agree.
        /// </summary>
        protected override System.Type AdapterButtonType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockDeskBook_Button); }
        }
        protected override System.Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.StockDeskBook_Query);
            }
        }
        protected override System.Type AdapterCriteriaType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.StockDeskBook_Criteria);
            }
        }
        #endregion

        #region ////////Override Methods///////
        /// <summary>
        ///  设置数据库访问条件
        /// </summary>
        /// <param name="e">页面检索框的值（条件值）</param>
        /// <returns>数据库检索条件</returns>
        protected override IAdapterCriteria OnGetAdapterCriteria(UIOpenFilterEventArgs e)
        {
            // Stores the base result in the criteria field, so later handlers and the bind
            // callback use the same object the query was built from. The as cast yields null for
            // any other type.
            return this.criteria = base.OnGetAdapterCriteria(e) as ZalveZa.IM.Adapter.StockDeskBook_Criteria;
        }
        /// <summary>
        ///  设置数据库访问的结果和画面对象的绑定规则
        /// </summary>
        /// <param name="e">页面检索框的值（条件值）</param>
        /// <returns>设置好的结果和画面对象的绑定规则类</returns>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // A new result object on each open ties the grid, the item tree and lblItemTach
            // together.
            return new ZalveZa.IM.Adapter.StockDeskBook_Result(this.grdMain,tvItemBase,this.lblItemTach);
        }
        /// <summary>
        ///  页面数据绑定之后发生
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件信息</param>
        protected override void presenter_UIResultBinded(object sender, EventArgs e)
        {
            // The base bind runs first so the grid columns exist before they are shown or hidden
            // by name below.
            base.presenter_UIResultBinded(sender, e);
            // Stays 0 when ItemType is missing or empty. In that case the six attribute columns
            // keep whatever visibility they already had.
            int itemType = 0;
            this.grdMain.Columns["PureQty"].Visible = false;
            this.grdMain.Columns["SndPureQty"].Visible = false;

            //-------设置启用项字段Visible属性-----start-----------------------------

            Dictionary<string, ZalveZa.PageCommon.ItemAttribConfig> itemAttribConigs = ZalveZa.PageCommon.CommonHelper.ReadItemAttribConfig();
            // ItemType decides which attribute columns may show. With 1 these are ItemAttrib1 and
            // ItemAttrib4; with 2 they are ItemAttrib1, 2, 3, 5 and 6; any other number shows
            // none. Each column also needs IsShowAttribute and its InUse flag. A non-numeric
            // ItemType makes Convert.ToInt32 throw, and a config without one of the six keys makes
            // the dictionary indexer throw.
            if (this.PageParms.ContainsKey("ItemType") && this.PageParms["ItemType"] != "")
            {
                itemType = Convert.ToInt32(this.PageParms["ItemType"]);
                // && binds tighter than ?:, so the whole chain is the condition and the ternary
                // only repeats its result. Example: IsShowAttribute true, ItemAttrib1 in use and
                // ItemType 2 give a visible column; ItemType 3 hides it.
                grdMain.Columns["ItemAttrib1"].Visible =
                    criteria.IsShowAttribute &&
                    itemAttribConigs["ItemAttrib1"].ItemAttribInUse
                    &&
                     (itemType == 1 || itemType == 2) ? true : false;
                grdMain.Columns["ItemAttrib2"].Visible =
                    criteria.IsShowAttribute &&
                    itemAttribConigs["ItemAttrib2"].ItemAttribInUse
                    &&
                    itemType == 2 ? true : false;
                grdMain.Columns["ItemAttrib3"].Visible =
                    criteria.IsShowAttribute &&
                    itemAttribConigs["ItemAttrib3"].ItemAttribInUse
                    &&
                     itemType == 2 ? true : false;
                grdMain.Columns["ItemAttrib4"].Visible =
                     criteria.IsShowAttribute &&
                     itemAttribConigs["ItemAttrib4"].ItemAttribInUse
                     &&
                     itemType == 1 ? true : false;
                grdMain.Columns["ItemAttrib5"].Visible =
                    criteria.IsShowAttribute &&
                    itemAttribConigs["ItemAttrib5"].ItemAttribInUse
                    &&
                     itemType == 2 ? true : false;
                grdMain.Columns["ItemAttrib6"].Visible =
                    criteria.IsShowAttribute &&
                    itemAttribConigs["ItemAttrib6"].ItemAttribInUse
                    &&
                    itemType == 2 ? true : false;
            }
            // Unlike the attribute columns, these are set on every bind whether or not ItemType
            // was given.
            this.grdMain.Columns["ItemBatch"].Visible = this.criteria.IsShowAttribute; 
            this.grdMain.Columns["BDBillClassName"].Visible = false;
            this.grdMain.Columns["IsRedBill"].Visible = false;
            // The four second-unit columns are shown or hidden together by IsShowSecondUnit.
            this.grdMain.Columns["SndUOM"].Visible = this.criteria.IsShowSecondUnit;
            this.grdMain.Columns["InSndPureQty"].Visible = this.criteria.IsShowSecondUnit;
            this.grdMain.Columns["OutSndPureQty"].Visible = this.criteria.IsShowSecondUnit;
            this.grdMain.Columns["BalSndPureQty"].Visible = this.criteria.IsShowSecondUnit;

            this.lblItem.Text = this.criteria.ItemText;
            // A non-empty AttributeTempText is shown once and then cleared, so the next bind falls
            // back to AttributeText.
            if (this.criteria.AttributeTempText != "")
            {
                this.lblAttribute.Text = this.criteria.AttributeTempText;
                this.criteria.AttributeTempText = "";
            }
            else
            {
                this.lblAttribute.Text = this.criteria.AttributeText;
            }
            this.lblBatch.Text = this.criteria.BatchText;

            //页面跳转按钮是否可用
            bool enabled = this.criteria.IsShowAttribute && this.criteria.GetAttributeTable() != null && this.criteria.GetAttributeTable().Rows.Count > 0 && this.criteria.CurrentAttributePosition != 0;
            // First and Previous are enabled only when attributes are shown, the table has rows
            // and the position is not 0. Next and Last need a position below Rows.Count - 1.
            // Example: with 3 rows at position 2, First and Previous are on and Next and Last are
            // off; with 1 row at position 0, all four are off.
            this.btnAttributePrev.Enabled = enabled;
            this.btnAttributeFirst.Enabled = enabled;
            enabled = this.criteria.IsShowAttribute && this.criteria.GetAttributeTable() != null && this.criteria.GetAttributeTable().Rows.Count > 0 && this.criteria.CurrentAttributePosition < this.criteria.GetAttributeTable().Rows.Count - 1;
            this.btnAttributeLast.Enabled = enabled;
            this.btnAttributeNext.Enabled = enabled;
            enabled = this.criteria.IsShowBatch && this.criteria.GetBatchTable() != null && this.criteria.GetBatchTable().Rows.Count > 0 && this.criteria.CurrentBatchPosition != 0;
            // The batch buttons follow the same rule but depend on IsShowBatch, checked against
            // the batch table and position.
            this.btnBatchPrev.Enabled = enabled;
            this.btnBatchFirst.Enabled = enabled;
            enabled = this.criteria.IsShowBatch && this.criteria.GetBatchTable() != null && this.criteria.GetBatchTable().Rows.Count > 0 && this.criteria.CurrentBatchPosition < this.criteria.GetBatchTable().Rows.Count - 1;
            this.btnBatchLast.Enabled = enabled;
            this.btnBatchNext.Enabled = enabled;
            enabled = this.criteria.GetItemTable() != null && this.criteria.GetItemTable().Rows.Count > 0 && this.criteria.CurrentItemPosition != 0;
            // The item buttons need no show flag, only a non-empty item table and the item
            // position.
            this.btnItemPrev.Enabled = enabled;
            this.btnItemFirst.Enabled = enabled;
            enabled = this.criteria.GetItemTable() != null && this.criteria.GetItemTable().Rows.Count > 0 && this.criteria.CurrentItemPosition < this.criteria.GetItemTable().Rows.Count - 1;
            this.btnItemLast.Enabled = enabled;
            this.btnItemNext.Enabled = enabled;

            // Both stay empty when the grid has no rows, which leaves the two date labels blank.
            string fiscalYear = "";
            string fiscalPeriod = "";
            //设置行的背景色，第一行取财年和财期
            for (int i = 0; i < this.grdMain.Rows.Count; i++)
            {
                DataGridViewRow row = this.grdMain.Rows[i];
                DataRow dataRow = null;
                if (row != null)
                {
                    // Only index 0 supplies the fiscal year and period, so the labels reflect the
                    // first row whatever the order below it.
                    DataRowView dr = row.DataBoundItem as DataRowView;
                    if (i == 0)
                    {
                        fiscalYear = dr["FiscalYear"].ToString();
                        fiscalPeriod = dr["FiscalPeriod"].ToString();
                    }
                    if (dr != null)
                    {
                        dataRow = dr.Row;
                    }
                }
                // Rows that are not bound to a DataRowView keep their current color.
                if (dataRow != null)
                {
                    // TrimEnd with an empty array strips trailing white space before the
                    // comparisons. Rows matching the first test get the subtotal color, rows
                    // matching the second get the book-period color, and all others get the normal
                    // grid background.
                    string transactionType = dataRow["TransactionType"].ToString().TrimEnd(new char[0]);
                    if (transactionType == "" || transactionType == "")
                    {
                        row.DefaultCellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridSubTotal;
                    }
                    else if (transactionType == "")
                    {
                        row.DefaultCellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridBookPeriod;
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridBackground;
                    }
                }
            }
            // Written after the loop so the labels show the values taken from row 0.
            this.lblBeginTime.Text = fiscalYear;
            this.lblEndDate.Text = fiscalPeriod;
        }
        #endregion

        #region ////////Methods///////
        /// <summary>
        /// 弹出选择窗口，并按所选位置变更查询条件
        /// </summary>
        /// <param name="kind">枚举对象</param>
        /// <param name="table">可选的数据</param>
        private void ShowNavigator(Adapter.StockDeskBook_Criteria.NavigationKind kind, DataTable table)
        {
            // -1 means nothing was chosen. If the dialog is closed without a selection, the
            // criteria are left unchanged.
            int position = -1;
            // The using block disposes the dialog once its position has been read.
            using (frmNavigator navigator = new frmNavigator(table))
            {
                // ShowDialog blocks until the picker closes, so SelectedPosition is read after the
                // user's choice.
                navigator.ShowDialog();
                position = navigator.SelectedPosition;
            }
            if (position > -1)
            {
                // Only a position of 0 or more reaches Change. Example: picking the third row
                // passes 2 together with the kind.
                this.criteria.Change(kind, position);
            }
        }
        #endregion

        #region ////////ToolStrip导航按钮事件///////
        /// <summary>
        /// Each button handler passes -1 as the position, because the NavigationKind alone names
        /// the move. Any exception goes to DealWithError instead of leaving the event handler.
        /// </summary>
        private void btnItemFirst_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.FirstItem,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }

        }
        /// <summary>
        /// Steps one item back, using the same error handling as the other handlers.
        /// </summary>
        private void btnItemPrev_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.PreviousItem,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }

        }
        /// <summary>
        /// Steps one item forward. The button is disabled after the last bind when the item is
        /// already at the last row.
        /// </summary>
        private void btnItemNext_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.NextItem,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }

        }
        /// <summary>
        /// Moves to the last item row.
        /// </summary>
        private void btnItemLast_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.LastItem,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }

        }
        /// <summary>
        /// Moves to the first attribute row. This handler is attached to btnAttributeFirst.
        /// </summary>
        private void btnItemFirstFeature_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.FirstAttribute,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }

        }

        /// <summary>
        /// Steps one attribute back. It is reachable only while the bind enabled btnAttributePrev.
        /// </summary>
        private void btnItemPrevFeature_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.PreviousAttribute,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }

        }
        /// <summary>
        /// Steps one attribute forward.
        /// </summary>
        private void btnItemNextFeature_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.NextAttribute,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }

        }
        /// <summary>
        /// Moves to the last attribute row.
        /// </summary>
        private void btnItemLastFeature_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.LastAttribute,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }

        }
        /// <summary>
        /// The batch handlers use the same pattern with the batch kinds, and their buttons depend
        /// on IsShowBatch.
        /// </summary>
        private void btnItemFirstBatch_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.FirstBatch,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }
        }

        /// <summary>
        /// Steps one batch back.
        /// </summary>
        private void btnItemPrevBatch_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.PreviousBatch,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }
        }
        /// <summary>
        /// Steps one batch forward.
        /// </summary>
        private void btnItemNextBatch_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.NextBatch,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }
        }
        /// <summary>
        /// Moves to the last batch row.
        /// </summary>
        private void btnItemLastBatch_Click(object sender, EventArgs e)
        {
            try
            {
                criteria.Change(Adapter.StockDeskBook_Criteria.NavigationKind.LastBatch,
                    -1);
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }
        }
        /// <summary>
        /// Opens the picker over the item table. A chosen row index becomes the new item position
        /// through ShowNavigator.
        /// </summary>
        private void lblItem_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.ShowNavigator(Win.IM.Adapter.StockDeskBook_Criteria.NavigationKind.Item, this.criteria.GetItemTable());
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }
        }
        /// <summary>
        /// Opens the picker over the attribute table, so the user can jump to any attribute row.
        /// </summary>
        private void lblAttrib_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ShowNavigator(Win.IM.Adapter.StockDeskBook_Criteria.NavigationKind.Attribute, this.criteria.GetAttributeTable());
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }
        }
        /// <summary>
        /// Opens the picker over the batch table. Any error from the dialog or from Change goes to
        /// DealWithError.
        /// </summary>
        private void lblBatch_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ShowNavigator(Win.IM.Adapter.StockDeskBook_Criteria.NavigationKind.Batch, this.criteria.GetBatchTable());
            }
            catch (Exception err)
            {
                Win.Helper.WinFunction.DealWithError(err); ;
            }
        }

        #endregion
    }
}
