namespace ZalveZa.SM
{
    /// <summary>
    /// 销售结算单价审批
    /// </summary>
    partial class SMInvoiceHeader4PriceApprove_q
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4PriceApprove_q));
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
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPreviewContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintContinuouslyNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnUnApproveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSearchBill = new ZalveZa.Controls.TSImageButtonNew();
            this.btnModifyBill = new ZalveZa.Controls.TSImageButtonNew();
            this.btnUnCancelNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnCancelNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRepairBill = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDeleteNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnApproveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillFax.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 129);
            this.pnlTitle.Size = new System.Drawing.Size(1194, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Location = new System.Drawing.Point(0, 89);
            this.pnlButton.Size = new System.Drawing.Size(1194, 40);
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
            this.pnlButtonNew.Controls.Add(this.pnlBillFax);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1194, 89);
            this.pnlButtonNew.TabIndex = 5;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(1022, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 6;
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
            this.pnlMore.Location = new System.Drawing.Point(1079, 2);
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
            this.pnlBillFax.Location = new System.Drawing.Point(868, 2);
            this.pnlBillFax.Name = "pnlBillFax";
            this.pnlBillFax.PanelText = "";
            this.pnlBillFax.Size = new System.Drawing.Size(151, 81);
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
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewContinuouslyNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintContinuouslyNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(613, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(252, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnPreviewNew
            // 
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 1;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(67, 30);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(85, 22);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 1;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(67, 5);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(85, 22);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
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
            this.btnReportConfigNew.Location = new System.Drawing.Point(4, 3);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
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
            this.btnPreviewContinuouslyNew.Location = new System.Drawing.Point(157, 30);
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
            this.btnPrintContinuouslyNew.Location = new System.Drawing.Point(157, 5);
            this.btnPrintContinuouslyNew.MenuItems = null;
            this.btnPrintContinuouslyNew.Name = "btnPrintContinuouslyNew";
            this.btnPrintContinuouslyNew.Size = new System.Drawing.Size(89, 22);
            this.btnPrintContinuouslyNew.TabIndex = 2;
            this.btnPrintContinuouslyNew.Text = "tsImageButtonNew1";
            this.btnPrintContinuouslyNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnUnApproveNew);
            this.pnlBillOperate.Controls.Add(this.btnSearchBill);
            this.pnlBillOperate.Controls.Add(this.btnModifyBill);
            this.pnlBillOperate.Controls.Add(this.btnUnCancelNew);
            this.pnlBillOperate.Controls.Add(this.btnCancelNew);
            this.pnlBillOperate.Controls.Add(this.btnRepairBill);
            this.pnlBillOperate.Controls.Add(this.btnDeleteNew);
            this.pnlBillOperate.Controls.Add(this.btnApproveNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(192, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(419, 81);
            this.pnlBillOperate.TabIndex = 2;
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
            this.btnUnApproveNew.Location = new System.Drawing.Point(65, 2);
            this.btnUnApproveNew.MenuItems = null;
            this.btnUnApproveNew.Name = "btnUnApproveNew";
            this.btnUnApproveNew.Size = new System.Drawing.Size(58, 58);
            this.btnUnApproveNew.TabIndex = 8;
            this.btnUnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnSearchBill
            // 
            this.btnSearchBill.BackColor = System.Drawing.Color.Transparent;
            this.btnSearchBill.ButtomText = "";
            this.btnSearchBill.ButtonStyle = 0;
            this.btnSearchBill.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSearchBill.DropDown = false;
            this.btnSearchBill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSearchBill.Image = ((System.Drawing.Image)(resources.GetObject("btnSearchBill.Image")));
            this.btnSearchBill.ItemCollection = null;
            this.btnSearchBill.Items = null;
            this.btnSearchBill.Location = new System.Drawing.Point(180, 3);
            this.btnSearchBill.MenuItems = null;
            this.btnSearchBill.Name = "btnSearchBill";
            this.btnSearchBill.Size = new System.Drawing.Size(58, 58);
            this.btnSearchBill.TabIndex = 7;
            this.btnSearchBill.UseVisualStyleBackColor = true;
            // 
            // btnModifyBill
            // 
            this.btnModifyBill.BackColor = System.Drawing.Color.Transparent;
            this.btnModifyBill.ButtomText = "";
            this.btnModifyBill.ButtonStyle = 1;
            this.btnModifyBill.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnModifyBill.DropDown = false;
            this.btnModifyBill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnModifyBill.Image = ((System.Drawing.Image)(resources.GetObject("btnModifyBill.Image")));
            this.btnModifyBill.ItemCollection = null;
            this.btnModifyBill.Items = null;
            this.btnModifyBill.Location = new System.Drawing.Point(238, 5);
            this.btnModifyBill.MenuItems = null;
            this.btnModifyBill.Name = "btnModifyBill";
            this.btnModifyBill.Size = new System.Drawing.Size(89, 22);
            this.btnModifyBill.TabIndex = 6;
            this.btnModifyBill.UseVisualStyleBackColor = true;
            // 
            // btnUnCancelNew
            // 
            this.btnUnCancelNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnCancelNew.ButtomText = "";
            this.btnUnCancelNew.ButtonStyle = 1;
            this.btnUnCancelNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnCancelNew.DropDown = false;
            this.btnUnCancelNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnCancelNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnCancelNew.Image")));
            this.btnUnCancelNew.ItemCollection = null;
            this.btnUnCancelNew.Items = null;
            this.btnUnCancelNew.Location = new System.Drawing.Point(333, 30);
            this.btnUnCancelNew.MenuItems = null;
            this.btnUnCancelNew.Name = "btnUnCancelNew";
            this.btnUnCancelNew.Size = new System.Drawing.Size(85, 22);
            this.btnUnCancelNew.TabIndex = 4;
            this.btnUnCancelNew.Text = "tsImageButtonNew1";
            this.btnUnCancelNew.UseVisualStyleBackColor = true;
            // 
            // btnCancelNew
            // 
            this.btnCancelNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelNew.ButtomText = "";
            this.btnCancelNew.ButtonStyle = 1;
            this.btnCancelNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCancelNew.DropDown = false;
            this.btnCancelNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCancelNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelNew.Image")));
            this.btnCancelNew.ItemCollection = null;
            this.btnCancelNew.Items = null;
            this.btnCancelNew.Location = new System.Drawing.Point(333, 5);
            this.btnCancelNew.MenuItems = null;
            this.btnCancelNew.Name = "btnCancelNew";
            this.btnCancelNew.Size = new System.Drawing.Size(85, 22);
            this.btnCancelNew.TabIndex = 3;
            this.btnCancelNew.Text = "tsImageButtonNew1";
            this.btnCancelNew.UseVisualStyleBackColor = true;
            // 
            // btnRepairBill
            // 
            this.btnRepairBill.BackColor = System.Drawing.Color.Transparent;
            this.btnRepairBill.ButtomText = "";
            this.btnRepairBill.ButtonStyle = 1;
            this.btnRepairBill.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRepairBill.DropDown = false;
            this.btnRepairBill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRepairBill.Image = ((System.Drawing.Image)(resources.GetObject("btnRepairBill.Image")));
            this.btnRepairBill.ItemCollection = null;
            this.btnRepairBill.Items = null;
            this.btnRepairBill.Location = new System.Drawing.Point(238, 30);
            this.btnRepairBill.MenuItems = null;
            this.btnRepairBill.Name = "btnRepairBill";
            this.btnRepairBill.Size = new System.Drawing.Size(97, 22);
            this.btnRepairBill.TabIndex = 5;
            this.btnRepairBill.UseVisualStyleBackColor = true;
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
            this.btnDeleteNew.Location = new System.Drawing.Point(128, 3);
            this.btnDeleteNew.MenuItems = null;
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
            this.btnDeleteNew.TabIndex = 2;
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
            this.btnApproveNew.Location = new System.Drawing.Point(3, 2);
            this.btnApproveNew.MenuItems = null;
            this.btnApproveNew.Name = "btnApproveNew";
            this.btnApproveNew.Size = new System.Drawing.Size(58, 58);
            this.btnApproveNew.TabIndex = 1;
            this.btnApproveNew.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(174, 81);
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
            this.btnFieldShow.Location = new System.Drawing.Point(86, 27);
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
            this.btnBillTaxis.Location = new System.Drawing.Point(86, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 1;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(3, 3);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(85, 22);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 1;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 30);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(85, 22);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceHeader4PriceApprove_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4PriceApprove_q";
            this.Size = new System.Drawing.Size(1194, 612);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillFax.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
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
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewContinuouslyNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintContinuouslyNew;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnUnApproveNew;
        private ZalveZa.Controls.TSImageButtonNew btnSearchBill;
        private ZalveZa.Controls.TSImageButtonNew btnModifyBill;
        private ZalveZa.Controls.TSImageButtonNew btnUnCancelNew;
        private ZalveZa.Controls.TSImageButtonNew btnCancelNew;
        private ZalveZa.Controls.TSImageButtonNew btnRepairBill;
        private ZalveZa.Controls.TSImageButtonNew btnDeleteNew;
        private ZalveZa.Controls.TSImageButtonNew btnApproveNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
    }
}
