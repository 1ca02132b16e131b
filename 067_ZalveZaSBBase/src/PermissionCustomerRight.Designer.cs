namespace ZalveZa.SBBase
{
    partial class PermissionCustomerRight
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

        private void InitializeComponent()
        {
            this.gbPermission = new System.Windows.Forms.GroupBox();
            this.pnlPermission = new System.Windows.Forms.Panel();
            this.gbCustomer = new System.Windows.Forms.GroupBox();
            this.viewer = new ZalveZa.Controls.TSDataGridViewExt();
            this.gbRegionPermission = new System.Windows.Forms.GroupBox();
            this.chkIsRightByParent = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkBaseInfoDelete = new System.Windows.Forms.CheckBox();
            this.chkBaseInfoOperate = new System.Windows.Forms.CheckBox();
            this.chkBaseInfoQuery = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkPrpFileDelete = new System.Windows.Forms.CheckBox();
            this.chkPrpFileOperate = new System.Windows.Forms.CheckBox();
            this.chkPrpFileQuery = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkPermissionWholeRight = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnConferAll = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnUnConfer = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.gbRegion = new System.Windows.Forms.GroupBox();
            this.nCodeTreeControl = new System.Windows.Forms.TreeView();
            this.gbPermission.SuspendLayout();
            this.pnlPermission.SuspendLayout();
            this.gbCustomer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewer)).BeginInit();
            this.gbRegionPermission.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.gbRegion.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPermission
            // 
            this.gbPermission.Controls.Add(this.pnlPermission);
            this.gbPermission.Controls.Add(this.splitter2);
            this.gbPermission.Controls.Add(this.gbRegion);
            this.gbPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPermission.Location = new System.Drawing.Point(0, 0);
            this.gbPermission.Margin = new System.Windows.Forms.Padding(5);
            this.gbPermission.Name = "gbPermission";
            this.gbPermission.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.gbPermission.Size = new System.Drawing.Size(871, 587);
            this.gbPermission.TabIndex = 4;
            this.gbPermission.TabStop = false;
            this.gbPermission.Text = "";
            // 
            // pnlPermission
            // 
            this.pnlPermission.Controls.Add(this.gbCustomer);
            this.pnlPermission.Controls.Add(this.gbRegionPermission);
            this.pnlPermission.Controls.Add(this.panel3);
            this.pnlPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPermission.Location = new System.Drawing.Point(213, 19);
            this.pnlPermission.Name = "pnlPermission";
            this.pnlPermission.Padding = new System.Windows.Forms.Padding(3);
            this.pnlPermission.Size = new System.Drawing.Size(648, 558);
            this.pnlPermission.TabIndex = 3;
            // 
            // gbCustomer
            // 
            this.gbCustomer.Controls.Add(this.viewer);
            this.gbCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCustomer.Location = new System.Drawing.Point(3, 116);
            this.gbCustomer.Margin = new System.Windows.Forms.Padding(10);
            this.gbCustomer.Name = "gbCustomer";
            this.gbCustomer.Padding = new System.Windows.Forms.Padding(5);
            this.gbCustomer.Size = new System.Drawing.Size(642, 396);
            this.gbCustomer.TabIndex = 2;
            this.gbCustomer.TabStop = false;
            this.gbCustomer.Text = "";
            // 
            // viewer
            // 
            this.viewer.AllowUserToDeleteRows = false;
            this.viewer.AllowUserToOrderColumns = true;
            this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer.IncludeNCodeForbidden = false;
            this.viewer.Location = new System.Drawing.Point(5, 19);
            this.viewer.Name = "grdPermission";
            this.viewer.ReadOnly = true;
            this.viewer.RowTemplate.Height = 23;
            this.viewer.Size = new System.Drawing.Size(632, 372);
            this.viewer.TabIndex = 1;
            // 
            // gbRegionPermission
            // 
            this.gbRegionPermission.Controls.Add(this.chkIsRightByParent);
            this.gbRegionPermission.Controls.Add(this.panel2);
            this.gbRegionPermission.Controls.Add(this.panel1);
            this.gbRegionPermission.Controls.Add(this.chkPermissionWholeRight);
            this.gbRegionPermission.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbRegionPermission.Location = new System.Drawing.Point(3, 3);
            this.gbRegionPermission.Name = "gbRegionPermission";
            this.gbRegionPermission.Size = new System.Drawing.Size(642, 113);
            this.gbRegionPermission.TabIndex = 3;
            this.gbRegionPermission.TabStop = false;
            this.gbRegionPermission.Text = "";
            // 
            // chkIsRightByParent
            // 
            this.chkIsRightByParent.AutoSize = true;
            this.chkIsRightByParent.Location = new System.Drawing.Point(6, 20);
            this.chkIsRightByParent.Name = "chkIsRightByParent";
            this.chkIsRightByParent.Size = new System.Drawing.Size(168, 16);
            this.chkIsRightByParent.TabIndex = 3;
            this.chkIsRightByParent.Text = "";
            this.chkIsRightByParent.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.chkBaseInfoDelete);
            this.panel2.Controls.Add(this.chkBaseInfoOperate);
            this.panel2.Controls.Add(this.chkBaseInfoQuery);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(636, 33);
            this.panel2.TabIndex = 2;
            // 
            // chkBaseInfoDelete
            // 
            this.chkBaseInfoDelete.AutoSize = true;
            this.chkBaseInfoDelete.Location = new System.Drawing.Point(469, 6);
            this.chkBaseInfoDelete.Name = "ckbDelCustomerInfo";
            this.chkBaseInfoDelete.Size = new System.Drawing.Size(96, 16);
            this.chkBaseInfoDelete.TabIndex = 5;
            this.chkBaseInfoDelete.Text = "";
            this.chkBaseInfoDelete.UseVisualStyleBackColor = true;
            // 
            // chkBaseInfoOperate
            // 
            this.chkBaseInfoOperate.AutoSize = true;
            this.chkBaseInfoOperate.Location = new System.Drawing.Point(302, 7);
            this.chkBaseInfoOperate.Name = "ckbOperateCustomerInfo";
            this.chkBaseInfoOperate.Size = new System.Drawing.Size(132, 16);
            this.chkBaseInfoOperate.TabIndex = 4;
            this.chkBaseInfoOperate.Text = "";
            this.chkBaseInfoOperate.UseVisualStyleBackColor = true;
            // 
            // chkBaseInfoQuery
            // 
            this.chkBaseInfoQuery.AutoSize = true;
            this.chkBaseInfoQuery.Location = new System.Drawing.Point(147, 7);
            this.chkBaseInfoQuery.Name = "ckbViewCustomerInfo";
            this.chkBaseInfoQuery.Size = new System.Drawing.Size(96, 16);
            this.chkBaseInfoQuery.TabIndex = 3;
            this.chkBaseInfoQuery.Text = "";
            this.chkBaseInfoQuery.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 31);
            this.label2.TabIndex = 0;
            this.label2.Text = "";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.chkPrpFileDelete);
            this.panel1.Controls.Add(this.chkPrpFileOperate);
            this.panel1.Controls.Add(this.chkPrpFileQuery);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 75);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(636, 35);
            this.panel1.TabIndex = 1;
            // 
            // chkPrpFileDelete
            // 
            this.chkPrpFileDelete.AutoSize = true;
            this.chkPrpFileDelete.Location = new System.Drawing.Point(469, 9);
            this.chkPrpFileDelete.Name = "ckbDelBillInfo";
            this.chkPrpFileDelete.Size = new System.Drawing.Size(96, 16);
            this.chkPrpFileDelete.TabIndex = 6;
            this.chkPrpFileDelete.Text = "";
            this.chkPrpFileDelete.UseVisualStyleBackColor = true;
            // 
            // chkPrpFileOperate
            // 
            this.chkPrpFileOperate.AutoSize = true;
            this.chkPrpFileOperate.Location = new System.Drawing.Point(302, 9);
            this.chkPrpFileOperate.Name = "ckbOperateBillInfo";
            this.chkPrpFileOperate.Size = new System.Drawing.Size(144, 16);
            this.chkPrpFileOperate.TabIndex = 5;
            this.chkPrpFileOperate.Text = "";
            this.chkPrpFileOperate.UseVisualStyleBackColor = true;
            // 
            // chkPrpFileQuery
            // 
            this.chkPrpFileQuery.AutoSize = true;
            this.chkPrpFileQuery.Location = new System.Drawing.Point(147, 9);
            this.chkPrpFileQuery.Name = "ckbViewBillInfo";
            this.chkPrpFileQuery.Size = new System.Drawing.Size(120, 16);
            this.chkPrpFileQuery.TabIndex = 4;
            this.chkPrpFileQuery.Text = "";
            this.chkPrpFileQuery.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 33);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkPermissionWholeRight
            // 
            this.chkPermissionWholeRight.AutoSize = true;
            this.chkPermissionWholeRight.Location = new System.Drawing.Point(306, 20);
            this.chkPermissionWholeRight.Name = "chkPermissionWholeRight";
            this.chkPermissionWholeRight.Size = new System.Drawing.Size(228, 16);
            this.chkPermissionWholeRight.TabIndex = 0;
            this.chkPermissionWholeRight.Text = "";
            this.chkPermissionWholeRight.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(3, 512);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(642, 43);
            this.panel3.TabIndex = 4;
            this.panel3.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnConferAll);
            this.panel4.Controls.Add(this.btnSave);
            this.panel4.Controls.Add(this.btnUnConfer);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(351, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(291, 43);
            this.panel4.TabIndex = 3;
            // 
            // btnConferAll
            // 
            this.btnConferAll.Location = new System.Drawing.Point(3, 10);
            this.btnConferAll.Name = "btnConferAll";
            this.btnConferAll.Size = new System.Drawing.Size(75, 23);
            this.btnConferAll.TabIndex = 1;
            this.btnConferAll.Text = "";
            this.btnConferAll.UseVisualStyleBackColor = true;
            this.btnConferAll.Visible = false;
            this.btnConferAll.Click += new System.EventHandler(this.btnConferAll_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(211, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnUnConfer
            // 
            this.btnUnConfer.Location = new System.Drawing.Point(98, 10);
            this.btnUnConfer.Name = "btnUnConfer";
            this.btnUnConfer.Size = new System.Drawing.Size(95, 23);
            this.btnUnConfer.TabIndex = 2;
            this.btnUnConfer.Text = "";
            this.btnUnConfer.UseVisualStyleBackColor = true;
            this.btnUnConfer.Visible = false;
            this.btnUnConfer.Click += new System.EventHandler(this.btnUnConfer_Click);
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(210, 19);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 558);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // gbRegion
            // 
            this.gbRegion.Controls.Add(this.nCodeTreeControl);
            this.gbRegion.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbRegion.Location = new System.Drawing.Point(10, 19);
            this.gbRegion.Name = "gbRegion";
            this.gbRegion.Padding = new System.Windows.Forms.Padding(5);
            this.gbRegion.Size = new System.Drawing.Size(200, 558);
            this.gbRegion.TabIndex = 0;
            this.gbRegion.TabStop = false;
            this.gbRegion.Text = "";
            // 
            // nCodeTreeControl
            // 
            this.nCodeTreeControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nCodeTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nCodeTreeControl.HideSelection = false;
            this.nCodeTreeControl.Location = new System.Drawing.Point(5, 19);
            this.nCodeTreeControl.Name = "tvRegion";
            this.nCodeTreeControl.Size = new System.Drawing.Size(190, 534);
            this.nCodeTreeControl.TabIndex = 1;
            // 
            // PermissionCustomerRight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPermission);
            this.Name = "PermissionCustomerRight";
            this.Size = new System.Drawing.Size(871, 587);
            this.gbPermission.ResumeLayout(false);
            this.pnlPermission.ResumeLayout(false);
            this.gbCustomer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewer)).EndInit();
            this.gbRegionPermission.ResumeLayout(false);
            this.gbRegionPermission.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.gbRegion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPermission;
        private System.Windows.Forms.GroupBox gbCustomer;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.GroupBox gbRegion;
        private System.Windows.Forms.TreeView nCodeTreeControl;
        private ZalveZa.Controls.TSDataGridViewExt viewer;
        private System.Windows.Forms.Panel pnlPermission;
        private System.Windows.Forms.GroupBox gbRegionPermission;
        private System.Windows.Forms.CheckBox chkPermissionWholeRight;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkBaseInfoDelete;
        private System.Windows.Forms.CheckBox chkBaseInfoOperate;
        private System.Windows.Forms.CheckBox chkBaseInfoQuery;
        private System.Windows.Forms.CheckBox chkPrpFileDelete;
        private System.Windows.Forms.CheckBox chkPrpFileOperate;
        private System.Windows.Forms.CheckBox chkPrpFileQuery;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnUnConfer;
        private System.Windows.Forms.Button btnConferAll;
        private System.Windows.Forms.CheckBox chkIsRightByParent;
        private System.Windows.Forms.Panel panel4;
    }
}
