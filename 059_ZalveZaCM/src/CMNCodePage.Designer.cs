namespace ZalveZa.CM
{
    partial class CMNCodePage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMNCodePage));
            this.pnlCustomer = new System.Windows.Forms.Panel();
            this.pnlCustomerTitle = new System.Windows.Forms.Panel();
            this.lblSelectItem = new System.Windows.Forms.Label();
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnBorderFormual = new ZalveZa.Controls.TSImageButtonNew();
            this.btnGenFormula = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMeterialConfig = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFormulaMultiEdit = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBatchDelParam = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBatchAddParam = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTransferNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOpenAddNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnForbidNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnForbidNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSaveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnApproveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDeleteNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnApproveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.btnDetailTypeNew = new System.Windows.Forms.ToolStripButton();
            this.btnImageTypeNew = new System.Windows.Forms.ToolStripButton();
            this.btnBigImageTypeNew = new System.Windows.Forms.ToolStripButton();
            this.pnlCustomer.SuspendLayout();
            this.pnlCustomerTitle.SuspendLayout();
            this.pnlButtonNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1414, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(1414, 40);
            // 
            // pnlCustomer
            // 
            this.pnlCustomer.Controls.Add(this.pnlCustomerTitle);
            this.pnlCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCustomer.Location = new System.Drawing.Point(0, 84);
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlCustomer.Size = new System.Drawing.Size(1414, 480);
            this.pnlCustomer.TabIndex = 13;
            // 
            // pnlCustomerTitle
            // 
            this.pnlCustomerTitle.Controls.Add(this.lblSelectItem);
            this.pnlCustomerTitle.Controls.Add(this.pnlButtonNew);
            this.pnlCustomerTitle.Controls.Add(this.lblTitle);
            this.pnlCustomerTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCustomerTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlCustomerTitle.Name = "pnlCustomerTitle";
            this.pnlCustomerTitle.Size = new System.Drawing.Size(1414, 74);
            this.pnlCustomerTitle.TabIndex = 0;
            // 
            // lblSelectItem
            // 
            this.lblSelectItem.AutoSize = true;
            this.lblSelectItem.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectItem.Location = new System.Drawing.Point(114, 17);
            this.lblSelectItem.Name = "lblSelectItem";
            this.lblSelectItem.Size = new System.Drawing.Size(0, 14);
            this.lblSelectItem.TabIndex = 1;
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.btnBorderFormual);
            this.pnlButtonNew.Controls.Add(this.btnGenFormula);
            this.pnlButtonNew.Controls.Add(this.btnMeterialConfig);
            this.pnlButtonNew.Controls.Add(this.btnFormulaMultiEdit);
            this.pnlButtonNew.Controls.Add(this.btnBatchDelParam);
            this.pnlButtonNew.Controls.Add(this.btnBatchAddParam);
            this.pnlButtonNew.Controls.Add(this.btnTransferNew);
            this.pnlButtonNew.Controls.Add(this.btnOpenAddNew);
            this.pnlButtonNew.Controls.Add(this.btnUnForbidNew);
            this.pnlButtonNew.Controls.Add(this.btnForbidNew);
            this.pnlButtonNew.Controls.Add(this.btnSaveNew);
            this.pnlButtonNew.Controls.Add(this.btnUnApproveNew);
            this.pnlButtonNew.Controls.Add(this.btnDeleteNew);
            this.pnlButtonNew.Controls.Add(this.btnApproveNew);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtonNew.Location = new System.Drawing.Point(108, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1306, 74);
            this.pnlButtonNew.TabIndex = 15;
            // 
            // btnBorderFormual
            // 
            this.btnBorderFormual.BackColor = System.Drawing.Color.Transparent;
            this.btnBorderFormual.ButtomText = "";
            this.btnBorderFormual.ButtonStyle = 0;
            this.btnBorderFormual.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBorderFormual.DropDown = false;
            this.btnBorderFormual.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBorderFormual.Image = ((System.Drawing.Image)(resources.GetObject("btnBorderFormual.Image")));
            this.btnBorderFormual.ItemCollection = null;
            this.btnBorderFormual.Items = null;
            this.btnBorderFormual.Location = new System.Drawing.Point(780, 9);
            this.btnBorderFormual.MenuItems = null;
            this.btnBorderFormual.Name = "btnBorderFormual";
            this.btnBorderFormual.Size = new System.Drawing.Size(58, 58);
            this.btnBorderFormual.TabIndex = 42;
            this.btnBorderFormual.Text = "tsImageButtonNew1";
            this.btnBorderFormual.UseVisualStyleBackColor = true;
            // 
            // btnGenFormula
            // 
            this.btnGenFormula.BackColor = System.Drawing.Color.Transparent;
            this.btnGenFormula.ButtomText = "";
            this.btnGenFormula.ButtonStyle = 0;
            this.btnGenFormula.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnGenFormula.DropDown = false;
            this.btnGenFormula.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnGenFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnGenFormula.Image")));
            this.btnGenFormula.ItemCollection = null;
            this.btnGenFormula.Items = null;
            this.btnGenFormula.Location = new System.Drawing.Point(719, 9);
            this.btnGenFormula.MenuItems = null;
            this.btnGenFormula.Name = "btnGenFormula";
            this.btnGenFormula.Size = new System.Drawing.Size(58, 58);
            this.btnGenFormula.TabIndex = 41;
            this.btnGenFormula.Text = "tsImageButtonNew1";
            this.btnGenFormula.UseVisualStyleBackColor = true;
            // 
            // btnMeterialConfig
            // 
            this.btnMeterialConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnMeterialConfig.ButtomText = "";
            this.btnMeterialConfig.ButtonStyle = 0;
            this.btnMeterialConfig.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMeterialConfig.DropDown = false;
            this.btnMeterialConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMeterialConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterialConfig.Image")));
            this.btnMeterialConfig.ItemCollection = null;
            this.btnMeterialConfig.Items = null;
            this.btnMeterialConfig.Location = new System.Drawing.Point(633, 9);
            this.btnMeterialConfig.MenuItems = null;
            this.btnMeterialConfig.Name = "btnMeterialConfig";
            this.btnMeterialConfig.Size = new System.Drawing.Size(83, 58);
            this.btnMeterialConfig.TabIndex = 40;
            this.btnMeterialConfig.Text = "tsImageButtonNew1";
            this.btnMeterialConfig.UseVisualStyleBackColor = true;
            // 
            // btnFormulaMultiEdit
            // 
            this.btnFormulaMultiEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnFormulaMultiEdit.ButtomText = "";
            this.btnFormulaMultiEdit.ButtonStyle = 0;
            this.btnFormulaMultiEdit.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFormulaMultiEdit.DropDown = false;
            this.btnFormulaMultiEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFormulaMultiEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnFormulaMultiEdit.Image")));
            this.btnFormulaMultiEdit.ItemCollection = null;
            this.btnFormulaMultiEdit.Items = null;
            this.btnFormulaMultiEdit.Location = new System.Drawing.Point(547, 9);
            this.btnFormulaMultiEdit.MenuItems = null;
            this.btnFormulaMultiEdit.Name = "btnFormulaMultiEdit";
            this.btnFormulaMultiEdit.Size = new System.Drawing.Size(83, 58);
            this.btnFormulaMultiEdit.TabIndex = 31;
            this.btnFormulaMultiEdit.Text = "tsImageButtonNew1";
            this.btnFormulaMultiEdit.UseVisualStyleBackColor = true;
            // 
            // btnBatchDelParam
            // 
            this.btnBatchDelParam.BackColor = System.Drawing.Color.Transparent;
            this.btnBatchDelParam.ButtomText = "";
            this.btnBatchDelParam.ButtonStyle = 0;
            this.btnBatchDelParam.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBatchDelParam.DropDown = false;
            this.btnBatchDelParam.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBatchDelParam.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchDelParam.Image")));
            this.btnBatchDelParam.ItemCollection = null;
            this.btnBatchDelParam.Items = null;
            this.btnBatchDelParam.Location = new System.Drawing.Point(474, 9);
            this.btnBatchDelParam.MenuItems = null;
            this.btnBatchDelParam.Name = "btnBatchDelParam";
            this.btnBatchDelParam.Size = new System.Drawing.Size(83, 58);
            this.btnBatchDelParam.TabIndex = 39;
            this.btnBatchDelParam.Text = "tsImageButtonNew1";
            this.btnBatchDelParam.UseVisualStyleBackColor = true;
            // 
            // btnBatchAddParam
            // 
            this.btnBatchAddParam.BackColor = System.Drawing.Color.Transparent;
            this.btnBatchAddParam.ButtomText = "";
            this.btnBatchAddParam.ButtonStyle = 0;
            this.btnBatchAddParam.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBatchAddParam.DropDown = false;
            this.btnBatchAddParam.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBatchAddParam.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchAddParam.Image")));
            this.btnBatchAddParam.ItemCollection = null;
            this.btnBatchAddParam.Items = null;
            this.btnBatchAddParam.Location = new System.Drawing.Point(399, 9);
            this.btnBatchAddParam.MenuItems = null;
            this.btnBatchAddParam.Name = "btnBatchAddParam";
            this.btnBatchAddParam.Size = new System.Drawing.Size(83, 58);
            this.btnBatchAddParam.TabIndex = 38;
            this.btnBatchAddParam.Text = "tsImageButtonNew1";
            this.btnBatchAddParam.UseVisualStyleBackColor = true;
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
            this.btnTransferNew.Location = new System.Drawing.Point(356, 9);
            this.btnTransferNew.MenuItems = null;
            this.btnTransferNew.Name = "btnTransferNew";
            this.btnTransferNew.Size = new System.Drawing.Size(48, 58);
            this.btnTransferNew.TabIndex = 37;
            this.btnTransferNew.Text = "tsImageButtonNew1";
            this.btnTransferNew.UseVisualStyleBackColor = true;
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
            this.btnOpenAddNew.Location = new System.Drawing.Point(15, 9);
            this.btnOpenAddNew.MenuItems = null;
            this.btnOpenAddNew.Name = "btnOpenAddNew";
            this.btnOpenAddNew.Size = new System.Drawing.Size(48, 58);
            this.btnOpenAddNew.TabIndex = 26;
            this.btnOpenAddNew.Text = "tsImageButtonNew1";
            this.btnOpenAddNew.UseVisualStyleBackColor = true;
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
            this.btnUnForbidNew.Location = new System.Drawing.Point(305, 9);
            this.btnUnForbidNew.MenuItems = null;
            this.btnUnForbidNew.Name = "btnUnForbidNew";
            this.btnUnForbidNew.Size = new System.Drawing.Size(58, 58);
            this.btnUnForbidNew.TabIndex = 36;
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
            this.btnForbidNew.Location = new System.Drawing.Point(263, 9);
            this.btnForbidNew.MenuItems = null;
            this.btnForbidNew.Name = "btnForbidNew";
            this.btnForbidNew.Size = new System.Drawing.Size(48, 58);
            this.btnForbidNew.TabIndex = 35;
            this.btnForbidNew.Text = "tsImageButtonNew1";
            this.btnForbidNew.UseVisualStyleBackColor = true;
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
            this.btnSaveNew.Location = new System.Drawing.Point(62, 9);
            this.btnSaveNew.MenuItems = null;
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(48, 58);
            this.btnSaveNew.TabIndex = 28;
            this.btnSaveNew.Text = "tsImageButtonNew1";
            this.btnSaveNew.UseVisualStyleBackColor = true;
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
            this.btnUnApproveNew.Location = new System.Drawing.Point(206, 9);
            this.btnUnApproveNew.MenuItems = null;
            this.btnUnApproveNew.Name = "btnUnApproveNew";
            this.btnUnApproveNew.Size = new System.Drawing.Size(58, 58);
            this.btnUnApproveNew.TabIndex = 33;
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
            this.btnDeleteNew.Location = new System.Drawing.Point(108, 9);
            this.btnDeleteNew.MenuItems = null;
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
            this.btnDeleteNew.TabIndex = 32;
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
            this.btnApproveNew.Location = new System.Drawing.Point(156, 9);
            this.btnApproveNew.MenuItems = null;
            this.btnApproveNew.Name = "btnApproveNew";
            this.btnApproveNew.Size = new System.Drawing.Size(48, 58);
            this.btnApproveNew.TabIndex = 30;
            this.btnApproveNew.Text = "tsImageButtonNew1";
            this.btnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(841, -5);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 13;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Direction2;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, -3);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 12;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Direction1;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(125)))), ((int)(((byte)(208)))));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(108, 74);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "标题";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tsbtnGenReportTemp
            // 
            this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
            this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
            this.tsbtnGenReportTemp.Text = "";
            // 
            // btnDetailTypeNew
            // 
            this.btnDetailTypeNew.Name = "btnDetailTypeNew";
            this.btnDetailTypeNew.Size = new System.Drawing.Size(23, 23);
            this.btnDetailTypeNew.Text = "";
            // 
            // btnImageTypeNew
            // 
            this.btnImageTypeNew.Name = "btnImageTypeNew";
            this.btnImageTypeNew.Size = new System.Drawing.Size(23, 23);
            this.btnImageTypeNew.Text = "";
            // 
            // btnBigImageTypeNew
            // 
            this.btnBigImageTypeNew.Name = "btnBigImageTypeNew";
            this.btnBigImageTypeNew.Size = new System.Drawing.Size(23, 23);
            this.btnBigImageTypeNew.Text = "";
            // 
            // CMNCodePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCustomer);
            this.Name = "CMNCodePage";
            this.Size = new System.Drawing.Size(1414, 564);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlCustomer, 0);
            this.pnlCustomer.ResumeLayout(false);
            this.pnlCustomerTitle.ResumeLayout(false);
            this.pnlCustomerTitle.PerformLayout();
            this.pnlButtonNew.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCustomer;
        private System.Windows.Forms.Panel pnlCustomerTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSelectItem;
        private System.Windows.Forms.Panel pnlButtonNew;
        private System.Windows.Forms.ToolStripButton btnDetailTypeNew;
        private System.Windows.Forms.ToolStripButton btnImageTypeNew;
        private System.Windows.Forms.ToolStripButton btnBigImageTypeNew;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        public ZalveZa.Controls.TSImageButtonNew btnFormulaMultiEdit;
        public ZalveZa.Controls.TSImageButtonNew btnBatchDelParam;//批量删除
        public ZalveZa.Controls.TSImageButtonNew btnBatchAddParam;//批量添加
        public ZalveZa.Controls.TSImageButtonNew btnTransferNew;
        public ZalveZa.Controls.TSImageButtonNew btnOpenAddNew;//添加
        public ZalveZa.Controls.TSImageButtonNew btnUnForbidNew;
        public ZalveZa.Controls.TSImageButtonNew btnForbidNew;
        public ZalveZa.Controls.TSImageButtonNew btnSaveNew;
        public ZalveZa.Controls.TSImageButtonNew btnUnApproveNew;
        public ZalveZa.Controls.TSImageButtonNew btnDeleteNew;
        public ZalveZa.Controls.TSImageButtonNew btnApproveNew;
        public ZalveZa.Controls.TSImageButtonNew btnGenFormula;//生成公式
        public ZalveZa.Controls.TSImageButtonNew btnMeterialConfig;//物料组件配置
        public ZalveZa.Controls.TSImageButtonNew btnBorderFormual;
    }
}
