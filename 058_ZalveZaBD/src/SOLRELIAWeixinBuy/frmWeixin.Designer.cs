using ZalveZa.UIBase;

namespace ZalveZa.BD.SOLRELIAWeixinBuy
{
    partial class frmWeixin : UIPageBase
    {
        /// <summary>
        /// 设计器变量。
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmWeixin";
            this.Size = new System.Drawing.Size(520, 537);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
