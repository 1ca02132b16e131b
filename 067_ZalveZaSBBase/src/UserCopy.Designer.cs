namespace ZalveZa.SBBase
{
    partial class UserCopy
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbPassword = new System.Windows.Forms.GroupBox();
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.btnEmployee = new ZalveZa.Controls.ERPButton();
            this.pnlActive = new ZalveZa.UIControl.TSAutoPanel();
            this.btnClose = new ZalveZa.Controls.ERPButton();
            this.btnSave = new ZalveZa.Controls.ERPButton();
            this.gbmi = new System.Windows.Forms.GroupBox();
            this.gbUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPassword
            // 
            this.gbPassword.Location = new System.Drawing.Point(14, 189);
            this.gbPassword.Name = "gbPassword";
            this.gbPassword.Size = new System.Drawing.Size(502, 78);
            this.gbPassword.TabIndex = 9;
            this.gbPassword.TabStop = false;
            this.gbPassword.Text = "密码信息";
            // 
            // gbUser
            // 
            this.gbUser.Controls.Add(this.btnEmployee);
            this.gbUser.Location = new System.Drawing.Point(14, 62);
            this.gbUser.Name = "gbUser";
            this.gbUser.Size = new System.Drawing.Size(502, 121);
            this.gbUser.TabIndex = 8;
            this.gbUser.TabStop = false;
            this.gbUser.Text = "用户信息";
            // 
            // btnEmployee
            // 
            this.btnEmployee.Checked = true;
            this.btnEmployee.Location = new System.Drawing.Point(395, 65);
            this.btnEmployee.Name = "btnEmployee";
            this.btnEmployee.Size = new System.Drawing.Size(91, 23);
            this.btnEmployee.TabIndex = 3;
            this.btnEmployee.Text = "";
            this.btnEmployee.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Checked = true;
            this.btnClose.Location = new System.Drawing.Point(435, 320);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(81, 23);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Checked = true;
            this.btnSave.Location = new System.Drawing.Point(337, 320);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 23);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // pnlActive
            // 
            this.pnlActive.ColumnCount = 2;
            this.pnlActive.DesignModeMinColumnCount = 8;
            this.pnlActive.IsShowConfigInDesgionMode = false;
            this.pnlActive.Location = new System.Drawing.Point(14, 275);
            this.pnlActive.Name = "pnlActive";
            this.pnlActive.RowCount = 1;
            this.pnlActive.Size = new System.Drawing.Size(502, 25);
            this.pnlActive.TabIndex = 13;
            // 
            // gbmi
            // 
            this.gbmi.Location = new System.Drawing.Point(14, 8);
            this.gbmi.Name = "gbCUser";
            this.gbmi.Size = new System.Drawing.Size(502, 48);
            this.gbmi.TabIndex = 10;
            this.gbmi.TabStop = false;
            // 
            // UserCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPassword);
            this.Controls.Add(this.gbUser);
            this.Controls.Add(this.pnlActive);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbmi);
            this.Name = "UserCopy";
            this.Size = new System.Drawing.Size(530, 350);
            this.gbUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPassword;
        private System.Windows.Forms.GroupBox gbUser;
        private ZalveZa.Controls.ERPButton btnEmployee;
        private ZalveZa.Controls.ERPButton btnClose;
        private ZalveZa.Controls.ERPButton btnSave;
        private ZalveZa.UIControl.TSAutoPanel pnlActive;
        private System.Windows.Forms.GroupBox gbmi;

    }
}
