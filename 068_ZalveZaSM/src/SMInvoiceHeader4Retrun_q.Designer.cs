namespace ZalveZa.SM
{
    partial class SMInvoiceHeader4Retrun_q
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4Retrun_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillFax = new ZalveZa.Controls.TSButtonPanel();
            this.btnFaxLogNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFaxContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFaxNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnConfirmNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnApproveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsButtonPanel1 = new ZalveZa.Controls.TSButtonPanel();
            this.btnCustomeConfirmOrder = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillFax.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.tsButtonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1012, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(1012, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.tsButtonPanel1);
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillFax);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1012, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(795, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 8;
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
            this.btnHelperButton.Location = new System.Drawing.Point(-1, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(996, 0);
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
            this.pnlMore.Location = new System.Drawing.Point(852, 2);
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
            // pnlBillFax
            // 
            this.pnlBillFax.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillFax.Controls.Add(this.btnFaxLogNew);
            this.pnlBillFax.Controls.Add(this.btnFaxContinuouslyNew);
            this.pnlBillFax.Controls.Add(this.btnFaxNew);
            this.pnlBillFax.IsMouseEnter = false;
            this.pnlBillFax.Location = new System.Drawing.Point(634, 2);
            this.pnlBillFax.Name = "pnlBillFax";
            this.pnlBillFax.PanelText = "";
            this.pnlBillFax.Size = new System.Drawing.Size(158, 81);
            this.pnlBillFax.TabIndex = 4;
            // 
            // btnFaxLogNew
            // 
            this.btnFaxLogNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFaxLogNew.ButtomText = "";
            this.btnFaxLogNew.ButtonStyle = 1;
            this.btnFaxLogNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFaxLogNew.DropDown = false;
            this.btnFaxLogNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFaxLogNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFaxLogNew.Image")));
            this.btnFaxLogNew.ItemCollection = null;
            this.btnFaxLogNew.Items = null;
            this.btnFaxLogNew.Location = new System.Drawing.Point(53, 27);
            this.btnFaxLogNew.MenuItems = null;
            this.btnFaxLogNew.Name = "btnFaxLogNew";
            this.btnFaxLogNew.Size = new System.Drawing.Size(85, 22);
            this.btnFaxLogNew.TabIndex = 4;
            this.btnFaxLogNew.UseVisualStyleBackColor = true;
            // 
            // btnFaxContinuouslyNew
            // 
            this.btnFaxContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFaxContinuouslyNew.ButtomText = "";
            this.btnFaxContinuouslyNew.ButtonStyle = 1;
            this.btnFaxContinuouslyNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFaxContinuouslyNew.DropDown = true;
            this.btnFaxContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFaxContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFaxContinuouslyNew.Image")));
            this.btnFaxContinuouslyNew.ItemCollection = null;
            this.btnFaxContinuouslyNew.Items = null;
            this.btnFaxContinuouslyNew.Location = new System.Drawing.Point(53, 2);
            this.btnFaxContinuouslyNew.MenuItems = null;
            this.btnFaxContinuouslyNew.Name = "btnFaxContinuouslyNew";
            this.btnFaxContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnFaxContinuouslyNew.TabIndex = 1;
            this.btnFaxContinuouslyNew.Text = "tsImageButtonNew1";
            this.btnFaxContinuouslyNew.UseVisualStyleBackColor = true;
            // 
            // btnFaxNew
            // 
            this.btnFaxNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFaxNew.ButtomText = "";
            this.btnFaxNew.ButtonStyle = 0;
            this.btnFaxNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFaxNew.DropDown = true;
            this.btnFaxNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFaxNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFaxNew.Image")));
            this.btnFaxNew.ItemCollection = null;
            this.btnFaxNew.Items = null;
            this.btnFaxNew.Location = new System.Drawing.Point(3, 2);
            this.btnFaxNew.MenuItems = null;
            this.btnFaxNew.Name = "btnFaxNew";
            this.btnFaxNew.Size = new System.Drawing.Size(48, 58);
            this.btnFaxNew.TabIndex = 0;
            this.btnFaxNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewContinuouslyNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintContinuouslyNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(376, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(255, 81);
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
            this.btnReportConfigNew.Location = new System.Drawing.Point(194, 2);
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
            // btnPreviewContinuouslyNew
            // 
            this.btnPreviewContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewContinuouslyNew.ButtomText = "";
            this.btnPreviewContinuouslyNew.ButtonStyle = 1;
            this.btnPreviewContinuouslyNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewContinuouslyNew.DropDown = true;
            this.btnPreviewContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewContinuouslyNew.Image")));
            this.btnPreviewContinuouslyNew.ItemCollection = null;
            this.btnPreviewContinuouslyNew.Items = null;
            this.btnPreviewContinuouslyNew.Location = new System.Drawing.Point(103, 27);
            this.btnPreviewContinuouslyNew.MenuItems = null;
            this.btnPreviewContinuouslyNew.Name = "btnPreviewContinuouslyNew";
            this.btnPreviewContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnPreviewContinuouslyNew.TabIndex = 3;
            this.btnPreviewContinuouslyNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintContinuouslyNew
            // 
            this.btnPrintContinuouslyNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintContinuouslyNew.ButtomText = "";
            this.btnPrintContinuouslyNew.ButtonStyle = 1;
            this.btnPrintContinuouslyNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintContinuouslyNew.DropDown = true;
            this.btnPrintContinuouslyNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintContinuouslyNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintContinuouslyNew.Image")));
            this.btnPrintContinuouslyNew.ItemCollection = null;
            this.btnPrintContinuouslyNew.Items = null;
            this.btnPrintContinuouslyNew.Location = new System.Drawing.Point(103, 2);
            this.btnPrintContinuouslyNew.MenuItems = null;
            this.btnPrintContinuouslyNew.Name = "btnPrintContinuouslyNew";
            this.btnPrintContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnPrintContinuouslyNew.TabIndex = 2;
            this.btnPrintContinuouslyNew.Text = "tsImageButtonNew1";
            this.btnPrintContinuouslyNew.UseVisualStyleBackColor = true;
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
            this.pnlBillOperate.Controls.Add(this.btnConfirmNew);
            this.pnlBillOperate.Controls.Add(this.btnUnApproveNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(224, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(149, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // btnConfirmNew
            // 
            this.btnConfirmNew.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirmNew.ButtomText = "";
            this.btnConfirmNew.ButtonStyle = 0;
            this.btnConfirmNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnConfirmNew.DropDown = false;
            this.btnConfirmNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnConfirmNew.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirmNew.Image")));
            this.btnConfirmNew.ItemCollection = null;
            this.btnConfirmNew.Items = null;
            this.btnConfirmNew.Location = new System.Drawing.Point(3, 2);
            this.btnConfirmNew.MenuItems = null;
            this.btnConfirmNew.Name = "btnConfirmNew";
            this.btnConfirmNew.Size = new System.Drawing.Size(58, 58);
            this.btnConfirmNew.TabIndex = 2;
            this.btnConfirmNew.Text = "tsImageButtonNew1";
            this.btnConfirmNew.UseVisualStyleBackColor = true;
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
            this.btnUnApproveNew.Location = new System.Drawing.Point(63, 2);
            this.btnUnApproveNew.MenuItems = null;
            this.btnUnApproveNew.Name = "btnUnApproveNew";
            this.btnUnApproveNew.Size = new System.Drawing.Size(83, 58);
            this.btnUnApproveNew.TabIndex = 1;
            this.btnUnApproveNew.UseVisualStyleBackColor = true;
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
            // tsButtonPanel1
            // 
            this.tsButtonPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tsButtonPanel1.Controls.Add(this.btnCustomeConfirmOrder);
            this.tsButtonPanel1.IsMouseEnter = false;
            this.tsButtonPanel1.Location = new System.Drawing.Point(909, 2);
            this.tsButtonPanel1.Name = "tsButtonPanel1";
            this.tsButtonPanel1.PanelText = "";
            this.tsButtonPanel1.Size = new System.Drawing.Size(150, 81);
            this.tsButtonPanel1.TabIndex = 9;
            // 
            // btnCustomeConfirmOrder
            // 
            this.btnCustomeConfirmOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnCustomeConfirmOrder.ButtomText = "";
            this.btnCustomeConfirmOrder.ButtonStyle = 0;
            this.btnCustomeConfirmOrder.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCustomeConfirmOrder.DropDown = true;
            this.btnCustomeConfirmOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCustomeConfirmOrder.Image = ((System.Drawing.Image)(resources.GetObject("btnCustomeConfirmOrder.Image")));
            this.btnCustomeConfirmOrder.ItemCollection = null;
            this.btnCustomeConfirmOrder.Items = null;
            this.btnCustomeConfirmOrder.Location = new System.Drawing.Point(3, 2);
            this.btnCustomeConfirmOrder.MenuItems = null;
            this.btnCustomeConfirmOrder.Name = "btnCustomeConfirmOrder";
            this.btnCustomeConfirmOrder.Size = new System.Drawing.Size(144, 58);
            this.btnCustomeConfirmOrder.TabIndex = 0;
            this.btnCustomeConfirmOrder.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceHeader4Retrun_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4Retrun_q";
            this.Size = new System.Drawing.Size(1012, 547);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillFax.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.tsButtonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillFax;
        private ZalveZa.Controls.TSImageButtonNew btnFaxLogNew;
        private ZalveZa.Controls.TSImageButtonNew btnFaxContinuouslyNew;
        private ZalveZa.Controls.TSImageButtonNew btnFaxNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewContinuouslyNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintContinuouslyNew;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnConfirmNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnApproveNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private ZalveZa.Controls.TSButtonPanel tsButtonPanel1;
        private ZalveZa.Controls.TSImageButtonNew btnCustomeConfirmOrder;
    }
}
