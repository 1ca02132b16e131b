namespace ZalveZa.SM
{
    partial class SMInvoiceMeterialListFast_q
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
            this.pnlTV = new System.Windows.Forms.Panel();
            this.tvNCode = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTV.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTV
            // 
            this.pnlTV.Controls.Add(this.tvNCode);
            this.pnlTV.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTV.Location = new System.Drawing.Point(0, 84);
            this.pnlTV.Name = "pnlTV";
            this.pnlTV.Size = new System.Drawing.Size(200, 465);
            this.pnlTV.TabIndex = 13;
            // 
            // tvNCode
            // 
            this.tvNCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvNCode.CheckBoxes = true;
            this.tvNCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNCode.Location = new System.Drawing.Point(0, 0);
            this.tvNCode.Name = "tvNCode";
            this.tvNCode.Size = new System.Drawing.Size(200, 465);
            this.tvNCode.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 84);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 465);
            this.splitter1.TabIndex = 14;
            this.splitter1.TabStop = false;
            // 
            // SMInvoiceMeterialListFast_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTV);
            this.Name = "SMInvoiceMeterialListFast_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlTV, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.pnlTV.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTV;
        private System.Windows.Forms.TreeView tvNCode;
        private System.Windows.Forms.Splitter splitter1;
    }
}
