/*
 * Designer half of a WinForms page that lays out and edits one sales-order detail item.
 * InitializeComponent creates every control, fills the toolbar, nests the panels, loads images
 * from the resource file and wires Click events to this class's handler methods. Layout is
 * suspended while properties are set and resumed at the end, so sizes are computed once. The
 * fields below are assigned only in InitializeComponent, so each stays null until it has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.DoorDesign;
using ZalveZa.SLDBAction;
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.Base;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSalesOrderDetailChildItem_b));
            this.toolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnFirst = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnPrevious = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnNext = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnLast = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpenAdd = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnAddSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnBeginModify = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCancelModify = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSaveModify = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnModifyApply = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnUnApplyModify = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCopyDetail = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDelete = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnMeterial = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBillMode = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnEditParamMode = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSetting = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnEditItem = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnBillClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnUnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDrawGlass = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCalPrice = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnInvoiceAdjustPrice = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnFinishProduct = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnOutStockProduct = new System.Windows.Forms.ToolStripButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbItemInfo = new System.Windows.Forms.GroupBox();
            this.tsItemInfo1 = new ZalveZa.SM.Controls.TSItemInfo();
            this.gbParam = new System.Windows.Forms.Panel();
            this.gbItem = new System.Windows.Forms.GroupBox();
            this.pnlReplenishBtn = new System.Windows.Forms.Panel();
            this.btnReplenish = new System.Windows.Forms.Button();
            this.rbUnCommon = new System.Windows.Forms.RadioButton();
            this.rbCommon = new System.Windows.Forms.RadioButton();
            this.btnDisplayItemPic = new System.Windows.Forms.LinkLabel();
            this.pnlReplenish = new System.Windows.Forms.Panel();
            this.gpReplenish = new System.Windows.Forms.GroupBox();
            this.grdReplenish = new ZalveZa.Controls.TSDataGridViewExt();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.gbBillPicture = new System.Windows.Forms.GroupBox();
            this.tsPicBill = new ZalveZa.UIControl.TSPicture();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.gbPicture = new System.Windows.Forms.GroupBox();
            this.tsPicItem = new ZalveZa.UIControl.TSPicture();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.modifyBillProcessInfo1 = new ZalveZa.SM.ModifyBill.ModifyBillProcessInfo();
            this.toolStrip1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbItemInfo.SuspendLayout();
            this.gbItem.SuspendLayout();
            this.pnlReplenishBtn.SuspendLayout();
            this.pnlReplenish.SuspendLayout();
            this.gpReplenish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReplenish)).BeginInit();
            this.pnlTopRight.SuspendLayout();
            this.gbBillPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicBill)).BeginInit();
            this.gbPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnFirst,
            this.btnPrevious,
            this.btnNext,
            this.btnLast,
            this.btnSeq1,
            this.btnOpenAdd,
            this.btnAddSubmit,
            this.btnBeginModify,
            this.btnCancelModify,
            this.btnSaveModify,
            this.btnModifyApply,
            this.btnUnApplyModify,
            this.btnCopyDetail,
            this.btnDelete,
            this.btnSeq2,
            this.btnCalculate,
            this.btnMeterial,
            this.btnSeq3,
            this.btnBillMode,
            this.btnEditParamMode,
            this.btnSeq4,
            this.btnSetting,
            this.btnEditItem,
            this.btnBillClose,
            this.btnUnClose,
            this.btnDrawGlass,
            this.btnCalPrice,
            this.btnInvoiceAdjustPrice,
            this.btnFinishProduct,
            this.btnOutStockProduct});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1209, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "tsToolStrip";
            // 
            // btnClose
            // 
            this.btnClose.ElementName = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFirst.ElementName = null;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(23, 32);
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrevious.ElementName = null;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(23, 32);
            this.btnPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.ElementName = null;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 32);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLast.ElementName = null;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(23, 32);
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnSeq1
            // 
            this.btnSeq1.Name = "btnSeq1";
            this.btnSeq1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnOpenAdd
            // 
            this.btnOpenAdd.ElementName = null;
            this.btnOpenAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenAdd.Image")));
            this.btnOpenAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenAdd.Name = "btnOpenAdd";
            this.btnOpenAdd.Size = new System.Drawing.Size(81, 32);
            this.btnOpenAdd.Text = "新增开启";
            this.btnOpenAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenAdd.Click += new System.EventHandler(this.btnOpenAdd_Click);
            // 
            // btnAddSubmit
            // 
            this.btnAddSubmit.ElementName = null;
            this.btnAddSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSubmit.Image")));
            this.btnAddSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddSubmit.Name = "btnAddSubmit";
            this.btnAddSubmit.Size = new System.Drawing.Size(57, 32);
            this.btnAddSubmit.Text = "新增";
            this.btnAddSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAddSubmit.Click += new System.EventHandler(this.btnAddSubmit_Click);
            // 
            // btnBeginModify
            // 
            this.btnBeginModify.ElementName = null;
            this.btnBeginModify.Image = ((System.Drawing.Image)(resources.GetObject("btnBeginModify.Image")));
            this.btnBeginModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBeginModify.Name = "btnBeginModify";
            this.btnBeginModify.Size = new System.Drawing.Size(57, 32);
            this.btnBeginModify.Text = "开始修改";
            this.btnBeginModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBeginModify.Click += new System.EventHandler(this.btnBeginModify_Click);
            // 
            // btnCancelModify
            // 
            this.btnCancelModify.ElementName = null;
            this.btnCancelModify.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelModify.Image")));
            this.btnCancelModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancelModify.Name = "btnCancelModify";
            this.btnCancelModify.Size = new System.Drawing.Size(57, 32);
            this.btnCancelModify.Text = "取消修改";
            this.btnCancelModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancelModify.Click += new System.EventHandler(this.btnCancelModify_Click);
            // 
            // btnSaveModify
            // 
            this.btnSaveModify.ElementName = null;
            this.btnSaveModify.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveModify.Image")));
            this.btnSaveModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveModify.Name = "btnSaveModify";
            this.btnSaveModify.Size = new System.Drawing.Size(57, 32);
            this.btnSaveModify.Text = "修改应用";
            this.btnSaveModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSaveModify.Click += new System.EventHandler(this.btnSaveModify_Click);
            // 
            // btnModifyApply
            // 
            this.btnModifyApply.ElementName = null;
            this.btnModifyApply.Image = ((System.Drawing.Image)(resources.GetObject("btnModifyApply.Image")));
            this.btnModifyApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModifyApply.Name = "btnModifyApply";
            this.btnModifyApply.Size = new System.Drawing.Size(81, 32);
            this.btnModifyApply.Text = "更改项目应用";
            this.btnModifyApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnModifyApply.Click += new System.EventHandler(this.btnModifyApply_Click);
            // 
            // btnUnApplyModify
            // 
            this.btnUnApplyModify.ElementName = null;
            this.btnUnApplyModify.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApplyModify.Image")));
            this.btnUnApplyModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnApplyModify.Name = "btnUnApplyModify";
            this.btnUnApplyModify.Size = new System.Drawing.Size(81, 32);
            this.btnUnApplyModify.Text = "取消修改应用";
            this.btnUnApplyModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUnApplyModify.Click += new System.EventHandler(this.btnUnApplyModify_Click);
            // 
            // btnCopyDetail
            // 
            this.btnCopyDetail.ElementName = null;
            this.btnCopyDetail.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyDetail.Image")));
            this.btnCopyDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyDetail.Name = "btnCopyDetail";
            this.btnCopyDetail.Size = new System.Drawing.Size(93, 32);
            this.btnCopyDetail.Text = "复制明细项目";
            this.btnCopyDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopyDetail.Click += new System.EventHandler(this.btnCopyDetail_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.ElementName = null;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(69, 32);
            this.btnDelete.Text = "删除";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSeq2
            // 
            this.btnSeq2.Name = "btnSeq2";
            this.btnSeq2.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCalculate
            // 
            this.btnCalculate.ElementName = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(57, 32);
            this.btnCalculate.Text = "重新计算";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnMeterial
            // 
            this.btnMeterial.ElementName = null;
            this.btnMeterial.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterial.Image")));
            this.btnMeterial.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMeterial.Name = "btnMeterial";
            this.btnMeterial.Size = new System.Drawing.Size(81, 32);
            this.btnMeterial.Text = "修改业务明细";
            this.btnMeterial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMeterial.Click += new System.EventHandler(this.btnMeterial_Click);
            // 
            // btnSeq3
            // 
            this.btnSeq3.Name = "btnSeq3";
            this.btnSeq3.Size = new System.Drawing.Size(6, 35);
            // 
            // btnBillMode
            // 
            this.btnBillMode.ElementName = null;
            this.btnBillMode.CheckOnClick = true;
            this.btnBillMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnBillMode.Image = ((System.Drawing.Image)(resources.GetObject("btnBillMode.Image")));
            this.btnBillMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBillMode.Name = "btnBillMode";
            this.btnBillMode.Size = new System.Drawing.Size(57, 32);
            this.btnBillMode.Text = "订单模式";
            this.btnBillMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBillMode.Click += new System.EventHandler(this.btnBillMode_Click);
            // 
            // btnEditParamMode
            // 
            this.btnEditParamMode.ElementName = null;
            this.btnEditParamMode.Image = ((System.Drawing.Image)(resources.GetObject("btnEditParamMode.Image")));
            this.btnEditParamMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditParamMode.Name = "btnEditParamMode";
            this.btnEditParamMode.Size = new System.Drawing.Size(57, 32);
            this.btnEditParamMode.Text = "修改参数";
            this.btnEditParamMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditParamMode.Click += new System.EventHandler(this.btnEditParamMode_Click);
            // 
            // btnSeq4
            // 
            this.btnSeq4.Name = "btnSeq4";
            this.btnSeq4.Size = new System.Drawing.Size(6, 35);
            // 
            // btnSetting
            // 
            this.btnSetting.ElementName = null;
            this.btnSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnSetting.Image")));
            this.btnSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(69, 32);
            this.btnSetting.Text = "设置";
            this.btnSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnEditItem
            // 
            this.btnEditItem.ElementName = null;
            this.btnEditItem.Image = ((System.Drawing.Image)(resources.GetObject("btnEditItem.Image")));
            this.btnEditItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditItem.Name = "btnEditItem";
            this.btnEditItem.Size = new System.Drawing.Size(81, 32);
            this.btnEditItem.Text = "修改项目";
            this.btnEditItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditItem.Click += new System.EventHandler(this.btnEditItem_Click);
            // 
            // btnBillClose
            // 
            this.btnBillClose.ElementName = null;
            this.btnBillClose.Image = ((System.Drawing.Image)(resources.GetObject("btnBillClose.Image")));
            this.btnBillClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBillClose.Name = "btnBillClose";
            this.btnBillClose.Size = new System.Drawing.Size(69, 32);
            this.btnBillClose.Text = "单据关闭";
            this.btnBillClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBillClose.Click += new System.EventHandler(this.btnBillClose_Click);
            // 
            // btnUnClose
            // 
            this.btnUnClose.ElementName = null;
            this.btnUnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnUnClose.Image")));
            this.btnUnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnClose.Name = "btnUnClose";
            this.btnUnClose.Size = new System.Drawing.Size(57, 32);
            this.btnUnClose.Text = "单据反关闭";
            this.btnUnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUnClose.Click += new System.EventHandler(this.btnUnClose_Click);
            // 
            // btnDrawGlass
            // 
            this.btnDrawGlass.ElementName = null;
            this.btnDrawGlass.Image = ((System.Drawing.Image)(resources.GetObject("btnDrawGlass.Image")));
            this.btnDrawGlass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawGlass.Name = "btnDrawGlass";
            this.btnDrawGlass.Size = new System.Drawing.Size(57, 32);
            this.btnDrawGlass.Text = "玻璃开料图";
            this.btnDrawGlass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDrawGlass.Visible = false;
            this.btnDrawGlass.Click += new System.EventHandler(this.btnDrawGlass_Click);
            // 
            // btnCalPrice
            // 
            this.btnCalPrice.ElementName = null;
            this.btnCalPrice.Image = ((System.Drawing.Image)(resources.GetObject("btnCalPrice.Image")));
            this.btnCalPrice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalPrice.Name = "btnCalPrice";
            this.btnCalPrice.Size = new System.Drawing.Size(57, 32);
            this.btnCalPrice.Text = "重取价格";
            this.btnCalPrice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalPrice.Click += new System.EventHandler(this.btnCalPrice_Click);
            // 
            // btnInvoiceAdjustPrice
            // 
            this.btnInvoiceAdjustPrice.ElementName = null;
            this.btnInvoiceAdjustPrice.Image = ((System.Drawing.Image)(resources.GetObject("btnInvoiceAdjustPrice.Image")));
            this.btnInvoiceAdjustPrice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInvoiceAdjustPrice.Name = "btnInvoiceAdjustPrice";
            this.btnInvoiceAdjustPrice.Size = new System.Drawing.Size(57, 32);
            this.btnInvoiceAdjustPrice.Text = "发票补差价";
            this.btnInvoiceAdjustPrice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnInvoiceAdjustPrice.Click += new System.EventHandler(this.btnInvoiceAdjustPrice_Click);
            // 
            // btnFinishProduct
            // 
            this.btnFinishProduct.ElementName = null;
            this.btnFinishProduct.Image = ((System.Drawing.Image)(resources.GetObject("btnFinishProduct.Image")));
            this.btnFinishProduct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFinishProduct.Name = "btnFinishProduct";
            this.btnFinishProduct.Size = new System.Drawing.Size(81, 32);
            this.btnFinishProduct.Text = "完成生产";
            this.btnFinishProduct.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFinishProduct.Click += new System.EventHandler(this.btnFinishProduct_Click);
            // 
            // btnOutStockProduct
            // 
            this.btnOutStockProduct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOutStockProduct.Name = "btnOutStockProduct";
            this.btnOutStockProduct.Size = new System.Drawing.Size(93, 16);
            this.btnOutStockProduct.Text = "出产品";
            this.btnOutStockProduct.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOutStockProduct.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.tableLayoutPanel1);
            this.pnlTop.Controls.Add(this.splitter1);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 68);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1209, 657);
            this.pnlTop.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gbItemInfo, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gbParam, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gbItem, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlReplenish, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 73F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1026, 657);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // gbItemInfo
            // 
            this.gbItemInfo.Controls.Add(this.tsItemInfo1);
            this.gbItemInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbItemInfo.Location = new System.Drawing.Point(3, 481);
            this.gbItemInfo.Name = "gbItemInfo";
            this.gbItemInfo.Size = new System.Drawing.Size(1020, 173);
            this.gbItemInfo.TabIndex = 4;
            this.gbItemInfo.TabStop = false;
            this.gbItemInfo.Text = "";
            // 
            // tsItemInfo1
            // 
            this.tsItemInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsItemInfo1.Location = new System.Drawing.Point(3, 17);
            this.tsItemInfo1.Name = "tsItemInfo1";
            this.tsItemInfo1.Size = new System.Drawing.Size(1014, 153);
            this.tsItemInfo1.TabIndex = 0;
            // 
            // gbParam
            // 
            this.gbParam.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbParam.Location = new System.Drawing.Point(3, 76);
            this.gbParam.Name = "gbParam";
            this.gbParam.Size = new System.Drawing.Size(1020, 166);
            this.gbParam.TabIndex = 8;
            this.gbParam.Text = "订单参数";
            // 
            // gbItem
            // 
            this.gbItem.Controls.Add(this.pnlReplenishBtn);
            this.gbItem.Controls.Add(this.rbUnCommon);
            this.gbItem.Controls.Add(this.rbCommon);
            this.gbItem.Controls.Add(this.btnDisplayItemPic);
            this.gbItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbItem.Location = new System.Drawing.Point(3, 3);
            this.gbItem.Name = "gbItem";
            this.gbItem.Size = new System.Drawing.Size(1020, 67);
            this.gbItem.TabIndex = 5;
            this.gbItem.TabStop = false;
            this.gbItem.Text = "订单项目信息";
            // 
            // pnlReplenishBtn
            // 
            this.pnlReplenishBtn.Controls.Add(this.btnReplenish);
            this.pnlReplenishBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlReplenishBtn.Location = new System.Drawing.Point(937, 17);
            this.pnlReplenishBtn.Name = "pnlReplenishBtn";
            this.pnlReplenishBtn.Size = new System.Drawing.Size(80, 47);
            this.pnlReplenishBtn.TabIndex = 40;
            // 
            // btnReplenish
            // 
            this.btnReplenish.Location = new System.Drawing.Point(5, 11);
            this.btnReplenish.Name = "btnReplenish";
            this.btnReplenish.Size = new System.Drawing.Size(71, 23);
            this.btnReplenish.TabIndex = 11;
            this.btnReplenish.Text = "补料";
            this.btnReplenish.UseVisualStyleBackColor = true;
            this.btnReplenish.Click += new System.EventHandler(this.btnReplenish_Click);
            // 
            // rbUnCommon
            // 
            this.rbUnCommon.AutoSize = true;
            this.rbUnCommon.Checked = true;
            this.rbUnCommon.Location = new System.Drawing.Point(224, 0);
            this.rbUnCommon.Name = "rbUnCommon";
            this.rbUnCommon.Size = new System.Drawing.Size(119, 16);
            this.rbUnCommon.TabIndex = 39;
            this.rbUnCommon.TabStop = true;
            this.rbUnCommon.Text = "非通用";
            this.rbUnCommon.UseVisualStyleBackColor = true;
            // 
            // rbCommon
            // 
            this.rbCommon.AutoSize = true;
            this.rbCommon.Location = new System.Drawing.Point(359, 0);
            this.rbCommon.Name = "rbCommon";
            this.rbCommon.Size = new System.Drawing.Size(119, 16);
            this.rbCommon.TabIndex = 38;
            this.rbCommon.TabStop = true;
            this.rbCommon.Text = "通用";
            this.rbCommon.UseVisualStyleBackColor = true;
            // 
            // btnDisplayItemPic
            // 
            this.btnDisplayItemPic.Location = new System.Drawing.Point(120, 0);
            this.btnDisplayItemPic.Name = "btnDisplayItemPic";
            this.btnDisplayItemPic.Size = new System.Drawing.Size(88, 24);
            this.btnDisplayItemPic.TabIndex = 37;
            this.btnDisplayItemPic.TabStop = true;
            this.btnDisplayItemPic.Text = "按工艺途程显示 >>";
            // 
            // pnlReplenish
            // 
            this.pnlReplenish.Controls.Add(this.gpReplenish);
            this.pnlReplenish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReplenish.Location = new System.Drawing.Point(3, 248);
            this.pnlReplenish.Name = "pnlReplenish";
            this.pnlReplenish.Size = new System.Drawing.Size(1020, 134);
            this.pnlReplenish.TabIndex = 9;
            // 
            // gpReplenish
            // 
            this.gpReplenish.Controls.Add(this.grdReplenish);
            this.gpReplenish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpReplenish.Location = new System.Drawing.Point(0, 0);
            this.gpReplenish.Name = "gpReplenish";
            this.gpReplenish.Size = new System.Drawing.Size(1020, 134);
            this.gpReplenish.TabIndex = 0;
            this.gpReplenish.TabStop = false;
            this.gpReplenish.Text = "补料计划";
            // 
            // grdReplenish
            // 
            this.grdReplenish.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdReplenish.ColumnNotDisplayQuickFilter")));
            this.grdReplenish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdReplenish.Location = new System.Drawing.Point(3, 17);
            this.grdReplenish.Name = "grdReplenish";
            this.grdReplenish.ReadOnly = true;
            this.grdReplenish.RowTemplate.Height = 23;
            this.grdReplenish.Size = new System.Drawing.Size(1014, 114);
            this.grdReplenish.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(1026, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 657);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Controls.Add(this.gbBillPicture);
            this.pnlTopRight.Controls.Add(this.splitter3);
            this.pnlTopRight.Controls.Add(this.gbPicture);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(1029, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(180, 657);
            this.pnlTopRight.TabIndex = 2;
            // 
            // gbBillPicture
            // 
            this.gbBillPicture.Controls.Add(this.tsPicBill);
            this.gbBillPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBillPicture.Location = new System.Drawing.Point(0, 209);
            this.gbBillPicture.Name = "gbBillPicture";
            this.gbBillPicture.Size = new System.Drawing.Size(180, 448);
            this.gbBillPicture.TabIndex = 3;
            this.gbBillPicture.TabStop = false;
            this.gbBillPicture.Text = "单据图片";
            // 
            // tsPicBill
            // 
            this.tsPicBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPicBill.Location = new System.Drawing.Point(3, 17);
            this.tsPicBill.Name = "tsPicBill";
            this.tsPicBill.Size = new System.Drawing.Size(174, 428);
            this.tsPicBill.TabIndex = 0;
            this.tsPicBill.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 206);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(180, 3);
            this.splitter3.TabIndex = 2;
            this.splitter3.TabStop = false;
            // 
            // gbPicture
            // 
            this.gbPicture.Controls.Add(this.tsPicItem);
            this.gbPicture.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbPicture.Location = new System.Drawing.Point(0, 0);
            this.gbPicture.Name = "gbPicture";
            this.gbPicture.Size = new System.Drawing.Size(180, 206);
            this.gbPicture.TabIndex = 1;
            this.gbPicture.TabStop = false;
            this.gbPicture.Text = "";
            // 
            // tsPicItem
            // 
            this.tsPicItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPicItem.Location = new System.Drawing.Point(3, 17);
            this.tsPicItem.Name = "tsPicItem";
            this.tsPicItem.Size = new System.Drawing.Size(174, 186);
            this.tsPicItem.TabIndex = 0;
            this.tsPicItem.TabStop = false;
            this.tsPicItem.Click += new System.EventHandler(this.tsPicItem_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(0, 35);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1209, 33);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "销售订单专用格式";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(795, 38);
            this.picStatus.Name = "picStatus";
            this.picStatus.Size = new System.Drawing.Size(100, 30);
            this.picStatus.TabIndex = 5;
            this.picStatus.TabStop = false;
            this.picStatus.Visible = false;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetailCoding.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtDetailCoding.Location = new System.Drawing.Point(918, 38);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.Size = new System.Drawing.Size(271, 24);
            this.txtDetailCoding.TabIndex = 23;
            // 
            // modifyBillProcessInfo1
            // 
            this.modifyBillProcessInfo1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.modifyBillProcessInfo1.Location = new System.Drawing.Point(0, 725);
            this.modifyBillProcessInfo1.Name = "modifyBillProcessInfo1";
            this.modifyBillProcessInfo1.Size = new System.Drawing.Size(1209, 125);
            this.modifyBillProcessInfo1.TabIndex = 3;
            // 
            // SMSalesOrderDetailChildItem_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1209, 850);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.txtDetailCoding);
            this.Controls.Add(this.picStatus);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.modifyBillProcessInfo1);
            this.Name = "SMSalesOrderDetailChildItem_b";
            this.Text = "项目明细维护";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbItemInfo.ResumeLayout(false);
            this.gbItem.ResumeLayout(false);
            this.gbItem.PerformLayout();
            this.pnlReplenishBtn.ResumeLayout(false);
            this.pnlReplenish.ResumeLayout(false);
            this.gpReplenish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdReplenish)).EndInit();
            this.pnlTopRight.ResumeLayout(false);
            this.gbBillPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsPicBill)).EndInit();
            this.gbPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The toolbar shows its buttons in the order given to AddRange, not the order these fields
        /// are declared.
        /// </summary>
        private ZalveZa.Controls.ERPToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnAddSubmit;
        private ZalveZa.Controls.ERPToolButtonPerm btnEditParamMode;
        private ZalveZa.Controls.ERPToolButtonPerm btnFirst;
        private ZalveZa.Controls.ERPToolButtonPerm btnPrevious;
        private ZalveZa.Controls.ERPToolButtonPerm btnNext;
        private ZalveZa.Controls.ERPToolButtonPerm btnLast;
        private ZalveZa.Controls.ERPToolButtonPerm btnCancelModify;
        private ZalveZa.Controls.ERPToolButtonPerm btnOpenAdd;
        private ZalveZa.Controls.ERPToolButtonPerm btnSaveModify;
        private ZalveZa.Controls.ERPToolButtonPerm btnUnApplyModify;
        private ZalveZa.Controls.ERPToolButtonPerm btnDelete;
        private System.Windows.Forms.GroupBox gbBillPicture;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox gpReplenish;
        private ZalveZa.Controls.ERPToolButtonPerm btnSetting;
        private System.Windows.Forms.RadioButton rbUnCommon;
        private System.Windows.Forms.RadioButton rbCommon;
        /// <summary>
        /// Hidden at start, but its Click handler is still wired, so showing it is enough to enable
        /// it.
        /// </summary>
        private ZalveZa.Controls.ERPToolButtonPerm btnDrawGlass;
        /// <summary>
        /// Read-only grid; its quick-filter exclusion list is loaded from the resource file.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdReplenish;
        /// <summary>
        /// A Panel rather than a GroupBox, so its Text is not drawn as a caption. It fills the
        /// auto-sized second row of tableLayoutPanel1.
        /// </summary>
        private System.Windows.Forms.Panel gbParam;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnMeterial;
        /// <summary>
        /// Four rows: 73 px item header, auto-sized parameters, 140 px replenish grid, 139 px item
        /// info.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// CheckOnClick with an initial Checked state, so each click toggles the check.
        /// </summary>
        private ZalveZa.Controls.ERPToolButtonPerm btnBillMode;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalPrice;
        private ZalveZa.UIControl.TSPicture tsPicBill;
        private System.Windows.Forms.GroupBox gbItem;
        private System.Windows.Forms.Panel pnlReplenish;
        private System.Windows.Forms.Panel pnlReplenishBtn;
        private System.Windows.Forms.ToolStripSeparator btnSeq1;
        private System.Windows.Forms.ToolStripSeparator btnSeq2;
        private System.Windows.Forms.ToolStripSeparator btnSeq3;
        private System.Windows.Forms.ToolStripSeparator btnSeq4;
        private System.Windows.Forms.LinkLabel btnDisplayItemPic;
        /// <summary>
        /// Hidden status image placed over the title band.
        /// </summary>
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlTopRight;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.UIControl.TSPicture tsPicItem;
        private System.Windows.Forms.GroupBox gbPicture;
        /// <summary>
        /// Lets the user resize the 180 px picture column on the right of pnlTop.
        /// </summary>
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Splits the 206 px item picture from the bill picture below it.
        /// </summary>
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.GroupBox gbItemInfo;
        private ZalveZa.Controls.TSEditor txtDetailCoding;
        private ZalveZa.SM.Controls.TSItemInfo tsItemInfo1;
        private ZalveZa.Controls.ERPToolButtonPerm btnBeginModify;
        private ZalveZa.Controls.ERPToolButtonPerm btnCopyDetail;
        private ZalveZa.Controls.ERPToolButtonPerm btnEditItem;
        private ZalveZa.Controls.ERPToolButtonPerm btnModifyApply;
        private ZalveZa.Controls.ERPToolButtonPerm btnBillClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnUnClose;
        private System.Windows.Forms.Button btnReplenish;
        private ZalveZa.Controls.ERPToolButtonPerm btnInvoiceAdjustPrice;
        private ZalveZa.Controls.ERPToolButtonPerm btnFinishProduct;
        /// <summary>
        /// Plain ToolStripButton, hidden, with no Click handler attached here.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnOutStockProduct;
        /// <summary>
        /// Docked at the bottom with a height of 125 px, below pnlTop.
        /// </summary>
        private ModifyBill.ModifyBillProcessInfo modifyBillProcessInfo1;
    }
}
