namespace ZalveZa.SM.ModifyBill
{
    partial class ModifyBillApproveProcessItem
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.lblProcessResult = new System.Windows.Forms.Label();
            this.lblApproveBy = new System.Windows.Forms.Label();
            this.lblApprover = new System.Windows.Forms.Label();
            this.panelLabel = new System.Windows.Forms.Panel();
            this.panelLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProcessResult
            // 
            this.lblProcessResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProcessResult.Location = new System.Drawing.Point(0, 0);
            this.lblProcessResult.Name = "lblProcessResult";
            this.lblProcessResult.Size = new System.Drawing.Size(229, 22);
            this.lblProcessResult.TabIndex = 0;
            this.lblProcessResult.Text = "";
            this.lblProcessResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblApproveBy
            // 
            this.lblApproveBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblApproveBy.Location = new System.Drawing.Point(0, 22);
            this.lblApproveBy.Name = "lblApproveBy";
            this.lblApproveBy.Size = new System.Drawing.Size(229, 24);
            this.lblApproveBy.TabIndex = 1;
            this.lblApproveBy.Text = "";
            this.lblApproveBy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblApprover
            // 
            this.lblApprover.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblApprover.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblApprover.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblApprover.ForeColor = System.Drawing.Color.Maroon;
            this.lblApprover.Location = new System.Drawing.Point(0, 0);
            this.lblApprover.Name = "lblApprover";
            this.lblApprover.Size = new System.Drawing.Size(25, 46);
            this.lblApprover.TabIndex = 2;
            this.lblApprover.Text = "";
            this.lblApprover.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLabel
            // 
            this.panelLabel.Controls.Add(this.lblApproveBy);
            this.panelLabel.Controls.Add(this.lblProcessResult);
            this.panelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLabel.Location = new System.Drawing.Point(25, 0);
            this.panelLabel.Name = "panel2";
            this.panelLabel.Size = new System.Drawing.Size(229, 46);
            this.panelLabel.TabIndex = 3;
            // 
            // ModifyBillApproveProcessItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panelLabel);
            this.Controls.Add(this.lblApprover);
            this.Name = "ModifyBillApproveProcessItem";
            this.Size = new System.Drawing.Size(254, 46);
            this.panelLabel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblProcessResult;
        private System.Windows.Forms.Label lblApproveBy;
        private System.Windows.Forms.Panel panelLabel;
        private System.Windows.Forms.Label lblApprover;
    }
}
