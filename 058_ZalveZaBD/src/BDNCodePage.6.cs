/*
 * Lays out the toolbar and a customer panel for this query page, added to what the base class
 * supplies. A top-docked, 89-pixel-high strip holds grouped button panels side by side, with a
 * turn button at each edge. The inherited pnlButton and pnlTitle are moved down to start at y 89
 * and y 129, so they sit below that strip. Layout of every panel is suspended while properties are
 * set and resumed at the end, so positions are computed once. The SetChildIndex calls each move a
 * control to index 0, so the last one moved, pnlTitle, ends up first in the child order.
 */
namespace ZalveZa.BD
{
    public partial class BDNCodePage : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDNCodePage));
            this.pnlCustomer = new System.Windows.Forms.Panel();
            this.pnlCustomerTitle = new System.Windows.Forms.Panel();
            this.lblSelectItem = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnExportImg = new ZalveZa.Controls.TSImageButtonNew();
            this.btnImportImg = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlHelper = new ZalveZa.Controls.TSButtonPanel();
            this.btnHelperButton = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlProduction = new ZalveZa.Controls.TSButtonPanel();
            this.btnFormulaBackup = new ZalveZa.Controls.TSImageButtonNew();
            this.btnGenFormula = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMeterialConfig = new ZalveZa.Controls.TSImageButtonNew();
            this.tsDoubleLineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnBatchCopyFormula = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFormulaMultiEdit = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBatchDelParam = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBatchAddParam = new ZalveZa.Controls.TSImageButtonNew();
            this.btnGenFormulaNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnViewTypeNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnDetailTypeNew = new System.Windows.Forms.ToolStripButton();
            this.btnImageTypeNew = new System.Windows.Forms.ToolStripButton();
            this.btnBigImageTypeNew = new System.Windows.Forms.ToolStripButton();
            this.pnlOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnEditArea = new ZalveZa.Controls.TSImageButtonNew();
            this.btnAddPicture = new ZalveZa.Controls.TSImageButtonNew();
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
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlMore = new ZalveZa.Controls.TSButtonPanel();
            this.btnMoreNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnCloseNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlCustomer.SuspendLayout();
            this.pnlCustomerTitle.SuspendLayout();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlProduction.SuspendLayout();
            this.pnlOperate.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 129);
            this.pnlTitle.Size = new System.Drawing.Size(1660, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Location = new System.Drawing.Point(0, 89);
            this.pnlButton.Size = new System.Drawing.Size(1660, 40);
            // 
            // pnlCustomer
            // 
            this.pnlCustomer.Controls.Add(this.pnlCustomerTitle);
            this.pnlCustomer.Location = new System.Drawing.Point(274, 192);
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlCustomer.Size = new System.Drawing.Size(280, 154);
            this.pnlCustomer.TabIndex = 13;
            // 
            // pnlCustomerTitle
            // 
            this.pnlCustomerTitle.Controls.Add(this.lblSelectItem);
            this.pnlCustomerTitle.Controls.Add(this.lblTitle);
            this.pnlCustomerTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCustomerTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlCustomerTitle.Name = "pnlCustomerTitle";
            this.pnlCustomerTitle.Size = new System.Drawing.Size(280, 43);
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
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(3, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0, 22);
            this.lblTitle.TabIndex = 0;
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.btnExportImg);
            this.pnlButtonNew.Controls.Add(this.btnImportImg);
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.pnlProduction);
            this.pnlButtonNew.Controls.Add(this.pnlOperate);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1660, 89);
            this.pnlButtonNew.TabIndex = 15;
            // 
            // btnExportImg
            // 
            this.btnExportImg.BackColor = System.Drawing.Color.Transparent;
            this.btnExportImg.DisplayText = "";
            this.btnExportImg.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnExportImg.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnExportImg.DropDownArrow = false;
            this.btnExportImg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnExportImg.ImageDisabled = null;
            this.btnExportImg.Items = null;
            this.btnExportImg.Location = new System.Drawing.Point(1290, 32);
            this.btnExportImg.MouseOverImage = null;
            this.btnExportImg.Name = "btnExportImg";
            this.btnExportImg.Size = new System.Drawing.Size(85, 22);
            this.btnExportImg.TabIndex = 15;
            this.btnExportImg.Text = "tsImageButtonNew1";
            this.btnExportImg.UseVisualStyleBackColor = true;
            // 
            // btnImportImg
            // 
            this.btnImportImg.BackColor = System.Drawing.Color.Transparent;
            this.btnImportImg.DisplayText = "";
            this.btnImportImg.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnImportImg.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnImportImg.DropDownArrow = false;
            this.btnImportImg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnImportImg.ImageDisabled = null;
            this.btnImportImg.Items = null;
            this.btnImportImg.Location = new System.Drawing.Point(1290, 8);
            this.btnImportImg.MouseOverImage = null;
            this.btnImportImg.Name = "btnImportImg";
            this.btnImportImg.Size = new System.Drawing.Size(85, 22);
            this.btnImportImg.TabIndex = 14;
            this.btnImportImg.Text = "tsImageButtonNew1";
            this.btnImportImg.UseVisualStyleBackColor = true;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.DisplayTitle = false;
            this.pnlHelper.Location = new System.Drawing.Point(1274, 3);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelTitle = "";
            this.pnlHelper.Size = new System.Drawing.Size(61, 81);
            this.pnlHelper.TabIndex = 10;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.DisplayText = "";
            this.btnHelperButton.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnHelperButton.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnHelperButton.DropDownArrow = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ImageDisabled = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(2, 2);
            this.btnHelperButton.MouseOverImage = null;
            this.btnHelperButton.Name = "btnHelperButton";
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // pnlProduction
            // 
            this.pnlProduction.BackColor = System.Drawing.Color.Transparent;
            this.pnlProduction.Controls.Add(this.btnFormulaBackup);
            this.pnlProduction.Controls.Add(this.btnGenFormula);
            this.pnlProduction.Controls.Add(this.btnMeterialConfig);
            this.pnlProduction.Controls.Add(this.tsDoubleLineShape1);
            this.pnlProduction.Controls.Add(this.btnBatchCopyFormula);
            this.pnlProduction.Controls.Add(this.btnFormulaMultiEdit);
            this.pnlProduction.Controls.Add(this.btnBatchDelParam);
            this.pnlProduction.Controls.Add(this.btnBatchAddParam);
            this.pnlProduction.Controls.Add(this.btnGenFormulaNew);
            this.pnlProduction.Controls.Add(this.btnViewTypeNew);
            this.pnlProduction.DisplayTitle = false;
            this.pnlProduction.Location = new System.Drawing.Point(752, 3);
            this.pnlProduction.Name = "pnlProduction";
            this.pnlProduction.PanelTitle = "";
            this.pnlProduction.Size = new System.Drawing.Size(520, 81);
            this.pnlProduction.TabIndex = 9;
            // 
            // btnFormulaBackup
            // 
            this.btnFormulaBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnFormulaBackup.DisplayText = "";
            this.btnFormulaBackup.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnFormulaBackup.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFormulaBackup.DropDownArrow = false;
            this.btnFormulaBackup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFormulaBackup.Image = ((System.Drawing.Image)(resources.GetObject("btnFormulaBackup.Image")));
            this.btnFormulaBackup.ImageDisabled = null;
            this.btnFormulaBackup.Items = null;
            this.btnFormulaBackup.Location = new System.Drawing.Point(365, 2);
            this.btnFormulaBackup.MouseOverImage = null;
            this.btnFormulaBackup.Name = "btnFormulaBackup";
            this.btnFormulaBackup.Size = new System.Drawing.Size(58, 58);
            this.btnFormulaBackup.TabIndex = 16;
            this.btnFormulaBackup.Text = "公式备份";
            this.btnFormulaBackup.UseVisualStyleBackColor = true;
            this.btnFormulaBackup.Visible = false;
            // 
            // btnGenFormula
            // 
            this.btnGenFormula.BackColor = System.Drawing.Color.Transparent;
            this.btnGenFormula.DisplayText = "";
            this.btnGenFormula.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnGenFormula.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnGenFormula.DropDownArrow = false;
            this.btnGenFormula.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnGenFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnGenFormula.Image")));
            this.btnGenFormula.ImageDisabled = null;
            this.btnGenFormula.Items = null;
            this.btnGenFormula.Location = new System.Drawing.Point(454, 2);
            this.btnGenFormula.MouseOverImage = null;
            this.btnGenFormula.Name = "btnGenFormula";
            this.btnGenFormula.Size = new System.Drawing.Size(58, 58);
            this.btnGenFormula.TabIndex = 15;
            this.btnGenFormula.Text = "tsImageButtonNew1";
            this.btnGenFormula.UseVisualStyleBackColor = true;
            this.btnGenFormula.Visible = false;
            // 
            // btnMeterialConfig
            // 
            this.btnMeterialConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnMeterialConfig.DisplayText = "";
            this.btnMeterialConfig.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnMeterialConfig.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMeterialConfig.DropDownArrow = false;
            this.btnMeterialConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMeterialConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterialConfig.Image")));
            this.btnMeterialConfig.ImageDisabled = null;
            this.btnMeterialConfig.Items = null;
            this.btnMeterialConfig.Location = new System.Drawing.Point(365, 3);
            this.btnMeterialConfig.MouseOverImage = null;
            this.btnMeterialConfig.Name = "btnMeterialConfig";
            this.btnMeterialConfig.Size = new System.Drawing.Size(83, 58);
            this.btnMeterialConfig.TabIndex = 14;
            this.btnMeterialConfig.Text = "tsImageButtonNew1";
            this.btnMeterialConfig.UseVisualStyleBackColor = true;
            this.btnMeterialConfig.Visible = false;
            // 
            // tsDoubleLineShape1
            // 
            this.tsDoubleLineShape1.Line1Color = System.Drawing.Color.White;
            this.tsDoubleLineShape1.Line2Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(189)))), ((int)(((byte)(213)))));
            this.tsDoubleLineShape1.Location = new System.Drawing.Point(357, 6);
            this.tsDoubleLineShape1.Name = "tsDoubleLineShape1";
            this.tsDoubleLineShape1.Size = new System.Drawing.Size(2, 52);
            this.tsDoubleLineShape1.TabIndex = 13;
            this.tsDoubleLineShape1.Text = "11";
            // 
            // btnBatchCopyFormula
            // 
            this.btnBatchCopyFormula.BackColor = System.Drawing.Color.Transparent;
            this.btnBatchCopyFormula.DisplayText = "";
            this.btnBatchCopyFormula.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnBatchCopyFormula.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBatchCopyFormula.DropDownArrow = false;
            this.btnBatchCopyFormula.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBatchCopyFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchCopyFormula.Image")));
            this.btnBatchCopyFormula.ImageDisabled = null;
            this.btnBatchCopyFormula.Items = null;
            this.btnBatchCopyFormula.Location = new System.Drawing.Point(244, 30);
            this.btnBatchCopyFormula.MouseOverImage = null;
            this.btnBatchCopyFormula.Name = "btnBatchCopyFormula";
            this.btnBatchCopyFormula.Size = new System.Drawing.Size(109, 22);
            this.btnBatchCopyFormula.TabIndex = 12;
            this.btnBatchCopyFormula.Text = "tsImageButtonNew1";
            this.btnBatchCopyFormula.UseVisualStyleBackColor = true;
            // 
            // btnFormulaMultiEdit
            // 
            this.btnFormulaMultiEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnFormulaMultiEdit.DisplayText = "";
            this.btnFormulaMultiEdit.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnFormulaMultiEdit.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFormulaMultiEdit.DropDownArrow = false;
            this.btnFormulaMultiEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFormulaMultiEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnFormulaMultiEdit.Image")));
            this.btnFormulaMultiEdit.ImageDisabled = null;
            this.btnFormulaMultiEdit.Items = null;
            this.btnFormulaMultiEdit.Location = new System.Drawing.Point(243, 4);
            this.btnFormulaMultiEdit.MouseOverImage = null;
            this.btnFormulaMultiEdit.Name = "btnFormulaMultiEdit";
            this.btnFormulaMultiEdit.Size = new System.Drawing.Size(109, 22);
            this.btnFormulaMultiEdit.TabIndex = 3;
            this.btnFormulaMultiEdit.Text = "tsImageButtonNew1";
            this.btnFormulaMultiEdit.UseVisualStyleBackColor = true;
            // 
            // btnBatchDelParam
            // 
            this.btnBatchDelParam.BackColor = System.Drawing.Color.Transparent;
            this.btnBatchDelParam.DisplayText = "";
            this.btnBatchDelParam.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnBatchDelParam.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBatchDelParam.DropDownArrow = false;
            this.btnBatchDelParam.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBatchDelParam.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchDelParam.Image")));
            this.btnBatchDelParam.ImageDisabled = null;
            this.btnBatchDelParam.Items = null;
            this.btnBatchDelParam.Location = new System.Drawing.Point(140, 30);
            this.btnBatchDelParam.MouseOverImage = null;
            this.btnBatchDelParam.Name = "btnBatchDelParam";
            this.btnBatchDelParam.Size = new System.Drawing.Size(109, 22);
            this.btnBatchDelParam.TabIndex = 11;
            this.btnBatchDelParam.Text = "tsImageButtonNew1";
            this.btnBatchDelParam.UseVisualStyleBackColor = true;
            // 
            // btnBatchAddParam
            // 
            this.btnBatchAddParam.BackColor = System.Drawing.Color.Transparent;
            this.btnBatchAddParam.DisplayText = "";
            this.btnBatchAddParam.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnBatchAddParam.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnBatchAddParam.DropDownArrow = false;
            this.btnBatchAddParam.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnBatchAddParam.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchAddParam.Image")));
            this.btnBatchAddParam.ImageDisabled = null;
            this.btnBatchAddParam.Items = null;
            this.btnBatchAddParam.Location = new System.Drawing.Point(140, 5);
            this.btnBatchAddParam.MouseOverImage = null;
            this.btnBatchAddParam.Name = "btnBatchAddParam";
            this.btnBatchAddParam.Size = new System.Drawing.Size(109, 22);
            this.btnBatchAddParam.TabIndex = 10;
            this.btnBatchAddParam.Text = "tsImageButtonNew1";
            this.btnBatchAddParam.UseVisualStyleBackColor = true;
            // 
            // btnGenFormulaNew
            // 
            this.btnGenFormulaNew.BackColor = System.Drawing.Color.Transparent;
            this.btnGenFormulaNew.DisplayText = "";
            this.btnGenFormulaNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnGenFormulaNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnGenFormulaNew.DropDownArrow = false;
            this.btnGenFormulaNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnGenFormulaNew.Image = ((System.Drawing.Image)(resources.GetObject("btnGenFormulaNew.Image")));
            this.btnGenFormulaNew.ImageDisabled = null;
            this.btnGenFormulaNew.Items = null;
            this.btnGenFormulaNew.Location = new System.Drawing.Point(59, 2);
            this.btnGenFormulaNew.MouseOverImage = null;
            this.btnGenFormulaNew.Name = "btnGenFormulaNew";
            this.btnGenFormulaNew.Size = new System.Drawing.Size(83, 58);
            this.btnGenFormulaNew.TabIndex = 1;
            this.btnGenFormulaNew.Text = "tsImageButtonNew1";
            this.btnGenFormulaNew.UseVisualStyleBackColor = true;
            // 
            // btnViewTypeNew
            // 
            this.btnViewTypeNew.BackColor = System.Drawing.Color.Transparent;
            this.btnViewTypeNew.DisplayText = "";
            this.btnViewTypeNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnViewTypeNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnViewTypeNew.DropDownArrow = true;
            this.btnViewTypeNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnViewTypeNew.Image = ((System.Drawing.Image)(resources.GetObject("btnViewTypeNew.Image")));
            this.btnViewTypeNew.ImageDisabled = null;
            this.btnViewTypeNew.Items = new System.Windows.Forms.ToolStripButton[] {
        this.btnDetailTypeNew,
        this.btnImageTypeNew,
        this.btnBigImageTypeNew};
            this.btnViewTypeNew.Location = new System.Drawing.Point(3, 2);
            this.btnViewTypeNew.MouseOverImage = null;
            this.btnViewTypeNew.Name = "btnViewTypeNew";
            this.btnViewTypeNew.Size = new System.Drawing.Size(58, 58);
            this.btnViewTypeNew.TabIndex = 0;
            this.btnViewTypeNew.Text = "tsImageButtonNew1";
            this.btnViewTypeNew.UseVisualStyleBackColor = true;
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
            // pnlOperate
            // 
            this.pnlOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlOperate.Controls.Add(this.btnEditArea);
            this.pnlOperate.Controls.Add(this.btnAddPicture);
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
            this.pnlOperate.DisplayTitle = false;
            this.pnlOperate.Location = new System.Drawing.Point(160, 3);
            this.pnlOperate.Name = "pnlOperate";
            this.pnlOperate.PanelTitle = "";
            this.pnlOperate.Size = new System.Drawing.Size(589, 81);
            this.pnlOperate.TabIndex = 8;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.DisplayTitle = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(1166, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelTitle = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlBillPrint.TabIndex = 3;
            this.pnlBillPrint.Visible = false;
            // 
            // btnEditArea
            // 
            this.btnEditArea.BackColor = System.Drawing.Color.Transparent;
            this.btnEditArea.DisplayText = "";
            this.btnEditArea.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnEditArea.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnEditArea.DropDownArrow = false;
            this.btnEditArea.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnEditArea.Image = ((System.Drawing.Image)(resources.GetObject("btnEditArea.Image")));
            this.btnEditArea.ImageDisabled = null;
            this.btnEditArea.Items = null;
            this.btnEditArea.Location = new System.Drawing.Point(477, 3);
            this.btnEditArea.MouseOverImage = null;
            this.btnEditArea.Name = "btnEditArea";
            this.btnEditArea.Size = new System.Drawing.Size(58, 58);
            this.btnEditArea.TabIndex = 12;
            this.btnEditArea.Text = "tsImageButtonNew1";
            this.btnEditArea.UseVisualStyleBackColor = true;
            // 
            // btnAddPicture
            // 
            this.btnAddPicture.BackColor = System.Drawing.Color.Transparent;
            this.btnAddPicture.DisplayText = "";
            this.btnAddPicture.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnAddPicture.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnAddPicture.DropDownArrow = false;
            this.btnAddPicture.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnAddPicture.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPicture.Image")));
            this.btnAddPicture.ImageDisabled = null;
            this.btnAddPicture.Items = null;
            this.btnAddPicture.Location = new System.Drawing.Point(421, 2);
            this.btnAddPicture.MouseOverImage = null;
            this.btnAddPicture.Name = "btnAddPicture";
            this.btnAddPicture.Size = new System.Drawing.Size(58, 58);
            this.btnAddPicture.TabIndex = 11;
            this.btnAddPicture.Text = "tsImageButtonNew1";
            this.btnAddPicture.UseVisualStyleBackColor = true;
            // 
            // btnPromptPageNew
            // 
            this.btnPromptPageNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPromptPageNew.DisplayText = "";
            this.btnPromptPageNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnPromptPageNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPromptPageNew.DropDownArrow = false;
            this.btnPromptPageNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPromptPageNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPromptPageNew.Image")));
            this.btnPromptPageNew.ImageDisabled = null;
            this.btnPromptPageNew.Items = null;
            this.btnPromptPageNew.Location = new System.Drawing.Point(535, 2);
            this.btnPromptPageNew.MouseOverImage = null;
            this.btnPromptPageNew.Name = "btnPromptPageNew";
            this.btnPromptPageNew.Size = new System.Drawing.Size(48, 58);
            this.btnPromptPageNew.TabIndex = 10;
            this.btnPromptPageNew.Text = "tsImageButtonNew1";
            this.btnPromptPageNew.UseVisualStyleBackColor = true;
            // 
            // btnTransferNew
            // 
            this.btnTransferNew.BackColor = System.Drawing.Color.Transparent;
            this.btnTransferNew.DisplayText = "";
            this.btnTransferNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnTransferNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnTransferNew.DropDownArrow = false;
            this.btnTransferNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnTransferNew.Image = ((System.Drawing.Image)(resources.GetObject("btnTransferNew.Image")));
            this.btnTransferNew.ImageDisabled = null;
            this.btnTransferNew.Items = null;
            this.btnTransferNew.Location = new System.Drawing.Point(375, 2);
            this.btnTransferNew.MouseOverImage = null;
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
            this.lineShape2.Location = new System.Drawing.Point(325, 5);
            this.lineShape2.Name = "lineShape2";
            this.lineShape2.Size = new System.Drawing.Size(2, 52);
            this.lineShape2.TabIndex = 8;
            this.lineShape2.Text = "11";
            // 
            // btnAccessoryNew
            // 
            this.btnAccessoryNew.BackColor = System.Drawing.Color.Transparent;
            this.btnAccessoryNew.DisplayText = "";
            this.btnAccessoryNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnAccessoryNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnAccessoryNew.DropDownArrow = false;
            this.btnAccessoryNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnAccessoryNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAccessoryNew.Image")));
            this.btnAccessoryNew.ImageDisabled = null;
            this.btnAccessoryNew.Items = null;
            this.btnAccessoryNew.Location = new System.Drawing.Point(328, 2);
            this.btnAccessoryNew.MouseOverImage = null;
            this.btnAccessoryNew.Name = "btnAccessoryNew";
            this.btnAccessoryNew.Size = new System.Drawing.Size(48, 58);
            this.btnAccessoryNew.TabIndex = 7;
            this.btnAccessoryNew.Text = "tsImageButtonNew1";
            this.btnAccessoryNew.UseVisualStyleBackColor = true;
            // 
            // btnUnForbidNew
            // 
            this.btnUnForbidNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnForbidNew.DisplayText = "";
            this.btnUnForbidNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnUnForbidNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnForbidNew.DropDownArrow = false;
            this.btnUnForbidNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnForbidNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnForbidNew.Image")));
            this.btnUnForbidNew.ImageDisabled = null;
            this.btnUnForbidNew.Items = null;
            this.btnUnForbidNew.Location = new System.Drawing.Point(238, 29);
            this.btnUnForbidNew.MouseOverImage = null;
            this.btnUnForbidNew.Name = "btnUnForbidNew";
            this.btnUnForbidNew.Size = new System.Drawing.Size(85, 22);
            this.btnUnForbidNew.TabIndex = 6;
            this.btnUnForbidNew.Text = "tsImageButtonNew1";
            this.btnUnForbidNew.UseVisualStyleBackColor = true;
            // 
            // btnForbidNew
            // 
            this.btnForbidNew.BackColor = System.Drawing.Color.Transparent;
            this.btnForbidNew.DisplayText = "";
            this.btnForbidNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnForbidNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnForbidNew.DropDownArrow = false;
            this.btnForbidNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnForbidNew.Image = ((System.Drawing.Image)(resources.GetObject("btnForbidNew.Image")));
            this.btnForbidNew.ImageDisabled = null;
            this.btnForbidNew.Items = null;
            this.btnForbidNew.Location = new System.Drawing.Point(238, 2);
            this.btnForbidNew.MouseOverImage = null;
            this.btnForbidNew.Name = "btnForbidNew";
            this.btnForbidNew.Size = new System.Drawing.Size(85, 22);
            this.btnForbidNew.TabIndex = 5;
            this.btnForbidNew.Text = "tsImageButtonNew1";
            this.btnForbidNew.UseVisualStyleBackColor = true;
            // 
            // btnUnApproveNew
            // 
            this.btnUnApproveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnApproveNew.DisplayText = "";
            this.btnUnApproveNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnUnApproveNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnUnApproveNew.DropDownArrow = false;
            this.btnUnApproveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnUnApproveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApproveNew.Image")));
            this.btnUnApproveNew.ImageDisabled = null;
            this.btnUnApproveNew.Items = null;
            this.btnUnApproveNew.Location = new System.Drawing.Point(153, 30);
            this.btnUnApproveNew.MouseOverImage = null;
            this.btnUnApproveNew.Name = "btnUnApproveNew";
            this.btnUnApproveNew.Size = new System.Drawing.Size(85, 22);
            this.btnUnApproveNew.TabIndex = 4;
            this.btnUnApproveNew.Text = "tsImageButtonNew1";
            this.btnUnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnDeleteNew
            // 
            this.btnDeleteNew.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteNew.DisplayText = "";
            this.btnDeleteNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnDeleteNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnDeleteNew.DropDownArrow = false;
            this.btnDeleteNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnDeleteNew.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNew.Image")));
            this.btnDeleteNew.ImageDisabled = null;
            this.btnDeleteNew.Items = null;
            this.btnDeleteNew.Location = new System.Drawing.Point(103, 2);
            this.btnDeleteNew.MouseOverImage = null;
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
            this.btnDeleteNew.TabIndex = 3;
            this.btnDeleteNew.Text = "tsImageButtonNew1";
            this.btnDeleteNew.UseVisualStyleBackColor = true;
            // 
            // btnApproveNew
            // 
            this.btnApproveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnApproveNew.DisplayText = "";
            this.btnApproveNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnApproveNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnApproveNew.DropDownArrow = false;
            this.btnApproveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnApproveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnApproveNew.Image")));
            this.btnApproveNew.ImageDisabled = null;
            this.btnApproveNew.Items = null;
            this.btnApproveNew.Location = new System.Drawing.Point(153, 2);
            this.btnApproveNew.MouseOverImage = null;
            this.btnApproveNew.Name = "btnApproveNew";
            this.btnApproveNew.Size = new System.Drawing.Size(85, 22);
            this.btnApproveNew.TabIndex = 2;
            this.btnApproveNew.Text = "tsImageButtonNew1";
            this.btnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveNew.DisplayText = "";
            this.btnSaveNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnSaveNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveNew.DropDownArrow = false;
            this.btnSaveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveNew.Image")));
            this.btnSaveNew.ImageDisabled = null;
            this.btnSaveNew.Items = null;
            this.btnSaveNew.Location = new System.Drawing.Point(53, 2);
            this.btnSaveNew.MouseOverImage = null;
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(48, 58);
            this.btnSaveNew.TabIndex = 1;
            this.btnSaveNew.Text = "tsImageButtonNew1";
            this.btnSaveNew.UseVisualStyleBackColor = true;
            // 
            // btnOpenAddNew
            // 
            this.btnOpenAddNew.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenAddNew.DisplayText = "";
            this.btnOpenAddNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnOpenAddNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnOpenAddNew.DropDownArrow = false;
            this.btnOpenAddNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnOpenAddNew.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenAddNew.Image")));
            this.btnOpenAddNew.ImageDisabled = null;
            this.btnOpenAddNew.Items = null;
            this.btnOpenAddNew.Location = new System.Drawing.Point(3, 2);
            this.btnOpenAddNew.MouseOverImage = null;
            this.btnOpenAddNew.Name = "btnOpenAddNew";
            this.btnOpenAddNew.Size = new System.Drawing.Size(48, 58);
            this.btnOpenAddNew.TabIndex = 0;
            this.btnOpenAddNew.Text = "tsImageButtonNew1";
            this.btnOpenAddNew.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(1645, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirect = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirect = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.DisplayTitle = false;
            this.pnlMore.Location = new System.Drawing.Point(1337, 3);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelTitle = "";
            this.pnlMore.Size = new System.Drawing.Size(57, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.DisplayText = "";
            this.btnMoreNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnMoreNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnMoreNew.DropDownArrow = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ImageDisabled = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MouseOverImage = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.DisplayTitle = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelTitle = "";
            this.pnlQuery.Size = new System.Drawing.Size(143, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnCloseNew
            // 
            this.btnCloseNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseNew.DisplayText = "";
            this.btnCloseNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnCloseNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnCloseNew.DropDownArrow = false;
            this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnCloseNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseNew.Image")));
            this.btnCloseNew.ImageDisabled = null;
            this.btnCloseNew.Items = null;
            this.btnCloseNew.Location = new System.Drawing.Point(3, 2);
            this.btnCloseNew.MouseOverImage = null;
            this.btnCloseNew.Name = "btnCloseNew";
            this.btnCloseNew.Size = new System.Drawing.Size(48, 58);
            this.btnCloseNew.TabIndex = 7;
            this.btnCloseNew.Text = "tsImageButtonNew1";
            this.btnCloseNew.UseVisualStyleBackColor = true;
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.DisplayText = "";
            this.btnFilterNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnFilterNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnFilterNew.DropDownArrow = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ImageDisabled = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(55, 30);
            this.btnFilterNew.MouseOverImage = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(85, 22);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.DisplayText = "";
            this.btnRefreshNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageLeft;
            this.btnRefreshNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDownArrow = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ImageDisabled = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(55, 5);
            this.btnRefreshNew.MouseOverImage = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(85, 22);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.DisplayText = "";
            this.btnReportConfigNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnReportConfigNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnReportConfigNew.DropDownArrow = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnReportConfigNew.ImageDisabled = null;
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
            this.btnPreviewNew.DisplayText = "";
            this.btnPreviewNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnPreviewNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPreviewNew.DropDownArrow = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPreviewNew.ImageDisabled = null;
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
            this.btnPrintNew.DisplayText = "";
            this.btnPrintNew.DisplayType = ZalveZa.Controls.ImageButtonDisplayType.ImageTop;
            this.btnPrintNew.DownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnPrintNew.DropDownArrow = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnPrintNew.ImageDisabled = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MouseOverImage = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // BDNCodePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCustomer);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "BDNCodePage";
            this.PageSize = new System.Drawing.Size(1660, 564);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.Controls.SetChildIndex(this.pnlCustomer, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlCustomer.ResumeLayout(false);
            this.pnlCustomerTitle.ResumeLayout(false);
            this.pnlCustomerTitle.PerformLayout();
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlProduction.ResumeLayout(false);
            this.pnlOperate.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #region 自动生成代码

        private System.Windows.Forms.Panel pnlCustomer;
        private System.Windows.Forms.Panel pnlCustomerTitle;
        /// <summary>
        /// Both labels start with no text and zero width; AutoSize lets them widen once text is
        /// assigned.
        /// </summary>
        private System.Windows.Forms.Label lblSelectItem;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSImageButtonNew btnExportImg;
        private ZalveZa.Controls.TSImageButtonNew btnImportImg;
        private ZalveZa.Controls.TSButtonPanel pnlHelper;
        private ZalveZa.Controls.TSImageButtonNew btnHelperButton;
        private ZalveZa.Controls.TSButtonPanel pnlProduction;
        /// <summary>
        /// This button and the two below start hidden; btnFormulaBackup and btnMeterialConfig share
        /// x 365 in pnlProduction, so they overlap if both are shown.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnFormulaBackup;
        private ZalveZa.Controls.TSImageButtonNew btnGenFormula;
        private ZalveZa.Controls.TSImageButtonNew btnMeterialConfig;
        private ZalveZa.Controls.TSDoubleLineShape tsDoubleLineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnBatchCopyFormula;
        private ZalveZa.Controls.TSImageButtonNew btnFormulaMultiEdit;
        private ZalveZa.Controls.TSImageButtonNew btnBatchDelParam;
        private ZalveZa.Controls.TSImageButtonNew btnBatchAddParam;
        private ZalveZa.Controls.TSImageButtonNew btnGenFormulaNew;
        /// <summary>
        /// Its drop-down Items are the three ToolStripButtons declared next, in that order.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnViewTypeNew;
        private System.Windows.Forms.ToolStripButton btnDetailTypeNew;
        private System.Windows.Forms.ToolStripButton btnImageTypeNew;
        private System.Windows.Forms.ToolStripButton btnBigImageTypeNew;
        private ZalveZa.Controls.TSButtonPanel pnlOperate;
        private ZalveZa.Controls.TSImageButtonNew btnEditArea;
        private ZalveZa.Controls.TSImageButtonNew btnAddPicture;
        private ZalveZa.Controls.TSImageButtonNew btnPromptPageNew;
        private ZalveZa.Controls.TSImageButtonNew btnTransferNew;
        private ZalveZa.Controls.TSDoubleLineShape lineShape2;
        private ZalveZa.Controls.TSImageButtonNew btnAccessoryNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnForbidNew;
        private ZalveZa.Controls.TSImageButtonNew btnForbidNew;
        private ZalveZa.Controls.TSImageButtonNew btnUnApproveNew;
        private ZalveZa.Controls.TSImageButtonNew btnDeleteNew;
        private ZalveZa.Controls.TSImageButtonNew btnApproveNew;
        private ZalveZa.Controls.TSImageButtonNew btnSaveNew;
        private ZalveZa.Controls.TSImageButtonNew btnOpenAddNew;
        /// <summary>
        /// The turn buttons sit at x 0 and x 1645 of the 1660-wide strip, each 12 wide and nearly
        /// its full height.
        /// </summary>
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnCloseNew;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        /// <summary>
        /// This panel starts hidden, along with all its buttons.
        /// </summary>
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        /// <summary>
        /// Its drop-down Items are the three tsbtn buttons declared next, in that order.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        #endregion
        #endregion
    }
}
