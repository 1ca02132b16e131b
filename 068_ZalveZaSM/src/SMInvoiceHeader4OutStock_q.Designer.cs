namespace ZalveZa.SM
{
    public class SMInvoiceHeader4OutStock_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4OutStock_q));
            this.pnlButtonNew = new ZalveZa.Controls.TSAutoButtonPanel(this.components);
            this.tsButtonPanel1 = new ZalveZa.Controls.TSButtonPanel();
            this.btnCurrentStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnProductStock = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlOther = new ZalveZa.Controls.TSButtonPanel();
            this.btnOutStockRecord = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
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
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnCancelOutStockPlan = new ZalveZa.Controls.TSImageButtonNew();
            this.btnCancelOutStockNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnAllowOutStockNew = new ZalveZa.Controls.TSImageButtonNew();
            this.lsCancel = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnSendSMSNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOutStockNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOutStockFactNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOutStockPlanNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSaveSN = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.tsButtonPanel1.SuspendLayout();
            this.pnlOther.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 129);
            this.pnlTitle.Size = new System.Drawing.Size(1196, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Location = new System.Drawing.Point(0, 89);
            this.pnlButton.Size = new System.Drawing.Size(1196, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.tsButtonPanel1);
            this.pnlButtonNew.Controls.Add(this.pnlOther);
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1196, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // tsButtonPanel1
            // 
            this.tsButtonPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tsButtonPanel1.Controls.Add(this.btnCurrentStock);
            this.tsButtonPanel1.Controls.Add(this.btnProductStock);
            this.tsButtonPanel1.DrawBorder = false;
            this.tsButtonPanel1.Location = new System.Drawing.Point(549, 2);
            this.tsButtonPanel1.Name = "tsButtonPanel1";
            this.tsButtonPanel1.PanelText = "";
            this.tsButtonPanel1.Size = new System.Drawing.Size(172, 81);
            this.tsButtonPanel1.TabIndex = 11;
            // 
            // btnCurrentStock
            // 
            this.btnCurrentStock.BackColor = System.Drawing.Color.Transparent;
            this.btnCurrentStock.ButtonText = "";
            this.btnCurrentStock.ButtonType = 0;
            this.btnCurrentStock.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCurrentStock.HasDropDown = false;
            this.btnCurrentStock.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCurrentStock.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrentStock.Image")));
            this.btnCurrentStock.ImagePressed = null;
            this.btnCurrentStock.Items = null;
            this.btnCurrentStock.Location = new System.Drawing.Point(2, 2);
            this.btnCurrentStock.MouseOverImage = null;
            this.btnCurrentStock.Name = "btnCurrentStock";
            this.btnCurrentStock.Size = new System.Drawing.Size(83, 58);
            this.btnCurrentStock.TabIndex = 4;
            this.btnCurrentStock.UseVisualStyleBackColor = true;
            // 
            // btnProductStock
            // 
            this.btnProductStock.BackColor = System.Drawing.Color.Transparent;
            this.btnProductStock.ButtonText = "";
            this.btnProductStock.ButtonType = 0;
            this.btnProductStock.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnProductStock.HasDropDown = false;
            this.btnProductStock.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnProductStock.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrentStock.Image")));
            this.btnProductStock.ImagePressed = null;
            this.btnProductStock.Items = null;
            this.btnProductStock.Location = new System.Drawing.Point(87, 2);
            this.btnProductStock.MouseOverImage = null;
            this.btnProductStock.Name = "btnProductStock";
            this.btnProductStock.Size = new System.Drawing.Size(83, 58);
            this.btnProductStock.TabIndex = 5;
            this.btnProductStock.UseVisualStyleBackColor = true;
            // 
            // pnlOther
            // 
            this.pnlOther.BackColor = System.Drawing.Color.Transparent;
            this.pnlOther.Controls.Add(this.btnOutStockRecord);
            this.pnlOther.DrawBorder = false;
            this.pnlOther.Location = new System.Drawing.Point(638, 2);
            this.pnlOther.Name = "pnlOther";
            this.pnlOther.PanelText = "";
            this.pnlOther.Size = new System.Drawing.Size(75, 81);
            this.pnlOther.TabIndex = 10;
            // 
            // btnOutStockRecord
            // 
            this.btnOutStockRecord.BackColor = System.Drawing.Color.Transparent;
            this.btnOutStockRecord.ButtonText = "";
            this.btnOutStockRecord.ButtonType = 0;
            this.btnOutStockRecord.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOutStockRecord.HasDropDown = false;
            this.btnOutStockRecord.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOutStockRecord.Image = ((System.Drawing.Image)(resources.GetObject("btnOutStockRecord.Image")));
            this.btnOutStockRecord.ImagePressed = null;
            this.btnOutStockRecord.Items = null;
            this.btnOutStockRecord.Location = new System.Drawing.Point(3, 2);
            this.btnOutStockRecord.MouseOverImage = null;
            this.btnOutStockRecord.Name = "btnOutStockRecord";
            this.btnOutStockRecord.Size = new System.Drawing.Size(70, 58);
            this.btnOutStockRecord.TabIndex = 4;
            this.btnOutStockRecord.UseVisualStyleBackColor = true;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.DrawBorder = false;
            this.pnlHelper.Location = new System.Drawing.Point(883, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 8;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtonText = "";
            this.btnHelperButton.ButtonType = 0;
            this.btnHelperButton.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHelperButton.HasDropDown = true;
            this.btnHelperButton.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ImagePressed = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(0, 2);
            this.btnHelperButton.MouseOverImage = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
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
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.DrawBorder = false;
            this.pnlMore.Location = new System.Drawing.Point(940, 3);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtonText = "";
            this.btnMoreNew.ButtonType = 0;
            this.btnMoreNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMoreNew.HasDropDown = true;
            this.btnMoreNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ImagePressed = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MouseOverImage = null;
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
            this.pnlBillPrint.DrawBorder = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(716, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtonText = "";
            this.btnReportConfigNew.ButtonType = 0;
            this.btnReportConfigNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.HasDropDown = true;
            this.btnReportConfigNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ImagePressed = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[] {
        this.tsbtnGenReportTemp,
        this.tsbtnReportTemplateConfig1,
        this.tsbtnReportTemplateConfig2};
            this.btnReportConfigNew.Location = new System.Drawing.Point(103, 2);
            this.btnReportConfigNew.MouseOverImage = null;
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
            this.btnPreviewNew.ButtonText = "";
            this.btnPreviewNew.ButtonType = 0;
            this.btnPreviewNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.HasDropDown = true;
            this.btnPreviewNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.ImagePressed = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(53, 2);
            this.btnPreviewNew.MouseOverImage = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(48, 58);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtonText = "";
            this.btnPrintNew.ButtonType = 0;
            this.btnPrintNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.HasDropDown = true;
            this.btnPrintNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ImagePressed = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MouseOverImage = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnSaveSN);
            this.pnlBillOperate.Controls.Add(this.btnCancelOutStockPlan);
            this.pnlBillOperate.Controls.Add(this.btnCancelOutStockNew);
            this.pnlBillOperate.Controls.Add(this.btnUnAllowOutStockNew);
            this.pnlBillOperate.Controls.Add(this.lsCancel);
            this.pnlBillOperate.Controls.Add(this.btnSendSMSNew);
            this.pnlBillOperate.Controls.Add(this.btnOutStockNew);
            this.pnlBillOperate.Controls.Add(this.btnOutStockFactNew);
            this.pnlBillOperate.Controls.Add(this.btnOutStockPlanNew);
            this.pnlBillOperate.DrawBorder = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(224, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(323, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // btnCancelOutStockPlan
            // 
            this.btnCancelOutStockPlan.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelOutStockPlan.ButtonText = "";
            this.btnCancelOutStockPlan.ButtonType = 0;
            this.btnCancelOutStockPlan.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCancelOutStockPlan.HasDropDown = false;
            this.btnCancelOutStockPlan.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCancelOutStockPlan.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelOutStockPlan.Image")));
            this.btnCancelOutStockPlan.ImagePressed = null;
            this.btnCancelOutStockPlan.Items = null;
            this.btnCancelOutStockPlan.Location = new System.Drawing.Point(177, 2);
            this.btnCancelOutStockPlan.MouseOverImage = null;
            this.btnCancelOutStockPlan.Name = "btnCancelOutStockPlan";
            this.btnCancelOutStockPlan.Size = new System.Drawing.Size(83, 58);
            this.btnCancelOutStockPlan.TabIndex = 9;
            this.btnCancelOutStockPlan.UseVisualStyleBackColor = true;
            // 
            // btnCancelOutStockNew
            // 
            this.btnCancelOutStockNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelOutStockNew.ButtonText = "";
            this.btnCancelOutStockNew.ButtonType = 0;
            this.btnCancelOutStockNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCancelOutStockNew.HasDropDown = false;
            this.btnCancelOutStockNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCancelOutStockNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelOutStockNew.Image")));
            this.btnCancelOutStockNew.ImagePressed = null;
            this.btnCancelOutStockNew.Items = null;
            this.btnCancelOutStockNew.Location = new System.Drawing.Point(261, 2);
            this.btnCancelOutStockNew.MouseOverImage = null;
            this.btnCancelOutStockNew.Name = "btnCancelOutStockNew";
            this.btnCancelOutStockNew.Size = new System.Drawing.Size(58, 58);
            this.btnCancelOutStockNew.TabIndex = 8;
            this.btnCancelOutStockNew.Text = "tsImageButtonNew1";
            this.btnCancelOutStockNew.UseVisualStyleBackColor = true;
            // 
            // btnUnAllowOutStockNew
            // 
            this.btnUnAllowOutStockNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnAllowOutStockNew.ButtonText = "";
            this.btnUnAllowOutStockNew.ButtonType = 0;
            this.btnUnAllowOutStockNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnAllowOutStockNew.HasDropDown = false;
            this.btnUnAllowOutStockNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnAllowOutStockNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnAllowOutStockNew.Image")));
            this.btnUnAllowOutStockNew.ImagePressed = null;
            this.btnUnAllowOutStockNew.Items = null;
            this.btnUnAllowOutStockNew.Location = new System.Drawing.Point(164, 2);
            this.btnUnAllowOutStockNew.MouseOverImage = null;
            this.btnUnAllowOutStockNew.Name = "btnUnAllowOutStockNew";
            this.btnUnAllowOutStockNew.Size = new System.Drawing.Size(83, 58);
            this.btnUnAllowOutStockNew.TabIndex = 5;
            this.btnUnAllowOutStockNew.Text = "tsImageButtonNew1";
            this.btnUnAllowOutStockNew.UseVisualStyleBackColor = true;
            // 
            // lsCancel
            // 
            this.lsCancel.BackLineColor = System.Drawing.Color.White;
            this.lsCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lsCancel.Location = new System.Drawing.Point(168, 5);
            this.lsCancel.Name = "lsCancel";
            this.lsCancel.Size = new System.Drawing.Size(2, 52);
            this.lsCancel.TabIndex = 4;
            this.lsCancel.Text = "tsDoubleLineShape1";
            // 
            // btnSendSMSNew
            // 
            this.btnSendSMSNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSendSMSNew.ButtonText = "";
            this.btnSendSMSNew.ButtonType = 0;
            this.btnSendSMSNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSendSMSNew.HasDropDown = false;
            this.btnSendSMSNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSendSMSNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSendSMSNew.Image")));
            this.btnSendSMSNew.ImagePressed = null;
            this.btnSendSMSNew.Items = null;
            this.btnSendSMSNew.Location = new System.Drawing.Point(96, 2);
            this.btnSendSMSNew.MouseOverImage = null;
            this.btnSendSMSNew.Name = "btnSendSMSNew";
            this.btnSendSMSNew.Size = new System.Drawing.Size(70, 58);
            this.btnSendSMSNew.TabIndex = 3;
            this.btnSendSMSNew.Text = "tsImageButtonNew1";
            this.btnSendSMSNew.UseVisualStyleBackColor = true;
            // 
            // btnOutStockNew
            // 
            this.btnOutStockNew.BackColor = System.Drawing.Color.Transparent;
            this.btnOutStockNew.ButtonText = "";
            this.btnOutStockNew.ButtonType = 0;
            this.btnOutStockNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOutStockNew.HasDropDown = false;
            this.btnOutStockNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOutStockNew.Image = ((System.Drawing.Image)(resources.GetObject("btnOutStockNew.Image")));
            this.btnOutStockNew.ImagePressed = null;
            this.btnOutStockNew.Items = null;
            this.btnOutStockNew.Location = new System.Drawing.Point(3, 2);
            this.btnOutStockNew.MouseOverImage = null;
            this.btnOutStockNew.Name = "btnOutStockNew";
            this.btnOutStockNew.Size = new System.Drawing.Size(58, 58);
            this.btnOutStockNew.TabIndex = 2;
            this.btnOutStockNew.Text = "tsImageButtonNew1";
            this.btnOutStockNew.UseVisualStyleBackColor = true;
            // 
            // btnOutStockFactNew
            // 
            this.btnOutStockFactNew.BackColor = System.Drawing.Color.Transparent;
            this.btnOutStockFactNew.ButtonText = "";
            this.btnOutStockFactNew.ButtonType = 0;
            this.btnOutStockFactNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOutStockFactNew.HasDropDown = false;
            this.btnOutStockFactNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOutStockFactNew.Image = ((System.Drawing.Image)(resources.GetObject("btnOutStockFactNew.Image")));
            this.btnOutStockFactNew.ImagePressed = null;
            this.btnOutStockFactNew.Items = null;
            this.btnOutStockFactNew.Location = new System.Drawing.Point(3, 2);
            this.btnOutStockFactNew.MouseOverImage = null;
            this.btnOutStockFactNew.Name = "btnOutStockFactNew";
            this.btnOutStockFactNew.Size = new System.Drawing.Size(95, 58);
            this.btnOutStockFactNew.TabIndex = 1;
            this.btnOutStockFactNew.Text = "tsImageButtonNew1";
            this.btnOutStockFactNew.UseVisualStyleBackColor = true;
            // 
            // btnOutStockPlanNew
            // 
            this.btnOutStockPlanNew.BackColor = System.Drawing.Color.Transparent;
            this.btnOutStockPlanNew.ButtonText = "";
            this.btnOutStockPlanNew.ButtonType = 0;
            this.btnOutStockPlanNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOutStockPlanNew.HasDropDown = false;
            this.btnOutStockPlanNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOutStockPlanNew.Image = ((System.Drawing.Image)(resources.GetObject("btnOutStockPlanNew.Image")));
            this.btnOutStockPlanNew.ImagePressed = null;
            this.btnOutStockPlanNew.Items = null;
            this.btnOutStockPlanNew.Location = new System.Drawing.Point(3, 2);
            this.btnOutStockPlanNew.MouseOverImage = null;
            this.btnOutStockPlanNew.Name = "btnOutStockPlanNew";
            this.btnOutStockPlanNew.Size = new System.Drawing.Size(95, 58);
            this.btnOutStockPlanNew.TabIndex = 0;
            this.btnOutStockPlanNew.Text = "tsImageButtonNew1";
            this.btnOutStockPlanNew.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.DrawBorder = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(206, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtonText = "";
            this.btnFieldShow.ButtonType = 1;
            this.btnFieldShow.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFieldShow.HasDropDown = false;
            this.btnFieldShow.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ImagePressed = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(118, 27);
            this.btnFieldShow.MouseOverImage = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtonText = "";
            this.btnBillTaxis.ButtonType = 1;
            this.btnBillTaxis.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBillTaxis.HasDropDown = false;
            this.btnBillTaxis.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ImagePressed = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(118, 2);
            this.btnBillTaxis.MouseOverImage = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.lineShape1.BackLineColor = System.Drawing.Color.White;
            this.lineShape1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape1.Location = new System.Drawing.Point(53, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtonText = "";
            this.btnFilterNew.ButtonType = 0;
            this.btnFilterNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.HasDropDown = false;
            this.btnFilterNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ImagePressed = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(57, 2);
            this.btnFilterNew.MouseOverImage = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtonText = "";
            this.btnRefreshNew.ButtonType = 0;
            this.btnRefreshNew.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.HasDropDown = false;
            this.btnRefreshNew.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ImagePressed = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 2);
            this.btnRefreshNew.MouseOverImage = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // btnSaveSN
            // 
            this.btnSaveSN.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveSN.ButtonText = "";
            this.btnSaveSN.ButtonType = 0;
            this.btnSaveSN.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveSN.HasDropDown = false;
            this.btnSaveSN.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveSN.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveSN.Image")));
            this.btnSaveSN.ImagePressed = null;
            this.btnSaveSN.Items = null;
            this.btnSaveSN.Location = new System.Drawing.Point(125, 2);
            this.btnSaveSN.MouseOverImage = null;
            this.btnSaveSN.Name = "btnSaveSN";
            this.btnSaveSN.Size = new System.Drawing.Size(70, 58);
            this.btnSaveSN.TabIndex = 10;
            this.btnSaveSN.Text = "tsImageButtonNew1";
            this.btnSaveSN.UseVisualStyleBackColor = true;
            this.btnSaveSN.Visible = false;
            // 
            // SMInvoiceHeader4OutStock_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4OutStock_q";
            this.Size = new System.Drawing.Size(1196, 564);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.tsButtonPanel1.ResumeLayout(false);
            this.pnlOther.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        #region 功能按钮
        private ZalveZa.Controls.TSAutoButtonPanel pnlButtonNew;
        private ZalveZa.Controls.TSButtonPanel tsButtonPanel1;
        private ZalveZa.Controls.TSImageButtonNew btnCurrentStock;
        private ZalveZa.Controls.TSImageButtonNew btnProductStock;
        private ZalveZa.Controls.TSButtonPanel pnlOther;
        private ZalveZa.Controls.TSImageButtonNew btnOutStockRecord;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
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
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnCancelOutStockPlan;
        private ZalveZa.Controls.TSImageButtonNew btnCancelOutStockNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnAllowOutStockNew;
        private ZalveZa.Controls.TSDoubleLineShape lsCancel;
        private ZalveZa.Controls.TSImageButtonNew btnSendSMSNew;
        private ZalveZa.Controls.TSImageButtonNew btnOutStockNew;
        private ZalveZa.Controls.TSImageButtonNew btnOutStockFactNew;
        private ZalveZa.Controls.TSImageButtonNew btnOutStockPlanNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private ZalveZa.Controls.TSImageButtonNew btnSaveSN;
        #endregion

    }
}
