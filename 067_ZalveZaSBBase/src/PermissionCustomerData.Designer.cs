namespace ZalveZa.SBBase
{
    partial class PermissionCustomerData
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PermissionCustomerData));
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.tvUserGroup = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.pcRight = new ZalveZa.SBBase.PermissionCustomerRight();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbUserList = new System.Windows.Forms.GroupBox();
            this.dgUser = new ZalveZa.Controls.TSDataGridViewExt();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbUser.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbUserList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUser)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbUser
            // 
            this.gbUser.Controls.Add(this.tvUserGroup);
            this.gbUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbUser.Location = new System.Drawing.Point(5, 5);
            this.gbUser.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.gbUser.Name = "gbUser";
            this.gbUser.Padding = new System.Windows.Forms.Padding(5);
            this.gbUser.Size = new System.Drawing.Size(255, 327);
            this.gbUser.TabIndex = 0;
            this.gbUser.TabStop = false;
            this.gbUser.Text = "";
            // 
            // tvUserGroup
            // 
            this.tvUserGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvUserGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvUserGroup.HideSelection = false;
            this.tvUserGroup.Location = new System.Drawing.Point(5, 19);
            this.tvUserGroup.Name = "tvUserGroup";
            this.tvUserGroup.Size = new System.Drawing.Size(245, 303);
            this.tvUserGroup.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(879, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "退出";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pcRight
            // 
            this.pcRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcRight.Location = new System.Drawing.Point(268, 0);
            this.pcRight.Name = "pcRight";
            this.pcRight.Size = new System.Drawing.Size(611, 519);
            this.pcRight.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbUserList);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.gbUser);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(265, 519);
            this.panel1.TabIndex = 4;
            // 
            // gbUserList
            // 
            this.gbUserList.Controls.Add(this.dgUser);
            this.gbUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbUserList.Location = new System.Drawing.Point(5, 335);
            this.gbUserList.Name = "gbUserList";
            this.gbUserList.Size = new System.Drawing.Size(255, 179);
            this.gbUserList.TabIndex = 1;
            this.gbUserList.TabStop = false;
            this.gbUserList.Text = "";
            // 
            // dgUser
            // 
            this.dgUser.AllowUserToDeleteRows = false;
            this.dgUser.AllowUserToOrderColumns = true;
            this.dgUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgUser.IncludeNCodeForbidden = false;
            this.dgUser.Location = new System.Drawing.Point(3, 17);
            this.dgUser.Name = "grdUser";
            this.dgUser.ReadOnly = true;
            this.dgUser.RowTemplate.Height = 23;
            this.dgUser.Size = new System.Drawing.Size(249, 159);
            this.dgUser.TabIndex = 2;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(5, 332);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(255, 3);
            this.splitter2.TabIndex = 2;
            this.splitter2.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 554);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(879, 43);
            this.panel3.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnSave);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(588, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(291, 43);
            this.panel4.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(200, 11);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pcRight);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(879, 519);
            this.panel2.TabIndex = 6;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(265, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 519);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // PermissionCustomerData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStrip1);
            this.Name = "PermissionCustomerData";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(879, 597);
            this.gbUser.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gbUserList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgUser)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox gbUser;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm  btnClose;
        private System.Windows.Forms.TreeView tvUserGroup;
        private ZalveZa.SBBase.PermissionCustomerRight pcRight;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbUserList;
        private System.Windows.Forms.Splitter splitter2;
        private ZalveZa.Controls.TSDataGridViewExt dgUser;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Button btnSave;
    }
}
