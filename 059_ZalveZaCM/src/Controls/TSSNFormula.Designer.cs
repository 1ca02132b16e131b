namespace ZalveZa.CM.Controls
{
    partial class TSSNFormula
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxRecipient = new System.Windows.Forms.GroupBox();
            this.dataGridViewFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.groupBoxRecipient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFormula)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxRecipient
            // 
            this.groupBoxRecipient.Controls.Add(this.dataGridViewFormula);
            this.groupBoxRecipient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRecipient.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRecipient.Name = "groupBoxRecipient";
            this.groupBoxRecipient.Padding = new System.Windows.Forms.Padding(5);
            this.groupBoxRecipient.Size = new System.Drawing.Size(307, 306);
            this.groupBoxRecipient.TabIndex = 0;
            this.groupBoxRecipient.TabStop = false;
            this.groupBoxRecipient.Text = "";
            // 
            // dataGridViewFormula
            // 
            this.dataGridViewFormula.AllowUserToDeleteRows = false;
            this.dataGridViewFormula.AllowUserToOrderColumns = true;
            this.dataGridViewFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFormula.IncludeNCodeForbidden = false;
            this.dataGridViewFormula.Location = new System.Drawing.Point(5, 19);
            this.dataGridViewFormula.Name = "our";
            this.dataGridViewFormula.ReadOnly = true;
            this.dataGridViewFormula.RowTemplate.Height = 23;
            this.dataGridViewFormula.Size = new System.Drawing.Size(297, 282);
            this.dataGridViewFormula.TabIndex = 2;
            // 
            // TSSNFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxRecipient);
            this.Name = "TSSNFormula";
            this.Size = new System.Drawing.Size(307, 306);
            this.groupBoxRecipient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFormula)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxRecipient;
        private ZalveZa.Controls.TSDataGridViewExt dataGridViewFormula;
    }
}
