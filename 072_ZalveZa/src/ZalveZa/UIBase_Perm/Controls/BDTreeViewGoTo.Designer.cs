namespace ZalveZa.UIBase_Perm.Controls
{
    partial class BDTreeViewGoTo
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
            this.txtNodeText = new System.Windows.Forms.TextBox();
            this.lblNodeText = new System.Windows.Forms.Label();
            this.btnGoTo = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtNodeText
            // 
            this.txtNodeText.Location = new System.Drawing.Point(95, 31);
            this.txtNodeText.Name = "txtNodeText";
            this.txtNodeText.Size = new System.Drawing.Size(167, 21);
            this.txtNodeText.TabIndex = 0;
            // 
            // lblNodeText
            // 
            this.lblNodeText.AutoSize = true;
            this.lblNodeText.Location = new System.Drawing.Point(24, 34);
            this.lblNodeText.Name = "label1";
            this.lblNodeText.Size = new System.Drawing.Size(65, 12);
            this.lblNodeText.TabIndex = 1;
            this.lblNodeText.Text = "label1";
            // 
            // btnGoTo
            // 
            this.btnGoTo.Location = new System.Drawing.Point(55, 68);
            this.btnGoTo.Name = "btnGoTo";
            this.btnGoTo.Size = new System.Drawing.Size(75, 23);
            this.btnGoTo.TabIndex = 2;
            this.btnGoTo.Text = "button1";
            this.btnGoTo.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(156, 67);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "button1";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // BDTreeViewGoTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnGoTo);
            this.Controls.Add(this.lblNodeText);
            this.Controls.Add(this.txtNodeText);
            this.Name = "BDTreeViewGoTo";
            this.Size = new System.Drawing.Size(286, 110);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 显示文本的文本框
        /// </summary>
        private System.Windows.Forms.TextBox txtNodeText;
        /// <summary>
        /// 搜索
        /// </summary>
        private System.Windows.Forms.Label lblNodeText;
        /// <summary>
        /// 定位按钮
        /// </summary>
        private System.Windows.Forms.Button btnGoTo;
        /// <summary>
        /// 关闭按钮
        /// </summary>
        private System.Windows.Forms.Button btnClose;
    }
}
