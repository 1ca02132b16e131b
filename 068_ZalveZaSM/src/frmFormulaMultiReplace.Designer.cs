namespace ZalveZa.SM
{
    /// <summary>
    /// frmFormulaMultiReplace
    /// </summary>
    public partial class frmFormulaMultiReplace
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblReplaceFrom; // 替换源列表标签
        private System.Windows.Forms.Label lblReplaceTo; // 替换为列表标签
        private System.Windows.Forms.TextBox txtReplaceFrom; // 替换源列表框
        private System.Windows.Forms.TextBox txtReplaceTo; // 替换为列表框
        private System.Windows.Forms.Button btnReplace; // 替换按钮
        private System.Windows.Forms.Label lblReplaceCount; // 替换完成数量

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblReplaceFrom  = new System.Windows.Forms.Label();
            this.lblReplaceTo    = new System.Windows.Forms.Label();
            this.txtReplaceFrom  = new System.Windows.Forms.TextBox();
            this.txtReplaceTo    = new System.Windows.Forms.TextBox();
            this.btnReplace      = new System.Windows.Forms.Button();
            this.lblReplaceCount = new System.Windows.Forms.Label();
            this.SuspendLayout();

            //
            // lblReplaceFrom
            //
            this.lblReplaceFrom.AutoSize = true;
            this.lblReplaceFrom.Location = new System.Drawing.Point(15, 19);
            this.lblReplaceFrom.Name     = "label1";
            this.lblReplaceFrom.Size     = new System.Drawing.Size(65, 12);
            this.lblReplaceFrom.TabIndex = 0;
            this.lblReplaceFrom.Text     = "label1";
            //
            // txtReplaceFrom
            //
            this.txtReplaceFrom.Location = new System.Drawing.Point(86, 16);
            this.txtReplaceFrom.Name     = "txtReplaceFrom";
            this.txtReplaceFrom.Size     = new System.Drawing.Size(337, 21);
            this.txtReplaceFrom.TabIndex = 2;

            //
            // lblReplaceTo
            //
            this.lblReplaceTo.AutoSize = true;
            this.lblReplaceTo.Location = new System.Drawing.Point(15, 45);
            this.lblReplaceTo.Name     = "label2";
            this.lblReplaceTo.Size     = new System.Drawing.Size(53, 12);
            this.lblReplaceTo.TabIndex = 1;
            this.lblReplaceTo.Text     = "label2";
            //
            // txtReplaceTo
            //
            this.txtReplaceTo.Location = new System.Drawing.Point(86, 45);
            this.txtReplaceTo.Name     = "txtReplaceTo";
            this.txtReplaceTo.Size     = new System.Drawing.Size(337, 21);
            this.txtReplaceTo.TabIndex = 3;
            //
            // btnReplace
            //
            this.btnReplace.Location = new System.Drawing.Point(348, 72);
            this.btnReplace.Name     = "btnReplace";
            this.btnReplace.Size     = new System.Drawing.Size(75, 23);
            this.btnReplace.TabIndex = 4;
            this.btnReplace.Text     = "";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            //
            // lblReplaceCount
            //
            this.lblReplaceCount.AutoSize = true;
            this.lblReplaceCount.Location = new System.Drawing.Point(86, 82);
            this.lblReplaceCount.Name     = "lblReplaceCount";
            this.lblReplaceCount.Size     = new System.Drawing.Size(125, 12);
            this.lblReplaceCount.TabIndex = 5;
            this.lblReplaceCount.Text     = "lblReplaceCount";
            this.lblReplaceCount.Visible  = false;
            //
            // frmFormulaMultiReplace
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblReplaceCount);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.txtReplaceTo);
            this.Controls.Add(this.txtReplaceFrom);
            this.Controls.Add(this.lblReplaceTo);
            this.Controls.Add(this.lblReplaceFrom);
            this.Name = "frmFormulaMultiReplace";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(444, 107);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
