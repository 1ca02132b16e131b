namespace ZalveZa.WP
{
    partial class frmWPFittingTypeSetting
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
            this.WPFittingTypeMainControl1 = new ZalveZa.WP.Controls.WPFitting.WPFittingTypeMainControl();
            this.SuspendLayout();
            // 
            // WPFittingTypeMainControl1
            // 
            this.WPFittingTypeMainControl1.AppConfigID = "";
            this.WPFittingTypeMainControl1.BackColor = System.Drawing.Color.Transparent;
            this.WPFittingTypeMainControl1.CustomerAccessType = CYSAREX.DWPUB.Contants.TSEnumCustomerAccessType.NONE;
            this.WPFittingTypeMainControl1.Location = new System.Drawing.Point(0, 1);
            this.WPFittingTypeMainControl1.Margin = new System.Windows.Forms.Padding(8);
            this.WPFittingTypeMainControl1.Name = "WPFittingTypeMainControl1";
            this.WPFittingTypeMainControl1.PrintActionName = "";
            this.WPFittingTypeMainControl1.Size = new System.Drawing.Size(793, 666);
            this.WPFittingTypeMainControl1.SocketName = "";
            this.WPFittingTypeMainControl1.TabIndex = 9;
            // 
            // frmWPFittingTypeSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(795, 673);
            this.Controls.Add(this.WPFittingTypeMainControl1);
            this.Margin = new System.Windows.Forms.Padding(10);
            this.Name = "frmWPFittingTypeSetting";
            this.ResumeLayout(false);

        }

        #endregion
        private ZalveZa.WP.Controls.WPFitting.WPFittingTypeMainControl WPFittingTypeMainControl1;

    }
}
