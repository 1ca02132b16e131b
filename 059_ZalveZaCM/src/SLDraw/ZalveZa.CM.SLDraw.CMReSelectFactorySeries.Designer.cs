namespace ZalveZa.CM.SLDraw
{
    partial class CMReSelectFactorySeries
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tsFactorySeries_tv = new ZalveZa.SLDBAction.Controls.SLFactorySeries.TSFactorySeries_tv();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tsFactorySeries_tv
            // 
            this.tsFactorySeries_tv.CheckBoxes = false;
            this.tsFactorySeries_tv.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsFactorySeries_tv.Location = new System.Drawing.Point(0, 0);
            this.tsFactorySeries_tv.Name = "tsFactorySeries_tv";
            this.tsFactorySeries_tv.Size = new System.Drawing.Size(288, 322);
            this.tsFactorySeries_tv.TabIndex = 1;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(193, 328);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // CMReSelectFactorySeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.tsFactorySeries_tv);
            this.Name = "SMReSelectFactorySeries";
            this.Size = new System.Drawing.Size(288, 354);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.SLDBAction.Controls.SLFactorySeries.TSFactorySeries_tv tsFactorySeries_tv;
        private System.Windows.Forms.Button btnSubmit;
    }
}
