namespace ZalveZa.BD.WPFactorySeries
{
    partial class BatchControlFactorySeries_tv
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchControlFactorySeries_tv));
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnApprove = new System.Windows.Forms.ToolStripButton();
            this.btnUnApprove = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnForbid = new System.Windows.Forms.ToolStripButton();
            this.btnUnForbid = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorLabel1 = new ZalveZa.CaptureImageTool.ColorLabel();
            this.tsFactorySeries_tv = new ZalveZa.WP.Controls.WPFactorySeries.TSFactorySeries_tv();
            this.erpToolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnApprove,
            this.btnUnApprove,
            this.btnDelete,
            this.btnForbid,
            this.btnUnForbid});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(368, 35);
            this.erpToolStrip1.TabIndex = 2;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnApprove
            // 
            this.btnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnApprove.Image")));
            this.btnApprove.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new System.Drawing.Size(33, 32);
            this.btnApprove.Text = "";
            this.btnApprove.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // btnUnApprove
            // 
            this.btnUnApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnApprove.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApprove.Image")));
            this.btnUnApprove.Name = "btnUnApprove";
            this.btnUnApprove.Size = new System.Drawing.Size(45, 32);
            this.btnUnApprove.Text = "";
            this.btnUnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnDelete
            // 
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(33, 32);
            this.btnDelete.Text = "";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnForbid
            // 
            this.btnForbid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnForbid.Image = ((System.Drawing.Image)(resources.GetObject("btnForbid.Image")));
            this.btnForbid.Name = "btnForbid";
            this.btnForbid.Size = new System.Drawing.Size(33, 32);
            this.btnForbid.Text = "";
            this.btnForbid.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnUnForbid
            // 
            this.btnUnForbid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnForbid.Image = ((System.Drawing.Image)(resources.GetObject("btnUnForbid.Image")));
            this.btnUnForbid.Name = "btnUnForbid";
            this.btnUnForbid.Size = new System.Drawing.Size(45, 32);
            this.btnUnForbid.Text = "";
            this.btnUnForbid.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tsFactorySeries_tv);
            this.panel1.Controls.Add(this.colorLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 579);
            this.panel1.TabIndex = 3;
            // 
            // colorLabel1
            // 
            this.colorLabel1.Location = new System.Drawing.Point(162, 347);
            this.colorLabel1.Name = "colorLabel1";
            this.colorLabel1.Size = new System.Drawing.Size(16, 16);
            this.colorLabel1.TabIndex = 0;
            this.colorLabel1.Text = "colorLabel1";
            // 
            // tsFactorySeries_tv
            // 
            this.tsFactorySeries_tv.CheckBoxes = true;
            this.tsFactorySeries_tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsFactorySeries_tv.IsEditMode = true;
            this.tsFactorySeries_tv.Location = new System.Drawing.Point(0, 0);
            this.tsFactorySeries_tv.Name = "tsFactorySeries_tv";
            this.tsFactorySeries_tv.Size = new System.Drawing.Size(368, 579);
            this.tsFactorySeries_tv.TabIndex = 7;
            // 
            // BatchControlFactorySeries_tv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "BatchControlFactorySeries_tv";
            this.Size = new System.Drawing.Size(400, 600);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnApprove;
        private System.Windows.Forms.ToolStripButton btnUnApprove;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnForbid;
        private System.Windows.Forms.ToolStripButton btnUnForbid;
        private System.Windows.Forms.Panel panel1;
        private ZalveZa.WP.Controls.WPFactorySeries.TSFactorySeries_tv tsFactorySeries_tv;
        private CaptureImageTool.ColorLabel colorLabel1;
    }
}
