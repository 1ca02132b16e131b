namespace ZalveZa.SM.GTCalculate
{
    partial class GTStyle_Edit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GTStyle_Edit));
            this.toolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCopyItem = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDelete = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnApprove = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnUnApprove = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnOpenCalculator = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnReturn = new ZalveZa.Controls.ERPToolButtonPerm();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtItemProperty = new ZalveZa.Controls.TSEditor();
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpMeterial = new System.Windows.Forms.TabPage();
            this.grdGTFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtParmGlassHeight = new ZalveZa.Controls.TSEditor();
            this.txtParmGlassWidth = new ZalveZa.Controls.TSEditor();
            this.tpGlass = new System.Windows.Forms.TabPage();
            this.grdGlass = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpFitting = new System.Windows.Forms.TabPage();
            this.grdOther = new ZalveZa.Controls.TSDataGridViewExt();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpMeterial.SuspendLayout();
            this.tpGlass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdGTFormula)).BeginInit();
            this.panel1.SuspendLayout();
            this.tpFitting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnCopyItem,
            this.btnSubmit,
            this.btnDelete,
            this.toolStripSeparator1,
            this.btnApprove,
            this.btnUnApprove,
            this.toolStripSeparator3,
            this.btnCalculate,
            this.btnOpenCalculator,
            this.btnReturn});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(801, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "返回";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.OnClose);
            // 
            // btnCopyItem
            // 
            this.btnCopyItem.ButtonOperationCode = null;
            this.btnCopyItem.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyItem.Image")));
            this.btnCopyItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyItem.Name = "btnCopyItem";
            this.btnCopyItem.Size = new System.Drawing.Size(33, 32);
            this.btnCopyItem.Text = "复制";
            this.btnCopyItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopyItem.Click += new System.EventHandler(this.OnCopyItem);
            // 
            // btnSubmit
            // 
            this.btnSubmit.ButtonOperationCode = null;
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "提交";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.OnSubmit);
            // 
            // btnDelete
            // 
            this.btnDelete.ButtonOperationCode = null;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(33, 32);
            this.btnDelete.Text = "删除";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Click += new System.EventHandler(this.OnDelete);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnApprove
            // 
            this.btnApprove.ButtonOperationCode = null;
            this.btnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnApprove.Image")));
            this.btnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new System.Drawing.Size(33, 32);
            this.btnApprove.Text = "审核";
            this.btnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnApprove.Visible = false;
            this.btnApprove.Click += new System.EventHandler(this.OnApprove);
            // 
            // btnUnApprove
            // 
            this.btnUnApprove.ButtonOperationCode = null;
            this.btnUnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApprove.Image")));
            this.btnUnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnApprove.Name = "btnUnApprove";
            this.btnUnApprove.Size = new System.Drawing.Size(45, 32);
            this.btnUnApprove.Text = "反审核";
            this.btnUnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUnApprove.Visible = false;
            this.btnUnApprove.Click += new System.EventHandler(this.OnUnApprove);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCalculate
            // 
            this.btnCalculate.ButtonOperationCode = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(69, 32);
            this.btnCalculate.Text = "打开计算";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Visible = false;
            this.btnCalculate.Click += new System.EventHandler(this.OnCalculate);
            // 
            // btnOpenCalculator
            // 
            this.btnOpenCalculator.ButtonOperationCode = null;
            this.btnOpenCalculator.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenCalculator.Image")));
            this.btnOpenCalculator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenCalculator.Name = "btnOpenCalculator";
            this.btnOpenCalculator.Size = new System.Drawing.Size(69, 32);
            this.btnOpenCalculator.Text = "计算器";
            this.btnOpenCalculator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenCalculator.Click += new System.EventHandler(this.OnOpenCalculator);
            // 
            // btnReturn
            // 
            this.btnReturn.ButtonOperationCode = null;
            this.btnReturn.Image = ((System.Drawing.Image)(resources.GetObject("btnReturn.Image")));
            this.btnReturn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(33, 32);
            this.btnReturn.Text = "还原";
            this.btnReturn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReturn.Visible = false;
            this.btnReturn.Click += new System.EventHandler(this.OnReturn);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtItemProperty);
            this.groupBox1.Controls.Add(this.txtItemNCodeName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(801, 57);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本信息";
            // 
            // txtItemProperty
            // 
            this.txtItemProperty.Caption = "";
            this.txtItemProperty.CodeColumnName = "NCode";
            this.txtItemProperty.IDColumnName = "fTVItemID";
            this.txtItemProperty.IncludeNCodeForbidden = false;
            this.txtItemProperty.Location = new System.Drawing.Point(6, 20);
            this.txtItemProperty.Name = "txtItemProperty";
            this.txtItemProperty.NCodeClassID = 0;
            this.txtItemProperty.PopupManageButtonVisible = true;
            this.txtItemProperty.PromptBizObjID = 10020;
            this.txtItemProperty.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.txtItemProperty.ResetInputPromptDataNextTime = false;
            this.txtItemProperty.SelectionStart = 0;
            this.txtItemProperty.ShowImageBox = false;
            this.txtItemProperty.Size = new System.Drawing.Size(261, 25);
            this.txtItemProperty.TabIndex = 26;
            this.txtItemProperty.Text = "";
            this.txtItemProperty.TextColumnName = "fTVItemName";
            this.txtItemProperty.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Double;
            this.txtItemProperty.WordWrap = true;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.IncludeNCodeForbidden = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(284, 20);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NCodeClassID = 0;
            this.txtItemNCodeName.PromptBizObjID = 0;
            this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
            this.txtItemNCodeName.SelectionStart = 0;
            this.txtItemNCodeName.ShowImageBox = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(361, 25);
            this.txtItemNCodeName.TabIndex = 25;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtItemNCodeName.WordWrap = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tabControl1);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 92);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(801, 365);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "明细信息";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpMeterial);
            this.tabControl1.Controls.Add(this.tpGlass);
            this.tabControl1.Controls.Add(this.tpFitting);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 60);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(795, 302);
            this.tabControl1.TabIndex = 0;
            // 
            // tpMeterial
            // 
            this.tpMeterial.Controls.Add(this.grdGTFormula);
            this.tpMeterial.Location = new System.Drawing.Point(4, 22);
            this.tpMeterial.Name = "tpMeterial";
            this.tpMeterial.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeterial.Size = new System.Drawing.Size(787, 276);
            this.tpMeterial.TabIndex = 0;
            this.tpMeterial.Text = "材料";
            this.tpMeterial.UseVisualStyleBackColor = true;
            // 
            // grdGTFormula
            // 
            this.grdGTFormula.AllowUserToDeleteRows = false;
            this.grdGTFormula.AllowUserToOrderColumns = true;
            this.grdGTFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGTFormula.IncludeNCodeForbidden = false;
            this.grdGTFormula.Location = new System.Drawing.Point(3, 3);
            this.grdGTFormula.Name = "grdGTFormula";
            this.grdGTFormula.ReadOnly = true;
            this.grdGTFormula.RowTemplate.Height = 23;
            this.grdGTFormula.Size = new System.Drawing.Size(781, 270);
            this.grdGTFormula.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtParmGlassHeight);
            this.panel1.Controls.Add(this.txtParmGlassWidth);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(795, 43);
            this.panel1.TabIndex = 1;
            // 
            // txtParmGlassHeight
            // 
            this.txtParmGlassHeight.Caption = "";
            this.txtParmGlassHeight.FormatString = "0";
            this.txtParmGlassHeight.IncludeNCodeForbidden = false;
            this.txtParmGlassHeight.Location = new System.Drawing.Point(244, 8);
            this.txtParmGlassHeight.Name = "txtParmGlassHeight";
            this.txtParmGlassHeight.NCodeClassID = 0;
            this.txtParmGlassHeight.PromptBizObjID = 0;
            this.txtParmGlassHeight.ResetInputPromptDataNextTime = false;
            this.txtParmGlassHeight.SelectionStart = 0;
            this.txtParmGlassHeight.ShowImageBox = false;
            this.txtParmGlassHeight.Size = new System.Drawing.Size(218, 25);
            this.txtParmGlassHeight.TabIndex = 27;
            this.txtParmGlassHeight.Text = "";
            this.txtParmGlassHeight.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Double;
            this.txtParmGlassHeight.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtParmGlassHeight.WordWrap = true;
            // 
            // txtParmGlassWidth
            // 
            this.txtParmGlassWidth.Caption = "";
            this.txtParmGlassWidth.FormatString = "0";
            this.txtParmGlassWidth.IncludeNCodeForbidden = false;
            this.txtParmGlassWidth.Location = new System.Drawing.Point(7, 8);
            this.txtParmGlassWidth.Name = "txtParmGlassWidth";
            this.txtParmGlassWidth.NCodeClassID = 0;
            this.txtParmGlassWidth.PromptBizObjID = 0;
            this.txtParmGlassWidth.ResetInputPromptDataNextTime = false;
            this.txtParmGlassWidth.SelectionStart = 0;
            this.txtParmGlassWidth.ShowImageBox = false;
            this.txtParmGlassWidth.Size = new System.Drawing.Size(218, 25);
            this.txtParmGlassWidth.TabIndex = 26;
            this.txtParmGlassWidth.Text = "";
            this.txtParmGlassWidth.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Double;
            this.txtParmGlassWidth.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtParmGlassWidth.WordWrap = true;
            // 
            // tpGlass
            // 
            this.tpGlass.Controls.Add(this.grdGlass);
            this.tpGlass.Location = new System.Drawing.Point(4, 22);
            this.tpGlass.Name = "tpGlass";
            this.tpGlass.Padding = new System.Windows.Forms.Padding(3);
            this.tpGlass.Size = new System.Drawing.Size(787, 276);
            this.tpGlass.TabIndex = 1;
            this.tpGlass.Text = "玻璃";
            this.tpGlass.UseVisualStyleBackColor = true;
            // 
            // grdGlass
            // 
            this.grdGlass.AllowUserToDeleteRows = false;
            this.grdGlass.AllowUserToOrderColumns = true;
            this.grdGlass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGlass.IncludeNCodeForbidden = false;
            this.grdGlass.Location = new System.Drawing.Point(3, 3);
            this.grdGlass.Name = "grdGlass";
            this.grdGlass.ReadOnly = true;
            this.grdGlass.RowTemplate.Height = 23;
            this.grdGlass.Size = new System.Drawing.Size(781, 270);
            this.grdGlass.TabIndex = 3;
            // 
            // tpFitting
            // 
            this.tpFitting.Controls.Add(this.grdOther);
            this.tpFitting.Location = new System.Drawing.Point(4, 22);
            this.tpFitting.Name = "tpFitting";
            this.tpFitting.Size = new System.Drawing.Size(787, 276);
            this.tpFitting.TabIndex = 2;
            this.tpFitting.Text = "其他";
            this.tpFitting.UseVisualStyleBackColor = true;
            // 
            // grdOther
            // 
            this.grdOther.AllowUserToDeleteRows = false;
            this.grdOther.AllowUserToOrderColumns = true;
            this.grdOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOther.IncludeNCodeForbidden = false;
            this.grdOther.Location = new System.Drawing.Point(0, 0);
            this.grdOther.Name = "grdOther";
            this.grdOther.ReadOnly = true;
            this.grdOther.RowTemplate.Height = 23;
            this.grdOther.Size = new System.Drawing.Size(787, 276);
            this.grdOther.TabIndex = 3;
            // 
            // GTStyle_Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "GTStyle_Edit";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(801, 457);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpMeterial.ResumeLayout(false);
            this.tpGlass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdGTFormula)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tpFitting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ZalveZa.Controls.ERPToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnCopyItem;
        private ZalveZa.Controls.ERPToolButtonPerm btnDelete;
        private ZalveZa.Controls.ERPToolButtonPerm btnSubmit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ZalveZa.Controls.ERPToolButtonPerm btnApprove;
        private ZalveZa.Controls.ERPToolButtonPerm btnUnApprove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnOpenCalculator;
        private ZalveZa.Controls.ERPToolButtonPerm btnReturn;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZalveZa.Controls.TSEditor txtItemProperty;
        private ZalveZa.Controls.TSEditor txtItemNCodeName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpMeterial;
        private ZalveZa.Controls.TSDataGridViewExt grdGTFormula;
        private System.Windows.Forms.Panel panel1;
        private ZalveZa.Controls.TSEditor txtParmGlassHeight;
        private ZalveZa.Controls.TSEditor txtParmGlassWidth;
        private System.Windows.Forms.TabPage tpGlass;
        private ZalveZa.Controls.TSDataGridViewExt grdGlass;
        private System.Windows.Forms.TabPage tpFitting;
        private ZalveZa.Controls.TSDataGridViewExt grdOther;
    }
}
