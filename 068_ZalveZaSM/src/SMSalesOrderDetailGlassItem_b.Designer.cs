using System;
using System.Windows.Forms;
using System.Drawing;

using ZalveZa.UIBase;
using ZalveZa.UIControl;

using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.SM.SLDraw;
namespace ZalveZa.SM
{
    /// <summary>
    /// 销售订单明细窗户型录 = 窗户型录
    /// </summary>
    partial class SMSalesOrderDetailGlassItem_b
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

        #region Windows Form 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxView = new System.Windows.Forms.GroupBox();
            this.pictureBoxView = new System.Windows.Forms.PictureBox();

            this.tsInvoiceToolStrip = new ZalveZa.Controls.ERPToolStripPlus();
            this.btnDrawing = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnAdjust = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnLoadDefault = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnReflash = new ZalveZa.Controls.ERPToolButtonPerm();
            this.groupBoxGlassMap = new System.Windows.Forms.GroupBox(); ;
            this.groupBoxParam = new System.Windows.Forms.GroupBox();
            this.labItemType = new System.Windows.Forms.Label();
            this.tbxItemType = new ZalveZa.Controls.TSEditor();
            this.tsPictureZoomer = new ZalveZa.UIControl.TSPictureZoomer();
            this.labItemOption = new System.Windows.Forms.Label();
            this.labItemPrice = new System.Windows.Forms.Label();
            this.labDiscountRate = new System.Windows.Forms.Label();
            this.labMaterialDiscount = new System.Windows.Forms.Label();//添加材料折扣
            this.tbxMaterialDiscount = new ZalveZa.UIControl.TSTextBox();
            this.tbxDiscountRate = new ZalveZa.UIControl.TSTextBox();
            this.tbxItemPrice = new ZalveZa.UIControl.TSTextBox();
            this.tbxItemOption = new ZalveZa.UIControl.TSTextBox();
            this.labItemUnit = new System.Windows.Forms.Label();
            this.labItemCount = new System.Windows.Forms.Label();
            this.labItemArea = new System.Windows.Forms.Label();
            this.tbxInvoiceQty = new ZalveZa.UIControl.TSTextBox();
            this.tbxPriceQty = new ZalveZa.UIControl.TSTextBox();
            this.tbxMaterialAmount = new ZalveZa.UIControl.TSTextBox();
            this.tbxUOM = new ZalveZa.UIControl.TSTextBox();
            this.labPrice = new System.Windows.Forms.Label();
            this.labAmount = new System.Windows.Forms.Label();
            this.labRoundFigure = new System.Windows.Forms.Label();
            this.labRoundTotal = new System.Windows.Forms.Label();
            this.labRoundRate = new System.Windows.Forms.Label();
            this.tbxRoundPrice = new ZalveZa.UIControl.TSTextBox();
            this.tbxRoundTotalPrice = new ZalveZa.UIControl.TSTextBox();
            this.tbxRoundAmount = new ZalveZa.UIControl.TSTextBox();
            this.labInputHeight = new System.Windows.Forms.Label();
            this.labInputWidth = new System.Windows.Forms.Label();
            this.ucSmSoDetailParm = new ZalveZa.SM.SLDraw.TSSMParmPanel();
            this.labRepairTitleX8 = new System.Windows.Forms.Label();
            this.labRepairPrincipal = new System.Windows.Forms.Label();
            this.tbxRepairPrincipal = new ZalveZa.UIControl.TSTextBox();
            this.tbxRepairReason = new ZalveZa.UIControl.TSTextBox();
            this.tbxAreaRepairPrice = new ZalveZa.UIControl.TSTextBox();
            this.labRepairReason = new System.Windows.Forms.Label();
            this.lableRepairPrice = new System.Windows.Forms.Label();
            this.groupBoxView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxView)).BeginInit();
            this.tsInvoiceToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPictureZoomer)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxView
            // 
            this.groupBoxView.Controls.Add(this.pictureBoxView);
            this.groupBoxView.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxView.Location = new System.Drawing.Point(0, 25);
            this.groupBoxView.Name = "groupBoxView";
            this.groupBoxView.Size = new System.Drawing.Size(405, 444);
            this.groupBoxView.TabIndex = 1;
            this.groupBoxView.TabStop = false;
            // 
            // pictureBoxView
            // 
            this.pictureBoxView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxView.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxView.Name = "pictureBoxView";
            this.pictureBoxView.Size = new System.Drawing.Size(405, 444);
            this.pictureBoxView.TabIndex = 0;
            this.pictureBoxView.TabStop = false;
            // 
            // tsInvoiceToolStrip
            // 
            this.tsInvoiceToolStrip.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsInvoiceToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDrawing,
            this.btnAdjust,
            this.btnLoadDefault,
            this.btnReflash});
            this.tsInvoiceToolStrip.Location = new System.Drawing.Point(0, 0);
            this.tsInvoiceToolStrip.Name = "tsInvoiceToolStrip";
            this.tsInvoiceToolStrip.Size = new System.Drawing.Size(1008, 25);
            this.tsInvoiceToolStrip.TabIndex = 28;
            this.tsInvoiceToolStrip.Text = "erpToolStripPlus1";
            // 
            // btnDrawing
            //
            this.btnDrawing.ButtonOperationCode = "IVAA";
            this.btnDrawing.Image = global::ZalveZa.Properties.Resources.azhb();
            this.btnDrawing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawing.Name = "btnDrawing";
            this.btnDrawing.Size = new System.Drawing.Size(87, 22);
            this.btnDrawing.Text = "计算尺寸";
            this.btnDrawing.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDrawing.Click += new System.EventHandler(this.btnDrawing_Click);
            // 
            // btnLoadDefault
            // 
            this.btnLoadDefault.ButtonOperationCode = "IVAA";
            this.btnLoadDefault.Image = global::ZalveZa.Properties.Resources.azhb();
            this.btnLoadDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadDefault.Name = "btnLoadDefault";
            this.btnLoadDefault.Size = new System.Drawing.Size(87, 22);
            this.btnLoadDefault.Text = "载入缺省";
            this.btnLoadDefault.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLoadDefault.Click += new System.EventHandler(this.btnLoadDefault_Click);

            // 
            // btnReflash
            // 
            this.btnReflash.ButtonOperationCode = "IVAA";
            this.btnReflash.Image = global::ZalveZa.Properties.Resources.azhb();
            this.btnReflash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReflash.Name = "btnReflash";
            this.btnReflash.Size = new System.Drawing.Size(87, 22);
            this.btnReflash.Text = "从新绘制";
            this.btnReflash.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReflash.Click += new System.EventHandler(this.btnReflash_Click);
            // 
            // groupBoxGlassMap
            // 
            this.groupBoxGlassMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGlassMap.Location = new System.Drawing.Point(488, 25);
            this.groupBoxGlassMap.Name = "groupBoxGlassMap";
            this.groupBoxGlassMap.Size = new System.Drawing.Size(520, 445);
            this.groupBoxGlassMap.TabIndex = 2;
            this.groupBoxGlassMap.TabStop = false;
            // 
            // groupBoxParam
            // 
            this.groupBoxParam.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxParam.Location = new System.Drawing.Point(405, 25);
            this.groupBoxParam.Name = "groupBoxParam";
            this.groupBoxParam.Size = new System.Drawing.Size(83, 445); ;
            this.groupBoxParam.TabIndex = 3;
            //
            // labItemType
            // 
            this.labItemType.AutoSize = true;
            this.labItemType.Location = new System.Drawing.Point(4, 10);
            this.labItemType.Name = "labItemType";
            this.labItemType.Size = new System.Drawing.Size(44, 14);
            this.labItemType.Text = "产品型号";
            // tbxItemType
            // 
            this.tbxItemType.AlwaysPromptItemModel = true;
            this.tbxItemType.CanBeEmpty = true;
            this.tbxItemType.Location = new System.Drawing.Point(65, 7);
            this.tbxItemType.Name = "tbxItemType";
            this.tbxItemType.Size = new System.Drawing.Size(200, 21);
            this.tbxItemType.ReadOnly = true;

            // 
            // tsPictureZoomer
            // 
            this.tsPictureZoomer.FirstDrawCanvas = false;
            this.tsPictureZoomer.DBColumnNameBindingToDataGridView = "WindowsPic";
            this.tsPictureZoomer.Location = new System.Drawing.Point(0, 29);
            this.tsPictureZoomer.Name = "tsPictureZoomer";
            this.tsPictureZoomer.Size = new System.Drawing.Size(363, 297);
            this.tsPictureZoomer.TabIndex = 0;
            // 
            // labItemOption
            // 
            this.labItemOption.AutoSize = true;
            this.labItemOption.Location = new System.Drawing.Point(4, 37);
            this.labItemOption.Name = "labItemOption";
            this.labItemOption.Size = new System.Drawing.Size(44, 14);
            this.labItemOption.Text = "产品类别";
            // 
            // labItemPrice
            // 
            this.labItemPrice.AutoSize = true;
            this.labItemPrice.Location = new System.Drawing.Point(4, 69);
            this.labItemPrice.Name = "labItemPrice";
            this.labItemPrice.Size = new System.Drawing.Size(44, 14);
            this.labItemPrice.Text = "产品单价";
            // 
            // labDiscountRate
            // 
            this.labDiscountRate.AutoSize = true;
            this.labDiscountRate.Location = new System.Drawing.Point(4, 95);
            this.labDiscountRate.Name = "labDiscountRate";
            this.labDiscountRate.Size = new System.Drawing.Size(44, 14);
            this.labDiscountRate.Text = "产品折扣";
            //添加材料折扣
            // labMaterialDiscount
            //
            this.labMaterialDiscount.AutoSize = true;
            this.labMaterialDiscount.Location = new System.Drawing.Point(4,121);
            this.labMaterialDiscount.Name = "labMaterialDiscount";
            this.labMaterialDiscount.Size = new System.Drawing.Size(44, 14);
            this.labMaterialDiscount.Text = "材料折扣";

            // tbxMaterialDiscount
            //
            this.tbxMaterialDiscount.Location = new System.Drawing.Point(65,117);
            this.tbxMaterialDiscount.Name = "tbxMaterialDiscount";
            this.tbxMaterialDiscount.ReadOnly = true;
            this.tbxMaterialDiscount.Size = new System.Drawing.Size(100,21);

            // 
            // tbxDiscountRate
            // 
            this.tbxDiscountRate.Location = new System.Drawing.Point(65, 91);
            this.tbxDiscountRate.Name = "tbxDiscountRate";
            this.tbxDiscountRate.ReadOnly = true;
            this.tbxDiscountRate.Size = new System.Drawing.Size(100, 23);
            // 
            // tbxItemPrice
            // 
            this.tbxItemPrice.Location = new System.Drawing.Point(65, 65);
            this.tbxItemPrice.Name = "tbxItemPrice";
            this.tbxItemPrice.ReadOnly = true;
            this.tbxItemPrice.Size = new System.Drawing.Size(100, 23);
            // 
            // tbxItemOption
            // 
            this.tbxItemOption.AlwaysPromptItemModel = true;
            this.tbxItemOption.CanBeEmpty = true;
            this.tbxItemOption.Location = new System.Drawing.Point(65, 35);
            this.tbxItemOption.Name = "tbxItemOption";
            this.tbxItemOption.Size = new System.Drawing.Size(200, 23);
            // 
            // labItemUnit
            // 
            this.labItemUnit.AutoSize = true;          
            this.labItemUnit.Location = new System.Drawing.Point(4, 147);
            this.labItemUnit.Name = "labItemUnit";
            this.labItemUnit.Size = new System.Drawing.Size(44, 14);
            this.labItemUnit.Text = "产品单位";
            // 
            // labItemCount
            // 
            this.labItemCount.AutoSize = true;
            this.labItemCount.Location = new System.Drawing.Point(4, 173);
            this.labItemCount.Name = "labItemCount";
            this.labItemCount.Size = new System.Drawing.Size(44, 14);
            this.labItemCount.Text = "产品数量";
            // 
            // labItemArea
            // 
            this.labItemArea.AutoSize = true;
            this.labItemArea.Location = new System.Drawing.Point(4, 199);
            this.labItemArea.Name = "labItemArea";
            this.labItemArea.Size = new System.Drawing.Size(44, 14);
            this.labItemArea.Text = "产品计价面积";
            // 
            // tbxInvoiceQty
            // 
            
            this.tbxInvoiceQty.Location = new System.Drawing.Point(65, 169);
            this.tbxInvoiceQty.Name = "tbxInvoiceQty";
            this.tbxInvoiceQty.Size = new System.Drawing.Size(100, 23);
            //item_qty
            // 
            // tbxPriceQty
            // 
            this.tbxPriceQty.Location = new System.Drawing.Point(65, 195);
            this.tbxPriceQty.MayBeZero = true;
            this.tbxPriceQty.Name = "tbxPriceQty";
            this.tbxPriceQty.Size = new System.Drawing.Size(100, 23);
            // 
            // tbxMaterialAmount
            // 
            this.tbxMaterialAmount.Location = new System.Drawing.Point(65, 247);
            this.tbxMaterialAmount.Name = "tbxMaterialAmount";
            this.tbxMaterialAmount.ReadOnly = true;
            this.tbxMaterialAmount.Size = new System.Drawing.Size(100, 23);
            // 
            // tbxUOM
            // 
            this.tbxUOM.Location = new System.Drawing.Point(65, 143);
            this.tbxUOM.Name = "tbxUOM";
            this.tbxUOM.Size = new System.Drawing.Size(100, 23);
            // 
            // labPrice
            // 
            this.labPrice.AutoSize = true;
            this.labPrice.Location = new System.Drawing.Point(4, 225);
            this.labPrice.Name = "labPrice";
            this.labPrice.Size = new System.Drawing.Size(44, 14);
            this.labPrice.Text = "产品价格";
            // 
            // labAmount
            // 
            this.labAmount.AutoSize = true;
            this.labAmount.Location = new System.Drawing.Point(4, 251);
            this.labAmount.Name = "labAmount";
            this.labAmount.Size = new System.Drawing.Size(44, 14);
            this.labAmount.Text = "产品金额";
            // 
            // labRoundFigure
            // 
            this.labRoundFigure.AutoSize = true;
            this.labRoundFigure.Location = new System.Drawing.Point(4, 282);
            this.labRoundFigure.Name = "labRoundFigure";
            this.labRoundFigure.Size = new System.Drawing.Size(44, 14);
            this.labRoundFigure.Text = "调整单价";
            // 
            // labRoundTotal
            // 
            this.labRoundTotal.AutoSize = true;
            this.labRoundTotal.Location = new System.Drawing.Point(4, 308);
            this.labRoundTotal.Name = "labRoundTotal";
            this.labRoundTotal.Size = new System.Drawing.Size(44, 14);
            this.labRoundTotal.Text = "调整金额";
            // 
            // labRoundRate
            // 
            this.labRoundRate.AutoSize = true;
            this.labRoundRate.Location = new System.Drawing.Point(4, 340);
            this.labRoundRate.Name = "labRoundRate";
            this.labRoundRate.Size = new System.Drawing.Size(44, 14);
            this.labRoundRate.Text = "金额调整";
            // 
            // tbxRoundPrice
            // 
            this.tbxRoundPrice.Location = new System.Drawing.Point(65, 278);
            this.tbxRoundPrice.Name = "tbxRoundPrice";
            this.tbxRoundPrice.Size = new System.Drawing.Size(100, 23);
            // 
            // tbxRoundTotalPrice
            // 
            this.tbxRoundTotalPrice.Location = new System.Drawing.Point(65, 304);
            this.tbxRoundTotalPrice.Name = "tbxRoundTotalPrice";
            this.tbxRoundTotalPrice.Size = new System.Drawing.Size(100, 23);
            // 
            // tbxRoundAmount
            // 
            this.tbxRoundAmount.Location = new System.Drawing.Point(65, 336);
            this.tbxRoundAmount.Name = "tbxRoundAmount";
            this.tbxRoundAmount.Size = new System.Drawing.Size(100, 23);

            this.btnSetDoorItemMinAreaApart = new System.Windows.Forms.Button();
            this.btnSetMinAreaApart = new System.Windows.Forms.Button();

            // 
            // labInputHeight
            // 
            this.labInputHeight.AutoSize = true;
            this.labInputHeight.BackColor = System.Drawing.Color.Transparent;
            this.labInputHeight.Name = "labInputHeight";
            this.labInputHeight.Size = new System.Drawing.Size(0, 0);
            //
            // labInputWidth
            // 
            this.labInputWidth.AutoSize = true;
            this.labInputWidth.BackColor = System.Drawing.Color.Transparent;
            
            this.labInputWidth.Name = "labInputWidth";
            this.labInputWidth.Size = new System.Drawing.Size(0, 0);
            // 
            // ucSmSoDetailParm
            // 
            this.ucSmSoDetailParm.HeMDrawObject = null;
            
            this.ucSmSoDetailParm.Location = new System.Drawing.Point(470, 10);
            
            this.ucSmSoDetailParm.Name = "ucSmSoDetailParm";
            this.ucSmSoDetailParm.ParmPropertyManager = null;
            this.ucSmSoDetailParm.ParmPropertyType = null;
            this.ucSmSoDetailParm.RepairResionManager = null;
            this.ucSmSoDetailParm.RepairResionType = null;
            this.ucSmSoDetailParm.ScrollClient = 0;
            this.ucSmSoDetailParm.SelectUnStandardItemsEvent = null;
            this.ucSmSoDetailParm.SendActiveXAxis = 0;
            this.ucSmSoDetailParm.Size = new System.Drawing.Size(400, 300);
            this.ucSmSoDetailParm.ZipLength = 13;

            //labRepairTitleX8
            //
            this.labRepairTitleX8.AutoSize = true;
            this.labRepairTitleX8.Location = new System.Drawing.Point(4, 369);
            this.labRepairTitleX8.Name = "labRepairTitleX8";
            this.labRepairTitleX8.Size = new System.Drawing.Size(62, 14);
            this.labRepairTitleX8.Text = "此处尺寸费";
            this.labRepairTitleX8.BackColor = System.Drawing.Color.White;
            // 
            // labRepairPrincipal
            // 
            this.labRepairPrincipal.AutoSize = true;
            this.labRepairPrincipal.Location = new System.Drawing.Point(4, 395);
            this.labRepairPrincipal.Name = "labRepairPrincipal";
            this.labRepairPrincipal.Size = new System.Drawing.Size(26, 14);
            this.labRepairPrincipal.Text = "不包";

            // tbxRepairPrincipal
            // 
            this.tbxRepairPrincipal.Location = new System.Drawing.Point(65, 366);
            this.tbxRepairPrincipal.ReadOnly = true;
            this.tbxRepairPrincipal.Name = "tbxRepairPrincipal";
            this.tbxRepairPrincipal.Size = new System.Drawing.Size(100, 23);
            // 
            // tbxRepairReason
            // 
            this.tbxRepairReason.Location = new System.Drawing.Point(65, 392);
            this.tbxRepairReason.Name = "tbxRepairReason";
            this.tbxRepairReason.ReadOnly = true;
            this.tbxRepairReason.Size = new System.Drawing.Size(112, 23);
            // 
            // tbxAreaRepairPrice
            // 
            this.tbxAreaRepairPrice.Location = new System.Drawing.Point(4, 418);
            this.tbxAreaRepairPrice.Name = "tbxAreaRepairPrice";
            this.tbxAreaRepairPrice.ReadOnly = true;
            this.tbxAreaRepairPrice.Size = new System.Drawing.Size(112, 23);

            // 
            // labRepairReason
            // 
            this.labRepairReason.AutoSize = true;
            this.labRepairReason.Location = new System.Drawing.Point(4, 421);
            this.labRepairReason.Name = "labRepairReason";
            this.labRepairReason.Size = new System.Drawing.Size(26, 14);
            this.labRepairReason.Text = "尺寸";
            // lableRepairPrice
            // 
            this.lableRepairPrice.AutoSize = true;
            this.lableRepairPrice.Location = new System.Drawing.Point(4, 447);
            this.lableRepairPrice.Name = "lableRepairPrice";
            this.lableRepairPrice.Size = new System.Drawing.Size(26, 14);
            this.lableRepairPrice.Text = "费用";

            // 
            // SMSalesOrderDetailGlassItem_b
            // 
            this.CreateParamForm = "1";
            this.CurrentPageTableCode = "VV_DD";
            this.CurrentPageType = "VV_DD001";
            this.ClientSize = new System.Drawing.Size(1008, 470);
            this.Controls.Add(this.groupBoxGlassMap);
            this.Controls.Add(this.groupBoxView);
            this.Controls.Add(this.tsInvoiceToolStrip);
            this.Controls.Add(this.groupBoxParam);
            
            this.groupBoxParam.Controls.Add(this.ucSmSoDetailParm);
            
            this.groupBoxParam.Controls.Add(this.labInputHeight);
            
            this.groupBoxParam.Controls.Add(this.labInputWidth);
            this.groupBoxParam.Controls.Add(this.tbxRoundAmount);
            this.groupBoxParam.Controls.Add(this.tbxRoundTotalPrice);
            this.groupBoxParam.Controls.Add(this.tbxRoundPrice);
            this.groupBoxParam.Controls.Add(this.labRoundRate);
            this.groupBoxParam.Controls.Add(this.labRoundTotal);
            this.groupBoxParam.Controls.Add(this.labRoundFigure);
            this.groupBoxParam.Controls.Add(this.labAmount);
            this.groupBoxParam.Controls.Add(this.labPrice);
            this.groupBoxParam.Controls.Add(this.tbxMaterialAmount);
            this.groupBoxParam.Controls.Add(this.tbxPriceQty);
            this.groupBoxParam.Controls.Add(this.tbxInvoiceQty);
            this.groupBoxParam.Controls.Add(this.labItemArea);
            this.groupBoxParam.Controls.Add(this.labItemCount);
            this.groupBoxParam.Controls.Add(this.labItemUnit);
            this.groupBoxParam.Controls.Add(this.tbxUOM);
            
            this.groupBoxParam.Controls.Add(this.tbxItemOption);
            this.groupBoxParam.Controls.Add(this.tbxItemPrice);
            this.groupBoxParam.Controls.Add(this.tbxDiscountRate);
            this.groupBoxParam.Controls.Add(this.labDiscountRate);
            this.groupBoxParam.Controls.Add(this.labMaterialDiscount);
            this.groupBoxParam.Controls.Add(this.tbxMaterialDiscount);
            this.groupBoxParam.Controls.Add(this.labItemOption);
            this.groupBoxParam.Controls.Add(this.tbxItemType);
            this.groupBoxParam.Controls.Add(this.pictureBoxThumb);
            
            this.groupBoxParam.Controls.Add(this.labItemType);
            this.groupBoxGlassMap.Controls.Add(this.tsPictureZoomer);
            
            this.groupBoxParam.Controls.Add(this.Labgt);
            this.groupBoxParam.Controls.Add(this.Lable2);
            this.groupBoxParam.Controls.Add(this.tbxgetHeight);
            this.groupBoxParam.Controls.Add(this.tbxgetWidth);
            this.groupBoxParam.Controls.Add(this.labDiscription);
            this.groupBoxParam.Controls.Add(this.tbxDiscription);
            
            this.groupBoxParam.Controls.Add(this.tbxRepairReason);
            this.groupBoxParam.Controls.Add(this.tbxRepairPrincipal);
            this.groupBoxParam.Controls.Add(this.labRepairPrincipal);
            this.groupBoxParam.Controls.Add(this.labRepairReason);
            this.groupBoxParam.Controls.Add(this.labRepairTitleX8);
            this.groupBoxParam.Controls.Add(this.tbxAreaRepairPrice);
            this.groupBoxParam.Controls.Add(this.lableRepairPrice);
            this.groupBoxParam.Controls.Add(this.Lable3);
            this.groupBoxParam.Controls.Add(this.tbxLinkTypeName);
            this.groupBoxParam.Controls.Add(btnSetDoorItemMinAreaApart);
            this.groupBoxParam.Controls.Add(btnSetMinAreaApart); 
            this.Name = "SMSalesOrderDetailGlassItem_b";
            this.SubTitle = "型录";
            this.Text = "具体明细(型录)";
            this.groupBoxView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxView)).EndInit();
            this.tsInvoiceToolStrip.ResumeLayout(false);
            this.tsInvoiceToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPictureZoomer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxView;
        private System.Windows.Forms.PictureBox pictureBoxView;
        private System.Windows.Forms.GroupBox groupBoxGlassMap;
        private System.Windows.Forms.GroupBox groupBoxParam;
        private System.Windows.Forms.Label labItemType;
        private System.Windows.Forms.Label labItemOption;
        private System.Windows.Forms.Label labItemPrice;
        private System.Windows.Forms.Label labDiscountRate;
        private System.Windows.Forms.Label labMaterialDiscount;
        private System.Windows.Forms.Label labItemUnit;
        private System.Windows.Forms.Label labItemCount;
        private System.Windows.Forms.Label labItemArea;
        private System.Windows.Forms.Label labPrice;
        private System.Windows.Forms.Label labAmount;
        private System.Windows.Forms.Label labRoundFigure;
        private System.Windows.Forms.Label labRoundTotal; 
        private System.Windows.Forms.Label labRoundRate;

        private System.Windows.Forms.Label labRepairTitleX8;
        private System.Windows.Forms.Label lableRepairPrice;
        private System.Windows.Forms.Label labRepairReason;
        private System.Windows.Forms.Label labRepairPrincipal;

        private System.Windows.Forms.Label labInputHeight;
        private System.Windows.Forms.Label labInputWidth;
        private System.Windows.Forms.Label labDiscription;
        private ZalveZa.Controls.ERPToolButtonPerm btnDrawing;
        private ZalveZa.Controls.ERPToolButtonPerm btnAdjust;
        private ZalveZa.Controls.ERPToolStripPlus tsInvoiceToolStrip;
        private ZalveZa.Controls.ERPToolButtonPerm btnLoadDefault;
        private ZalveZa.Controls.ERPToolButtonPerm btnReflash;
        private ZalveZa.Controls.TSEditor tbxItemType;
        private ZalveZa.UIControl.TSPictureZoomer tsPictureZoomer;
        private ZalveZa.UIControl.TSTextBox tbxMaterialDiscount;
        private ZalveZa.UIControl.TSTextBox tbxDiscountRate;
        private ZalveZa.UIControl.TSTextBox tbxItemPrice;
        private ZalveZa.UIControl.TSTextBox tbxItemOption;
        private ZalveZa.UIControl.TSTextBox tbxInvoiceQty;
        private ZalveZa.UIControl.TSTextBox tbxPriceQty;
        private ZalveZa.UIControl.TSTextBox tbxMaterialAmount;
        private ZalveZa.UIControl.TSTextBox tbxUOM;
        private ZalveZa.UIControl.TSTextBox tbxRoundPrice;
        private ZalveZa.UIControl.TSTextBox tbxRoundTotalPrice;
        private ZalveZa.UIControl.TSTextBox tbxRoundAmount;

        private ZalveZa.UIControl.TSTextBox tbxRepairReason;
        private ZalveZa.UIControl.TSTextBox tbxRepairPrincipal;
        private ZalveZa.UIControl.TSTextBox tbxAreaRepairPrice;
        public event AddDrawMeterial_a AddDrawMeterial;
       
        public event TSSelectUnStandardItemsEventHandler SelectUnStandardItemsEvent;
        public event TSParmSendActiveXAxisEventHandler SendActiveXAxisEvent;
        public event TSParmSendGLValueEventHandler SendGLValueEvent;
        public event TSParmZipLengthEventHandler ZipLengthEvent;

        public event TSParmSendScrollClientEventHandler SendScrollClientEvent;
        public int ScrollClient = 0;
        private PictureBox pictureBoxThumb;
        private Timer editThumbPic;
        private ToolStripButton editBtn;
        private ToolStripButton saveBtn;
        private ToolStripButton btnCancel;
        private bool bBtnClk;

        #region 拆分

        public event TSDividePicDataGridViewEventHandle DividePicDataGridViewEvent;
        public event TSDividePicScrollBarEventHandle DividePicScrollBarEvent;

        private ToolStripButton btnDividforSingSide;
        #endregion

        private System.Windows.Forms.Button btnSetDoorItemMinAreaApart;
        private System.Windows.Forms.Button btnSetMinAreaApart;
        #region "noSubmit"
        private ZalveZa.UIControl.TSTextBox tbxLinkTypeName;
        private Label Labgt;
        private Label Lable2;
        private TSTextBox tbxgetWidth;
        private TSTextBox tbxgetHeight;
        private TSTextBox tbxDiscription;
        private Label Lable3;
        #endregion

        private ZalveZa.SM.SLDraw.TSSMParmPanel ucSmSoDetailParm;
    }
}
