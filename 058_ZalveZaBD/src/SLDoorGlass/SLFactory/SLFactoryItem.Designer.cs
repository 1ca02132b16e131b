namespace ZalveZa.BD.SLDoorGlass.SLFactory
{
    partial class SLFactoryItem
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
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lblParmName = new System.Windows.Forms.Label();
            this.tsPicItem = new ZalveZa.UIControl.TSPicture();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).BeginInit();
            this.SuspendLayout();
            // 
            // txtValue
            // 
            this.txtValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtValue.Location = new System.Drawing.Point(133, 107);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(28, 21);
            this.txtValue.TabIndex = 10;
            // 
            // lblParmName
            // 
            this.lblParmName.Location = new System.Drawing.Point(3, 107);
            this.lblParmName.Name = "lblParmName";
            this.lblParmName.Size = new System.Drawing.Size(130, 26);
            this.lblParmName.TabIndex = 11;
            this.lblParmName.Text = "";
            // 
            // tsPicItem
            // 
            this.tsPicItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tsPicItem.DeleteButtonVisible = true;
            this.tsPicItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsPicItem.DoubleClickViewPicture = false;
            this.tsPicItem.Image = null;
            this.tsPicItem.ImageName = "";
            this.tsPicItem.LeftButton4Select = false;
            this.tsPicItem.LoadButtonVisible = true;
            this.tsPicItem.LoadFilePromptSize = 0;
            this.tsPicItem.Location = new System.Drawing.Point(0, 0);
            this.tsPicItem.Name = "tsPicItem";
            this.tsPicItem.SaveButtonVisible = true;
            this.tsPicItem.SaveFileDefaultName = "";
            this.tsPicItem.Size = new System.Drawing.Size(162, 106);
            this.tsPicItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.tsPicItem.TabIndex = 9;
            this.tsPicItem.TabStop = false;
            this.tsPicItem.ZoomPercent = 100;
            // 
            // SLFactoryItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblParmName);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.tsPicItem);
            this.Name = "SLFactoryItem";
            this.Size = new System.Drawing.Size(162, 133);
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label lblParmName;
        private ZalveZa.UIControl.TSPicture tsPicItem;

    }
}
