using ZalveZa.Controls;

namespace ZalveZa.BD.SLDoorGlass.SLParam
{
    partial class frmItemParam_d
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblItemSelect;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private TSEditor txtParamName;
        private TSEditor txtDefaultValue;
        private TSEditor txtControlType;
        private TSEditor txtDoorParmDBType;
        private TSEditor txtFormatString;
        private TSEditor txtDoorParmUseType;
        private TSEditor txtNCodeRefMember;
        private TSEditor txtParamCode;
        private System.Windows.Forms.CheckBox txtCanNoBeEmpty;
        private TSEditor txtParmCodeContent;
        private ZalveZa.Controls.ERPToolButton btnClose;
        private ZalveZa.Controls.ERPToolButton btnSave;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmItemParam_d));
            this.lblItemSelect = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButton();
            this.btnSave = new ZalveZa.Controls.ERPToolButton();
            this.txtParamName = new TSEditor();
            this.txtDefaultValue = new TSEditor();
            this.txtControlType = new TSEditor();
            this.txtDoorParmDBType = new TSEditor();
            this.txtFormatString = new TSEditor();
            this.txtDoorParmUseType = new TSEditor();
            this.txtNCodeRefMember = new TSEditor();
            this.txtParamCode = new TSEditor();
            this.txtCanNoBeEmpty = new System.Windows.Forms.CheckBox();
            this.txtParmCodeContent = new TSEditor();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblItemSelect
            // 
            this.lblItemSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblItemSelect.Font = new System.Drawing.Font("SimSun", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemSelect.Location = new System.Drawing.Point(0, 35);
            this.lblItemSelect.Name = "label1";
            this.lblItemSelect.Size = new System.Drawing.Size(723, 38);
            this.lblItemSelect.TabIndex = 0;
            this.lblItemSelect.Text = "";
            this.lblItemSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtParamName
            // 
            this.txtParamName.Caption = "名    称";
            this.txtParamName.IncludeNCodeForbidden = false;
            this.txtParamName.Location = new System.Drawing.Point(24, 88);
            this.txtParamName.Name = "txtParamName";
            this.txtParamName.NCodeClassID = 0;
            this.txtParamName.PromptBizObjID = 0;
            this.txtParamName.ResetInputPromptDataNextTime = false;
            this.txtParamName.SelectionStart = 0;
            this.txtParamName.ShowImageBox = false;
            this.txtParamName.Size = new System.Drawing.Size(217, 25);
            this.txtParamName.TabIndex = 20;
            this.txtParamName.Text = "";
            this.txtParamName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ValueID;
            this.txtParamName.WordWrap = true;
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.CanBeEmpty = true;
            this.txtDefaultValue.Caption = "默 认 值";
            this.txtDefaultValue.IncludeNCodeForbidden = false;
            this.txtDefaultValue.Location = new System.Drawing.Point(471, 119);
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.NCodeClassID = 0;
            this.txtDefaultValue.PromptBizObjID = 0;
            this.txtDefaultValue.ResetInputPromptDataNextTime = false;
            this.txtDefaultValue.SelectionStart = 0;
            this.txtDefaultValue.ShowImageBox = false;
            this.txtDefaultValue.Size = new System.Drawing.Size(233, 25);
            this.txtDefaultValue.TabIndex = 25;
            this.txtDefaultValue.Text = "";
            this.txtDefaultValue.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ValueID;
            this.txtDefaultValue.WordWrap = true;
            // 
            // txtControlType
            // 
            this.txtControlType.Caption = "控制类型";
            this.txtControlType.IncludeNCodeForbidden = false;
            this.txtControlType.Location = new System.Drawing.Point(24, 120);
            this.txtControlType.Name = "txtControlType";
            this.txtControlType.NCodeClassID = 0;
            this.txtControlType.PromptBizObjID = 0;
            this.txtControlType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtControlType.ResetInputPromptDataNextTime = false;
            this.txtControlType.SelectionStart = 0;
            this.txtControlType.ShowImageBox = false;
            this.txtControlType.Size = new System.Drawing.Size(217, 25);
            this.txtControlType.TabIndex = 23;
            this.txtControlType.Text = "";
            this.txtControlType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtControlType.WordWrap = true;
            // 
            // txtDoorParmDBType
            // 
            this.txtDoorParmDBType.Caption = "类    型";
            this.txtDoorParmDBType.IncludeNCodeForbidden = false;
            this.txtDoorParmDBType.Location = new System.Drawing.Point(252, 120);
            this.txtDoorParmDBType.Name = "txtDoorParmDBType";
            this.txtDoorParmDBType.NCodeClassID = 0;
            this.txtDoorParmDBType.PromptBizObjID = 0;
            this.txtDoorParmDBType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtDoorParmDBType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmDBType.SelectionStart = 0;
            this.txtDoorParmDBType.ShowImageBox = false;
            this.txtDoorParmDBType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmDBType.TabIndex = 24;
            this.txtDoorParmDBType.Text = "";
            this.txtDoorParmDBType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtDoorParmDBType.WordWrap = true;
            // 
            // txtFormatString
            // 
            this.txtFormatString.CanBeEmpty = true;
            this.txtFormatString.Caption = "格式化";
            this.txtFormatString.IncludeNCodeForbidden = false;
            this.txtFormatString.Location = new System.Drawing.Point(24, 151);
            this.txtFormatString.Name = "txtFormatString";
            this.txtFormatString.NCodeClassID = 0;
            this.txtFormatString.PromptBizObjID = 0;
            this.txtFormatString.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtFormatString.ResetInputPromptDataNextTime = false;
            this.txtFormatString.SelectionStart = 0;
            this.txtFormatString.ShowImageBox = false;
            this.txtFormatString.Size = new System.Drawing.Size(215, 25);
            this.txtFormatString.TabIndex = 26;
            this.txtFormatString.Text = "";
            this.txtFormatString.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ValueID;
            this.txtFormatString.WordWrap = true;
            // 
            // txtDoorParmUseType
            // 
            this.txtDoorParmUseType.Caption = "输入方式";
            this.txtDoorParmUseType.IncludeNCodeForbidden = false;
            this.txtDoorParmUseType.Location = new System.Drawing.Point(252, 151);
            this.txtDoorParmUseType.Name = "txtDoorParmUseType";
            this.txtDoorParmUseType.NCodeClassID = 0;
            this.txtDoorParmUseType.PromptBizObjID = 0;
            this.txtDoorParmUseType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtDoorParmUseType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmUseType.SelectionStart = 0;
            this.txtDoorParmUseType.ShowImageBox = false;
            this.txtDoorParmUseType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmUseType.TabIndex = 27;
            this.txtDoorParmUseType.Text = "";
            this.txtDoorParmUseType.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ValueID;
            this.txtDoorParmUseType.WordWrap = true;
            // 
            // txtNCodeRefMember
            // 
            this.txtNCodeRefMember.Caption = "对否基准辅助参数";
            this.txtNCodeRefMember.IncludeNCodeForbidden = false;
            this.txtNCodeRefMember.Location = new System.Drawing.Point(471, 151);
            this.txtNCodeRefMember.Name = "txtNCodeRefMember";
            this.txtNCodeRefMember.NCodeClassID = 0;
            this.txtNCodeRefMember.PromptBizObjID = 0;
            this.txtNCodeRefMember.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtNCodeRefMember.ResetInputPromptDataNextTime = false;
            this.txtNCodeRefMember.SelectionStart = 0;
            this.txtNCodeRefMember.ShowImageBox = false;
            this.txtNCodeRefMember.Size = new System.Drawing.Size(233, 25);
            this.txtNCodeRefMember.TabIndex = 28;
            this.txtNCodeRefMember.Text = "";
            this.txtNCodeRefMember.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ValueID;
            this.txtNCodeRefMember.WordWrap = true;
            // 
            // txtParamCode
            // 
            this.txtParamCode.Caption = "参数编码";
            this.txtParamCode.IncludeNCodeForbidden = false;
            this.txtParamCode.Location = new System.Drawing.Point(252, 88);
            this.txtParamCode.Name = "txtParamCode";
            this.txtParamCode.NCodeClassID = 0;
            this.txtParamCode.PromptBizObjID = 0;
            this.txtParamCode.ResetInputPromptDataNextTime = false;
            this.txtParamCode.SelectionStart = 0;
            this.txtParamCode.ShowImageBox = false;
            this.txtParamCode.Size = new System.Drawing.Size(208, 25);
            this.txtParamCode.TabIndex = 21;
            this.txtParamCode.Text = "";
            this.txtParamCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ValueID;
            this.txtParamCode.WordWrap = true;
            // 
            // txtCanNoBeEmpty
            // 
            this.txtCanNoBeEmpty.AutoSize = true;
            this.txtCanNoBeEmpty.Location = new System.Drawing.Point(471, 53);
            this.txtCanNoBeEmpty.Name = "txtCanNoBeEmpty";
            this.txtCanNoBeEmpty.Size = new System.Drawing.Size(48, 16);
            this.txtCanNoBeEmpty.TabIndex = 29;
            this.txtCanNoBeEmpty.Text = "选项";
            this.txtCanNoBeEmpty.UseVisualStyleBackColor = true;
            // 
            // txtParmCodeContent
            // 
            this.txtParmCodeContent.Caption = "参数代码内容";
            this.txtParmCodeContent.CodeColumnName = "ConstText";
            this.txtParmCodeContent.IDColumnName = "ConstValue";
            this.txtParmCodeContent.IncludeNCodeForbidden = false;
            this.txtParmCodeContent.Location = new System.Drawing.Point(471, 88);
            this.txtParmCodeContent.Name = "txtParmCodeContent";
            this.txtParmCodeContent.NCodeClassID = 0;
            this.txtParmCodeContent.PromptBizObjID = 187;
            this.txtParmCodeContent.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtParmCodeContent.ResetInputPromptDataNextTime = false;
            this.txtParmCodeContent.SelectionStart = 0;
            this.txtParmCodeContent.ShowImageBox = false;
            this.txtParmCodeContent.Size = new System.Drawing.Size(233, 25);
            this.txtParmCodeContent.TabIndex = 22;
            this.txtParmCodeContent.Text = "";
            this.txtParmCodeContent.TextColumnName = "ConstText";
            this.txtParmCodeContent.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ValueID;
            this.txtParmCodeContent.WordWrap = true;
            // 
            // frmItemParam_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtParmCodeContent);
            this.Controls.Add(this.txtCanNoBeEmpty);
            this.Controls.Add(this.txtParamCode);
            this.Controls.Add(this.txtNCodeRefMember);
            this.Controls.Add(this.txtDoorParmUseType);
            this.Controls.Add(this.txtFormatString);
            this.Controls.Add(this.txtDoorParmDBType);
            this.Controls.Add(this.txtControlType);
            this.Controls.Add(this.txtDefaultValue);
            this.Controls.Add(this.txtParamName);
            this.Controls.Add(this.lblItemSelect);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmItemParam_d";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(723, 188);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
