namespace ZalveZa.WP.Controls.WPFitting
{
    partial class frmFittingPutModeImg
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 구성요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFittingPutModeImg));
            this.pbMainPicture = new System.Windows.Forms.PictureBox();
            this.radCaption = new ZalveZa.UIControl.TSRadCaption(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbMainPicture)).BeginInit();
            this.radCaption.DefaultContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbMainPicture
            // 
            this.pbMainPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMainPicture.Location = new System.Drawing.Point(0, 0);
            this.pbMainPicture.Name = "pbMainPicture";
            this.pbMainPicture.Size = new System.Drawing.Size(768, 576);
            this.pbMainPicture.TabIndex = 0;
            this.pbMainPicture.TabStop = false;
            // 
            // radCaption
            // 
            this.radCaption.CaptionColor = System.Drawing.Color.DodgerBlue;
            this.radCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.radCaption.Location = new System.Drawing.Point(0, 0);
            this.radCaption.Name = "radCaption";
            // 
            // radCaption.DefaultContainer
            // 
            this.radCaption.DefaultContainer.Location = new System.Drawing.Point(0, 0);
            this.radCaption.DefaultContainer.Size = new System.Drawing.Size(245, 27);
            this.radCaption.Size = new System.Drawing.Size(768, 27);
            this.radCaption.TabIndex = 1;
            this.radCaption.Text = "Fitting 부품 형태 미리보기";
            // 
            // frmFittingPutModeImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(768, 576);
            this.Controls.Add(this.radCaption);
            this.Controls.Add(this.pbMainPicture);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFittingPutModeImg";
            this.Text = "Fitting 부품 형태 미리보기";
            ((System.ComponentModel.ISupportInitialize)(this.pbMainPicture)).EndInit();
            this.radCaption.DefaultContainer.ResumeLayout(false);
            this.radCaption.DefaultContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbMainPicture;
        private UIControl.TSRadCaption radCaption;


    }
}
