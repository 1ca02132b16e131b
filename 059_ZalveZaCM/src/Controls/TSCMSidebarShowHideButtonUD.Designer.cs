namespace ZalveZa.CM.Controls
{
    partial class TSCMSidebarShowHideButtonUD
    {
        private System.ComponentModel.IContainer componentContainer = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (componentContainer != null))
            {
                componentContainer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMSidebarShowHideButtonUD));
            this.pbUpMove = new System.Windows.Forms.PictureBox();
            this.pbUpNormal = new System.Windows.Forms.PictureBox();
            this.pbDownMove = new System.Windows.Forms.PictureBox();
            this.pbDownNormal = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpMove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownMove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownNormal)).BeginInit();
            this.SuspendLayout();
            // 
            // pbUpMove
            // 
            this.pbUpMove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbUpMove.Image = ((System.Drawing.Image)(resources.GetObject("pbUpMove.Image")));
            this.pbUpMove.Location = new System.Drawing.Point(0, 0);
            this.pbUpMove.Name = "pbUpMove";
            this.pbUpMove.Size = new System.Drawing.Size(28, 12);
            this.pbUpMove.TabIndex = 3;
            this.pbUpMove.TabStop = false;
            this.pbUpMove.Visible = false;
            // 
            // pbUpNormal
            // 
            this.pbUpNormal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbUpNormal.Image = ((System.Drawing.Image)(resources.GetObject("pbUpNormal.Image")));
            this.pbUpNormal.Location = new System.Drawing.Point(0, 0);
            this.pbUpNormal.Name = "pbUpNormal";
            this.pbUpNormal.Size = new System.Drawing.Size(28, 12);
            this.pbUpNormal.TabIndex = 2;
            this.pbUpNormal.TabStop = false;
            // 
            // pbDownMove
            // 
            this.pbDownMove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDownMove.Image = ((System.Drawing.Image)(resources.GetObject("pbDownMove.Image")));
            this.pbDownMove.Location = new System.Drawing.Point(0, 0);
            this.pbDownMove.Name = "pbDownMove";
            this.pbDownMove.Size = new System.Drawing.Size(28, 12);
            this.pbDownMove.TabIndex = 1;
            this.pbDownMove.TabStop = false;
            this.pbDownMove.Visible = false;
            // 
            // pbDownNormal
            // 
            this.pbDownNormal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDownNormal.Image = ((System.Drawing.Image)(resources.GetObject("pbDownNormal.Image")));
            this.pbDownNormal.Location = new System.Drawing.Point(0, 0);
            this.pbDownNormal.Name = "pbDownNormal";
            this.pbDownNormal.Size = new System.Drawing.Size(28, 12);
            this.pbDownNormal.TabIndex = 0;
            this.pbDownNormal.TabStop = false;
            // 
            // TSCMSidebarShowHideButtonUD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbUpMove);
            this.Controls.Add(this.pbUpNormal);
            this.Controls.Add(this.pbDownMove);
            this.Controls.Add(this.pbDownNormal);
            this.Name = "TSCMSidebarShowHideButtonUD";
            this.Size = new System.Drawing.Size(28, 12);
            ((System.ComponentModel.ISupportInitialize)(this.pbUpMove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownMove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownNormal)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pbDownNormal;
        private System.Windows.Forms.PictureBox pbDownMove;
        private System.Windows.Forms.PictureBox pbUpNormal;
        private System.Windows.Forms.PictureBox pbUpMove;
    }
}
