namespace ZalveZa.SM.MaterialConfig
{
    partial class BDTransferMeterial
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDTransferMeterial));
            this.tsCommand = new ZalveZa.Controls.ERPToolStrip();
            this.btnSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.tvSeries = new System.Windows.Forms.TreeView();
            this.tsCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsCommand
            // 
            this.tsCommand.AutoSize = false;
            this.tsCommand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSubmit});
            this.tsCommand.Location = new System.Drawing.Point(0, 0);
            this.tsCommand.Name = "tsCommand";
            this.tsCommand.Size = new System.Drawing.Size(298, 40);
            this.tsCommand.TabIndex = 4;
            this.tsCommand.Text = "toolStrip1";
            // 
            // btnSubmit
            // 
            this.btnSubmit.ButtonOperationCode = null;
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 37);
            this.btnSubmit.Text = "确定";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // tvSeries
            // 
            this.tvSeries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSeries.Location = new System.Drawing.Point(0, 40);
            this.tvSeries.Name = "tvSeries";
            this.tvSeries.Size = new System.Drawing.Size(298, 285);
            this.tvSeries.TabIndex = 5;
            // 
            // BDTransferMeterial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvSeries);
            this.Controls.Add(this.tsCommand);
            this.Name = "BDTransferMeterial";
            this.PageTitle = "修改原材料分类";
            this.Size = new System.Drawing.Size(298, 325);
            this.tsCommand.ResumeLayout(false);
            this.tsCommand.PerformLayout();
            this.ResumeLayout(false);
        }

        private ZalveZa.Controls.ERPToolStrip tsCommand;
        private System.Windows.Forms.TreeView tvSeries;
        private ZalveZa.Controls.ERPToolButtonPerm btnSubmit;
    }
}
