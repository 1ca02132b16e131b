namespace ZalveZa.SM.Controls
{
    partial class TSRenderImage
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.pnlRenderImage = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(212, 35);
            this.lblName.TabIndex = 4;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlRenderImage
            // 
            this.pnlRenderImage.AutoScroll = true;
            this.pnlRenderImage.BackColor = System.Drawing.SystemColors.Window;
            this.pnlRenderImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlRenderImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRenderImage.Location = new System.Drawing.Point(0, 35);
            this.pnlRenderImage.Name = "pnlRenderImage";
            this.pnlRenderImage.Size = new System.Drawing.Size(212, 255);
            this.pnlRenderImage.TabIndex = 5;
            // 
            // TSRenderImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRenderImage);
            this.Controls.Add(this.lblName);
            this.Name = "TSRenderImage";
            this.Size = new System.Drawing.Size(212, 290);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.FlowLayoutPanel pnlRenderImage;
    }
}
