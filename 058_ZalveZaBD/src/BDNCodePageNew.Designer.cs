namespace ZalveZa.BD
{
    partial class BDNCodePageNew
    {
        private System.ComponentModel.IContainer components;

        #region CRL Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDNCodePageNew));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlProduction = new ZalveZa.Controls.TSButtonPanel();
            this.btnGenFormulaNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnViewTypeNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnPromptPageNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTransferNew = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape2 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnAccessoryNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnForbidNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnForbidNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnApproveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDeleteNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnApproveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSaveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOpenAddNew = new ZalveZa.Controls.TSImageButtonNew();
            this.turnRight = new ZalveZa.Controls.TSTurnButton();
            this.turnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnCloseNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlNCodeResult = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tvNCode = new ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv();
            this.pnlButtonNew.SuspendLayout();
            this.pnlProduction.SuspendLayout();
            this.pnlOperate.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlProduction);
            this.pnlButtonNew.Controls.Add(this.pnlOperate);
            this.pnlButtonNew.Controls.Add(this.turnRight);
            this.pnlButtonNew.Controls.Add(this.turnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1077, 89);
            this.pnlButtonNew.TabIndex = 16;
            // 
            // pnlProduction
            // 
            this.pnlProduction.BackColor = System.Drawing.Color.Transparent;
            this.pnlProduction.Controls.Add(this.btnGenFormulaNew);
            this.pnlProduction.Controls.Add(this.btnViewTypeNew);
            this.pnlProduction.IsMouseEnter = false;
            this.pnlProduction.Location = new System.Drawing.Point(807, 2);
            this.pnlProduction.Name = "pnlProduction";
            this.pnlProduction.PanelText = "";
            this.pnlProduction.Size = new System.Drawing.Size(149, 81);
            this.pnlProduction.TabIndex = 9;
            // 
            // btnGenFormulaNew
            // 
            this.btnGenFormulaNew.BackColor = System.Drawing.Color.Transparent;
            this.btnGenFormulaNew.ButtomText = "";
            this.btnGenFormulaNew.ButtonStyle = 0;
            this.btnGenFormulaNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnGenFormulaNew.DropDown = false;
            this.btnGenFormulaNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnGenFormulaNew.Image = ((System.Drawing.Image)(resources.GetObject("btnGenFormulaNew.Image")));
            this.btnGenFormulaNew.ItemCollection = null;
            this.btnGenFormulaNew.Items = null;
            this.btnGenFormulaNew.Location = new System.Drawing.Point(63, 2);
            this.btnGenFormulaNew.Name = "btnGenFormulaNew";
            this.btnGenFormulaNew.Size = new System.Drawing.Size(83, 58);
            this.btnGenFormulaNew.TabIndex = 1;
            this.btnGenFormulaNew.Text = "tsImageButtonNew1";
            this.btnGenFormulaNew.UseVisualStyleBackColor = true;
            // 
            // btnViewTypeNew
            // 
            this.btnViewTypeNew.BackColor = System.Drawing.Color.Transparent;
            this.btnViewTypeNew.ButtomText = "";
            this.btnViewTypeNew.ButtonStyle = 0;
            this.btnViewTypeNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnViewTypeNew.DropDown = true;
            this.btnViewTypeNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnViewTypeNew.Image = ((System.Drawing.Image)(resources.GetObject("btnViewTypeNew.Image")));
            this.btnViewTypeNew.ItemCollection = null;
            this.btnViewTypeNew.Items = new System.Windows.Forms.ToolStripButton[0];
            this.btnViewTypeNew.Location = new System.Drawing.Point(3, 2);
            this.btnViewTypeNew.Name = "btnViewTypeNew";
            this.btnViewTypeNew.Size = new System.Drawing.Size(58, 58);
            this.btnViewTypeNew.TabIndex = 0;
            this.btnViewTypeNew.Text = "tsImageButtonNew1";
            this.btnViewTypeNew.UseVisualStyleBackColor = true;
            // 
            // pnlOperate
            // 
            this.pnlOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlOperate.Controls.Add(this.btnPromptPageNew);
            this.pnlOperate.Controls.Add(this.btnTransferNew);
            this.pnlOperate.Controls.Add(this.lineShape2);
            this.pnlOperate.Controls.Add(this.btnAccessoryNew);
            this.pnlOperate.Controls.Add(this.btnUnForbidNew);
            this.pnlOperate.Controls.Add(this.btnForbidNew);
            this.pnlOperate.Controls.Add(this.btnUnApproveNew);
            this.pnlOperate.Controls.Add(this.btnDeleteNew);
            this.pnlOperate.Controls.Add(this.btnApproveNew);
            this.pnlOperate.Controls.Add(this.btnSaveNew);
            this.pnlOperate.Controls.Add(this.btnOpenAddNew);
            this.pnlOperate.IsMouseEnter = false;
            this.pnlOperate.Location = new System.Drawing.Point(274, 2);
            this.pnlOperate.Name = "pnlOperate";
            this.pnlOperate.PanelText = "";
            this.pnlOperate.Size = new System.Drawing.Size(530, 81);
            this.pnlOperate.TabIndex = 8;
            // 
            // btnPromptPageNew
            // 
            this.btnPromptPageNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPromptPageNew.ButtomText = "";
            this.btnPromptPageNew.ButtonStyle = 0;
            this.btnPromptPageNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPromptPageNew.DropDown = false;
            this.btnPromptPageNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPromptPageNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPromptPageNew.Image")));
            this.btnPromptPageNew.ItemCollection = null;
            this.btnPromptPageNew.Items = null;
            this.btnPromptPageNew.Location = new System.Drawing.Point(479, 2);
            this.btnPromptPageNew.Name = "btnPromptPageNew";
            this.btnPromptPageNew.Size = new System.Drawing.Size(48, 58);
            this.btnPromptPageNew.TabIndex = 10;
            this.btnPromptPageNew.Text = "tsImageButtonNew1";
            this.btnPromptPageNew.UseVisualStyleBackColor = true;
            // 
            // btnTransferNew
            // 
            this.btnTransferNew.BackColor = System.Drawing.Color.Transparent;
            this.btnTransferNew.ButtomText = "";
            this.btnTransferNew.ButtonStyle = 0;
            this.btnTransferNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnTransferNew.DropDown = false;
            this.btnTransferNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnTransferNew.Image = ((System.Drawing.Image)(resources.GetObject("btnTransferNew.Image")));
            this.btnTransferNew.ItemCollection = null;
            this.btnTransferNew.Items = null;
            this.btnTransferNew.Location = new System.Drawing.Point(429, 2);
            this.btnTransferNew.Name = "btnTransferNew";
            this.btnTransferNew.Size = new System.Drawing.Size(48, 58);
            this.btnTransferNew.TabIndex = 9;
            this.btnTransferNew.Text = "tsImageButtonNew1";
            this.btnTransferNew.UseVisualStyleBackColor = true;
            // 
            // lineShape2
            // 
            this.lineShape2.Line1Color = System.Drawing.Color.White;
            this.lineShape2.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.lineShape2.Location = new System.Drawing.Point(375, 5);
            this.lineShape2.Name = "lineShape2";
            this.lineShape2.Size = new System.Drawing.Size(2, 52);
            this.lineShape2.TabIndex = 8;
            this.lineShape2.Text = "tsDoubleLineShape1";
            // 
            // btnAccessoryNew
            // 
            this.btnAccessoryNew.BackColor = System.Drawing.Color.Transparent;
            this.btnAccessoryNew.ButtomText = "";
            this.btnAccessoryNew.ButtonStyle = 0;
            this.btnAccessoryNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnAccessoryNew.DropDown = false;
            this.btnAccessoryNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnAccessoryNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAccessoryNew.Image")));
            this.btnAccessoryNew.ItemCollection = null;
            this.btnAccessoryNew.Items = null;
            this.btnAccessoryNew.Location = new System.Drawing.Point(379, 2);
            this.btnAccessoryNew.Name = "btnAccessoryNew";
            this.btnAccessoryNew.Size = new System.Drawing.Size(48, 58);
            this.btnAccessoryNew.TabIndex = 7;
            this.btnAccessoryNew.Text = "tsImageButtonNew1";
            this.btnAccessoryNew.UseVisualStyleBackColor = true;
            // 
            // btnUnForbidNew
            // 
            this.btnUnForbidNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnForbidNew.ButtomText = "";
            this.btnUnForbidNew.ButtonStyle = 0;
            this.btnUnForbidNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnForbidNew.DropDown = false;
            this.btnUnForbidNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnForbidNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnForbidNew.Image")));
            this.btnUnForbidNew.ItemCollection = null;
            this.btnUnForbidNew.Items = null;
            this.btnUnForbidNew.Location = new System.Drawing.Point(313, 2);
            this.btnUnForbidNew.Name = "btnUnForbidNew";
            this.btnUnForbidNew.Size = new System.Drawing.Size(58, 58);
            this.btnUnForbidNew.TabIndex = 6;
            this.btnUnForbidNew.Text = "tsImageButtonNew1";
            this.btnUnForbidNew.UseVisualStyleBackColor = true;
            // 
            // btnForbidNew
            // 
            this.btnForbidNew.BackColor = System.Drawing.Color.Transparent;
            this.btnForbidNew.ButtomText = "";
            this.btnForbidNew.ButtonStyle = 0;
            this.btnForbidNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnForbidNew.DropDown = false;
            this.btnForbidNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnForbidNew.Image = ((System.Drawing.Image)(resources.GetObject("btnForbidNew.Image")));
            this.btnForbidNew.ItemCollection = null;
            this.btnForbidNew.Items = null;
            this.btnForbidNew.Location = new System.Drawing.Point(263, 2);
            this.btnForbidNew.Name = "btnForbidNew";
            this.btnForbidNew.Size = new System.Drawing.Size(48, 58);
            this.btnForbidNew.TabIndex = 5;
            this.btnForbidNew.Text = "tsImageButtonNew1";
            this.btnForbidNew.UseVisualStyleBackColor = true;
            // 
            // btnUnApproveNew
            // 
            this.btnUnApproveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnApproveNew.ButtomText = "";
            this.btnUnApproveNew.ButtonStyle = 0;
            this.btnUnApproveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnApproveNew.DropDown = false;
            this.btnUnApproveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnApproveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApproveNew.Image")));
            this.btnUnApproveNew.ItemCollection = null;
            this.btnUnApproveNew.Items = null;
            this.btnUnApproveNew.Location = new System.Drawing.Point(203, 2);
            this.btnUnApproveNew.Name = "btnUnApproveNew";
            this.btnUnApproveNew.Size = new System.Drawing.Size(58, 58);
            this.btnUnApproveNew.TabIndex = 4;
            this.btnUnApproveNew.Text = "tsImageButtonNew1";
            this.btnUnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnDeleteNew
            // 
            this.btnDeleteNew.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteNew.ButtomText = "";
            this.btnDeleteNew.ButtonStyle = 0;
            this.btnDeleteNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnDeleteNew.DropDown = false;
            this.btnDeleteNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnDeleteNew.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNew.Image")));
            this.btnDeleteNew.ItemCollection = null;
            this.btnDeleteNew.Items = null;
            this.btnDeleteNew.Location = new System.Drawing.Point(103, 2);
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
            this.btnDeleteNew.TabIndex = 3;
            this.btnDeleteNew.Text = "tsImageButtonNew1";
            this.btnDeleteNew.UseVisualStyleBackColor = true;
            // 
            // btnApproveNew
            // 
            this.btnApproveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnApproveNew.ButtomText = "";
            this.btnApproveNew.ButtonStyle = 0;
            this.btnApproveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnApproveNew.DropDown = false;
            this.btnApproveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnApproveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnApproveNew.Image")));
            this.btnApproveNew.ItemCollection = null;
            this.btnApproveNew.Items = null;
            this.btnApproveNew.Location = new System.Drawing.Point(153, 2);
            this.btnApproveNew.Name = "btnApproveNew";
            this.btnApproveNew.Size = new System.Drawing.Size(48, 58);
            this.btnApproveNew.TabIndex = 2;
            this.btnApproveNew.Text = "tsImageButtonNew1";
            this.btnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveNew.ButtomText = "";
            this.btnSaveNew.ButtonStyle = 0;
            this.btnSaveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveNew.DropDown = false;
            this.btnSaveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveNew.Image")));
            this.btnSaveNew.ItemCollection = null;
            this.btnSaveNew.Items = null;
            this.btnSaveNew.Location = new System.Drawing.Point(53, 2);
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(48, 58);
            this.btnSaveNew.TabIndex = 1;
            this.btnSaveNew.Text = "tsImageButtonNew1";
            this.btnSaveNew.UseVisualStyleBackColor = true;
            // 
            // btnOpenAddNew
            // 
            this.btnOpenAddNew.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenAddNew.ButtomText = "";
            this.btnOpenAddNew.ButtonStyle = 0;
            this.btnOpenAddNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOpenAddNew.DropDown = false;
            this.btnOpenAddNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOpenAddNew.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenAddNew.Image")));
            this.btnOpenAddNew.ItemCollection = null;
            this.btnOpenAddNew.Items = null;
            this.btnOpenAddNew.Location = new System.Drawing.Point(3, 2);
            this.btnOpenAddNew.Name = "btnOpenAddNew";
            this.btnOpenAddNew.Size = new System.Drawing.Size(48, 58);
            this.btnOpenAddNew.TabIndex = 0;
            this.btnOpenAddNew.Text = "tsImageButtonNew1";
            this.btnOpenAddNew.UseVisualStyleBackColor = true;
            // 
            // turnRight
            // 
            this.turnRight.Location = new System.Drawing.Point(1183, 0);
            this.turnRight.Name = "btnTurnRight";
            this.turnRight.Size = new System.Drawing.Size(12, 87);
            this.turnRight.TabIndex = 7;
            this.turnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.turnRight.UseVisualStyleBackColor = true;
            // 
            // turnLeft
            // 
            this.turnLeft.Location = new System.Drawing.Point(0, 0);
            this.turnLeft.Name = "btnTurnLeft";
            this.turnLeft.Size = new System.Drawing.Size(12, 87);
            this.turnLeft.TabIndex = 6;
            this.turnLeft.Text = "tsTurnButton1";
            this.turnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.turnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(1126, 2);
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
            this.pnlBillPrint.Location = new System.Drawing.Point(959, 2);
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
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[0];
            this.btnReportConfigNew.Location = new System.Drawing.Point(103, 2);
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
            this.btnCloseNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCloseNew.DropDown = false;
            this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCloseNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseNew.Image")));
            this.btnCloseNew.ItemCollection = null;
            this.btnCloseNew.Items = null;
            this.btnCloseNew.Location = new System.Drawing.Point(3, 2);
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
            this.btnBillTaxis.Location = new System.Drawing.Point(168, 2);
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
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlNCodeResult);
            this.pnlBottom.Controls.Add(this.splitter1);
            this.pnlBottom.Controls.Add(this.tvNCode);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 89);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1077, 560);
            this.pnlBottom.TabIndex = 17;
            // 
            // pnlNCodeResult
            // 
            this.pnlNCodeResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNCodeResult.Location = new System.Drawing.Point(276, 0);
            this.pnlNCodeResult.Name = "pnlNCodeResult";
            this.pnlNCodeResult.Size = new System.Drawing.Size(801, 560);
            this.pnlNCodeResult.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(273, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 560);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // tvNCode
            // 
            this.tvNCode.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvNCode.Location = new System.Drawing.Point(0, 0);
            this.tvNCode.Name = "tvNCode";
            this.tvNCode.Size = new System.Drawing.Size(273, 560);
            this.tvNCode.TabIndex = 0;
            // 
            // BDNCodePageNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "BDNCodePageNew";
            this.Size = new System.Drawing.Size(1077, 649);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlProduction.ResumeLayout(false);
            this.pnlOperate.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSButtonPanel pnlProduction;
        private ZalveZa.Controls.TSImageButtonNew btnViewTypeNew;
        private ZalveZa.Controls.TSButtonPanel pnlOperate;
        private ZalveZa.Controls.TSImageButtonNew btnGenFormulaNew;
        private ZalveZa.Controls.TSImageButtonNew btnPromptPageNew;
        private ZalveZa.Controls.TSImageButtonNew btnTransferNew;
        private ZalveZa.Controls.TSDoubleLineShape lineShape2;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSImageButtonNew btnForbidNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnForbidNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnApproveNew;
        private ZalveZa.Controls.TSImageButtonNew btnApproveNew;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSImageButtonNew btnSaveNew;
        private ZalveZa.Controls.TSImageButtonNew btnOpenAddNew;
        private ZalveZa.Controls.TSImageButtonNew btnDeleteNew;
        private ZalveZa.Controls.TSTurnButton turnRight;
        private ZalveZa.Controls.TSTurnButton turnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnCloseNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnAccessoryNew;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlNCodeResult;
        private ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv tvNCode;
        private System.Windows.Forms.Splitter splitter1;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
    }
}
