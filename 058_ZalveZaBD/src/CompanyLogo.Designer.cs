namespace ZalveZa.BD
{
    partial class CompanyLogo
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyLogo));
            this.tsPic = new ZalveZa.UIControl.TSPicture();
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.tsPic)).BeginInit();
            this.erpToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsPic
            // 
            this.tsPic.DeleteButtonVisible = true;
            this.tsPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPic.DoubleClickViewPicture = false;
            this.tsPic.Image = null;
            this.tsPic.ImageName = null;
            this.tsPic.LeftButton4Select = false;
            this.tsPic.LoadButtonVisible = true;
            this.tsPic.Location = new System.Drawing.Point(0, 35);
            this.tsPic.Name = "tsPic";
            this.tsPic.SaveButtonVisible = true;
            this.tsPic.SaveFileDefaultName = null;
            this.tsPic.Size = new System.Drawing.Size(481, 409);
            this.tsPic.TabIndex = 0;
            this.tsPic.TabStop = false;
            this.tsPic.ZoomPercent = 100;
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(481, 35);
            this.erpToolStrip1.TabIndex = 1;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "btnClose";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "btnSave";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // CompanyLogo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsPic);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "CompanyLogo";
            this.PageTitle = "CompanyLogo";
            this.Size = new System.Drawing.Size(481, 444);
            ((System.ComponentModel.ISupportInitialize)(this.tsPic)).EndInit();
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalveZa.UIControl.TSPicture tsPic;
        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnClose;


    }
}
