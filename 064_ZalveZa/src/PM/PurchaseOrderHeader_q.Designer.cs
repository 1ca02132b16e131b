namespace ZalveZa.PM
{
    partial class PurchaseOrderHeader_q
    {
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseOrderHeader_q));
			this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
			this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
			this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
			this.pnlButtonNew = new System.Windows.Forms.Panel();
			this.pnlBillFax = new ZalveZa.Controls.TSButtonPanel();
			this.btnFaxLogNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnFaxContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnFaxNew = new ZalveZa.Controls.TSImageButtonNew();
			this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
			this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnPreviewContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnPrintContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
			this.pnlBatchOperate = new ZalveZa.Controls.TSButtonPanel();
			this.btnBatchUnApprove = new ZalveZa.Controls.TSImageButtonNew();
			this.btnBatchApprove = new ZalveZa.Controls.TSImageButtonNew();
			this.btnBatchDelete = new ZalveZa.Controls.TSImageButtonNew();
			this.pnlStockBillOperate = new ZalveZa.Controls.TSButtonPanel();
			this.btnCreateStockBill = new ZalveZa.Controls.TSImageButtonNew();
			this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
			this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
			this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
			this.btnAddFitting = new ZalveZa.Controls.TSImageButtonNew();
			this.btnAddGlass = new ZalveZa.Controls.TSImageButtonNew();
			this.btnAddMeterial = new ZalveZa.Controls.TSImageButtonNew();
			this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
			this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
			this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
			this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
			this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
			this.dockContainer = new ZalveZa.Jalnelia.Public.Docking.DockContainer();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.gbL2 = new System.Windows.Forms.GroupBox();
			this.supplierInfoControl = new ZalveZa.PM.Controls.CtlSupplierInfo();
			this.splLeft = new System.Windows.Forms.Splitter();
			this.gbL1 = new System.Windows.Forms.GroupBox();
			this.criteriaControl = new ZalveZa.PM.Controls.PurchaseHeaderCriterial();
			this.splMain = new System.Windows.Forms.Splitter();
			this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
			this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
			this.pnlButtonNew.SuspendLayout();
			this.pnlBillFax.SuspendLayout();
			this.pnlBillPrint.SuspendLayout();
			this.pnlBatchOperate.SuspendLayout();
			this.pnlStockBillOperate.SuspendLayout();
			this.pnlBillOperate.SuspendLayout();
			this.pnlQuery.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.gbL2.SuspendLayout();
			this.gbL1.SuspendLayout();
			this.pnlMore.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTitle
			// 
			this.pnlTitle.Location = new System.Drawing.Point(224, 129);
			this.pnlTitle.Size = new System.Drawing.Size(994, 44);
			// 
			// pnlButton
			// 
			this.pnlButton.Location = new System.Drawing.Point(224, 89);
			this.pnlButton.Size = new System.Drawing.Size(994, 40);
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
			// tsbtnGenReportTemp
			// 
			this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
			this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
			this.tsbtnGenReportTemp.Text = "";
			// 
			// pnlButtonNew
			// 
			this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
			this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlButtonNew.Controls.Add(this.pnlMore);
			this.pnlButtonNew.Controls.Add(this.pnlBillFax);
			this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
			this.pnlButtonNew.Controls.Add(this.pnlBatchOperate);
			this.pnlButtonNew.Controls.Add(this.pnlStockBillOperate);
			this.pnlButtonNew.Controls.Add(this.btnTurnRight);
			this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
			this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
			this.pnlButtonNew.Controls.Add(this.pnlQuery);
			this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
			this.pnlButtonNew.Name = "pnlButtonNew";
			this.pnlButtonNew.Size = new System.Drawing.Size(1218, 89);
			this.pnlButtonNew.TabIndex = 13;
			// 
			// pnlBillFax
			// 
			this.pnlBillFax.BackColor = System.Drawing.Color.Transparent;
			this.pnlBillFax.Controls.Add(this.btnFaxLogNew);
			this.pnlBillFax.Controls.Add(this.btnFaxContinuouslyNew);
			this.pnlBillFax.Controls.Add(this.btnFaxNew);
			this.pnlBillFax.IsMouseEnter = false;
			this.pnlBillFax.Location = new System.Drawing.Point(1002, 2);
			this.pnlBillFax.Name = "pnlBillFax";
			this.pnlBillFax.PanelText = "";
			this.pnlBillFax.Size = new System.Drawing.Size(158, 81);
			this.pnlBillFax.TabIndex = 9;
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
			this.pnlBillPrint.Location = new System.Drawing.Point(744, 2);
			this.pnlBillPrint.Name = "pnlBillPrint";
			this.pnlBillPrint.PanelText = "";
			this.pnlBillPrint.Size = new System.Drawing.Size(255, 81);
			this.pnlBillPrint.TabIndex = 8;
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
			this.btnReportConfigNew.Location = new System.Drawing.Point(194, 4);
			this.btnReportConfigNew.MenuItems = null;
			this.btnReportConfigNew.Name = "btnReportConfigNew";
			this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
			this.btnReportConfigNew.TabIndex = 5;
			this.btnReportConfigNew.UseVisualStyleBackColor = true;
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
			// pnlBatchOperate
			// 
			this.pnlBatchOperate.BackColor = System.Drawing.Color.Transparent;
			this.pnlBatchOperate.Controls.Add(this.btnBatchUnApprove);
			this.pnlBatchOperate.Controls.Add(this.btnBatchApprove);
			this.pnlBatchOperate.Controls.Add(this.btnBatchDelete);
			this.pnlBatchOperate.IsMouseEnter = false;
			this.pnlBatchOperate.Location = new System.Drawing.Point(460, 2);
			this.pnlBatchOperate.Name = "pnlBatchOperate";
			this.pnlBatchOperate.PanelText = "";
			this.pnlBatchOperate.Size = new System.Drawing.Size(178, 81);
			this.pnlBatchOperate.TabIndex = 8;
			// 
			// btnBatchUnApprove
			// 
			this.btnBatchUnApprove.BackColor = System.Drawing.Color.Transparent;
			this.btnBatchUnApprove.ButtomText = "";
			this.btnBatchUnApprove.ButtonStyle = 1;
			this.btnBatchUnApprove.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
			this.btnBatchUnApprove.DropDown = false;
			this.btnBatchUnApprove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.btnBatchUnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchUnApprove.Image")));
			this.btnBatchUnApprove.ItemCollection = null;
			this.btnBatchUnApprove.Items = null;
			this.btnBatchUnApprove.Location = new System.Drawing.Point(78, 30);
			this.btnBatchUnApprove.MenuItems = null;
			this.btnBatchUnApprove.Name = "btnBatchUnApprove";
			this.btnBatchUnApprove.Size = new System.Drawing.Size(97, 22);
			this.btnBatchUnApprove.TabIndex = 7;
			this.btnBatchUnApprove.UseVisualStyleBackColor = true;
			this.btnBatchUnApprove.Click += new System.EventHandler(this.btnUnApprove_Click);
			// 
			// btnBatchApprove
			// 
			this.btnBatchApprove.BackColor = System.Drawing.Color.Transparent;
			this.btnBatchApprove.ButtomText = "";
			this.btnBatchApprove.ButtonStyle = 1;
			this.btnBatchApprove.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
			this.btnBatchApprove.DropDown = false;
			this.btnBatchApprove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.btnBatchApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchApprove.Image")));
			this.btnBatchApprove.ItemCollection = null;
			this.btnBatchApprove.Items = null;
			this.btnBatchApprove.Location = new System.Drawing.Point(79, 2);
			this.btnBatchApprove.MenuItems = null;
			this.btnBatchApprove.Name = "btnBatchApprove";
			this.btnBatchApprove.Size = new System.Drawing.Size(97, 22);
			this.btnBatchApprove.TabIndex = 6;
			this.btnBatchApprove.UseVisualStyleBackColor = true;
			this.btnBatchApprove.Click += new System.EventHandler(this.btnApprove_Click);
			// 
			// btnBatchDelete
			// 
			this.btnBatchDelete.BackColor = System.Drawing.Color.Transparent;
			this.btnBatchDelete.ButtomText = "";
			this.btnBatchDelete.ButtonStyle = 0;
			this.btnBatchDelete.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
			this.btnBatchDelete.DropDown = false;
			this.btnBatchDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.btnBatchDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchDelete.Image")));
			this.btnBatchDelete.ItemCollection = null;
			this.btnBatchDelete.Items = null;
			this.btnBatchDelete.Location = new System.Drawing.Point(3, 2);
			this.btnBatchDelete.MenuItems = null;
			this.btnBatchDelete.Name = "btnBatchDelete";
			this.btnBatchDelete.Size = new System.Drawing.Size(70, 58);
			this.btnBatchDelete.TabIndex = 5;
			this.btnBatchDelete.UseVisualStyleBackColor = true;
			// 
			// pnlStockBillOperate
			// 
			this.pnlStockBillOperate.BackColor = System.Drawing.Color.Transparent;
			this.pnlStockBillOperate.Controls.Add(this.btnCreateStockBill);
			this.pnlStockBillOperate.IsMouseEnter = false;
			this.pnlStockBillOperate.Location = new System.Drawing.Point(641, 2);
			this.pnlStockBillOperate.Name = "pnlStockBillOperate";
			this.pnlStockBillOperate.PanelText = "";
			this.pnlStockBillOperate.Size = new System.Drawing.Size(100, 81);
			this.pnlStockBillOperate.TabIndex = 8;
			// 
			// btnCreateStockBill
			// 
			this.btnCreateStockBill.BackColor = System.Drawing.Color.Transparent;
			this.btnCreateStockBill.ButtomText = "";
			this.btnCreateStockBill.ButtonStyle = 0;
			this.btnCreateStockBill.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
			this.btnCreateStockBill.DropDown = false;
			this.btnCreateStockBill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.btnCreateStockBill.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateStockBill.Image")));
			this.btnCreateStockBill.ItemCollection = null;
			this.btnCreateStockBill.Items = null;
			this.btnCreateStockBill.Location = new System.Drawing.Point(3, 2);
			this.btnCreateStockBill.MenuItems = null;
			this.btnCreateStockBill.Name = "btnCreateStockBill";
			this.btnCreateStockBill.Size = new System.Drawing.Size(95, 58);
			this.btnCreateStockBill.TabIndex = 5;
			this.btnCreateStockBill.UseVisualStyleBackColor = true;
			this.btnCreateStockBill.Click += new System.EventHandler(this.tsbCreateStockBill_Click);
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
			// pnlBillOperate
			// 
			this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
			this.pnlBillOperate.Controls.Add(this.btnAddFitting);
			this.pnlBillOperate.Controls.Add(this.btnAddGlass);
			this.pnlBillOperate.Controls.Add(this.btnAddMeterial);
			this.pnlBillOperate.IsMouseEnter = false;
			this.pnlBillOperate.Location = new System.Drawing.Point(224, 2);
			this.pnlBillOperate.Name = "pnlBillOperate";
			this.pnlBillOperate.PanelText = "";
			this.pnlBillOperate.Size = new System.Drawing.Size(233, 81);
			this.pnlBillOperate.TabIndex = 2;
			// 
			// btnAddFitting
			// 
			this.btnAddFitting.BackColor = System.Drawing.Color.Transparent;
			this.btnAddFitting.ButtomText = "";
			this.btnAddFitting.ButtonStyle = 0;
			this.btnAddFitting.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
			this.btnAddFitting.DropDown = false;
			this.btnAddFitting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.btnAddFitting.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFitting.Image")));
			this.btnAddFitting.ItemCollection = null;
			this.btnAddFitting.Items = null;
			this.btnAddFitting.Location = new System.Drawing.Point(155, 2);
			this.btnAddFitting.MenuItems = null;
			this.btnAddFitting.Name = "btnAddFitting";
			this.btnAddFitting.Size = new System.Drawing.Size(70, 58);
			this.btnAddFitting.TabIndex = 7;
			this.btnAddFitting.UseVisualStyleBackColor = true;
			this.btnAddFitting.Click += new System.EventHandler(this.btnNewAccessPurchaseOrder_Click);
			// 
			// btnAddGlass
			// 
			this.btnAddGlass.BackColor = System.Drawing.Color.Transparent;
			this.btnAddGlass.ButtomText = "";
			this.btnAddGlass.ButtonStyle = 0;
			this.btnAddGlass.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
			this.btnAddGlass.DropDown = false;
			this.btnAddGlass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.btnAddGlass.Image = ((System.Drawing.Image)(resources.GetObject("btnAddGlass.Image")));
			this.btnAddGlass.ItemCollection = null;
			this.btnAddGlass.Items = null;
			this.btnAddGlass.Location = new System.Drawing.Point(79, 2);
			this.btnAddGlass.MenuItems = null;
			this.btnAddGlass.Name = "btnAddGlass";
			this.btnAddGlass.Size = new System.Drawing.Size(70, 58);
			this.btnAddGlass.TabIndex = 6;
			this.btnAddGlass.UseVisualStyleBackColor = true;
			this.btnAddGlass.Click += new System.EventHandler(this.btnNewGlassPurchaseOrder_Click);
			// 
			// btnAddMeterial
			// 
			this.btnAddMeterial.BackColor = System.Drawing.Color.Transparent;
			this.btnAddMeterial.ButtomText = "";
			this.btnAddMeterial.ButtonStyle = 0;
			this.btnAddMeterial.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
			this.btnAddMeterial.DropDown = false;
			this.btnAddMeterial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.btnAddMeterial.Image = ((System.Drawing.Image)(resources.GetObject("btnAddMeterial.Image")));
			this.btnAddMeterial.ItemCollection = null;
			this.btnAddMeterial.Items = null;
			this.btnAddMeterial.Location = new System.Drawing.Point(3, 2);
			this.btnAddMeterial.MenuItems = null;
			this.btnAddMeterial.Name = "btnAddMeterial";
			this.btnAddMeterial.Size = new System.Drawing.Size(70, 58);
			this.btnAddMeterial.TabIndex = 5;
			this.btnAddMeterial.UseVisualStyleBackColor = true;
			this.btnAddMeterial.Click += new System.EventHandler(this.btnNewAluPurchaseOrder_Click);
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
			this.btnRefreshNew.Click += new System.EventHandler(this.tsmQuery_Click);
			// 
			// dockContainer
			// 
			this.dockContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(118)))), ((int)(((byte)(118)))));
			this.dockContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockContainer.Location = new System.Drawing.Point(221, 89);
			this.dockContainer.Name = "dockContainer";
			this.dockContainer.Size = new System.Drawing.Size(997, 464);
			this.dockContainer.TabIndex = 15;
			// 
			// pnlLeft
			// 
			this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
			this.pnlLeft.Controls.Add(this.gbL2);
			this.pnlLeft.Controls.Add(this.splLeft);
			this.pnlLeft.Controls.Add(this.gbL1);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 89);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(221, 464);
			this.pnlLeft.TabIndex = 17;
			// 
			// gbL2
			// 
			this.gbL2.Controls.Add(this.supplierInfoControl);
			this.gbL2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbL2.Location = new System.Drawing.Point(0, 288);
			this.gbL2.Name = "gbL2";
			this.gbL2.Size = new System.Drawing.Size(221, 176);
			this.gbL2.TabIndex = 18;
			this.gbL2.TabStop = false;
			this.gbL2.Text = "供应商信息";
			// 
			// supplierInfoControl
			// 
			this.supplierInfoControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
			this.supplierInfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.supplierInfoControl.Location = new System.Drawing.Point(3, 17);
			this.supplierInfoControl.Name = "ctlSupplierInfo1";
			this.supplierInfoControl.Size = new System.Drawing.Size(215, 156);
			this.supplierInfoControl.TabIndex = 16;
			// 
			// splLeft
			// 
			this.splLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
			this.splLeft.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splLeft.Dock = System.Windows.Forms.DockStyle.Top;
			this.splLeft.Location = new System.Drawing.Point(0, 285);
			this.splLeft.Name = "splLeft";
			this.splLeft.Size = new System.Drawing.Size(221, 3);
			this.splLeft.TabIndex = 15;
			this.splLeft.TabStop = false;
			// 
			// gbL1
			// 
			this.gbL1.Controls.Add(this.criteriaControl);
			this.gbL1.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbL1.Location = new System.Drawing.Point(0, 0);
			this.gbL1.Name = "gbL1";
			this.gbL1.Size = new System.Drawing.Size(221, 285);
			this.gbL1.TabIndex = 17;
			this.gbL1.TabStop = false;
			this.gbL1.Text = "快速过滤";
			// 
			// criteriaControl
			// 
			this.criteriaControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
			this.criteriaControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.criteriaControl.Location = new System.Drawing.Point(3, 17);
			this.criteriaControl.Name = "purchaseHeaderCriterial1";
			this.criteriaControl.Size = new System.Drawing.Size(215, 265);
			this.criteriaControl.TabIndex = 14;
			this.criteriaControl.QueryCirterialEvent += new ZalveZa.PM.IEventArgs.QueryCirterialEventHendler(this.ctlCriterial_QueryCirterialEvent);
			// 
			// splMain
			// 
			this.splMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.splMain.Location = new System.Drawing.Point(221, 89);
			this.splMain.Name = "splMain";
			this.splMain.Size = new System.Drawing.Size(3, 464);
			this.splMain.TabIndex = 18;
			this.splMain.TabStop = false;
			// 
			// pnlMore
			// 
			this.pnlMore.BackColor = System.Drawing.Color.Transparent;
			this.pnlMore.Controls.Add(this.btnMoreNew);
			this.pnlMore.IsMouseEnter = false;
			this.pnlMore.Location = new System.Drawing.Point(1164, 2);
			this.pnlMore.Name = "pnlMore";
			this.pnlMore.PanelText = "";
			this.pnlMore.Size = new System.Drawing.Size(57, 81);
			this.pnlMore.TabIndex = 10;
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
			this.btnMoreNew.Location = new System.Drawing.Point(4, 1);
			this.btnMoreNew.MenuItems = null;
			this.btnMoreNew.Name = "btnMoreNew";
			this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
			this.btnMoreNew.TabIndex = 0;
			this.btnMoreNew.UseVisualStyleBackColor = true;
			// 
			// PurchaseOrderHeader_q
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splMain);
			this.Controls.Add(this.dockContainer);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlButtonNew);
			this.Name = "PurchaseOrderHeader_q";
			this.Size = new System.Drawing.Size(1218, 553);
			this.Controls.SetChildIndex(this.pnlButtonNew, 0);
			this.Controls.SetChildIndex(this.pnlLeft, 0);
			this.Controls.SetChildIndex(this.dockContainer, 0);
			this.Controls.SetChildIndex(this.splMain, 0);
			this.Controls.SetChildIndex(this.pnlButton, 0);
			this.Controls.SetChildIndex(this.pnlTitle, 0);
			this.pnlButtonNew.ResumeLayout(false);
			this.pnlBillFax.ResumeLayout(false);
			this.pnlBillPrint.ResumeLayout(false);
			this.pnlBatchOperate.ResumeLayout(false);
			this.pnlStockBillOperate.ResumeLayout(false);
			this.pnlBillOperate.ResumeLayout(false);
			this.pnlQuery.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.gbL2.ResumeLayout(false);
			this.gbL1.ResumeLayout(false);
			this.pnlMore.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		#endregion

		private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
		private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
		private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
		private System.Windows.Forms.Panel pnlButtonNew;
		private ZalveZa.Controls.TSButtonPanel pnlBillFax;
		private ZalveZa.Controls.TSImageButtonNew btnFaxLogNew;
		private ZalveZa.Controls.TSImageButtonNew btnFaxContinuouslyNew;
		private ZalveZa.Controls.TSImageButtonNew btnFaxNew;
		private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
		private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
		private ZalveZa.Controls.TSImageButtonNew btnPreviewContinuouslyNew;
		private ZalveZa.Controls.TSImageButtonNew btnPrintContinuouslyNew;
		private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
		private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
		private ZalveZa.Controls.TSButtonPanel pnlBatchOperate;
		private ZalveZa.Controls.TSImageButtonNew btnBatchUnApprove;
		private ZalveZa.Controls.TSImageButtonNew btnBatchApprove;
		private ZalveZa.Controls.TSImageButtonNew btnBatchDelete;
		private ZalveZa.Controls.TSButtonPanel pnlStockBillOperate;
		private ZalveZa.Controls.TSImageButtonNew btnCreateStockBill;
		private ZalveZa.Controls.TSTurnButton btnTurnRight;
		private ZalveZa.Controls.TSTurnButton btnTurnLeft;
		private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
		private ZalveZa.Controls.TSImageButtonNew btnAddFitting;
		private ZalveZa.Controls.TSImageButtonNew btnAddGlass;
		private ZalveZa.Controls.TSImageButtonNew btnAddMeterial;
		private ZalveZa.Controls.TSButtonPanel pnlQuery;
		private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
		private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
		private ZalveZa.Controls.TSDoubleLineShape lineShape1;
		private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
		private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
		private ZalveZa.Jalnelia.Public.Docking.DockContainer dockContainer;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.GroupBox gbL2;
		private ZalveZa.PM.Controls.CtlSupplierInfo supplierInfoControl;
		private System.Windows.Forms.Splitter splLeft;
		private System.Windows.Forms.GroupBox gbL1;
		private ZalveZa.PM.Controls.PurchaseHeaderCriterial criteriaControl;
		private System.Windows.Forms.Splitter splMain;
		private ZalveZa.Controls.TSButtonPanel pnlMore;
		private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
    }
}
