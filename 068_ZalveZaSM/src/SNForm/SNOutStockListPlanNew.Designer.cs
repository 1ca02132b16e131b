namespace ZalveZa.SM.SNForm
{
    partial class SNOutStockListPlanNew
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvSN;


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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lvSN = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvSN
            // 
            this.lvSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSN.CheckBoxes = true;
            this.lvSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSN.FullRowSelect = true;
            this.lvSN.Location = new System.Drawing.Point(0, 0);
            this.lvSN.Name = "lvSN";
            this.lvSN.Size = new System.Drawing.Size(324, 284);
            this.lvSN.TabIndex = 1;
            this.lvSN.UseCompatibleStateImageBehavior = false;
            this.lvSN.View = System.Windows.Forms.View.Details;
            // 
            // SNOutStockListPlanNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvSN);
            this.Name = "SNOutStockListPlanNew";
            this.Size = new System.Drawing.Size(324, 284);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
