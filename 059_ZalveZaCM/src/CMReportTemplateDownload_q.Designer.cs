namespace ZalveZa.CM
{
    partial class CMReportTemplateDownload_q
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
            this.pnlButton = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDownload = new ZalveZa.Controls.ERPToolButtonPerm();
            this.pnl = new System.Windows.Forms.Panel();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.btnCustomType = new System.Windows.Forms.Button();
            this.pnlButton.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCustomType);
            this.pnlButton.Controls.Add(this.toolStrip1);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(320, 39);
            this.pnlButton.TabIndex = 11;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnDownload});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(320, 35);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = global::ZalveZa.Properties.Resources.btnClose;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnDownload
            // 
            this.btnDownload.ButtonOperationCode = null;
            this.btnDownload.Image = global::ZalveZa.Properties.Resources.btnDownload;
            this.btnDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(33, 32);
            this.btnDownload.Text = "";
            this.btnDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.grdMain);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl.Location = new System.Drawing.Point(0, 39);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(320, 323);
            this.pnl.TabIndex = 12;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(320, 323);
            this.grdMain.TabIndex = 27;
            // 
            // btnCustomType
            // 
            this.btnCustomType.Font = new System.Drawing.Font("宋体", 8F);
            this.btnCustomType.Location = new System.Drawing.Point(266, 10);
            this.btnCustomType.Name = "btnCustomType";
            this.btnCustomType.Size = new System.Drawing.Size(41, 20);
            this.btnCustomType.TabIndex = 7;
            this.btnCustomType.Text = "button1";
            this.btnCustomType.UseVisualStyleBackColor = true;
            // 
            // CMReportTemplateDownload_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnl);
            this.Controls.Add(this.pnlButton);
            this.Name = "CMReportTemplateDownload_q";
            this.Size = new System.Drawing.Size(320, 362);
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnl;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnDownload;
        private ZalveZa.Controls.TSDataGridViewExt grdMain;
        private System.Windows.Forms.Button btnCustomType;
    }
}
