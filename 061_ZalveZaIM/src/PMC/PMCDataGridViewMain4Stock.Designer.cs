namespace ZalveZa.IM.PMC
{
    partial class PMCDataGridViewMain4Stock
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
                components.Dispose();

            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSMBill = new System.Windows.Forms.GroupBox();
            this.gbItemBal = new System.Windows.Forms.GroupBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.SuspendLayout();
            // 
            // gbSMBill
            // 
            this.gbSMBill.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSMBill.Location = new System.Drawing.Point(0, 0);
            this.gbSMBill.Name = "gbSMBill";
            this.gbSMBill.Size = new System.Drawing.Size(893, 185);
            this.gbSMBill.TabIndex = 0;
            this.gbSMBill.TabStop = false;
            this.gbSMBill.Text = "";
            // 
            // gbItemBal
            // 
            this.gbItemBal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbItemBal.Location = new System.Drawing.Point(0, 188);
            this.gbItemBal.Name = "gbItemBal";
            this.gbItemBal.Size = new System.Drawing.Size(893, 405);
            this.gbItemBal.TabIndex = 1;
            this.gbItemBal.TabStop = false;
            this.gbItemBal.Text = "";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 185);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(893, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // PMCDataGridViewMain4Stock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbItemBal);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.gbSMBill);
            this.Name = "PMCDataGridViewMain4Stock";
            this.Size = new System.Drawing.Size(893, 593);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSMBill;
        private System.Windows.Forms.GroupBox gbItemBal;
        private System.Windows.Forms.Splitter splitter1;
    }
}
