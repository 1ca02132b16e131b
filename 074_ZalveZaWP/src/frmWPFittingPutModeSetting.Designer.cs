namespace ZalveZa.WP
{
    partial class frmWPFittingPutModeSetting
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
            if (disposing)
            {
                this.WPFittingPutModeControl1.CmdDelegateGetIsView = null;
            }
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
            this.WPFittingPutModeControl1 = new ZalveZa.WP.Controls.WPFitting.WPFittingPutModeControl();
            this.SuspendLayout();
            // 
            // WPFittingPutModeControl1
            // 
            this.WPFittingPutModeControl1.AppConfigID = "";
            this.WPFittingPutModeControl1.BackColor = System.Drawing.Color.Transparent;
            this.WPFittingPutModeControl1.CustomerAccessType = CYSAREX.DWPUB.Contants.TSEnumCustomerAccessType.NONE;
            this.WPFittingPutModeControl1.Location = new System.Drawing.Point(1, 1);
            this.WPFittingPutModeControl1.Margin = new System.Windows.Forms.Padding(8);
            this.WPFittingPutModeControl1.Name = "WPFittingPutModeControl1";
            this.WPFittingPutModeControl1.PrintActionName = "";
            this.WPFittingPutModeControl1.Size = new System.Drawing.Size(403, 470);
            this.WPFittingPutModeControl1.SocketName = "";
            this.WPFittingPutModeControl1.TabIndex = 13;
            // 
            // frmWPFittingPutModeSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(404, 476);
            this.Controls.Add(this.WPFittingPutModeControl1);
            this.Margin = new System.Windows.Forms.Padding(10);
            this.Name = "frmWPFittingPutModeSetting";
            this.ResumeLayout(false);

        }

        #endregion
        private ZalveZa.WP.Controls.WPFitting.WPFittingPutModeControl WPFittingPutModeControl1;
    }
}
