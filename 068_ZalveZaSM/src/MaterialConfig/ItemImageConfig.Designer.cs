namespace ZalveZa.SM.MaterialConfig
{
    partial class ItemImageConfig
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
            this.components = new System.ComponentModel.Container();
            this.tsPicItem = new ZalveZa.UIControl.TSPicture();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).BeginInit();
            this.SuspendLayout();
            // 
            // tsPicItem
            // 
            this.tsPicItem.DeleteButtonVisible = true;
            this.tsPicItem.DoubleClickViewPicture = false;
            this.tsPicItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPicItem.Image = null;
            this.tsPicItem.ImageName = "";
            this.tsPicItem.LeftButton4Select = false;
            this.tsPicItem.LoadButtonVisible = true;
            this.tsPicItem.LoadFilePromptSize = 0;
            this.tsPicItem.Location = new System.Drawing.Point(0, 0);
            this.tsPicItem.Name = "tsPicItem";
            this.tsPicItem.SaveButtonVisible = true;
            this.tsPicItem.SaveFileDefaultName = "";
            this.tsPicItem.Size = new System.Drawing.Size(364, 318);
            this.tsPicItem.TabIndex = 9;
            this.tsPicItem.TabStop = false;
            this.tsPicItem.ZoomPercent = 100;
            // 
            // ItemImageConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsPicItem);
            this.Name = "ItemImageConfig";
            this.Size = new System.Drawing.Size(364, 318);
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.UIControl.TSPicture tsPicItem;


    }
}
