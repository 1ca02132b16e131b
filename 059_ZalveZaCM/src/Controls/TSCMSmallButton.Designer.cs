namespace ZalveZa.CM.Controls
{
    partial class TSCMSmallButton
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMSmallButton));
            this.pbIco = new System.Windows.Forms.PictureBox();
            this.pbSpace = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbIco)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // pbIco
            // 
            this.pbIco.BackColor = System.Drawing.Color.Transparent;
            this.pbIco.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbIco.Location = new System.Drawing.Point(4, 4);
            this.pbIco.Name = "pbIco";
            this.pbIco.Size = new System.Drawing.Size(16, 16);
            this.pbIco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbIco.TabIndex = 1;
            this.pbIco.TabStop = false;
            // 
            // pbSpace
            // 
            this.pbSpace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSpace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbSpace.Image = ((System.Drawing.Image)(resources.GetObject("pbMouseMove.Image")));
            this.pbSpace.Location = new System.Drawing.Point(0, 0);
            this.pbSpace.Name = "pbMouseMove";
            this.pbSpace.Size = new System.Drawing.Size(24, 23);
            this.pbSpace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSpace.TabIndex = 0;
            this.pbSpace.TabStop = false;
            this.pbSpace.Visible = false;
            // 
            // TSCMSmallButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbIco);
            this.Controls.Add(this.pbSpace);
            this.Name = "TSCMSmallButton";
            this.Size = new System.Drawing.Size(24, 23);
            ((System.ComponentModel.ISupportInitialize)(this.pbIco)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpace)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pbSpace;
        private System.Windows.Forms.PictureBox pbIco;
    }
}
