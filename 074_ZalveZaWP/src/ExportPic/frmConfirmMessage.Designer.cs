namespace ZalveZa.WP.ExportPic
{
    partial class frmConfirmMessage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdoHaveCount = new System.Windows.Forms.RadioButton();
            this.rdoNoCount = new System.Windows.Forms.RadioButton();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rdoHaveCount
            // 
            this.rdoHaveCount.AutoSize = true;
            this.rdoHaveCount.Checked = true;
            this.rdoHaveCount.Location = new System.Drawing.Point(36, 44);
            this.rdoHaveCount.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.rdoHaveCount.Name = "rdoHaveCount";
            this.rdoHaveCount.Size = new System.Drawing.Size(140, 24);
            this.rdoHaveCount.TabIndex = 0;
            this.rdoHaveCount.TabStop = true;
            this.rdoHaveCount.Text = "导出要货序号";
            this.rdoHaveCount.UseVisualStyleBackColor = true;
            // 
            // rdoNoCount
            // 
            this.rdoNoCount.AutoSize = true;
            this.rdoNoCount.Location = new System.Drawing.Point(36, 81);
            this.rdoNoCount.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.rdoNoCount.Name = "rdoNoCount";
            this.rdoNoCount.Size = new System.Drawing.Size(112, 24);
            this.rdoNoCount.TabIndex = 1;
            this.rdoNoCount.Text = "未导出序号";
            this.rdoNoCount.UseVisualStyleBackColor = true;
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(36, 154);
            this.btnSure.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(86, 31);
            this.btnSure.TabIndex = 2;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(217, 154);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 31);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmConfirmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 216);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.rdoNoCount);
            this.Controls.Add(this.rdoHaveCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.Name = "frmConfirmMessage";
            this.Text = "导出类型";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdoHaveCount;
        private System.Windows.Forms.RadioButton rdoNoCount;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCancel;

    }
}
