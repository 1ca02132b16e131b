namespace ZalveZa.CM.Controls
{
    partial class TSCMSidebarShowHideButtonLR
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pbRightNormal;
        private System.Windows.Forms.PictureBox pbRightDown;
        private System.Windows.Forms.PictureBox pbLeftNormal;
        private System.Windows.Forms.PictureBox pbLeftDown;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMSidebarShowHideButtonLR));
            this.pbRightNormal = new System.Windows.Forms.PictureBox();
            this.pbRightDown = new System.Windows.Forms.PictureBox();
            this.pbLeftNormal = new System.Windows.Forms.PictureBox();
            this.pbLeftDown = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftDown)).BeginInit();
            this.SuspendLayout();
            // 
            // pbRightNormal
            // 
            this.pbRightNormal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbRightNormal.Image = ((System.Drawing.Image)(resources.GetObject("pbRightNormal.Image")));
            this.pbRightNormal.Location = new System.Drawing.Point(0, 0);
            this.pbRightNormal.Name = "pbRightNormal";
            this.pbRightNormal.Size = new System.Drawing.Size(12, 28);
            this.pbRightNormal.TabIndex = 0;
            this.pbRightNormal.TabStop = false;
            // 
            // pbRightDown
            // 
            this.pbRightDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbRightDown.Image = ((System.Drawing.Image)(resources.GetObject("pbRightDown.Image")));
            this.pbRightDown.Location = new System.Drawing.Point(0, 0);
            this.pbRightDown.Name = "pbRightDown";
            this.pbRightDown.Size = new System.Drawing.Size(12, 28);
            this.pbRightDown.TabIndex = 1;
            this.pbRightDown.TabStop = false;
            this.pbRightDown.Visible = false;
            // 
            // pbLeftNormal
            // 
            this.pbLeftNormal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbLeftNormal.Image = ((System.Drawing.Image)(resources.GetObject("pbLeftNormal.Image")));
            this.pbLeftNormal.Location = new System.Drawing.Point(0, 0);
            this.pbLeftNormal.Name = "pbLeftNormal";
            this.pbLeftNormal.Size = new System.Drawing.Size(12, 28);
            this.pbLeftNormal.TabIndex = 2;
            this.pbLeftNormal.TabStop = false;
            // 
            // pbLeftDown
            // 
            this.pbLeftDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbLeftDown.Image = ((System.Drawing.Image)(resources.GetObject("pbLeftDown.Image")));
            this.pbLeftDown.Location = new System.Drawing.Point(0, 0);
            this.pbLeftDown.Name = "pbLeftDown";
            this.pbLeftDown.Size = new System.Drawing.Size(12, 28);
            this.pbLeftDown.TabIndex = 3;
            this.pbLeftDown.TabStop = false;
            this.pbLeftDown.Visible = false;
            // 
            // TSCMSidebarShowHideButtonLR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbLeftDown);
            this.Controls.Add(this.pbLeftNormal);
            this.Controls.Add(this.pbRightDown);
            this.Controls.Add(this.pbRightNormal);
            this.Name = "TSCMSidebarShowHideButton";
            this.Size = new System.Drawing.Size(12, 28);
            ((System.ComponentModel.ISupportInitialize)(this.pbRightNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
