namespace ZalveZa.SBBase.CustomerDataPermission
{
    partial class TabPermission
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabpCustomer = new System.Windows.Forms.TabPage();
            this.tabpDepartment = new System.Windows.Forms.TabPage();
            this.tabpEmployee = new System.Windows.Forms.TabPage();
            this.tabRegion = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabpCustomer);
            this.tabControl1.Controls.Add(this.tabpDepartment);
            this.tabControl1.Controls.Add(this.tabpEmployee);
            this.tabControl1.Controls.Add(this.tabRegion);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(981, 576);
            this.tabControl1.TabIndex = 0;
            // 
            // tabpCustomer
            // 
            this.tabpCustomer.Location = new System.Drawing.Point(4, 22);
            this.tabpCustomer.Name = "tabpCustomer";
            this.tabpCustomer.Padding = new System.Windows.Forms.Padding(3);
            this.tabpCustomer.Size = new System.Drawing.Size(973, 550);
            this.tabpCustomer.TabIndex = 0;
            this.tabpCustomer.Text = "客户数据权权限";
            this.tabpCustomer.UseVisualStyleBackColor = true;
            // 
            // tabpDepartment
            // 
            this.tabpDepartment.Location = new System.Drawing.Point(4, 22);
            this.tabpDepartment.Name = "tabpDepartment";
            this.tabpDepartment.Padding = new System.Windows.Forms.Padding(3);
            this.tabpDepartment.Size = new System.Drawing.Size(973, 550);
            this.tabpDepartment.TabIndex = 1;
            this.tabpDepartment.Text = "部门数据权限";
            this.tabpDepartment.UseVisualStyleBackColor = true;
            // 
            // tabpEmployee
            // 
            this.tabpEmployee.Location = new System.Drawing.Point(4, 22);
            this.tabpEmployee.Name = "tabpEmployee";
            this.tabpEmployee.Size = new System.Drawing.Size(973, 550);
            this.tabpEmployee.TabIndex = 2;
            this.tabpEmployee.Text = "员工数据权限";
            this.tabpEmployee.UseVisualStyleBackColor = true;
            // 
            // tabRegion
            // 
            this.tabRegion.Location = new System.Drawing.Point(4, 22);
            this.tabRegion.Name = "tabRegion";
            this.tabRegion.Size = new System.Drawing.Size(973, 550);
            this.tabRegion.TabIndex = 3;
            this.tabRegion.Text = "区域权限设置";
            this.tabRegion.UseVisualStyleBackColor = true;
            // 
            // TabPermission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "TabPermission";
            this.Size = new System.Drawing.Size(981, 576);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabpCustomer;
        private System.Windows.Forms.TabPage tabpDepartment;
        private System.Windows.Forms.TabPage tabpEmployee;
        private System.Windows.Forms.TabPage tabRegion;
    }
}
