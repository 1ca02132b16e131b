namespace ZalveZa.SM
{
    partial class SMInvoiceHeader4Print_q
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

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4Print_q));
            this.pnlButtonNew = new ZalveZa.Controls.TSAutoButtonPanel(this.components);
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnCombiaoqian = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnBuildCoding = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlSN = new System.Windows.Forms.Panel();
            this.btnReplenishSNCode = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBuildSN = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnPlanned = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMeterialOptimize = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMeterialOptimizeInventory = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMeterialNew = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape2 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnCanCelProNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPlannedNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnCalculateNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlSN.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1196, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(1196, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1196, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(1017, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 7;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "";
            this.btnHelperButton.ButtonStyle = 0;
            this.btnHelperButton.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHelperButton.DropDown = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ItemCollection = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(3, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(48, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(1179, 0);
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
            this.pnlMore.Controls.Add(this.btnCombiaoqian);
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(1074, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(121, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnCombiaoqian
            // 
            this.btnCombiaoqian.BackColor = System.Drawing.Color.Transparent;
            this.btnCombiaoqian.ButtomText = "";
            this.btnCombiaoqian.ButtonStyle = 0;
            this.btnCombiaoqian.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCombiaoqian.DropDown = false;
            this.btnCombiaoqian.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCombiaoqian.Image = ((System.Drawing.Image)(resources.GetObject("btnCombiaoqian.Image")));
            this.btnCombiaoqian.ItemCollection = null;
            this.btnCombiaoqian.Items = null;
            this.btnCombiaoqian.Location = new System.Drawing.Point(56, 3);
            this.btnCombiaoqian.MenuItems = null;
            this.btnCombiaoqian.Name = "btnCombiaoqian";
            this.btnCombiaoqian.Size = new System.Drawing.Size(58, 58);
            this.btnCombiaoqian.TabIndex = 15;
            this.btnCombiaoqian.UseVisualStyleBackColor = true;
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
            this.btnMoreNew.Location = new System.Drawing.Point(2, 2);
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
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(851, 2);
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
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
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
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnBuildCoding);
            this.pnlBillOperate.Controls.Add(this.pnlSN);
            this.pnlBillOperate.Controls.Add(this.btnUnPlanned);
            this.pnlBillOperate.Controls.Add(this.btnMeterialOptimize);
            this.pnlBillOperate.Controls.Add(this.btnMeterialOptimizeInventory);
            this.pnlBillOperate.Controls.Add(this.btnMeterialNew);
            this.pnlBillOperate.Controls.Add(this.lineShape2);
            this.pnlBillOperate.Controls.Add(this.btnCanCelProNew);
            this.pnlBillOperate.Controls.Add(this.btnPlannedNew);
            this.pnlBillOperate.Controls.Add(this.btnCalculateNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(224, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(625, 81);
            this.pnlBillOperate.TabIndex = 2;
            this.pnlBillOperate.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBillOperate_Paint);
            // 
            // btnBuildCoding
            // 
            this.btnBuildCoding.BackColor = System.Drawing.Color.Transparent;
            this.btnBuildCoding.ButtomText = "";
            this.btnBuildCoding.ButtonStyle = 0;
            this.btnBuildCoding.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBuildCoding.DropDown = false;
            this.btnBuildCoding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBuildCoding.Image = ((System.Drawing.Image)(resources.GetObject("btnBuildCoding.Image")));
            this.btnBuildCoding.ItemCollection = null;
            this.btnBuildCoding.Items = null;
            this.btnBuildCoding.Location = new System.Drawing.Point(3, 4);
            this.btnBuildCoding.MenuItems = null;
            this.btnBuildCoding.Name = "btnBuildCoding";
            this.btnBuildCoding.Size = new System.Drawing.Size(83, 58);
            this.btnBuildCoding.TabIndex = 14;
            this.btnBuildCoding.Text = "生成生产单号";
            this.btnBuildCoding.UseVisualStyleBackColor = true;
            // 
            // pnlSN
            // 
            this.pnlSN.Controls.Add(this.btnReplenishSNCode);
            this.pnlSN.Controls.Add(this.btnBuildSN);
            this.pnlSN.Location = new System.Drawing.Point(185, 3);
            this.pnlSN.Name = "pnlSN";
            this.pnlSN.Size = new System.Drawing.Size(94, 59);
            this.pnlSN.TabIndex = 13;
            // 
            // btnReplenishSNCode
            // 
            this.btnReplenishSNCode.BackColor = System.Drawing.Color.Transparent;
            this.btnReplenishSNCode.ButtomText = "";
            this.btnReplenishSNCode.ButtonStyle = 1;
            this.btnReplenishSNCode.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReplenishSNCode.DropDown = false;
            this.btnReplenishSNCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReplenishSNCode.Image = ((System.Drawing.Image)(resources.GetObject("btnReplenishSNCode.Image")));
            this.btnReplenishSNCode.ItemCollection = null;
            this.btnReplenishSNCode.Items = null;
            this.btnReplenishSNCode.Location = new System.Drawing.Point(3, 32);
            this.btnReplenishSNCode.MenuItems = null;
            this.btnReplenishSNCode.Name = "btnReplenishSNCode";
            this.btnReplenishSNCode.Size = new System.Drawing.Size(85, 22);
            this.btnReplenishSNCode.TabIndex = 9;
            this.btnReplenishSNCode.Text = "tsImageButtonNew1";
            this.btnReplenishSNCode.UseVisualStyleBackColor = true;
            // 
            // btnBuildSN
            // 
            this.btnBuildSN.BackColor = System.Drawing.Color.Transparent;
            this.btnBuildSN.ButtomText = "";
            this.btnBuildSN.ButtonStyle = 1;
            this.btnBuildSN.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBuildSN.DropDown = false;
            this.btnBuildSN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBuildSN.Image = ((System.Drawing.Image)(resources.GetObject("btnBuildSN.Image")));
            this.btnBuildSN.ItemCollection = null;
            this.btnBuildSN.Items = null;
            this.btnBuildSN.Location = new System.Drawing.Point(3, 5);
            this.btnBuildSN.MenuItems = null;
            this.btnBuildSN.Name = "btnBuildSN";
            this.btnBuildSN.Size = new System.Drawing.Size(85, 22);
            this.btnBuildSN.TabIndex = 6;
            this.btnBuildSN.Text = "tsImageButtonNew1";
            this.btnBuildSN.UseVisualStyleBackColor = true;
            // 
            // btnUnPlanned
            // 
            this.btnUnPlanned.BackColor = System.Drawing.Color.Transparent;
            this.btnUnPlanned.ButtomText = "";
            this.btnUnPlanned.ButtonStyle = 1;
            this.btnUnPlanned.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnPlanned.DropDown = false;
            this.btnUnPlanned.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnPlanned.Image = ((System.Drawing.Image)(resources.GetObject("btnUnPlanned.Image")));
            this.btnUnPlanned.ItemCollection = null;
            this.btnUnPlanned.Items = null;
            this.btnUnPlanned.Location = new System.Drawing.Point(278, 31);
            this.btnUnPlanned.MenuItems = null;
            this.btnUnPlanned.Name = "btnUnPlanned";
            this.btnUnPlanned.Size = new System.Drawing.Size(85, 22);
            this.btnUnPlanned.TabIndex = 8;
            this.btnUnPlanned.Text = "tsImageButtonNew1";
            this.btnUnPlanned.UseVisualStyleBackColor = true;
            this.btnUnPlanned.Click += new System.EventHandler(this.btnUnPlanned_Click);
            // 
            // btnMeterialOptimize
            // 
            this.btnMeterialOptimize.BackColor = System.Drawing.Color.Transparent;
            this.btnMeterialOptimize.ButtomText = "";
            this.btnMeterialOptimize.ButtonStyle = 0;
            this.btnMeterialOptimize.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMeterialOptimize.DropDown = false;
            this.btnMeterialOptimize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMeterialOptimize.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterialOptimize.Image")));
            this.btnMeterialOptimize.ItemCollection = null;
            this.btnMeterialOptimize.Items = null;
            this.btnMeterialOptimize.Location = new System.Drawing.Point(456, 4);
            this.btnMeterialOptimize.MenuItems = null;
            this.btnMeterialOptimize.Name = "btnMeterialOptimize";
            this.btnMeterialOptimize.Size = new System.Drawing.Size(58, 58);
            this.btnMeterialOptimize.TabIndex = 7;
            this.btnMeterialOptimize.Text = "tsImageButtonNew1";
            this.btnMeterialOptimize.UseVisualStyleBackColor = true;
            // 
            // btnMeterialOptimizeInventory
            // 
            this.btnMeterialOptimizeInventory.BackColor = System.Drawing.Color.Transparent;
            this.btnMeterialOptimizeInventory.ButtomText = "";
            this.btnMeterialOptimizeInventory.ButtonStyle = 0;
            this.btnMeterialOptimizeInventory.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMeterialOptimizeInventory.DropDown = false;
            this.btnMeterialOptimizeInventory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMeterialOptimizeInventory.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterialNew.Image")));
            this.btnMeterialOptimizeInventory.ItemCollection = null;
            this.btnMeterialOptimizeInventory.Items = null;
            this.btnMeterialOptimizeInventory.Location = new System.Drawing.Point(514, 4);
            this.btnMeterialOptimizeInventory.MenuItems = null;
            this.btnMeterialOptimizeInventory.Name = "btnMeterialOptimizeInventory";
            this.btnMeterialOptimizeInventory.Size = new System.Drawing.Size(58, 58);
            this.btnMeterialOptimizeInventory.TabIndex = 7;
            this.btnMeterialOptimizeInventory.Text = "tsImageButtonNew1";
            this.btnMeterialOptimizeInventory.UseVisualStyleBackColor = true;
            // 
            // btnMeterialNew
            // 
            this.btnMeterialNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMeterialNew.ButtomText = "";
            this.btnMeterialNew.ButtonStyle = 0;
            this.btnMeterialNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMeterialNew.DropDown = true;
            this.btnMeterialNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMeterialNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterialNew.Image")));
            this.btnMeterialNew.ItemCollection = null;
            this.btnMeterialNew.Items = null;
            this.btnMeterialNew.Location = new System.Drawing.Point(392, 3);
            this.btnMeterialNew.MenuItems = null;
            this.btnMeterialNew.Name = "btnMeterialNew";
            this.btnMeterialNew.Size = new System.Drawing.Size(58, 58);
            this.btnMeterialNew.TabIndex = 5;
            this.btnMeterialNew.Text = "tsImageButtonNew1";
            this.btnMeterialNew.UseVisualStyleBackColor = true;
            // 
            // lineShape2
            // 
            this.lineShape2.Line1Color = System.Drawing.Color.White;
            this.lineShape2.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape2.Location = new System.Drawing.Point(386, 6);
            this.lineShape2.Name = "lineShape2";
            this.lineShape2.Size = new System.Drawing.Size(2, 52);
            this.lineShape2.TabIndex = 4;
            this.lineShape2.Text = "tsDoubleLineShape1";
            // 
            // btnCanCelProNew
            // 
            this.btnCanCelProNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCanCelProNew.ButtomText = "";
            this.btnCanCelProNew.ButtonStyle = 1;
            this.btnCanCelProNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCanCelProNew.DropDown = false;
            this.btnCanCelProNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCanCelProNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCanCelProNew.Image")));
            this.btnCanCelProNew.ItemCollection = null;
            this.btnCanCelProNew.Items = null;
            this.btnCanCelProNew.Location = new System.Drawing.Point(278, 3);
            this.btnCanCelProNew.MenuItems = null;
            this.btnCanCelProNew.Name = "btnCanCelProNew";
            this.btnCanCelProNew.Size = new System.Drawing.Size(109, 22);
            this.btnCanCelProNew.TabIndex = 3;
            this.btnCanCelProNew.Text = "tsImageButtonNew1";
            this.btnCanCelProNew.UseVisualStyleBackColor = true;
            // 
            // btnPlannedNew
            // 
            this.btnPlannedNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPlannedNew.ButtomText = "";
            this.btnPlannedNew.ButtonStyle = 0;
            this.btnPlannedNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPlannedNew.DropDown = false;
            this.btnPlannedNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPlannedNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPlannedNew.Image")));
            this.btnPlannedNew.ItemCollection = null;
            this.btnPlannedNew.Items = null;
            this.btnPlannedNew.Location = new System.Drawing.Point(140, 4);
            this.btnPlannedNew.MenuItems = null;
            this.btnPlannedNew.Name = "btnPlannedNew";
            this.btnPlannedNew.Size = new System.Drawing.Size(48, 58);
            this.btnPlannedNew.TabIndex = 2;
            this.btnPlannedNew.Text = "tsImageButtonNew1";
            this.btnPlannedNew.UseVisualStyleBackColor = true;
            // 
            // btnCalculateNew
            // 
            this.btnCalculateNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCalculateNew.ButtomText = "";
            this.btnCalculateNew.ButtonStyle = 0;
            this.btnCalculateNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCalculateNew.DropDown = false;
            this.btnCalculateNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCalculateNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculateNew.Image")));
            this.btnCalculateNew.ItemCollection = null;
            this.btnCalculateNew.Items = null;
            this.btnCalculateNew.Location = new System.Drawing.Point(90, 4);
            this.btnCalculateNew.MenuItems = null;
            this.btnCalculateNew.Name = "btnCalculateNew";
            this.btnCalculateNew.Size = new System.Drawing.Size(48, 58);
            this.btnCalculateNew.TabIndex = 1;
            this.btnCalculateNew.Text = "tsImageButtonNew1";
            this.btnCalculateNew.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(206, 81);
            this.pnlQuery.TabIndex = 0;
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
            this.btnFieldShow.Location = new System.Drawing.Point(118, 27);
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
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(118, 2);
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
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape1.Location = new System.Drawing.Point(53, 5);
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
            this.btnFilterNew.Location = new System.Drawing.Point(57, 2);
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
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceHeader4Print_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4Print_q";
            this.Size = new System.Drawing.Size(1196, 565);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlSN.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private ZalveZa.Controls.TSAutoButtonPanel pnlButtonNew;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnCombiaoqian;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnBuildCoding;
        private System.Windows.Forms.Panel pnlSN;
        private ZalveZa.Controls.TSImageButtonNew btnReplenishSNCode;
        private ZalveZa.Controls.TSImageButtonNew btnBuildSN;
        private ZalveZa.Controls.TSImageButtonNew btnUnPlanned;
        private ZalveZa.Controls.TSImageButtonNew btnMeterialOptimize;
        private ZalveZa.Controls.TSImageButtonNew btnMeterialOptimizeInventory;
        private ZalveZa.Controls.TSImageButtonNew btnMeterialNew;
        private ZalveZa.Controls.TSDoubleLineShape lineShape2;
        private ZalveZa.Controls.TSImageButtonNew btnCanCelProNew;
        private ZalveZa.Controls.TSImageButtonNew btnPlannedNew;
        private ZalveZa.Controls.TSImageButtonNew btnCalculateNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
    }
}
