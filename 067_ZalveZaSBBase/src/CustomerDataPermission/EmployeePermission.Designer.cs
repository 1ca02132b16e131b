using ZalveZa.Helper;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    partial class EmployeePermission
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
            this.gbPermission = new System.Windows.Forms.GroupBox();
            this.ckbHasAutoAddEmployeeRight = new ZalveZa.UIControl.TSCheckBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.gbEmployeeData = new System.Windows.Forms.GroupBox();
            this.grdPermission = new ZalveZa.Controls.TSDataGridViewExt();
            this.ckbHasAllEmployeeRight = new ZalveZa.UIControl.TSCheckBox();
            this.gbPermission.SuspendLayout();
            this.gbEmployeeData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPermission)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPermission
            // 
            this.gbPermission.Controls.Add(this.ckbHasAutoAddEmployeeRight);
            this.gbPermission.Controls.Add(this.lblMessage);
            this.gbPermission.Controls.Add(this.gbEmployeeData);
            this.gbPermission.Controls.Add(this.ckbHasAllEmployeeRight);
            this.gbPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPermission.Location = new System.Drawing.Point(0, 0);
            this.gbPermission.Name = "gbPermission";
            this.gbPermission.Size = new System.Drawing.Size(981, 576);
            this.gbPermission.TabIndex = 0;
            this.gbPermission.TabStop = false;
            this.gbPermission.Text = "";
            // 
            // ckbHasAutoAddEmployeeRight
            // 
            this.ckbHasAutoAddEmployeeRight.Caption = "";
            this.ckbHasAutoAddEmployeeRight.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbHasAutoAddEmployeeRight.CaptionValidation = "";
            this.ckbHasAutoAddEmployeeRight.Checked = false;
            this.ckbHasAutoAddEmployeeRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbHasAutoAddEmployeeRight.Location = new System.Drawing.Point(512, 20);
            this.ckbHasAutoAddEmployeeRight.Name = "ckbHasAutoAddEmployeeRight";
            this.ckbHasAutoAddEmployeeRight.ReadOnly = false;
            this.ckbHasAutoAddEmployeeRight.Size = new System.Drawing.Size(288, 22);
            this.ckbHasAutoAddEmployeeRight.TabIndex = 15;
            this.ckbHasAutoAddEmployeeRight.Text = "";
            this.ckbHasAutoAddEmployeeRight.Value4DB = ((object)(0));
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Maroon;
            this.lblMessage.Location = new System.Drawing.Point(89, 39);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(215, 12);
            this.lblMessage.TabIndex = 14;
            this.lblMessage.Text = "该用户为超级管理员，不允许包含部门权限控制";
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
            // ckbHasAllEmployeeRight
            // 
            this.ckbHasAllEmployeeRight.Caption = "";
            this.ckbHasAllEmployeeRight.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbHasAllEmployeeRight.CaptionValidation = "";
            this.ckbHasAllEmployeeRight.Checked = false;
            this.ckbHasAllEmployeeRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbHasAllEmployeeRight.Location = new System.Drawing.Point(8, 20);
            this.ckbHasAllEmployeeRight.Name = "ckbHasAllEmployeeRight";
            this.ckbHasAllEmployeeRight.ReadOnly = false;
            this.ckbHasAllEmployeeRight.Size = new System.Drawing.Size(423, 22);
            this.ckbHasAllEmployeeRight.TabIndex = 12;
            this.ckbHasAllEmployeeRight.Text = "";
            this.ckbHasAllEmployeeRight.Value4DB = ((object)(0));
            // 
            // EmployeePermission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPermission);
            this.Name = "EmployeePermission";
            this.Size = new System.Drawing.Size(981, 576);
            this.gbPermission.ResumeLayout(false);
            this.gbPermission.PerformLayout();
            this.gbEmployeeData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPermission)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPermission;
        public ZalveZa.UIControl.TSCheckBox ckbHasAllEmployeeRight;
        private System.Windows.Forms.GroupBox gbEmployeeData;
        private ZalveZa.Controls.TSDataGridViewExt grdPermission;
        private System.Windows.Forms.Label lblMessage;
        public ZalveZa.UIControl.TSCheckBox ckbHasAutoAddEmployeeRight;
    }
}
