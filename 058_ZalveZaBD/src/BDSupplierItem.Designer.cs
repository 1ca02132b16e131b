namespace ZalveZa.BD
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    using ZalveZa.Controls;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;
    using ZalveZa.BaseType;
    using ZalveZa.Presentation;

    /// <summary>
    /// 
    /// </summary>
    public partial class BDSupplierItem : ZalveZa.UIBase.UIPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private System.Windows.Forms.GroupBox gbDetail;
        private TSDataGridViewExt gridSupplierItem;
        private ZalveZa.Controls.ERPToolButtonPerm ERPButton_MODEFY;
        private System.Windows.Forms.TreeView tvSupplier;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private LinkLabel lklShareToOther;



        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDSupplierItem));
            this.gbDetail = new System.Windows.Forms.GroupBox();
            this.lklShareToOther = new System.Windows.Forms.LinkLabel();
            this.gridSupplierItem = new ZalveZa.Controls.TSDataGridViewExt();
            this.tvSupplier = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.ERPButton_MODEFY = new ZalveZa.Controls.ERPToolButtonPerm();
            this.gbDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSupplierItem)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDetail
            // 
            this.gbDetail.Controls.Add(this.lklShareToOther);
            this.gbDetail.Controls.Add(this.gridSupplierItem);
            this.gbDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDetail.Location = new System.Drawing.Point(203, 35);
            this.gbDetail.Name = "groupBox2";
            this.gbDetail.Size = new System.Drawing.Size(474, 378);
            this.gbDetail.TabIndex = 5;
            this.gbDetail.TabStop = false;
            this.gbDetail.Text = "";
            // 
            // lklShareToOther
            // 
            this.lklShareToOther.AutoSize = true;
            this.lklShareToOther.Location = new System.Drawing.Point(367, 0);
            this.lklShareToOther.Name = "lklShareToOther";
            this.lklShareToOther.Size = new System.Drawing.Size(101, 12);
            this.lklShareToOther.TabIndex = 4;
            this.lklShareToOther.TabStop = true;
            this.lklShareToOther.Text = "";
            this.lklShareToOther.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llshareToOther_Click);
            // 
            // gridSupplierItem
            // 
            this.gridSupplierItem.AllowUserToAddRows = true;
            this.gridSupplierItem.AllowUserToDeleteRows = false;
            this.gridSupplierItem.AllowUserToOrderColumns = true;
            this.gridSupplierItem.CanPaste = true;
            this.gridSupplierItem.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdSupplierItem.ColumnNotDisplayQuickFilter")));
            this.gridSupplierItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSupplierItem.IncludeNCodeForbidden = false;
            this.gridSupplierItem.Location = new System.Drawing.Point(3, 17);
            this.gridSupplierItem.Margin = new System.Windows.Forms.Padding(10);
            this.gridSupplierItem.Name = "grdSupplierItem";
            this.gridSupplierItem.ReadOnly = true;
            this.gridSupplierItem.RowTemplate.Height = 23;
            this.gridSupplierItem.Size = new System.Drawing.Size(468, 358);
            this.gridSupplierItem.TabIndex = 3;
            // 
            // tvSupplier
            // 
            this.tvSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSupplier.HideSelection = false;
            this.tvSupplier.Location = new System.Drawing.Point(3, 17);
            this.tvSupplier.Name = "tvSupplier";
            this.tvSupplier.Size = new System.Drawing.Size(194, 358);
            this.tvSupplier.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 35);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 378);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tvSupplier);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 378);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.ERPButton_MODEFY});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(677, 35);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ERPButton_MODEFY
            // 
            this.ERPButton_MODEFY.ButtonOperationCode = null;
            this.ERPButton_MODEFY.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.ERPButton_MODEFY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ERPButton_MODEFY.Name = "btnSave";
            this.ERPButton_MODEFY.Size = new System.Drawing.Size(33, 32);
            this.ERPButton_MODEFY.Text = "保存";
            this.ERPButton_MODEFY.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ERPButton_MODEFY.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // BDSupplierItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbDetail);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BDSupplierItem";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(677, 413);
            this.gbDetail.ResumeLayout(false);
            this.gbDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSupplierItem)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


    }
}
