namespace ZalveZa.SM
{
    partial class frmQuickInput4WorkProcess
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

        private void InitializeComponent()
        {
            this.tsNCodeName = new ZalveZa.Controls.TSEditor();
            this.tsWorkProcedureNCodeName = new ZalveZa.Controls.TSEditor();
            this.tsQty = new ZalveZa.Controls.TSEditor();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tsDescription = new ZalveZa.Controls.TSEditor();
            this.tsEndTime = new ZalveZa.Controls.TSEditor();
            this.tsEmployee = new ZalveZa.Controls.TSEditor();
            this.tsWorkTeam = new ZalveZa.Controls.TSEditor();
            this.SuspendLayout();
            // 
            // tsNCodeName
            // 
            this.tsNCodeName.Caption = "";
            this.tsNCodeName.CodeColumnName = "CustomBrand";
            this.tsNCodeName.IDColumnName = "InvoiceDetailID";
            this.tsNCodeName.IncludeNCodeForbidden = false;
            this.tsNCodeName.Location = new System.Drawing.Point(17, 69);
            this.tsNCodeName.Name = "txtCustomBrand";
            this.tsNCodeName.NCodeClassID = 0;
            this.tsNCodeName.PopupManageButtonVisible = true;
            this.tsNCodeName.PromptBizObjID = 11047;
            this.tsNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.tsNCodeName.ResetInputPromptDataNextTime = false;
            this.tsNCodeName.SelectionStart = 0;
            this.tsNCodeName.ShowImageBox = false;
            this.tsNCodeName.Size = new System.Drawing.Size(221, 25);
            this.tsNCodeName.TabIndex = 29;
            this.tsNCodeName.Text = "";
            this.tsNCodeName.TextColumnName = "CustomBrand";
            this.tsNCodeName.WordWrap = true;
            // 
            // tsWorkProcedureNCodeName
            // 
            this.tsWorkProcedureNCodeName.Caption = "";
            this.tsWorkProcedureNCodeName.CodeColumnName = "WorkProcedureNCode";
            this.tsWorkProcedureNCodeName.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.tsWorkProcedureNCodeName.IDColumnName = "WorkProcedureNCodeID";
            this.tsWorkProcedureNCodeName.IncludeNCodeForbidden = false;
            this.tsWorkProcedureNCodeName.Location = new System.Drawing.Point(252, 29);
            this.tsWorkProcedureNCodeName.Name = "txtWorkProcedure";
            this.tsWorkProcedureNCodeName.NCodeClassID = 0;
            this.tsWorkProcedureNCodeName.PopupManageButtonVisible = true;
            this.tsWorkProcedureNCodeName.PromptBizObjID = 0;
            this.tsWorkProcedureNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.tsWorkProcedureNCodeName.ResetInputPromptDataNextTime = false;
            this.tsWorkProcedureNCodeName.SelectionStart = 0;
            this.tsWorkProcedureNCodeName.ShowImageBox = false;
            this.tsWorkProcedureNCodeName.Size = new System.Drawing.Size(221, 25);
            this.tsWorkProcedureNCodeName.TabIndex = 28;
            this.tsWorkProcedureNCodeName.Text = "";
            this.tsWorkProcedureNCodeName.TextColumnName = "WorkProcedureNCodeName";
            this.tsWorkProcedureNCodeName.WordWrap = true;
            // 
            // tsQty
            // 
            this.tsQty.CanBeEmpty = true;
            this.tsQty.Caption = "";
            this.tsQty.FormatString = "0";
            this.tsQty.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.tsQty.IncludeNCodeForbidden = false;
            this.tsQty.Location = new System.Drawing.Point(252, 69);
            this.tsQty.Name = "txtQty";
            this.tsQty.NCodeClassID = 0;
            this.tsQty.PromptBizObjID = 0;
            this.tsQty.ResetInputPromptDataNextTime = false;
            this.tsQty.SelectionStart = 0;
            this.tsQty.ShowImageBox = false;
            this.tsQty.Size = new System.Drawing.Size(221, 25);
            this.tsQty.TabIndex = 30;
            this.tsQty.Text = "";
            this.tsQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tsQty.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Number;
            this.tsQty.WordWrap = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(103, 189);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 32;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(307, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tsDescription
            // 
            this.tsDescription.CanBeEmpty = true;
            this.tsDescription.Caption = "";
            this.tsDescription.FormatString = "0";
            this.tsDescription.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.tsDescription.IncludeNCodeForbidden = false;
            this.tsDescription.Location = new System.Drawing.Point(17, 145);
            this.tsDescription.Name = "txtDescription";
            this.tsDescription.NCodeClassID = 0;
            this.tsDescription.PromptBizObjID = 0;
            this.tsDescription.ResetInputPromptDataNextTime = false;
            this.tsDescription.SelectionStart = 0;
            this.tsDescription.ShowImageBox = false;
            this.tsDescription.Size = new System.Drawing.Size(221, 25);
            this.tsDescription.TabIndex = 33;
            this.tsDescription.Text = "";
            this.tsDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tsDescription.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Number;
            this.tsDescription.WordWrap = true;
            // 
            // tsEndTime
            // 
            this.tsEndTime.CanBeEmpty = true;
            this.tsEndTime.Caption = "";
            this.tsEndTime.FormatString = "0";
            this.tsEndTime.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.tsEndTime.IncludeNCodeForbidden = false;
            this.tsEndTime.Location = new System.Drawing.Point(17, 28);
            this.tsEndTime.Name = "txtDate";
            this.tsEndTime.NCodeClassID = 0;
            this.tsEndTime.PromptBizObjID = 0;
            this.tsEndTime.ResetInputPromptDataNextTime = false;
            this.tsEndTime.SelectionStart = 0;
            this.tsEndTime.ShowImageBox = false;
            this.tsEndTime.Size = new System.Drawing.Size(221, 25);
            this.tsEndTime.TabIndex = 34;
            this.tsEndTime.Text = "";
            this.tsEndTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tsEndTime.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.tsEndTime.WordWrap = true;
            // 
            // tsEmployee
            // 
            this.tsEmployee.Caption = "";
            this.tsEmployee.CodeColumnName = "NCodeName";
            this.tsEmployee.IDColumnName = "NCodeItemID";
            this.tsEmployee.IncludeNCodeForbidden = false;
            this.tsEmployee.Location = new System.Drawing.Point(17, 109);
            this.tsEmployee.Name = "txtEmployee";
            this.tsEmployee.NCodeClassID = 0;
            this.tsEmployee.PopupManageButtonVisible = true;
            this.tsEmployee.PromptBizObjID = 10011;
            this.tsEmployee.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.tsEmployee.PromptStepAllowNotExists = true;
            this.tsEmployee.ResetInputPromptDataNextTime = false;
            this.tsEmployee.SelectionStart = 0;
            this.tsEmployee.ShowImageBox = false;
            this.tsEmployee.Size = new System.Drawing.Size(221, 25);
            this.tsEmployee.TabIndex = 35;
            this.tsEmployee.Text = "";
            this.tsEmployee.TextColumnName = "NCodeName";
            this.tsEmployee.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.tsEmployee.WordWrap = true;
            // 
            // tsWorkTeam
            // 
            this.tsWorkTeam.Caption = "";
            this.tsWorkTeam.CodeColumnName = "NCodeName";
            this.tsWorkTeam.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.tsWorkTeam.IDColumnName = "NCodeItemID";
            this.tsWorkTeam.IncludeNCodeForbidden = false;
            this.tsWorkTeam.Location = new System.Drawing.Point(252, 109);
            this.tsWorkTeam.Name = "txtWorkTeam";
            this.tsWorkTeam.NCodeClassID = 0;
            this.tsWorkTeam.PopupManageButtonVisible = true;
            this.tsWorkTeam.PromptBizObjID = 10276;
            this.tsWorkTeam.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.tsWorkTeam.PromptStepAllowNotExists = true;
            this.tsWorkTeam.ResetInputPromptDataNextTime = false;
            this.tsWorkTeam.SelectionStart = 0;
            this.tsWorkTeam.ShowImageBox = false;
            this.tsWorkTeam.Size = new System.Drawing.Size(221, 25);
            this.tsWorkTeam.TabIndex = 36;
            this.tsWorkTeam.Text = "";
            this.tsWorkTeam.TextColumnName = "NCodeName";
            this.tsWorkTeam.WordWrap = true;
            // 
            // frmQuickInput4WorkProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 243, 249);
            this.Controls.Add(this.tsWorkTeam);
            this.Controls.Add(this.tsEmployee);
            this.Controls.Add(this.tsEndTime);
            this.Controls.Add(this.tsDescription);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tsQty);
            this.Controls.Add(this.tsWorkProcedureNCodeName);
            this.Controls.Add(this.tsNCodeName);
            this.Name = "frmQuickInput4WorkProcess";
            this.Size = new System.Drawing.Size(541, 238);
            this.ResumeLayout(false);

        }

        private ZalveZa.Controls.TSEditor tsNCodeName;
        private ZalveZa.Controls.TSEditor tsWorkProcedureNCodeName;
        private ZalveZa.Controls.TSEditor tsQty;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private ZalveZa.Controls.TSEditor tsDescription;
        private ZalveZa.Controls.TSEditor tsEndTime;
        private ZalveZa.Controls.TSEditor tsEmployee;
        private ZalveZa.Controls.TSEditor tsWorkTeam;
    }
}
