namespace ZalveZa.Controls
{
    partial class SMItemParam_d
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ERPToolButton btnClose;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMItemParam_d));
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ERPToolButton();
            this.btnSave = new ERPToolButton();
            this.txtParamName = new TSEditor();
            this.txtDefaultValue = new TSEditor();
            this.txtControlType = new TSEditor();
            this.txtDoorParmDBType = new TSEditor();
            this.txtFormatString = new TSEditor();
            this.txtDoorParmUseType = new TSEditor();
            this.txtNCodeRefMember = new TSEditor();
            this.lblParamLimit = new System.Windows.Forms.LinkLabel();
            this.txtDefaultFormula = new TSEditor();
            this.txtBOMFormula = new TSEditor();
            this.txtDescription = new TSEditor();
            this.txtParamCode = new TSEditor();
            this.txtCanNoBeEmpty = new System.Windows.Forms.CheckBox();
            this.txtCaculateEdit = new System.Windows.Forms.CheckBox();
            this.txtParmCodeContent = new TSEditor();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("SimSun", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(0, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(723, 38);
            this.label1.TabIndex = 0;
            this.label1.Text = @"备注:
1)灰色背景必须输入、蓝色背景选择输入；若输入信息后，第一层的值会对应改变；
2)例子:表单标准字典维护界面维护表格属性时设定的参数、阻焊油印形状的油印功能参数、阻焊油印形状的误差设定参数。
";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(723, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "btnClose";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "btnSave";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtParamName
            // 
            this.txtParamName.Caption = "*参数";
            this.txtParamName.IncludeNCodeForbidden = false;
            this.txtParamName.Location = new System.Drawing.Point(252, 88);
            this.txtParamName.Name = "txtParamName";
            this.txtParamName.NCodeClassID = 0;
            this.txtParamName.PromptBizObjID = 0;
            this.txtParamName.ResetInputPromptDataNextTime = false;
            this.txtParamName.SelectionStart = 0;
            this.txtParamName.Size = new System.Drawing.Size(208, 25);
            this.txtParamName.TabIndex = 20;
            this.txtParamName.Text = "";
            this.txtParamName.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.CanBeEmpty = true;
            this.txtDefaultValue.Caption = "默认值";
            this.txtDefaultValue.IncludeNCodeForbidden = false;
            this.txtDefaultValue.Location = new System.Drawing.Point(471, 119);
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.NCodeClassID = 0;
            this.txtDefaultValue.PromptBizObjID = 0;
            this.txtDefaultValue.ResetInputPromptDataNextTime = false;
            this.txtDefaultValue.SelectionStart = 0;
            this.txtDefaultValue.Size = new System.Drawing.Size(233, 25);
            this.txtDefaultValue.TabIndex = 22;
            this.txtDefaultValue.Text = "";
            this.txtDefaultValue.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // txtControlType
            // 
            this.txtControlType.Caption = "*编辑器类型";
            this.txtControlType.IncludeNCodeForbidden = false;
            this.txtControlType.Location = new System.Drawing.Point(24, 120);
            this.txtControlType.Name = "txtControlType";
            this.txtControlType.NCodeClassID = 0;
            this.txtControlType.PromptBizObjID = 0;
            this.txtControlType.PromptButtonType = ((ZalveZa.UIControl.enPromptButtonType)(2));
            this.txtControlType.ResetInputPromptDataNextTime = false;
            this.txtControlType.SelectionStart = 0;
            this.txtControlType.Size = new System.Drawing.Size(217, 25);
            this.txtControlType.TabIndex = 23;
            this.txtControlType.Text = "";
            this.txtControlType.TSValueType = ((ZalveZa.UIControl.enTSTextBoxValueType)(2));
            // 
            // txtDoorParmDBType
            // 
            this.txtDoorParmDBType.Caption = "参数类型";
            this.txtDoorParmDBType.IncludeNCodeForbidden = false;
            this.txtDoorParmDBType.Location = new System.Drawing.Point(252, 120);
            this.txtDoorParmDBType.Name = "txtDoorParmDBType";
            this.txtDoorParmDBType.NCodeClassID = 0;
            this.txtDoorParmDBType.PromptBizObjID = 0;
            this.txtDoorParmDBType.PromptButtonType = ((ZalveZa.UIControl.enPromptButtonType)(2));
            this.txtDoorParmDBType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmDBType.SelectionStart = 0;
            this.txtDoorParmDBType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmDBType.TabIndex = 24;
            this.txtDoorParmDBType.Text = "";
            this.txtDoorParmDBType.TSValueType = ((ZalveZa.UIControl.enTSTextBoxValueType)(2));
            // 
            // txtFormatString
            // 
            this.txtFormatString.CanBeEmpty = true;
            this.txtFormatString.Caption = "格式。控件类型";
            this.txtFormatString.IncludeNCodeForbidden = false;
            this.txtFormatString.Location = new System.Drawing.Point(24, 151);
            this.txtFormatString.Name = "txtFormatString";
            this.txtFormatString.NCodeClassID = 0;
            this.txtFormatString.PromptBizObjID = 0;
            this.txtFormatString.PromptButtonType = ((ZalveZa.UIControl.enPromptButtonType)(2));
            this.txtFormatString.ResetInputPromptDataNextTime = false;
            this.txtFormatString.SelectionStart = 0;
            this.txtFormatString.Size = new System.Drawing.Size(215, 25);
            this.txtFormatString.TabIndex = 25;
            this.txtFormatString.Text = "";
            this.txtFormatString.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // txtDoorParmUseType
            // 
            this.txtDoorParmUseType.Caption = "参数类";
            this.txtDoorParmUseType.IncludeNCodeForbidden = false;
            this.txtDoorParmUseType.Location = new System.Drawing.Point(252, 151);
            this.txtDoorParmUseType.Name = "txtDoorParmUseType";
            this.txtDoorParmUseType.NCodeClassID = 0;
            this.txtDoorParmUseType.PromptBizObjID = 0;
            this.txtDoorParmUseType.PromptButtonType = ((ZalveZa.UIControl.enPromptButtonType)(2));
            this.txtDoorParmUseType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmUseType.SelectionStart = 0;
            this.txtDoorParmUseType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmUseType.TabIndex = 26;
            this.txtDoorParmUseType.Text = "";
            this.txtDoorParmUseType.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // txtNCodeRefMember
            // 
            this.txtNCodeRefMember.Caption = "代码引用字段";
            this.txtNCodeRefMember.IncludeNCodeForbidden = false;
            this.txtNCodeRefMember.Location = new System.Drawing.Point(471, 151);
            this.txtNCodeRefMember.Name = "txtNCodeRefMember";
            this.txtNCodeRefMember.NCodeClassID = 0;
            this.txtNCodeRefMember.PromptBizObjID = 0;
            this.txtNCodeRefMember.PromptButtonType = ((ZalveZa.UIControl.enPromptButtonType)(2));
            this.txtNCodeRefMember.ResetInputPromptDataNextTime = false;
            this.txtNCodeRefMember.SelectionStart = 0;
            this.txtNCodeRefMember.Size = new System.Drawing.Size(233, 25);
            this.txtNCodeRefMember.TabIndex = 27;
            this.txtNCodeRefMember.Text = "";
            this.txtNCodeRefMember.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // lblParamLimit
            // 
            this.lblParamLimit.Location = new System.Drawing.Point(610, 179);
            this.lblParamLimit.Name = "lblParamLimit";
            this.lblParamLimit.Size = new System.Drawing.Size(94, 13);
            this.lblParamLimit.TabIndex = 28;
            this.lblParamLimit.TabStop = true;
            this.lblParamLimit.Text = "参数限制";
            this.lblParamLimit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblParamLimit_LinkClicked);
            // 
            // txtDefaultFormula
            // 
            this.txtDefaultFormula.CanBeEmpty = true;
            this.txtDefaultFormula.Caption = "默认公式";
            this.txtDefaultFormula.IncludeNCodeForbidden = false;
            this.txtDefaultFormula.Location = new System.Drawing.Point(24, 194);
            this.txtDefaultFormula.Name = "txtDefaultFormula";
            this.txtDefaultFormula.NCodeClassID = 0;
            this.txtDefaultFormula.PromptBizObjID = 0;
            this.txtDefaultFormula.ResetInputPromptDataNextTime = false;
            this.txtDefaultFormula.SelectionStart = 0;
            this.txtDefaultFormula.Size = new System.Drawing.Size(680, 25);
            this.txtDefaultFormula.TabIndex = 29;
            this.txtDefaultFormula.Text = "";
            this.txtDefaultFormula.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // txtBOMFormula
            // 
            this.txtBOMFormula.CanBeEmpty = true;
            this.txtBOMFormula.Caption = "*BOM数量公式";
            this.txtBOMFormula.IncludeNCodeForbidden = false;
            this.txtBOMFormula.Location = new System.Drawing.Point(24, 224);
            this.txtBOMFormula.Name = "txtBOMFormula";
            this.txtBOMFormula.NCodeClassID = 0;
            this.txtBOMFormula.PromptBizObjID = 0;
            this.txtBOMFormula.ResetInputPromptDataNextTime = false;
            this.txtBOMFormula.SelectionStart = 0;
            this.txtBOMFormula.Size = new System.Drawing.Size(680, 25);
            this.txtBOMFormula.TabIndex = 30;
            this.txtBOMFormula.Text = "";
            this.txtBOMFormula.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // txtDescription
            // 
            this.txtDescription.CanBeEmpty = true;
            this.txtDescription.Caption = "备注";
            this.txtDescription.IncludeNCodeForbidden = false;
            this.txtDescription.Location = new System.Drawing.Point(24, 255);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NCodeClassID = 0;
            this.txtDescription.PromptBizObjID = 0;
            this.txtDescription.ResetInputPromptDataNextTime = false;
            this.txtDescription.SelectionStart = 0;
            this.txtDescription.Size = new System.Drawing.Size(680, 56);
            this.txtDescription.TabIndex = 31;
            this.txtDescription.Text = "";
            this.txtDescription.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // txtParamCode
            // 
            this.txtParamCode.Caption = "*参数代号";
            this.txtParamCode.IncludeNCodeForbidden = false;
            this.txtParamCode.Location = new System.Drawing.Point(24, 88);
            this.txtParamCode.Name = "txtParamCode";
            this.txtParamCode.NCodeClassID = 0;
            this.txtParamCode.PromptBizObjID = 0;
            this.txtParamCode.ResetInputPromptDataNextTime = false;
            this.txtParamCode.SelectionStart = 0;
            this.txtParamCode.Size = new System.Drawing.Size(217, 25);
            this.txtParamCode.TabIndex = 32;
            this.txtParamCode.Text = "";
            this.txtParamCode.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // txtCanNoBeEmpty
            // 
            this.txtCanNoBeEmpty.AutoSize = true;
            this.txtCanNoBeEmpty.Location = new System.Drawing.Point(471, 53);
            this.txtCanNoBeEmpty.Name = "txtCanNoBeEmpty";
            this.txtCanNoBeEmpty.Size = new System.Drawing.Size(48, 16);
            this.txtCanNoBeEmpty.TabIndex = 33;
            this.txtCanNoBeEmpty.Text = "* 允许为空";
            this.txtCanNoBeEmpty.UseVisualStyleBackColor = true;
            // 
            // txtCaculateEdit
            // 
            this.txtCaculateEdit.AutoSize = true;
            this.txtCaculateEdit.Location = new System.Drawing.Point(561, 53);
            this.txtCaculateEdit.Name = "txtCaculateEdit";
            this.txtCaculateEdit.Size = new System.Drawing.Size(96, 16);
            this.txtCaculateEdit.TabIndex = 34;
            this.txtCaculateEdit.Text = "编辑";
            this.txtCaculateEdit.UseVisualStyleBackColor = true;
            // 
            // txtParmCodeContent
            // 
            this.txtParmCodeContent.Caption = "参数值";
            this.txtParmCodeContent.CodeColumnName = "ConstText";
            this.txtParmCodeContent.IDColumnName = "ConstValue";
            this.txtParmCodeContent.IncludeNCodeForbidden = false;
            this.txtParmCodeContent.Location = new System.Drawing.Point(471, 88);
            this.txtParmCodeContent.Name = "txtParmCodeContent";
            this.txtParmCodeContent.NCodeClassID = 0;
            this.txtParmCodeContent.PromptBizObjID = 187;
            this.txtParmCodeContent.PromptButtonType = ((ZalveZa.UIControl.enPromptButtonType)(2));
            this.txtParmCodeContent.ResetInputPromptDataNextTime = false;
            this.txtParmCodeContent.SelectionStart = 0;
            this.txtParmCodeContent.Size = new System.Drawing.Size(233, 25);
            this.txtParmCodeContent.TabIndex = 36;
            this.txtParmCodeContent.Text = "";
            this.txtParmCodeContent.TextColumnName = "ConstText";
            this.txtParmCodeContent.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            // 
            // SMItemParam_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtParmCodeContent);
            this.Controls.Add(this.txtCaculateEdit);
            this.Controls.Add(this.txtCanNoBeEmpty);
            this.Controls.Add(this.txtParamCode);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtBOMFormula);
            this.Controls.Add(this.txtDefaultFormula);
            this.Controls.Add(this.lblParamLimit);
            this.Controls.Add(this.txtNCodeRefMember);
            this.Controls.Add(this.txtDoorParmUseType);
            this.Controls.Add(this.txtFormatString);
            this.Controls.Add(this.txtDoorParmDBType);
            this.Controls.Add(this.txtControlType);
            this.Controls.Add(this.txtDefaultValue);
            this.Controls.Add(this.txtParamName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMItemParam_d";
            this.PageTitle = "参数";
            this.Size = new System.Drawing.Size(723, 319);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TSEditor txtParmCodeContent;
        private TSEditor txtDoorParmDBType;
        private TSEditor txtBOMFormula;
        private TSEditor txtParamName;
        private TSEditor txtControlType;
        private TSEditor txtNCodeRefMember;
        private System.Windows.Forms.CheckBox txtCanNoBeEmpty;
        private TSEditor txtDoorParmUseType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox txtCaculateEdit;
        private TSEditor txtParamCode;
        private System.Windows.Forms.LinkLabel lblParamLimit;
        private TSEditor txtFormatString;
        private TSEditor txtDescription;
        private TSEditor txtDefaultValue;
        private TSEditor txtDefaultFormula;
        private ERPToolButton btnSave;

    }
}
