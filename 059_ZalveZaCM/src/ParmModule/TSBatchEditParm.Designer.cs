namespace ZalveZa.CM.ParmModule
{
    partial class TSBatchEditParm
    {
        /// <summary>
        /// 窗体的设计部分
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbParm;
        private System.Windows.Forms.ListView lvParm;
        private System.Windows.Forms.Panel pnlProduct;
        private System.Windows.Forms.GroupBox gbProduct;
        private System.Windows.Forms.TreeView tvProduct;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlParms;
        private System.Windows.Forms.ToolStripButton tsbtnApply;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnClose;

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.tvProduct = new System.Windows.Forms.TreeView();
            this.lvParm = new System.Windows.Forms.ListView();
            this.gbParm = new System.Windows.Forms.GroupBox();
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.gbProduct = new System.Windows.Forms.GroupBox();
            this.pnlParms = new System.Windows.Forms.Panel();
            this.tsbtnClose = new System.Windows.Forms.ToolStripButton();
            this.tsbtnApply = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.gbParm.SuspendLayout();
            this.pnlAll.SuspendLayout();
            this.pnlProduct.SuspendLayout();
            this.gbProduct.SuspendLayout();
            this.pnlParms.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvProduct
            // 
            this.tvProduct.CheckBoxes = true;
            this.tvProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProduct.Location = new System.Drawing.Point(3, 17);
            this.tvProduct.Name = "tvProduct";
            this.tvProduct.Size = new System.Drawing.Size(275, 481);
            this.tvProduct.TabIndex = 8;
            // 
            // lvParm
            // 
            this.lvParm.CheckBoxes = true;
            this.lvParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParm.Location = new System.Drawing.Point(3, 17);
            this.lvParm.Name = "lvParm";
            this.lvParm.Size = new System.Drawing.Size(134, 481);
            this.lvParm.TabIndex = 0;
            this.lvParm.UseCompatibleStateImageBehavior = false;
            this.lvParm.View = System.Windows.Forms.View.List;
            // 
            // gbParm
            // 
            this.gbParm.Controls.Add(this.lvParm);
            this.gbParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbParm.Location = new System.Drawing.Point(0, 0);
            this.gbParm.Name = "gbParm";
            this.gbParm.Size = new System.Drawing.Size(140, 501);
            this.gbParm.TabIndex = 1;
            this.gbParm.TabStop = false;
            this.gbParm.Text = "参数列表";
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlProduct);
            this.pnlAll.Controls.Add(this.pnlParms);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 35);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(421, 501);
            this.pnlAll.TabIndex = 4;
            // 
            // pnlProduct
            // 
            this.pnlProduct.Controls.Add(this.gbProduct);
            this.pnlProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProduct.Location = new System.Drawing.Point(140, 0);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(281, 501);
            this.pnlProduct.TabIndex = 9;
            // 
            // gbProduct
            // 
            this.gbProduct.Controls.Add(this.tvProduct);
            this.gbProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProduct.Location = new System.Drawing.Point(0, 0);
            this.gbProduct.Name = "gbProduct";
            this.gbProduct.Size = new System.Drawing.Size(281, 501);
            this.gbProduct.TabIndex = 9;
            this.gbProduct.TabStop = false;
            this.gbProduct.Text = "产品型号";
            // 
            // pnlParms
            // 
            this.pnlParms.Controls.Add(this.gbParm);
            this.pnlParms.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlParms.Location = new System.Drawing.Point(0, 0);
            this.pnlParms.Name = "pnlParms";
            this.pnlParms.Size = new System.Drawing.Size(140, 501);
            this.pnlParms.TabIndex = 10;
            // 
            // tsbtnClose
            // 
            this.tsbtnClose.Image = ZalveZa.Properties.Resources.btnClose;
            this.tsbtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClose.Name = "btnClose";
            this.tsbtnClose.Size = new System.Drawing.Size(33, 32);
            this.tsbtnClose.Text = "关闭";
            this.tsbtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsbtnApply
            // 
            this.tsbtnApply.Image = ZalveZa.Properties.Resources.bv;
            this.tsbtnApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnApply.Name = "btnApply";
            this.tsbtnApply.Size = new System.Drawing.Size(33, 32);
            this.tsbtnApply.Text = "保存";
            this.tsbtnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnClose,
            this.tsbtnApply});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(421, 35);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // TSBatchEditParm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.toolStrip1);
            this.DialogSizeAuto = true;
            this.Name = "TSBatchEditParm";
            this.Size = new System.Drawing.Size(421, 536);
            this.gbParm.ResumeLayout(false);
            this.pnlAll.ResumeLayout(false);
            this.pnlProduct.ResumeLayout(false);
            this.gbProduct.ResumeLayout(false);
            this.pnlParms.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
