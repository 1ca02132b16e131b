namespace ZalveZa.CM
{
    partial class CMEditItem
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMEditItem));
            this.gbFomula = new System.Windows.Forms.Panel();
            this.toolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlItem = new System.Windows.Forms.Panel();
            this.lblTilte = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tsPicItem = new ZalveZa.UIControl.TSPicture();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlItemInfo = new ZalveZa.CM.Controls.AutoPanel();
            this.lklblRefParmGroup = new System.Windows.Forms.LinkLabel();
            this.txtItemProperty = new ZalveZa.Controls.TSEditor();
            this.txtUOM = new ZalveZa.Controls.TSEditor();
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.txtBOMDoorHeaderType = new ZalveZa.Controls.TSEditor();
            this.toolStrip1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlItem.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.pnlItemInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFomula
            // 
            this.gbFomula.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbFomula.Location = new System.Drawing.Point(0, 430);
            this.gbFomula.Name = "gbFomula";
            this.gbFomula.Size = new System.Drawing.Size(961, 288);
            this.gbFomula.TabIndex = 4;
            this.gbFomula.Text = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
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
            this.toolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.SourceTable = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCopyItem
            // 
            this.btnCopyItem.SourceTable = null;
            this.btnCopyItem.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyItem.Image")));
            this.btnCopyItem.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCopyItem.Name = "btnCopyItem";
            this.btnCopyItem.Size = new System.Drawing.Size(33, 32);
            this.btnCopyItem.Text = "复制";
            this.btnCopyItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopyItem.Click += new System.EventHandler(this.btnCopyItem_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.SourceTable = null;
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "提交";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.SourceTable = null;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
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
            this.btnEditFormula.SourceTable = null;
            this.btnEditFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnEditFormula.Image")));
            this.btnEditFormula.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEditFormula.Name = "btnEditFormula";
            this.btnEditFormula.Size = new System.Drawing.Size(57, 32);
            this.btnEditFormula.Text = "编辑";
            this.btnEditFormula.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditFormula.Click += new System.EventHandler(this.btnEditFormula_Click);
            // 
            // btnCancelEdit
            // 
            this.btnCancelEdit.SourceTable = null;
            this.btnCancelEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelEdit.Image")));
            this.btnCancelEdit.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancelEdit.Name = "btnCancelEdit";
            this.btnCancelEdit.Size = new System.Drawing.Size(57, 32);
            this.btnCancelEdit.Text = "取消";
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
            this.btnApprove.SourceTable = null;
            this.btnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnApprove.Image")));
            this.btnApprove.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new System.Drawing.Size(33, 32);
            this.btnApprove.Text = "审核";
            this.btnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnApprove.Visible = false;
            // 
            // btnUnApprove
            // 
            this.btnUnApprove.SourceTable = null;
            this.btnUnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApprove.Image")));
            this.btnUnApprove.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnUnApprove.Name = "btnUnApprove";
            this.btnUnApprove.Size = new System.Drawing.Size(45, 32);
            this.btnUnApprove.Text = "反审";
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
            this.btnCalculate.SourceTable = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(69, 32);
            this.btnCalculate.Text = "计算";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Visible = false;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnOpenCalculator
            // 
            this.btnOpenCalculator.SourceTable = null;
            this.btnOpenCalculator.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenCalculator.Image")));
            this.btnOpenCalculator.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOpenCalculator.Name = "btnOpenCalculator";
            this.btnOpenCalculator.Size = new System.Drawing.Size(69, 32);
            this.btnOpenCalculator.Text = "小计算器";
            this.btnOpenCalculator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenCalculator.Click += new System.EventHandler(this.btnOpenCalculator_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.SourceTable = null;
            this.btnReturn.Image = ((System.Drawing.Image)(resources.GetObject("btnReturn.Image")));
            this.btnReturn.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(33, 32);
            this.btnReturn.Text = "返回";
            this.btnReturn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReturn.Visible = false;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnReBuildFormula
            // 
            this.btnReBuildFormula.SourceTable = null;
            this.btnReBuildFormula.Image = ((System.Drawing.Image)(resources.GetObject("btnReBuildFormula.Image")));
            this.btnReBuildFormula.ImageTransparentColor = System.Drawing.SystemColors.ButtonFace;
            this.btnReBuildFormula.Name = "btnReBuildFormula";
            this.btnReBuildFormula.Size = new System.Drawing.Size(105, 32);
            this.btnReBuildFormula.Text = "重新建立公式";
            this.btnReBuildFormula.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReBuildFormula.Visible = false;
            this.btnReBuildFormula.Click += new System.EventHandler(this.btnReBuildFormula_Click);
            // 
            // gbParm
            // 
            this.gbParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbParm.Location = new System.Drawing.Point(0, 94);
            this.gbParm.Name = "gbParm";
            this.gbParm.Size = new System.Drawing.Size(677, 288);
            this.gbParm.TabIndex = 5;
            this.gbParm.Text = "";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.gbParm);
            this.pnlTop.Controls.Add(this.pnlItem);
            this.pnlTop.Controls.Add(this.lblTilte);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(5, 5);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(677, 382);
            this.pnlTop.TabIndex = 5;
            // 
            // pnlItem
            // 
            this.pnlItem.Controls.Add(this.pnlItemInfo);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlItem.Location = new System.Drawing.Point(0, 31);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Size = new System.Drawing.Size(677, 63);
            this.pnlItem.TabIndex = 7;
            // 
            // lblTilte
            // 
            this.lblTilte.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTilte.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTilte.Location = new System.Drawing.Point(0, 0);
            this.lblTilte.Name = "lblTilte";
            this.lblTilte.Size = new System.Drawing.Size(677, 31);
            this.lblTilte.TabIndex = 5;
            this.lblTilte.Text = "视图";
            this.lblTilte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tsPicItem);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox1.Location = new System.Drawing.Point(682, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox1.Size = new System.Drawing.Size(274, 382);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // tsPicItem
            // 
            this.tsPicItem.AllowZoom = true;
            this.tsPicItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPicItem.EnableContextMenu = false;
            this.tsPicItem.Image = null;
            this.tsPicItem.ImageFileName = "";
            this.tsPicItem.ImageTransparent = false;
            this.tsPicItem.IsShowBorder = true;
            this.tsPicItem.LineWidth = 0;
            this.tsPicItem.Location = new System.Drawing.Point(5, 19);
            this.tsPicItem.Name = "tsPicItem";
            this.tsPicItem.ShadeEnabled = true;
            this.tsPicItem.ShadeText = "";
            this.tsPicItem.Size = new System.Drawing.Size(264, 358);
            this.tsPicItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.tsPicItem.TextSize = 8;
            this.tsPicItem.ToolBarVisible = false;
            this.tsPicItem.ZoomPercent = 100;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 427);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(961, 3);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.pnlTop);
            this.pnlInfo.Controls.Add(this.groupBox1);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 35);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Padding = new System.Windows.Forms.Padding(5);
            this.pnlInfo.Size = new System.Drawing.Size(961, 392);
            this.pnlInfo.TabIndex = 9;
            // 
            // pnlItemInfo
            // 
            this.pnlItemInfo.Controls.Add(this.txtBOMDoorHeaderType);
            this.pnlItemInfo.Controls.Add(this.lklblRefParmGroup);
            this.pnlItemInfo.Controls.Add(this.txtItemProperty);
            this.pnlItemInfo.Controls.Add(this.txtUOM);
            this.pnlItemInfo.Controls.Add(this.txtItemNCodeName);
            this.pnlItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlItemInfo.Name = "pnlItemInfo";
            this.pnlItemInfo.Size = new System.Drawing.Size(677, 63);
            this.pnlItemInfo.TabIndex = 6;
            // 
            // lklblRefParmGroup
            // 
            this.lklblRefParmGroup.AutoSize = true;
            this.lklblRefParmGroup.Location = new System.Drawing.Point(616, 17);
            this.lklblRefParmGroup.Name = "lklblRefParmGroup";
            this.lklblRefParmGroup.Size = new System.Drawing.Size(65, 12);
            this.lklblRefParmGroup.TabIndex = 27;
            this.lklblRefParmGroup.TabStop = true;
            this.lklblRefParmGroup.Text = "型材信息...";
            this.lklblRefParmGroup.Visible = false;
            this.lklblRefParmGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklblRefParmGroup_LinkClicked);
            // 
            // txtItemProperty
            // 
            this.txtItemProperty.ChildLinkFieldName = "";
            this.txtItemProperty.CodeFieldName = "NCode";
            this.txtItemProperty.IDFieldName = "fTVItemID";
            this.txtItemProperty.IsCheckFormula = false;
            this.txtItemProperty.Location = new System.Drawing.Point(20, 4);
            this.txtItemProperty.Name = "txtItemProperty";
            this.txtItemProperty.NumDecimalPlaces = 0;
            this.txtItemProperty.OnlyLookup = true;
            this.txtItemProperty.PageID = 10020;
            this.txtItemProperty.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Lookup;
            this.txtItemProperty.ReadOnly = false;
            this.txtItemProperty.RoundDigits = 0;
            this.txtItemProperty.ShowAll = false;
            this.txtItemProperty.Size = new System.Drawing.Size(225, 25);
            this.txtItemProperty.TabIndex = 24;
            this.txtItemProperty.Text = "";
            this.txtItemProperty.TextFieldName = "fTVItemName";
            this.txtItemProperty.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.TypeString;
            this.txtItemProperty.VerifyInput = true;
            // 
            // txtUOM
            // 
            this.txtUOM.ChildLinkFieldName = "";
            this.txtUOM.IsCheckFormula = false;
            this.txtUOM.Location = new System.Drawing.Point(260, 32);
            this.txtUOM.Name = "txtUOM";
            this.txtUOM.NumDecimalPlaces = 0;
            this.txtUOM.PageID = 0;
            this.txtUOM.ReadOnly = false;
            this.txtUOM.RoundDigits = 0;
            this.txtUOM.ShowAll = false;
            this.txtUOM.Size = new System.Drawing.Size(114, 25);
            this.txtUOM.TabIndex = 21;
            this.txtUOM.Text = "";
            this.txtUOM.TextMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtUOM.VerifyInput = true;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.ChildLinkFieldName = "";
            this.txtItemNCodeName.IsCheckFormula = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(260, 4);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NumDecimalPlaces = 0;
            this.txtItemNCodeName.PageID = 0;
            this.txtItemNCodeName.ReadOnly = false;
            this.txtItemNCodeName.RoundDigits = 0;
            this.txtItemNCodeName.ShowAll = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(350, 25);
            this.txtItemNCodeName.TabIndex = 20;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.TextMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtItemNCodeName.VerifyInput = true;
            // 
            // txtBOMDoorHeaderType
            // 
            this.txtBOMDoorHeaderType.ChildLinkFieldName = "";
            this.txtBOMDoorHeaderType.CodeFieldName = "ConstText";
            this.txtBOMDoorHeaderType.IDFieldName = "ConstValue";
            this.txtBOMDoorHeaderType.IsCheckFormula = false;
            this.txtBOMDoorHeaderType.Location = new System.Drawing.Point(20, 32);
            this.txtBOMDoorHeaderType.Name = "txtBOMDoorHeaderType";
            this.txtBOMDoorHeaderType.NumDecimalPlaces = 0;
            this.txtBOMDoorHeaderType.PageID = 0;
            this.txtBOMDoorHeaderType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtBOMDoorHeaderType.ReadOnly = false;
            this.txtBOMDoorHeaderType.RoundDigits = 0;
            this.txtBOMDoorHeaderType.ShowAll = false;
            this.txtBOMDoorHeaderType.Size = new System.Drawing.Size(225, 25);
            this.txtBOMDoorHeaderType.TabIndex = 42;
            this.txtBOMDoorHeaderType.Text = "";
            this.txtBOMDoorHeaderType.TextFieldName = "ConstText";
            this.txtBOMDoorHeaderType.TextMemberType = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtBOMDoorHeaderType.VerifyInput = true;
            // 
            // CMEditItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.gbFomula);
            this.KeyPreview = true;
            this.Name = "CMEditItem";
            this.Text = "CMEditItem";
            this.ClientSize = new System.Drawing.Size(961, 718);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.pnlItemInfo.ResumeLayout(false);
            this.pnlItemInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ZalveZa.Controls.ERPToolStrip toolStrip1;
        private ZalveZa.UIControl.TSPicture tsPicItem;
        private ZalveZa.Controls.TSEditor txtItemNCodeName;
        private System.Windows.Forms.LinkLabel lklblRefParmGroup;
        private ZalveZa.Controls.TSEditor txtBOMDoorHeaderType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnApprove;
        private ZalveZa.Controls.ERPToolButtonPerm btnUnApprove;
        private ZalveZa.Controls.ERPToolButtonPerm btnSubmit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ZalveZa.Controls.ERPToolButtonPerm btnOpenCalculator;        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;        
        private ZalveZa.Controls.ERPToolButtonPerm btnEditFormula;        
        private ZalveZa.Controls.ERPToolButtonPerm btnReBuildFormula;        
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnCancelEdit;
        private ZalveZa.Controls.ERPToolButtonPerm btnDelete;
        private ZalveZa.Controls.ERPToolButtonPerm btnReturn;
        private ZalveZa.Controls.ERPToolButtonPerm btnCopyItem;
        private System.Windows.Forms.Panel pnlItem;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel gbParm;
        private System.Windows.Forms.Panel gbFomula;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZalveZa.CM.Controls.AutoPanel pnlItemInfo;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label lblTilte;
        private System.Windows.Forms.Panel pnlTop;
        private ZalveZa.Controls.TSEditor txtItemProperty;
        public ZalveZa.Controls.TSEditor txtUOM;

    }
}
