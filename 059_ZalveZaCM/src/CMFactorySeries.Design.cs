/*
 * Lays out the page: a toolbar with close, download and upload buttons across the top, the series
 * tree docked left inside panel1, and the grid filling panel2 to its right. Dispose releases the
 * designer's component container before the base control.
 */
namespace ZalveZa.CM
{
    partial class CMFactorySeries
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDownload = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnUpload = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tvStructSeries = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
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
            // btnUpload
            // 
            this.btnUpload.Image = global::ZalveZa.Properties.Resources.btnUpload;
            this.btnUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(33, 32);
            this.btnUpload.Tag = "";
            this.btnUpload.Text = "";
            this.btnUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUpload.ToolTipText = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnDownload,
            this.btnUpload});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(733, 35);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tvStructSeries
            // 
            this.tvStructSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvStructSeries.Location = new System.Drawing.Point(0, 0);
            this.tvStructSeries.Name = "tvStructSeries";
            this.tvStructSeries.Size = new System.Drawing.Size(200, 441);
            this.tvStructSeries.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvStructSeries);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 441);
            this.panel1.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grdMain);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(200, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(533, 441);
            this.panel2.TabIndex = 8;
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
            this.grdMain.Size = new System.Drawing.Size(533, 441);
            this.grdMain.TabIndex = 26;
            // 
            // CMFactorySeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CMFactorySeries";
            this.Size = new System.Drawing.Size(733, 476);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Toolbar buttons; the constructor in the code-behind hides either download or upload,
        /// depending on the page type.
        /// </summary>
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnDownload;
        private System.Windows.Forms.ToolStripButton btnUpload;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.TreeView tvStructSeries;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private ZalveZa.Controls.TSDataGridViewExt grdMain;
    }
}
