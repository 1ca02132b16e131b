using ZalveZa.WP.IArgs;
namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    partial class WPUnitFanPutMode
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        ///切换控件
        /// </summary>
        private WPFrameImageCollection wpFrameImage1;
        private System.Windows.Forms.PictureBox img_BoDoor;
        private System.Windows.Forms.Panel panLayout;
        private System.Windows.Forms.FlowLayoutPanel flpSence;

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
            this.components = new System.ComponentModel.Container();
            this.wpFrameImage1 = new WPFrameImageCollection();
            this.img_BoDoor = new System.Windows.Forms.PictureBox();
            this.panLayout = new System.Windows.Forms.Panel();
            this.flpSence = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.img_BoDoor)).BeginInit();
            this.SuspendLayout();
            // 
            // wpFrameImage1
            // 
            this.wpFrameImage1.AutoScroll = false;
            this.wpFrameImage1.BackColor = System.Drawing.Color.Transparent;
            this.wpFrameImage1.Location = new System.Drawing.Point(2, 12);
            this.wpFrameImage1.Name = "wpFrameImage1";
            this.wpFrameImage1.Size = new System.Drawing.Size(35, 40);
            // 
            // img_BoDoor
            // 
            this.img_BoDoor.BackColor = System.Drawing.Color.White;
            this.img_BoDoor.Location = new System.Drawing.Point(39, 11);
            this.img_BoDoor.Name = "img_BoDoor";
            this.img_BoDoor.Size = new System.Drawing.Size(460, 68);
            this.img_BoDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.img_BoDoor.TabIndex = 0;
            this.img_BoDoor.TabStop = false;
            // 
            // panLayout
            // 
            this.panLayout.BackColor = System.Drawing.Color.White;
            this.panLayout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panLayout.Location = new System.Drawing.Point(519, 7);
            this.panLayout.Name = "panLayout";
            this.panLayout.Size = new System.Drawing.Size(176, 45);
            this.panLayout.TabIndex = 6;
            this.panLayout.Tag = "none";
            // 
            // flpSence
            // 
            this.flpSence.Location = new System.Drawing.Point(696, 7);
            this.flpSence.Name = "flpSence";
            this.flpSence.Size = new System.Drawing.Size(205, 45);
            this.flpSence.TabIndex = 5;
            // 
            // WPUnitFanPutMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panLayout);
            this.Controls.Add(this.flpSence);
            this.Controls.Add(this.wpFrameImage1);
            this.Controls.Add(this.img_BoDoor);
            this.Name = "WPUnitFanPutMode";
            this.Size = new System.Drawing.Size(908, 113);
            ((System.ComponentModel.ISupportInitialize)(this.img_BoDoor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
