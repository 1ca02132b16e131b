namespace ZalveZa.SM.Controls
{
    partial class TSRoundAmountHelper
    {
        public ZalveZa.UIControl.TSPopupContainer mPopup;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.PictureBox picQuestion;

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
            this.lblText = new System.Windows.Forms.Label();
            this.picQuestion = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picQuestion)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblText.Location = new System.Drawing.Point(1, 11);
            this.lblText.Name = "label1";
            this.lblText.Size = new System.Drawing.Size(300, 110);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "缺        省：对单价或者金额值不做处理。\n销售单价取整：对销售单价先作四舍五入处理，然后计" +
                "                算总金额。\n折后金额取整：只对折后金额作四舍五入处理。\n最大折后金额：是销售单价取整与折后金额取整两种方" +
                "                式得出的折后金额，取两者的最大值作" +
                "                为之后金额。\n(注：设置后下次继续有效)";
            // 
            // picQuestion
            // 
            this.picQuestion.Image = global::ZalveZa.Properties.Resources.help;
            this.picQuestion.Location = new System.Drawing.Point(283, 0);
            this.picQuestion.Name = "pictureBox1";
            this.picQuestion.Size = new System.Drawing.Size(15, 16);
            this.picQuestion.TabIndex = 1;
            this.picQuestion.TabStop = false;
            // 
            // TSRoundAmountHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picQuestion);
            this.Controls.Add(this.lblText);
            this.Name = "TSRoundAmountHelper";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(302, 122);
            ((System.ComponentModel.ISupportInitialize)(this.picQuestion)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
