namespace ZalveZa.SM.Controls
{
    partial class TSRoundConfig
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbRoundType;
        private System.Windows.Forms.Label label1;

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

        #region 代码#region 代

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbRoundType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblReflesh = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // cbRoundType
            // 
            this.cbRoundType.FormattingEnabled = true;
            this.cbRoundType.Items.AddRange(new object[] {
            "缺省",
            "销售单价四舍五入",
            "折后金额四舍五入",
            "取金额最大值"});
            this.cbRoundType.Location = new System.Drawing.Point(74, 3);
            this.cbRoundType.Name = "cbRoundType";
            this.cbRoundType.Size = new System.Drawing.Size(121, 20);
            this.cbRoundType.TabIndex = 0;
            this.cbRoundType.Text = "缺省";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "调价方式：";
            // 
            // lblReflesh
            // 
            this.lblReflesh.AutoSize = true;
            this.lblReflesh.Location = new System.Drawing.Point(201, 6);
            this.lblReflesh.Name = "lblReflesh";
            this.lblReflesh.Size = new System.Drawing.Size(29, 12);
            this.lblReflesh.TabIndex = 3;
            this.lblReflesh.TabStop = true;
            this.lblReflesh.Text = "重算";
            // 
            // TSRoundConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblReflesh);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbRoundType);
            this.Name = "TSRoundConfig";
            this.Size = new System.Drawing.Size(233, 29);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lblReflesh;
    }
}
