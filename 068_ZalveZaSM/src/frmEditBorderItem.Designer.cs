using System;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.SLDBAction;
using System.DowithSQLiteAction;
namespace ZalveZa.SM
{
    partial class frmEditBorderItem
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditBorderItem));
            this.gbFomula = new System.Windows.Forms.Panel();
            this.toolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnPrevious = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnNext = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopyItem = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDelete = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnEditFormula = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCancelEdit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnApprove = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnUnApprove = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnOpenCalculator = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnReturn = new ZalveZa.Controls.ERPToolButtonPerm();
            this.pnlHeader = new ZalveZa.Controls.AutoSizePanel(this.components);
            this.pnlItemInfo = new System.Windows.Forms.Panel();
            this.txtItemProperty = new ZalveZa.Controls.TSEditor();
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.lblTilte = new System.Windows.Forms.Label();
            this.gbpanel = new System.Windows.Forms.Panel();
            this.gbParm = new ZalveZa.SM.Controls.AutoPanel();
            this.gpParam = new System.Windows.Forms.GroupBox();
            this.txtWBQiangHou = new ZalveZa.Controls.TSEditor();
            this.txtNBQiangHou = new ZalveZa.Controls.TSEditor();
            this.txtGlassHeight = new ZalveZa.Controls.TSEditor();
            this.txtQiangHou = new ZalveZa.Controls.TSEditor();
            this.txtItemHeight = new ZalveZa.Controls.TSEditor();
            this.txtItemWidth = new ZalveZa.Controls.TSEditor();
            this.txtItemColor = new ZalveZa.Controls.TSEditor();
            this.toolStrip1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlItemInfo.SuspendLayout();
            this.gbParm.SuspendLayout();
            this.gpParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFomula
            // 
            this.gbFomula.Location = new System.Drawing.Point(0, 371);
            this.gbFomula.Name = "gbFomula";
            this.gbFomula.Size = new System.Drawing.Size(1015, 240);
            this.gbFomula.TabIndex = 4;
            this.gbFomula.Text = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnPrevious,
            this.btnNext,
            this.toolStripSeparator4,
            this.btnCopyItem,
            this.btnSubmit,
            this.btnDelete,
            this.toolStripSeparator1,
            this.btnEditFormula,
            this.btnCancelEdit,
            this.toolStripSeparator2,
            this.btnApprove,
            this.btnUnApprove,
            this.toolStripSeparator3,
            this.btnCalculate,
            this.btnOpenCalculator,
            this.btnReturn});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1015, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.AuthorityKey = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.AuthorityKey = null;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(45, 32);
            this.btnPrevious.Text = "上一条";
            this.btnPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.AuthorityKey = null;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(45, 32);
            this.btnNext.Text = "下一条";
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCopyItem
            // 
            this.btnCopyItem.AuthorityKey = "Q10245_Copy";
            this.btnCopyItem.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyItem.Image")));
            this.btnCopyItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyItem.Name = "btnCopyItem";
            this.btnCopyItem.Size = new System.Drawing.Size(33, 32);
            this.btnCopyItem.Text = "复制";
            this.btnCopyItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopyItem.Click += new System.EventHandler(this.btnCopyItem_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AuthorityKey = null;
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "提交";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AuthorityKey = "Q10245_btnDelete";
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(33, 32);
            this.btnDelete.Text = "删除";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnEditFormula
            // 
            this.btnEditFormula.AuthorityKey = null;
            this.btnEditFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnEditFormula.Image")));
            this.btnEditFormula.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditFormula.Name = "btnEditFormula";
            this.btnEditFormula.Size = new System.Drawing.Size(57, 32);
            this.btnEditFormula.Text = "修改";
            this.btnEditFormula.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditFormula.Visible = false;
            this.btnEditFormula.Click += new System.EventHandler(this.btnEditFormula_Click);
            // 
            // btnCancelEdit
            // 
            this.btnCancelEdit.AuthorityKey = null;
            this.btnCancelEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelEdit.Image")));
            this.btnCancelEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancelEdit.Name = "btnCancelEdit";
            this.btnCancelEdit.Size = new System.Drawing.Size(57, 32);
            this.btnCancelEdit.Text = "取消";
            this.btnCancelEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancelEdit.Visible = false;
            this.btnCancelEdit.Click += new System.EventHandler(this.btnCancelEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // btnApprove
            // 
            this.btnApprove.AuthorityKey = "Q10245_Approve";
            this.btnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnApprove.Image")));
            this.btnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new System.Drawing.Size(33, 32);
            this.btnApprove.Text = "审核";
            this.btnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnApprove.Visible = false;
            // 
            // btnUnApprove
            // 
            this.btnUnApprove.AuthorityKey = "Q10245_UnApprove";
            this.btnUnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApprove.Image")));
            this.btnUnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnApprove.Name = "btnUnApprove";
            this.btnUnApprove.Size = new System.Drawing.Size(45, 32);
            this.btnUnApprove.Text = "反审";
            this.btnUnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUnApprove.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCalculate
            // 
            this.btnCalculate.AuthorityKey = "Q10245_btnAdd";
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(69, 32);
            this.btnCalculate.Text = "计算";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Visible = false;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnOpenCalculator
            // 
            this.btnOpenCalculator.AuthorityKey = null;
            this.btnOpenCalculator.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenCalculator.Image")));
            this.btnOpenCalculator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenCalculator.Name = "btnOpenCalculator";
            this.btnOpenCalculator.Size = new System.Drawing.Size(69, 32);
            this.btnOpenCalculator.Text = "计算器";
            this.btnOpenCalculator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenCalculator.Click += new System.EventHandler(this.btnOpenCalculator_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.AuthorityKey = null;
            this.btnReturn.Image = ((System.Drawing.Image)(resources.GetObject("btnReturn.Image")));
            this.btnReturn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(33, 32);
            this.btnReturn.Text = "返回";
            this.btnReturn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReturn.Visible = false;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.pnlItemInfo);
            this.pnlHeader.Controls.Add(this.lblTilte);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 35);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1015, 91);
            this.pnlHeader.TabIndex = 6;
            // 
            // pnlItemInfo
            // 
            this.pnlItemInfo.Controls.Add(this.txtItemProperty);
            this.pnlItemInfo.Controls.Add(this.txtItemNCodeName);
            this.pnlItemInfo.Controls.Add(this.gbParm);
            this.pnlItemInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlItemInfo.Location = new System.Drawing.Point(0, 36);
            this.pnlItemInfo.Name = "pnlItemInfo";
            this.pnlItemInfo.Size = new System.Drawing.Size(1015, 67);
            this.pnlItemInfo.TabIndex = 25;
            // 
            // txtItemProperty
            // 
            this.txtItemProperty.Condition = "";
            this.txtItemProperty.DataTableName = "NCode";
            this.txtItemProperty.DataValueField = "fTVItemID";
            this.txtItemProperty.IsMultiSelect = false;
            this.txtItemProperty.Location = new System.Drawing.Point(20, 17);
            this.txtItemProperty.Name = "txtItemProperty";
            this.txtItemProperty.PageID = 2071;
            this.txtItemProperty.PopupEnabled = true;
            this.txtItemProperty.PopupInfoID = 10246;
            this.txtItemProperty.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtItemProperty.Required = false;
            this.txtItemProperty.SelectedIndex = 0;
            this.txtItemProperty.ShowPrompt = false;
            this.txtItemProperty.Size = new System.Drawing.Size(277, 25);
            this.txtItemProperty.TabIndex = 24;
            this.txtItemProperty.Text = "";
            this.txtItemProperty.TextField = "fTVItemName";
            this.txtItemProperty.ValueDataType = ZalveZa.UIControl.enTSTextBoxValueType.Number;
            this.txtItemProperty.VerifyInput = true;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.Condition = "";
            this.txtItemNCodeName.IsMultiSelect = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(349, 17);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.PageID = 0;
            this.txtItemNCodeName.PopupInfoID = 0;
            this.txtItemNCodeName.Required = false;
            this.txtItemNCodeName.SelectedIndex = 0;
            this.txtItemNCodeName.ShowPrompt = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(261, 25);
            this.txtItemNCodeName.TabIndex = 20;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.ValueMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtItemNCodeName.VerifyInput = true;
            // 
            // lblTilte
            // 
            this.lblTilte.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTilte.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTilte.Location = new System.Drawing.Point(0, 0);
            this.lblTilte.Name = "lblTilte";
            this.lblTilte.Size = new System.Drawing.Size(1015, 36);
            this.lblTilte.TabIndex = 5;
            this.lblTilte.Text = "金额变量明细";
            this.lblTilte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbpanel
            // 
            this.gbpanel.Location = new System.Drawing.Point(0, 119);
            this.gbpanel.Name = "gbpanel";
            this.gbpanel.Size = new System.Drawing.Size(1015, 252);
            this.gbpanel.TabIndex = 0;
            // 
            // gbParm
            // 
            this.gbParm.Controls.Add(this.gpParam);
            this.gbParm.Location = new System.Drawing.Point(3, 3);
            this.gbParm.Name = "gbParm";
            this.gbParm.Size = new System.Drawing.Size(1015, 12);
            this.gbParm.TabIndex = 5;
            this.gbParm.Text = "";
            this.gbParm.Visible = false;
            // 
            // gpParam
            // 
            this.gpParam.Controls.Add(this.txtWBQiangHou);
            this.gpParam.Controls.Add(this.txtNBQiangHou);
            this.gpParam.Controls.Add(this.txtGlassHeight);
            this.gpParam.Controls.Add(this.txtQiangHou);
            this.gpParam.Controls.Add(this.txtItemHeight);
            this.gpParam.Controls.Add(this.txtItemWidth);
            this.gpParam.Controls.Add(this.txtItemColor);
            this.gpParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpParam.Location = new System.Drawing.Point(0, 0);
            this.gpParam.Name = "gpParam";
            this.gpParam.Size = new System.Drawing.Size(1015, 12);
            this.gpParam.TabIndex = 28;
            this.gpParam.TabStop = false;
            this.gpParam.Text = "";
            this.gpParam.Visible = false;
            // 
            // txtWBQiangHou
            // 
            this.txtWBQiangHou.Condition = "";
            this.txtWBQiangHou.IsMultiSelect = false;
            this.txtWBQiangHou.Location = new System.Drawing.Point(810, 20);
            this.txtWBQiangHou.Name = "txtWBQiangHou";
            this.txtWBQiangHou.PageID = 0;
            this.txtWBQiangHou.PopupInfoID = 0;
            this.txtWBQiangHou.Required = false;
            this.txtWBQiangHou.SelectedIndex = 0;
            this.txtWBQiangHou.ShowPrompt = false;
            this.txtWBQiangHou.Size = new System.Drawing.Size(171, 20);
            this.txtWBQiangHou.TabIndex = 31;
            this.txtWBQiangHou.Text = "";
            this.txtWBQiangHou.ValueMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtWBQiangHou.VerifyInput = true;
            // 
            // txtNBQiangHou
            // 
            this.txtNBQiangHou.Condition = "";
            this.txtNBQiangHou.IsMultiSelect = false;
            this.txtNBQiangHou.Location = new System.Drawing.Point(611, 20);
            this.txtNBQiangHou.Name = "txtNBQiangHou";
            this.txtNBQiangHou.PageID = 0;
            this.txtNBQiangHou.PopupInfoID = 0;
            this.txtNBQiangHou.Required = false;
            this.txtNBQiangHou.SelectedIndex = 0;
            this.txtNBQiangHou.ShowPrompt = false;
            this.txtNBQiangHou.Size = new System.Drawing.Size(171, 20);
            this.txtNBQiangHou.TabIndex = 30;
            this.txtNBQiangHou.Text = "";
            this.txtNBQiangHou.ValueMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtNBQiangHou.VerifyInput = true;
            // 
            // txtGlassHeight
            // 
            this.txtGlassHeight.Condition = "";
            this.txtGlassHeight.IsMultiSelect = false;
            this.txtGlassHeight.Location = new System.Drawing.Point(20, 46);
            this.txtGlassHeight.Name = "txtGlassHeight";
            this.txtGlassHeight.PageID = 0;
            this.txtGlassHeight.PopupInfoID = 0;
            this.txtGlassHeight.Required = false;
            this.txtGlassHeight.SelectedIndex = 0;
            this.txtGlassHeight.ShowPrompt = false;
            this.txtGlassHeight.Size = new System.Drawing.Size(178, 20);
            this.txtGlassHeight.TabIndex = 29;
            this.txtGlassHeight.Text = "";
            this.txtGlassHeight.ValueMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtGlassHeight.VerifyInput = true;
            // 
            // txtQiangHou
            // 
            this.txtQiangHou.Condition = "";
            this.txtQiangHou.IsMultiSelect = false;
            this.txtQiangHou.Location = new System.Drawing.Point(409, 20);
            this.txtQiangHou.Name = "txtQiangHou";
            this.txtQiangHou.PageID = 0;
            this.txtQiangHou.PopupInfoID = 0;
            this.txtQiangHou.Required = false;
            this.txtQiangHou.SelectedIndex = 0;
            this.txtQiangHou.ShowPrompt = false;
            this.txtQiangHou.Size = new System.Drawing.Size(171, 20);
            this.txtQiangHou.TabIndex = 28;
            this.txtQiangHou.Text = "";
            this.txtQiangHou.ValueMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtQiangHou.VerifyInput = true;
            // 
            // txtItemHeight
            // 
            this.txtItemHeight.Condition = "";
            this.txtItemHeight.IsMultiSelect = false;
            this.txtItemHeight.Location = new System.Drawing.Point(223, 20);
            this.txtItemHeight.Name = "txtItemHeight";
            this.txtItemHeight.PageID = 0;
            this.txtItemHeight.PopupInfoID = 0;
            this.txtItemHeight.Required = false;
            this.txtItemHeight.SelectedIndex = 0;
            this.txtItemHeight.ShowPrompt = false;
            this.txtItemHeight.Size = new System.Drawing.Size(171, 20);
            this.txtItemHeight.TabIndex = 26;
            this.txtItemHeight.Text = "";
            this.txtItemHeight.ValueMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtItemHeight.VerifyInput = true;
            // 
            // txtItemWidth
            // 
            this.txtItemWidth.Condition = "";
            this.txtItemWidth.IsMultiSelect = false;
            this.txtItemWidth.Location = new System.Drawing.Point(20, 20);
            this.txtItemWidth.Name = "txtItemWidth";
            this.txtItemWidth.PageID = 0;
            this.txtItemWidth.PopupInfoID = 0;
            this.txtItemWidth.Required = false;
            this.txtItemWidth.SelectedIndex = 0;
            this.txtItemWidth.ShowPrompt = false;
            this.txtItemWidth.Size = new System.Drawing.Size(178, 20);
            this.txtItemWidth.TabIndex = 27;
            this.txtItemWidth.Text = "";
            this.txtItemWidth.ValueMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Normal;
            this.txtItemWidth.VerifyInput = true;
            // 
            // txtItemColor
            // 
            this.txtItemColor.Condition = "";
            this.txtItemColor.DataTableName = "NCode";
            this.txtItemColor.DataValueField = "NCodeItemID";
            this.txtItemColor.IsMultiSelect = false;
            this.txtItemColor.Location = new System.Drawing.Point(223, 46);
            this.txtItemColor.Name = "txtItemColor";
            this.txtItemColor.PageID = 1008;
            this.txtItemColor.PopupEnabled = true;
            this.txtItemColor.PopupInfoID = 303;
            this.txtItemColor.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtItemColor.Required = false;
            this.txtItemColor.SelectedIndex = 0;
            this.txtItemColor.ShowPrompt = false;
            this.txtItemColor.Size = new System.Drawing.Size(171, 20);
            this.txtItemColor.TabIndex = 25;
            this.txtItemColor.Text = "";
            this.txtItemColor.TextField = "NCodeName";
            this.txtItemColor.VerifyInput = true;
            // 
            // frmEditBorderItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 611);
            this.Controls.Add(this.gbFomula);
            this.Controls.Add(this.gbpanel);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmEditBorderItem";
            this.Text = "报价变量明细";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlItemInfo.ResumeLayout(false);
            this.gbParm.ResumeLayout(false);
            this.gpParam.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTilte;
        private System.Windows.Forms.Panel pnlItemInfo;
        private System.Windows.Forms.GroupBox gpParam;
        private ZalveZa.Controls.TSEditor txtItemProperty;
        private ZalveZa.Controls.TSEditor txtItemNCodeName;
        private ZalveZa.Controls.TSEditor txtItemColor;
        private ZalveZa.Controls.TSEditor txtItemHeight;
        private ZalveZa.Controls.TSEditor txtGlassHeight;
        private ZalveZa.Controls.TSEditor txtQiangHou;
        private ZalveZa.Controls.TSEditor txtItemWidth;
        private ZalveZa.Controls.TSEditor txtNBQiangHou;
        private ZalveZa.Controls.TSEditor txtWBQiangHou;
        private System.Windows.Forms.Panel gbFomula;
        private ZalveZa.Controls.ERPToolStrip toolStrip1;
        private ZalveZa.Controls.AutoSizePanel pnlHeader;
        private ZalveZa.SM.Controls.AutoPanel gbParm;
        private System.Windows.Forms.Panel gbpanel;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnOpenCalculator;
        private ZalveZa.Controls.ERPToolButtonPerm btnCopyItem;
        private ZalveZa.Controls.ERPToolButtonPerm btnSubmit;
        private ZalveZa.Controls.ERPToolButtonPerm btnReturn;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnPrevious;
        private ZalveZa.Controls.ERPToolButtonPerm btnNext;
        private ZalveZa.Controls.ERPToolButtonPerm btnEditFormula;
        private ZalveZa.Controls.ERPToolButtonPerm btnCancelEdit;
        private ZalveZa.Controls.ERPToolButtonPerm btnApprove;
        private ZalveZa.Controls.ERPToolButtonPerm btnDelete;
        private ZalveZa.Controls.ERPToolButtonPerm btnUnApprove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
