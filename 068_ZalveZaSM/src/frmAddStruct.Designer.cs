namespace ZalveZa.SM
{
    partial class frmAddStruct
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtStruct = new ZalveZa.Controls.TSEditor();
            this.cbFormulaType = new System.Windows.Forms.ComboBox();
            this.lblFormulaType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(146, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtStruct
            // 
            this.txtStruct.Caption = "";
            this.txtStruct.CodeColumnName = "NCode";
            this.txtStruct.IDColumnName = "NCodeItemID";
            this.txtStruct.IncludeNCodeForbidden = false;
            this.txtStruct.Location = new System.Drawing.Point(30, 13);
            this.txtStruct.Name = "txtStruct";
            this.txtStruct.NCodeClassID = 1025;
            this.txtStruct.PopupManageButtonVisible = true;
            this.txtStruct.PromptBizObjID = 10013;
            this.txtStruct.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.txtStruct.PromptReturnField = "NCodeItemID";
            this.txtStruct.ResetInputPromptDataNextTime = false;
            this.txtStruct.SelectionStart = 0;
            this.txtStruct.ShowImageBox = false;
            this.txtStruct.Size = new System.Drawing.Size(190, 25);
            this.txtStruct.TabIndex = 25;
            this.txtStruct.Text = "";
            this.txtStruct.TextColumnName = "NCodeName";
            this.txtStruct.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtStruct.WordWrap = true;
            // 
            // cbFormulaType
            // 
            this.cbFormulaType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormulaType.FormattingEnabled = true;
            this.cbFormulaType.Location = new System.Drawing.Point(66, 53);
            this.cbFormulaType.Name = "cbFormulaType";
            this.cbFormulaType.Size = new System.Drawing.Size(156, 20);
            this.cbFormulaType.TabIndex = 26;
            // 
            // lblFormulaType
            // 
            this.lblFormulaType.AutoSize = true;
            this.lblFormulaType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFormulaType.Location = new System.Drawing.Point(6, 56);
            this.lblFormulaType.Name = "lblFormulaType";
            this.lblFormulaType.Size = new System.Drawing.Size(57, 12);
            this.lblFormulaType.TabIndex = 27;
            this.lblFormulaType.Text = "";
            // 
            // frmAddStruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblFormulaType);
            this.Controls.Add(this.cbFormulaType);
            this.Controls.Add(this.txtStruct);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DialogSizeAuto = true;
            this.Name = "frmAddStruct";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(261, 141);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private ZalveZa.Controls.TSEditor txtStruct;
        private System.Windows.Forms.ComboBox cbFormulaType;
        private System.Windows.Forms.Label lblFormulaType;
    }
}
