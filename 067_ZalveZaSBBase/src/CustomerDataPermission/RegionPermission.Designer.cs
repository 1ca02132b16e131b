namespace ZalveZa.SBBase.CustomerDataPermission
{
    partial class RegionPermission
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
            this.ckbHasAutoAddRegionRight = new ZalveZa.UIControl.TSCheckBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.gbEmployeeData = new System.Windows.Forms.GroupBox();
            this.grdPermission = new ZalveZa.Controls.TSDataGridViewExt();
            this.ckbHasAllRegionRight = new ZalveZa.UIControl.TSCheckBox();
            this.gbPermission.SuspendLayout();
            this.gbEmployeeData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPermission)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPermission
            // 
            this.gbPermission.Controls.Add(this.ckbHasAutoAddRegionRight);
            this.gbPermission.Controls.Add(this.lblMessage);
            this.gbPermission.Controls.Add(this.gbEmployeeData);
            this.gbPermission.Controls.Add(this.ckbHasAllRegionRight);
            this.gbPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPermission.Location = new System.Drawing.Point(0, 0);
            this.gbPermission.Name = "gbPermission";
            this.gbPermission.Size = new System.Drawing.Size(981, 576);
            this.gbPermission.TabIndex = 1;
            this.gbPermission.TabStop = false;
            this.gbPermission.Text = "";
            // 
            // ckbHasAutoAddRegionRight
            // 
            this.ckbHasAutoAddRegionRight.Caption = "";
            this.ckbHasAutoAddRegionRight.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbHasAutoAddRegionRight.CaptionValidation = "";
            this.ckbHasAutoAddRegionRight.Checked = false;
            this.ckbHasAutoAddRegionRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbHasAutoAddRegionRight.Location = new System.Drawing.Point(493, 20);
            this.ckbHasAutoAddRegionRight.Name = "ckbHasAutoAddRegionRight";
            this.ckbHasAutoAddRegionRight.ReadOnly = false;
            this.ckbHasAutoAddRegionRight.Size = new System.Drawing.Size(288, 22);
            this.ckbHasAutoAddRegionRight.TabIndex = 15;
            this.ckbHasAutoAddRegionRight.Text = "";
            this.ckbHasAutoAddRegionRight.Value4DB = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Maroon;
            this.lblMessage.Location = new System.Drawing.Point(89, 39);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(215, 12);
            this.lblMessage.TabIndex = 14;
            this.lblMessage.Text = "";
            this.lblMessage.Visible = false;
            // 
            // gbEmployeeData
            // 
            this.gbEmployeeData.Controls.Add(this.grdPermission);
            this.gbEmployeeData.Location = new System.Drawing.Point(6, 48);
            this.gbEmployeeData.Name = "gbEmployeeData";
            this.gbEmployeeData.Size = new System.Drawing.Size(378, 522);
            this.gbEmployeeData.TabIndex = 13;
            this.gbEmployeeData.TabStop = false;
            this.gbEmployeeData.Text = "";
            // 
            // grdPermission
            // 
            this.grdPermission.AllowUserToDeleteRows = false;
            this.grdPermission.AllowUserToOrderColumns = true;
            this.grdPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPermission.IncludeNCodeForbidden = false;
            this.grdPermission.Location = new System.Drawing.Point(3, 17);
            this.grdPermission.Name = "grdPermission";
            this.grdPermission.ReadOnly = true;
            this.grdPermission.RowTemplate.Height = 23;
            this.grdPermission.Size = new System.Drawing.Size(372, 502);
            this.grdPermission.TabIndex = 3;
            // 
            // ckbHasAllRegionRight
            // 
            this.ckbHasAllRegionRight.Caption = "";
            this.ckbHasAllRegionRight.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbHasAllRegionRight.CaptionValidation = "";
            this.ckbHasAllRegionRight.Checked = false;
            this.ckbHasAllRegionRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbHasAllRegionRight.Location = new System.Drawing.Point(6, 20);
            this.ckbHasAllRegionRight.Name = "ckbHasAllRegionRight";
            this.ckbHasAllRegionRight.ReadOnly = false;
            this.ckbHasAllRegionRight.Size = new System.Drawing.Size(653, 22);
            this.ckbHasAllRegionRight.TabIndex = 12;
            this.ckbHasAllRegionRight.Text = "";
            this.ckbHasAllRegionRight.Value4DB = 0;
            // 
            // RegionPermission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPermission);
            this.Name = "RegionPermission";
            this.Size = new System.Drawing.Size(981, 576);
            this.gbPermission.ResumeLayout(false);
            this.gbPermission.PerformLayout();
            this.gbEmployeeData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPermission)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPermission;
        public ZalveZa.UIControl.TSCheckBox ckbHasAutoAddRegionRight;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.GroupBox gbEmployeeData;
        private ZalveZa.Controls.TSDataGridViewExt grdPermission;
        public ZalveZa.UIControl.TSCheckBox ckbHasAllRegionRight;
    }
}
