namespace ZalveZa.SM
{
    partial class SMBOMDoorDetailCustomer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMBOMDoorDetailCustomer));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnFirst = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnPrevious = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnNext = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnLast = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnReCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnItemMode = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnEditMode = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnOpenCalculator = new ZalveZa.Controls.ERPToolButtonPerm();
            this.gbItem = new System.Windows.Forms.GroupBox();
            this.cbIsAutoCalculate = new ZalveZa.UIControl.TSCheckBox();
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.pnlParm = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlFormula = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.gbItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnFirst,
            this.btnPrevious,
            this.btnNext,
            this.btnLast,
            this.toolStripSeparator2,
            this.btnSave,
            this.btnCalculate,
            this.btnReCalculate,
            this.toolStripSeparator1,
            this.btnItemMode,
            this.btnEditMode,
            this.btnOpenCalculator});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1037, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.ButtonOperationCode = null;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(33, 32);
            this.btnFirst.Text = "";
            this.btnFirst.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.ButtonOperationCode = null;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(45, 32);
            this.btnPrevious.Text = "";
            this.btnPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.ButtonOperationCode = null;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(45, 32);
            this.btnNext.Text = "";
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.ButtonOperationCode = null;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(33, 32);
            this.btnLast.Text = "";
            this.btnLast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // btnSave
            // 
            this.btnSave.ButtonOperationCode = null;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(69, 32);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCalculate
            // 
            this.btnCalculate.ButtonOperationCode = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(69, 32);
            this.btnCalculate.Text = "";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Visible = false;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnReCalculate
            // 
            this.btnReCalculate.ButtonOperationCode = null;
            this.btnReCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnReCalculate.Image")));
            this.btnReCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReCalculate.Name = "btnReCalculate";
            this.btnReCalculate.Size = new System.Drawing.Size(57, 32);
            this.btnReCalculate.Text = "";
            this.btnReCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReCalculate.Visible = false;
            this.btnReCalculate.Click += new System.EventHandler(this.btnReCalculate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnItemMode
            // 
            this.btnItemMode.ButtonOperationCode = null;
            this.btnItemMode.Image = ((System.Drawing.Image)(resources.GetObject("btnItemMode.Image")));
            this.btnItemMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItemMode.Name = "btnItemMode";
            this.btnItemMode.Size = new System.Drawing.Size(57, 32);
            this.btnItemMode.Text = "";
            this.btnItemMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnItemMode.Visible = false;
            this.btnItemMode.Click += new System.EventHandler(this.btnItemMode_Click);
            // 
            // btnEditMode
            // 
            this.btnEditMode.ButtonOperationCode = null;
            this.btnEditMode.Image = ((System.Drawing.Image)(resources.GetObject("btnEditMode.Image")));
            this.btnEditMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditMode.Name = "btnEditMode";
            this.btnEditMode.Size = new System.Drawing.Size(57, 32);
            this.btnEditMode.Text = "";
            this.btnEditMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditMode.Click += new System.EventHandler(this.btnEditMode_Click);
            // 
            // btnOpenCalculator
            // 
            this.btnOpenCalculator.ButtonOperationCode = null;
            this.btnOpenCalculator.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenCalculator.Image")));
            this.btnOpenCalculator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenCalculator.Name = "btnOpenCalculator";
            this.btnOpenCalculator.Size = new System.Drawing.Size(69, 32);
            this.btnOpenCalculator.Text = "";
            this.btnOpenCalculator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenCalculator.Click += new System.EventHandler(this.btnOpenCalculator_Click);
            // 
            // gbItem
            // 
            this.gbItem.Controls.Add(this.cbIsAutoCalculate);
            this.gbItem.Controls.Add(this.txtItemNCodeName);
            this.gbItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbItem.Location = new System.Drawing.Point(0, 35);
            this.gbItem.Name = "gbItem";
            this.gbItem.Size = new System.Drawing.Size(1037, 45);
            this.gbItem.TabIndex = 1;
            this.gbItem.TabStop = false;
            this.gbItem.Text = "";
            // 
            // cbIsAutoCalculate
            // 
            this.cbIsAutoCalculate.Caption = "";
            this.cbIsAutoCalculate.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbIsAutoCalculate.CaptionValidation = "";
            this.cbIsAutoCalculate.Checked = false;
            this.cbIsAutoCalculate.Location = new System.Drawing.Point(347, 16);
            this.cbIsAutoCalculate.Name = "cbIsAutoCalculate";
            this.cbIsAutoCalculate.ReadOnly = false;
            this.cbIsAutoCalculate.Size = new System.Drawing.Size(136, 19);
            this.cbIsAutoCalculate.TabIndex = 31;
            this.cbIsAutoCalculate.Value4DB = 0;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtItemNCodeName.CodeColumnName = "NCode";
            this.txtItemNCodeName.IDColumnName = "NCodeItemID";
            this.txtItemNCodeName.IncludeNCodeForbidden = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(6, 16);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NCodeClassID = 3;
            this.txtItemNCodeName.PopupManageButtonVisible = true;
            this.txtItemNCodeName.PromptBizObjID = 308;
            this.txtItemNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.ButtonType4;
            this.txtItemNCodeName.ReadOnly = true;
            this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
            this.txtItemNCodeName.SelectionStart = 0;
            this.txtItemNCodeName.ShowImageBox = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(335, 23);
            this.txtItemNCodeName.TabIndex = 11;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.TextColumnName = "NCodeName";
            this.txtItemNCodeName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.MemberEditorValue;
            this.txtItemNCodeName.WordWrap = true;
            // 
            // pnlParm
            // 
            this.pnlParm.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlParm.Location = new System.Drawing.Point(0, 80);
            this.pnlParm.Name = "pnlParm";
            this.pnlParm.Size = new System.Drawing.Size(1037, 100);
            this.pnlParm.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 180);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1037, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // pnlFormula
            // 
            this.pnlFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormula.Location = new System.Drawing.Point(0, 183);
            this.pnlFormula.Name = "pnlFormula";
            this.pnlFormula.Size = new System.Drawing.Size(1037, 412);
            this.pnlFormula.TabIndex = 4;
            // 
            // SMBOMDoorDetailCustomer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFormula);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlParm);
            this.Controls.Add(this.gbItem);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMBOMDoorDetailCustomer";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(1037, 595);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnSave;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnReCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnEditMode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ZalveZa.Controls.ERPToolButtonPerm btnItemMode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.GroupBox gbItem;
        private ZalveZa.Controls.TSEditor txtItemNCodeName;
        private ZalveZa.UIControl.TSCheckBox cbIsAutoCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnFirst;
        private ZalveZa.Controls.ERPToolButtonPerm btnPrevious;
        private ZalveZa.Controls.ERPToolButtonPerm btnNext;
        private ZalveZa.Controls.ERPToolButtonPerm btnLast;
        private ZalveZa.Controls.ERPToolButtonPerm btnOpenCalculator;
        private System.Windows.Forms.Panel pnlParm;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlFormula;
    }
}
