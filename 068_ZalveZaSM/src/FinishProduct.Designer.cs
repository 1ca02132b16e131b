namespace ZalveZa.SM
{
    partial class FinishProduct
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinishProduct));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnGetFinishProduct = new System.Windows.Forms.ToolStripButton();
            this.btnFilterForm = new System.Windows.Forms.ToolStripButton();
            this.pnlAll = new System.Windows.Forms.Panel();
            this.grdFinishProduct = new ZalveZa.Controls.TSDataGridViewExt();
            this.toolStrip1.SuspendLayout();
            this.pnlAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFinishProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnFilterForm,
            this.btnGetFinishProduct});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(726, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = global::ZalveZa.Properties.Resources.btnClose;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnGetFinishProduct
            // 
            this.btnGetFinishProduct.Image = ((System.Drawing.Image)(resources.GetObject("btnGetFinishProduct.Image")));
            this.btnGetFinishProduct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGetFinishProduct.Name = "btnGetFinishProduct";
            this.btnGetFinishProduct.Size = new System.Drawing.Size(33, 32);
            this.btnGetFinishProduct.Text = "";
            this.btnGetFinishProduct.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnFilterForm
            // 
            this.btnFilterForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilterForm.Name = "btnFilterForm";
            this.btnFilterForm.Size = new System.Drawing.Size(33, 32);
            this.btnFilterForm.Text = "";
            this.btnFilterForm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.grdFinishProduct);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 35);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(726, 494);
            this.pnlAll.TabIndex = 1;
            // 
            // grdFinishProduct
            // 
            this.grdFinishProduct.AllowUserToDeleteRows = false;
            this.grdFinishProduct.AllowUserToOrderColumns = true;
            this.grdFinishProduct.CanPaste = true;
            this.grdFinishProduct.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdFinishProduct.ColumnNotDisplayQuickFilter")));
            this.grdFinishProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFinishProduct.IncludeNCodeForbidden = false;
            this.grdFinishProduct.Location = new System.Drawing.Point(0, 0);
            this.grdFinishProduct.Name = "grdFinishProduct";
            this.grdFinishProduct.ReadOnly = true;
            this.grdFinishProduct.RowTemplate.Height = 23;
            this.grdFinishProduct.Size = new System.Drawing.Size(726, 494);
            this.grdFinishProduct.TabIndex = 6;
            this.grdFinishProduct.Tag = "";
            // 
            // FinishProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FinishProduct";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(726, 529);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFinishProduct)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnGetFinishProduct;
        private System.Windows.Forms.Panel pnlAll;
        private ZalveZa.Controls.TSDataGridViewExt grdFinishProduct;
        private System.Windows.Forms.ToolStripButton btnFilterForm;
    }
}
