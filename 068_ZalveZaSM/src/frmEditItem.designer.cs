namespace ZalveZa.SM
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.UIBase;
    using ZalveZa.Controls;
    using ZalveZa.UIBase_Perm.Controls;
    using ZalveZa.PageCommon;
    using ZalveZa.ConfigData;
    using ZalveZa.SM.Controls;
    using ZalveZa.UIControl;
    
    partial class frmEditItem {
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditItem));
            this.gbFomula = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnPrevious = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnNext = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopyItem = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDelete = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnEditFormula = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCancelEdit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnApprove = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnUnApprove = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnOpenCalculator = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnReturn = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnReBuildFormula = new ZalveZa.Controls.ERPToolButtonPerm();
            this.gbParm = new System.Windows.Forms.Panel();
            this.pnlTop = new ZalveZa.Controls.AutoSizePanel(this.components);
            this.lblGlassBOMDoorHeaderParm = new System.Windows.Forms.Label();
            this.pnlItemLeft = new ZalveZa.Controls.AutoSizePanel(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlItemInfo = new ZalveZa.SM.Controls.AutoPanel();
            this.txtBOMDoorWPPicture = new ZalveZa.Controls.TSEditor();
            this.txtBOMDoorHeaderType = new ZalveZa.Controls.TSEditor();
            this.txtProjectID = new ZalveZa.Controls.TSEditor();
            this.txtLimitTime = new ZalveZa.Controls.TSEditor();
            this.txtDoorPriceQtyFormula = new ZalveZa.Controls.TSEditor();
            this.txtDescription = new ZalveZa.Controls.TSEditor();
            this.txtWorkRoute = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.chbAutoArrange = new ZalveZa.UIControl.TSCheckBox();
            this.lklblRefParmGroup = new System.Windows.Forms.LinkLabel();
            this.txtDoorWaistQty = new ZalveZa.Controls.TSEditor();
            this.txtDoorFanQty = new ZalveZa.Controls.TSEditor();
            this.chkAutoCalculate = new ZalveZa.UIControl.TSCheckBox();
            this.txtItemProperty = new ZalveZa.Controls.TSEditor();
            this.txtDoorComputePriceMinArea = new ZalveZa.Controls.TSEditor();
            this.txtDoorComputePriceMethod = new ZalveZa.Controls.TSEditor();
            this.txtUOM = new ZalveZa.Controls.TSEditor();
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.lblTilte = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lklRefPicture = new System.Windows.Forms.LinkLabel();
            this.tsPicItem = new ZalveZa.UIControl.TSPicture();
            this.txtSNProgramSQLID = new ZalveZa.Controls.TSEditor();
            this.toolStrip1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlItemLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlItemInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFomula
            // 
            this.gbFomula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbFomula.Location = new System.Drawing.Point(0, 361);
            this.gbFomula.Name = "gbFomula";
            this.gbFomula.Size = new System.Drawing.Size(961, 180);
            this.gbFomula.TabIndex = 4;
            this.gbFomula.Text = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnPrevious,
            this.btnNext,
            this.toolStripSeparator4,
            this.btnCopyItem,
            this.btnSubmit,
            this.btnDelete,
            this.toolStripSeparator1,
            this.btnEditFormula,
            this.btnCancelEdit,
            this.toolStripSeparator2,
            this.btnApprove,
            this.btnUnApprove,
            this.toolStripSeparator3,
            this.btnCalculate,
            this.btnOpenCalculator,
            this.btnReturn,
            this.btnReBuildFormula});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(961, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "ViewToolStrip";
            // 
            // btnClose
            // 
            this.btnClose.Action = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Action = null;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(45, 32);
            this.btnPrevious.Text = "上一条";
            this.btnPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Action = null;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(45, 32);
            this.btnNext.Text = "下一条";
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCopyItem
            // 
            this.btnCopyItem.Action = null;
            this.btnCopyItem.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyItem.Image")));
            this.btnCopyItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyItem.Name = "btnCopyItem";
            this.btnCopyItem.Size = new System.Drawing.Size(33, 32);
            this.btnCopyItem.Text = "复制";
            this.btnCopyItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopyItem.Click += new System.EventHandler(this.btnCopyItem_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Action = null;
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "保存";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Action = null;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(33, 32);
            this.btnDelete.Text = "删除";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnEditFormula
            // 
            this.btnEditFormula.Action = null;
            this.btnEditFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnEditFormula.Image")));
            this.btnEditFormula.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditFormula.Name = "btnEditFormula";
            this.btnEditFormula.Size = new System.Drawing.Size(57, 32);
            this.btnEditFormula.Text = "编辑配方";
            this.btnEditFormula.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditFormula.Click += new System.EventHandler(this.btnEditFormula_Click);
            // 
            // btnCancelEdit
            // 
            this.btnCancelEdit.Action = null;
            this.btnCancelEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelEdit.Image")));
            this.btnCancelEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancelEdit.Name = "btnCancelEdit";
            this.btnCancelEdit.Size = new System.Drawing.Size(57, 32);
            this.btnCancelEdit.Text = "取消修改";
            this.btnCancelEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancelEdit.Visible = false;
            this.btnCancelEdit.Click += new System.EventHandler(this.btnCancelEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // btnApprove
            // 
            this.btnApprove.Action = null;
            this.btnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnApprove.Image")));
            this.btnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new System.Drawing.Size(33, 32);
            this.btnApprove.Text = "审核";
            this.btnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnApprove.Visible = false;
            // 
            // btnUnApprove
            // 
            this.btnUnApprove.Action = null;
            this.btnUnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApprove.Image")));
            this.btnUnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnApprove.Name = "btnUnApprove";
            this.btnUnApprove.Size = new System.Drawing.Size(45, 32);
            this.btnUnApprove.Text = "弃审";
            this.btnUnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUnApprove.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCalculate
            // 
            this.btnCalculate.Action = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(69, 32);
            this.btnCalculate.Text = "计算(F9)";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Visible = false;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnOpenCalculator
            // 
            this.btnOpenCalculator.Action = null;
            this.btnOpenCalculator.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenCalculator.Image")));
            this.btnOpenCalculator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenCalculator.Name = "btnOpenCalculator";
            this.btnOpenCalculator.Size = new System.Drawing.Size(69, 32);
            this.btnOpenCalculator.Text = "打开计算器";
            this.btnOpenCalculator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenCalculator.Click += new System.EventHandler(this.btnOpenCalculator_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Action = null;
            this.btnReturn.Image = ((System.Drawing.Image)(resources.GetObject("btnReturn.Image")));
            this.btnReturn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(33, 32);
            this.btnReturn.Text = "返回";
            this.btnReturn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReturn.Visible = false;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnReBuildFormula
            // 
            this.btnReBuildFormula.Action = null;
            this.btnReBuildFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnReBuildFormula.Image")));
            this.btnReBuildFormula.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReBuildFormula.Name = "btnReBuildFormula";
            this.btnReBuildFormula.Size = new System.Drawing.Size(105, 32);
            this.btnReBuildFormula.Text = "重新计算公式";
            this.btnReBuildFormula.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReBuildFormula.Click += new System.EventHandler(this.btnReBuildFormula_Click);
            // 
            // gbParm
            // 
            this.gbParm.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbParm.Location = new System.Drawing.Point(0, 230);
            this.gbParm.Name = "gbParm";
            this.gbParm.Size = new System.Drawing.Size(961, 131);
            this.gbParm.TabIndex = 5;
            this.gbParm.Text = "";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblGlassBOMDoorHeaderParm);
            this.pnlTop.Controls.Add(this.pnlItemLeft);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 35);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(961, 195);
            this.pnlTop.TabIndex = 6;
            // 
            // lblGlassBOMDoorHeaderParm
            // 
            this.lblGlassBOMDoorHeaderParm.AutoSize = true;
            this.lblGlassBOMDoorHeaderParm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGlassBOMDoorHeaderParm.ForeColor = System.Drawing.Color.Blue;
            this.lblGlassBOMDoorHeaderParm.Location = new System.Drawing.Point(18, 170);
            this.lblGlassBOMDoorHeaderParm.Name = "lblGlassBOMDoorHeaderParm";
            this.lblGlassBOMDoorHeaderParm.Size = new System.Drawing.Size(478, 12);
            this.lblGlassBOMDoorHeaderParm.TabIndex = 43;
            this.lblGlassBOMDoorHeaderParm.Text = "装饰框配单元件属性";
            // 
            // pnlItemLeft
            // 
            this.pnlItemLeft.Controls.Add(this.panel1);
            this.pnlItemLeft.Controls.Add(this.groupBox1);
            this.pnlItemLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlItemLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlItemLeft.Name = "pnlItemLeft";
            this.pnlItemLeft.Size = new System.Drawing.Size(961, 167);
            this.pnlItemLeft.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlItemInfo);
            this.panel1.Controls.Add(this.lblTilte);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(789, 167);
            this.panel1.TabIndex = 5;
            // 
            // pnlItemInfo
            // 
            this.pnlItemInfo.Controls.Add(this.txtSNProgramSQLID);
            this.pnlItemInfo.Controls.Add(this.txtBOMDoorWPPicture);
            this.pnlItemInfo.Controls.Add(this.txtBOMDoorHeaderType);
            this.pnlItemInfo.Controls.Add(this.txtProjectID);
            this.pnlItemInfo.Controls.Add(this.txtLimitTime);
            this.pnlItemInfo.Controls.Add(this.txtDoorPriceQtyFormula);
            this.pnlItemInfo.Controls.Add(this.txtDescription);
            this.pnlItemInfo.Controls.Add(this.txtWorkRoute);
            this.pnlItemInfo.Controls.Add(this.chbAutoArrange);
            this.pnlItemInfo.Controls.Add(this.lklblRefParmGroup);
            this.pnlItemInfo.Controls.Add(this.txtDoorWaistQty);
            this.pnlItemInfo.Controls.Add(this.txtDoorFanQty);
            this.pnlItemInfo.Controls.Add(this.chkAutoCalculate);
            this.pnlItemInfo.Controls.Add(this.txtItemProperty);
            this.pnlItemInfo.Controls.Add(this.txtDoorComputePriceMinArea);
            this.pnlItemInfo.Controls.Add(this.txtDoorComputePriceMethod);
            this.pnlItemInfo.Controls.Add(this.txtUOM);
            this.pnlItemInfo.Controls.Add(this.txtItemNCodeName);
            this.pnlItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemInfo.Location = new System.Drawing.Point(0, 36);
            this.pnlItemInfo.Name = "pnlItemInfo";
            this.pnlItemInfo.Size = new System.Drawing.Size(789, 131);
            this.pnlItemInfo.TabIndex = 6;
            // 
            // txtBOMDoorWPPicture
            // 
            this.txtBOMDoorWPPicture.AllowNegative = false;
            this.txtBOMDoorWPPicture.AutoSelectAll = true;
            this.txtBOMDoorWPPicture.DataMember = "";
            this.txtBOMDoorWPPicture.DataTextField = "BOMDoorWPPictureName";
            this.txtBOMDoorWPPicture.DataValueField = "BOMDoorWPPictureID";
            this.txtBOMDoorWPPicture.IsRequired = false;
            this.txtBOMDoorWPPicture.Location = new System.Drawing.Point(502, 86);
            this.txtBOMDoorWPPicture.Name = "txtBOMDoorWPPicture";
            this.txtBOMDoorWPPicture.Precision = 0;
            this.txtBOMDoorWPPicture.ReadOnly = true;
            this.txtBOMDoorWPPicture.SQLID = 20004;
            this.txtBOMDoorWPPicture.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.txtBOMDoorWPPicture.ShortCutEnabled = false;
            this.txtBOMDoorWPPicture.SortIndex = 0;
            this.txtBOMDoorWPPicture.ShowClearButton = false;
            this.txtBOMDoorWPPicture.Size = new System.Drawing.Size(135, 25);
            this.txtBOMDoorWPPicture.TabIndex = 42;
            this.txtBOMDoorWPPicture.Tag = "[28.15]装饰框配单图片";
            this.txtBOMDoorWPPicture.TextField = "BOMDoorWPPictureName";
            this.txtBOMDoorWPPicture.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Char;
            this.txtBOMDoorWPPicture.ToolBarVisable = true;
            // 
            // txtBOMDoorHeaderType
            // 
            this.txtBOMDoorHeaderType.AllowNegative = false;
            this.txtBOMDoorHeaderType.DataMember = "";
            this.txtBOMDoorHeaderType.DataTextField = "ConstText";
            this.txtBOMDoorHeaderType.DataValueField = "ConstValue";
            this.txtBOMDoorHeaderType.IsRequired = false;
            this.txtBOMDoorHeaderType.Location = new System.Drawing.Point(172, 62);
            this.txtBOMDoorHeaderType.Name = "txtBOMDoorHeaderType";
            this.txtBOMDoorHeaderType.Precision = 0;
            this.txtBOMDoorHeaderType.SQLID = 0;
            this.txtBOMDoorHeaderType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Lookup;
            this.txtBOMDoorHeaderType.ShortCutEnabled = false;
            this.txtBOMDoorHeaderType.SortIndex = 0;
            this.txtBOMDoorHeaderType.ShowClearButton = false;
            this.txtBOMDoorHeaderType.Size = new System.Drawing.Size(190, 25);
            this.txtBOMDoorHeaderType.TabIndex = 41;
            this.txtBOMDoorHeaderType.Tag = "[3.11]装饰框配单类型";
            this.txtBOMDoorHeaderType.TextField = "ConstText";
            this.txtBOMDoorHeaderType.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtBOMDoorHeaderType.ToolBarVisable = true;
            // 
            // txtProjectID
            // 
            this.txtProjectID.AllowNegative = false;
            this.txtProjectID.AutoSelectAll = true;
            this.txtProjectID.DataMember = "";
            this.txtProjectID.DataTextField = "ProjectName";
            this.txtProjectID.DataValueField = "ProjectID";
            this.txtProjectID.IsRequired = false;
            this.txtProjectID.Location = new System.Drawing.Point(375, 86);
            this.txtProjectID.Name = "txtProjectID";
            this.txtProjectID.Precision = 0;
            this.txtProjectID.SQLID = 11058;
            this.txtProjectID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Lookup;
            this.txtProjectID.ShortCutEnabled = false;
            this.txtProjectID.SortIndex = 0;
            this.txtProjectID.ShowClearButton = false;
            this.txtProjectID.Size = new System.Drawing.Size(121, 25);
            this.txtProjectID.TabIndex = 40;
            this.txtProjectID.Tag = "[31.1]楼盘县市ID";
            this.txtProjectID.TextField = "ProjectName";
            this.txtProjectID.ToolBarVisable = true;
            // 
            // txtLimitTime
            // 
            this.txtLimitTime.AllowNegative = false;
            this.txtLimitTime.AutoSelectAll = true;
            this.txtLimitTime.DataMember = "";
            this.txtLimitTime.IsRequired = false;
            this.txtLimitTime.Location = new System.Drawing.Point(185, 86);
            this.txtLimitTime.Name = "txtLimitTime";
            this.txtLimitTime.Precision = 0;
            this.txtLimitTime.SQLID = 0;
            this.txtLimitTime.ShortCutEnabled = false;
            this.txtLimitTime.SortIndex = 0;
            this.txtLimitTime.ShowClearButton = false;
            this.txtLimitTime.Size = new System.Drawing.Size(183, 25);
            this.txtLimitTime.TabIndex = 39;
            this.txtLimitTime.Tag = "";
            this.txtLimitTime.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Char;
            this.txtLimitTime.ToolBarVisable = true;
            // 
            // txtDoorPriceQtyFormula
            // 
            this.txtDoorPriceQtyFormula.AllowNegative = false;
            this.txtDoorPriceQtyFormula.AutoSelectAll = true;
            this.txtDoorPriceQtyFormula.DataMember = "";
            this.txtDoorPriceQtyFormula.DefaultValue = "0";
            this.txtDoorPriceQtyFormula.IsRequired = false;
            this.txtDoorPriceQtyFormula.Location = new System.Drawing.Point(216, 31);
            this.txtDoorPriceQtyFormula.Name = "txtDoorPriceQtyFormula";
            this.txtDoorPriceQtyFormula.Precision = 0;
            this.txtDoorPriceQtyFormula.SQLID = 0;
            this.txtDoorPriceQtyFormula.ShortCutEnabled = false;
            this.txtDoorPriceQtyFormula.SortIndex = 0;
            this.txtDoorPriceQtyFormula.ShowClearButton = false;
            this.txtDoorPriceQtyFormula.Size = new System.Drawing.Size(85, 25);
            this.txtDoorPriceQtyFormula.TabIndex = 38;
            this.txtDoorPriceQtyFormula.Tag = "[3.8]计价数量公式";
            this.txtDoorPriceQtyFormula.ToolBarVisable = true;
            // 
            // txtDescription
            // 
            this.txtDescription.AllowNegative = false;
            this.txtDescription.AutoSelectAll = true;
            this.txtDescription.DataMember = "";
            this.txtDescription.IsRequired = false;
            this.txtDescription.Location = new System.Drawing.Point(20, 86);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Precision = 0;
            this.txtDescription.SQLID = 0;
            this.txtDescription.ShortCutEnabled = false;
            this.txtDescription.SortIndex = 0;
            this.txtDescription.ShowClearButton = false;
            this.txtDescription.Size = new System.Drawing.Size(159, 25);
            this.txtDescription.TabIndex = 37;
            this.txtDescription.Tag = "[1.28]配件描述";
            this.txtDescription.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDescription.ToolBarVisable = true;
            // 
            // txtWorkRoute
            // 
            this.txtWorkRoute.AllowNegative = false;
            this.txtWorkRoute.AllowMultiSelect = false;
            this.txtWorkRoute.AutoSelectAll = true;
            this.txtWorkRoute.DataMember = "";
            this.txtWorkRoute.BackColor = System.Drawing.SystemColors.Window;
            this.txtWorkRoute.DataTextField = "NCode";
            this.txtWorkRoute.DataTypeID = 2024;
            this.txtWorkRoute.DataValueField = "fTVItemID";
            this.txtWorkRoute.IsRequired = false;
            this.txtWorkRoute.Location = new System.Drawing.Point(20, 58);
            this.txtWorkRoute.Name = "txtWorkRoute";
            this.txtWorkRoute.Precision = 0;
            this.txtWorkRoute.SQLID = 981;
            this.txtWorkRoute.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Lookup;
            this.txtWorkRoute.ShortCutEnabled = false;
            this.txtWorkRoute.SortIndex = 0;
            this.txtWorkRoute.ShowClearButton = false;
            this.txtWorkRoute.Size = new System.Drawing.Size(146, 25);
            this.txtWorkRoute.TabIndex = 36;
            this.txtWorkRoute.Tag = "[28.4]";
            this.txtWorkRoute.TextField = "fTVItemName";
            this.txtWorkRoute.EditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtWorkRoute.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Char;
            this.txtWorkRoute.ToolBarVisable = true;
            // 
            // chbAutoArrange
            // 
            this.chbAutoArrange.AccessibleDescription = "";
            this.chbAutoArrange.BackColor = System.Drawing.Color.Transparent;
            this.chbAutoArrange.Caption = "";
            this.chbAutoArrange.Checked = false;
            this.chbAutoArrange.Location = new System.Drawing.Point(368, 62);
            this.chbAutoArrange.Name = "chbAutoArrange";
            this.chbAutoArrange.ReadOnly = false;
            this.chbAutoArrange.Size = new System.Drawing.Size(148, 18);
            this.chbAutoArrange.TabIndex = 35;
            this.chbAutoArrange.Value = 0;
            // 
            // lklblRefParmGroup
            // 
            this.lklblRefParmGroup.AutoSize = true;
            this.lklblRefParmGroup.Location = new System.Drawing.Point(667, 62);
            this.lklblRefParmGroup.Name = "lklblRefParmGroup";
            this.lklblRefParmGroup.Size = new System.Drawing.Size(65, 12);
            this.lklblRefParmGroup.TabIndex = 27;
            this.lklblRefParmGroup.TabStop = true;
            this.lklblRefParmGroup.Text = "";
            this.lklblRefParmGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklblRefParmGroup_LinkClicked);
            // 
            // txtDoorWaistQty
            // 
            this.txtDoorWaistQty.AllowNegative = false;
            this.txtDoorWaistQty.AutoSelectAll = true;
            this.txtDoorWaistQty.DataMember = "";
            this.txtDoorWaistQty.DefaultValue = "0";
            this.txtDoorWaistQty.IsRequired = false;
            this.txtDoorWaistQty.Location = new System.Drawing.Point(669, 31);
            this.txtDoorWaistQty.Name = "txtDoorWaistQty";
            this.txtDoorWaistQty.Precision = 0;
            this.txtDoorWaistQty.SQLID = 0;
            this.txtDoorWaistQty.ShortCutEnabled = false;
            this.txtDoorWaistQty.SortIndex = 0;
            this.txtDoorWaistQty.ShowClearButton = false;
            this.txtDoorWaistQty.Size = new System.Drawing.Size(114, 25);
            this.txtDoorWaistQty.TabIndex = 33;
            this.txtDoorWaistQty.Tag = "[3.12]中挺数量";
            this.txtDoorWaistQty.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Char;
            this.txtDoorWaistQty.ToolBarVisable = true;
            // 
            // txtDoorFanQty
            // 
            this.txtDoorFanQty.AllowNegative = false;
            this.txtDoorFanQty.AutoSelectAll = true;
            this.txtDoorFanQty.DataMember = "";
            this.txtDoorFanQty.DefaultValue = "0";
            this.txtDoorFanQty.IsRequired = false;
            this.txtDoorFanQty.Location = new System.Drawing.Point(484, 31);
            this.txtDoorFanQty.Name = "txtDoorFanQty";
            this.txtDoorFanQty.Precision = 0;
            this.txtDoorFanQty.SQLID = 0;
            this.txtDoorFanQty.ShortCutEnabled = false;
            this.txtDoorFanQty.SortIndex = 0;
            this.txtDoorFanQty.ShowClearButton = false;
            this.txtDoorFanQty.Size = new System.Drawing.Size(179, 25);
            this.txtDoorFanQty.TabIndex = 32;
            this.txtDoorFanQty.Tag = "[3.8]扇数";
            this.txtDoorFanQty.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Char;
            this.txtDoorFanQty.ToolBarVisable = true;
            // 
            // chkAutoCalculate
            // 
            this.chkAutoCalculate.AccessibleDescription = "";
            this.chkAutoCalculate.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoCalculate.Caption = "自动计算";
            this.chkAutoCalculate.Checked = false;
            this.chkAutoCalculate.Location = new System.Drawing.Point(521, 62);
            this.chkAutoCalculate.Name = "chkAutoCalculate";
            this.chkAutoCalculate.ReadOnly = false;
            this.chkAutoCalculate.Size = new System.Drawing.Size(140, 18);
            this.chkAutoCalculate.TabIndex = 31;
            this.chkAutoCalculate.Value = 0;
            // 
            // txtItemProperty
            // 
            this.txtItemProperty.AllowNegative = false;
            this.txtItemProperty.DataMember = "";
            this.txtItemProperty.DataTextField = "NCode";
            this.txtItemProperty.DataValueField = "fTVItemID";
            this.txtItemProperty.IsRequired = false;
            this.txtItemProperty.Location = new System.Drawing.Point(20, 4);
            this.txtItemProperty.Name = "txtItemProperty";
            this.txtItemProperty.Precision = 0;
            this.txtItemProperty.ReadOnly = true;
            this.txtItemProperty.SQLID = 10020;
            this.txtItemProperty.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.txtItemProperty.ShortCutEnabled = false;
            this.txtItemProperty.SortIndex = 0;
            this.txtItemProperty.ShowClearButton = false;
            this.txtItemProperty.Size = new System.Drawing.Size(261, 25);
            this.txtItemProperty.TabIndex = 24;
            this.txtItemProperty.Tag = "";
            this.txtItemProperty.TextField = "fTVItemName";
            this.txtItemProperty.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Char;
            this.txtItemProperty.ToolBarVisable = true;
            // 
            // txtDoorComputePriceMinArea
            // 
            this.txtDoorComputePriceMinArea.AllowNegative = false;
            this.txtDoorComputePriceMinArea.AutoSelectAll = true;
            this.txtDoorComputePriceMinArea.DataMember = "";
            this.txtDoorComputePriceMinArea.DefaultValue = "0.0000";
            this.txtDoorComputePriceMinArea.IsRequired = false;
            this.txtDoorComputePriceMinArea.Location = new System.Drawing.Point(298, 31);
            this.txtDoorComputePriceMinArea.Name = "txtDoorComputePriceMinArea";
            this.txtDoorComputePriceMinArea.Precision = 0;
            this.txtDoorComputePriceMinArea.SQLID = 0;
            this.txtDoorComputePriceMinArea.ShortCutEnabled = false;
            this.txtDoorComputePriceMinArea.SortIndex = 0;
            this.txtDoorComputePriceMinArea.ShowClearButton = false;
            this.txtDoorComputePriceMinArea.Size = new System.Drawing.Size(179, 25);
            this.txtDoorComputePriceMinArea.TabIndex = 23;
            this.txtDoorComputePriceMinArea.Tag = "[3.7]至少面积";
            this.txtDoorComputePriceMinArea.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.Char;
            this.txtDoorComputePriceMinArea.ToolBarVisable = true;
            // 
            // txtDoorComputePriceMethod
            // 
            this.txtDoorComputePriceMethod.AllowNegative = false;
            this.txtDoorComputePriceMethod.DataMember = "";
            this.txtDoorComputePriceMethod.DataTextField = "ConstText";
            this.txtDoorComputePriceMethod.DataValueField = "ConstValue";
            this.txtDoorComputePriceMethod.IsRequired = false;
            this.txtDoorComputePriceMethod.Location = new System.Drawing.Point(20, 29);
            this.txtDoorComputePriceMethod.Name = "txtDoorComputePriceMethod";
            this.txtDoorComputePriceMethod.Precision = 0;
            this.txtDoorComputePriceMethod.SQLID = 0;
            this.txtDoorComputePriceMethod.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Lookup;
            this.txtDoorComputePriceMethod.ShortCutEnabled = false;
            this.txtDoorComputePriceMethod.SortIndex = 0;
            this.txtDoorComputePriceMethod.ShowClearButton = false;
            this.txtDoorComputePriceMethod.Size = new System.Drawing.Size(190, 25);
            this.txtDoorComputePriceMethod.TabIndex = 22;
            this.txtDoorComputePriceMethod.Tag = "[3.7]计价数量公式";
            this.txtDoorComputePriceMethod.TextField = "ConstText";
            this.txtDoorComputePriceMethod.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDoorComputePriceMethod.ToolBarVisable = true;
            // 
            // txtUOM
            // 
            this.txtUOM.AllowNegative = false;
            this.txtUOM.DataMember = "";
            this.txtUOM.IsRequired = false;
            this.txtUOM.Location = new System.Drawing.Point(669, 4);
            this.txtUOM.Name = "txtUOM";
            this.txtUOM.Precision = 0;
            this.txtUOM.SQLID = 0;
            this.txtUOM.ShortCutEnabled = false;
            this.txtUOM.SortIndex = 0;
            this.txtUOM.ShowClearButton = false;
            this.txtUOM.Size = new System.Drawing.Size(114, 25);
            this.txtUOM.TabIndex = 21;
            this.txtUOM.Tag = "[28.7]";
            this.txtUOM.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtUOM.ToolBarVisable = true;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.AllowNegative = false;
            this.txtItemNCodeName.DataMember = "";
            this.txtItemNCodeName.IsRequired = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(298, 4);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.Precision = 0;
            this.txtItemNCodeName.SQLID = 0;
            this.txtItemNCodeName.ShortCutEnabled = false;
            this.txtItemNCodeName.SortIndex = 0;
            this.txtItemNCodeName.ShowClearButton = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(365, 25);
            this.txtItemNCodeName.TabIndex = 20;
            this.txtItemNCodeName.Tag = "[28.5]";
            this.txtItemNCodeName.MemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtItemNCodeName.ToolBarVisable = true;
            // 
            // lblTilte
            // 
            this.lblTilte.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTilte.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTilte.Location = new System.Drawing.Point(0, 0);
            this.lblTilte.Name = "lblTilte";
            this.lblTilte.Size = new System.Drawing.Size(789, 36);
            this.lblTilte.TabIndex = 5;
            this.lblTilte.Text = "配件";
            this.lblTilte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lklRefPicture);
            this.groupBox1.Controls.Add(this.tsPicItem);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox1.Location = new System.Drawing.Point(789, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(172, 167);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "窗体属性";
            // 
            // lklRefPicture
            // 
            this.lklRefPicture.AutoSize = true;
            this.lklRefPicture.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lklRefPicture.Location = new System.Drawing.Point(65, 0);
            this.lklRefPicture.Name = "lklRefPicture";
            this.lklRefPicture.Size = new System.Drawing.Size(101, 12);
            this.lklRefPicture.TabIndex = 9;
            this.lklRefPicture.TabStop = true;
            this.lklRefPicture.Text = "引用配件图片";
            this.lklRefPicture.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklRefPicture_LinkClicked);
            // 
            // tsPicItem
            // 
            this.tsPicItem.AutoArrange = true;
            this.tsPicItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPicItem.Enabled = false;
            this.tsPicItem.Image = null;
            this.tsPicItem.ImageFolder = "";
            this.tsPicItem.IsReadOnly = false;
            this.tsPicItem.KeepAspectRatio = true;
            this.tsPicItem.LeftMargin = 0;
            this.tsPicItem.Location = new System.Drawing.Point(3, 17);
            this.tsPicItem.Name = "tsPicItem";
            this.tsPicItem.PicAutoSize = true;
            this.tsPicItem.PicCaption = "";
            this.tsPicItem.Size = new System.Drawing.Size(166, 147);
            this.tsPicItem.Spacing = 8;
            this.tsPicItem.ThumbnailMode = false;
            this.tsPicItem.ZoomPercent = 100;
            // 
            // txtSNProgramSQLID
            // 
            this.txtSNProgramSQLID.AllowNegative = false;
            this.txtSNProgramSQLID.AutoSelectAll = true;
            this.txtSNProgramSQLID.DataMember = "";
            this.txtSNProgramSQLID.DataTextField = "ProgramName";
            this.txtSNProgramSQLID.DataValueField = "ProgramID";
            this.txtSNProgramSQLID.IsRequired = false;
            this.txtSNProgramSQLID.Location = new System.Drawing.Point(662, 86);
            this.txtSNProgramSQLID.Name = "txtSNProgramSQLID";
            this.txtSNProgramSQLID.Precision = 0;
            this.txtSNProgramSQLID.SQLID = 19915;
            this.txtSNProgramSQLID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Lookup;
            this.txtSNProgramSQLID.ShortCutEnabled = false;
            this.txtSNProgramSQLID.SortIndex = 0;
            this.txtSNProgramSQLID.ShowClearButton = false;
            this.txtSNProgramSQLID.Size = new System.Drawing.Size(121, 25);
            this.txtSNProgramSQLID.TabIndex = 43;
            this.txtSNProgramSQLID.Tag = "";
            this.txtSNProgramSQLID.TextField = "ProgramName";
            this.txtSNProgramSQLID.ToolBarVisable = true;
            // 
            // frmEditItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbFomula);
            this.Controls.Add(this.gbParm);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmEditItem";
            this.Text = "编辑配件";
            this.ClientSize = new System.Drawing.Size(961, 541);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlItemLeft.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlItemInfo.ResumeLayout(false);
            this.pnlItemInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
        #region Control Declarations
        
        private ERPToolStrip toolStrip1;
        private ERPToolButtonPerm btnSubmit;
        private ERPToolButtonPerm btnDelete;
        private ERPToolButtonPerm btnPrevious;
        private ERPToolButtonPerm btnNext;
        private ERPToolButtonPerm btnReturn;
        private ERPToolButtonPerm btnClose;
        private ERPToolButtonPerm btnApprove;
        private ERPToolButtonPerm btnUnApprove;
        private GroupBox gbFomula;
        private Panel gbParm;
        private ERPToolButtonPerm btnCancelEdit;
        private ERPToolButtonPerm btnEditFormula;
        private ERPToolButtonPerm btnCopyItem;
        private ERPToolButtonPerm btnOpenCalculator;
        private ERPToolButtonPerm btnCalculate;
        private ERPToolButtonPerm btnReBuildFormula;
        private TSPicture tsPicItem;
        private System.Windows.Forms.Label lblTilte;
        private AutoSizePanel pnlItemLeft;
        private AutoSizePanel pnlTop;
        private ZalveZa.SM.Controls.AutoPanel pnlItemInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private GroupBox groupBox1;
        private System.Windows.Forms.Label lblGlassBOMDoorHeaderParm;
        private LinkLabel lklblRefParmGroup;
        private TSCheckBox chkAutoCalculate;
        private TSCheckBox chbAutoArrange;
        private LinkLabel lklRefPicture;
        private TSEditor txtItemProperty;
        private TSEditor txtUOM;
        private TSEditor txtBOMDoorHeaderType;
        private TSEditor txtProjectID;
        private System.Windows.Forms.Panel panel1;
        private TSEditor txtDoorComputePriceMethod;
        private TSEditor txtDoorPriceQtyFormula;
        private TSEditor txtItemNCodeName;
        private TSEditor txtBOMDoorWPPicture;
        private TSEditor txtDoorWaistQty;
        private TSEditor txtDoorFanQty;
        private TSEditor txtDoorComputePriceMinArea;
        private TSEditor txtDescription;
        private TSEditor txtLimitTime;
        private TSEditor txtSNProgramSQLID;
        internal ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtWorkRoute;
        
        #endregion
    }
}
