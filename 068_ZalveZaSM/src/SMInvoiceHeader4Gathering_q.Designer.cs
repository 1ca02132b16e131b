namespace ZalveZa.SM
{
    partial class SMInvoiceHeader4Gathering_q
    {
        #region 组件设计器生成的代码
 
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4Gathering_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlReveice = new ZalveZa.Controls.TSButtonPanel();
            this.btnOtherReceiveAmountList = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefund = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSendSMSNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnAdvanceGathering = new ZalveZa.Controls.TSImageButtonNew();
            this.btnShowReceiveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnReveiceAmountNew = new ZalveZa.Controls.TSImageButtonNew();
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
            this.btnAllowOutStockNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOtherReceiveAmount = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlReveice.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1197, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(1197, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.pnlReveice);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1197, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(937, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 10;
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
            this.btnHelperButton.Location = new System.Drawing.Point(0, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // pnlReveice
            // 
            this.pnlReveice.BackColor = System.Drawing.Color.Transparent;
            this.pnlReveice.Controls.Add(this.btnOtherReceiveAmountList);
            this.pnlReveice.Controls.Add(this.btnOtherReceiveAmount);
            this.pnlReveice.Controls.Add(this.btnRefund);
            this.pnlReveice.Controls.Add(this.btnSendSMSNew);
            this.pnlReveice.Controls.Add(this.btnAdvanceGathering);
            this.pnlReveice.Controls.Add(this.btnShowReceiveNew);
            this.pnlReveice.Controls.Add(this.btnReveiceAmountNew);
            this.pnlReveice.IsMouseEnter = false;
            this.pnlReveice.Location = new System.Drawing.Point(291, 2);
            this.pnlReveice.Name = "pnlReveice";
            this.pnlReveice.PanelText = "";
            this.pnlReveice.Size = new System.Drawing.Size(478, 81);
            this.pnlReveice.TabIndex = 8;
            // 
            // btnOtherReceiveAmountList
            // 
            this.btnOtherReceiveAmountList.BackColor = System.Drawing.Color.Transparent;
            this.btnOtherReceiveAmountList.ButtomText = "";
            this.btnOtherReceiveAmountList.ButtonStyle = 0;
            this.btnOtherReceiveAmountList.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOtherReceiveAmountList.DropDown = false;
            this.btnOtherReceiveAmountList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOtherReceiveAmountList.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherReceiveAmountList.Image")));
            this.btnOtherReceiveAmountList.ItemCollection = null;
            this.btnOtherReceiveAmountList.Items = null;
            this.btnOtherReceiveAmountList.Location = new System.Drawing.Point(382, 4);
            this.btnOtherReceiveAmountList.MenuItems = null;
            this.btnOtherReceiveAmountList.Name = "btnOtherReceiveAmountList";
            this.btnOtherReceiveAmountList.Size = new System.Drawing.Size(95, 58);
            this.btnOtherReceiveAmountList.TabIndex = 7;
            this.btnOtherReceiveAmountList.UseVisualStyleBackColor = true;
            // 
            // btnRefund
            // 
            this.btnRefund.BackColor = System.Drawing.Color.Transparent;
            this.btnRefund.ButtomText = "";
            this.btnRefund.ButtonStyle = 0;
            this.btnRefund.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefund.DropDown = false;
            this.btnRefund.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefund.Image = ((System.Drawing.Image)(resources.GetObject("btnRefund.Image")));
            this.btnRefund.ItemCollection = null;
            this.btnRefund.Items = null;
            this.btnRefund.Location = new System.Drawing.Point(111, 2);
            this.btnRefund.MenuItems = null;
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Size = new System.Drawing.Size(48, 58);
            this.btnRefund.TabIndex = 5;
            this.btnRefund.UseVisualStyleBackColor = true;
            // 
            // btnSendSMSNew
            // 
            this.btnSendSMSNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSendSMSNew.ButtomText = "";
            this.btnSendSMSNew.ButtonStyle = 0;
            this.btnSendSMSNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSendSMSNew.DropDown = false;
            this.btnSendSMSNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSendSMSNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSendSMSNew.Image")));
            this.btnSendSMSNew.ItemCollection = null;
            this.btnSendSMSNew.Items = null;
            this.btnSendSMSNew.Location = new System.Drawing.Point(234, 2);
            this.btnSendSMSNew.MenuItems = null;
            this.btnSendSMSNew.Name = "btnSendSMSNew";
            this.btnSendSMSNew.Size = new System.Drawing.Size(70, 58);
            this.btnSendSMSNew.TabIndex = 4;
            this.btnSendSMSNew.Text = "tsImageButtonNew1";
            this.btnSendSMSNew.UseVisualStyleBackColor = true;
            // 
            // btnAdvanceGathering
            // 
            this.btnAdvanceGathering.BackColor = System.Drawing.Color.Transparent;
            this.btnAdvanceGathering.ButtomText = "";
            this.btnAdvanceGathering.ButtonStyle = 0;
            this.btnAdvanceGathering.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnAdvanceGathering.DropDown = false;
            this.btnAdvanceGathering.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnAdvanceGathering.Image = ((System.Drawing.Image)(resources.GetObject("btnAdvanceGathering.Image")));
            this.btnAdvanceGathering.ItemCollection = null;
            this.btnAdvanceGathering.Items = null;
            this.btnAdvanceGathering.Location = new System.Drawing.Point(56, 2);
            this.btnAdvanceGathering.MenuItems = null;
            this.btnAdvanceGathering.Name = "btnAdvanceGathering";
            this.btnAdvanceGathering.Size = new System.Drawing.Size(48, 58);
            this.btnAdvanceGathering.TabIndex = 3;
            this.btnAdvanceGathering.UseVisualStyleBackColor = true;
            // 
            // btnShowReceiveNew
            // 
            this.btnShowReceiveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnShowReceiveNew.ButtomText = "";
            this.btnShowReceiveNew.ButtonStyle = 0;
            this.btnShowReceiveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnShowReceiveNew.DropDown = false;
            this.btnShowReceiveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnShowReceiveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnShowReceiveNew.Image")));
            this.btnShowReceiveNew.ItemCollection = null;
            this.btnShowReceiveNew.Items = null;
            this.btnShowReceiveNew.Location = new System.Drawing.Point(163, 2);
            this.btnShowReceiveNew.MenuItems = null;
            this.btnShowReceiveNew.Name = "btnShowReceiveNew";
            this.btnShowReceiveNew.Size = new System.Drawing.Size(70, 58);
            this.btnShowReceiveNew.TabIndex = 1;
            this.btnShowReceiveNew.Text = "tsImageButtonNew1";
            this.btnShowReceiveNew.UseVisualStyleBackColor = true;
            // 
            // btnReveiceAmountNew
            // 
            this.btnReveiceAmountNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReveiceAmountNew.ButtomText = "";
            this.btnReveiceAmountNew.ButtonStyle = 0;
            this.btnReveiceAmountNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReveiceAmountNew.DropDown = false;
            this.btnReveiceAmountNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReveiceAmountNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReveiceAmountNew.Image")));
            this.btnReveiceAmountNew.ItemCollection = null;
            this.btnReveiceAmountNew.Items = null;
            this.btnReveiceAmountNew.Location = new System.Drawing.Point(3, 2);
            this.btnReveiceAmountNew.MenuItems = null;
            this.btnReveiceAmountNew.Name = "btnReveiceAmountNew";
            this.btnReveiceAmountNew.Size = new System.Drawing.Size(48, 58);
            this.btnReveiceAmountNew.TabIndex = 0;
            this.btnReveiceAmountNew.Text = "tsImageButtonNew1";
            this.btnReveiceAmountNew.UseVisualStyleBackColor = true;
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
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(994, 2);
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
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(770, 2);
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
            this.pnlBillOperate.Controls.Add(this.btnAllowOutStockNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(224, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(64, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // btnAllowOutStockNew
            // 
            this.btnAllowOutStockNew.BackColor = System.Drawing.Color.Transparent;
            this.btnAllowOutStockNew.ButtomText = "";
            this.btnAllowOutStockNew.ButtonStyle = 0;
            this.btnAllowOutStockNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnAllowOutStockNew.DropDown = false;
            this.btnAllowOutStockNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnAllowOutStockNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAllowOutStockNew.Image")));
            this.btnAllowOutStockNew.ItemCollection = null;
            this.btnAllowOutStockNew.Items = null;
            this.btnAllowOutStockNew.Location = new System.Drawing.Point(3, 2);
            this.btnAllowOutStockNew.MenuItems = null;
            this.btnAllowOutStockNew.Name = "btnAllowOutStockNew";
            this.btnAllowOutStockNew.Size = new System.Drawing.Size(58, 58);
            this.btnAllowOutStockNew.TabIndex = 0;
            this.btnAllowOutStockNew.Text = "tsImageButtonNew1";
            this.btnAllowOutStockNew.UseVisualStyleBackColor = true;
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
            // btnOtherReceiveAmount
            // 
            this.btnOtherReceiveAmount.BackColor = System.Drawing.Color.Transparent;
            this.btnOtherReceiveAmount.ButtomText = "";
            this.btnOtherReceiveAmount.ButtonStyle = 0;
            this.btnOtherReceiveAmount.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOtherReceiveAmount.DropDown = false;
            this.btnOtherReceiveAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOtherReceiveAmount.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherReceiveAmount.Image")));
            this.btnOtherReceiveAmount.ItemCollection = null;
            this.btnOtherReceiveAmount.Items = null;
            this.btnOtherReceiveAmount.Location = new System.Drawing.Point(308, 4);
            this.btnOtherReceiveAmount.MenuItems = null;
            this.btnOtherReceiveAmount.Name = "btnOtherReceiveAmount";
            this.btnOtherReceiveAmount.Size = new System.Drawing.Size(70, 58);
            this.btnOtherReceiveAmount.TabIndex = 6;
            this.btnOtherReceiveAmount.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceHeader4Gathering_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4Gathering_q";
            this.Size = new System.Drawing.Size(1197, 587);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlReveice.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        // The declarations of the designer controls InitializeComponent creates (the designer piece that held them is lost).
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        private ZalveZa.Controls.TSButtonPanel pnlReveice;
        private ZalveZa.Controls.TSImageButtonNew btnOtherReceiveAmountList;
        private ZalveZa.Controls.TSImageButtonNew btnRefund;
        private ZalveZa.Controls.TSImageButtonNew btnSendSMSNew;
        private ZalveZa.Controls.TSImageButtonNew btnAdvanceGathering;
        private ZalveZa.Controls.TSImageButtonNew btnShowReceiveNew;
        private ZalveZa.Controls.TSImageButtonNew btnReveiceAmountNew;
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
        private ZalveZa.Controls.TSImageButtonNew btnAllowOutStockNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private ZalveZa.Controls.TSImageButtonNew btnOtherReceiveAmount;
    }
}
