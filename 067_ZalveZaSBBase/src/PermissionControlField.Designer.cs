namespace ZalveZa.SBBase
{
    partial class PermissionControlField
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tvField;
        private ZalveZa.Controls.ERPToolStrip tsCommand;
        private System.Windows.Forms.Panel pnlPermissionField;
        private System.Windows.Forms.Panel pnlFieldAndUser;
        private System.Windows.Forms.Panel pnlButton;
        protected System.Windows.Forms.Panel pnlPermissionControlField;
        private System.Windows.Forms.Panel pnlField;
        private System.Windows.Forms.Panel pnlUserGroupAndUser;
        private System.Windows.Forms.TreeView tvUserGroupAndUser;
        private System.Windows.Forms.Panel pnlButton2;
        private ZalveZa.Controls.ERPToolStrip tsCommand2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ZalveZa.BaseType.OperationEvent.OperationStart -= new System.EventHandler(this.OperationEvent_OperationStart);
                ZalveZa.BaseType.OperationEvent.OperationEnd -= new System.EventHandler(this.OperationEvent_OperationEnd);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.tvField = new System.Windows.Forms.TreeView();
            this.tsCommand = new ZalveZa.Controls.ERPToolStrip();
            this.pnlPermissionField = new System.Windows.Forms.Panel();
            this.pnlFieldAndUser = new System.Windows.Forms.Panel();
            this.pnlField = new System.Windows.Forms.Panel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlUserGroupAndUser = new System.Windows.Forms.Panel();
            this.tvUserGroupAndUser = new System.Windows.Forms.TreeView();
            this.pnlButton2 = new System.Windows.Forms.Panel();
            this.tsCommand2 = new ZalveZa.Controls.ERPToolStrip();
            this.pnlPermissionControlField = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnlFieldAndUser.SuspendLayout();
            this.pnlField.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.pnlUserGroupAndUser.SuspendLayout();
            this.pnlButton2.SuspendLayout();
            this.pnlPermissionControlField.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvField
            // 
            this.tvField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvField.Location = new System.Drawing.Point(0, 40);
            this.tvField.Name = "tvField";
            this.tvField.Size = new System.Drawing.Size(348, 272);
            this.tvField.TabIndex = 0;
            // 
            // tsCommand
            // 
            this.tsCommand.AutoSize = false;
            this.tsCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsCommand.Location = new System.Drawing.Point(0, 0);
            this.tsCommand.Name = "tsCommand";
            this.tsCommand.Size = new System.Drawing.Size(348, 40);
            this.tsCommand.TabIndex = 4;
            this.tsCommand.Text = "tsCommand";
            // 
            // pnlPermissionField
            // 
            this.pnlPermissionField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPermissionField.Location = new System.Drawing.Point(351, 0);
            this.pnlPermissionField.Name = "pnlPermissionField";
            this.pnlPermissionField.Size = new System.Drawing.Size(574, 643);
            this.pnlPermissionField.TabIndex = 4;
            // 
            // pnlFieldAndUser
            // 
            this.pnlFieldAndUser.Controls.Add(this.pnlField);
            this.pnlFieldAndUser.Controls.Add(this.splitter1);
            this.pnlFieldAndUser.Controls.Add(this.pnlUserGroupAndUser);
            this.pnlFieldAndUser.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFieldAndUser.Location = new System.Drawing.Point(0, 0);
            this.pnlFieldAndUser.Name = "pnlFieldAndUser";
            this.pnlFieldAndUser.Size = new System.Drawing.Size(348, 643);
            this.pnlFieldAndUser.TabIndex = 1;
            // 
            // pnlField
            // 
            this.pnlField.Controls.Add(this.tvField);
            this.pnlField.Controls.Add(this.pnlButton);
            this.pnlField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlField.Location = new System.Drawing.Point(0, 0);
            this.pnlField.Name = "pnlField";
            this.pnlField.Size = new System.Drawing.Size(348, 312);
            this.pnlField.TabIndex = 16;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.tsCommand);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(348, 40);
            this.pnlButton.TabIndex = 15;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 312);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(348, 3);
            this.splitter1.TabIndex = 18;
            this.splitter1.TabStop = false;
            // 
            // pnlUserGroupAndUser
            // 
            this.pnlUserGroupAndUser.Controls.Add(this.tvUserGroupAndUser);
            this.pnlUserGroupAndUser.Controls.Add(this.pnlButton2);
            this.pnlUserGroupAndUser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlUserGroupAndUser.Location = new System.Drawing.Point(0, 315);
            this.pnlUserGroupAndUser.Name = "pnlUserGroupAndUser";
            this.pnlUserGroupAndUser.Size = new System.Drawing.Size(348, 328);
            this.pnlUserGroupAndUser.TabIndex = 17;
            // 
            // tvUserGroupAndUser
            // 
            this.tvUserGroupAndUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvUserGroupAndUser.Location = new System.Drawing.Point(0, 40);
            this.tvUserGroupAndUser.Name = "tvUserGroupAndUser";
            this.tvUserGroupAndUser.Size = new System.Drawing.Size(348, 288);
            this.tvUserGroupAndUser.TabIndex = 0;
            // 
            // pnlButton2
            // 
            this.pnlButton2.Controls.Add(this.tsCommand2);
            this.pnlButton2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton2.Location = new System.Drawing.Point(0, 0);
            this.pnlButton2.Name = "pnlButton2";
            this.pnlButton2.Size = new System.Drawing.Size(348, 40);
            this.pnlButton2.TabIndex = 15;
            // 
            // tsCommand2
            // 
            this.tsCommand2.AutoSize = false;
            this.tsCommand2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsCommand2.Location = new System.Drawing.Point(0, 0);
            this.tsCommand2.Name = "tsCommand2";
            this.tsCommand2.Size = new System.Drawing.Size(348, 40);
            this.tsCommand2.TabIndex = 4;
            this.tsCommand2.Text = "erpToolStrip1";
            // 
            // pnlPermissionControlField
            // 
            this.pnlPermissionControlField.Controls.Add(this.pnlPermissionField);
            this.pnlPermissionControlField.Controls.Add(this.splitter2);
            this.pnlPermissionControlField.Controls.Add(this.pnlFieldAndUser);
            this.pnlPermissionControlField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPermissionControlField.Location = new System.Drawing.Point(0, 0);
            this.pnlPermissionControlField.Name = "pnlPermissionControlField";
            this.pnlPermissionControlField.Size = new System.Drawing.Size(925, 643);
            this.pnlPermissionControlField.TabIndex = 15;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(348, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 643);
            this.splitter2.TabIndex = 5;
            this.splitter2.TabStop = false;
            // 
            // PermissionControlField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPermissionControlField);
            this.Name = "PermissionControlField";
            this.Size = new System.Drawing.Size(925, 643);
            this.pnlFieldAndUser.ResumeLayout(false);
            this.pnlField.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlUserGroupAndUser.ResumeLayout(false);
            this.pnlButton2.ResumeLayout(false);
            this.pnlPermissionControlField.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
