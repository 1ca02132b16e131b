namespace ZalveZa.PageCommon
{
    partial class frmMeterialOptimizeProcess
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMeterialOptimizeProcess));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lbWaiting = new System.Windows.Forms.Label();
            this.rbWaitingItem = new System.Windows.Forms.RichTextBox();
            this.pbOptimize = new System.Windows.Forms.ProgressBar();
            this.lblCurrentItem = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 10;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // lbWaiting
            // 
            this.lbWaiting.AutoSize = true;
            this.lbWaiting.Location = new System.Drawing.Point(13, 31);
            this.lbWaiting.Name = "lbWaiting";
            this.lbWaiting.Size = new System.Drawing.Size(101, 12);
            this.lbWaiting.TabIndex = 9;
            this.lbWaiting.Text = "";
            // 
            // rbWaitingItem
            // 
            this.rbWaitingItem.Location = new System.Drawing.Point(13, 86);
            this.rbWaitingItem.Name = "rbWaitingItem";
            this.rbWaitingItem.Size = new System.Drawing.Size(476, 180);
            this.rbWaitingItem.TabIndex = 10;
            this.rbWaitingItem.Text = "";
            // 
            // pbOptimize
            // 
            this.pbOptimize.Location = new System.Drawing.Point(15, 57);
            this.pbOptimize.Name = "pbOptimize";
            this.pbOptimize.Size = new System.Drawing.Size(474, 23);
            this.pbOptimize.TabIndex = 11;
            // 
            // lblCurrentItem
            // 
            this.lblCurrentItem.AutoSize = true;
            this.lblCurrentItem.Location = new System.Drawing.Point(120, 31);
            this.lblCurrentItem.Name = "lblCurrentItem";
            this.lblCurrentItem.Size = new System.Drawing.Size(23, 12);
            this.lblCurrentItem.TabIndex = 12;
            this.lblCurrentItem.Text = "";
            // 
            // frmMeterialOptimizeProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 294);
            this.Controls.Add(this.lblCurrentItem);
            this.Controls.Add(this.pbOptimize);
            this.Controls.Add(this.lbWaiting);
            this.Controls.Add(this.rbWaitingItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMeterialOptimizeProcess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lbWaiting;
        private System.Windows.Forms.RichTextBox rbWaitingItem;
        private System.Windows.Forms.ProgressBar pbOptimize;
        private System.Windows.Forms.Label lblCurrentItem;
    }
}
